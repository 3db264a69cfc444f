/*
 * Maps rows of the dbo.SlmnAuth table to objects and loads, saves, refreshes and deletes them
 * through SqlCommand objects from DbLogon. Each column is held twice: in a public property that
 * callers edit, and in a private field holding the last value loaded or set by a constructor. Save
 * compares the two copies to build an UPDATE of only the changed columns, and ResetFromCached
 * copies the fields back over the properties. A SeqNum of zero makes Save insert instead of
 * update, and after a successful write Refresh reloads the row so both copies match again.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    public class SlmnAuth : AbstractModel
    {
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete catch every exception, log it here and
		/// return a result instead of throwing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SlmnAuth).FullName);

		/// <summary>
		/// These fields are the snapshot Save compares against; only Init, the constructors and
		/// Delete write them, so edits made through properties count as pending until a save and
		/// refresh.
		/// </summary>
		private string _salesman;
		private string _authorization;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		/// <summary>
		/// Zero means no stored row, which ExistsInDatabase and IsInsert rely on.
		/// </summary>
		private int _seqNum;

        #region Constructors

        public SlmnAuth() : base()
        {
			// Setting both the field and the property to the same value means a new object has no
			// pending changes and, with SeqNum 0, saves as an insert.
			_salesman = Salesman = "";
			_authorization = Authorization = "";
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			_seqNum = SeqNum = 0;
            AddOnInit(true);
        }
        
        /// <param name="clearPrimaryKey">If true the primary key will be set to default (inferring a Save() will perform an insert...
        /// otherwise the primary key will be preserved (inferring the Save() will  perform an update)</param>
        public SlmnAuth(SlmnAuth slmnauth, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the blank object built by this().
            if (slmnauth != null)
            {
            	// The source's current property values, not its cached fields, become the snapshot
            	// here, so the copy starts with no pending changes.
            	Salesman = _salesman = slmnauth.Salesman;
            	Authorization = _authorization = slmnauth.Authorization;
            	InsertedBy = _insertedBy = slmnauth.InsertedBy;
            	InsertedDateTime = _insertedDateTime = slmnauth.InsertedDateTime;
            	LastChangedBy = _lastChangedBy = slmnauth.LastChangedBy;
            	LastChangedDateTime = _lastChangedDateTime = slmnauth.LastChangedDateTime;
                // With the default clearPrimaryKey of true, SeqNum stays 0 and the next Save
                // inserts a new row rather than updating the source's row.
                if (!clearPrimaryKey)
                {
					SeqNum = _seqNum = slmnauth.SeqNum;
				}
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Reads the reader's current row, so Read() must already have returned true.
        /// </summary>
        internal SlmnAuth(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Reads columns by position 0 to 6, which must stay in the same order as the SELECT list
        /// in BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
			Salesman = _salesman = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			Authorization = _authorization = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(3);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(5);
			// Setting SeqNum here is what lets Refresh and later updates target this row.
			SeqNum = _seqNum = rs.GetInt32(6);
		}

        /// <summary>
        /// This method will NOT modify SeqNum
        /// </summary>
        public void Merge(SlmnAuth slmnauth)
        {
            // Only the properties change, so the merged values show up as differences from the
            // cached fields and are written by the next Save; SeqNum and the fields stay as they
            // were.
            if (slmnauth != null)
            {
            	Salesman = slmnauth.Salesman;
            	Authorization = slmnauth.Authorization;
            	InsertedBy = slmnauth.InsertedBy;
            	InsertedDateTime = slmnauth.InsertedDateTime;
            	LastChangedBy = slmnauth.LastChangedBy;
            	LastChangedDateTime = slmnauth.LastChangedDateTime;
            }
            // Runs even when the source is null.
            AddOnInit(false);
        }

        #endregion


        #region Properties

		/// <summary>
		/// Salesman and Authorization are the only columns Save writes; the audit columns below
		/// have internal setters and get their values from the database through Refresh.
		/// </summary>
		public string Salesman
		{
			get;
			set;
		}

		public string Authorization
		{
			get;
			set;
		}

		public string InsertedBy
		{
			get;
			internal set;
		}

		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public string LastChangedBy
		{
			get;
			internal set;
		}

		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		public int SeqNum
		{
			get;
			internal set;
		}

        /// <summary>
        /// A SeqNum of 0 is never read back from a stored row here, because Save sets it from the
        /// insert identity and Delete resets it to 0.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// Gives "0" for an object that hasn't been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
				return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion


        #region Save/Refresh/Delete/Cache/Equals methods

        /// <summary>
        /// Always returns a list: from the update or insert branch, or one created in the catch
        /// block.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try { 
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is validated.
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A validation error skips the SQL, PostSave and Refresh.
                        if (!orl.IsError) {
                            // first decides whether a comma goes before the next assignment; if
                            // both columns changed the text becomes "UPDATE [dbo].[SlmnAuth] SET
                            // [Salesman]=@Salesman,[Authorization]=@Authorization WHERE ...".
                            bool first = true;
                            bool thingsToChange = false;
                            command.CommandText = "UPDATE [dbo].[SlmnAuth] SET ";
                            if (Salesman != _salesman)
                            {
                                command.CommandText += (first ? "" : ",") + "[Salesman]=@Salesman";
                                // Parameters are VarChar sized from SALESMAN_SIZE (25) and
                                // AUTHORIZATION_SIZE (10).
                                SqlHelper.AddWithValue(command, "@Salesman", System.Data.SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false, true, Salesman));
                                thingsToChange = true;
                                first = false;
                            }
                            if (Authorization != _authorization)
                            {
                                command.CommandText += (first ? "" : ",") + "[Authorization]=@Authorization";
                                SqlHelper.AddWithValue(command, "@Authorization", System.Data.SqlDbType.VarChar, AUTHORIZATION_SIZE, EvalSqlString(false, true, Authorization));
                                thingsToChange = true;
                                first = false;
                            }
                            // The WHERE clause is built even when nothing changed, but then the
                            // command is never run.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // Matching LastChangedDateTime against the value last read means the
                            // UPDATE matches no row if the stored row's timestamp has changed
                            // since then; a null timestamp needs IS NULL because "= NULL" never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            if (thingsToChange)
                            {
                                // 1 is passed to the helper as the expected number of affected
                                // rows.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                orl.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading takes in whatever the row now holds, including its
                                    // timestamp, so the next update's WHERE compares against
                                    // current data.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not anything was changed or the update
                            // succeeded.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError) {
							// Only Salesman and Authorization are sent; the audit columns are read
							// back by the Refresh that follows.
							command.CommandText = "INSERT INTO [dbo].[SlmnAuth] ([Salesman],[Authorization]) VALUES (@Salesman,@Authorization)";
                            SqlHelper.AddWithValue(command, "@Salesman", System.Data.SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false, true, Salesman));
                            SqlHelper.AddWithValue(command, "@Authorization", System.Data.SqlDbType.VarChar, AUTHORIZATION_SIZE, EvalSqlString(false, true, Authorization));
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            orl.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum must be set before Refresh, which looks the row up by
                                // SeqNum.
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Covers an exception thrown before any list was made, such as while getting the
                // command.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }
            return orl;
        }

        /// <summary>
        /// Returns false when no row has this SeqNum or the query throws; the object is then left
        /// unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try { 
                using(SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum); 
                    using(SqlDataReader rs = command.ExecuteReader())
                    {                
                        if (rs.Read()) {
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
        /// Returns null both when no row matches and when the query fails.
        /// </summary>
        public static SlmnAuth Get(int SeqNum)
        {
            SlmnAuth result = null;
            try { 
                using (SqlCommand command = DbLogon.SqlCommand)
                {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new SlmnAuth(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }
            return result;
        }

        public static List<SlmnAuth> Get(List<int> SeqNum)
        {
            List<SlmnAuth> result = new List<SlmnAuth>();
            try
            { 
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The text ends with "WHERE " so that the clause added by AddSqlInClause
                    // completes the statement.
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new SlmnAuth(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error, rows already read are dropped and an empty list is returned.
                result = new List<SlmnAuth>();
            }
            return result;
        }

        /// <summary>
        /// Undoes unsaved property edits, SeqNum included, by copying the last loaded values back.
        /// </summary>
        public void ResetFromCached()
        {
			Salesman = _salesman;
			Authorization = _authorization;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
        }

        /// <summary>
        /// Unlike Save, no PreSave step runs before a delete.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError) { 
                        command.CommandText = "DELETE FROM [dbo].[SlmnAuth] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        orl.AddResult("Delete", result);
                        // PostDelete runs even when the delete result is an error.
                        PostDelete(orl);
                        if (!result.IsError) {
                            // Resetting SeqNum makes the object count as new; Salesman and
                            // Authorization are kept, so a later Save inserts them as a new row.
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
                orl.AddResult("Delete", e);
            }
            return orl;
        }
        
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Compares only SeqNum, so any two unsaved objects (both SeqNum 0) are equal.
        /// </summary>
        public override bool Equals(object obj)
        {   
            return obj != null && obj is SlmnAuth && ((SlmnAuth)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Matches Equals, but the hash changes when an insert assigns SeqNum or a delete
            // clears it.
            return SeqNum.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Table name, also returned by ToString and DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "SlmnAuth";

        /// <summary>
        /// Column names, kept in step with the columns in BASE_QUERY.
        /// </summary>
        public static readonly string CN_Salesman = "Salesman";

        public static readonly string CN_Authorization = "Authorization";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// Maximum lengths used as parameter sizes in Save.
        /// </summary>
        public static readonly int SALESMAN_SIZE = 25;

        public static readonly int AUTHORIZATION_SIZE = 10;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The trailing space lets callers append "WHERE ..." directly; WITH(NOLOCK) reads without
        /// shared locks, so rows from uncommitted transactions may be returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [SlmnAuth].[Salesman],[SlmnAuth].[Authorization],[SlmnAuth].[InsertedBy],[SlmnAuth].[InsertedDateTime],[SlmnAuth].[LastChangedBy],[SlmnAuth].[LastChangedDateTime],[SlmnAuth].[SeqNum] FROM [dbo].[SlmnAuth] WITH(NOLOCK) ";
    }
}
