/*
 * Maps one row of the Web_Method table to an object and performs its single-row reads, inserts,
 * updates and deletes against SQL Server. Each column is held twice: in a public property the
 * caller edits, and in a private field holding the value last loaded from or written to the
 * database. Save compares the two to build an UPDATE naming only the changed columns, and checks
 * LastChangedDateTime so a row changed elsewhere since it was loaded is not overwritten. After a
 * successful insert or update, Refresh reloads the row through Init, which resets both copies so
 * later comparisons start from the stored values.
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
    /// Model class for Web_Method database table.
    /// </summary>
    public class Web_Method : AbstractModel
    {
        #region Static Fields

        /// <summary>
        /// One logger shared by every instance; each catch block in this class writes its exception
        /// here before returning a fallback value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Web_Method).FullName);
        public static readonly string TABLE = "Web_Method";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_DisplayName = "DisplayName";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_View = "View";
        public static readonly string CN_Insert = "Insert";
        public static readonly string CN_Update = "Update";
        public static readonly string CN_DeleteFlag = "Delete";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These lengths match the varchar sizes in the property summaries and are passed as the
        /// parameter sizes for the string columns in Save.
        /// </summary>
        public static readonly int NAME_SIZE = 255;
        public static readonly int DISPLAYNAME_SIZE = 255;
        public static readonly int DESCRIPTION_SIZE = 255;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals that Init reads, from 0 for SeqNum to 11 for
        /// LastChangedDateTime, so a column added or moved here must be matched in Init. The
        /// trailing space lets callers append a WHERE clause directly. The NOLOCK hint makes these
        /// reads take no shared locks on the table.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [Web_Method].[SeqNum],[Web_Method].[Name],[Web_Method].[DisplayName],[Web_Method].[Description],[Web_Method].[View],[Web_Method].[Insert],[Web_Method].[Update],[Web_Method].[Delete],[Web_Method].[InsertedBy],[Web_Method].[InsertedDateTime],[Web_Method].[LastChangedBy],[Web_Method].[LastChangedDateTime] FROM [dbo].[Web_Method] WITH(NOLOCK) ";

        #endregion
        // column variables
        private int _seqNum;
        /// <summary>
        /// These fields hold the values as last loaded or saved. Save's UPDATE compares each
        /// property against its field, and ResetFromCached copies them back.
        /// </summary>
        private string _name;
        private string _displayName;
        private string _description;
        private bool _view;
        private bool _insert;
        private bool _update;
        private bool _deleteFlag;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Both copies of every column start equal, strings as empty rather than null, so a new
        /// object has no pending changes. SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts.
        /// </summary>
        public Web_Method() : base()
        {
            SeqNum = _seqNum = 0;
            Name = _name = "";
            DisplayName = _displayName = "";
            Description = _description = "";
            View = _view = false;
            Insert = _insert = false;
            Update = _update = false;
            DeleteFlag = _deleteFlag = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy inserts a
        /// new row. Passing false keeps the source's key, and a Save of the copy then updates the
        /// source's row.
        /// </summary>
        public Web_Method(Web_Method web_method, bool clearPrimaryKey = true) : this()
        {
            if (web_method != null)
            {
                // Both the property and its cached field receive the source value, so the fresh
                // copy reports no changes against itself.
                if (clearPrimaryKey == false) SeqNum = _seqNum = web_method.SeqNum;
                Name = _name = web_method.Name;
                DisplayName = _displayName = web_method.DisplayName;
                Description = _description = web_method.Description;
                View = _view = web_method.View;
                Insert = _insert = web_method.Insert;
                Update = _update = web_method.Update;
                DeleteFlag = _deleteFlag = web_method.DeleteFlag;
                InsertedBy = _insertedBy = web_method.InsertedBy;
                InsertedDateTime = _insertedDateTime = web_method.InsertedDateTime;
                LastChangedBy = _lastChangedBy = web_method.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = web_method.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads to build an object from the reader's current row, which the
        /// caller must already have advanced with Read.
        /// </summary>
        internal Web_Method(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal in BASE_QUERY's column order and sets each property together with its
        /// cached field, dropping any unsaved edits. Refresh also uses it after a successful Save,
        /// so comparisons start again from what the database holds.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Name = _name = rs.GetString(1).EvalStringIgnoreTab();
            DisplayName = _displayName = rs.GetString(2).EvalStringIgnoreTab();
            Description = _description = rs.GetString(3).EvalStringIgnoreTab();
            View = _view = rs.GetBoolean(4);
            Insert = _insert = rs.GetBoolean(5);
            Update = _update = rs.GetBoolean(6);
            DeleteFlag = _deleteFlag = rs.GetBoolean(7);
            InsertedBy = _insertedBy = rs.GetString(8).EvalStringIgnoreTab();
            // InsertedDateTime and LastChangedDateTime are nullable columns, so they go through
            // GetNullableDate rather than a plain date read.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(9);
            LastChangedBy = _lastChangedBy = rs.GetString(10).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(11);
        }

        /// <summary>
        /// Only the public properties are set, not the cached fields, so every merged value that
        /// differs from the loaded one counts as a change on the next Save. SeqNum is not copied,
        /// so the merge targets this object's own row. AddOnInit runs even when the argument is
        /// null.
        /// </summary>
        public void Merge(Web_Method web_method)
        {
            if (web_method != null)
            {
                Name = web_method.Name;
                DisplayName = web_method.DisplayName;
                Description = web_method.Description;
                View = web_method.View;
                Insert = web_method.Insert;
                Update = web_method.Update;
                DeleteFlag = web_method.DeleteFlag;
                InsertedBy = web_method.InsertedBy;
                InsertedDateTime = web_method.InsertedDateTime;
                LastChangedBy = web_method.LastChangedBy;
                LastChangedDateTime = web_method.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties

        /// <summary>
        /// SeqNum Database field [Web_Method].[SeqNum] - (int, not null)
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Name Database field [Web_Method].[Name] - (varchar(255), not null)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// DisplayName Database field [Web_Method].[DisplayName] - (varchar(255), not null)
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Description Database field [Web_Method].[Description] - (varchar(255), not null)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// View Database field [Web_Method].[View] - (bit, not null)
        /// </summary>
        public bool View { get; set; }

        /// <summary>
        /// Insert Database field [Web_Method].[Insert] - (bit, not null)
        /// </summary>
        public bool Insert { get; set; }

        /// <summary>
        /// Update Database field [Web_Method].[Update] - (bit, not null)
        /// </summary>
        public bool Update { get; set; }

        /// <summary>
        /// DeleteFlag Database field [Web_Method].[Delete] - (bit, not null)
        /// </summary>
        public bool DeleteFlag { get; set; }

        /// <summary>
        /// InsertedBy Database field [Web_Method].[InsertedBy] - (varchar(100), not null)
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime Database field [Web_Method].[InsertedDateTime] - (datetime, null)
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy Database field [Web_Method].[LastChangedBy] - (varchar(100), not null)
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime Database field [Web_Method].[LastChangedDateTime] - (datetime, null)
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// The key doubles as the saved flag: 0 means no row yet, and a successful insert or delete
        /// switches between the two states.
        /// </summary>
        public override bool ExistsInDatabase => (SeqNum != 0);
        public override bool IsInsert => !ExistsInDatabase;
        /// <summary>
        /// An unsaved object reports "0" here.
        /// </summary>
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
        #endregion

        #region Save, Refresh, Get, Delete

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Validation runs first unless skipped,
        /// and no SQL is executed when the response already holds an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator val = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (skipValidation == false)
                        {
                            val = GetDataValidator();
                            ret.Validation = val.Validate(ModelOperation.Update);
                        }
                        if (ret.IsError == false)
                        {
                            bool first = true;
                            bool modified = false;
                            // The SET list is built one clause at a time. The first flag decides
                            // whether a comma precedes the next clause, and modified records
                            // whether any column was added.
                            cmd.CommandText = "UPDATE [dbo].[Web_Method] SET ";
                            if (Name != _name)
                            {
                                // Example: if only Name and View changed on a row loaded with a
                                // null LastChangedDateTime, the final text is UPDATE
                                // [dbo].[Web_Method] SET [Name]=@Name,[View]=@View WHERE
                                // [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL.
                                cmd.CommandText += (first == false ? "," : "") + "[Name]=@Name";
                                SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                                modified = true;
                                first = false;
                            }
                            if (DisplayName != _displayName)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[DisplayName]=@DisplayName";
                                SqlHelper.AddWithValue(cmd, "@DisplayName", System.Data.SqlDbType.VarChar, DISPLAYNAME_SIZE, EvalSqlString(false, true, DisplayName));
                                modified = true;
                                first = false;
                            }
                            if (Description != _description)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                modified = true;
                                first = false;
                            }
                            if (View != _view)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[View]=@View";
                                SqlHelper.AddWithValue(cmd, "@View", View);
                                modified = true;
                                first = false;
                            }
                            if (Insert != _insert)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Insert]=@Insert";
                                SqlHelper.AddWithValue(cmd, "@Insert", Insert);
                                modified = true;
                                first = false;
                            }
                            if (Update != _update)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Update]=@Update";
                                SqlHelper.AddWithValue(cmd, "@Update", Update);
                                modified = true;
                                first = false;
                            }
                            if (DeleteFlag != _deleteFlag)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Delete]=@Delete";
                                SqlHelper.AddWithValue(cmd, "@Delete", DeleteFlag);
                                modified = true;
                                first = false;
                            }
                            // The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime are never written by this class. They only come
                            // back from the database through Refresh.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // This is an optimistic concurrency check: if the stored
                            // LastChangedDateTime no longer matches the one this object loaded, no
                            // row matches the WHERE clause. A null timestamp needs IS NULL,
                            // because an equality test against NULL never matches.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, no statement runs and the WHERE parameters go
                            // unused, but PostSave is still called.
                            if (modified)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", resp);
                                if (resp.IsError == false)
                                {
                                    // Reloading brings the cached fields into line with the new
                                    // values, so a second Save with no further edits sends no
                                    // UPDATE.
                                    Refresh();
                                }
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (skipValidation == false)
                        {
                            val = GetDataValidator();
                            ret.Validation = val.Validate(ModelOperation.Insert);
                        }
                        if (ret.IsError == false)
                        {
                            // SeqNum and the audit columns are left out of the INSERT. The key
                            // comes back as the identity returned by the helper.
                            cmd.CommandText = "INSERT INTO [dbo].[Web_Method] ([Name],[DisplayName],[Description],[View],[Insert],[Update],[Delete]) VALUES (@Name,@DisplayName,@Description,@View,@Insert,@Update,@Delete)";
                            SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                            SqlHelper.AddWithValue(cmd, "@DisplayName", System.Data.SqlDbType.VarChar, DISPLAYNAME_SIZE, EvalSqlString(false, true, DisplayName));
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@View", View);
                            SqlHelper.AddWithValue(cmd, "@Insert", Insert);
                            SqlHelper.AddWithValue(cmd, "@Update", Update);
                            SqlHelper.AddWithValue(cmd, "@Delete", DeleteFlag);
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", resp);
                            if (resp.IsError == false)
                            {
                                // The key must be set before Refresh, because Refresh selects the
                                // row by SeqNum.
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // If an exception is thrown before ret is assigned, a list is created here to
                // carry it.
                LOG.Error(e);
                // ExistsInDatabase is evaluated again here, so a failure after an insert has
                // already set SeqNum is reported as an Update.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }
            return ret;
        }

        /// <summary>
        /// Reloads this Web_Method object from the database. Returns whether any data was loaded.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // When no row matches, false is returned and every property and cached field keeps its
            // current value.
            bool ret = false;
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
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A database error is logged and reported only as false, with no exception
                // reaching the caller, so callers cannot tell it apart from a missing row.
                LOG.Error(e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Get a Web_Method object for the given SeqNum. Returns null if the object does not exist.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static Web_Method Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query throws. The exception
            // is logged, not passed on.
            Web_Method ret = null;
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
                            ret = new Web_Method(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Get a List of Web_Method objects for the given SeqNum.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<Web_Method> Get(List<int> SeqNum)
        {
            // Rows come back in whatever order the database returns, and keys with no row are
            // simply absent, so the result can be shorter than the input.
            List<Web_Method> ret = new List<Web_Method>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The WHERE keyword is appended first because AddSqlInClause adds the IN
                    // condition for [SeqNum] to the text that follows.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Web_Method(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On failure, rows already read are discarded and an empty list is returned, the
                // same result as a query matching nothing.
                ret = new List<Web_Method>();
            }
            return ret;
        }

        /// <summary>
        /// Undoes unsaved edits, including those made by Merge, by copying every cached field back
        /// into its property. No database access is involved.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Name = _name;
            DisplayName = _displayName;
            Description = _description;
            View = _view;
            Insert = _insert;
            Update = _update;
            DeleteFlag = _deleteFlag;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete this Web_Method object in the database.
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try block, so the catch below can always add
            // the exception to it.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator val = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (skipValidation == false)
                    {
                        val = GetDataValidator();
                        ret.Validation = val.Validate(ModelOperation.Delete);
                    }
                    if (ret.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Web_Method] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", resp);
                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(ret);
                        if (resp.IsError == false)
                        {
                            // After a successful delete the key and audit fields are cleared but
                            // the other columns are kept. ExistsInDatabase becomes false, so a
                            // later Save inserts the same data as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret.AddResult("Delete", e);
            }
            return ret;
        }

        public override string ToString()
        {
            // Returns the table name, not an identifying value, so every instance prints the same
            // text. DefaultFriendlyIdentity supplies the key.
            return "Web_Method";
        }

        /// <summary>
        /// Equality depends only on SeqNum, so two unsaved objects, both with key 0, compare equal
        /// whatever their other columns hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is Web_Method) && (((Web_Method)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because Save on insert and Delete both change
            // SeqNum, an object's hash code changes at those points.
            return SeqNum.GetHashCode();
        }
        #endregion
    }
}
