using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Common
{
    public class ProdCostRunDate : AbstractModel
    {
        #region Static fields

        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdCostRunDate).FullName);

        public static readonly string TABLE = "ProdCostRunDate";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_LastRunDate = "LastRunDate";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These sizes set the length of the InsertedBy and LastChangedBy text values.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// This is the base of the Data query for ProdCostRunDate.  
        /// This query and its column ordering must exactly match the contructor, public and internal, that get the Data
        /// from the database.  Failure to maintain exact mapping will result in undefined behavoir.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ProdCostRunDate].[SeqNum]," +
            "[ProdCostRunDate].[LastRunDate]," +
            "[ProdCostRunDate].[InsertedBy]," +
            "[ProdCostRunDate].[InsertedDateTime]," +
            "[ProdCostRunDate].[LastChangedBy]," +
            "[ProdCostRunDate].[LastChangedDateTime] " +
            "FROM [dbo].[ProdCostRunDate] WITH(NOLOCK) ";

        #endregion

        #region Member fields

        private int _seqNum;
        private Zenlavo.Model.Types.Date _lastRunDate;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty Object Constructor.
        /// 
        /// Initializes object fields to invalid values and default construction for AbstractModel members.
        /// </summary>
        public ProdCostRunDate() : base()
        {
            // Setting each property together with its cached copy makes a new object start
            // unchanged. SeqNum 0 marks it as not yet in the database, so Save inserts it.
            SeqNum = _seqNum = 0;
            LastRunDate = _lastRunDate = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor
        /// 
        /// Constructor via copy operation from supplied object and default construction of AbstractModel members.
        /// </summary>
        public ProdCostRunDate(ProdCostRunDate prodcostrundate, bool clearPrimaryKey = true) : this()
        {
            if (prodcostrundate != null)
            {
                // When clearPrimaryKey is true, SeqNum stays 0, so saving the copy inserts a new
                // row instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = prodcostrundate.SeqNum;
                }
                LastRunDate = _lastRunDate = prodcostrundate.LastRunDate;
                InsertedBy = _insertedBy = prodcostrundate.InsertedBy;
                InsertedDateTime = _insertedDateTime = prodcostrundate.InsertedDateTime;
                LastChangedBy = _lastChangedBy = prodcostrundate.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = prodcostrundate.LastChangedDateTime;

                // This is reached only when a source object was given; a null source leaves the
                // empty object exactly as the default constructor built it.
                AddOnInit(false);
            }
        }

        /// <summary>
        ///  Instantiation via SqlDataReader.
        ///  
        ///  NOTICE: This is internal so that only the Static Get methods can create objects this way.  The DataReader 
        ///  has to come from a query which exactly matches the query and column ordering defined in the BASE_QUERY.  
        ///  Failure to maintain those restrictions will lead to undefined behavoir.  
        /// </summary>
        /// <param name="rs">SqlDataReader</param>
        internal ProdCostRunDate(SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Initializes this object via the supplied DataReader
        /// </summary>
        /// <param name="rs">SqlDataReader</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 5 follow the column order of BASE_QUERY. Adding or reordering a column
            // there requires the same change here. Both the property and its cached copy are set,
            // so the loaded values become the baseline for change detection and ResetFromCached.
            SeqNum = _seqNum = rs.GetInt32(0);
            LastRunDate = _lastRunDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copies field values from supplied ProdCostRunDate to this object
        /// </summary>
        /// <param name="prodcostrundate">ProdCostRunDate to copy values from</param>
        public void Merge(ProdCostRunDate prodcostrundate)
        {
            if (prodcostrundate != null)
            {
                // Only the properties change and SeqNum is not copied; the cached copies keep
                // their old values. A later Save therefore compares the merged LastRunDate against
                // this object's own original and writes it to this object's row.
                LastRunDate = prodcostrundate.LastRunDate;
                InsertedBy = prodcostrundate.InsertedBy;
                InsertedDateTime = prodcostrundate.InsertedDateTime;
                LastChangedBy = prodcostrundate.LastChangedBy;
                LastChangedDateTime = prodcostrundate.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// SeqNum property - This is the primary key for this table
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// LastRunDate property
        /// </summary>
        public Zenlavo.Model.Types.Date LastRunDate { get; set; }

        /// <summary>
        /// InsertedBy property
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime property
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy property
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime property
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Returns true if this object exists in the database.  I.E. is THIS object mapped to a row by its primary key.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // SeqNum 0 is the marker for an object with no row. Delete sets it back to 0,
                // which is how the object becomes an insert again.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Returns true if this object is an insert rather than update.  
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Returns default identity field as a string - the SeqNum
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns name of table this object maps to.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return ProdCostRunDate.TABLE;
            }
        }

        #endregion

        #region Database methods

        /// <summary>
        /// Saves this ProdCostRunDate to the database.
        /// </summary>
        /// <param name="skipValidation">True to skip validitiy checking</param>
        /// <returns>OperationResponseList with results of the save operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Update case
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Notify callbacks
                        PreSave(response, skipValidation);

                        // Validation is skipped only when the caller asks for it; an error from it
                        // leaves response.IsError set, so nothing is written.
                        if (!skipValidation)
                        {
                            // Validate
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Good to save
                        if (!response.IsError)
                        {
                            bool first = true;
                            bool dataChanged = false;

                            // Update
                            cmd.CommandText = "UPDATE [dbo].[ProdCostRunDate] SET ";

                            // LastRunDate
                            if (LastRunDate != _lastRunDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastRunDate]=@LastRunDate";
                                SqlHelper.AddWithValue(cmd, "@LastRunDate", LastRunDate);
                                dataChanged = true;
                                first = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // UPDATE verifies LOCKING LastChangedDateTime
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // The statement runs only when at least one column differs from the
                            // cached value. With nothing changed no SQL is sent, yet PostSave is
                            // still called with a response that holds no "Save" result.
                            if (dataChanged)
                            {
                                // The WHERE clause matches the row only if its LastChangedDateTime
                                // still equals the value this object last read. If another writer
                                // saved in between, no row is updated and the failure is reported
                                // in dbResponse rather than overwriting their change.
                                SqlResponse dbResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                response.AddResult("Save", dbResponse);

                                // Refresh after successfull save, retrieve DB generated values
                                if (!dbResponse.IsError)
                                {
                                    // Reloading after the update picks up the new
                                    // LastChangedDateTime and resets the cached values. Without it
                                    // the next Save would send the old timestamp and match no row.
                                    Refresh();
                                }
                            }

                            // Notify callbacks
                            PostSave(response, skipValidation);
                        }
                    }
                    else // Insert
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Notify callbacks
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            // Validate
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // Good to save
                        if (!response.IsError)
                        {
                            // Insert
                            cmd.CommandText = "INSERT INTO [dbo].[ProdCostRunDate] ([LastRunDate]) VALUES (@LastRunDate)";

                            SqlHelper.AddWithValue(cmd, "@LastRunDate", LastRunDate);

                            // Only LastRunDate is supplied on insert; the remaining columns come
                            // from the database and are read back by the Refresh that follows.
                            SqlResponse dbResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            response.AddResult("Save", dbResponse);

                            // Refresh after successfull save, retrieve DB generated values
                            if (!dbResponse.IsError)
                            {
                                // SeqNum must hold the new identity before Refresh, because
                                // Refresh looks the row up by SeqNum. Setting it also makes
                                // ExistsInDatabase true, so the next Save takes the update path.
                                SeqNum = dbResponse.Identity;
                                Refresh();
                            }

                            // Notify callbacks
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and added to the response under "Save", the same key
                // used for a database result.
                LOG.Error(exc);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", exc);
            }

            return response;
        }

        /// <summary>
        /// Refresh this ProdCostRunDate from the database - IF this object EXISTS in the database.  If this object does NOT exist in the
        /// database the refresh operation will fail.
        /// </summary>
        /// <returns>True if found in DB and successfully read, False otherwise.</returns>
        public override bool Refresh()
        {
            bool loaded = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Full ProdCostRunDate query, filtered by Primary Key
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Read and initialize
                        if (rs.Read())
                        {
                            // Init overwrites the cached copies too, so after a refresh
                            // ResetFromCached returns to the refreshed values. If no row matches,
                            // every field keeps its current value and false is returned.
                            Init(rs);

                            loaded = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An error while refreshing is logged only; the caller sees false, the same as for
                // a missing row.
                LOG.Error(exc);
                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// Static ProdCostRunDate accessor. Constructs a ProdCostRunDate from the database, this is a read-only abstraction.  Returns
        /// null if ProdCostRunDate is not found.
        /// </summary>
        /// <param name="SeqNum">Primary key to construct ProdCostRunDate with.</param>
        /// <returns>ProdCostRunDate or null if not found.</returns>
        public static ProdCostRunDate Get(int SeqNum)
        {
            ProdCostRunDate prodcostrundate = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Full ProdCostRunDate query, filtered by Primary Key
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Create object
                        if (rs.Read())
                        {
                            prodcostrundate = new ProdCostRunDate(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A failed read is logged and returns null, the same result as a key that matches
                // no row.
                LOG.Error(exc);
                prodcostrundate = null;
            }

            return prodcostrundate;
        }

        /// <summary>
        /// Static ProdCostRunDate accessor. Constructs a List<ProdCostRunDate> from the database, this is a read-only abstraction.  Returns
        /// an empty list if no ProdCostRunDate is found.
        /// </summary>
        /// <param name="SeqNum">Primary keys to construct ProdCostRunDates with.</param>
        /// <returns>List of ProdCostRunDate, empty if none found.</returns>
        public static List<ProdCostRunDate> Get(List<int> SeqNum)
        {
            List<ProdCostRunDate> prodcostrundatelist = new List<ProdCostRunDate>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Full ProdCostRunDate query, filtered by Primary Key List of SeqNum
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The SeqNum values become the parameters of an IN list on the SeqNum column,
                    // and rows come back in whatever order the database returns them.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Create objects
                        while (rs.Read())
                        {
                            prodcostrundatelist.Add(new ProdCostRunDate(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                prodcostrundatelist = new List<ProdCostRunDate>();
            }

            return prodcostrundatelist;
        }

        /// <summary>
        /// Resets all properties to the values they had when first constructed from the database.  This undoes all local changes.
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum is restored as well. An object whose SeqNum was set to a row's key without
            // loading it goes back to its cached key.
            SeqNum = _seqNum;
            LastRunDate = _lastRunDate;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Removes this ProdCostRunDate from the database.  Afterward this object will no longer exist in the database.
        /// </summary>
        /// <param name="skipValidation">True to skip validity checking</param>
        /// <returns>OperationResponseList with results of the delete operation</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is built before the try block, so an exception raised during validation
            // or execution is still recorded in it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        // Validation
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Good to delete
                    if (!response.IsError)
                    {
                        // ProdCostRunDate
                        cmd.CommandText = "DELETE FROM [dbo].[ProdCostRunDate] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse dbResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        response.AddResult("Delete", dbResponse);

                        // PostDelete is called whether or not the database delete succeeded; the
                        // outcome can be read from the response passed in.
                        PostDelete(response);

                        // Only if ProdCostRunDate row was deleted.
                        if (!dbResponse.IsError)
                        {
                            // After a successful delete SeqNum returns to 0, so a later Save
                            // inserts a new row. LastRunDate is kept, so that new row gets the
                            // same date.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                response.AddResult("Delete", exc);
            }

            return response;
        }

        #endregion

        #region Misc methods

        /// <summary>
        /// String representation of ProdCostRunDate.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return "ProdCostRunDate";
        }

        /// <summary>
        /// Two objects are equal if they are ProdCostRunDates and have the same SeqNum
        /// </summary>
        public override bool Equals(object obj)
        {
            // Identity is the primary key alone. Two objects that have never been saved both have
            // SeqNum 0 and so compare equal whatever their other values are.
            return (obj != null && obj is ProdCostRunDate && ((ProdCostRunDate)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hash Code for this ProdCostRunDate.
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // This hashes the same single field that Equals compares, so equal objects always
            // produce equal hash codes.
            return SeqNum.GetHashCode();
        }

        #endregion
    }
}
