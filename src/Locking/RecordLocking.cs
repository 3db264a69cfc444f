/*
 * Keeps record locks in SQL Server in one of two forms. The first is a row in the API_Locks table,
 * keyed by a lock-type string and a joined value string, with this instance's session id as its
 * Token and a LockCount. The second is a per-session table whose name starts with ##, which SQL
 * Server treats as a global temporary table, so lookups search tempdb's INFORMATION_SCHEMA. Lock
 * first reads the current holder through IsLocked, then reuses or increments an entry this caller
 * already holds, and otherwise creates one. UnLock and UnLockList decrement the count and delete
 * the row or drop the table once nothing is held. Temp-table work goes through one static command
 * and connection that every instance shares; the static _object monitor serializes it, and the
 * connection is opened once and closed when the process exits.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Locking
{
    /// <summary>
    /// An instance carries only its session id, which marks its own locks. The logger, the shared
    /// command and the monitor are static and shared by every instance in the process.
    /// </summary>
    public class RecordLocking : IDisposable
    {

        /// <summary>
        /// Assigned in the static constructor, which runs before any instance constructor can log
        /// with it.
        /// </summary>
        private static readonly Logger LOG;

        /// <summary>
        /// Joins the lock values into one key string. It is public and not readonly, so changing it
        /// changes every key built after that, and locks keyed with the old separator would no
        /// longer be matched.
        /// </summary>
        public static string VALUE_SEPARATOR = "^^^";
        /// <summary>
        /// Used as the only lock value by the process-wide helper locks at the end of the class, so
        /// each such lock type has a single key per database.
        /// </summary>
        public static string PROCESS_RUNNING = "Process Running";

        /// <summary>
        /// Written as the Token column of API_Locks rows and as the last segment of temp-table
        /// names. The ownership checks compare against it.
        /// </summary>
        private string _sessionId;
        /// <summary>
        /// One command and connection for every instance. A global temporary table lives only as
        /// long as the connection that created it, so this connection stays open for the whole
        /// process. Every use of it is wrapped in lock(_object).
        /// </summary>
        private static SqlCommand _tempTableSharedSqlCommand;

        /// <summary>
        /// Static, so it serializes threads across all instances. It does not coordinate with other
        /// processes.
        /// </summary>
        private static readonly Object _object = new Object();

        public RecordLocking()
        {
            // A new GUID per instance gives each instance distinct API tokens and temp-table names
            // unless a session id is supplied.
            _sessionId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The chained this() assigns a GUID first. A null or empty sessionId keeps that GUID, and
        /// any other value replaces it, so two instances built with the same id share lock
        /// ownership.
        /// </summary>
        public RecordLocking(string sessionId) : this()
        {
            if (!string.IsNullOrEmpty(sessionId)) {
                _sessionId = sessionId;
            }

            LOG.Info("[{0}] Created with provided session", _sessionId);
        }

        /// <summary>
        /// Runs once, before the first use of the class. If opening the connection throws, type
        /// initialization fails and the class cannot be used for the rest of the process.
        /// </summary>
        static RecordLocking()
        {
            LOG = LogManager.GetLogger(typeof(RecordLocking).FullName);

            _tempTableSharedSqlCommand = new SqlCommand();

            _tempTableSharedSqlCommand.Connection = new SqlConnection(DbLogon.RecordLockingConnectionString);
            // 180 seconds per statement on the shared command. Commands taken from DbLogon keep
            // whatever timeout they come with.
            _tempTableSharedSqlCommand.CommandTimeout = 180;

            // Opened eagerly so that temp tables created through the shared command outlive the
            // individual calls that create them.
            _tempTableSharedSqlCommand.Connection.Open();

            // Disposing the connection at exit ends its session, and that releases any global temp
            // tables it created.
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(RecordLocking_Dispose);
        }

        /// <summary>
        /// Exceptions are swallowed because the process is already ending and nothing can act on
        /// them.
        /// </summary>
        private static void RecordLocking_Dispose(object sender, EventArgs e)
        {
            try {
                _tempTableSharedSqlCommand.Connection.Dispose();
            } catch (Exception) {
                // doesn't really matter
            }
        }

        /// <summary>
        /// Nothing is held per instance, so disposing an instance leaves the shared connection and
        /// any locks it took untouched.
        /// </summary>
        public void Dispose()
        {
        }

        public void Dispose_ForPropertyConnect()
        {
            // matching with PropertyConnect calls to Dispose
            //   not really used for anything else
        }

        /// <summary>
        /// Escapes a table name so it can be placed inside square brackets
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string EscapeTableName(string tableName)
        {
            // Doubling ] keeps a value containing ] from closing the bracketed identifier early;
            // for example a]b becomes a]]b. Null is treated as an empty name.
            return (tableName ?? "").Replace("]", "]]");
        }

        #region Public Lock Stuff

        /// <summary>
        /// Joins the non-empty values with the value separator.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns>The combined value string</returns>
        public static string CreateValueString(Object value1, Object value2, Object value3)
        {

            // Null values and values whose ToString is empty are skipped. A separator is put
            // before the second and third values only, so (5, null, "X") gives 5^^^X, ("", 7,
            // null) gives ^^^7, and three nulls give an empty string.
            StringBuilder returnValue = new StringBuilder();

            if (value1 != null) {
                string checkValue = value1.ToString();

                if (!string.IsNullOrEmpty(checkValue)) {
                    returnValue.Append(checkValue);
                }
            }

            if (value2 != null) {
                string checkValue = value2.ToString();

                if (!string.IsNullOrEmpty(checkValue)) {
                    returnValue.Append(VALUE_SEPARATOR + checkValue);
                }
            }

            if (value3 != null) {
                string checkValue = value3.ToString();

                if (!string.IsNullOrEmpty(checkValue)) {
                    returnValue.Append(VALUE_SEPARATOR + checkValue);
                }
            }

            return returnValue.ToString();
        }

        private string GetLockFileNameCommon(LockType lockType, Object value1, Object value2, Object value3)
        {
            // Builds the key shared by every session: ## for a global temp table, then database,
            // lock string and values joined by pipes. With database D, lock string T and values 42
            // and 7 the result is ##D|T|42^^^7.
            return
                "##" + DbLogon.Database +
                "|" + lockType.ToLockString() +
                "|" + CreateValueString(value1, value2, value3);

        }

        private string GetLockFileSearchName(LockType lockType, Object value1, Object value2, Object value3)
        {
            // Appends a % segment in place of the session id, so a LIKE search matches the table
            // of any session for the same record.
            return GetLockFileNameCommon(lockType, value1, value2, value3) + "|" + "%";
        }

        private string GetLockFileName(LockType lockType, Object value1, Object value2, Object value3)
        {
            // Appends this instance's session id, giving, for example, ##D|T|42|<guid>. Each
            // session therefore gets its own table name for the same record.
            return GetLockFileNameCommon(lockType, value1, value2, value3) + "|" + _sessionId;
        }

        /// <summary>
        /// Request a lock of the object with the supplied values.
        /// If the same session locks the same values multiple times, it has to unlock the same amount of times.
        /// </summary>
        /// <param name="lockable"></param>
        /// <param name="doingWebApiLock"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <param name="useMulitLock"></param>
        /// <returns>The lock entry if one was obtained or null if one wasn't</returns>
        public LockResults Lock(ILockable lockable, bool doingWebApiLock = true, SqlCommand transactionSqlCommand = null, bool useMulitLock = false)
        {
            // A null lockable returns a result with no entry and no owner, and no database call is
            // made.
            LockResults lockResults = new LockResults(null, null);

            if (lockable != null) {
                lockResults = Lock(lockable.LockType, lockable.LockValue1, lockable.LockValue2, lockable.LockValue3, doingWebApiLock, transactionSqlCommand, useMulitLock);
            }

            return lockResults;
        }

        /// <summary>
        /// Request a lock of the object with the supplied values.
        /// If the same session locks the same values multiple times, it has to unlock the same amount of times.
        /// </summary>
        /// <param name="lockType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <param name="doingWebApiLock"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <param name="useMulitLock"></param>
        /// <returns>The lock entry if one was obtained or null if one wasn't</returns>
        public LockResults Lock(LockType lockType, Object value1, Object value2 = null, Object value3 = null, bool doingWebApiLock = true,
            SqlCommand transactionSqlCommand = null, bool useMulitLock = false)
        {
            LockEntry lockEntry = null;
            LockOwner lockOwner = null;
            // Built once so the API_Locks read, the insert and IsLocked all compare the same
            // TheValue string.
            string valueString = CreateValueString(value1, value2, value3);
            bool useLockCount = false;

            // Counted re-entry applies only to Header and Order, and only when useMulitLock is
            // set. Every other API row is inserted with LockCount 0 and is never incremented.
            if (lockType == LockType.Header || lockType == LockType.Order) {
                useLockCount = useMulitLock;
            }


            try {
                // Read before any change and returned with the result, so a caller that fails to
                // lock can still see who holds the record. The counted branch also compares its
                // Username.
                lockOwner = IsLocked(lockType, value1, value2, value3);

                // The holder lookup above has already run, but nothing is created for an Invalid
                // type.
                if (lockType == LockType.Invalid) {
                    LOG.Error("[{0}] Unkown lock type flag", _sessionId);
                    lockEntry = null;
                } else {
                    if (doingWebApiLock) {

                        using (SqlCommand webDbCommand = DbLogon.SqlCommand) {

                            // NOLOCK reads uncommitted data, so a row another connection is still
                            // inserting or deleting can be seen.
                            webDbCommand.CommandText = @"SELECT [SeqNum],[Token],[LockDate],[TheUser],[LockCount] FROM [dbo].[API_Locks] WITH(NOLOCK) WHERE [Entity]=@Entity AND [TheValue]=@TheValue";

                            webDbCommand.AddWithValue("@Entity", lockType.ToLockString());
                            webDbCommand.AddWithValue("@TheValue", valueString);

                            using (SqlDataReader sqlReader = webDbCommand.ExecuteReader()) {
                                // Only the first matching row is read; the entity and value pair
                                // is expected to have one row.
                                if (sqlReader.Read()) {

                                    int seqNum = sqlReader.GetInt32(0);

                                    string token = sqlReader.GetString(1);
                                    DateTime? lockDate = sqlReader.GetNullableDate(2);
                                    string theUser = sqlReader.GetString(3);
                                    int lockCount = sqlReader.GetInt32(4);

                                    // Uncounted mode reuses the row only when this session
                                    // inserted it with count 0. A row from another session leaves
                                    // the entry null, and the creation path below then finds that
                                    // row through IsLocked and creates nothing.
                                    if (useLockCount == false) {
                                        // still could be locked on a plant state or a company
                                        if (token == _sessionId && lockCount == 0) {
                                            lockEntry = new LockEntry(lockType, theUser, lockDate, seqNum, token, valueString, true, value1, value2, value3);
                                        }

                                    } else {
                                        // Counted mode matches on the holder's user name, not the
                                        // session token, so another session of the same user can
                                        // re-enter and raise the count.
                                        if (lockCount > 0 && lockOwner != null && DbLogon.Username == lockOwner.Username) {

                                            lockEntry = new LockEntry(lockType, theUser, lockDate, seqNum, token, valueString, true, value1, value2, value3);

                                            // Update LockCount
                                            lock (_object) {
                                                using (SqlCommand webLockInsertCommand = DbLogon.SqlCommand) {
                                                    webLockInsertCommand.CommandText = @"UPDATE [dbo].[API_Locks] SET [LockCount]=[LockCount]+1 WHERE [SeqNum]=@SeqNum";
                                                    webLockInsertCommand.AddWithValue("@SeqNum", seqNum);

                                                    webLockInsertCommand.ExecuteUpdate();
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    } else {
                        // The table name includes this session's id, so only this session's own
                        // table can be found and incremented here.
                        string lockFileName = GetLockFileName(lockType, value1, value2, value3);

                        // check to see that if we are already locked by this session (if so just increment the LockCount)
                        lockEntry = FindTempTableLockEntry(lockType, lockFileName, valueString, value1, value2, value3);

                        if (lockEntry != null) {

                            // Update LockCount
                            lock (_object) {
                                // The caller's transaction command is used when given, so the
                                // increment commits or rolls back with the caller's work.
                                SqlCommand webLockInsertCommand = (transactionSqlCommand != null)
                                    ? transactionSqlCommand
                                    : _tempTableSharedSqlCommand;

                                // The shared command is reused across calls, so its parameters are
                                // cleared before the text is replaced. The lock on _object, shared
                                // by all instances, keeps two threads from interleaving on it.
                                webLockInsertCommand.Parameters.Clear();
                                // The table holds one row, so the unfiltered update raises that
                                // single LockCount. Unlock decrements it the same number of times
                                // before dropping the table.
                                webLockInsertCommand.CommandText = @"UPDATE [dbo].[" + EscapeTableName(lockEntry.TokenOrLockFileName) + @"] SET [LockCount]=[LockCount]+1";

                                webLockInsertCommand.ExecuteUpdate();
                            }
                        }
                    }

                    // If we don't have a lock entry, try making one
                    if (lockEntry == null) {

                        // If the lock isn't there yet try locking, error if something snuck in there
                        if (DbLogon.RecordLocking.IsLocked(lockType, value1, value2, value3) == null) {

                            if (doingWebApiLock) {
                                using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                                    // Local time from DateTime.Now is stored as LockDate and
                                    // copied into the returned entry, so both carry the same
                                    // value.
                                    DateTime utcNow = DateTime.Now;

                                    webDbCommand.CommandText = @"INSERT [dbo].[API_Locks] ([Entity],[TheValue],[LockDate],[Token],[TheUser],[LockCount]) VALUES (@P1,@P2,@P3,@P4,@P5,@P6)";
                                    webDbCommand.AddWithValue("@P1", lockType.ToLockString());
                                    webDbCommand.AddWithValue("@P2", valueString);
                                    webDbCommand.AddWithValue("@P3", utcNow);
                                    webDbCommand.AddWithValue("@P4", _sessionId);
                                    webDbCommand.AddWithValue("@P5", DbLogon.Username);

                                    // Count 0 marks an uncounted row, which is what the reuse
                                    // check above requires. A counted row starts at 1, and each
                                    // unlock removes one.
                                    if (useLockCount == false)
                                        webDbCommand.AddWithValue("@P6", 0);
                                    else
                                        webDbCommand.AddWithValue("@P6", 1);

                                    // A positive identity means the row was inserted. Any other
                                    // value yields no entry.
                                    int seqNum = webDbCommand.ExecuteInsertWithIdentity ();
                                    if (seqNum > 0) {
                                        lockEntry = new LockEntry(lockType, DbLogon.Username, utcNow, seqNum, _sessionId, valueString, true, value1, value2, value3);
                                    } else {
                                        lockEntry = null;
                                    }
                                }

                            } else {

                                lock (_object) {

                                    string webLockTable = GetLockFileName(lockType, value1, value2, value3);

                                    SqlCommand webLockInsertCommand = (transactionSqlCommand != null)
                                        ? transactionSqlCommand
                                        : _tempTableSharedSqlCommand;

                                    webLockInsertCommand.Parameters.Clear();
                                    // The defaults fill TheApp from App_Name(), LockDate from
                                    // GetDate() and LockCount with 1. Creation fails if the table
                                    // already exists, and no entry is returned in that case.
                                    webLockInsertCommand.CommandText =
@"CREATE TABLE [dbo].[" + EscapeTableName(webLockTable) + "] " +
"([TheUser] VarChar(100),[TheApp] VarChar(100) Default(App_Name()),[LockDate] DateTime Default(GetDate()),[LockCount] Int Default(1),[SessionID] Varchar(100))";

                                    if (webLockInsertCommand.ExecuteTableCreateDelete()) {

                                        webLockInsertCommand.Parameters.Clear();
                                        // Only the user and session are supplied, so the row takes
                                        // its count of 1 and its date from the column defaults.
                                        webLockInsertCommand.CommandText = @"INSERT [dbo].[" + EscapeTableName(webLockTable) + "] ([TheUser],[SessionID]) VALUES (@P1,@P2)";
                                        webLockInsertCommand.AddWithValue("@P1", DbLogon.Username);
                                        webLockInsertCommand.AddWithValue("@P2", _sessionId);

                                        webLockInsertCommand.ExecuteInsert()
                                            ;
                                        // SeqNum 0 and the false flag mark a temp-table entry. The
                                        // token field holds the table name, which OwnLock later
                                        // looks up by exact name.
                                        lockEntry = new LockEntry(lockType, DbLogon.Username, DateTime.Now, 0, webLockTable, valueString, false, value1, value2, value3);

                                    } else {
                                        lockEntry = null;
                                    }
                                }
                            }
                        }
                    }
                }

            } catch (Exception err) {
                // Any database or conversion failure yields no entry, but the owner read before
                // the failure is still returned.
                LOG.Error(err, "[{0}] Error locking", _sessionId);
                lockEntry = null;
            } finally {
                // always restore to the beginning state so commands can be reused
                if (transactionSqlCommand != null) {
                    // Also runs after a failure, so a caller's command never keeps this method's
                    // text or parameters.
                    transactionSqlCommand.Parameters.Clear();
                    transactionSqlCommand.CommandText = "";
                }
            }

            // A null entry means the lock was not obtained. The owner is whatever IsLocked found
            // before any change.
            return new LockResults(lockEntry, lockOwner);
        }

        /// <summary>
        /// Find a temp table if one exists
        /// </summary>
        /// <param name="lockType"></param>
        /// <param name="lockFileName"></param>
        /// <param name="valueString"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns></returns>
        private LockEntry FindTempTableLockEntry(LockType lockType, string lockFileName, string valueString, Object value1, Object value2, Object value3)
        {
            // An absent table is detected through the exception thrown by the select, which is
            // caught and turned into null.
            LockEntry lockEntry = null;

            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = @"SELECT [TheUser],[LockDate] FROM [dbo].[" + EscapeTableName(lockFileName) + "] WITH(NOLOCK)";

                    using (SqlDataReader sqlReader = command.ExecuteReader()) {
                        if (sqlReader.Read()) {
                            string theUser = sqlReader.GetString(0);
                            // GetDateTime does not accept NULL, so a NULL LockDate throws and is
                            // reported as no entry.
                            DateTime lockDate = sqlReader.GetDateTime(1);

                            // Built with SeqNum 0 and the table name as the token, the same shape
                            // that Lock creates for temp tables.
                            lockEntry = new LockEntry(lockType, theUser, lockDate, 0, lockFileName, valueString, false, value1, value2, value3);
                        }
                    }
                }

            } catch (Exception) {
                lockEntry = null;
            }

            return lockEntry;
        }
        #endregion

        #region Public UnLock Stuff

        /// <summary>
        /// Release the specified lock
        /// </summary>
        /// <param name="lockEntry"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <returns></returns>
        public bool UnLock(LockEntry lockEntry, SqlCommand transactionSqlCommand = null)
        {
            bool returnValue = false;

            // A null entry releases nothing and returns false.
            if (lockEntry != null) {
                // The call runs on this instance, so the table name is built with this instance's
                // session id, the one its own locks were taken with.
                returnValue = UnLock(lockEntry.LockType, lockEntry.Value1, lockEntry.Value2, lockEntry.Value3, lockEntry.IsWebApiLock, transactionSqlCommand);
            }

            return returnValue;
        }

        /// <summary>
        /// Release the specified lock
        /// </summary>
        /// <param name="lockType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <param name="doingWebApiLock"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <returns></returns>
        public bool UnLock(LockType lockType, Object value1, Object value2 = null, Object value3 = null, bool doingWebApiLock = true, SqlCommand transactionSqlCommand = null)
        {
            bool lockReleaseResults = false;

            // API rows are matched by entity and value only, so the row is decremented whichever
            // token holds it.
            if (doingWebApiLock) {
                string valueString = CreateValueString(value1, value2, value3);

                lockReleaseResults = ApiLockDelete(lockType, valueString);

            } else {

                // Built with this instance's session id, so only a table created by this session
                // is decremented or dropped.
                string lockFileName = GetLockFileName(lockType, value1, value2, value3);

                lockReleaseResults = TempTableLockDelete(lockFileName, transactionSqlCommand);
            }


            return lockReleaseResults;
        }

        /// <summary>
        /// Release the specified list of locks
        /// </summary>
        /// <param name="lockEntryList"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <returns></returns>
        public bool UnLockList(List<LockEntry> lockEntryList, SqlCommand transactionSqlCommand = null)
        {
            // Starts true and is ANDed with each release, so one failed release makes the result
            // false while the others are still attempted. An exception, such as one from a null
            // list, stops the loop and returns false.
            bool unLockReturnValue = true;

            try {
                // API releases are grouped by lock type, and each type's values are kept in the
                // order they appear in the list.
                Dictionary<LockType, List<string>> webApiLocksToRelease = new Dictionary<LockType, List<string>>();
                // Every temp-table entry is released, however many share a lock type.
                List<string> tempTableLocksToRelease = new List<string>();

                foreach (LockEntry lockEntry in lockEntryList) {

                    if (lockEntry.IsWebApiLock) {
                        if (!webApiLocksToRelease.ContainsKey(lockEntry.LockType)) {
                            List<string> valueStringList = new List<string>();
                            valueStringList.Add(CreateValueString(lockEntry.Value1, lockEntry.Value2, lockEntry.Value3));

                            webApiLocksToRelease.Add(lockEntry.LockType, valueStringList);
                        } else {
                            // Inserting at Count appends to the end of the list.
                            webApiLocksToRelease[lockEntry.LockType].Insert(webApiLocksToRelease[lockEntry.LockType].Count, CreateValueString(lockEntry.Value1, lockEntry.Value2, lockEntry.Value3));
                        }
                    } else {
                        // Uses this instance's session id, as UnLock does, not the token stored in
                        // the entry.
                        tempTableLocksToRelease.Add(GetLockFileName(lockEntry.LockType, lockEntry.Value1, lockEntry.Value2, lockEntry.Value3));
                    }
                }

                // All API releases run before any temp-table release.
                if (webApiLocksToRelease.Count != 0) {
                    foreach (KeyValuePair<LockType, List<string>> item in webApiLocksToRelease) {
                        foreach (string valueString in item.Value) {
                            unLockReturnValue &= ApiLockDelete(item.Key, valueString);
                        }
                    }
                }

                if (tempTableLocksToRelease.Count != 0) {
                    foreach (string tempTableName in tempTableLocksToRelease) {
                        unLockReturnValue &= TempTableLockDelete(tempTableName, transactionSqlCommand);
                    }
                }
            } catch (Exception) {
                unLockReturnValue = false;
            }

            return unLockReturnValue;
        }

        /// <summary>
        /// Handles the DB inserts requried to release a tmep table lock
        /// </summary>
        /// <param name="tempTableName"></param>
        /// <param name="transactionSqlCommand"></param>
        /// <returns></returns>
        private bool TempTableLockDelete(string tempTableName, SqlCommand transactionSqlCommand = null)
        {
            // Returns true only when the table is dropped. When the count is 2, the update leaves
            // 1, nothing is dropped and false comes back even though one hold was released.
            bool lockReleaseResults = false;

            try {

                // Needed because, without a transaction command, the shared command is used.
                lock (_object) {
                    SqlCommand webLockInserCommand = (transactionSqlCommand != null)
                        ? transactionSqlCommand
                        : _tempTableSharedSqlCommand;

                    // Replaces the command text without clearing parameters. The statements here
                    // take none, and Lock's finally block resets a caller's command.
                    webLockInserCommand.CommandText = @"UPDATE [dbo].[" + EscapeTableName(tempTableName) + "] SET [LockCount]=[LockCount]-1";

                    if (webLockInserCommand.ExecuteUpdate()) {

                        webLockInserCommand.CommandText = @"SELECT [LockCount] FROM [dbo].[" + EscapeTableName(tempTableName) + "] WITH(NOLOCK)";

                        // -9999 comes back when no value is read, and since it is not 0 the table
                        // is kept.
                        if (webLockInserCommand.ExecuteScalar<int>(-9999) == 0) {
                            webLockInserCommand.CommandText = @"DROP TABLE [dbo].[" + EscapeTableName(tempTableName) + "]";
                            // Dropping the table ends the lock for everyone, and the next IsLocked
                            // search no longer finds it.
                            lockReleaseResults = webLockInserCommand.ExecuteTableCreateDelete();
                        }
                    }
                }

            } catch (Exception) {
                lockReleaseResults = false;
            }

            return (lockReleaseResults);
        }

        /// <summary>
        /// Handles the DB inserts requried to release an API lock
        /// </summary>
        /// <param name="lockType"></param>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private bool ApiLockDelete(LockType lockType, string valueString)
        {
            bool lockReleaseResults = false;

            try {

                // Serializes this process's decrement, read and delete so two threads cannot both
                // see the same count.
                lock (_object) {

                    using (SqlCommand webDbCommand = DbLogon.SqlCommand) {

                        webDbCommand.CommandText = @"UPDATE [dbo].[API_Locks] SET [LockCount]=[LockCount]-1 WHERE [Entity]=@Entity AND [TheValue]=@TheValue";
                        webDbCommand.AddWithValue("@Entity", lockType.ToLockString());
                        webDbCommand.AddWithValue("@TheValue", valueString);

                        // The update is matched by entity and value. When it affects nothing, the
                        // method returns false.
                        if (webDbCommand.ExecuteUpdate()) {

                            // Reuses the @Entity and @TheValue parameters already on the command.
                            webDbCommand.CommandText = @"SELECT [LockCount] FROM [dbo].[API_Locks] WITH(NOLOCK) WHERE [Entity]=@Entity AND [TheValue]=@TheValue";

                            int lockCount = webDbCommand.ExecuteScalar<int>(-9999);

                            // An uncounted row goes from 0 to -1 on its first unlock and is
                            // deleted. A counted row is deleted when it reaches 0. The method
                            // returns true when the delete removes a row.
                            if (lockCount <= 0) {
                                webDbCommand.CommandText = @"DELETE [dbo].[API_Locks] WHERE [Entity]=@Entity AND [TheValue]=@TheValue";
                                lockReleaseResults = webDbCommand.ExecuteNonQuery() != 0;
                            } else if (lockCount != -9999) {
                                lockReleaseResults = true;
                            }
                        }
                    }
                }

            } catch (Exception) {
                lockReleaseResults = false;
            }

            return lockReleaseResults;
        }

        #endregion

        #region Information Functions, aka General Functions
        public LockOwner IsLocked(ILockable lockable)
        {

            // A null lockable reports no owner without a database call.
            if (lockable != null) {
                return this.IsLocked(lockable.LockType, lockable.LockValue1, lockable.LockValue2, lockable.LockValue3);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Obtain the locks information if it exists
        /// </summary>
        /// <param name="lockType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns></returns>
        public LockOwner IsLocked(LockType lockType, Object value1, Object value2 = null, Object value3 = null)
        {
            // API_Locks is searched first and the temp tables only when no row is found. An
            // exception anywhere returns null, which is the same result as no lock.
            LockOwner lockOwner = null;

            try {
                {

                    using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                        webDbCommand.CommandText = @"SELECT [TheUser],[LockDate],[Entity],[TheValue] FROM [dbo].[API_Locks] WITH(NOLOCK) WHERE [Entity]=@Entity AND [TheValue]=@TheValue";
                        webDbCommand.Parameters.AddWithValue("@Entity", lockType.ToLockString());
                        webDbCommand.Parameters.AddWithValue("@TheValue", CreateValueString(value1, value2, value3));

                        using (SqlDataReader sqlReader = webDbCommand.ExecuteReader()) {
                            if (sqlReader.Read()) {
                                // The holder comes from the row read here. Any lock type and value
                                // string are enough to find it.
                                lockOwner = new LockOwner(sqlReader);
                            }
                        }
                    }
                    string webLockTable = "";

                    if (lockOwner == null) {
                        // The full name is built only to cut the session id off it in the next
                        // steps.
                        webLockTable = GetLockFileName(lockType, value1, value2, value3);

                        using (SqlCommand webDbCommand = DbLogon.SqlCommand) {

                            // We are going to need to replace the session id with % to test and see if we can find it
                            int positionOfLastPipe = webLockTable.LastIndexOf('|');

                            webDbCommand.CommandText = @"SELECT [Table_Name] FROM Tempdb.INFORMATION_SCHEMA.TABLES WITH(NOLOCK) WHERE [TABLE_NAME] LIKE @P1";
                            webDbCommand.AddWithLikeValue("@P1", webLockTable.Substring(0, positionOfLastPipe + 1), true);

                            // Gives the first matching table name, or an empty string when no
                            // session holds a table for this record.
                            webLockTable = webDbCommand.ExecuteScalar<string>("");

                            if (!string.IsNullOrWhiteSpace(webLockTable)) {
                                // The table found may belong to another session. Its single row
                                // names the holder.
                                webDbCommand.CommandText = @"SELECT [TheUser],[LockDate] FROM [dbo].[" + EscapeTableName(webLockTable) + "] WITH(NOLOCK)";

                                using (SqlDataReader sqlReader = webDbCommand.ExecuteReader()) {
                                    if (sqlReader.Read()) {

                                        lockOwner = new LockOwner(sqlReader, lockType, value1, value2, value3);
                                    }
                                }
                            }
                        }
                    }
                }

            } catch (Exception) {
                lockOwner = null;
            }

            return lockOwner;
        }

        /// <summary>
        /// Test to see if a lock belongs to an object
        /// </summary>
        /// <param name="lockEntry"></param>
        /// <param name="lockable"></param>
        /// <returns></returns>
        public OwnLockResults OwnLock(LockEntry lockEntry, ILockable lockable)
        {
            OwnLockResults ownLockResults = new OwnLockResults();

            // Delegates to the DbLogon instance, not this one. A null lockable fails with a
            // message and no database call.
            if (lockable != null) {

                ownLockResults = DbLogon.RecordLocking.OwnLock(lockEntry, lockable.LockType, lockable.LockValue1, lockable.LockValue2, lockable.LockValue3);

            } else {
                ownLockResults = new OwnLockResults(false, "No lockable was provided");
            }

            return ownLockResults;
        }

        /// <summary>
        /// Test to see if a lock belongs to an object
        /// </summary>
        /// <param name="lockEntry"></param>
        /// <param name="lockType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns></returns>
        public OwnLockResults OwnLock(LockEntry lockEntry, LockType lockType, Object value1, Object value2 = null, Object value3 = null)
        {
            OwnLockResults ownLockResults = new OwnLockResults();

            bool ownsLock = false;

            if (lockEntry != null) {
                // The |IGNORE| token is accepted as owned without any comparison or database
                // check.
                if (lockEntry.TokenOrLockFileName == "|IGNORE|") {
                    ownLockResults = new OwnLockResults(true);
                } else {
                    try {
                        // Compares type and values in memory first, and reaches the database only
                        // if they match.
                        ownsLock = Compare(lockEntry, lockType, value1, value2, value3);



                        if (ownsLock) {
                            if (lockEntry.IsWebApiLock) {
                                using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                                    // Counts only rows carrying this entry's token, so a row for
                                    // the same record held by a different session does not confirm
                                    // ownership.
                                    webDbCommand.CommandText = @"SELECT COUNT(*) FROM [dbo].[API_Locks] WITH(NOLOCK) WHERE [Entity]=@Entity AND [Token]=@Token AND [TheValue]=@TheValue";

                                    webDbCommand.Parameters.AddWithValue("@Entity", lockType.ToLockString());
                                    webDbCommand.Parameters.AddWithValue("@Token", lockEntry.TokenOrLockFileName);
                                    webDbCommand.Parameters.AddWithValue("@TheValue", CreateValueString(value1, value2, value3));

                                    // If this lock is being held, then ownership is confirmed
                                    ownsLock = webDbCommand.ExecuteScalar<int>(0) > 0;
                                }
                            } else {
                                using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                                    string webLockTable = lockEntry.TokenOrLockFileName;

                                    // An exact name match on the entry's own table, unlike
                                    // IsLocked, which searches with the session cut off.
                                    webDbCommand.CommandText = @"SELECT [Table_Name] FROM Tempdb.INFORMATION_SCHEMA.TABLES WITH(NOLOCK) WHERE [TABLE_NAME]=@P1";
                                    webDbCommand.Parameters.AddWithValue("@P1", webLockTable);

                                    // A temp-table lock counts as owned here only when the
                                    // entry's own table exists.
                                    ownsLock = webDbCommand.ExecuteScalar<string>("") != "";
                                }
                            }
                        } else {
                            ownLockResults = new OwnLockResults(false, "Lock does not belong to the lockable");
                        }

                        // Every failure ends here, a failed Compare included, so the message
                        // reports the current holder, or Invalid lock when nobody holds the
                        // record.
                        if (ownsLock == false) {
                            LockOwner lockData = this.IsLocked(lockType, value1, value2, value3);

                            if (lockData != null) {
                                ownLockResults = new OwnLockResults(false, "Locked by " + lockData.Username);
                            } else {
                                ownLockResults = new OwnLockResults(false, "Invalid lock");
                            }
                        } else {
                            ownLockResults = new OwnLockResults(true);
                        }

                    } catch (Exception err) {
                        // Exceptions, such as a value Compare cannot convert, are logged and
                        // reported as not owned.
                        LOG.Error(err);
                        ownLockResults = new OwnLockResults(false, "Unexpected error during lock check");
                    }
                }
            } else {
                ownLockResults = new OwnLockResults(false, "No lock was provided");
            }


            return ownLockResults;
        }

        /// <summary>
        /// Compare lock properies to see if they are the same
        /// </summary>
        /// <param name="lockEntry"></param>
        /// <param name="lockType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns></returns>
        private static bool Compare(LockEntry lockEntry, LockType lockType, Object value1, Object value2, Object value3)
        {
            // A null entry never matches.
            bool returnValue = false;

            if (lockEntry != null) {
                returnValue = true;

                returnValue &= object.Equals(lockEntry.LockType, lockType);
                // Converts the caller's value to the stored value's type before comparing; for
                // example, a stored int 42 matches a caller's "42". A null stored value is
                // compared with null and passes whatever the caller sent. A value that cannot be
                // converted throws, and OwnLock catches that.
                returnValue &= object.Equals(lockEntry.Value1, (lockEntry.Value1 != null) ? Convert.ChangeType(value1, lockEntry.Value1.GetType()) : null);
                returnValue &= object.Equals(lockEntry.Value2, (lockEntry.Value2 != null) ? Convert.ChangeType(value2, lockEntry.Value2.GetType()) : null);
                returnValue &= object.Equals(lockEntry.Value3, (lockEntry.Value3 != null) ? Convert.ChangeType(value3, lockEntry.Value3.GetType()) : null);
            }

            return returnValue;
        }

        /// <summary>
        /// Test to whether or not the lock was created on the server
        /// </summary>
        /// <param name="lockEntry"></param>
        /// <returns></returns>
        public bool LockEntryExisits(LockEntry lockEntry)
        {
            // A null entry is reported as missing, and the |IGNORE| token as present without a
            // database check.
            bool lockEntryExists = false;

            if (lockEntry != null) {
                if (lockEntry.TokenOrLockFileName == "|IGNORE|") {
                    lockEntryExists = true;
                } else {
                    try {
                        if (lockEntry.IsWebApiLock) {
                            using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                                // Confirms a row with this entry's token, type and value string. A
                                // matching count above zero means the entry exists.
                                webDbCommand.CommandText = @"SELECT COUNT(*) FROM [dbo].[API_Locks] WITH(NOLOCK) WHERE [Entity]=@Entity AND [Token]=@Token AND [TheValue]=@TheValue";

                                webDbCommand.Parameters.AddWithValue("@Entity", lockEntry.LockType.ToLockString());
                                webDbCommand.Parameters.AddWithValue("@Token", lockEntry.TokenOrLockFileName);
                                webDbCommand.Parameters.AddWithValue("@TheValue", CreateValueString(lockEntry.Value1, lockEntry.Value2, lockEntry.Value3));

                                // If this lock is being held, then ownership is confirmed
                                lockEntryExists = webDbCommand.ExecuteScalar<int>(0) > 0;
                            }
                        } else {
                            using (SqlCommand webDbCommand = DbLogon.SqlCommand) {
                                // Built from this instance's session id, but only the prefix
                                // before the last pipe is used below, so a table held by any
                                // session counts as existing.
                                string webLockTable = GetLockFileName(lockEntry.LockType,
                                    lockEntry.Value1, lockEntry.Value2, lockEntry.Value3);

                                // We are going to need to replace the session id with % to test and see if we can find it
                                int positionOfLastPipe = webLockTable.LastIndexOf('|');

                                webDbCommand.CommandText = @"SELECT [Table_Name] FROM Tempdb.INFORMATION_SCHEMA.TABLES WITH(NOLOCK) WHERE [TABLE_NAME] LIKE @P1";
                                webDbCommand.AddWithLikeValue("@P1", webLockTable.Substring(0, positionOfLastPipe + 1), true);

                                if (webDbCommand.ExecuteScalar<string>("") != "") {
                                    lockEntryExists = true;
                                }
                            }
                        }
                    } catch (Exception err) {
                        // Database errors are logged and reported as a missing entry.
                        LOG.Error(err);
                        lockEntryExists = false;
                    }
                }
            }

            return lockEntryExists;
        }
        #endregion

        #region Public Helper Functions
        // These are mostly used for CommonLock inner lock

        /// <summary>
        /// Create a inner lock from the type of processes that are stored in this class
        /// </summary>
        /// <param name="webLock"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public LockResults LockInsertMissingProducts(bool webLock = true, SqlCommand transaction = null)
        {
            // Locks through the DbLogon instance, so the lock carries that instance's session id,
            // not this one's. Counting is off, so a second call for the same process gets no entry
            // while the first holds it.
            return DbLogon.RecordLocking.Lock(LockType.InsMProd, PROCESS_RUNNING, null, null, webLock, transaction);
        }

        /// <summary>
        /// Create a inner lock from the type of processes that are stored in this class
        /// </summary>
        /// <param name="webLock"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public LockResults LockUpdateCost(bool webLock = true, SqlCommand transaction = null)
        {
            // Same pattern, for the cost update process. The fixed value gives one lock per
            // database.
            return DbLogon.RecordLocking.Lock(LockType.UpdateCost, PROCESS_RUNNING, null, null, webLock, transaction);
        }

        /// <summary>
        /// Create a inner lock from the type of processes that are stored in this class
        /// </summary>
        /// <param name="webLock"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public LockResults LockCheckRun(bool webLock = true, SqlCommand transaction = null)
        {
            // Same pattern, for the check run process. The caller's transaction command is used
            // only in temp-table mode.
            return DbLogon.RecordLocking.Lock(LockType.CheckRun, PROCESS_RUNNING, null, null, webLock, transaction);
        }


        /// <summary>
        /// Create a inner lock from the type of processes that are stored in this class
        /// </summary>
        /// <param name="webLock"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public LockResults LockPriceListUpdate(bool webLock = true, SqlCommand transaction = null)
        {
            // Same pattern, for the price list update. Release it with UnLock on the same DbLogon
            // instance so the session ids match.
            return DbLogon.RecordLocking.Lock(LockType.PriceUpdate, PROCESS_RUNNING, null, null, webLock, transaction);
        }

        #endregion


        public override string ToString()
        {
            // The session id, so logs and messages can show which session holds a lock.
            return _sessionId;
        }

        public override bool Equals(Object obj)
        {
            // Two instances are equal when their session ids match, including instances built
            // separately from the same supplied id.
            return obj != null && obj is RecordLocking && ((RecordLocking)obj)._sessionId == this._sessionId;

        }

        public override int GetHashCode()
        {
            // Hashes the session id, consistent with Equals.
            return _sessionId.GetHashCode();
        }
    }
}
