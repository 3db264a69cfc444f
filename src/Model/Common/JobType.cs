/*
 * Maps one row of the dbo.JobType table to an object, and keeps a process-wide, lock-guarded cache
 * of all rows for lookups. Each instance holds two copies of its values: public properties that
 * callers edit, and private snapshot fields set on load, copy or refresh. Save compares the two to
 * decide between INSERT and UPDATE, and which columns to write. After a successful write, Save
 * refreshes from the database so both copies match again. The static List, Get and customer-type
 * helpers all read through List, which rebuilds the cache when it is null or when
 * NeedToRefreshStaticList reports a change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    public class JobType: AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(JobType).FullName);

        #region Database Meta Data

        public static readonly String TABLE = "JobType";

        /// <summary>
        /// The key column is itself named JobType, so the id constant holds that column name rather
        /// than "JobTypeId".
        /// </summary>
        public static readonly String CN_JobTypeId = "JobType";
        public static readonly String CN_JobTypeFullName = "JobTypeFullName";
        public static readonly String CN_Inactive = "Inactive";
        public static readonly String CN_BaselineFlag = "BaselineFlag";
        public static readonly String CN_TaxInclusive = "TaxInclusive";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion Database Meta Data

        #region Cached Read Only Process Data

        private static object LOCK = new Object();

        /// <summary>
        /// Null means not loaded; List rebuilds it on the next call. Keyed by JobTypeId and shared
        /// by every caller, so the instances handed out are the cached objects themselves.
        /// </summary>
        private static Dictionary<int, JobType> CACHE_TABLE = null;

        #endregion Cached Read Only Process Data

        #region Data Size Definitions

        /// <summary>
        /// Used as the VarChar parameter size for JobTypeFullName in both the INSERT and the
        /// UPDATE.
        /// </summary>
        public static readonly int JOBTYPEFULLNAME_SIZE = 15;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals read in Init (0 = id through 8 =
        /// LastChangedDateTime). The trailing space lets callers append WHERE or ORDER BY directly.
        /// NOLOCK lets these reads see uncommitted rows.
        /// </summary>
        internal static String BASE_QUERY = "SELECT " +
            "[JobType].[JobType]," +
            "[JobType].[JobTypeFullName]," +
            "[JobType].[Inactive]," +
            "[JobType].[BaselineFlag]," +
            "[JobType].[TaxInclusive]," +
            "[JobType].[InsertedBy]," +
            "[JobType].[InsertedDateTime]," +
            "[JobType].[LastChangedBy]," +
            "[JobType].[LastChangedDateTime] " +
            "FROM [dbo].[JobType] WITH(NOLOCK) ";

        #endregion Data Size Definitions

        #region Instance Data

        /// <summary>
        /// The underscore fields are the snapshot of the last loaded or copied values; Save
        /// compares properties against them, and ResetFromCached restores from them.
        /// </summary>
        private int _jobTypeId;
        private String _jobTypeFullName;
        private Boolean _inactive;
        private Boolean _baselineFlag;
        private Boolean _taxInclusive;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Instance Data

        #region Constructors

        /// <summary>
        /// Sets each property and its snapshot together, so a fresh object reports no changes and
        /// has id 0, which makes the first Save an insert.
        /// </summary>
        public JobType()
        {
            JobTypeId = _jobTypeId = 0;
            JobTypeFullName = _jobTypeFullName = "";
            Inactive = _inactive = false;
            BaselineFlag = _baselineFlag = false;
            TaxInclusive = _taxInclusive = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey = true the copy keeps id 0, so saving it inserts a new
        /// row. With false it keeps the source id and would update that row. A null source leaves
        /// the defaults from this().
        /// </summary>
        public JobType(JobType jobtype, Boolean clearPrimaryKey = true) : this()
        {
            if (jobtype != null)
            {
                if (!clearPrimaryKey)
                {
                    JobTypeId = _jobTypeId = jobtype.JobTypeId;
                }
                JobTypeFullName = _jobTypeFullName = jobtype.JobTypeFullName;
                Inactive = _inactive = jobtype.Inactive;
                BaselineFlag = _baselineFlag = jobtype.BaselineFlag;
                TaxInclusive = _taxInclusive = jobtype.TaxInclusive;
                InsertedBy = _insertedBy = jobtype.InsertedBy;
                InsertedDateTime = _insertedDateTime = jobtype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = jobtype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = jobtype.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a row produced from BASE_QUERY; the column order
        /// there must match the ordinals in Init.
        /// </summary>
        internal JobType(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // GetString and GetInt32 need non-null values, so the id, name and user columns are
            // expected to be non-null. The two date columns go through GetNullableDate instead.
            JobTypeId = _jobTypeId = rs.GetInt32(0);
            JobTypeFullName = _jobTypeFullName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // The three flag columns are read as bytes and converted to Boolean, with false as the
            // fallback.
            Inactive = _inactive = Utilities.ConvertType<Boolean>(rs.GetByte(2), false);
            BaselineFlag = _baselineFlag = Utilities.ConvertType<Boolean>(rs.GetByte(3), false);
            TaxInclusive = _taxInclusive = Utilities.ConvertType<Boolean>(rs.GetByte(4), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies only the properties, not the snapshot fields or the id. A later Save on this
        /// object therefore treats any differing name or flag as a change against the row it was
        /// loaded from.
        /// </summary>
        public void Merge(JobType jobtype)
        {
            if (jobtype != null)
            {
                JobTypeFullName = jobtype.JobTypeFullName;
                Inactive = jobtype.Inactive;
                BaselineFlag = jobtype.BaselineFlag;
                TaxInclusive = jobtype.TaxInclusive;
                InsertedBy = jobtype.InsertedBy;
                InsertedDateTime = jobtype.InsertedDateTime;
                LastChangedBy = jobtype.LastChangedBy;
                LastChangedDateTime = jobtype.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion Constructors

        #region Properties

        public int JobTypeId { get; internal set; }

        public String JobTypeFullName { get; set; }

        public Boolean Inactive { get; set; }

        public Boolean BaselineFlag { get; set; }

        public Boolean TaxInclusive { get; set; }

        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Id 0 is the not-saved marker. Both the Save branch choice and the Delete reset depend on
        /// it.
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            get { return JobTypeId != 0; }
        }

        public override Boolean IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                return JobTypeId.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }

        #endregion Properties

        #region Database Methods

        /// <summary>
        /// Runs PreSave, then validation unless skipped, then the SQL, then PostSave. A validation
        /// error skips the SQL and PostSave but still returns the response. Exceptions are logged
        /// and added to the response instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // Only the four editable columns are compared. The Inserted and
                        // LastChanged values are never written by this method.
                        if (!response.IsError)
                        {
                            // first controls the comma separator. For example, if only Inactive
                            // and TaxInclusive differ, the text becomes "UPDATE [dbo].[JobType]
                            // SET [Inactive]=@Inactive,[TaxInclusive]=@TaxInclusive".
                            Boolean first = true;
                            Boolean changed = false;
                            cmd.CommandText = "UPDATE [dbo].[JobType] SET ";
                            if (JobTypeFullName != _jobTypeFullName)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[JobTypeFullName]=@JobTypeFullName";
                                SqlHelper.AddWithValue(cmd, "@JobTypeFullName", SqlDbType.VarChar, JOBTYPEFULLNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobTypeFullName));
                                changed = true;
                                first = false;
                            }
                            if (Inactive != _inactive)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                                changed = true;
                                first = false;
                            }
                            if (BaselineFlag != _baselineFlag)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[BaselineFlag]=@BaselineFlag";
                                SqlHelper.AddWithValue(cmd, "@BaselineFlag", BaselineFlag);
                                changed = true;
                                first = false;
                            }
                            if (TaxInclusive != _taxInclusive)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[TaxInclusive]=@TaxInclusive";
                                SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
                                changed = true;
                                first = false;
                            }
                            // The WHERE clause is always appended, even when nothing changed; in
                            // that case the command is simply never executed.
                            cmd.CommandText += " WHERE [JobType]=@JobType ";
                            SqlHelper.AddWithValue(cmd, "@JobType", JobTypeId);
                            // Optimistic concurrency: the row is updated only if its
                            // LastChangedDateTime still equals the value this object holds. A null
                            // value is matched with IS NULL, because "= NULL" would never match.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, no SQL runs and no refresh happens, but
                            // PostSave below still runs.
                            if (changed)
                            {
                                // The 1 passed here is the expected affected-row count. If another
                                // writer changed LastChangedDateTime first, the WHERE clause
                                // matches no row.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloads the row so the snapshot fields and the
                                    // server-maintained audit values match the database. The next
                                    // Save then starts from no changes.
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Only the four editable columns are inserted. The id comes back as
                            // the identity, and the audit columns are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[JobType] ([JobTypeFullName],[Inactive],[BaselineFlag],[TaxInclusive]) VALUES (@JobTypeFullName,@Inactive,@BaselineFlag,@TaxInclusive)";
                            SqlHelper.AddWithValue(cmd, "@JobTypeFullName", SqlDbType.VarChar, JOBTYPEFULLNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobTypeFullName));
                            SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                            SqlHelper.AddWithValue(cmd, "@BaselineFlag", BaselineFlag);
                            SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting the id first is required: Refresh looks the row up by
                                // JobTypeId, and a non-zero id also makes later Saves take the
                                // update branch.
                                JobTypeId = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the failure happens before the update or insert branch creates the response,
                // one is created here to carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            return response;
        }

        /// <summary>
        /// Re-reads this object's row by id through Init, overwriting both properties and snapshot.
        /// It returns false, leaving values untouched, when no row matches (for example id 0) or
        /// when the query throws.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean refreshed = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [JobType]=@JobType";
                    SqlHelper.AddWithValue(cmd, "@JobType", JobTypeId);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                refreshed = false;
            }
            return refreshed;
        }

        /// <summary>
        /// Holds LOCK for the whole check, rebuild and copy. Monitor locks are reentrant, so Get
        /// can call this while already holding LOCK.
        /// </summary>
        public static List<JobType> List(Boolean activeOnly = true)
        {
            lock (LOCK)
            {
                // The cached rows' LastChangedDateTime values are passed to
                // NeedToRefreshStaticList, which decides whether the cache is stale.
                List<DateTime?> lastChanged = new List<DateTime?>();
                List<JobType> returnValue;
                if (CACHE_TABLE != null)
                {
                    foreach (KeyValuePair<int, JobType> entry in CACHE_TABLE)
                    {
                        lastChanged.Add(entry.Value.LastChangedDateTime);
                    }
                }
                if (CACHE_TABLE == null || AbstractModel.NeedToRefreshStaticList("JobType", lastChanged))
                {
                    // The new empty dictionary is assigned before the query runs. If the query
                    // throws part-way, the exception is only logged, and the cache keeps whatever
                    // rows were read, possibly none, instead of going back to null.
                    CACHE_TABLE = new Dictionary<int, JobType>();
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = BASE_QUERY + " ORDER BY [JobTypeFullName] ASC";
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    JobType jobType = new JobType(rs);
                                    // Dictionary.Add throws on a repeated id; that exception lands
                                    // in the catch below.
                                    CACHE_TABLE.Add(jobType.JobTypeId, jobType);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                    }
                }
                // A new list is built on each call, but it holds the shared cached instances.
                // Editing an element edits the cached object that every later caller sees.
                returnValue = new List<JobType>();
                foreach (KeyValuePair<int, JobType> entry in CACHE_TABLE)
                {
                    // With activeOnly (the default), rows whose Inactive is true are left out.
                    // Passing false returns every cached row.
                    if (activeOnly)
                    {
                        if (!entry.Value.Inactive)
                        {
                            returnValue.Add(entry.Value);
                        }
                    }
                    else
                    {
                        returnValue.Add(entry.Value);
                    }
                }
                return returnValue;
            }
        }

        public static JobType Get(int jobType)
        {
            JobType returnValue = null;
            // List(false) is called only to load or refresh the cache; its result is discarded and
            // the dictionary is then read under the same lock.
            lock (LOCK)
            {
                List(false);
                if (CACHE_TABLE.ContainsKey(jobType))
                {
                    returnValue = CACHE_TABLE[jobType];
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Ids not found are skipped, so the result can be shorter than the input. A repeated id
        /// yields the same cached instance twice, and an empty input returns an empty list after
        /// the cache check.
        /// </summary>
        public static List<JobType> Get(List<int> jobTypes)
        {
            List<JobType> returnValue = new List<JobType>();
            lock (LOCK)
            {
                List(false);
                foreach (int jobType in jobTypes)
                {
                    if (CACHE_TABLE.ContainsKey(jobType))
                    {
                        returnValue.Add(CACHE_TABLE[jobType]);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into every property, including the
        /// id and audit values.
        /// </summary>
        public void ResetFromCached()
        {
            JobTypeId = _jobTypeId;
            JobTypeFullName = _jobTypeFullName;
            Inactive = _inactive;
            BaselineFlag = _baselineFlag;
            TaxInclusive = _taxInclusive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Forces the next List, Get or helper call to reload every row from the database.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// Unlike Save, this does not branch on ExistsInDatabase; with id 0 the DELETE simply
        /// matches no row. PostDelete runs whether or not the SQL reported an error.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[JobType] WHERE [JobType]=@JobType";
                        SqlHelper.AddWithValue(cmd, "@JobType", JobTypeId);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, the id and audit values are cleared, but
                            // the name and flags are kept. Saving the same object afterwards would
                            // insert it as a new row.
                            JobTypeId = _jobTypeId = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                            // The deleted row may be in the shared cache, so the cache is dropped
                            // and reloaded on next use.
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

        #endregion Database Methods

        #region Object Overrides

        public override String ToString()
        {
            return "JobType";
        }

        /// <summary>
        /// Identity is the id alone. Two unsaved objects (both id 0) compare equal regardless of
        /// their names or flags, and GetHashCode agrees with this.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            JobType other = obj as JobType;
            return other != null && other.JobTypeId == JobTypeId;
        }

        public override int GetHashCode()
        {
            return JobTypeId.GetHashCode();
        }

        #endregion Object Overrides

        #region Additional Methods and Classes 

        /// <summary>
        /// Finds the id whose JobTypeFullName matches the given text, ignoring case, among all rows
        /// including inactive ones. The configured default is returned when nothing matches; a null
        /// argument never matches and also yields the default.
        /// </summary>
        public static Int32 GetCustomerTypeFlag(String customerType)
        {
            int jobType = DbLogon.SystemConfiguration.OrderEntry.DefaultCustomerTypeSeqNum;
            // Iterates List(false), so the lookup reloads the cache if it is stale, and the first
            // match in list order wins.
            foreach (JobType jt in List(false))
            {
                if (jt.JobTypeFullName.Equals(customerType, StringComparison.InvariantCultureIgnoreCase))
                {
                    jobType = jt.JobTypeId;
                    break;
                }
            }
            return jobType;
        }

        /// <summary>
        /// Reverse of GetCustomerTypeFlag, again including inactive rows. It returns an empty
        /// string, not null, when no row has the given id.
        /// </summary>
        public static String GetCustomerTypeFullName(Int32 customerType)
        {
            String fullName = "";
            foreach (JobType jt in List(false))
            {
                if (jt.JobTypeId == customerType)
                {
                    fullName = jt.JobTypeFullName;
                    break;
                }
            }
            return fullName;
        }

        /// <summary>
        /// Returns one entry per input id, in input order, with an empty string for each unknown
        /// id. The output is always the same length as the input.
        /// </summary>
        public static List<String> GetCustomerTypeFullName(List<Int32> customerType)
        {
            List<String> returnValue = new List<String>();
            foreach (Int32 local in customerType)
            {
                returnValue.Add(GetCustomerTypeFullName(local));
            }
            return returnValue;
        }

        #endregion Additional Methods and Classes 
    }
}
