/*
 * Maps single rows of the Web_Permissions table to objects and writes changes back through
 * SqlHelper commands. Each row holds one login, method and front-end key plus four permission
 * flags and audit columns. Every value lives twice: in a public property the caller edits, and in
 * a private cached field holding the value as last loaded. Save compares the two to send only the
 * changed columns, then calls Refresh, which reloads the row through Init and resets both copies.
 * Get builds instances from BASE_QUERY results, and Delete clears the key so the object counts as
 * new again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using System.Security.Cryptography.X509Certificates;
using NLog;
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Whether an instance is new or stored depends only on SeqNum: zero means it has no database
    /// row, and Save then inserts instead of updating.
    /// </summary>
    public class Web_Permissions : AbstractModel
    {
        #region STATIC

        /// <summary>
        /// LOG is the logger for Model Access Information
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Web_Permissions).FullName);

        /// <summary>
        /// The table name is also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "Web_Permissions";
        /// <summary>
        /// Column names of the table; each CN_ value matches a bracketed column in BASE_QUERY and
        /// in the SQL built by Save.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Web_Login = "Web_Login";
        public static readonly string CN_Web_Method = "Web_Method";
        public static readonly string CN_Web_FrontEnd = "Web_FrontEnd";
        public static readonly string CN_View = "View";
        public static readonly string CN_Insert = "Insert";
        public static readonly string CN_Update = "Update";
        /// <summary>
        /// The DeleteFlag property is stored in the column named Delete, so SQL and parameters use
        /// Delete while C# code uses DeleteFlag.
        /// </summary>
        public static readonly string CN_DeleteFlag = "Delete";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals Init reads (0 = SeqNum through 11 =
        /// LastChangedDateTime), so adding or moving a column means changing Init too. The text
        /// ends with a space so callers can append a WHERE clause directly. The NOLOCK hint lets
        /// SQL Server return rows that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[Web_Permissions].[SeqNum],[Web_Permissions].[Web_Login],[Web_Permissions].[Web_Method],[Web_Permissions].[Web_FrontEnd],[Web_Permissions].[View],[Web_Permissions].[Insert],[Web_Permissions].[Update],[Web_Permissions].[Delete],[Web_Permissions].[InsertedBy],[Web_Permissions].[InsertedDateTime],[Web_Permissions].[LastChangedBy],[Web_Permissions].[LastChangedDateTime] " +
            "FROM [dbo].[Web_Permissions] WITH(NOLOCK) ";

        #endregion STATIC

        /// <summary>
        /// These fields hold the values as last loaded or constructed. Save compares each property
        /// with its field to decide which columns go into the UPDATE, and ResetFromCached copies
        /// them back into the properties.
        /// </summary>
        private int _seqNum;
        private int _web_Login;
        private int _web_Method;
        private int _web_FrontEnd;
        private bool _view;
        private bool _insert;
        private bool _update;
        private bool _deleteFlag;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructor

        /// <summary>
        /// Sets every property and cached field to zero, false, empty or null, so a fresh instance
        /// has SeqNum 0 and counts as not yet stored.
        /// </summary>
        public Web_Permissions()
        {
            SeqNum = _seqNum = 0;
            this.Web_Login = _web_Login = 0;
            this.Web_Method = _web_Method = 0;
            this.Web_FrontEnd = _web_FrontEnd = 0;
            this.View = _view = false;
            this.Insert = _insert = false;
            this.Update = _update = false;
            this.DeleteFlag = _deleteFlag = false;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies every value from another instance. With clearPrimaryKey true (the default) SeqNum
        /// stays 0, so the copy is saved as a new row. The audit values are still copied over.
        /// </summary>
        public Web_Permissions(Web_Permissions web_permissions, bool clearPrimaryKey = true)
            : this()
        {
            // If the source is null the result is the same as the parameterless constructor, and
            // AddOnInit is called only once, with true.
            if (web_permissions != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = web_permissions.SeqNum;
                }
                this.Web_Login = _web_Login = web_permissions.Web_Login;
                this.Web_Method = _web_Method = web_permissions.Web_Method;
                this.Web_FrontEnd = _web_FrontEnd = web_permissions.Web_FrontEnd;
                this.View = _view = web_permissions.View;
                this.Insert = _insert = web_permissions.Insert;
                this.Update = _update = web_permissions.Update;
                this.DeleteFlag = _deleteFlag = web_permissions.DeleteFlag;
                InsertedBy = _insertedBy = web_permissions.InsertedBy;
                InsertedDateTime = _insertedDateTime = web_permissions.InsertedDateTime;
                LastChangedBy = _lastChangedBy = web_permissions.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = web_permissions.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects a reader already positioned on a row whose columns follow BASE_QUERY's order;
        /// Get calls this after rs.Read() returns true.
        /// </summary>
        internal Web_Permissions(SqlDataReader rs)
            : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Sets each property and its cached field to the same value, so after Init no column
        /// counts as changed. Refresh also calls it to reload an existing instance.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            this.Web_Login = _web_Login = rs.GetInt32(1);
            this.Web_Method = _web_Method = rs.GetInt32(2);
            this.Web_FrontEnd = _web_FrontEnd = rs.GetInt32(3);
            // The four flag columns are read as bytes and passed to Utilities.ConvertType<bool>
            // with false as the fallback value.
            this.View = _view = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            this.Insert = _insert = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            this.Update = _update = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            this.DeleteFlag = _deleteFlag = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            // Columns 8 and 10 are read with GetString and passed through EvalStringIgnoreTab. The
            // date columns 9 and 11 go through SqlHelper.GetNullableDate, which lets them be null.
            InsertedBy = _insertedBy = rs.GetString(8).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = rs.GetString(10).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }

        /// <summary>
        /// Copies all values except SeqNum into the properties only, leaving the cached fields
        /// alone. A later Save therefore sees every merged value that differs from the loaded row
        /// as a change and writes it to this instance's own row.
        /// </summary>
        public void Merge(Web_Permissions web_permissions)
        {
            if (web_permissions != null)
            {

                this.Web_Login = web_permissions.Web_Login;
                this.Web_Method = web_permissions.Web_Method;
                this.Web_FrontEnd = web_permissions.Web_FrontEnd;
                this.View = web_permissions.View;
                this.Insert = web_permissions.Insert;
                this.Update = web_permissions.Update;
                this.DeleteFlag = web_permissions.DeleteFlag;
                InsertedBy = web_permissions.InsertedBy;
                InsertedDateTime = web_permissions.InsertedDateTime;
                LastChangedBy = web_permissions.LastChangedBy;
                LastChangedDateTime = web_permissions.LastChangedDateTime;
            }

            // This call runs even when the argument is null, and then nothing is copied.
            AddOnInit(false);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the value of the database's SeqNum.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets the value of Web_Login.
        /// </summary>
        public int Web_Login
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of Web_Method.
        /// </summary>
        public int Web_Method
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of Web_FrontEnd.
        /// </summary>
        public int Web_FrontEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of View.
        /// </summary>
        public bool View
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of Insert.
        /// </summary>
        public bool Insert
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of Update.
        /// </summary>
        public bool Update
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DeleteFlag.
        /// </summary>
        public bool DeleteFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the value of the database's InsertedBy.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns the value of the database's InsertedDateTime.
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns the value of the database's LastChangedBy.
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns the value of the database's LastChangedDateTime.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #endregion Properties

        #region IModel Members

        /// <summary>
        /// A SeqNum of 0 is taken to mean that no row exists; Save, IsInsert and Delete's reset all
        /// depend on this.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;

        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Uses the key as the display identity, so every unsaved instance shows "0".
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

        #endregion IModel Members

        #region Instance Methods

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Both paths run PreSave, then validation
        /// unless it is skipped, then the SQL, then PostSave. Errors are gathered in the returned
        /// list and nothing is thrown. On success Refresh reloads the row, which also resets the
        /// cached fields.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator dataValidator = null;

            try
            {
                { 
                    // One command serves the whole call. Parameters are added to it as the SQL
                    // text is built.
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        if (ExistsInDatabase)
                        {
                            responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                            // Perform Pre-Save Operations
                            PreSave(responses, skipValidation);

                            if (!skipValidation)
                            {
                                dataValidator = GetDataValidator();

                                responses.Validation = dataValidator.Validate(ModelOperation.Update);
                            }

                            // If PreSave or validation put an error in the list, no SQL runs and
                            // PostSave is skipped.
                            if (!responses.IsError)
                            {
                                // first decides whether a comma goes before the next assignment.
                                // executeUpdateNeeded records whether any column differs from its
                                // cached value.
                                bool first = true;
                                bool executeUpdateNeeded = false;

                                cmd.CommandText = "UPDATE [dbo].[Web_Permissions] SET ";

                                #region Build SQL String
                                // Each block adds a column only when its property differs from the
                                // cached field. For example, if only View and DeleteFlag changed,
                                // the text becomes "UPDATE [dbo].[Web_Permissions] SET
                                // [View]=@View,[Delete]=@Delete WHERE ...". Audit columns are
                                // never written here.
                                if (Web_Login != _web_Login)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Web_Login]=@Web_Login";
                                    SqlHelper.AddWithValue(cmd, "@Web_Login", Web_Login);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (Web_Method != _web_Method)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Web_Method]=@Web_Method";
                                    SqlHelper.AddWithValue(cmd, "@Web_Method", Web_Method);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (Web_FrontEnd != _web_FrontEnd)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Web_FrontEnd]=@Web_FrontEnd";
                                    SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", Web_FrontEnd);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (View != _view)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[View]=@View";
                                    SqlHelper.AddWithValue(cmd, "@View", View);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (Insert != _insert)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Insert]=@Insert";
                                    SqlHelper.AddWithValue(cmd, "@Insert", Insert);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (Update != _update)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Update]=@Update";
                                    SqlHelper.AddWithValue(cmd, "@Update", Update);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                if (DeleteFlag != _deleteFlag)
                                {
                                    cmd.CommandText += (first ? "" : ",") + "[Delete]=@Delete";
                                    SqlHelper.AddWithValue(cmd, "@Delete", DeleteFlag);
                                    executeUpdateNeeded = true;
                                    first = false;
                                }
                                #endregion Build SQL String

                                // The WHERE clause is appended even when no column changed, but
                                // the command is then never run.
                                cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                                // The LastChangedDateTime property, not its cached field, is
                                // matched, so if the row was changed after loading, no row
                                // matches. IS NULL is used for a missing value because "= NULL" is
                                // never true in SQL.
                                if (!LastChangedDateTime.HasValue)
                                {
                                    cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                                }
                                else
                                {
                                    cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }   

                                // With nothing changed there is no SQL call and no Refresh, but
                                // PostSave still runs.
                                if (executeUpdateNeeded)
                                {
                                    var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                    responses.AddResult("Save", sqlResponse);

                                    if (!sqlResponse.IsError)
                                    {
                                        // Reloading takes in the values the database now holds,
                                        // including the audit columns, and makes them the new
                                        // baseline for change detection.
                                        Refresh();
                                    }
                                }

                                // Perform Post-Save Operations
                                PostSave(responses, skipValidation);
                            }
                        }
                        else
                        {
                            // The new row takes only the seven editable columns, so the key and
                            // audit values come from the database on the Refresh below.
                            responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                            // Perform Pre-Save Operations
                            PreSave(responses, skipValidation);

                            if (!skipValidation)
                            {
                                dataValidator = GetDataValidator();

                                responses.Validation = dataValidator.Validate(ModelOperation.Insert);
                            }

                            if (!responses.IsError)
                            {
                                cmd.CommandText = "INSERT INTO [dbo].[Web_Permissions] " +
                                    "([Web_Login],[Web_Method],[Web_FrontEnd],[View],[Insert],[Update],[Delete]) " +
                                    "VALUES (@Web_Login,@Web_Method,@Web_FrontEnd,@View,@Insert,@Update,@Delete)";

                                SqlHelper.AddWithValue(cmd, "@Web_Login", Web_Login);
                                SqlHelper.AddWithValue(cmd, "@Web_Method", Web_Method);
                                SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", Web_FrontEnd);
                                SqlHelper.AddWithValue(cmd, "@View", View);
                                SqlHelper.AddWithValue(cmd, "@Insert", Insert);
                                SqlHelper.AddWithValue(cmd, "@Update", Update);
                                SqlHelper.AddWithValue(cmd, "@Delete", DeleteFlag);

                                // The identity returned for the new row becomes SeqNum before
                                // Refresh, so Refresh can find the row.
                                var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                                responses.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    SeqNum = sqlResponse.Identity;

                                    Refresh();
                                }

                                // Perform Post-Save Operations
                                PostSave(responses, skipValidation);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // responses is still null if the exception came before either branch created it,
                // for example while getting the command. The operation type is then worked out
                // again from SeqNum.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
            }

            return responses;
        }

        /// <summary>
        /// Reloads this instance by SeqNum through Init. Returns false, without changing anything,
        /// when no row matches or the query throws. The exception is logged, not passed on.
        /// </summary>
        public override bool Refresh()
        {
            var success = false;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row has the key and when the query fails, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static Web_Permissions Get(int SeqNum)
        {
            Web_Permissions ret = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Web_Permissions(rs);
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
        /// Loads every row whose SeqNum is in the list, in whatever order the database returns,
        /// since the query has no ORDER BY.
        /// </summary>
        public static List<Web_Permissions> Get(List<int> SeqNum)
        {
            var ret = new List<Web_Permissions>();

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // SqlHelper.AddSqlInClause completes the text after WHERE, using the given
                    // parameter prefix, column name and key list.
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Web_Permissions(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On failure this returns a new empty list, not rows read before the error.
                ret = new List<Web_Permissions>();
            }

            return ret;
        }

        /// <summary>
        /// Throws away unsaved edits by copying the cached values back into every property, key and
        /// audit values included. Values put in by Merge are lost as well.
        /// </summary>
        public void ResetFromCached()
        {

            SeqNum = _seqNum;
            this.Web_Login = _web_Login;
            this.Web_Method = _web_Method;
            this.Web_FrontEnd = _web_FrontEnd;
            this.View = _view;
            this.Insert = _insert;
            this.Update = _update;
            this.DeleteFlag = _deleteFlag;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;

        }

        /// <summary>
        /// Deletes the row by SeqNum after optional validation. Exceptions are logged and added to
        /// the returned list. The object stays usable afterwards.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();

                        responses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Web_Permissions] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", sqlResponse);
                        // PostDelete runs whether or not the SQL reported an error.
                        PostDelete(responses);

                        if (!sqlResponse.IsError)
                        {
                            // Only the key and audit values are cleared. The permission values
                            // remain, so saving the same object again inserts a new row with them.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = String.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = String.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                responses.AddResult("Delete", e);
            }

            return responses;
        }

        /// <summary>
        /// Always returns the class name, never row data.
        /// </summary>
        public override string ToString()
        {
            return "Web_Permissions";
        }

        /// <summary>
        /// Equality depends on SeqNum alone, so two unsaved instances (both 0) are equal even with
        /// different permissions. GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is Web_Permissions && ((Web_Permissions)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

    }
}
