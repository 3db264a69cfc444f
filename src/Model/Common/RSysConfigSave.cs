/*
 * Maps rows of the dbo.RSysConfigSave table, which has the same columns as RSysConfig, to objects
 * holding a text Line keyed by an identity LineNum with audit columns. The class reads, inserts,
 * updates and deletes them through DbLogon commands. Every column has a public property for edits
 * and a private cached copy of its last loaded or saved value. Init fills both from a reader
 * ordered like BASE_QUERY, Save compares them to decide whether an UPDATE is needed, and
 * ResetFromCached undoes edits. LineNum 0 means not yet stored, which makes Save insert and then
 * reload the row with the identity the database assigns.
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

    public class RSysConfigSave : AbstractModel
    {
        private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(RSysConfigSave).FullName);
        public static readonly string TABLE = "RSysConfigSave";
        public static readonly string CN_LineNum = "LineNum";
        public static readonly string CN_Line = "Line";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Length limits for the audit name columns; Save does not write them.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Init reads these six columns by position, so their order must stay in step with it. The
        /// trailing space allows "WHERE ..." to be appended, and NOLOCK keeps reads from waiting on
        /// locks held by other transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [RSysConfigSave].[LineNum],[RSysConfigSave].[Line],[RSysConfigSave].[InsertedBy],[RSysConfigSave].[InsertedDateTime],[RSysConfigSave].[LastChangedBy],[RSysConfigSave].[LastChangedDateTime] FROM [dbo].[RSysConfigSave] WITH(NOLOCK) ";

        /// <summary>
        /// Last values loaded from or written to the database; Save compares Line with _line and
        /// ResetFromCached restores from these.
        /// </summary>
        int _lineNum;
        string _line;
        string _insertedBy;
        DateTime? _insertedDateTime;
        string _lastChangedBy;
        DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets properties and cache to matching defaults, so a fresh object shows no pending edits
        /// and is treated as unsaved because LineNum is 0.
        /// </summary>
        public RSysConfigSave() : base()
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
        /// Copies all values into property and cache. LineNum is copied only when clearPrimaryKey
        /// is false; with the default true, a copy of row 12 has LineNum 0 and saves as a new row.
        /// </summary>
        public RSysConfigSave(RSysConfigSave rsysconfigsave, bool clearPrimaryKey = true) : this()
        {
            if (rsysconfigsave != null)
            {
                if (!clearPrimaryKey)
                {
                    _lineNum = LineNum = rsysconfigsave.LineNum;
                }
                _line = Line = rsysconfigsave.Line;
                _insertedBy = InsertedBy = rsysconfigsave.InsertedBy;
                _insertedDateTime = InsertedDateTime = rsysconfigsave.InsertedDateTime;
                _lastChangedBy = LastChangedBy = rsysconfigsave.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = rsysconfigsave.LastChangedDateTime;

    // Skipped when the source is null, in which case only the default constructor's
    // AddOnInit(true) has run.
    AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row; the Get methods call it once per row.
        /// </summary>
        internal RSysConfigSave(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);

	AddOnInit(false);
        }

        /// <summary>
        /// Sets property and cache together, so a freshly read object has nothing to save. The
        /// ordinals 0 to 5 follow BASE_QUERY. The name columns use plain GetString, while Line and
        /// the dates go through the nullable helpers.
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
        /// Assigns properties only and keeps LineNum and the cache, so Save still measures Line
        /// against the last loaded value.
        /// </summary>
        public void Merge(RSysConfigSave rsysconfigsave)
        {
            if (rsysconfigsave != null)
            {
                Line = rsysconfigsave.Line;
                InsertedBy = rsysconfigsave.InsertedBy;
                InsertedDateTime = rsysconfigsave.InsertedDateTime;
                LastChangedBy = rsysconfigsave.LastChangedBy;
                LastChangedDateTime = rsysconfigsave.LastChangedDateTime;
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
        /// LineNum 0 is the sole signal that the object has no row yet; insert or update is chosen
        /// from it.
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
        /// Builds an Update or Insert result from ExistsInDatabase, runs PreSave and optional
        /// validation, and issues SQL only if the result holds no error. Exceptions are logged and
        /// added to the result instead of propagating.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            try
            {
                // The command is shared by both branches and disposed at the end of this block.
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
                        // Line is the only column checked for changes, so the SET list has at most
                        // one item and the comma logic never adds one.
                        bool isFirstConv = true;
                        bool performUpdate = false;
                        dbcmd.CommandText = "UPDATE [dbo].[RSysConfigSave] SET ";
                        // A change from "X" to "Y" gives "UPDATE [dbo].[RSysConfigSave] SET
                        // [Line]=@Line WHERE [LineNum]=@LineNum AND ...", with @Line sent as Char
                        // of length 80.
                        if (Line != _line) { dbcmd.CommandText += ((!isFirstConv) ? "," : "") + "[Line]=@Line"; SqlHelper.AddWithValue(dbcmd, "@Line", SqlDbType.Char, 80, EvalSqlString(true, true, Line)); isFirstConv = false; performUpdate = true; }
                        dbcmd.CommandText += " WHERE [LineNum]=@LineNum ";
                        SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
                        // Matching on the held LastChangedDateTime means that if the row has
                        // changed since it was loaded, the update touches nothing. A null held
                        // value must be tested with IS NULL.
                        if (LastChangedDateTime == null) { dbcmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                        else { dbcmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(dbcmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                        // With Line unchanged, nothing is sent and no "Save" result is recorded.
                        // After a successful update, Refresh reloads the cache and server-set
                        // columns.
                        if (performUpdate) { SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(dbcmd, 1); ret.AddResult("Save", sqlResponse); if (!sqlResponse.IsError) { Refresh(); } }
                        // Called whether or not an update was sent.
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
                        // Only Line is inserted; the other columns come from the database and are
                        // loaded by the Refresh that follows.
                        dbcmd.CommandText = "INSERT INTO [dbo].[RSysConfigSave] ([Line]) VALUES (@Line)";
                        SqlHelper.AddWithValue(dbcmd, "@Line", SqlDbType.Char, 80, EvalSqlString(true, true, Line));
                        // The returned Identity becomes LineNum on success.
                        SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbcmd);
                        ret.AddResult("Save", sqlResponse);
                        if (!sqlResponse.IsError)
                        {
                            // A nonzero LineNum lets Refresh find the new row and makes later
                            // saves take the update path.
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
                // If the exception struck before either branch assigned ret, a result is built
                // here, with IsInsert choosing the operation.
                if (ret == null) { ret = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this); }
                ret.AddResult("Save", x);
            }

            return ret;
        }

        /// <summary>
        /// Loads the row for LineNum into properties and cache and returns true. Returns false with
        /// values untouched if no row matches, as with LineNum 0, or if the query throws.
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
        /// Yields null when the key has no row or the query fails, so callers cannot tell the two
        /// cases apart.
        /// </summary>
        public static RSysConfigSave Get(int LineNum)
        {
            RSysConfigSave ret = null;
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
                ret = new RSysConfigSave(rs);
            }
        }
    }
}
            catch (Exception x) { LOG.Error(x); ret = null; }

            return ret;
        }

        /// <summary>
        /// Loads every row whose LineNum is in the list, in whatever order the reader returns them.
        /// Missing keys are skipped, and any exception gives back an empty list.
        /// </summary>
        public static List<RSysConfigSave> Get(List<int> LineNum)
        {
            List<RSysConfigSave> ret = new List<RSysConfigSave>();
            try
            {
                using (SqlCommand dbcmd = DbLogon.SqlCommand)
                {
                    dbcmd.CommandText = BASE_QUERY + "WHERE ";
        // SqlHelper adds the condition on [LineNum] after the "WHERE " already in the text, using
        // parameters named from "@Param".
        SqlHelper.AddSqlInClause<int>(dbcmd, "@Param", "[LineNum]", LineNum, false, false);
        using (System.Data.SqlClient.SqlDataReader rs = dbcmd.ExecuteReader())
        {
            while (rs.Read())
            {
                ret.Add(new RSysConfigSave(rs));
            }
        }
    }
}
            catch (Exception x) { LOG.Error(x); ret = new List<RSysConfigSave>(); }

            return ret;
        }

        /// <summary>
        /// Restores every property, LineNum included, to the values cached at the last load, save
        /// or construction.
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
        /// Removes the row for the current LineNum unless validation reports an error; SQL errors
        /// and exceptions end up in the returned result.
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
                        dbcmd.CommandText = "DELETE FROM [dbo].[RSysConfigSave] WHERE [LineNum]=@LineNum";
                        SqlHelper.AddWithValue(dbcmd, "@LineNum", LineNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(dbcmd);
                        ret.AddResult("Delete", sqlResponse);
                        // Runs regardless of whether the delete succeeded.
                        PostDelete(ret);

                        if (!sqlResponse.IsError)
                        {
                            // Once the row is gone, LineNum returns to 0 so the object reads as
                            // unsaved and a later Save inserts it again. Line and _line stay as
                            // they were.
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
            return "RSysConfigSave";
        }

        /// <summary>
        /// Equality rests only on LineNum, so all unsaved instances, which share 0, are equal to
        /// each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                   obj is RSysConfigSave &&
                   ((RSysConfigSave)obj).LineNum == LineNum);
        }

        /// <summary>
        /// Hashes LineNum to match Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return  LineNum.GetHashCode();
        }
    }

}
