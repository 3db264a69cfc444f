/*
 * Maps a row of the API_Log table to an object that reads, inserts, updates and deletes itself
 * with parameterized SQL. The row holds a token, a log time, a type whose parameter is sized to
 * one character, a message and audit columns. Every column has a public property for the current
 * value and a private field for the value last loaded or constructed. Save compares the two to
 * build an UPDATE of only the changed editable columns, and Refresh re-reads the row so both match
 * again after a write. SeqNum is zero until an insert returns the identity; it decides between
 * insert and update and identifies the row in every query.
 */
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
    // *****************************************************************
    // API_Log
    public class API_Log : AbstractModel
    {
        // logger
        private static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

        // table
        public static readonly string TABLE = "API_Log";

        // column names
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column names as they appear bracketed in BASE_QUERY; the INSERT, UPDATE and DELETE text
        /// in this class spells them out rather than reading these constants.
        /// </summary>
        public static readonly string CN_Token = "Token";
        public static readonly string CN_LogDateTime = "LogDateTime";
        public static readonly string CN_LogType = "LogType";
        public static readonly string CN_LogMessage = "LogMessage";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // column sizes
        public static readonly int TOKEN_SIZE = 100;
        /// <summary>
        /// Lengths passed with the varchar parameters in Save: Token is sent with length 100,
        /// LogType with 1 and LogMessage with 200.
        /// </summary>
        public static readonly int LOGTYPE_SIZE = 1;
        public static readonly int LOGMESSAGE_SIZE = 200;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // BASE_QUERY
        internal static string BASE_QUERY = "SELECT " +
                "[API_Log].[SeqNum]," +
                "[API_Log].[Token]," +
                "[API_Log].[LogDateTime]," +
                "[API_Log].[LogType]," +
                "[API_Log].[LogMessage]," +
                "[API_Log].[InsertedBy]," +
                "[API_Log].[InsertedDateTime]," +
                "[API_Log].[LastChangedBy]," +
                "[API_Log].[LastChangedDateTime] " +
            "FROM [dbo].[API_Log] WITH(NOLOCK) ";

        // Fields
        private int _seqNum;
        /// <summary>
        /// Cached values as last read from the database or set by a constructor. Save's update path
        /// compares each editable property with its field here, and ResetFromCached copies these
        /// back over the properties.
        /// </summary>
        private string _token;
        private DateTime? _logDateTime;
        private string _logType;
        private string _logMessage;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // *****************************************************************
        // Constructor
        public API_Log()
        {
            // Property and cached field get the same default, so a fresh object reports no pending
            // changes. Token and the log columns start null while the audit names start empty, and
            // SeqNum 0 makes the first Save insert.
            SeqNum = _seqNum = 0;
            Token = _token = null;
            LogDateTime = _logDateTime = null;
            LogType = _logType = null;
            LogMessage = _logMessage = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Called with true only here; the reader constructor and a copy from a non-null source
            // then call it again with false.
            AddOnInit(true);
        }

        // *****************************************************************
        // Constructor
        public API_Log(API_Log api_log, bool clearPrimaryKey = true) : this()
        {
            // A null source keeps the defaults from this(), and AddOnInit is called only once,
            // with true, by the chained constructor.
            if (api_log != null) {
                // With the default clearPrimaryKey = true the copy keeps SeqNum 0, so its Save
                // inserts a new row with the copied Token, LogDateTime, LogType and LogMessage.
                // Passing false makes the copy address the same row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = api_log.SeqNum;
                }
                // Cached fields are set too, so a key-preserving copy starts with no detected
                // changes, and its first Save issues no UPDATE until a property is edited.
                Token = _token = api_log.Token;
                LogDateTime = _logDateTime = api_log.LogDateTime;
                LogType = _logType = api_log.LogType;
                LogMessage = _logMessage = api_log.LogMessage;
                InsertedBy = _insertedBy = api_log.InsertedBy;
                InsertedDateTime = _insertedDateTime = api_log.InsertedDateTime;
                LastChangedBy = _lastChangedBy = api_log.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = api_log.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // *****************************************************************
        // Constructor
        internal API_Log(SqlDataReader rs) : this()
        {
            // Init reads the reader's current row, so the caller must already have called Read and
            // got true, as Get and Get(List) do.
            Init(rs);
            AddOnInit(false);
        }

        // *****************************************************************
        // Init
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 8 follow BASE_QUERY's column order; any reader built from another
            // SELECT must list the same columns in the same order. Setting property and field
            // together marks the loaded values as unchanged.
            SeqNum = _seqNum = rs.GetInt32(0);
            Token = _token = Utility.SqlHelper.GetNullableString(rs, 1);
            LogDateTime = _logDateTime = Utility.SqlHelper.GetNullableDate(rs, 2);
            LogType = _logType = Utility.SqlHelper.GetNullableString(rs, 3);
            LogMessage = _logMessage = Utility.SqlHelper.GetNullableString(rs, 4);
            // InsertedBy and LastChangedBy are read with GetString instead of the nullable helper,
            // so these columns must hold a value. A database NULL makes GetString throw, which
            // Refresh and Get catch and log.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 8);
        }

        // *****************************************************************
        // Merge
        public void Merge(API_Log api_log)
        {
            // Copies into the properties only and leaves the cached fields at this object's
            // values. A following Save on an existing row therefore writes each of Token,
            // LogDateTime, LogType and LogMessage that differs. SeqNum is not copied.
            if (api_log != null) {
                Token = api_log.Token;
                LogDateTime = api_log.LogDateTime;
                LogType = api_log.LogType;
                LogMessage = api_log.LogMessage;
                // The audit values are copied as well. Because Save's WHERE clause uses the
                // LastChangedDateTime property, a merge makes the update match on the source's
                // stamp instead of this object's.
                InsertedBy = api_log.InsertedBy;
                InsertedDateTime = api_log.InsertedDateTime;
                LastChangedBy = api_log.LastChangedBy;
                LastChangedDateTime = api_log.LastChangedDateTime;
            }
            // Runs even when api_log is null.
            AddOnInit(false);
        }

        // AutoGen_010_ColumnMembers


        public int SeqNum { get; internal set; }
        /// <summary>
        /// Token, LogDateTime, LogType and LogMessage are the only public setters and the only
        /// columns Save writes. SeqNum and the audit columns change only through loads, inserts,
        /// Merge, ResetFromCached and Delete.
        /// </summary>
        public string Token { get; set; }
        public DateTime? LogDateTime { get; set; }
        public string LogType { get; set; }
        public string LogMessage { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        // *****************************************************************
        // ExistsInDatabase
        public override bool ExistsInDatabase {
            // A SeqNum of 0 means not yet inserted. The insert path sets it from the returned
            // identity, and a successful Delete sets it back to 0.
            get { return SeqNum != 0; }
        }

        // *****************************************************************
        // IsInsert
        public override bool IsInsert {
            get { return !ExistsInDatabase; }
        }

        // *****************************************************************
        //DefaultFriendlyIdentity
        public override string DefaultFriendlyIdentity {
            get {
                return SeqNum.ToString();
            }
        }

        // *****************************************************************
        //DefaultFriendlyName
        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        // *****************************************************************
        // Save
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orList stays null until a branch is chosen, so the catch block can tell whether the
            // failure came before that point.
            OperationResponseList orList = null;
            Validation.IDataValidator validator = null;
            try {
                // One command serves the whole call and is disposed on leaving the using block,
                // including when an exception is thrown.
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        orList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so whatever it changes is what gets
                        // validated and written. If orList holds an error after validation, both
                        // the SQL and PostSave are skipped.
                        PreSave(orList, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orList.IsError) {
                            // isFirstColumn controls the comma: the first changed column goes in
                            // bare and later ones get a ',' prefix. Example: with only LogType and
                            // LogMessage changed, the text becomes UPDATE [dbo].[API_Log] SET
                            // [LogType]=@LogType,[LogMessage]=@LogMessage WHERE ...
                            bool isFirstColumn = true;
                            bool somethingChanged = false;
                            c.CommandText = "UPDATE [dbo].[API_Log] SET ";
                            // A column is written only when its property differs from the cached
                            // field. Strings compare by value, so null against an empty string
                            // still counts as a change.
                            if (Token != _token) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[Token]=@Token";
                                Utility.SqlHelper.AddWithValue(c, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(true, true, Token));
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (LogDateTime != _logDateTime) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[LogDateTime]=@LogDateTime";
                                Utility.SqlHelper.AddWithValue(c, "@LogDateTime", LogDateTime);
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (LogType != _logType) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[LogType]=@LogType";
                                Utility.SqlHelper.AddWithValue(c, "@LogType", SqlDbType.VarChar, LOGTYPE_SIZE, EvalSqlString(true, true, LogType));
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (LogMessage != _logMessage) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[LogMessage]=@LogMessage";
                                Utility.SqlHelper.AddWithValue(c, "@LogMessage", SqlDbType.VarChar, LOGMESSAGE_SIZE, EvalSqlString(true, true, LogMessage));
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            // The WHERE clause is appended even when no column changed, leaving an
                            // empty SET list; that text is never run because execution is guarded
                            // by somethingChanged.
                            c.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                            // IS NULL is needed because comparing with = NULL matches no row in
                            // SQL. Either way the row is updated only if its stored stamp equals
                            // the LastChangedDateTime this object holds.
                            if (LastChangedDateTime == null) {
                                c.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                c.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(c, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // only save if values have been changed
                            if (somethingChanged) {
                                // On success, Refresh reloads both properties and cached fields,
                                // so the stamp and audit columns this class never writes are
                                // current for the next Save.
                                Utility.SqlResponse sr = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(c, 1);
                                orList.AddResult("Save", sr);
                                if (!sr.IsError) { Refresh(); }
                            }
                            // PostSave runs whether the update executed, was skipped for lack of
                            // changes, or reported an error.
                            PostSave(orList, skipValidation);
                        } // !orList.IsError
                    } // ExistsInDatabase
                    else {
                        orList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orList, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orList.IsError) {
                            // The insert writes only the four editable columns; the audit columns
                            // are not supplied here, and SeqNum comes back as the identity.
                            c.CommandText = "INSERT INTO [dbo].[API_Log] " +
                                "([Token],[LogDateTime],[LogType],[LogMessage]) VALUES " +
                                "(@Token,@LogDateTime,@LogType,@LogMessage)";
                            Utility.SqlHelper.AddWithValue(c, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(true, true, Token));
                            Utility.SqlHelper.AddWithValue(c, "@LogDateTime", LogDateTime);
                            Utility.SqlHelper.AddWithValue(c, "@LogType", SqlDbType.VarChar, LOGTYPE_SIZE, EvalSqlString(true, true, LogType));
                            Utility.SqlHelper.AddWithValue(c, "@LogMessage", SqlDbType.VarChar, LOGMESSAGE_SIZE, EvalSqlString(true, true, LogMessage));
                            Utility.SqlResponse sr = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(c);
                            orList.AddResult("Save", sr);
                            if (!sr.IsError) {
                                // Once SeqNum is non-zero, Refresh can find the row and a later
                                // Save takes the update path. If Refresh finds nothing, the object
                                // keeps its new SeqNum but its cached fields still hold the
                                // constructor values.
                                SeqNum = (int)sr.Identity;
                                Refresh();
                            }
                            PostSave(orList, skipValidation);
                        } // !orList.IsError
                    } // else !ExistsInDatabase
                } // using SqlCommad
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                // orList is created here if the exception happens before it is created.
                if (orList == null) {
                    // The operation type follows the same ExistsInDatabase test that chose the
                    // branch above.
                    orList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orList.AddResult("Save", exc);
            }
            return orList;
        }

        // *****************************************************************
        // Refresh
        public override bool Refresh()
        {
            // Returns true only when a row with the current SeqNum was read; with no matching row
            // nothing is changed. Exceptions are logged and also yield false.
            bool v = false;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        if (rs.Read()) {
                            // Init overwrites both properties and cached fields, discarding any
                            // unsaved edits.
                            Init(rs);
                            v = true;
                        } // valid data from database
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                v = false;
            }
            return v;
        }

        // *****************************************************************
        // Get by primary key
        public static API_Log Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query fails, so callers
            // cannot tell the two apart from the result.
            API_Log api_log = null;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        if (rs.Read()) {
                            api_log = new API_Log(rs);
                        } // valid data from database
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                api_log = null;
            }
            return api_log;
        }

        // *****************************************************************
        // Get by SeqNum
        public static List<API_Log> Get(List<int> SeqNum)
        {
            // An error discards any rows already read and returns an empty list, not null.
            List<API_Log> aPI_LogList = new List<API_Log>();
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY + "WHERE ";
                    // The helper appends the IN condition over the given keys after the trailing
                    // 'WHERE '. Without ORDER BY, rows come back in server order, and a key with
                    // no row is simply absent from the result.
                    Utility.SqlHelper.AddSqlInClause<int>(c, "@Param", "[SeqNum]", (List<int>)SeqNum, false, false);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        while (rs.Read()) {
                            aPI_LogList.Add(new API_Log(rs));
                        } // read rows
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                aPI_LogList = new List<API_Log>();
            }
            return aPI_LogList;
        }

        // *****************************************************************
        // ResetFromCached
        public void ResetFromCached()
        {
            // Reverts every property, key and audit columns included, to the values last loaded or
            // constructed. This undoes edits and Merge without database access.
            SeqNum = _seqNum;
            Token = _token;
            LogDateTime = _logDateTime;
            LogType = _logType;
            LogMessage = _logMessage;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        // *****************************************************************
        // Delete
        // *****************************************************************
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, so unlike Save the catch block never has to build one.
            OperationResponseList orList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        orList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orList.IsError) {
                        // Deletes by key alone, without the LastChangedDateTime condition that
                        // Save's update applies.
                        c.CommandText = "DELETE FROM [dbo].[API_Log] WHERE [SeqNum]=@SeqNum";
                        Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                        Utility.SqlResponse res = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(c);
                        orList.AddResult("Delete", res);
                        // Called before the outcome is checked, so it runs on failed deletes too.
                        PostDelete(orList);
                        if (!res.IsError) {
                            // After a successful delete the key and audit values are cleared, so
                            // ExistsInDatabase turns false. Token, LogDateTime, LogType and
                            // LogMessage are kept, so calling Save again inserts them as a new row
                            // with a new SeqNum.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        } // !res.IsError
                    } // !orlist.IsError
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                orList.AddResult("Delete", exc);
            }
            return orList;
        }

        // *****************************************************************
        // ToString
        // *****************************************************************
        public override string ToString()
        {
            // Returns the type name only, not the key or any column value.
            return "API_Log";
        }

        // *****************************************************************
        // Equals
        // *****************************************************************
        public override bool Equals(object obj)
        {
            // Equality is by SeqNum alone. Two unsaved instances both have SeqNum 0 and compare
            // equal, e.g. new API_Log().Equals(new API_Log()) is true.
            return (obj != null && obj is API_Log && ((API_Log)obj).SeqNum == SeqNum);
        }

        // *****************************************************************
        // GetHashCode
        // *****************************************************************
        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because an insert changes SeqNum from 0 to
            // the identity, an instance placed in a hash-based collection before Save is filed
            // under its old hash afterwards.
            return SeqNum.GetHashCode();
        }
    }
}
