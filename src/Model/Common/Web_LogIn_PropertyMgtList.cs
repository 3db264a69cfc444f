/*
 * Maps one row of dbo.Web_LogIn_PropertyMgtList, which pairs a WebLoginSeqNum with a CustSeqNum
 * and carries audit columns, to an object that loads, saves and deletes that row through DbLogon
 * commands and SqlHelper. Rows come in through the static Get overloads or Refresh, which all read
 * BASE_QUERY's columns by position in Init. Init sets each public property and its private
 * snapshot field together. Save inserts when SeqNum is zero. Otherwise it updates only the columns
 * whose property differs from its snapshot, guarded by the LastChangedDateTime the instance holds,
 * and then reloads the row. The database methods catch exceptions, log them and report them
 * through null, false, an empty list or the returned OperationResponseList.
 */
using System;
using System.Collections.Generic;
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
    /// Summary description for Web_LogIn_PropertyMgtList.		
    /// </summary>
    public class Web_LogIn_PropertyMgtList : AbstractModel
    {

        // ------ METHODS ------

        public Web_LogIn_PropertyMgtList()
        {
            // A new instance starts with SeqNum 0, which ExistsInDatabase reads as not yet saved.
            // Text columns start as empty strings rather than null, and dates start as null. Each
            // property and its snapshot get the same default, so ResetFromCached returns here
            // until something loads a row.
            this.SeqNum = _SeqNum = 0;
            this.WebLoginSeqNum = _WebLoginSeqNum = 0;
            this.CustSeqNum = _CustSeqNum = 0;
            this.InsertedBy = _InsertedBy = "";
            this.InsertedDateTime = _InsertedDateTime = default(DateTime?);
            this.LastChangedBy = _LastChangedBy = "";
            this.LastChangedDateTime = _LastChangedDateTime = default(DateTime?);


            // Only this constructor passes true to AddOnInit. The reader constructor chains here
            // and then calls it again with false, and the copy constructor does the same when its
            // source is not null.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="web_login_propertymgtlist"></param>
        public Web_LogIn_PropertyMgtList(Web_LogIn_PropertyMgtList web_login_propertymgtlist, bool clearPrimaryKey = true) : this()
        {
            // With a null source the defaults from this() stay in place and AddOnInit(false) is
            // not called.
            if (web_login_propertymgtlist != null)
            {
                // With the default clearPrimaryKey of true the copy keeps SeqNum 0, so Save
                // inserts it as a new row. Passing false gives a second handle on the same row,
                // which Equals treats as equal to the source.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _SeqNum = web_login_propertymgtlist.SeqNum;
                }
                // The source's current property values go into both the properties and the
                // snapshots. Unsaved edits on the source therefore become the copy's baseline and
                // are not pending changes on the copy.
                this.WebLoginSeqNum = _WebLoginSeqNum = web_login_propertymgtlist.WebLoginSeqNum;
                this.CustSeqNum = _CustSeqNum = web_login_propertymgtlist.CustSeqNum;
                this.InsertedBy = _InsertedBy = web_login_propertymgtlist.InsertedBy;
                this.InsertedDateTime = _InsertedDateTime = web_login_propertymgtlist.InsertedDateTime;
                this.LastChangedBy = _LastChangedBy = web_login_propertymgtlist.LastChangedBy;
                this.LastChangedDateTime = _LastChangedDateTime = web_login_propertymgtlist.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The Get overloads use this for each row they read, so the reader must already be
        /// positioned on a row.
        /// </summary>
        internal Web_LogIn_PropertyMgtList(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Columns are read by ordinal, so positions 0 to 6 must match the order of
            // BASE_QUERY's SELECT list. Setting both property and snapshot here is what clears
            // pending changes after a Refresh.
            this.SeqNum = _SeqNum = rs.GetInt32(0);
            this.WebLoginSeqNum = _WebLoginSeqNum = rs.GetInt32(1);
            this.CustSeqNum = _CustSeqNum = rs.GetInt32(2);
            // GetInt32 and GetString throw on a database NULL, so these columns must hold values.
            // The text goes through Utilities.EvalStringIgnoreTab, and the dates go through
            // SqlHelper.GetNullableDate into nullable fields.
            this.InsertedBy = _InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.InsertedDateTime = _InsertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            this.LastChangedBy = _LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.LastChangedDateTime = _LastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merges the given web_login_propertymgtlist into the current instance.
        /// Typically, the SeqNum properties are identical in both instances. I.e. operating against 
        /// 2 instances of the same data.
        /// </summary>
        /// <param name="web_login_propertymgtlist"></param>
        public void Merge(Web_LogIn_PropertyMgtList web_login_propertymgtlist)
        {
            // Only the properties change, not the snapshots, so each merged value that differs
            // from what was loaded counts as a change at the next Save. SeqNum is not copied, so
            // the instance keeps pointing at its own row.
            if (web_login_propertymgtlist != null)
            {
                this.WebLoginSeqNum = web_login_propertymgtlist.WebLoginSeqNum;
                this.CustSeqNum = web_login_propertymgtlist.CustSeqNum;
                this.InsertedBy = web_login_propertymgtlist.InsertedBy;
                this.InsertedDateTime = web_login_propertymgtlist.InsertedDateTime;
                this.LastChangedBy = web_login_propertymgtlist.LastChangedBy;
                // Merging LastChangedDateTime also changes the value Save's UPDATE checks against,
                // because the WHERE clause uses this property rather than its snapshot.
                this.LastChangedDateTime = web_login_propertymgtlist.LastChangedDateTime;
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
        /// Column name [WebLoginSeqNum].
        /// </summary>
        public static readonly string CN_WebLoginSeqNum = "WebLoginSeqNum";
        /// <summary>
        /// Column name [CustSeqNum].
        /// </summary>
        public static readonly string CN_CustSeqNum = "CustSeqNum";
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

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region ------ TABLE ------

        /// <summary>
        /// Table name [Web_LogIn_PropertyMgtList].
        /// </summary>
        public static readonly string TABLE = "Web_LogIn_PropertyMgtList";
        #endregion

        #region ------ FIELDS ------

        /// <summary>
        /// Each private field is a snapshot of its property as last set by a constructor, Init or a
        /// successful Delete. Save's UPDATE compares properties with these snapshots to find
        /// changed columns, and ResetFromCached copies them back. Merge and outside setters touch
        /// only the properties.
        /// </summary>
        private int _SeqNum;
        /// <summary>
        /// SeqNum and the audit properties have internal setters. WebLoginSeqNum and CustSeqNum are
        /// settable from anywhere, and they are also the only columns Save writes.
        /// </summary>
        public int SeqNum { get; internal set; }
        private int _WebLoginSeqNum;
        public int WebLoginSeqNum { get; set; }
        private int _CustSeqNum;
        public int CustSeqNum { get; set; }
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
                // Zero marks a row that was never inserted or has since been deleted. Any other
                // value is taken as an existing key without asking the database.
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                // Save chooses the INSERT branch from the same test, the inverse of
                // ExistsInDatabase.
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns the key as text, for example "42". An unsaved instance gives "0".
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
        /// A per-class NLog logger named after the full type name, used by every catch block in
        /// this class.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(Web_LogIn_PropertyMgtList).FullName);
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
            // Stays false when no row has this SeqNum, so SeqNum 0 or a deleted row leaves the
            // instance untouched. Exceptions are logged and also give false.
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = (SqlDataReader)cmd.ExecuteReader())
                    {
                        // A primary-key match yields at most one row. Init overwrites every
                        // property and snapshot, which discards any unsaved edits.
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
        /// Queries the database returning an instance of <see cref="Zenlavo.Model.Common.Web_LogIn_PropertyMgtList"/> if found.
        /// </summary>
        /// <param name="SeqNum">The primary key field used in the query.</param>
        /// <returns>A Zenlavo.Model.Common.Web_LogIn_PropertyMgtList instance if primary key found, null otherwise.</returns>
        public static Web_LogIn_PropertyMgtList Get(int SeqNum)
        {
            // Null covers both a missing key and a logged exception, so the return value alone
            // cannot tell them apart.
            Web_LogIn_PropertyMgtList result = null;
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
                            result = new Web_LogIn_PropertyMgtList(rs);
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
        /// This column order defines the ordinals Init reads. The trailing space lets callers
        /// append WHERE directly. WITH(NOLOCK) is a SQL Server hint that reads without shared
        /// locks, so it can return rows from uncommitted transactions.
        /// </summary>
        static internal string BASE_QUERY = "SELECT [Web_LogIn_PropertyMgtList].[SeqNum],[Web_LogIn_PropertyMgtList].[WebLoginSeqNum],[Web_LogIn_PropertyMgtList].[CustSeqNum],[Web_LogIn_PropertyMgtList].[InsertedBy],[Web_LogIn_PropertyMgtList].[InsertedDateTime],[Web_LogIn_PropertyMgtList].[LastChangedBy],[Web_LogIn_PropertyMgtList].[LastChangedDateTime] "
           + "FROM [dbo].[Web_LogIn_PropertyMgtList] WITH(NOLOCK) ";

        public static List<Web_LogIn_PropertyMgtList> Get(List<int> SeqNum)
        {
            List<Web_LogIn_PropertyMgtList> result = new List<Web_LogIn_PropertyMgtList>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The text ends in "WHERE ", so SqlHelper.AddSqlInClause must supply the
                    // [SeqNum] condition and its parameters built from the "@Param" prefix.
                    // Without an ORDER BY, rows come back in server order rather than list order.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = (SqlDataReader)cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Web_LogIn_PropertyMgtList(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error any rows already read are dropped and an empty list is returned, the
                // same as when nothing matched.
                result = new List<Web_LogIn_PropertyMgtList>();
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
            // result stays null until a branch builds it, which is why the catch block may have to
            // create one.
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
                        // PreSave receives result before validation. With skipValidation no
                        // validator is created, so the IsError check below depends only on what
                        // PreSave left in result.
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If result is in error, no SQL runs and PostSave is not called.
                        if (!result.IsError)
                        {
                            // first places the commas and hasField records whether any column
                            // changed. For example, if CustSeqNum was loaded as 9 and set to 12,
                            // the text becomes "SET [CustSeqNum]=@CustSeqNum WHERE
                            // [SeqNum]=@SeqNum AND ..." with that single column.
                            bool first = true;
                            bool hasField = false;
                            cmd.CommandText = "UPDATE [dbo].[Web_LogIn_PropertyMgtList] SET ";
                            // The comparison is with the snapshot, not the database, so a value
                            // set back to its loaded number counts as unchanged.
                            if (WebLoginSeqNum != _WebLoginSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WebLoginSeqNum]=@WebLoginSeqNum";
                                SqlHelper.AddWithValue(cmd, "@WebLoginSeqNum", WebLoginSeqNum);
                                hasField = true;
                                first = false;
                            }
                            if (CustSeqNum != _CustSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
                                hasField = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when no column changed. That
                            // incomplete text is then never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row matches only while its LastChangedDateTime still equals the
                            // value this instance holds, or is still NULL when the instance holds
                            // null. If that column changed in the database since the load, the
                            // UPDATE matches no row.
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
                                // update is followed by Refresh, so the snapshots, audit columns
                                // and LastChangedDateTime match the database for the next check.
                                result.AddResult("Save", sr);
                                // Force a Refresh() of this instance if the update was successful
                                if (!sr.IsError)
                                {
                                    // Refresh's result is ignored. If it fails, the snapshots keep
                                    // the pre-update values and the same columns are sent again on
                                    // the next Save.
                                    Refresh();
                                }
                            }
                            // This runs whether or not an UPDATE was sent, including when nothing
                            // changed.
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
                            // Only WebLoginSeqNum and CustSeqNum are sent. SeqNum comes back as
                            // the identity value, and the audit columns are read back by the
                            // Refresh below with whatever the row holds.
                            cmd.CommandText = "INSERT INTO [dbo].[Web_LogIn_PropertyMgtList] "
                                + "([WebLoginSeqNum]"
                                + ",[CustSeqNum]"
                                + ") VALUES ("
                                + "@WebLoginSeqNum,"
                                + "@CustSeqNum"
                                + ")";
                            SqlHelper.AddWithValue(cmd, "@WebLoginSeqNum", WebLoginSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Only the property is set here. _SeqNum is filled when Refresh
                                // calls Init, so if Refresh fails the snapshot stays 0 and
                                // ResetFromCached would make the instance look unsaved again.
                                SeqNum = sr.Identity;
                                // Force a Refresh() of this instance
                                Refresh();
                            }
                            // This runs after the insert whether or not the helper reported an
                            // error.
                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception came before the OperationResponseList was created, one is
                // created here to carry it.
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
            // Restores every property, SeqNum included, from its snapshot. This undoes Merge and
            // direct edits since the last constructor, Init or successful Delete.
            this.SeqNum = _SeqNum;
            this.WebLoginSeqNum = _WebLoginSeqNum;
            this.CustSeqNum = _CustSeqNum;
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
            // Unlike Save, Delete builds result up front and calls no PreSave. The statement keys
            // only on SeqNum and has no LastChangedDateTime check.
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
                        cmd.CommandText = "DELETE FROM [dbo].[Web_LogIn_PropertyMgtList] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", sr);
                        // PostDelete gets the outcome whether or not the DELETE reported an error.
                        PostDelete(result);
                        if (!sr.IsError)
                        {
                            // After a successful delete, the key and audit fields are cleared in
                            // both property and snapshot, so ExistsInDatabase becomes false.
                            // WebLoginSeqNum and CustSeqNum are kept, so a later Save inserts a
                            // new row with the same values and a new SeqNum.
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
                // Exceptions are appended under "Delete" to the same result, after any validation
                // outcome already recorded.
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
            // Returns the table name only, not SeqNum or any column value.
            return "Web_LogIn_PropertyMgtList";
        }

        public override bool Equals(object obj)
        {
            // Equality is by SeqNum alone. Every unsaved instance (SeqNum 0) equals every other,
            // and two instances loaded from one row are equal even when their edits differ.
            return (obj != null) && (obj is Web_LogIn_PropertyMgtList) && (((Web_LogIn_PropertyMgtList)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // This matches Equals. The hash changes when an insert assigns SeqNum or a delete
            // clears it, so an instance stored in a hash-based collection before either change
            // stays filed under its old hash.
            return this.SeqNum.GetHashCode();
        }

    }
}
