/*
 * Maps one row of dbo.Web_Login_Settings, a Key and Value string pair tied to a Web_Login number
 * plus audit columns, to an object that reads and writes that row through DbLogon commands and
 * SqlHelper. Get, the list Get and Refresh all read BASE_QUERY's columns by position in Init. Init
 * sets every public property together with a private snapshot field. Save inserts when SeqNum is
 * zero. Otherwise it sends only the columns whose property no longer equals its snapshot, guarded
 * by LastChangedDateTime, and then reloads the row. Errors are logged and returned as null, false,
 * an empty list or entries in an OperationResponseList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{

    /// <summary>		
    /// Summary description for Web_Login_Settings.		
    /// </summary>
    public class Web_Login_Settings : AbstractModel
    {

        // ------ METHODS ------

        public Web_Login_Settings()
        {
            // SeqNum 0 is what ExistsInDatabase reads as unsaved. Key, Value and the audit names
            // start as empty strings rather than null, and dates start as null. Snapshots get the
            // same defaults, so ResetFromCached returns here until a row is loaded.
            this.SeqNum = _SeqNum = 0;
            this.Web_Login = _Web_Login = 0;
            this.Key = _Key = "";
            this.Value = _Value = "";
            this.InsertedBy = _InsertedBy = "";
            this.InsertedDateTime = _InsertedDateTime = default(DateTime?);
            this.LastChangedBy = _LastChangedBy = "";
            this.LastChangedDateTime = _LastChangedDateTime = default(DateTime?);


            // This constructor alone passes true to AddOnInit. The reader constructor chains here
            // and then calls it with false, and the copy constructor does so too when its source
            // is not null.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="web_login_settings"></param>
        public Web_Login_Settings(Web_Login_Settings web_login_settings, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves this()'s defaults and skips AddOnInit(false).
            if (web_login_settings != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0 and Save inserts the
                // copy as a new row. Passing false keeps the source's key, so both instances
                // update the same row and compare equal.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _SeqNum = web_login_settings.SeqNum;
                }
                this.Web_Login = _Web_Login = web_login_settings.Web_Login;
                // The source's current Key and Value, including unsaved edits, are written to both
                // property and snapshot, so the copy starts with no pending changes.
                this.Key = _Key = web_login_settings.Key;
                this.Value = _Value = web_login_settings.Value;
                this.InsertedBy = _InsertedBy = web_login_settings.InsertedBy;
                this.InsertedDateTime = _InsertedDateTime = web_login_settings.InsertedDateTime;
                this.LastChangedBy = _LastChangedBy = web_login_settings.LastChangedBy;
                this.LastChangedDateTime = _LastChangedDateTime = web_login_settings.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The Get overloads build one instance per row with this, and the reader must already be
        /// on that row.
        /// </summary>
        internal Web_Login_Settings(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 7 must follow BASE_QUERY's SELECT order. Setting property and snapshot
            // together is what makes a reloaded instance show no pending changes.
            this.SeqNum = _SeqNum = rs.GetInt32(0);
            this.Web_Login = _Web_Login = rs.GetInt32(1);
            // GetString throws on a database NULL, so Key, Value and both audit names must be
            // non-null in the row. Each passes through Utilities.EvalStringIgnoreTab before being
            // stored.
            this.Key = _Key = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Value = _Value = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.InsertedBy = _InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // Dates go through SqlHelper.GetNullableDate into nullable fields, unlike the string
            // columns read directly above.
            this.InsertedDateTime = _InsertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            this.LastChangedBy = _LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.LastChangedDateTime = _LastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Merges the given web_login_settings into the current instance.
        /// Typically, the SeqNum properties are identical in both instances. I.e. operating against 
        /// 2 instances of the same data.
        /// </summary>
        /// <param name="web_login_settings"></param>
        public void Merge(Web_Login_Settings web_login_settings)
        {
            // Only the properties are overwritten, so any merged Web_Login, Key or Value that
            // differs from the loaded snapshot is written by the next Save. SeqNum is left alone,
            // so the target row stays the same.
            if (web_login_settings != null)
            {
                this.Web_Login = web_login_settings.Web_Login;
                this.Key = web_login_settings.Key;
                this.Value = web_login_settings.Value;
                this.InsertedBy = web_login_settings.InsertedBy;
                this.InsertedDateTime = web_login_settings.InsertedDateTime;
                this.LastChangedBy = web_login_settings.LastChangedBy;
                // This also replaces the LastChangedDateTime that Save's UPDATE compares against,
                // because the concurrency check reads the property, not the snapshot.
                this.LastChangedDateTime = web_login_settings.LastChangedDateTime;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }

        #region ------ INITIALIZATIONS ------

        // ------ PROPERTIES ------

        #region ------ COLUMNS ------

        /// <summary>
        /// Column name [SeqNum].  Primary key.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column name [Web_Login].
        /// </summary>
        public static readonly string CN_Web_Login = "Web_Login";
        /// <summary>
        /// Column name [Key].
        /// </summary>
        public static readonly string CN_Key = "Key";
        /// <summary>
        /// Column name [Value].
        /// </summary>
        public static readonly string CN_Value = "Value";
        /// <summary>
        /// Column name [InsertedBy].
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Column name [InsertedDateTime].
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Column name [LastChangedBy].
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Column name [LastChangedDateTime].
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region ------ LENGTHS ------

        /// <summary>
        /// KEY_SIZE and VALUE_SIZE are the VarChar parameter sizes Save uses when binding Key and
        /// Value.
        /// </summary>
        public static readonly int KEY_SIZE = 255;
        public static readonly int VALUE_SIZE = 255;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region ------ TABLE ------

        /// <summary>
        /// Table name [Web_Login_Settings].
        /// </summary>
        public static readonly string TABLE = "Web_Login_Settings";
        #endregion

        #region ------ FIELDS ------

        /// <summary>
        /// Each private field is a snapshot of its property from the last constructor, Init or
        /// successful Delete. Save compares Web_Login, Key and Value against these, and
        /// ResetFromCached copies all of them back. Merge and outside setters change only the
        /// properties.
        /// </summary>
        private int _SeqNum;
        /// <summary>
        /// SeqNum and the audit columns have internal setters. Web_Login, Key and Value are
        /// publicly settable, and they are the only columns Save writes.
        /// </summary>
        public int SeqNum { get; internal set; }
        private int _Web_Login;
        public int Web_Login { get; set; }
        private string _Key;
        public string Key { get; set; }
        private string _Value;
        public string Value { get; set; }
        private string _InsertedBy;
        public string InsertedBy { get; internal set; }
        private DateTime? _InsertedDateTime;
        public DateTime? InsertedDateTime { get; internal set; }
        private string _LastChangedBy;
        public string LastChangedBy { get; internal set; }
        private DateTime? _LastChangedDateTime;
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region ------ PROPERTIES ------
        public override bool ExistsInDatabase
        {
            get
            {
                // A nonzero key is trusted as an existing row without a database lookup. Zero
                // means never inserted or already deleted.
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                // Save's INSERT branch is chosen by the same condition.
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, for example "17", or "0" while unsaved.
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
        /// The NLog logger used by every catch block in this class, named after the full type name.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(Web_Login_Settings).FullName);
        #endregion
        #endregion

        #region ------ LOAD METHODS ------

        #region ------ REFRESH ------

        /// <summary>
        /// Reloads the data from the database and updates all properties of this instance.
        /// </summary>
        /// <returns>true if reload successful, false otherwise.</returns>
        public override bool Refresh()
        {
            // False when no row has this SeqNum or an exception was logged. In both cases the
            // instance keeps its current values.
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = (SqlDataReader)cmd.ExecuteReader())
                    {
                        // Init replaces all properties and snapshots, so unsaved edits to Key or
                        // Value are lost.
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }
        #endregion

        #region ------ GET ------

        /// <summary>
        /// Queries the database returning an instance of <see cref="Zenlavo.Model.Common.Web_Login_Settings"/> if found.
        /// </summary>
        /// <param name="SeqNum">The primary key field used in the query.</param>
        /// <returns>A Zenlavo.Model.Common.Web_Login_Settings instance if primary key found, null otherwise.</returns>
        public static Web_Login_Settings Get(int SeqNum)
        {
            // Null is returned both for a missing key and after a logged exception.
            Web_Login_Settings result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = (SqlDataReader)cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Web_Login_Settings(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Column order here fixes the ordinals Init reads, and the trailing space lets callers
        /// append WHERE. WITH(NOLOCK) is a SQL Server hint that reads without shared locks and can
        /// return uncommitted rows.
        /// </summary>
        static internal string BASE_QUERY = "SELECT [Web_Login_Settings].[SeqNum],[Web_Login_Settings].[Web_Login],[Web_Login_Settings].[Key],[Web_Login_Settings].[Value],[Web_Login_Settings].[InsertedBy],[Web_Login_Settings].[InsertedDateTime],[Web_Login_Settings].[LastChangedBy],[Web_Login_Settings].[LastChangedDateTime] "
           + "FROM [dbo].[Web_Login_Settings] WITH(NOLOCK) ";

        public static List<Web_Login_Settings> Get(List<int> SeqNum)
        {
            List<Web_Login_Settings> result = new List<Web_Login_Settings>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The text ends in "WHERE ", so SqlHelper.AddSqlInClause must append the
                    // [SeqNum] condition with parameters built from the "@Param" prefix. No ORDER
                    // BY is added, so rows arrive in server order rather than list order.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = (SqlDataReader)cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Web_Login_Settings(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any rows already collected are dropped on error, so failure and no match both
                // return an empty list.
                result = new List<Web_Login_Settings>();
            }
            return result;
        }
        #endregion
        #endregion

        #region ------ SAVE ------

        /// <summary>
        /// Will execute an INSERT or UPDATE statement as appropriate. The SeqNum property will
        /// be assigned a value if appropriate.
        /// </summary>
        /// <returns>
        /// The results of the save operation.
        /// </returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // result is created inside each branch. It is null only if an exception came first,
            // and the catch block handles that case.
            OperationResponseList result = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // --- UPDATE ---
                    if (ExistsInDatabase)
                    {
                        // Validate
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave sees result before validation. When skipValidation is true no
                        // validator runs, and IsError below reflects only what PreSave left there.
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If result is in error, no SQL is sent and PostSave is skipped.
                        if (!result.IsError)
                        {
                            // first places the commas and hasField notes whether anything changed.
                            // For example, if Key was loaded as "a" and Value as "b", setting
                            // Value to "c" gives "SET [Value]=@Value WHERE [SeqNum]=@SeqNum AND
                            // ..." with Web_Login and Key left out.
                            bool first = true;
                            bool hasField = false;
                            cmd.CommandText = "UPDATE [dbo].[Web_Login_Settings] SET ";
                            if (Web_Login != _Web_Login)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Web_Login]=@Web_Login";
                                SqlHelper.AddWithValue(cmd, "@Web_Login", Web_Login);
                                hasField = true;
                                first = false;
                            }
                            // C# string != compares contents, so assigning an equal string is not
                            // a change, while null versus "" is.
                            if (Key != _Key)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Key]=@Key";
                                // Key passes through AbstractBaseModel.EvalSqlString and is bound
                                // as VarChar sized KEY_SIZE, not through the plain AddWithValue
                                // used for integers.
                                SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, KEY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Key));
                                hasField = true;
                                first = false;
                            }
                            if (Value != _Value)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Value]=@Value";
                                SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, VALUE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Value));
                                hasField = true;
                                first = false;
                            }
                            // The WHERE is appended even when no column changed. That text is then
                            // never sent.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row matches only if its LastChangedDateTime still equals this
                            // instance's value, or is still NULL when the instance holds null. A
                            // change to that column in the database since the load makes the
                            // UPDATE match no row.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // Only hit the database if there is an update
                            if (hasField)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // The helper's SqlResponse is recorded under "Save". A successful
                                // update triggers Refresh, so the snapshots and
                                // LastChangedDateTime match the database for the next Save.
                                result.AddResult("Save", sr);
                                // Force a Refresh() of this instance if the update was successful
                                if (!sr.IsError)
                                {
                                    // The return value is ignored. If Refresh fails, the snapshots
                                    // keep the old Key and Value and the same columns are sent
                                    // again next time.
                                    Refresh();
                                }
                            }
                            // This runs after both an executed UPDATE and a skipped one.
                            PostSave(result, skipValidation);
                        }
                    }
                    // --- INSERT ---
                    else
                    {
                        // Validate
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!result.IsError)
                        {
                            // Only Web_Login, Key and Value are inserted. SeqNum comes back as the
                            // identity value, and the audit columns are read back by the Refresh
                            // below with whatever the row holds.
                            cmd.CommandText = "INSERT INTO [dbo].[Web_Login_Settings] "
                                + "([Web_Login]"
                                + ",[Key]"
                                + ",[Value]"
                                + ") VALUES ("
                                + "@Web_Login,"
                                + "@Key,"
                                + "@Value"
                                + ")";
                            SqlHelper.AddWithValue(cmd, "@Web_Login", Web_Login);
                            // Key and Value are bound the same way as in the UPDATE branch:
                            // EvalSqlString, then VarChar sized KEY_SIZE or VALUE_SIZE.
                            SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, KEY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Key));
                            SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, VALUE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Value));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Only the property gets the new identity here. _SeqNum is filled
                                // by Init inside Refresh, so if Refresh fails the snapshot stays 0
                                // and ResetFromCached would clear the key.
                                SeqNum = sr.Identity;
                                // Force a Refresh() of this instance
                                Refresh();
                            }
                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happened before result was assigned, a list is created here
                // to carry it.
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ex);
            }
            return result;
        }
        #endregion

        #region ------ RESET FROM CACHE ------

        /// <summary>
        /// Resets the instance properties the values when last initialized.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every snapshot back, SeqNum included, undoing Merge and direct edits since
            // the last constructor, Init or successful Delete.
            this.SeqNum = _SeqNum;
            this.Web_Login = _Web_Login;
            this.Key = _Key;
            this.Value = _Value;
            this.InsertedBy = _InsertedBy;
            this.InsertedDateTime = _InsertedDateTime;
            this.LastChangedBy = _LastChangedBy;
            this.LastChangedDateTime = _LastChangedDateTime;
        }
        #endregion

        #region ------ DELETE ------

        /// <summary>
        /// Executes a DELETE statement.
        /// </summary>
        /// <returns>The results of the delete operation.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // result exists from the start, so the catch block never needs to create one. There is
            // no PreSave here, and the DELETE keys on SeqNum alone without the LastChangedDateTime
            // check.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!result.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Web_Login_Settings] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", sr);
                        // PostDelete is called with the outcome whether or not the DELETE reported
                        // an error.
                        PostDelete(result);
                        if (!sr.IsError)
                        {
                            // On success the key and audit fields are cleared in property and
                            // snapshot, so ExistsInDatabase becomes false. Web_Login, Key and
                            // Value are kept, so a following Save inserts them as a new row with a
                            // new SeqNum.
                            SeqNum = _SeqNum = 0;
                            this.InsertedBy = _InsertedBy = "";
                            this.InsertedDateTime = _InsertedDateTime = default(DateTime?);
                            this.LastChangedBy = _LastChangedBy = "";
                            this.LastChangedDateTime = _LastChangedDateTime = default(DateTime?);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The exception is appended under "Delete" next to any validation outcome already
                // in result.
                result.AddResult("Delete", ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Convenience method for debugging purposes.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Gives the table name only, without SeqNum, Key or Value.
            return "Web_Login_Settings";
        }

        public override bool Equals(object obj)
        {
            // Compares SeqNum alone. All unsaved instances are equal to one another, and two
            // loaded copies of one row are equal even when their Key or Value differ.
            return (obj != null) && (obj is Web_Login_Settings) && (((Web_Login_Settings)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // This matches Equals. Saving a new instance or deleting one changes its hash, so a
            // hash-based collection holding it before that change files it under the old hash.
            return this.SeqNum.GetHashCode();
        }

    }
}
