using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// (BuyGroup) <br></br> 
	///  <br></br> 
	/// BuyGroup
	/// </summary> 


	public class BuyGroup : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(BuyGroup).FullName);
		
		/// <summary>Constant to use when referencing the Table</summary>
		public static readonly string TABLE = "BuyGroup";
		
		/// <summary>Constant to use when referencing the "Prefix" column</summary>
		public static readonly string CN_Prefix = "Prefix";
		/// <summary>Constant to use when referencing the "GroupCode" column</summary>
		public static readonly string CN_GroupCode = "GroupCode";
		/// <summary>Constant to use when referencing the "ZENLAVOCode" column</summary>
		public static readonly string CN_ZENLAVOCode = "ZENLAVOCode";
		/// <summary>Constant to use when referencing the "SeqNum" column</summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>Constant to use when referencing the "InsertedBy" column</summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>Constant to use when referencing the "InsertedDateTime" column</summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>Constant to use when referencing the "LastChangedBy" column</summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>Constant to use when referencing the "LastChangedDateTime" column</summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>Field size for the InsertedBy column</summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>Field size for the LastChangedBy column</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

        private string _prefix;
        private int _groupCode;
        private int _zenlaVoCode;
        private int _seqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        
				
		// constructor
		public BuyGroup() {
            // Each property and its cached field are given the same value. Save compares the two,
            // so a new object starts with no pending changes.
            Prefix = _prefix = "";
            GroupCode = _groupCode = 0;
            ZENLAVOCode = _zenlaVoCode = 0;
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // true marks this as a fresh object. The copy, reader and merge paths pass false.
            AddOnInit(true);
        }

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="buygroup">Object being copied</param>
		/// <param name="clearPrimaryKey">True (Default) to indicate a new record</param>
		public BuyGroup(BuyGroup buygroup, bool clearPrimaryKey = true) : this() {
			if (buygroup != null) {
                Prefix = _prefix = buygroup.Prefix;
                GroupCode = _groupCode = buygroup.GroupCode;
                ZENLAVOCode = _zenlaVoCode = buygroup.ZENLAVOCode;
                // By default the copy keeps SeqNum at 0, so saving it inserts a new row rather
                // than updating the source row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = buygroup.SeqNum;
                }
                InsertedBy = _insertedBy = buygroup.InsertedBy;
                InsertedDateTime = _insertedDateTime = buygroup.InsertedDateTime;
                LastChangedBy = _lastChangedBy = buygroup.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = buygroup.LastChangedDateTime;
                AddOnInit(false);
            }
        }

		/// <summary>
		/// Internal usage
		/// </summary>
		/// <param name="rs">Associated SqlDataReader</param>
		internal BuyGroup(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Column positions must match the column order in BASE_QUERY: Prefix, GroupCode,
        /// ZENLAVOCode, SeqNum, InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime.
        /// GetString throws on a database NULL in columns 0, 4 and 6.
        /// </summary>
        private void Init(SqlDataReader rs) {
            Prefix = _prefix = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            GroupCode = _groupCode = rs.GetInt32(1);
            ZENLAVOCode = _zenlaVoCode = rs.GetInt32(2);
            SeqNum = _seqNum = rs.GetInt32(3);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        #region merge
        /// <summary>
        /// Will overwrite all values with those of the object passed in
        /// </summary>
        /// <param name="buygroup">Object to merge with</param>
        public void Merge(BuyGroup buygroup) {
			if (buygroup != null) {
                Prefix = buygroup.Prefix;
                GroupCode = buygroup.GroupCode;
                ZENLAVOCode = buygroup.ZENLAVOCode;
                InsertedBy = buygroup.InsertedBy;
                InsertedDateTime = buygroup.InsertedDateTime;
                LastChangedBy = buygroup.LastChangedBy;
                LastChangedDateTime = buygroup.LastChangedDateTime;
            }
            AddOnInit(false);
        }
		#endregion

		#region properties

        /// <summary>
        /// Get/Set the value of the [Prefix] column
        /// </summary>
				public string Prefix { get; set; }

        /// <summary>
        /// Get/Set the value of the [GroupCode] column
        /// </summary>
				public int GroupCode { get; set; }

        /// <summary>
        /// Get/Set the value of the [ZENLAVOCode] column
        /// </summary>
				public int ZENLAVOCode { get; set; }

        /// <summary>
        /// Get the value of the [SeqNum] column
        /// </summary>
				public int SeqNum { get; internal set; }

        /// <summary>
        /// Get the value of the [InsertedBy] column
        /// </summary>
				public string InsertedBy { get; internal set; }

        /// <summary>
        /// Get the value of the [InsertedDateTime] column
        /// </summary>
				public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Get the value of the [LastChangedBy] column
        /// </summary>
				public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Get the value of the [LastChangedDateTime] column
        /// </summary>
				public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region model properties
        /// <summary>
        /// Returns true if this object exists in the database (has a primary key) but false if its a new object
        /// </summary>
        public override bool ExistsInDatabase {
            // SeqNum is the identity key. 0 means the object has not been inserted yet, or it has
            // been deleted.
            get {
                return SeqNum != 0; 
            }
        }

        /// <summary>
        /// Returns true is the primary key is NOT set
        /// </summary>
        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Default way to refer to this object
        /// </summary>
        public override string DefaultFriendlyIdentity {
			get {
                return SeqNum.ToString();
            }
		}

        /// <summary>
        /// Returns just the name of the table / class
        /// </summary>
        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }
        #endregion

        #region save
        /// <summary>
        /// NOLOCK reads can return uncommitted data. The trailing space lets callers append a WHERE
        /// clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [BuyGroup].[Prefix],[BuyGroup].[GroupCode],[BuyGroup].[ZENLAVOCode],[BuyGroup].[SeqNum],[BuyGroup].[InsertedBy],[BuyGroup].[InsertedDateTime],[BuyGroup].[LastChangedBy],[BuyGroup].[LastChangedDateTime] FROM [dbo].[BuyGroup] WITH(NOLOCK) ";

        /// <summary>
        /// Decides between a (dynamic) insert or (dynamic) update and saves the object to the database
        /// </summary>
        /// <param name="skipValidation">Allows data validation to be skipped</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation) {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError) {
                            // Let's build a dynamic update statement
                            bool first = true;
                            bool dataChanged = false;
                            // Starts as true so the first changed column gets no leading comma;
                            // after any column is added it turns false and later columns are
                            // prefixed with ",".
                            cmd.CommandText = "UPDATE [dbo].[BuyGroup] SET ";
                            // Only fields that differ from the values cached at load time are
                            // written. If the caller changes Prefix to "A" and nothing else, the
                            // statement becomes "UPDATE [dbo].[BuyGroup] SET [Prefix]=@Prefix
                            // WHERE [SeqNum]=@SeqNum AND ...".
                            if (Prefix != _prefix) {
                                cmd.CommandText += (first ? "" : ",") + "[Prefix]=@Prefix";
                                SqlHelper.AddWithValue(cmd, "@Prefix", SqlDbType.Char, 1, EvalSqlString(false, true, Prefix));
                                dataChanged = true;
                                first = false;
                            }
                            if (GroupCode != _groupCode) {
                                cmd.CommandText += (first ? "" : ",") + "[GroupCode]=@GroupCode";
                                SqlHelper.AddWithValue(cmd, "@GroupCode", GroupCode);
                                dataChanged = true;
                                first = false;
                            }
                            if (ZENLAVOCode != _zenlaVoCode) {
                                cmd.CommandText += (first ? "" : ",") + "[ZENLAVOCode]=@ZENLAVOCode";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOCode", ZENLAVOCode);
                                dataChanged = true;
                                first = false;
                            }

                            // Where clause
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Deal with optimistic locking if we have a date/time for last changed
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, the SET list would be empty and the SQL
                            // invalid, so nothing is executed. PostSave still runs.
                            if (dataChanged) {
                                // Exactly one row is expected to be updated. Zero rows means the
                                // record was deleted or changed by someone else in the meantime.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // Reloads the row so the cached fields and the audit columns
                                    // match what the database now holds. Later updates then
                                    // compare against, and lock on, the new LastChangedDateTime.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    } else {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation) {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError) { // SUCCESS
                            // Only the three editable columns are inserted. SeqNum comes back as
                            // the identity, and the audit columns are left for the database to
                            // fill in.
                            cmd.CommandText = "INSERT INTO [dbo].[BuyGroup] ([Prefix],[GroupCode],[ZENLAVOCode]) VALUES (@Prefix,@GroupCode,@ZENLAVOCode)";
                            SqlHelper.AddWithValue(cmd, "@Prefix", SqlDbType.Char, 1, EvalSqlString(false, true, Prefix));
                            SqlHelper.AddWithValue(cmd, "@GroupCode", GroupCode);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOCode", ZENLAVOCode);
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) { // Identity
                                // The identity has to be set before Refresh, because Refresh looks
                                // the row up by SeqNum.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                if (operationResponseList == null) {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }

		/// <summary>
		/// Loads object from db, returns true if found
		/// </summary>
		/// <returns>True on success</returns>
		public override bool Refresh() {
            bool status = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY +
                    "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            status = true;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                status = false;
            }
            return status;
        }
		#endregion
		#region get
		
		/// <summary>
		/// Retrieve an object from the database
		/// </summary>
		public static BuyGroup Get(int SeqNum) {
            BuyGroup buygroup = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY +
                    "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            buygroup = new BuyGroup(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                buygroup = null;
            }
            return buygroup;
        }

        /// <summary>
        /// Retrieves a list of BuyGroup from the database 
        /// </summary>
        /// <param name="SeqNum">List of primary keys to retrieve</param>
        /// <returns></returns>
        public static List<BuyGroup> Get(List<int> SeqNum) {
            List<BuyGroup> list = new List<BuyGroup>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            list.Add(new BuyGroup(rs));
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                list = new List<BuyGroup>();
            }
            return list;
        }

        /// <summary>
        /// Resets the properties to the cached values pulled from the originally read object in the database
        /// Only really useful if the user starts changing properties and then wants to revert
        /// </summary>
        public void ResetFromCached() {
            Prefix = _prefix;
            GroupCode = _groupCode;
            ZENLAVOCode = _zenlaVoCode;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion
        #region delete

        /// <summary>
        /// Deletes record from database
        /// </summary>
        /// <returns>R object containing the results</returns>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[BuyGroup] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs whether or not the delete succeeded.
                        PostDelete(operationResponseList);
                        if (!sqlResponse.IsError) {
                            // After a successful delete the object counts as new again, so a later
                            // Save inserts it as a new row. Prefix, GroupCode and ZENLAVOCode are
                            // kept.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }
		#endregion
        #region convenience

        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            return "BuyGroup";
        }

        /// <summary>
        /// Compare based on the primary key
        /// </summary>
        /// <param name="obj">Right hand side of compare</param>
        /// <returns>True if objects are the "same"</returns>
        public override bool Equals(object obj) {
            // Two unsaved objects both have SeqNum 0, so they compare equal. GetHashCode uses the
            // same key, which matters if SeqNum changes while the object sits in a hash set.
            return (obj != null) && (obj is BuyGroup) && ((BuyGroup)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hash the object
        /// </summary>
        /// <returns>HashCode based on the primary key</returns>
        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }  
        #endregion
    }
}
