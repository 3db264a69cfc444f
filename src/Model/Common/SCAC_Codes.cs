using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one row of [dbo].[SCAC_Codes]. Each public property has a private field holding
    /// the value as last loaded or saved. Save compares the two to find changed columns, and
    /// ResetFromCached copies the fields back into the properties.
    /// </summary>
    public class SCAC_Codes : AbstractModel
    {
        /// <summary>
        /// Gets the SeqNum
        /// </summary>
        public int SeqNum { get; internal set; }
        private int _seqNum;
        /// <summary>
        /// Gets or sets the SCAC Code. 
        /// </summary>
        public string SCAC { get; set; }
        private string _sCAC;
        /// <summary>
        /// Gets or sets the Company_Name
        /// </summary>
        public string Company_Name { get; set; }
        private string _company_Name;
        /// <summary>
        /// Gets or sets the City
        /// </summary>
        public string City { get; set; }
        private string _city;
        /// <summary>
        /// Gets or sets the State
        /// </summary>
        public string State { get; set; }
        private string _state;
        /// <summary>
        /// Gets or sets the MC_Number
        /// </summary>
        public string MC_Number { get; set; }
        private string _mC_Number;
        /// <summary>
        /// Gets or sets the Participation_Type
        /// </summary>
        public string Participation_Type { get; set; }
        private string _participation_Type;
        /// <summary>
        /// Gets the record created by
        /// </summary>
        public string InsertedBy { get; internal set; }
        private string _insertedBy;
        /// <summary>
        /// Gets the record created date & time
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        private DateTime? _insertedDateTime;
        /// <summary>
        /// Gets the record last updated by (for optimistic locking)
        /// </summary>
        public string LastChangedBy { get; internal set; }
        private string _lastChangedBy;
        /// <summary>
        /// Gets the record last updated date & time (for optimistic locking)
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Constructor
        /// </summary>
        public SCAC_Codes()
            : base()
        {
            // A new object starts with SeqNum 0, which means it is not yet in the database, and
            // with empty strings rather than nulls for its text fields.
            SeqNum = _seqNum = 0;
            SCAC = _sCAC = "";
            Company_Name = _company_Name = "";
            City = _city = "";
            State = _state = "";
            MC_Number = _mC_Number = "";
            Participation_Type = _participation_Type = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor (does not copy the primary key if clearPrimaryKey==true)
        /// </summary>
        /// <param name="scac_codes">the object to copy</param>
        /// <param name="clearPrimaryKey">indicates whether the primary key should be cleared</param>
        public SCAC_Codes(SCAC_Codes scac_codes, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults set by this() and skips AddOnInit(false).
            if (scac_codes != null)
            {
                // Careful - we don't want to copy a previous primary key in to a new object or it's safe save logic will break and could overwrite some other record.
                // Typically, we'll clear the primary key, unless we're coming from the clone function...
                if (!clearPrimaryKey)
                {
                    // Only the key is optional. The audit fields, including LastChangedDateTime,
                    // are always copied, and the cached fields equal the source's values, so the
                    // copy starts with no pending changes.
                    SeqNum = _seqNum = scac_codes.SeqNum;
                }
                SCAC = _sCAC = scac_codes.SCAC;
                Company_Name = _company_Name = scac_codes.Company_Name;
                City = _city = scac_codes.City;
                State = _state = scac_codes.State;
                MC_Number = _mC_Number = scac_codes.MC_Number;
                Participation_Type = _participation_Type = scac_codes.Participation_Type;
                InsertedBy = _insertedBy = scac_codes.InsertedBy;
                InsertedDateTime = _insertedDateTime = scac_codes.InsertedDateTime;
                LastChangedBy = _lastChangedBy = scac_codes.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = scac_codes.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor to retrieve one record from a data reader
        /// (should not be called directly. Use Get() function with optional params)
        /// </summary>
        /// <param name="rs"></param>
        internal SCAC_Codes(SqlDataReader rs) : this()
        {
            // Init reads the current row only. The caller must already have called Read() and got
            // true.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize the class variables by record from the DB
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals follow the column order of BASE_QUERY. Both the property and its cached
            // field are set, so a freshly loaded record has no pending changes.
            SeqNum = _seqNum = rs.GetInt32(0);
            SCAC = _sCAC = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Company_Name = _company_Name = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            MC_Number = _mC_Number = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Participation_Type = _participation_Type = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Merge the properties of the given SCAC_Codes object into this object, overwriting existing properties where there is a conflict (no error is thrown)
        /// </summary>
        /// <param name="scac_codes"></param>
        public void Merge(SCAC_Codes scac_codes)
        {
            // SeqNum is not merged, and the cached fields are left alone. Merged values therefore
            // count as changes on the next Save of this record.
            if (scac_codes != null)
            {
                SCAC = scac_codes.SCAC;
                Company_Name = scac_codes.Company_Name;
                City = scac_codes.City;
                State = scac_codes.State;
                MC_Number = scac_codes.MC_Number;
                Participation_Type = scac_codes.Participation_Type;
                InsertedBy = scac_codes.InsertedBy;
                InsertedDateTime = scac_codes.InsertedDateTime;
                LastChangedBy = scac_codes.LastChangedBy;
                LastChangedDateTime = scac_codes.LastChangedDateTime;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }

        public override bool ExistsInDatabase
        {
            // Database identities are taken to be nonzero, so 0 always means the record has not
            // been inserted.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            // Uses the table name rather than a per-record value.
            get { return TABLE; }
        }

        /// <summary>
        /// Save the record, performing data validation.
        /// Inserts a new record if PK==0, or updates if PK>0. 
        /// After an insert, the object will be refreshed to insure all fields are updated.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation=false)
        {
            OperationResponseList retVal = null;
            IDataValidator validator = null;

            try
            {
                using (var dbCmd = DbLogon.SqlCommand)
                {
                    // UPDATE
                    //--------------------------------------------------
                    if (ExistsInDatabase)
                    {
                        // PreSave runs before validation, so changes it makes are validated and
                        // saved.
                        retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(retVal, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Validation errors stop the save before any SQL is built. In that case
                        // PostSave does not run.
                        if (!retVal.IsError)
                        {
                            var first = true;
                            var hasChanges = false;
                            dbCmd.CommandText = "UPDATE [dbo].[SCAC_Codes] SET ";
                            // first stays true until the first column is appended, so only
                            // later columns get a leading comma. For example, if SCAC and City
                            // changed, the text becomes "SET [SCAC]=@SCAC,[City]=@City". Only
                            // changed columns are written, and the parameter sizes match the
                            // fixed-length char columns used by the insert.
                            if (SCAC != _sCAC)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[SCAC]=@SCAC";
                                SqlHelper.AddWithValue(dbCmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
                                hasChanges = true;
                                first = false;
                            }
                            if (Company_Name != _company_Name)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[Company_Name]=@Company_Name";
                                SqlHelper.AddWithValue(dbCmd, "@Company_Name", SqlDbType.Char, 45, EvalSqlString(false, true, Company_Name));
                                hasChanges = true;
                                first = false;
                            }
                            if (City != _city)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[City]=@City";
                                SqlHelper.AddWithValue(dbCmd, "@City", SqlDbType.Char, 25, EvalSqlString(false, true, City));
                                hasChanges = true;
                                first = false;
                            }
                            if (State != _state)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(dbCmd, "@State", SqlDbType.Char, 5, EvalSqlString(false, true, State));
                                hasChanges = true;
                                first = false;
                            }
                            if (MC_Number != _mC_Number)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[MC_Number]=@MC_Number";
                                SqlHelper.AddWithValue(dbCmd, "@MC_Number", SqlDbType.Char, 20, EvalSqlString(false, true, MC_Number));
                                hasChanges = true;
                                first = false;
                            }
                            if (Participation_Type != _participation_Type)
                            {
                                dbCmd.CommandText += (first ? "" : ",") + "[Participation_Type]=@Participation_Type";
                                SqlHelper.AddWithValue(dbCmd, "@Participation_Type", SqlDbType.Char, 20, EvalSqlString(false, true, Participation_Type));
                                hasChanges = true;
                                first = false;
                            }
                            // The row must still carry the LastChangedDateTime that this object
                            // loaded. If another save has changed it since, the WHERE matches no
                            // row and this update does not apply.
                            dbCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(dbCmd, "@SeqNum", SeqNum);
                            // A null time is tested with IS NULL because "= NULL" never matches in
                            // SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                dbCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                dbCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(dbCmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            
                            
                            // When nothing differs from the cached values, no command is sent.
                            // PostSave still runs either way.
                            if (hasChanges)
                            {
                                var rs = SqlHelper.ExecuteUpdateWithErrorReporting(dbCmd, 1);
                                retVal.AddResult("Save", rs);
                                // Refresh reloads the cached fields and the audit columns, so the
                                // next Save compares against the stored values and uses the new
                                // LastChangedDateTime.
                                if (!rs.IsError)
                                {
                                    // Refresh it after update
                                    Refresh();
                                }
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                    // INSERT
                    //--------------------------------------------------
                    else
                    {
                        retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(retVal, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // Only the six editable columns are inserted. SeqNum and the audit columns
                        // are left for the database to fill.
                        if (!retVal.IsError)
                        {
                            // This slightly assumes "auto filled" columns are at the end of schema order
                            dbCmd.CommandText = "INSERT INTO [dbo].[SCAC_Codes] ([SCAC],[Company_Name],[City],[State],[MC_Number],[Participation_Type]) VALUES (@SCAC,@Company_Name,@City,@State,@MC_Number,@Participation_Type)";
                            SqlHelper.AddWithValue(dbCmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
                            SqlHelper.AddWithValue(dbCmd, "@Company_Name", SqlDbType.Char, 45, EvalSqlString(false, true, Company_Name));
                            SqlHelper.AddWithValue(dbCmd, "@City", SqlDbType.Char, 25, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(dbCmd, "@State", SqlDbType.Char, 5, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(dbCmd, "@MC_Number", SqlDbType.Char, 20, EvalSqlString(false, true, MC_Number));
                            SqlHelper.AddWithValue(dbCmd, "@Participation_Type", SqlDbType.Char, 20, EvalSqlString(false, true, Participation_Type));

                            var rs = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbCmd);
                            retVal.AddResult("Save", rs);
                            if (!rs.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum. Refresh also fills the audit columns, which the insert
                                // does not write.
                                SeqNum = rs.Identity;
                                Refresh();   // Refresh it after insert
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported through the returned list instead of being thrown, so
                // callers must check the result.
                LOG.Error(ex);
                if (retVal == null)
                {
                    // The exception came before a response list was built. ExistsInDatabase picks
                    // the same operation that the failed branch would have used.
                    retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                retVal.AddResult("Save", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Refresh this project from database by forcing it to read from the database again
        /// </summary>
        /// <returns>true iff the record was found and loaded</returns>
        public override bool Refresh()
        {
            var retVal = false;
            try
            {
                using (var dbCmd = DbLogon.SqlCommand)
                {
                    // Uses the current SeqNum. If no row matches, for example when SeqNum is 0 or
                    // the row was deleted, the object is left unchanged and false is returned.
                    dbCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(dbCmd, "@SeqNum", SeqNum);
                    using (var rs = dbCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A database error and a missing row both give false.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Get a SCAC_Codes object for a given PK
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static SCAC_Codes Get(int SeqNum)
        {
            SCAC_Codes retVal = null;
            try
            {
                using (var dbCmd = DbLogon.SqlCommand)
                {
                    dbCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(dbCmd, "@SeqNum", SeqNum);
                    using (var rs = dbCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Only the first row is used. SeqNum is the key, so at most one should
                            // match.
                            retVal = new SCAC_Codes(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Null means either that no row was found or that an error was logged. Callers
                // cannot tell which.
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Get a List of SCAC_Codes objects for a given List of PK
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<SCAC_Codes> Get(List<int> SeqNum)
        {
            var retVal = new List<SCAC_Codes>();
            try
            {
                using (var dbCmd = DbLogon.SqlCommand)
                {
                    dbCmd.CommandText = BASE_QUERY + "WHERE ";
                    // The list values become parameters of an IN clause on [SeqNum]. Rows come
                    // back in database order, not list order, and keys with no row are silently
                    // left out.
                    SqlHelper.AddSqlInClause(dbCmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = dbCmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new SCAC_Codes(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error the partial result is discarded, so an empty list may mean failure as
                // well as no matches.
                retVal = new List<SCAC_Codes>();
            }
            return retVal;
        }

        /// <summary>
        /// rolls back any properties changed since the last time this object was loaded 
        /// and returns all properties to their original value as read from the DB
        /// </summary>
        public void ResetFromCached()
        {
            // This also restores SeqNum, which undoes a key set by Save if the refresh after the
            // insert did not run.
            SeqNum = _seqNum;
            SCAC = _sCAC;
            Company_Name = _company_Name;
            City = _city;
            State = _state;
            MC_Number = _mC_Number;
            Participation_Type = _participation_Type;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete the record and primary key value from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation=false)
        {
            var retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var dbCmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        retVal.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // A failed validation skips the DELETE, and the object keeps its key.
                    if (!retVal.IsError)
                    {
                        dbCmd.CommandText = @"DELETE FROM [dbo].[SCAC_Codes] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(dbCmd, "@SeqNum", SeqNum);
                        var rs = SqlHelper.ExecuteDeleteWithErrorReporting(dbCmd);
                        retVal.AddResult("Delete", rs);
                        // PostDelete runs whether or not the delete succeeded. Check the result
                        // inside it.
                        PostDelete(retVal);
                        if (!rs.IsError)
                        {
                            // After a successful delete only the key and audit fields are cleared.
                            // The data fields stay, so a later Save inserts them as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal.AddResult("Delete", ex);
            }
            return retVal;
        }

        public override string ToString()
        {
            return "SCAC_Codes";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum. All unsaved objects (SeqNum 0) count as equal, and
            // an object's hash changes when Save assigns its key, so do not keep unsaved records
            // in hashed sets or as dictionary keys.
            return obj != null && obj is SCAC_Codes && ((SCAC_Codes)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals, which also compares only SeqNum.
            return SeqNum.GetHashCode();
        }

        //==========================================================================
        //==   CONSTANTS
        //==========================================================================
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SCAC_Codes).FullName);
        /// <summary>table name</summary>
        public static readonly string TABLE = "SCAC_Codes";
        /// <summary>SeqNum col-name</summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>SCAC col-name</summary>
        public static readonly string CN_SCAC = "SCAC";
        /// <summary>Company_Name col-name</summary>
        public static readonly string CN_Company_Name = "Company_Name";
        /// <summary>City col-name</summary>
        public static readonly string CN_City = "City";
        /// <summary>State col-name</summary>
        public static readonly string CN_State = "State";
        /// <summary>MC_Number col-name</summary>
        public static readonly string CN_MC_Number = "MC_Number";
        /// <summary>Participation_Type col-name</summary>
        public static readonly string CN_Participation_Type = "Participation_Type";
        /// <summary>InsertedBy col-name</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>InsertedDateTime col-name</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>LastChangedBy col-name</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>LastChangedDateTime col-name</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>Max-Size of InsertedBy</summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>Max-Size of LastChangedBy</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here must match the ordinals read in Init (0 = SeqNum through 10 =
        /// LastChangedDateTime). Adding or moving a column means changing both. WITH(NOLOCK) lets
        /// these reads see rows that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [SCAC_Codes].[SeqNum],[SCAC_Codes].[SCAC],[SCAC_Codes].[Company_Name],[SCAC_Codes].[City],[SCAC_Codes].[State],[SCAC_Codes].[MC_Number],[SCAC_Codes].[Participation_Type],[SCAC_Codes].[InsertedBy],[SCAC_Codes].[InsertedDateTime],[SCAC_Codes].[LastChangedBy],[SCAC_Codes].[LastChangedDateTime] FROM [dbo].[SCAC_Codes] WITH(NOLOCK) ";
    }
}
