/*
 * Maps rows of the AdSource table to objects, keeping each row's loaded values in private fields
 * beside the public properties so that Save can write only the changed columns and ResetFromCached
 * can undo edits. Reads go through a static dictionary keyed by SeqNum, which List fills and which
 * Get and GetName reuse under one lock. List reloads the dictionary when NeedToRefreshStaticList
 * reports changes, and Delete or ClearCachedData drops it. Save inserts when SeqNum is zero and
 * otherwise updates only if LastChangedDateTime still matches, then re-reads the row through
 * Refresh. Exceptions in Save and Delete are logged and added to the returned
 * OperationResponseList instead of being thrown.
 */
using Microsoft.SqlServer.Server;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class AdSource : AbstractModel
    {
        #region Definitions

        /// <summary>
        /// reference back to the logging system
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(AdSource).FullName);

        public static readonly string TABLE = "AdSource";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Source = "Source";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Guards CACHE_TABLE. Get calls List while already holding this lock, which works because
        /// C# locks can be re-entered by the thread that holds them.
        /// </summary>
        private static object LOCK = new object();
        /// <summary>
        /// Null means not loaded yet. Get and List hand out the cached instances themselves, so a
        /// caller's edits to a returned object are visible to every later reader of the cache.
        /// </summary>
        private static Dictionary<int, AdSource> CACHE_TABLE = null;

        /// <summary>
        /// These underscore fields hold the values as last loaded or saved, while the properties
        /// hold the current values; Save compares the two to find pending changes.
        /// </summary>
        private int _seqNum;
        private string _source;
        private bool _inactive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion
        #region Validation

        public override global::Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            return new AdSourceValidator(this);
        }

        /// <summary>
        /// Looks the id up through the cache loaded with inactive rows included, so an inactive
        /// source still gets its name. An unknown id gives "" rather than null.
        /// </summary>
        public static string GetName(int seqNum)
        {
            string res = "";

            AdSource item = Get(seqNum);
            if (item != null)
            {
                res = item.Source;
            }

            return res;
        }

        /// <summary>
        /// Unknown ids are skipped, so for input {3, 99, 5} with 99 absent the result has two
        /// names, and positions no longer line up with the input list.
        /// </summary>
        public static List<string> GetName(List<int> seqNums)
        {
            List<string> res = new List<string>();

            foreach (int seqNum in seqNums)
            {
                AdSource item = Get(seqNum);
                if (item != null)
                {
                    res.Add(item.Source);
                }
            }

            return res;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Setting each property together with its snapshot field makes a new object start with no
        /// pending changes.
        /// </summary>
        public AdSource()
        {
            SeqNum = _seqNum = 0;
            Source = _source = "";
            Inactive = _inactive = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true the copy keeps SeqNum 0, so saving it inserts a new row.
        /// When adsource is null the object keeps the defaults from this(), and AddOnInit(false) is
        /// not called.
        /// </summary>
        public AdSource(AdSource adsource, bool clearPrimaryKey = true) : this()
        {
            if (adsource != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = adsource.SeqNum;
                }
                Source = _source = adsource.Source;
                Inactive = _inactive = adsource.Inactive;
                InsertedBy = _insertedBy = adsource.InsertedBy;
                InsertedDateTime = _insertedDateTime = adsource.InsertedDateTime;
                LastChangedBy = _lastChangedBy = adsource.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = adsource.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow the BASE_QUERY
        /// order.
        /// </summary>
        internal AdSource(SqlDataReader rs) : this()
        {
            this.Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// The ordinals match the numbered columns in BASE_QUERY. SqlDataReader.GetString throws on
        /// a database NULL, so Source, InsertedBy and LastChangedBy must be non-null in the table.
        /// Inactive is read as a byte and converted to bool, with false as the fallback.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum   = _seqNum = rs.GetInt32(0);
            Source   = _source = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Inactive = _inactive = Utilities.ConvertType<Boolean>(rs.GetByte(2), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Only the properties are overwritten, not the snapshot fields, so merged values become
        /// pending changes that the next Save writes. SeqNum is not copied, and AddOnInit(false)
        /// runs even when adsource is null.
        /// </summary>
        public void Merge(AdSource adsource)
        {
            if (adsource != null)
            {
                Source = adsource.Source;
                Inactive = adsource.Inactive;
                InsertedBy = adsource.InsertedBy;
                InsertedDateTime = adsource.InsertedDateTime;
                LastChangedBy = adsource.LastChangedBy;
                LastChangedDateTime = adsource.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion
        #region Properties

        public int SeqNum { get; internal set; }
        public Boolean Inactive { get; set; }
        public string Source { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
       
        #endregion
        #region Getters and Setters

        /// <summary>
        /// A SeqNum of 0 marks a row not yet inserted; IsInsert, Save and the catch block in Save
        /// all branch on this.
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            get
            {
                return (SeqNum != 0);
            }
        }

        public override Boolean IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum + "";
            }
        }

        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion
        #region Upsert

        /// <summary>
        /// Both branches run PreSave, then validation unless skipped, then the SQL statement and
        /// PostSave. PostSave is reached only when validation reported no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ores stays null until the insert or update branch creates it; the catch block creates
            // it when an exception is thrown before that point.
            OperationResponseList ores = null;
            IDataValidator val = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ores = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(ores, skipValidation);
                        if (!skipValidation)
                        {
                            val = this.GetDataValidator();
                            ores.Validation = val.Validate(ModelOperation.Update);
                        }
                        if (!ores.IsError)
                        {
                            //main data sql
                            Boolean firstColumn = true;
                            Boolean hasSQL = false;
                            cmd.CommandText =
                                "UPDATE [dbo].[AdSource] SET ";

                            // Only columns whose value differs from the copy loaded from the
                            // database are written; firstColumn is true until the first column is
                            // added and so decides whether a comma separator is needed.
                            if ( Source != _source )
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Source]=@Source";
                                SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AdSource.EvalSqlString(false, true, Source));
                                hasSQL = true;
                                firstColumn = false;
                            }
                            if (Inactive != _inactive)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                                hasSQL = true;
                                firstColumn = false;
                            }

                            // The row is matched by key and by the LastChangedDateTime that was
                            // loaded with it. If another writer has changed the row since then,
                            // the WHERE matches nothing and the update does not apply.
                            cmd.CommandText +=
                                " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL never treats "= NULL" as true, so a row never stamped must be
                            // matched with IS NULL instead of a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText +=
                                    "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText +=
                                    "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the text would read "SET  WHERE", which is
                            // not valid SQL. In that case nothing is executed and no "Save" result
                            // is added, but PostSave still runs.
                            if (hasSQL)
                            {
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ores.AddResult("Save", res);
                                if (!res.IsError)
                                {
                                    // Reloading resets the snapshot fields and the audit columns
                                    // from the database, so the next Save compares against the
                                    // stored row and its new LastChangedDateTime.
                                    Refresh();
                                }
                            }

                            PostSave(ores, skipValidation);
                        }
                    }
                    else
                    {
                        ores = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(ores, skipValidation);
                        if (!skipValidation)
                        {
                            val = this.GetDataValidator();
                            ores.Validation = val.Validate(ModelOperation.Insert);
                        }
                        if (!ores.IsError)
                        {
                            // Only Source and Inactive are supplied; this statement does not set
                            // SeqNum or the audit columns.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[AdSource] " +
                                "([Source],[Inactive]) " +
                                "VALUES (@Source,@Inactive)";
                            SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AdSource.EvalSqlString(false, true, Source));
                            SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);

                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // The new identity becomes the key, so ExistsInDatabase turns true
                                // and Refresh can load the stored row by it.
                                SeqNum = (int)res.Identity;
                                Refresh();
                            }

                            PostSave(ores, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ores is still null when the exception came before either branch created it, for
                // example while getting the command. The operation is then chosen from
                // ExistsInDatabase, as the branches choose it.
                if (ores == null)
                {
                    ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                ores.AddResult("Save", ex);
            }

            return ores;
        }

        #endregion
        #region Database Operations

        /// <summary>
        /// Returns true only when a row with this SeqNum was read. When no row exists or a query
        /// error is logged, it returns false and leaves the object's values unchanged.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Holds LOCK for both the reload check and the copy, so callers never see a dictionary
        /// that is half rebuilt.
        /// </summary>
        public static List<AdSource> List(bool activeOnly = true)
        {
            lock (LOCK)
            {
                //Check if anything is updated in the database.  if an item is, refresh the cachetable
                List<DateTime?> LCDT = new List<DateTime?>();
                // Collects the LastChangedDateTime of every cached row and passes them to
                // NeedToRefreshStaticList, which decides whether the cache must be reloaded.
                if (CACHE_TABLE != null)
                {
                    foreach (var item in CACHE_TABLE)
                    {
                        LCDT.Add(item.Value.LastChangedDateTime);
                    }
                }
                if ((CACHE_TABLE == null) || AbstractModel.NeedToRefreshStaticList("AdSource", LCDT))
                {
                    // The new dictionary is assigned before the query runs. If the query throws,
                    // the error is logged and the empty or partly filled dictionary stays cached
                    // until a later refresh check reloads it.
                    CACHE_TABLE = new Dictionary<int, AdSource>();
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Rows come back sorted by Source and are added to the dictionary in
                            // that order.
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Source] ASC";

                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    AdSource m = new AdSource(rs);
                                    CACHE_TABLE.Add(m.SeqNum, m);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                    }
                }

                // A new list is returned each time; with activeOnly true, rows whose Inactive is
                // set are left out.
                List<AdSource> list = new List<AdSource>();
                foreach (KeyValuePair<int, AdSource> kvp in CACHE_TABLE)
                {
                    if (activeOnly)
                    {
                        if (!kvp.Value.Inactive)
                        {
                            list.Add(kvp.Value);
                        }
                    }
                    else
                    {
                        list.Add(kvp.Value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// List(false) is called for its side effect of loading or refreshing the cache. The lookup
        /// then returns null when the id is absent.
        /// </summary>
        public static AdSource Get(int seqNum)
        {
            AdSource res = null;

            //cache this list
            lock (LOCK)
            {
                List(false);

                if (CACHE_TABLE.ContainsKey(seqNum))
                {
                    res = CACHE_TABLE[seqNum];
                }
            }

            return res;
        }

        /// <summary>
        /// Ids not in the cache are skipped, and a repeated id adds the same instance again.
        /// </summary>
        public static List<AdSource> Get(List<int> seqNums)
        {
            List<AdSource> res = new List<AdSource>();

            //cache this list
            lock (LOCK)
            {
                List(false);

                foreach (int seqNum in seqNums)
                {
                    if (CACHE_TABLE.ContainsKey(seqNum))
                    {
                        res.Add(CACHE_TABLE[seqNum]);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Puts every property back to the last loaded or saved value, which discards unsaved
        /// edits, so Save then finds nothing to write.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Source = _source;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Forces the next List, Get or GetName call to reload every row from the database.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// The numbered column comments are the ordinals that Init reads and must stay in step with
        /// it. WITH(NOLOCK) reads without shared locks, so it can return uncommitted data.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
            "[AdSource].[SeqNum]," + //0
            "[AdSource].[Source]," + //1
            "[AdSource].[Inactive]," + //2
            "[AdSource].[InsertedBy]," + //3
            "[AdSource].[InsertedDateTime]," + //4
            "[AdSource].[LastChangedBy]," + //5
            "[AdSource].[LastChangedDateTime] " + //6
            "FROM [dbo].[AdSource] WITH(NOLOCK) ";

        public static readonly int SOURCE_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Runs validation unless skipped, then deletes by SeqNum. PostDelete runs after the
        /// statement whether or not it reported an error, and there is no pre-delete hook.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator val = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        val = this.GetDataValidator();
                        ores.Validation = val.Validate(ModelOperation.Delete);
                    }
                    if (!ores.IsError)
                    {
                        cmd.CommandText =
                            "DELETE FROM [dbo].[AdSource] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);

                        // After a successful delete, the key and audit values are cleared but
                        // Source and Inactive are kept, so saving the same object again inserts a
                        // new row. The shared cache is dropped so that the deleted row stops being
                        // served.
                        if (!res.IsError)
                        {
                            SeqNum = _seqNum = 0;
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
                ores.AddResult("Delete", ex);
            }

            return ores;
        }

        #endregion
        #region Standard Overrides

        public override String ToString()
        {
            return "AdSource";
        }

        /// <summary>
        /// Equality compares SeqNum only. Two unsaved objects, both with SeqNum 0, are therefore
        /// equal even when their Source values differ, and GetHashCode follows the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is AdSource) && (((AdSource)obj).SeqNum == SeqNum));
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion
    }
}
