/*
 * Keeps the rows of the ServiceType table as objects: it loads, inserts, updates and deletes them,
 * and holds a shared cache of every row behind one lock. Each instance keeps two copies of its
 * columns. The properties hold the current values, and the underscore fields hold the values last
 * loaded or set up. Save compares the two copies so an update writes only the changed columns.
 * After a successful save, Refresh re-reads the row through Init and syncs both copies. The static
 * List, Get and GetName methods all read through the cache. List rebuilds the cache when it is
 * empty or when NeedToRefreshStaticList asks for it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    public class ServiceType : AbstractModel
    {
        /// <summary>
        /// One logger for the class; every caught exception in Save, Refresh, List and Delete is
        /// written here before it is turned into a result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ServiceType).FullName);

        // Table and Column Names
        public static readonly string TABLE = "ServiceType";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // For List CACHE
        private static object LOCK = new object();
        /// <summary>
        /// Cache of every row keyed by SeqNum, inactive rows included. Null means it must be loaded
        /// again; List fills it, and ClearCachedData and a successful Delete set it back to null.
        /// Read or replace it only while holding LOCK.
        /// </summary>
        private static Dictionary<int, ServiceType> CACHE_TABLE = null;

        // Field width for editing
        public static readonly int DESCRIPTION_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #region Member Variables

        // Primary Key
        private int _seqNum;

        // Columns
        private string _description;
        private bool _inactive;

        // System Columns
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Each property and its underscore field get the same default, so a new object has no
        /// pending changes. SeqNum 0 marks the object as not yet in the database, so its first Save
        /// inserts.
        /// </summary>
        public ServiceType()
         : base()
        {
            this.SeqNum = _seqNum = 0;
            Description = _description = "";
            Inactive = _inactive = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            this.AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey true, SeqNum stays 0 and the copy saves as a new row.
        /// Passing false keeps the key, so the copy updates the source's row. A null source leaves
        /// the defaults set by this().
        /// </summary>
        public ServiceType(ServiceType servicetype, bool clearPrimaryKey = true)
         : this()
        {
            if (servicetype != null)
            {
                if (!clearPrimaryKey) { this.SeqNum = _seqNum = servicetype.SeqNum; }
                Description = _description = servicetype.Description;
                Inactive = _inactive = servicetype.Inactive;
                InsertedBy = _insertedBy = servicetype.InsertedBy;
                InsertedDateTime = _insertedDateTime = servicetype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = servicetype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = servicetype.LastChangedDateTime;               
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row; List uses it for each row it reads.
        /// </summary>
        internal ServiceType(SqlDataReader rs)
         : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Reads by column position, so the order of the columns in BASE_QUERY must match positions
        /// 0 to 6. It sets both the properties and the underscore fields, so after a load or
        /// Refresh the object has no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // Inactive is read as a byte and converted to bool, with false as the fallback.
            Inactive = _inactive = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(2), false);
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies every column except SeqNum into the properties only. The underscore fields keep
        /// their loaded values, so the merged values count as changes on the next Save. A null
        /// source changes nothing, but AddOnInit(false) still runs.
        /// </summary>
        public void Merge(ServiceType servicetype)
        {
            if (servicetype != null)
            {
                Description = servicetype.Description;
                Inactive = servicetype.Inactive;
                InsertedBy = servicetype.InsertedBy;
                InsertedDateTime = servicetype.InsertedDateTime;
                LastChangedBy = servicetype.LastChangedBy;
                LastChangedDateTime = servicetype.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }

        #endregion

        #region Properties

        public Int32 SeqNum
        {
            get; internal set;
        }

        public string Description
        {
            get; set;
        }

        public bool Inactive
        {
            get; set;
        }

        public string InsertedBy
        {
            get; internal set;
        }

        public DateTime? InsertedDateTime
        {
            get; internal set;
        }

        public string LastChangedBy
        {
            get; internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get; internal set;
        }

        /// <summary>
        /// A SeqNum of 0 means no row exists yet; Save uses this to choose between INSERT and
        /// UPDATE.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        #endregion

        #region Database Methods

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns a response list rather than throwing. PreSave runs before validation. PostSave
        /// runs only when validation passed, even if the statement then failed. The update and
        /// insert paths differ in their SQL and in how the key is set.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator dataValidator = null;
            try
            {
                // The command is disposed when the using block ends, whichever path runs.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region Update

                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // A failed validation skips the SQL and PostSave and returns the response
                        // with its validation errors.
                        if (!response.IsError)
                        {
                            bool first = true;
                            bool saveAction = false;
                            cmd.CommandText = "UPDATE [dbo].[ServiceType] SET ";

                            // Only columns whose property differs from its loaded value go into
                            // SET. For example, if Description changed from "A" to "B" and
                            // Inactive did not, the SQL becomes "UPDATE [dbo].[ServiceType] SET
                            // [Description]=@Description WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
                                saveAction = true;
                                first = false;
                            }
                            if (Inactive != _inactive)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                                saveAction = true;
                                first = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            //Ensure data wasn't changed in the database since this record was retrieved. We do not want to overwrite
                            //   changes that another user just made
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);//Primary key must be part of where clause

                            // A null stamp must be compared with IS NULL, because "= NULL" never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no statement runs and no "Save" result is
                            // added, but PostSave still runs.
                            if (saveAction == true)
                            {
                                // The expected count of 1 means a row changed by someone else
                                // since the load (a different LastChangedDateTime) makes the
                                // update match no row and report an error.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1 /*ensures only one record updates*/);
                                response.AddResult("Save", sr);

                                if (!sr.IsError)
                                {
                                    // Re-reads the row so the underscore fields and the
                                    // database-set columns InsertedBy, LastChanged... match what
                                    // was stored.
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Insert

                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only Description and Inactive are written; SeqNum comes from the
                            // identity value and the system columns come from the database.
                            cmd.CommandText = "INSERT INTO [dbo].[ServiceType] ([Description],[Inactive]) VALUES (@Description,@Inactive)";
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);

                            if (!sr.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks up the
                                // row by SeqNum.
                                this.SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The exception can be thrown before either branch has created the response, so
                // one is built here so the error can still be returned.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns false when no row has this SeqNum or the read throws. In both cases the object's
        /// values are left as they were.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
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
                retVal = false;
            }

            return retVal;
        }


        /// <summary>
        /// The trailing space lets callers add a WHERE or ORDER BY clause straight after it. The
        /// column order here sets the positions that Init reads.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " + 
            "[ServiceType].[SeqNum]," +
            "[ServiceType].[Description]," +
            "[ServiceType].[Inactive]," +
            "[ServiceType].[InsertedBy]," +
            "[ServiceType].[InsertedDateTime]," +
            "[ServiceType].[LastChangedBy]," +
            "[ServiceType].[LastChangedDateTime] " +
            "FROM [dbo].[ServiceType] WITH(NOLOCK) ";


        /// <summary>
        /// Holds LOCK for the whole call, so the check, the reload and the filtering all see one
        /// cache. The objects returned are the cached instances themselves. An edit to one is seen
        /// by every caller until it is saved, reset with ResetFromCached, or the cache is reloaded.
        /// </summary>
        public static List<ServiceType> List(bool activeOnly = true)
        {
            lock (LOCK)
            {
                // Collects the LastChangedDateTime of every cached row; NeedToRefreshStaticList
                // uses these to decide whether the cache is stale.
                List<DateTime?> checkList = new List<DateTime?>();
                if (CACHE_TABLE != null)
                {
                    foreach (KeyValuePair<int, ServiceType> kvp in CACHE_TABLE) { checkList.Add(kvp.Value.LastChangedDateTime); }
                }

                if (CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, checkList))
                {
                    // The new dictionary is assigned before the query runs. If the read throws,
                    // the error is logged and the cache keeps whatever rows were read before the
                    // failure.
                    CACHE_TABLE = new Dictionary<int, ServiceType>();
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    ServiceType serviceType = new ServiceType(rs);
                                    CACHE_TABLE.Add(serviceType.SeqNum, serviceType);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                    }
                }
                List<ServiceType> retVal = new List<ServiceType>();

                foreach (KeyValuePair<int, ServiceType> kvp in CACHE_TABLE)
                {
                    // With activeOnly true, rows with Inactive set are left out; with false, every
                    // cached row is returned.
                    if (activeOnly)
                    {
                        if (kvp.Value.Inactive == false) 
                        {
                            retVal.Add(kvp.Value); 
                        }
                    }
                    else
                    {
                        retVal.Add(kvp.Value);
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Calls List(false) so inactive rows can be found too. The lock is re-entrant, so List can
        /// take it again on the same thread. Returns null for an unknown SeqNum.
        /// </summary>
        public static ServiceType Get(int seqNum)
        {
            ServiceType servicetype = null;
            lock (LOCK)
            {
                List(false);
                if (CACHE_TABLE.ContainsKey(seqNum)) { servicetype = CACHE_TABLE[seqNum]; }
            }

            return servicetype;
        }

        /// <summary>
        /// Keeps the order of seqNums and skips unknown keys, so the result can be shorter than the
        /// input. A key given twice appears twice.
        /// </summary>
        public static List<ServiceType> Get(List<Int32> seqNums)
        {
            List<ServiceType> ServiceTypes = new List<ServiceType>();
            lock (LOCK)
            {
                List(false);
                foreach (Int32 seqNum in seqNums)
                {
                    if (CACHE_TABLE.ContainsKey(seqNum)) { ServiceTypes.Add(CACHE_TABLE[seqNum]); }
                }
            }

            return ServiceTypes;
        }

        /// <summary>
        /// Throws away unsaved edits by copying the loaded values back into the properties, SeqNum
        /// included.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            Description = _description;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// The next List, Get or GetName call reloads every row from the database.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// Unlike Save, Delete has no PreSave step. PostDelete runs once validation passes, whether
        /// or not the DELETE succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ServiceType] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        PostDelete(response);

                        // After a successful delete, the key and system columns go back to their
                        // defaults. Description and Inactive are kept, so a later Save inserts a
                        // new row with them. The cache is cleared so List no longer returns the
                        // deleted row.
                        if (!sr.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                            lock (LOCK)
                            {
                                CACHE_TABLE = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

            return response;
        }

        #endregion

        #region Finders

        /// <summary>
        /// Returns the table name, not the description.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Compares only SeqNum, so any two unsaved objects (both SeqNum 0) count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is ServiceType && ((ServiceType) obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes on SeqNum to match Equals; the hash changes when an insert sets SeqNum or a
        /// delete clears it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        
        //The below Find and Get methods all depend on List so you can't call them recursively

        public static string GetName(int seqNum)
        {
            // Returns the empty string when the SeqNum is not in the cache.
            string retVal = "";
            ServiceType serviceType = ServiceType.Get(seqNum);
            if (serviceType != null) { retVal = serviceType.Description; }
            return retVal;
        }

        /// <summary>
        /// Skips unknown keys, so positions in the result may not line up with positions in
        /// seqNums.
        /// </summary>
        public static List<string> GetName(List <int> seqNums)
        {
            List<string> retVal = new List<string>();
            foreach (int seqNum in seqNums)
            {
                ServiceType servicetype = ServiceType.Get(seqNum);
                if (servicetype != null) { retVal.Add(servicetype.Description); }
            }
            return retVal;
        }

        #endregion
    }
}
