/*
 * Maps one row of the CustBank table to an object that can be loaded, saved and deleted. Each
 * column has a public property and a private cached copy; the constructors and Init set both, so
 * the cache holds the values last loaded or copied in. Save compares each property with its cached
 * copy. For an existing row it builds an UPDATE that names only the changed columns, and for a new
 * object it runs an INSERT; after a successful write it calls Refresh, which re-reads the row
 * through Init and so resets the cache. Failures are logged and come back as a result object,
 * false, null or an empty list.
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
	/// <summary>
	/// Identity is the SeqNum key: Equals, GetHashCode, ExistsInDatabase and
	/// DefaultFriendlyIdentity all derive from it.
	/// </summary>
	public class CustBank : AbstractModel
	{	
        #region Static Constants

		private static readonly Logger LOG = LogManager.GetLogger(typeof(CustBank).FullName);
		public static readonly string TABLE = "CustBank";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_CustSeqNum = "CustSeqNum";
		public static readonly string CN_TRNumber = "TRNumber";
		public static readonly string CN_ActNumber = "ActNumber";
		public static readonly string CN_PNote = "PNote";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// Init reads columns by position 0 to 9, so this column order must stay in step with Init.
		/// The trailing space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [CustBank].[SeqNum],[CustBank].[CustSeqNum],[CustBank].[TRNumber],[CustBank].[ActNumber],[CustBank].[PNote],[CustBank].[Type],[CustBank].[InsertedBy],[CustBank].[InsertedDateTime],[CustBank].[LastChangedBy],[CustBank].[LastChangedDateTime] " +
 "FROM [dbo].[CustBank] WITH(NOLOCK) ";
		#endregion
		#region Cached Values

		/// <summary>
		/// These fields hold the values as last loaded or copied in. Save diffs the properties
		/// against them to decide which columns to update, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private int _custSeqNum;
		private string _tRNumber;
		private string _actNumber;
		private bool _pNote;
		private string _type;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion
		#region Properties

		/// <summary>
		/// Sequential Number
		/// </summary>
		public int SeqNum { get; internal set; }
		/// <summary>
		/// CustomerRelationship Sequential Number
		/// </summary>
		public int CustSeqNum { get; set; }
		/// <summary>
		/// TRNumber
		/// </summary>
		public string TRNumber { get; set; }
		/// <summary>
		/// Act Number
		/// </summary>
		public string ActNumber { get; set; }
		/// <summary>
		/// Payment Note
		/// </summary>
		public bool PNote { get; set; }
		/// <summary>
		/// Type
		/// </summary>
		public string Type { get; set; }
		/// <summary>
		/// User that Inserted Record
		/// </summary>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// Date and Time Inserted
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// User that Last Changed Record
		/// </summary>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// Date and Time Last Changed
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion
		#region Calculated Properties

        /// <summary>
        /// Determines if the Object Exists in Database or Not
        /// </summary>
        public override bool ExistsInDatabase
        {
            // The database assigns SeqNum as an identity, so zero means the row has not been
            // inserted yet; after an insert returns identity 57, this is true.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Determines if Object has Insert or Update Operation
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
		#endregion
        #region Constructors

        /// <summary>
        /// Strings start as "" rather than null, and dates start as null, so a new object saves
        /// empty strings. Only this constructor passes true to AddOnInit; the other paths pass
        /// false.
        /// </summary>
        public CustBank ()
             : base()
        {
			SeqNum = _seqNum = 0;
			CustSeqNum = _custSeqNum = 0;
			TRNumber = _tRNumber = "";
			ActNumber = _actNumber = "";
			PNote = _pNote = false;
			Type = _type = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey=true, SeqNum stays 0, so saving the copy inserts a new
        /// row rather than updating the source. With a null source the result is a plain new
        /// object, and AddOnInit(false) is not called.
        /// </summary>
        public CustBank (CustBank custbank, bool clearPrimaryKey = true)
            : this()
        {
			if(custbank != null)
			{
				if (!clearPrimaryKey) { SeqNum = _seqNum = custbank.SeqNum; }
				CustSeqNum = _custSeqNum = custbank.CustSeqNum;
				TRNumber = _tRNumber = custbank.TRNumber;
				ActNumber = _actNumber = custbank.ActNumber;
				PNote = _pNote = custbank.PNote;
				Type = _type = custbank.Type;
				InsertedBy = _insertedBy = custbank.InsertedBy;
				InsertedDateTime = _insertedDateTime = custbank.InsertedDateTime;
				LastChangedBy = _lastChangedBy = custbank.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = custbank.LastChangedDateTime;
                AddOnInit(false);
			}
        }

        /// <summary>
        /// The caller must already have moved the reader onto a row, as Get does with Read().
        /// </summary>
        internal CustBank (SqlDataReader rs)
             : this()
        {
			Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Setting both the property and its cached field leaves no pending changes, so a Save
        /// right after a load or Refresh issues no UPDATE. PNote is stored as a byte and converted
        /// to bool, falling back to false.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
			SeqNum = _seqNum = rs.GetInt32(0);
			CustSeqNum = _custSeqNum = rs.GetInt32(1);
			TRNumber = _tRNumber = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ActNumber = _actNumber = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			PNote = _pNote = Utilities.ConvertType<bool>(rs.GetByte(4), false);
			Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Only the public properties are set, not the cached fields, so every value that differs
        /// from the cache becomes part of the next Save's UPDATE. SeqNum is not copied, so the
        /// target keeps its own row. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(CustBank custbank)
        {
			if(custbank != null)
			{
				CustSeqNum = custbank.CustSeqNum;
				TRNumber = custbank.TRNumber;
				ActNumber = custbank.ActNumber;
				PNote = custbank.PNote;
				Type = custbank.Type;
				InsertedBy = custbank.InsertedBy;
				InsertedDateTime = custbank.InsertedDateTime;
				LastChangedBy = custbank.LastChangedBy;
				LastChangedDateTime = custbank.LastChangedDateTime;
			}
            AddOnInit(false);
		}
        #endregion
        #region Object Methods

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

        /// <summary>
        /// Saves the Current Object
        /// </summary>
        /// <param name="skipValidation">Indicates Whether to Skip Validation of Data Prior to Saving</param>
        /// <returns>OperationResponseList containing Result(s) of Save</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until the command is obtained; the catch block relies on this.
            OperationResponseList orList = null;
			IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // We're Updating Existing Record(s)
                        orList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation. The SQL below runs only when orList
                        // reports no error after both.
                        PreSave(orList, skipValidation);
                        if (!skipValidation)
                        {
							validator = GetDataValidator();
							orList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orList.IsError) 
                        {
                            // first decides whether a comma goes before each SET item; hasChange
                            // records whether any column differs from its cached value.
                            bool first = true;
                            bool hasChange = false;
                            cmd.CommandText = @"UPDATE [dbo].[CustBank] SET ";
							// Only the five data columns are compared here. The audit columns and
							// SeqNum are never written by this UPDATE.
							if (CustSeqNum != _custSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
								hasChange = true;
								first = false;
							}
							if (TRNumber != _tRNumber)
							{
								cmd.CommandText += (!first ? "," : "") + "[TRNumber]=@TRNumber";
								// TRNumber is sent as Char(9), ActNumber as Char(17) and Type as
								// Char(1), the same sizes the INSERT uses.
								SqlHelper.AddWithValue(cmd, "@TRNumber", SqlDbType.Char, 9, EvalSqlString(false, true, TRNumber));
								hasChange = true;
								first = false;
							}
							if (ActNumber != _actNumber)
							{
								cmd.CommandText += (!first ? "," : "") + "[ActNumber]=@ActNumber";
								SqlHelper.AddWithValue(cmd, "@ActNumber", SqlDbType.Char, 17, EvalSqlString(false, true, ActNumber));
								hasChange = true;
								first = false;
							}
							if (PNote != _pNote)
							{
								cmd.CommandText += (!first ? "," : "") + "[PNote]=@PNote";
								SqlHelper.AddWithValue(cmd, "@PNote", PNote);
								hasChange = true;
								first = false;
							}
							if (Type != _type)
							{
								cmd.CommandText += (!first ? "," : "") + "[Type]=@Type";
								SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, EvalSqlString(false, true, Type));
								hasChange = true;
								first = false;
							}
							// The row matches only if LastChangedDateTime still equals the
							// property's value. If the stored value has moved on since this object
							// was loaded, no row is updated. Because Merge copies
							// LastChangedDateTime, a merge also changes which stored value this
							// check expects.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// A null value needs IS NULL, because an equality test against NULL
							// never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								 cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
                            // When nothing changed, no statement runs, no "Save" result is added
                            // and no refresh happens, yet PostSave still runs.
                            if (hasChange)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orList.AddResult("Save", sr);
                                // Refresh reloads the row, so the cache now matches what was
                                // written, along with audit columns that only the database sets.
                                if(!sr.IsError) Refresh();
                            }
                            PostSave(orList, skipValidation);
                        }
                    }
                    else
                    {
                        // We're Inserting a New Record
                        orList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orList, skipValidation);
                        if (!skipValidation) 
                        {
							validator = GetDataValidator();
							orList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orList.IsError) 
                        {
                            // SeqNum comes from the identity column and the four audit columns are
                            // not supplied, so their values come from the database.
                            cmd.CommandText = @"INSERT INTO [dbo].[CustBank] ([CustSeqNum],[TRNumber],[ActNumber],[PNote],[Type]) VALUES (@CustSeqNum,@TRNumber,@ActNumber,@PNote,@Type)";
							SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
							SqlHelper.AddWithValue(cmd, "@TRNumber", SqlDbType.Char, 9, EvalSqlString(false, true, TRNumber));
							SqlHelper.AddWithValue(cmd, "@ActNumber", SqlDbType.Char, 17, EvalSqlString(false, true, ActNumber));
							SqlHelper.AddWithValue(cmd, "@PNote", PNote);
							SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, EvalSqlString(false, true, Type));
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orList.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(orList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // orList is only created once the command is obtained, so it is created here if
                // that step failed.
                if (orList == null) orList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orList.AddResult("Save", ex);
            }
            return orList;
        }

        /// <summary>
        /// Refreshes the Data Object
        /// </summary>
        /// <returns>True if Succeeded, False Otherwise</returns>
        public override bool Refresh()
        {
            // The lookup uses the current SeqNum. If no row matches, for example when SeqNum is 0,
            // the object is left unchanged and false is returned.
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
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

        /// <summary>
        /// Get Method to Retrieve Entire Row
        /// </summary>
        /// <returns>CustBank object</returns>
        public static CustBank Get(int SeqNum)
        {
            // Null is returned both when no row has this key and when the query fails, so callers
            // cannot tell the two apart.
            CustBank result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new CustBank(rs);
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
        /// Get Method to Retrieve Entire Row List
        /// </summary>
        /// <returns>List of CustBank object</returns>
        public static List<CustBank> Get(List<int> SeqNum)
        {
            List<CustBank> resultList = new List<CustBank>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The IN clause that AddSqlInClause adds supplies everything after "WHERE ".
                    // Rows come back in reader order, not in the order of the given list.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            resultList.Add(new CustBank(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On failure, any rows already read are dropped and an empty list is returned.
                resultList = new List<CustBank>();
            }
            return resultList;
        }

		/// <summary>
		/// Resets Values to Cached Values
		/// </summary>
		public void ResetFromCached()
		{
			// This discards every edit made since the last load, copy or refresh, including any
			// change to SeqNum.
			SeqNum = _seqNum;
			CustSeqNum = _custSeqNum;
			TRNumber = _tRNumber;
			ActNumber = _actNumber;
			PNote = _pNote;
			Type = _type;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

        /// <summary>
        /// Deletes the Current Object
        /// </summary>
        /// <returns>OperationResponseList containing Result(s) of Delete</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
			IDataValidator validator = null;
			// Unlike Save, the result list is built before anything can fail, so the catch block
			// can always add to it. PreSave is not called on this path.
			OperationResponseList orList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Perform Any Necessary Validations
                    if (!skipValidation)
                    {
						validator = GetDataValidator();
						orList.Validation = validator.Validate(ModelOperation.Delete);
                    }
					if(!orList.IsError)
					{
						// The row is matched on SeqNum alone, with no LastChangedDateTime check as
						// in Save's UPDATE.
						cmd.CommandText = @"DELETE FROM [dbo].[CustBank] " + 
							"WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orList.AddResult("Delete", r);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(orList);
						if(!r.IsError)
						{
							// Zeroing SeqNum makes ExistsInDatabase false, so a later Save inserts
							// the remaining data values as a new row. The audit fields are
							// cleared, while CustSeqNum, TRNumber, ActNumber, PNote and Type keep
							// their values.
							SeqNum =  _seqNum = 0;
							_insertedBy = "";
							InsertedBy = "";
							_insertedDateTime = null;
							InsertedDateTime = null;
							_lastChangedBy = "";
							LastChangedBy = "";
							_lastChangedDateTime = null;
							LastChangedDateTime = null;
						}
					}
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orList.AddResult("Delete", ex);
            }
            return orList;
        }

        /// <summary>
        /// Returns the class name whatever the data; DefaultFriendlyIdentity gives the key instead.
        /// </summary>
        public override string ToString() 
        { 
            return "CustBank"; 
        }

        /// <summary>
        /// Two unsaved objects both have SeqNum 0, so they compare equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is CustBank) && (((CustBank)obj).SeqNum == SeqNum));
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, so it changes when Save assigns an identity or Delete
            // resets the key to 0.
            return SeqNum.GetHashCode();
        }
        #endregion

    }
}
