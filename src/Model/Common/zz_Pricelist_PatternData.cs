/*
 * Maps one row of the zz_Pricelist_PatternData table to an object and reads, inserts, updates and
 * deletes it through parameterised SQL commands. Every column has a public property for the
 * current value and a private field for the value as last loaded, and Init fills both from a
 * reader, so a freshly read object has no pending changes. Save inserts when SeqNum is 0.
 * Otherwise it builds an UPDATE naming only the pattern columns whose property differs from its
 * cached field, guarded by the stored LastChangedDateTime, and then reloads the row through
 * Refresh. The audit columns are never written by this class; they are only read back.
 */
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents a zz_Pricelist_PatternData row in the database, along with methods to read and save.
    /// </summary>
    public class zz_Pricelist_PatternData : AbstractModel
    {
        #region Class Definitions
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(zz_Pricelist_PatternData).FullName);
        
        /// <summary>[dbo].[zz_Pricelist_PatternData]</summary>
        public static readonly string TABLE = "zz_Pricelist_PatternData";	// TABLE
        /// <summary>[dbo].[zz_Pricelist_PatternData].[SeqNum]</summary>
        public static readonly string CN_SeqNum = "SeqNum";	// CN_SeqNum
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternLength]</summary>
        public static readonly string CN_PatternLength = "PatternLength";	// CN_PatternLength
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternWidth]</summary>
        public static readonly string CN_PatternWidth = "PatternWidth";	// CN_PatternWidth
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternDrop]</summary>
        public static readonly string CN_PatternDrop = "PatternDrop";	// CN_PatternDrop
        /// <summary>[dbo].[zz_Pricelist_PatternData].[InsertedBy]</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";	// CN_InsertedBy
        /// <summary>[dbo].[zz_Pricelist_PatternData].[InsertedDateTime]</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";	// CN_InsertedDateTime
        /// <summary>[dbo].[zz_Pricelist_PatternData].[LastChangedBy]</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";	// CN_LastChangedBy
        /// <summary>[dbo].[zz_Pricelist_PatternData].[LastChangedDateTime]</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";	// CN_LastChangedDateTime

        /// <summary>Maximum size of the [InsertedBy] column</summary>
        public static readonly int INSERTEDBY_SIZE = 100;	// INSERTEDBY_SIZE
        /// <summary>Maximum size of the [LastChangedBy] column</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;	// LASTCHANGEDBY_SIZE

        /// <summary>
        /// These fields hold each column's value as last read by Init or set by a constructor or
        /// Delete, while the matching properties hold the current, possibly edited value. Save
        /// compares the two to find changed columns, and ResetFromCached copies these back.
        /// </summary>
        private int _seqNum;
        private double _patternLength;
        private double _patternWidth;
        private double _patternDrop;
        private string _insertedBy;
        private System.DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private System.DateTime? _lastChangedDateTime;
        #endregion Class Definitions

        #region Constructors and destructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public zz_Pricelist_PatternData() : base()
        {
        // Auto-Generated Fields (DoNotModify) ##BEGIN
            SeqNum = _seqNum = 0;	// Primary Key
            // Setting each property and its cached field to the same value leaves a new object
            // with no pending changes and SeqNum 0, which ExistsInDatabase treats as not yet
            // inserted.
            PatternLength = _patternLength = 0;
            PatternWidth = _patternWidth = 0;
            PatternDrop = _patternDrop = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
        // Auto-Generated Fields (DoNotModify) ##END
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="zz_pricelist_patterndata">Primary Key object to copy from.</param>
        /// <param name="clearPrimaryKey">True to clear the primary key</param>
        public zz_Pricelist_PatternData(zz_Pricelist_PatternData zz_pricelist_patterndata, bool clearPrimaryKey = true) : this()
        {
            // With a null source only the defaults from this() remain and AddOnInit runs once,
            // with true; otherwise it runs again with false after the copy.
            if (zz_pricelist_patterndata != null)
            {
                // By default the key stays 0, so Save on the copy inserts a new row with the same
                // pattern values instead of updating the source row.
                if (!clearPrimaryKey)
                { SeqNum = _seqNum = zz_pricelist_patterndata.SeqNum; }
                PatternLength = _patternLength = zz_pricelist_patterndata.PatternLength;
                PatternWidth = _patternWidth = zz_pricelist_patterndata.PatternWidth;
                PatternDrop = _patternDrop = zz_pricelist_patterndata.PatternDrop;
                InsertedBy = _insertedBy = zz_pricelist_patterndata.InsertedBy;
                InsertedDateTime = _insertedDateTime = zz_pricelist_patterndata.InsertedDateTime;
                LastChangedBy = _lastChangedBy = zz_pricelist_patterndata.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = zz_pricelist_patterndata.LastChangedDateTime;
                AddOnInit(false);
            }
            return;
        }

        /// <summary>
        /// Reader Constructor
        /// </summary>
        /// <param name="rs">Reader</param>
        internal zz_Pricelist_PatternData(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            // Init fills both the properties and the cached fields, so the object starts with no
            // changes relative to the row it was read from.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="rs">Reader</param>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
        // Auto-Generated Fields (DoNotModify) ##BEGIN
            SeqNum = _seqNum = rs.GetInt32(0);
            // Columns are read by ordinal and must stay in the order of BASE_QUERY's select list.
            // GetDouble does no conversion, so the pattern columns must be SQL float. GetString
            // throws on a database NULL, so InsertedBy and LastChangedBy must hold a value, while
            // the two timestamps go through a nullable reader.
            PatternLength = _patternLength = rs.GetDouble(1);
            PatternWidth = _patternWidth = rs.GetDouble(2);
            PatternDrop = _patternDrop = rs.GetDouble(3);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 7);
        // Auto-Generated Fields (DoNotModify) ##END
            return;
        }

        /// <summary>
        /// Use to merge/update all non-null properties from the provided object.
        /// (Primary Key will be unaffected.)
        /// </summary>
        public void Merge(zz_Pricelist_PatternData zz_pricelist_patterndata)
        {
            // Only the properties change, not the cached fields, so any merged pattern value that
            // differs from the loaded one is written by the next Save. Every listed column is
            // copied as is, nulls included. The copied LastChangedDateTime becomes the value the
            // next UPDATE's WHERE clause checks, and AddOnInit(false) runs even when the argument
            // is null.
            if (zz_pricelist_patterndata != null)
            {
            // Auto-Generated Fields (DoNotModify) ##BEGIN
                PatternLength = zz_pricelist_patterndata.PatternLength;
                PatternWidth = zz_pricelist_patterndata.PatternWidth;
                PatternDrop = zz_pricelist_patterndata.PatternDrop;
                InsertedBy = zz_pricelist_patterndata.InsertedBy;
                InsertedDateTime = zz_pricelist_patterndata.InsertedDateTime;
                LastChangedBy = zz_pricelist_patterndata.LastChangedBy;
                LastChangedDateTime = zz_pricelist_patterndata.LastChangedDateTime;
            // Auto-Generated Fields (DoNotModify) ##END
            }
            AddOnInit(false);
            return;
        }

        #endregion Constructors

        #region Column Aliases
        /// <summary>[dbo].[zz_Pricelist_PatternData].[SeqNum]</summary>
        public int SeqNum { get; internal set; }	// SeqNum
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternLength]</summary>
        public double PatternLength { get; set; }	// PatternLength
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternWidth]</summary>
        public double PatternWidth { get; set; }	// PatternWidth
        /// <summary>[dbo].[zz_Pricelist_PatternData].[PatternDrop]</summary>
        public double PatternDrop { get; set; }	// PatternDrop
        /// <summary>[dbo].[zz_Pricelist_PatternData].[InsertedBy]</summary>
        public string InsertedBy { get; internal set; }	// InsertedBy
        /// <summary>[dbo].[zz_Pricelist_PatternData].[InsertedDateTime]</summary>
        public System.DateTime? InsertedDateTime { get; internal set; }	// InsertedDateTime
        /// <summary>[dbo].[zz_Pricelist_PatternData].[LastChangedBy]</summary>
        public string LastChangedBy { get; internal set; }	// LastChangedBy
        /// <summary>[dbo].[zz_Pricelist_PatternData].[LastChangedDateTime]</summary>
        public System.DateTime? LastChangedDateTime { get; internal set; }	// LastChangedDateTime
        #endregion Column Aliases

        #region Properties and Methods
        /// <summary>
        /// Returns true if object was read from the database.
        /// </summary>
        public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

        /// <summary>
        /// Returns true if object was not read from the database.
        /// </summary>
        public override bool IsInsert { get { return (!ExistsInDatabase); } }

        /// <summary>
        /// Returns the business object's identity (primary key) in a short string
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            // Yields "0" for an object that has not been inserted.
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns the business object's type in a short string
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        ///  Saves the object to the database. Returns an OperationResponseList which contains validation information and SqlResponse(s).
        ///  </summary>
        /// <param name="skipValidation">True to skip validation.</param>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Kept outside the try so the catch block can tell whether a response already exists.
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // SeqNum 0 means insert; any other value means update. Both branches run
                    // PreSave, then validation unless it is skipped. They touch the database and
                    // run PostSave only when the response holds no error by then.
                    if (ExistsInDatabase) // Update
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation); // Invoke custom logic before save process

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {
                            bool first = true;
                            bool dataChanged = false;

                            // Only the three pattern columns can be updated, each only when its
                            // property is not exactly equal to its cached value. For example, with
                            // only PatternWidth changed and a timestamp present, the text becomes
                            // UPDATE [dbo].[zz_Pricelist_PatternData] SET
                            // [PatternWidth]=@PatternWidth WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            cmd.CommandText = "UPDATE [dbo].[zz_Pricelist_PatternData] SET ";

                            if (PatternLength != _patternLength)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PatternLength]=@PatternLength";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength);   // PatternLength
                                dataChanged = true;
                                first = false;
                            }
                            if (PatternWidth != _patternWidth)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PatternWidth]=@PatternWidth";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth);   // PatternWidth
                                dataChanged = true;
                                first = false;
                            }
                            if (PatternDrop != _patternDrop)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PatternDrop]=@PatternDrop";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop);   // PatternDrop
                                dataChanged = true;
                                first = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);   // SeqNum - WHERE

                            // The WHERE clause also requires the stored LastChangedDateTime to
                            // equal the value this object holds, using IS NULL when it holds none.
                            // If the row's timestamp has changed since it was loaded, the UPDATE
                            // matches no row.
                            if (!LastChangedDateTime.HasValue)
                            { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);   // LastChangedDateTime - WHERE
                            }
         
                            // With no changed column the statement, whose SET list would be empty,
                            // is never executed, yet PostSave still runs below.
                            if (dataChanged)
                            {
                                Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                                
                                response.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Reloading replaces the properties and cached fields with the
                                    // stored row, including any audit values the database now
                                    // holds, so the object again has no pending changes.
                                    Refresh();
                                }
                            }
                         
                            PostSave(response, skipValidation); // Invoke custom logic after save process
                        }
                    }    
                    else // Insert
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(response, skipValidation); // Invoke custom logic before save process

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        
                        if (!response.IsError)
                        {
                            // Only the pattern columns are supplied; SeqNum and the audit columns
                            // take whatever values the row receives on the database side.
                            cmd.CommandText = 
"INSERT INTO [dbo].[zz_Pricelist_PatternData] ([PatternLength],[PatternWidth],[PatternDrop]) VALUES " +
"(@PatternLength,@PatternWidth,@PatternDrop)";

                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength);   // PatternLength
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth);   // PatternWidth
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop);   // PatternDrop
                           
                            Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            
                            response.AddResult("Save", sqlResponse);
            
                            if (!sqlResponse.IsError)
                            {
                                // The new identity is placed in SeqNum first because Refresh looks
                                // the row up by it; only Refresh's Init then updates the cached
                                // _seqNum as well.
                                SeqNum = sqlResponse.Identity;
                              
                                Refresh();
                            }
                         
                            PostSave(response, skipValidation); // Invoke custom logic after save process
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                LOG.Error(x);
                // If the exception is thrown before the response is created, one is created
                // here to carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is recorded in the returned list under "Save", so callers learn of
                // the failure from the response rather than from a throw.
                response.AddResult("Save", x);
            }

            return response;
        }

        /// <summary>
        /// The column order here is the ordinal order Init reads, so any change must be made in
        /// both places. The trailing space lets callers append a WHERE clause directly.
        /// WITH(NOLOCK) lets reads return uncommitted data.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [zz_Pricelist_PatternData].[SeqNum],[zz_Pricelist_PatternData].[PatternLength],[zz_Pricelist_PatternData].[PatternWidth],[zz_Pricelist_PatternData].[PatternDrop],[zz_Pricelist_PatternData].[InsertedBy],[zz_Pricelist_PatternData].[InsertedDateTime],[zz_Pricelist_PatternData].[LastChangedBy],[zz_Pricelist_PatternData].[LastChangedDateTime] FROM [dbo].[zz_Pricelist_PatternData] WITH(NOLOCK) ";	// BASE_QUERY
        /// <summary>
        /// Refreshes the object's data by fetching the current values from the database.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Looks the row up by the current SeqNum. When no row matches, as with SeqNum
                    // 0 or a deleted row, the values stay unchanged and false is returned. Errors
                    // are logged and also give false.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum); // SeqNum

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                LOG.Error(x);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Static Get method that returns a single object.  If not found, returns null.  
        /// </summary>
        /// <param name="SeqNum">Primary Key</param>
        public static zz_Pricelist_PatternData Get(int SeqNum)
        {
            // Null is returned both when no row has the key and when the query fails; the failure
            // is only logged.
            zz_Pricelist_PatternData retVal = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = zz_Pricelist_PatternData.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) { retVal = new zz_Pricelist_PatternData(rs); }
                    }
                }
            }
            catch (System.Exception x)
            {
                LOG.Error(x);
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Static Get method that returns a list of objects.  If not found, returns an empty list.
        /// </summary>
        /// <param name="SeqNum">List of Primary Key values</param>
        public static System.Collections.Generic.List<zz_Pricelist_PatternData> Get(System.Collections.Generic.List<int> SeqNum)
        {
            System.Collections.Generic.List<zz_Pricelist_PatternData> retVal = new System.Collections.Generic.List<zz_Pricelist_PatternData>();
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // AddSqlInClause appends the condition on [SeqNum] for the listed values after
                    // the WHERE. With no ORDER BY, the rows come back in no guaranteed order, not
                    // necessarily that of the input list.
                    cmd.CommandText = zz_Pricelist_PatternData.BASE_QUERY + "WHERE ";
                    Zenlavo.Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);	// IN Clause Linkage

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new zz_Pricelist_PatternData(rs));
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                LOG.Error(x);
                // On failure an empty list replaces any rows already read, so an error looks the
                // same as no matches apart from the log entry.
                retVal = new System.Collections.Generic.List<zz_Pricelist_PatternData>();
            }

            return retVal;
        }

        // Reset
        public void ResetFromCached()
        {
            // Restores every property from the cached fields, discarding edits and Merge results
            // made since the last load, construction or delete.
            SeqNum = _seqNum;
            PatternLength = _patternLength;
            PatternWidth = _patternWidth;
            PatternDrop = _patternDrop;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the object from the database.
        /// </summary>
        /// <param name="skipValidation">True to skip validation.</param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, unlike in Save, so the catch block always has a response to
            // add the exception to.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if(!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[zz_Pricelist_PatternData] WHERE [SeqNum]=@SeqNum";
                        Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);   // SeqNum - WHERE

                        Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                                
                        response.AddResult("Delete", sqlResponse);

                        // PostDelete runs whenever the statement was attempted, whether or not it
                        // reported an error.
                        PostDelete(response); // Invoke custom logic after delete process

                        if (!sqlResponse.IsError)
                        {
                            // A successful delete clears the key and audit values in both places,
                            // so the object reads as not inserted. The pattern values are kept,
                            // and a later Save would insert them as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                LOG.Error(x);
                response.AddResult("Delete", x);
            }

            return response;
        }
        #endregion Properties and Methods

        #region Other Methods
        public override string ToString()
        {
            // Returns the fixed table name, not the key; DefaultFriendlyIdentity gives the key.
            return "zz_Pricelist_PatternData";
        }

        public override bool Equals(object obj)
        {
            return (InnerObjectEquals(obj));
        }

        private bool InnerObjectEquals(object obj)
        {
            // Equality uses SeqNum alone, so any two objects not yet inserted, both with SeqNum 0,
            // are equal.
            return (obj != null && obj is zz_Pricelist_PatternData && ((zz_Pricelist_PatternData)obj).SeqNum==SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing SeqNum. Because insert and delete change SeqNum, the hash
            // changes too, so an object should not be saved or deleted while it is a key in a
            // hashed collection.
            return (SeqNum.GetHashCode());
        }
        #endregion Other Methods
    }
}
