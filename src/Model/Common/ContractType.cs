/*
 * Maps one row of the ContractType table to an object and keeps a process-wide cache of the whole
 * table, guarded by a single lock. Save, Refresh, Delete and the reader constructor work as a
 * single-row model: properties hold current values, private backing fields hold the values last
 * loaded, and Save writes only the columns where the two differ, guarded by LastChangedDateTime.
 * Reads by key go through List, which reloads the table into CACHE_TABLE when there is no cache or
 * NeedToRefreshStaticList asks for a reload; Get and GetName look keys up in that cache. Delete
 * and ClearCachedData drop the cache, so the next read reloads it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity is SeqNum alone; Equals, GetHashCode, DefaultFriendlyIdentity, the cache key and
    /// every SQL key condition use it.
    /// </summary>
    public class ContractType: AbstractModel
    {
        #region class members
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ContractType).FullName);

        public static readonly string TABLE = "ContractType";

        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Matches the length 30 passed for the Description parameter in Save. Inactive has no size
        /// because it is sent as a bool.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These hold the values as last loaded or copied. Save compares the properties against
        /// them to find the edited columns, and ResetFromCached restores from them.
        /// </summary>
        private int _seqNum;
        private string _description;
        private bool _inactive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion class members
        #region ctors

        public ContractType(): base()
        {
            // Each property and its field start equal, so there are no pending changes, and SeqNum
            // 0 marks the object as not yet stored.
            SeqNum = _seqNum = 0;
            Description = _description = "";
            Inactive = _inactive = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey at its default of true, the copy keeps SeqNum 0 and Save inserts it
        /// as a new row. Passing false keeps the key, so Save updates the source row instead.
        /// </summary>
        public ContractType(ContractType contracttype, bool clearPrimaryKey=true)
            :this()
        {
            if (contracttype != null)
            {
                if (!clearPrimaryKey) SeqNum = _seqNum = contracttype.SeqNum;
                Description = _description = contracttype.Description;
                Inactive = _inactive = contracttype.Inactive;
                InsertedBy = _insertedBy = contracttype.InsertedBy;
                InsertedDateTime = _insertedDateTime = contracttype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = contracttype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = contracttype.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// List calls this while the reader is on a row. Init overwrites the defaults set by the
        /// chained constructor.
        /// </summary>
        internal ContractType(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 6 must follow the column order of BASE_QUERY. Inactive is read as a byte
        /// and converted to bool, while Save sends it as a bool parameter. Setting both property
        /// and field drops any pending edits.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Inactive = _inactive = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Changes only the properties, so values taken from the source show up as edits at the
        /// next Save. SeqNum and the backing fields are left as they were.
        /// </summary>
        public void Merge(ContractType contracttype)
        {
            if (contracttype != null)
            {
                Description = contracttype.Description;
                Inactive = contracttype.Inactive;
                InsertedBy = contracttype.InsertedBy;
                InsertedDateTime = contracttype.InsertedDateTime;
                LastChangedBy = contracttype.LastChangedBy;
                LastChangedDateTime = contracttype.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion ctors
        #region public properties

        public int SeqNum { get; internal set; }

        public string Description { get; set; }

        public bool Inactive { get; set; }

        public string InsertedBy { get; internal set; }

        /// <summary>
        /// DataBase Time
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// DataBase Time
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion public properties
        #region virtual functions

        /// <summary>
        /// Zero means not stored; Delete sets SeqNum back to zero.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        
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
        /// Builds an UPDATE of the edited columns when SeqNum is set, and an INSERT otherwise.
        /// Exceptions are logged and added to the returned list instead of being thrown; the catch
        /// creates the list if the failure came before either branch built it. CACHE_TABLE is not
        /// touched here.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responseList = null;
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // USE OPERATING UPDATE
                    if (ExistsInDatabase)
                    {
                        // PreSave and validation both run before any SQL is built, and an error
                        // from either one stops the update.
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            responseList.Validation = validation.Validate(ModelOperation.Update);
                        }
                        if (!responseList.IsError)
                        {
                            // first places the commas between SET items, and changed tracks
                            // whether anything differs. Example: with only Inactive edited, the
                            // command reads SET [Inactive]=@Inactive WHERE [SeqNum]=@SeqNum,
                            // followed by the timestamp condition.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[ContractType] SET ";
                            
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 30, EvalSqlString(false, true, Description));
                                changed = true; first = false;
                            }
                            if (Inactive != _inactive)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                                changed = true; first = false;
                            }
                            // Matching on the loaded LastChangedDateTime leaves a row untouched if
                            // it was modified after this object loaded it. A null timestamp needs
                            // IS NULL, because = never matches NULL in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Nothing is executed when no column changed, but PostSave still runs.
                            if (changed)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // If this instance came from List or Get, it is the same
                                    // object the cache holds, so the cached entry sees this reload
                                    // too.
                                    Refresh();
                                }
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            responseList.Validation = validation.Validate(ModelOperation.Insert);
                        }
                        if (!responseList.IsError)
                        {
                            // Only Description and Inactive are sent. SeqNum comes back as the
                            // identity, and Refresh reads the audit columns back.
                            cmd.CommandText = "INSERT INTO [dbo].[ContractType] ([Description],[Inactive]) VALUES (@Description,@Inactive)";
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 30, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // SeqNum.
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }

        #endregion virtual functions
        #region public functions

        #region Refresh

        /// <summary>
        /// Always queries the database, not CACHE_TABLE. Returns true only when a row with the
        /// current SeqNum was read; otherwise the object keeps its values.
        /// </summary>
        public override bool Refresh()
        {
            bool retStat = false;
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
                            retStat = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retStat = false;
            }
            return retStat;
        }

        #endregion Refresh
        #region Get

        /// <summary>
        /// LOCK guards every read and write of CACHE_TABLE. A null CACHE_TABLE means there is no
        /// cache, and the next List, Get or GetName call reloads the table.
        /// </summary>
        private static object LOCK = new object();
        private static Dictionary<int, ContractType> CACHE_TABLE = null;


        #region List

        /// <summary>
        /// Returns a new list, but its elements are the cached instances themselves, so editing one
        /// changes what later callers of List and Get receive. When activeOnly is true, which is
        /// the default, rows with Inactive set are left out.
        /// </summary>
        public static List<ContractType> List(bool activeOnly = true)
        {
            lock (LOCK)
            {
                // The LastChangedDateTime of each cached row is handed, with the table name, to
                // NeedToRefreshStaticList, which decides whether the cache must be reloaded.
                List<DateTime?> lastUpdates = new List<DateTime?>();
                if (CACHE_TABLE != null)
                {
                    foreach (var kv in CACHE_TABLE)
                    {
                        lastUpdates.Add(kv.Value.LastChangedDateTime);
                    }
                }
                if (CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, lastUpdates))
                {

                    // The new dictionary replaces the old one before the query runs. If the query
                    // throws, the cache holds only the rows read before the failure, or none,
                    // until a later refresh check reloads it.
                    CACHE_TABLE = new Dictionary<int, ContractType>();
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Rows are added to the dictionary in ascending Description order.
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    ContractType data = new ContractType(rs);
                                    // Keyed by SeqNum; Dictionary.Add throws on a repeated key.
                                    CACHE_TABLE.Add(data.SeqNum, data);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                    }
                }
                List<ContractType> retval = new List<ContractType>();
                // Runs over whatever the cache holds, including an empty dictionary after a failed
                // load.
                foreach (var kv in CACHE_TABLE)
                {
                    if (activeOnly)
                    {
                        if (!kv.Value.Inactive) retval.Add(kv.Value);
                    }
                    else retval.Add(kv.Value);
                }
                return retval;
            }
        }
        #endregion List

        /// <summary>
        /// Runs List(false) to make sure the cache includes inactive rows, then looks up the key.
        /// Both run under LOCK, so a concurrent ClearCachedData cannot set CACHE_TABLE to null in
        /// between. Returns null for a key that is not present.
        /// </summary>
        public static ContractType Get(int seqNum)
        {
            // C# locks are re-entrant on the same thread, so the lock that List takes again does
            // not block here.
            ContractType retval = null;
            lock (LOCK)
            {
                List(false);
                if (CACHE_TABLE.ContainsKey(seqNum)) retval = CACHE_TABLE[seqNum];
            }
            return retval;
        }

        #region Get (multiple items)

        /// <summary>
        /// Keys with no row are skipped, so the result can be shorter than seqNums and positions
        /// need not line up. A key given twice returns the same instance twice. A null seqNums
        /// makes the foreach throw, and nothing here catches it.
        /// </summary>
        public static List<ContractType> Get(List<int> seqNums)
        {
            List<ContractType> data = new List<ContractType>();
            lock (LOCK)
            {
                List(false);
                foreach (int seqNum in seqNums)
                {
                    if (CACHE_TABLE.ContainsKey(seqNum)) data.Add(CACHE_TABLE[seqNum]);
                }
            }
            return data;
        }
        #endregion Get (multiple items)
        #endregion Get
        #region ResetFromCached

        /// <summary>
        /// Restores every property, SeqNum included, from the backing fields, undoing edits and
        /// Merge since the last load.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion ResetFromCached

        #region ClearCachedData

        /// <summary>
        /// Takes LOCK so the reset cannot interleave with a List rebuild or a Get lookup.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }
        #endregion ClearCachedData
        #region Delete

        /// <summary>
        /// The response list exists before the try, so the catch can always add the exception to
        /// it.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validation = GetDataValidator();
                        responseList.Validation = validation.Validate(ModelOperation.Delete);
                    }
                    if (!responseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ContractType] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", resp);
                        // PostDelete runs whether or not the delete reported an error.
                        PostDelete(responseList);
                        if (!resp.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // field. Description and Inactive stay, so saving afterwards inserts a
                            // new row.
                            SeqNum = _seqNum = 0;
                            _insertedBy = "";
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;

                            // Drops the cache so the deleted row is not returned by later List or
                            // Get calls, which reload the table instead.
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
                responseList.AddResult("Delete", ex);
            }
            return responseList;
        }
        #endregion Delete

        #region ToString/Equals/GetHashCode

        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Compares SeqNum only, so two unsaved objects, both with SeqNum 0, are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is ContractType)
                && (((ContractType)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// The hash follows SeqNum, which changes on insert and on delete.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion ToString/Equals/GetHashCode
        #region GetName
        /// <summary>
        /// Returns the Description of the cached row, or an empty string when the key is not found.
        /// </summary>
        public static string GetName(int seqNum)
        {
            string retval = "";
            ContractType proscore = Get(seqNum);
            if (proscore != null)
            {
                retval = proscore.Description;
            }
            return retval;
        }

        /// <summary>
        /// Each key calls Get, which takes LOCK and runs the refresh check of List(false) again.
        /// Unknown keys add nothing, so the names need not line up with seqNums by position.
        /// </summary>
        public static List<string> GetName(List<int> seqNums)
        {
            List<string> retval = new List<string>();
            foreach (int seqNum in seqNums)
            {
                ContractType proscore = Get(seqNum);
                if (proscore != null)
                {
                    retval.Add(proscore.Description);
                }
            }
            return retval;
        }
        #endregion GetName
        #endregion public functions

        #region internal fuctions
        /// <summary>
        /// Fixes the ordinals Init reads. Callers append WHERE or ORDER BY after the trailing
        /// space. WITH(NOLOCK) reads the table without taking shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "+
            "[ContractType].[SeqNum],"+
            "[ContractType].[Description],"+
            "[ContractType].[Inactive],"+
            "[ContractType].[InsertedBy],"+
            "[ContractType].[InsertedDateTime],"+
            "[ContractType].[LastChangedBy],"+
            "[ContractType].[LastChangedDateTime] "+
            "FROM [dbo].[ContractType] WITH(NOLOCK) ";
        #endregion internal fuctions
    }

}
