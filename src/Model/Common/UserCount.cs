/*
 * Maps one row of dbo.UserCount to an object keyed by UserNo. It uses editable properties backed
 * by cached fields that hold the values as last read or written. Save updates only UserName and
 * ProcessCount when they differ from the cache, guarded by the loaded LastChangedDateTime;
 * otherwise it inserts a new row. On insert, UserNo is chosen here: inside a transaction begun on
 * the command, GetNextIdentity reads the highest stored number plus one, and that value is
 * inserted and then used by Refresh to reload the row. Refresh and the static Get overloads build
 * instances from BASE_QUERY rows read by ordinal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This object represents the properties and methods of a UserCount.
	/// </summary>
	public class UserCount : AbstractModel
	{
        private static readonly Logger LOG = LogManager.GetLogger(typeof(UserCount).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "UserCount";

        /// <summary>
        /// Column names as they appear in BASE_QUERY and in the SQL that Save builds.
        /// </summary>
        public static readonly string CN_UserNo = "UserNo";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_ProcessCount = "ProcessCount";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int USERNAME_SIZE = 41;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#region Fields

        /// <summary>
        /// Cached values as last loaded or saved. Save compares UserName and ProcessCount against
        /// them to find changed columns, and ResetFromCached restores every property from them.
        /// </summary>
        private int _userNo;
        private string _userName;
        private bool _processCount;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

		#endregion Fields

		#region Construction and Destruction

        /// <summary>
        /// Starts every instance as unsaved, with UserNo 0, which ExistsInDatabase reads as no
        /// stored row, an empty name and ProcessCount false.
        /// </summary>
        public UserCount()
        {
            UserNo = _userNo = 0;
            UserName = _userName = "";
            ProcessCount = _processCount = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies all values from another instance into both copies. UserNo is copied only when
        /// clearPrimaryKey is false; otherwise it stays 0, so saving the copy inserts a new row
        /// with a freshly drawn number. A null source leaves the defaults.
        /// </summary>
        public UserCount(UserCount usercount, bool clearPrimaryKey = true)
            : this()
        {
            if (usercount != null)
            {
                if (!clearPrimaryKey)
                {
                    UserNo = _userNo = usercount.UserNo;
                }
                UserName = _userName = usercount.UserName;
                ProcessCount = _processCount = usercount.ProcessCount;
                InsertedBy = _insertedBy = usercount.InsertedBy;
                InsertedDateTime = _insertedDateTime = usercount.InsertedDateTime;
                LastChangedBy = _lastChangedBy = usercount.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = usercount.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row; the caller must already have called
        /// Read and got true.
        /// </summary>
        internal UserCount(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so the order must match BASE_QUERY: UserNo 0, UserName 1, ProcessCount
        /// 2, InsertedBy 3, InsertedDateTime 4, LastChangedBy 5, LastChangedDateTime 6. Setting
        /// both copies leaves no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            UserNo = _userNo = rs.GetInt32(0);
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // ProcessCount is read from the column as a byte and turned into a bool by
            // ConvertType, which is given false as its default.
            ProcessCount = _processCount = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Copies every value except UserNo onto the properties and leaves the cached fields as
        /// they are. A following Save therefore writes UserName and ProcessCount where they differ
        /// from what was loaded.
        /// </summary>
        public void Merge(UserCount usercount)
        {
            if (usercount != null)
            {
                UserName = usercount.UserName;
                ProcessCount = usercount.ProcessCount;
                InsertedBy = usercount.InsertedBy;
                InsertedDateTime = usercount.InsertedDateTime;
                LastChangedBy = usercount.LastChangedBy;
                LastChangedDateTime = usercount.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #endregion Construction and Destruction

        #region Properties

        public int UserNo { get; internal set; }

        public string UserName { get; set; }

        public bool ProcessCount { get; set; }

        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Properties

        #region AbstractModel

        /// <summary>
        /// UserNo 0 means the row has not been stored yet; a stored row always gets its number from
        /// GetNextIdentity during Save.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return UserNo != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return UserNo.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// A validation error stops the write, and PostSave is skipped as well, because it sits
        /// inside the same IsError check as the SQL.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)  // Update ***************
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!responses.IsError)
                        {
                            // firstField decides whether a comma is needed before the next column,
                            // and updateRequired records whether any column changed. For example,
                            // toggling only ProcessCount gives UPDATE [dbo].[UserCount] SET
                            // [ProcessCount]=@ProcessCount WHERE [UserNo]=@UserNo AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            bool firstField = true;
                            bool updateRequired = false;
                            cmd.CommandText = "UPDATE [dbo].[UserCount] SET ";
                            if (UserName != _userName)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[UserName]=@UserName";
                                cmd.AddWithValue("@UserName", SqlDbType.VarChar, 41, EvalSqlString(false, true, UserName));
                                updateRequired = true;
                                firstField = false;
                            }
                            if (ProcessCount != _processCount)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[ProcessCount]=@ProcessCount";
                                cmd.AddWithValue("@ProcessCount", ProcessCount);
                                updateRequired = true;
                                firstField = false;
                            }
                            cmd.CommandText += " WHERE [UserNo]=@UserNo ";
                            cmd.AddWithValue("@UserNo", UserNo);
                            // Requiring the loaded LastChangedDateTime makes the update match no
                            // row if the row changed after this object read it. A null value needs
                            // IS NULL, because = never matches NULL in SQL.
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With neither column changed, the command with its empty SET list is
                            // never executed, and the save still goes on to PostSave.
                            if (updateRequired)
                            {
                                SqlResponse response = cmd.ExecuteUpdateWithErrorReporting(1);
                                responses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Re-reading resets the cached fields, so an unchanged second
                                    // Save sends nothing. It also takes the LastChangedDateTime
                                    // the row now holds for the next concurrency check.
                                    this.Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    else // Insert *********************
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError)
                        {
                            // UserNo is in the column list because the key is drawn by
                            // GetNextIdentity below instead of coming back from the insert. The
                            // audit columns are left to the table.
                            cmd.CommandText = "INSERT INTO [dbo].[UserCount] ([UserNo],[UserName],[ProcessCount]) VALUES (@UserNo,@UserName,@ProcessCount)";
                            // The number is fetched immediately before the insert and written to
                            // the property, because the Refresh after a successful insert looks
                            // the row up by UserNo. It is read and inserted in one transaction, so
                            // a second insert waits and reads the next number.
                            Database.DbLogon.BeginTransation(cmd);
                            UserNo = (int)GetNextIdentity();
                            cmd.AddWithValue("@UserNo", UserNo);
                            cmd.AddWithValue("@UserName", SqlDbType.VarChar, 41, EvalSqlString(false, true, UserName));
                            cmd.AddWithValue("@ProcessCount", ProcessCount);
                            // The plain insert call is used here, since the key is already known
                            // and no generated number has to be read back.
                            SqlResponse response = cmd.ExecuteInsertWithErrorReporting();
                            // The commit comes before the response is examined, so it runs whether
                            // or not the insert reported an error.
                            Database.DbLogon.Commit(cmd);
                            responses.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                this.Refresh();
                            }
                            else
                            {
                                // A failed insert puts UserNo back to 0, so the object still
                                // counts as unsaved. The next Save then draws a new number instead
                                // of trying to update a row that was never written.
                                UserNo = 0;
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // responses is still null only when the exception came before either branch
                // created it, such as while getting the command. A list is then made for the
                // operation the current state implies, so the caller gets a result in this case
                // too.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
            }

            return responses;
        }

        /// <summary>
        /// Returns false when no row has this UserNo (for example UserNo 0 or a deleted row) or on
        /// any error, and the object then keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshedOk = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [UserNo]=@UserNo";
                    cmd.AddWithValue("@UserNo", UserNo);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshedOk = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshedOk = false;
            }

            return refreshedOk;
        }

        #endregion AbstractModel

        #region Subclass Methods

        /// <summary>
        /// Returns null both when no row matches and when the query fails; the failure is only
        /// logged.
        /// </summary>
        public static UserCount Get(int UserNo)
        {
            UserCount model = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [UserNo]=@UserNo";
                    cmd.AddWithValue("@UserNo", UserNo);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) model = new UserCount(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                model = null;
            }

            return model;
        }

        /// <summary>
        /// The numbers are handed to AddSqlInClause against [UserNo] after the trailing WHERE. Any
        /// failure returns an empty list, which looks the same as no matches.
        /// </summary>
        public static List<UserCount> Get(List<int> UserNo)
        {
            List<UserCount> list = new List<UserCount>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[UserNo]", UserNo, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read()) list.Add(new UserCount(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                list = new List<UserCount>();
            }
            return list;
        }
        /// <summary>
        /// Discards unsaved edits by copying the cached fields back, UserNo included.
        /// </summary>
        public void ResetFromCached()
        {
            UserNo = _userNo;
            UserName = _userName;
            ProcessCount = _processCount;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// On success the key and audit values are cleared in both copies. ExistsInDatabase then
        /// turns false, so a later Save inserts again under a newly drawn UserNo with the kept name
        /// and flag. PostDelete runs whether or not the delete reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[UserCount] WHERE [UserNo]=@UserNo";
                        cmd.AddWithValue("@UserNo", UserNo);
                        SqlResponse response = cmd.ExecuteDeleteWithErrorReporting();
                        responses.AddResult("Delete", response);
                        PostDelete(responses);
                        if (!response.IsError)
                        {
                            UserNo = _userNo = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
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

        public override string ToString()
        {
            return "UserCount";
        }

        /// <summary>
        /// Identity is UserNo alone, so two instances of the same row are equal whatever their
        /// other values, and two unsaved instances (both 0) are equal too. GetHashCode uses the
        /// same value to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is UserCount && ((UserCount)obj).UserNo == this.UserNo;
        }

        public override int GetHashCode()
        {
            return UserNo.GetHashCode();
        }

        #endregion Subclass Methods

        #region Base Query

        /// <summary>
        /// The column order here fixes the ordinals that Init reads. The trailing space lets
        /// callers append WHERE directly. NOLOCK reads without waiting on locks, so rows that
        /// another transaction has not yet committed can be returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [UserCount].[UserNo],[UserCount].[UserName],[UserCount].[ProcessCount],[UserCount].[InsertedBy],[UserCount].[InsertedDateTime],[UserCount].[LastChangedBy],[UserCount].[LastChangedDateTime] FROM [dbo].[UserCount] WITH(NOLOCK) ";
        #endregion Base Query

        #region Custom Properties/Methods

        /// <summary>
        /// The next number is one more than the current highest UserNo. For example, with 1, 2 and
        /// 7 stored, it returns 8. On an empty table MAX is NULL, so the query yields NULL rather
        /// than a number. The locks are held to the end of Save's transaction, so no other insert
        /// reads the same maximum.
        /// </summary>
        protected override object GetNextIdentity()
        {
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {

                cmd.CommandText = "SELECT MAX([UserNo]) + 1 FROM [dbo].[UserCount] WITH(UPDLOCK, HOLDLOCK)"; ;
                return SqlHelper.ExecuteScalar<int>(cmd, 1);

            }
        }
        #endregion Custom Properties/Methods

    }
}
