/*
 * Maps rows of the dbo XTIME table to objects and keeps a lock-guarded static cache of them keyed
 * by the byte TimeID. Each instance holds every column twice: public properties that callers edit,
 * and private fields holding the values last loaded from the database. Save compares the two to
 * build an UPDATE of only the changed columns, guarded by LastChangedDateTime, or INSERTs a new
 * row with an id from MAX+1; either way a successful write ends in Refresh, which reloads both
 * copies. List fills or rebuilds the cache when it is null or NeedToRefreshStaticList reports a
 * change, both Get overloads read through it, and Delete and ClearCachedData drop it so the next
 * read reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;


namespace Zenlavo.Model.Common
{
    public class XTIME : AbstractModel
    {
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(XTIME).FullName);
        /// <summary>
        /// Table name, passed to NeedToRefreshStaticList by List and returned as
        /// DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "XTIME";

        /// <summary>
        /// Column names, in the same order as the columns selected by BASE_QUERY and read by
        /// ordinal in Init.
        /// </summary>
        public static readonly String CN_TimeID = "TimeID";
        public static readonly String CN_Slot = "Slot";
        public static readonly String CN_StartTime = "StartTime";
        public static readonly String CN_EndTime = "EndTime";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Guards every read and write of CACHE_TABLE: List, both Get overloads, ClearCachedData
        /// and the cache drop in Delete.
        /// </summary>
        private static object LOCK = new object();
        /// <summary>
        /// Null means not loaded. List, Get and Get(List) hand out the cached instances themselves,
        /// so an edit to a returned object is seen by every other caller until the cache is
        /// rebuilt.
        /// </summary>
        private static Dictionary<byte, XTIME> CACHE_TABLE = null;
        //#================#
        //# plain variables
        //#================#
        private byte _timeID;
        /// <summary>
        /// These private fields hold the values as last loaded. Save treats any property that
        /// differs from its field as a pending change, and ResetFromCached copies them back.
        /// </summary>
        private String _slot;
        private Time _startTime;
        private Time _endTime;
        private String _unused;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        //#===========#
        //# constants
        //#===========#
        public static readonly int UNUSED_SIZE = 19;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //#==============#
        //# constructors
        //#==============#
        public XTIME() 
          : base()
        {
            // Property and field get the same value, so a new object has no pending changes, and
            // TimeID 0 makes ExistsInDatabase false, so the first Save inserts.
            TimeID = _timeID = 0;
            Slot = _slot = "";
            StartTime = _startTime = null;
            EndTime = _endTime = null;
            Unused = _unused = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Only this constructor passes true; the copy, reader and Merge paths pass false.
            AddOnInit(true);

        }
        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps TimeID 0, so saving it inserts a
        /// new row; for example, copying row 7 and saving yields a new id such as 8.
        /// </summary>
        public XTIME(XTIME xtime, bool clearPrimaryKey = true)
          : this()
        {
            if (xtime != null)
            {
                // Only when the caller asks to keep the key does the copy take the source's TimeID
                // and so update the same row on Save.
                if (!clearPrimaryKey)
                {
                    TimeID = _timeID = xtime.TimeID;
                }

                Slot = _slot = xtime.Slot;
                StartTime = _startTime = xtime.StartTime;
                EndTime = _endTime = xtime.EndTime;
                Unused = _unused = xtime.Unused;
                InsertedBy = _insertedBy = xtime.InsertedBy;
                InsertedDateTime = _insertedDateTime = xtime.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xtime.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xtime.LastChangedDateTime;

                // A null source skips this block, leaving the object exactly as the parameterless
                // constructor built it.
                AddOnInit(false);

            }
        }
        /// <summary>
        /// Used by List for each row of BASE_QUERY; the reader must be positioned on a row with
        /// columns in BASE_QUERY order.
        /// </summary>
        internal XTIME(SqlDataReader rs) 
          : this()
        {
            Init(rs);

            AddOnInit(false);

        }

        /// <summary>
        /// Reads by ordinal, 0 to 8 in BASE_QUERY order, so adding or reordering a column there
        /// must be matched here. Both the property and its field are set, so after a load or
        /// Refresh there are no pending changes and any local edits are overwritten.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            TimeID = _timeID = rs.GetByte(0);
            Slot = _slot = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // Start and end times are read as strings and parsed by Time.TimeOrNullFromDatabase.
            StartTime = _startTime = Time.TimeOrNullFromDatabase(rs.GetString(2), false);
            EndTime = _endTime = Time.TimeOrNullFromDatabase(rs.GetString(3), false);
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies only the public properties, not the loaded-value fields and not TimeID, so the
        /// merged values become pending changes that the next Save writes against this object's own
        /// row. Save writes only Slot, StartTime, EndTime and Unused; the copied audit values
        /// affect only the LastChangedDateTime check in its WHERE clause.
        /// </summary>
        public void Merge(XTIME xtime)
        {
            if (xtime != null)
            {
                Slot = xtime.Slot;
                StartTime = xtime.StartTime;
                EndTime = xtime.EndTime;
                Unused = xtime.Unused;
                InsertedBy = xtime.InsertedBy;
                InsertedDateTime = xtime.InsertedDateTime;
                LastChangedBy = xtime.LastChangedBy;
                LastChangedDateTime = xtime.LastChangedDateTime;
            }

            // Runs even when xtime is null.
            AddOnInit(false);
        }

        //#======================#
        //# generated properties
        //#======================#
        public byte TimeID { get; internal set; }
        /// <summary>
        /// Max: 30
        /// </summary>
        [StringMetaData(MaxLength = 30)]
        public String Slot { get; set; }
        /// <summary>
        /// Save compares these two by reference, not by value.
        /// </summary>
        public Time StartTime { get; set; }
        public Time EndTime { get; set; }
        /// <summary>
        /// Max: 19
        /// </summary>
        [StringMetaData(MaxLength = 19)]
        public String Unused { get; set; }
        /// <summary>
        /// Max: 100
        /// </summary>
        [StringMetaData(MaxLength = 100)]
        public String InsertedBy { get; internal set; }
        /// <summary>
        /// The audit properties are never written by Save or the insert; they only come back from
        /// the database through Init.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Max: 100
        /// </summary>
        [StringMetaData(MaxLength = 100)]
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }



        //#===================#
        //# abstract override
        //#===================#
        public override bool IsInsert
        {
            get
            {
                // True whenever TimeID is 0, the value used for an object never saved or just
                // deleted.
                return (!ExistsInDatabase);
            }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                StringBuilder identity = new StringBuilder();
    
                // The identity is the key as text, for example "7", or "0" before the first
                // insert.
                identity.Append(TimeID.ToString());
                return (identity.ToString());
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                return (TABLE);
            }
        }
        /// <summary>
        /// Steps run in a fixed order: PreSave, validation unless skipped, the SQL, Refresh on
        /// success, then PostSave. If validation reports an error, no SQL and no PostSave run. The
        /// returned list is never null, and exceptions are logged and added to it instead of being
        /// thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponses = null;
            IDataValidator validator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationResponses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate (ModelOperation.Update);
                        }
                        if (!operationResponses.IsError)
                        {
                            // first decides whether a comma is needed before each SET item;
                            // doesNeedUpdated records whether any column was added at all.
                            bool first = true;
                            bool doesNeedUpdated = false;
                            cmd.CommandText = "UPDATE [dbo].[XTIME] SET ";
                            // String inequality compares by value. Example: with Slot changed and
                            // EndTime replaced, the text becomes UPDATE [dbo].[XTIME] SET
                            // [Slot]=@Slot,[EndTime]=@EndTime WHERE [TimeID]=@TimeID AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            if (Slot != _slot)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Slot]=@Slot";
                                SqlHelper.AddWithValue(cmd, "@Slot", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, Slot));
                                doesNeedUpdated                                                     = true;
                                first                                                               = false;
                            }
                            // The object casts force a reference comparison, so a new Time holding
                            // the same value still counts as a change, while putting back the
                            // loaded instance counts as none.
                            if (((object)StartTime != (object)_startTime))
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StartTime]=@StartTime";
                                SqlHelper.AddWithValue(cmd, "@StartTime", StartTime);
                                doesNeedUpdated                                                     = true;
                                first                                                               = false;
                            }
                            if (((object)EndTime != (object)_endTime))
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EndTime]=@EndTime";
                                SqlHelper.AddWithValue(cmd, "@EndTime", EndTime);
                                doesNeedUpdated                                                     = true;
                                first                                                               = false;
                            }
                            if (Unused != _unused)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, Unused));
                                doesNeedUpdated                                                     = true;
                                first                                                               = false;
                            }
                            // The WHERE clause is built even when nothing changed, but the command
                            // only runs when doesNeedUpdated is set.
                            cmd.CommandText += " WHERE [TimeID]=@TimeID ";
                            SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
                            // Stamp check: the row matches only if its LastChangedDateTime still
                            // equals the one on this object, so a row changed by another writer
                            // since the load matches nothing. A null stamp needs IS NULL, because
                            // = NULL never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, no SQL runs, no Save result is added and
                            // Refresh is skipped, but PostSave still runs.
                            if (doesNeedUpdated)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloads every column, including the audit values the
                                    // database set, and resets the loaded-value fields so an
                                    // immediate second Save sends nothing.
                                    Refresh();
                                }
                            }

                            PostSave(operationResponses, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate (ModelOperation.Insert);
                        }
                        if (!operationResponses.IsError)
                        {
                            // Only five columns are inserted; the audit columns come from the
                            // database and reach the object through Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[XTIME] ([TimeID],[Slot],[StartTime],[EndTime],[Unused]) VALUES (@TimeID,@Slot,@StartTime,@EndTime,@Unused)";
                            // The key is taken before the insert runs, as one more than the
                            // current maximum; for example, with rows 1 to 4 present the new row
                            // gets 5.
                            TimeID = (byte)GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
                            SqlHelper.AddWithValue(cmd, "@Slot", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, Slot));
                            SqlHelper.AddWithValue(cmd, "@StartTime", StartTime);
                            SqlHelper.AddWithValue(cmd, "@EndTime", EndTime);
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, Unused));
                            SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            operationResponses.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                Refresh();
                            }
                            else
                            {
                                // Resets the key so ExistsInDatabase is false again and a retry
                                // inserts rather than updates.
                                TimeID = 0;
                            }

                            PostSave(operationResponses, skipValidation);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception comes before operationResponses is assigned, for example while
                // getting the command, a list is created here to carry it.
                if (operationResponses == null) operationResponses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponses.AddResult("Save", e);
            }
            return (operationResponses);
        }
        /// <summary>
        /// Looks the row up by the current TimeID and returns true only if one is found. With no
        /// row, or on an exception that is logged, it returns false and leaves the object
        /// unchanged.
        /// </summary>
        public override bool Refresh()
       {
          bool retval       = false;
          try
          {
              using (var cmd = DbLogon.SqlCommand)
              {
                  // BASE_QUERY ends in a space, so WHERE can be appended directly.
                  cmd.CommandText = BASE_QUERY + "WHERE [TimeID]=@TimeID";
                  SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
                  using (SqlDataReader rs = cmd.ExecuteReader())
                  {
                      if (rs.Read())
                      {
                          Init(rs);
                          retval = true;
                      }
                  }
              }
          }
          catch (Exception e)
          {
              LOG.Error(e);
              retval    = false;
          }
          return(retval);
       }

        //#================#
        //# static methods
        //#================#
        public static List<XTIME> List()
        {
            // The LastChangedDateTime of every cached row is collected and handed to
            // NeedToRefreshStaticList, which decides together with a null cache whether to reload.
            lock (LOCK)
            {
                List<DateTime?> list = new List<DateTime?>();
                if (CACHE_TABLE != null)
                {
                    foreach (KeyValuePair<byte, XTIME>kvp in CACHE_TABLE)
                    {
                        list.Add(kvp.Value.LastChangedDateTime);
                    }
                }
                if ((CACHE_TABLE == null) || NeedToRefreshStaticList(TABLE, list))
                {
                    // The cache is replaced before the query runs, so if the query throws, the
                    // empty or partly filled dictionary stays as the cache and the error is only
                    // logged.
                    CACHE_TABLE = new Dictionary<byte, XTIME>();
                    try
                    {
                        using (var cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Slot] ASC";
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    XTIME xtime = new XTIME(rs);
                                    // A duplicate TimeID would throw here, ending the load in the
                                    // catch below with only the rows read so far.
                                    CACHE_TABLE.Add(xtime.TimeID, xtime);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e);
                    }
                }

                // A new list is built on each call, but its items are the shared cached instances.
                List<XTIME> retval = new List<XTIME>();
                foreach (KeyValuePair<byte, XTIME>kvp in CACHE_TABLE)
                {
                    retval.Add(kvp.Value);
                }
                return (retval);
            }
        }
        public static XTIME Get(byte timeID)
        {
            XTIME retval = null;
            // Called only to make sure the cache is loaded. The lookup below runs under LOCK too,
            // so ClearCachedData cannot set CACHE_TABLE to null in between.
            lock (LOCK)
            {
                // Re-entering LOCK from List is allowed, because C# lock is re-entrant for the
                // thread that already holds it.
                List();
             
                // An id that is not cached gives null.
                if (CACHE_TABLE.ContainsKey(timeID))
                {
                    retval = CACHE_TABLE[timeID];
                }
            }
            return(retval);
        }
        /// <summary>
        /// Ids with no cached row are skipped, so the result can be shorter than timeIDs. Its order
        /// follows timeIDs, and a repeated id adds the same instance twice.
        /// </summary>
        public static List<XTIME> Get(List<byte> timeIDs)
        {
            List<XTIME> list = new List<XTIME>();
            lock (LOCK)
            {
                List();
            
                foreach (byte timeID in timeIDs)
                {
                    if (CACHE_TABLE.ContainsKey(timeID))
                    {
                        list.Add(CACHE_TABLE[timeID]);
                    }
                }
            }
            return(list);
        }
        /// <summary>
        /// Sets all values from the data found in the cache.
        /// </summary>
        public void ResetFromCached()
        {
            // Discards local edits by copying the loaded values back into the properties, after
            // which Save finds nothing to update.
            TimeID = _timeID;
            Slot = _slot;
            StartTime = _startTime;
            EndTime = _endTime;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// The next List or Get call reloads from the database.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }
        /// <summary>
        /// No PreDelete step runs. PostDelete runs after the DELETE even when it reports an error,
        /// and the returned list carries validation, SQL and exception results.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponses    = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator                    = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponses.Validation = validator.Validate  (ModelOperation.Delete);
                    }
                    if (!operationResponses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[XTIME] WHERE [TimeID]=@TimeID";
                        SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponses.AddResult("Delete", response);

                        PostDelete(operationResponses);

                        if (!response.IsError)
                        {
                            // Clears the key and audit values in both copies so the object counts
                            // as unsaved; Slot, times and Unused are kept, so a later Save inserts
                            // a new row with a new id.
                            TimeID                      = _timeID                       = 0;
                            InsertedBy                  = _insertedBy                   = "";
                            InsertedDateTime            = _insertedDateTime             = null;
                            LastChangedBy               = _lastChangedBy                = "";
                            LastChangedDateTime         = _lastChangedDateTime          = null;
                            lock(LOCK)
                            {
                                CACHE_TABLE = null;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                 LOG.Error(e);
                 operationResponses.AddResult("Delete", e);
            }

            return(operationResponses);
        }
        public override String ToString()
        {
            // Returns the same text for every row, whatever its key.
            return("XTIME");
        }
        public override bool Equals(Object obj)
        {
            // Equality uses only TimeID, so two unsaved objects, both with key 0, compare equal;
            // GetHashCode below uses the same key, which keeps the two consistent.
            return (!(obj == null) &&
                    (obj is XTIME) &&
                    (((XTIME)(obj)).TimeID == TimeID));
        }
        public override int GetHashCode()
        {
            int hashcode    = TimeID.GetHashCode();
            return (hashcode);
        }
        public override bool ExistsInDatabase
        {
            get
            {
                // Key 0 is reserved to mean "not in the database"; Save, IsInsert, the
                // failed-insert path and Delete all rely on it.
                return (TimeID!=0);
            }
        }
        protected override Object GetNextIdentity()
        {
            using (var cmd = DbLogon.SqlCommand)
            {
                // NOLOCK lets the read see uncommitted rows. The byte result is converted by
                // SqlHelper.ExecuteScalar.
                cmd.CommandText = "SELECT MAX([TimeID]) + 1 FROM [dbo].[XTIME] WITH(NOLOCK)";
                return(SqlHelper.ExecuteScalar<byte>(cmd,1));
            }
        }

        /// <summary>
        /// Column order must match the ordinals read in Init, and the trailing space lets Refresh
        /// append WHERE and List append ORDER BY.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [XTIME].[TimeID],[XTIME].[Slot],[XTIME].[StartTime],[XTIME].[EndTime],[XTIME].[Unused],[XTIME].[InsertedBy],[XTIME].[InsertedDateTime],[XTIME].[LastChangedBy],[XTIME].[LastChangedDateTime] FROM [dbo].[XTIME] WITH(NOLOCK) ";
    }
}
