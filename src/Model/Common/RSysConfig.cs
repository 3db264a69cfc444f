/*
 * Maps rows of the dbo.RSysConfig table to objects that hold a text Line keyed by an identity
 * LineNum, along with insert and change audit columns, and reads, inserts, updates and deletes
 * them through SqlCommand objects from DbLogon. Each column is held twice: a public property the
 * caller edits, and a private cached copy of the last value read from or written to the database.
 * Init fills both from a reader ordered as in BASE_QUERY, Save compares them to decide whether to
 * update, and ResetFromCached copies the cached values back. A LineNum of 0 marks an unsaved
 * object, so Save inserts it and then reloads it through Refresh.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /*** MODEL ***/

    public class RSysConfig : AbstractModel
    {
        private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(RSysConfig).FullName);
        public static readonly string TABLE = "RSysConfig";
        public static readonly string CN_LineNum = "LineNum";
        public static readonly string CN_Line = "Line";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Column length limits for the two audit name columns; Save never writes these columns, so
        /// they only serve code that checks lengths.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Column order here fixes the ordinals Init reads (0 = LineNum through 5 =
        /// LastChangedDateTime). The trailing space lets callers append "WHERE ..." directly.
        /// NOLOCK means reads do not wait on other transactions' locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [RSysConfig].[LineNum],[RSysConfig].[Line],[RSysConfig].[InsertedBy],[RSysConfig].[InsertedDateTime],[RSysConfig].[LastChangedBy],[RSysConfig].[LastChangedDateTime] FROM [dbo].[RSysConfig] WITH(NOLOCK) ";

        /// <summary>
        /// Cached copies of the properties as last loaded or saved; Save's change check and
        /// ResetFromCached rely on them.
        /// </summary>
        int _lineNum;
        string _line;
        string _insertedBy;
        DateTime? _insertedDateTime;
        string _lastChangedBy;
        DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts both the properties and their cached copies at the same defaults, so a new object
        /// reports no changes and, with LineNum 0, counts as unsaved.
        /// </summary>
        public RSysConfig() : base()
        {
            _lineNum = LineNum = 0;
            _line = Line = null;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance's values into both properties and cache. With the default
        /// clearPrimaryKey of true, LineNum stays 0; for example, copying row 7 gives an object
        /// whose Save inserts a new row instead of updating row 7.
        /// </summary>
        public RSysConfig(RSysConfig rsysconfig, bool clearPrimaryKey = true) : this()
        {
            if (rsysconfig != null)
            {
                if (!clearPrimaryKey)
                {
                    _lineNum = LineNum = rsysconfig.LineNum;
                }
                _line = Line = rsysconfig.Line;
                _insertedBy = InsertedBy = rsysconfig.InsertedBy;
                _insertedDateTime = InsertedDateTime = rsysconfig.InsertedDateTime;
                _lastChangedBy = LastChangedBy = rsysconfig.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = rsysconfig.LastChangedDateTime;

    // Called only when a source was given; with a null source, only the AddOnInit(true) from the
    // chained constructor runs.
    AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by the Get methods to build one object per row at the reader's current position.
        /// </summary>
        internal RSysConfig(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);

	AddOnInit(false);
        }

        /// <summary>
        /// Overwrites both properties and cache, so after a load the object shows no pending
        /// changes. Reads by ordinal, so it depends on BASE_QUERY's column order; the audit name
        /// columns use GetString and are not handled as nullable.
        /// </summary>
        void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            _lineNum = LineNum = rs.GetInt32(0);
            _line = Line = SqlHelper.GetNullableString(rs, 1);
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copies values into the properties only and leaves the cache and LineNum alone, so a
        /// following Save on an existing row still compares Line against the last loaded value.
        /// </summary>
        public void Merge(RSysConfig rsysconfig)
        {
            if (rsysconfig != null)
            {
                Line = rsysconfig.Line;
                InsertedBy = rsysconfig.InsertedBy;
                InsertedDateTime = rsysconfig.InsertedDateTime;
                LastChangedBy = rsysconfig.LastChangedBy;
                LastChangedDateTime = rsysconfig.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        public int LineNum { get; internal set; } = 0;
        public string Line { get; set; } = null;
        public string InsertedBy { get; internal set; } = "";
        public DateTime? InsertedDateTime { get; internal set; } = null;
        public string LastChangedBy { get; internal set; } = "";
        public DateTime? LastChangedDateTime { get; internal set; } = null;

        /// <summary>
        /// A LineNum of 0 is the only marker of an unsaved object; Save, IsInsert and the catch in
        /// Save all branch on it.
        /// </summary>
        public override bool ExistsInDatabase { get { return LineNum != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return LineNum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Each path runs PreSave, then validation
        /// unless skipped, then SQL only when nothing has reported an error so far. Errors are
        /// collected in the returned list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            try
            {
                // One command serves whichever branch runs, and it is disposed when the method
                // leaves this block.
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {

                if (ExistsInDatabase)
                {
                    ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                    PreSave(ret, skipValidation);

                    if (!skipValidation)
                    {
                        IDataValidator validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Update);
                    }

                    if (!ret.IsError)
                    {
                        // Only Line is compared, so changes to other properties never trigger an
                        // update. isFirstConv would add commas between SET items, but with a
                        // single column it never does.
                        bool isFirstConv = true;
                        bool performUpdate = false;
                        dbcmd.CommandText = "UPDATE [dbo].[RSysConfig] SET ";
                        // Example: Line loaded as "A" and now "B" builds "UPDATE
                        // [dbo].[RSysConfig] SET [Line]=@Line WHERE [LineNum]=@LineNum AND
                        // [LastChangedDateTime]=@LastChangedDateTime". The value is sent as Char
                        // with length 80.
                        if (Line != _line) { dbcmd.CommandText += ((!isFirstConv) ? "," : "") + "[Line]=@Line"; SqlHelper.AddWithValue(dbcmd, "@Line", SqlDbType.Char, 80, EvalSqlString(true, true, Line)); isFirstConv = false; performUpdate = true; }
                        dbcmd.CommandText += " WHERE [LineNum]=@LineNum ";
                        SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
                        // The row must still carry the LastChangedDateTime this object holds, so a
                        // row changed since it was loaded matches nothing. A null value needs IS
                        // NULL because "= NULL" never matches.
                        if (LastChangedDateTime == null) { dbcmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                        else { dbcmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(dbcmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                        // If Line is unchanged, no SQL runs and no "Save" result is added. A
                        // successful update reloads the row so the cache and audit columns match
                        // the database.
                        if (performUpdate) { SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(dbcmd, 1); ret.AddResult("Save", sqlResponse); if (!sqlResponse.IsError) { Refresh(); } }
                        // Runs even when no update was executed.
                        PostSave(ret, skipValidation);
                    }

                }
                else
                {
                    ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                    PreSave(ret, skipValidation);

                    if (!skipValidation)
                    {
                        IDataValidator validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Insert);
                    }

                    if (!ret.IsError)
                    {
                        // Only Line is supplied; the other columns take whatever the database
                        // provides, and the Refresh below loads them.
                        dbcmd.CommandText = "INSERT INTO [dbo].[RSysConfig] ([Line]) VALUES (@Line)";
                        SqlHelper.AddWithValue(dbcmd, "@Line", SqlDbType.Char, 80, EvalSqlString(true, true, Line));
                        SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbcmd);
                        ret.AddResult("Save", sqlResponse);
                        if (!sqlResponse.IsError)
                        {
                            // Storing the new identity makes ExistsInDatabase true, so Refresh can
                            // find the row and later saves update it.
                            LineNum = sqlResponse.Identity;
                            Refresh();
                        }
                        PostSave(ret, skipValidation);
                    }
                }

                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                // ret is still null if the exception came before a branch created it, for example
                // while getting the command; IsInsert picks the operation to report.
                if (ret == null) { ret = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this); }
                ret.AddResult("Save", x);
            }

            return ret;
        }

        /// <summary>
        /// Reloads the row for the current LineNum into properties and cache. Returns false when no
        /// row matches, including LineNum 0, or when the query throws, leaving the values
        /// unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {
                    dbcmd.CommandText = BASE_QUERY + "WHERE [LineNum]=@LineNum";
                    SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
                    using (System.Data.SqlClient.SqlDataReader rs = dbcmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception x) { LOG.Error(x); ret = false; }

            return ret;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws; the error is only
        /// logged.
        /// </summary>
        public static RSysConfig Get(int LineNum)
        {
            RSysConfig ret = null;
            try
            {
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {
                    dbcmd.CommandText = BASE_QUERY + "WHERE [LineNum]=@LineNum";
        SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
        using (System.Data.SqlClient.SqlDataReader rs = dbcmd.ExecuteReader())
        {
            if (rs.Read())
            {
                ret = new RSysConfig(rs);
            }
        }
    }
}
            catch (Exception x) { LOG.Error(x); ret = null; }

            return ret;
        }

        /// <summary>
        /// Returns one object per matching row. Keys with no row are skipped, so the list can be
        /// shorter than the input. Any exception yields an empty list.
        /// </summary>
        public static List<RSysConfig> Get(List<int> LineNum)
        {
            List<RSysConfig> ret = new List<RSysConfig>();
            try
            {
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {
                    dbcmd.CommandText = BASE_QUERY + "WHERE ";
        // The condition built by SqlHelper is appended after the trailing "WHERE ", with
        // parameters named from the "@Param" prefix.
        SqlHelper.AddSqlInClause<int>(dbcmd, "@Param", "[LineNum]", LineNum, false, false);
        using (System.Data.SqlClient.SqlDataReader rs = dbcmd.ExecuteReader())
        {
            while (rs.Read())
            {
                ret.Add(new RSysConfig(rs));
            }
        }
    }
}
            catch (Exception x) { LOG.Error(x); ret = new List<RSysConfig>(); }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits, LineNum included, by copying back the values cached at the last
        /// load, save or construction.
        /// </summary>
        public void ResetFromCached()
        {
            LineNum = _lineNum;
            Line = _line;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by LineNum after optional validation; failures go into the returned list instead
        /// of being thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validator = null;

            try
            {
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        dbcmd.CommandText = "DELETE FROM [dbo].[RSysConfig] WHERE [LineNum]=@LineNum";
                        SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(dbcmd);
                        ret.AddResult("Delete", sqlResponse);
                        // Runs whether or not the delete succeeded.
                        PostDelete(ret);

                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, LineNum 0 makes the object count as
                            // unsaved, so a later Save inserts a new row. Line and its cached copy
                            // are kept.
                            LineNum = _lineNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }


                    }
                }
            }
            catch (Exception x) { LOG.Error(x); ret.AddResult("Delete", x); }

            return ret;
        }

        public override string ToString()
        {
            return "RSysConfig";
        }

        /// <summary>
        /// Identity is LineNum alone, so any two unsaved instances (both 0) compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                   obj is RSysConfig &&
                   ((RSysConfig)obj).LineNum == LineNum);
        }

        /// <summary>
        /// Consistent with Equals: equal LineNums give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return  LineNum.GetHashCode();
        }
    }

}
