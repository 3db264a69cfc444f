/*
 * Maps one row of the ProvSkills table to an object and writes changes back to it. Each column is
 * held twice: a public property that callers edit and a private cached field holding the value
 * last loaded, copied or reset. The constructors and Init fill both copies. Save compares each
 * property with its cached field to build an UPDATE of only the changed columns, or builds an
 * INSERT when SeqNum is zero, and then Refresh reloads both copies from the row. Database errors
 * are caught and logged, then returned as response entries, false, null or an empty list instead
 * of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{
	public class ProvSkills : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ProvSkills).FullName);

		/// <summary>
		/// Used as DefaultFriendlyName; the SQL text in this class spells the table name out, so
		/// changing this value does not change any query.
		/// </summary>
		public static readonly string TABLE = "ProvSkills";

		/// <summary>
		/// The queries below write column names literally rather than building them from these
		/// constants, so a renamed column must be changed in both places by hand.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Inactive = "Inactive";
		public static readonly string CN_StoreCode = "StoreCode";
		public static readonly string CN_PrCode = "PrCode";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_SkillLevel = "SkillLevel";
		public static readonly string CN_SkillCode = "SkillCode";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_UnionCode = "UnionCode";
		public static readonly string CN_UnionLocal = "UnionLocal";
		public static readonly string CN_Seniority = "Seniority";
		public static readonly string CN_BasePrcnt = "BasePrcnt";
		public static readonly string CN_FringePrcnt = "FringePrcnt";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// field sizes
		public static readonly int PRCODE_SIZE = 2;
		/// <summary>
		/// Each size is passed with SqlDbType.VarChar when the matching string parameter is added
		/// in Save, so SkillLevel, for example, goes to the database as a VarChar parameter of size
		/// 50.
		/// </summary>
		public static readonly int SKILLLEVEL_SIZE = 50;
		public static readonly int SKILLCODE_SIZE = 30;
		public static readonly int DESCRIPTION_SIZE = 50;
		public static readonly int UNIONCODE_SIZE = 30;
		public static readonly int UNIONLOCAL_SIZE = 50;
		public static readonly int SENIORITY_SIZE = 50;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here fixes the ordinals Init reads, 0 for SeqNum through 16 for
		/// LastChangedDateTime, so a column added or moved here must be matched in Init. The
		/// trailing space lets callers append "WHERE ..." directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ProvSkills].[SeqNum],[ProvSkills].[Inactive],[ProvSkills].[StoreCode],[ProvSkills].[PrCode],[ProvSkills].[Type],[ProvSkills].[SkillLevel],[ProvSkills].[SkillCode],[ProvSkills].[Description],[ProvSkills].[UnionCode],[ProvSkills].[UnionLocal],[ProvSkills].[Seniority],[ProvSkills].[BasePrcnt],[ProvSkills].[FringePrcnt],[ProvSkills].[InsertedBy],[ProvSkills].[InsertedDateTime],[ProvSkills].[LastChangedBy],[ProvSkills].[LastChangedDateTime] FROM [dbo].[ProvSkills] WITH(NOLOCK) ";

		// members
		private int _seqNum = 0;
		/// <summary>
		/// Cached copies of the properties; Save writes a column only where its property differs
		/// from the field here, and ResetFromCached copies these back onto the properties.
		/// </summary>
		private bool _inactive = false;
		private int _storeCode = 0;
		private string _prCode = "";
		private bool _type = false;
		private string _skillLevel = "";
		private string _skillCode = "";
		private string _description = "";
		private string _unionCode = "";
		private string _unionLocal = "";
		private string _seniority = "";
		private double _basePrcnt = 0;
		private double _fringePrcnt = 0;
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;

		/// <summary>
		/// Property and cached field are set to the same value, so a fresh object reports no
		/// changed columns; SeqNum 0 makes its first Save an insert.
		/// </summary>
		public ProvSkills() : base()
		{
			this.SeqNum = _seqNum = 0;
			this.Inactive = _inactive = false;
			this.StoreCode = _storeCode = 0;
			this.PrCode = _prCode = "";
			this.Type = _type = false;
			this.SkillLevel = _skillLevel = "";
			this.SkillCode = _skillCode = "";
			this.Description = _description = "";
			this.UnionCode = _unionCode = "";
			this.UnionLocal = _unionLocal = "";
			this.Seniority = _seniority = "";
			this.BasePrcnt = _basePrcnt = 0;
			this.FringePrcnt = _fringePrcnt = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row;
		/// passing false keeps the source's SeqNum, so Save updates that row instead. The cached
		/// fields receive the copied values too, so the copy starts with no pending changes.
		/// Because this() runs first, AddOnInit is called with true and then, for a non-null
		/// source, again with false.
		/// </summary>
		public ProvSkills(ProvSkills provskills, bool clearPrimaryKey = true) : this()
		{
			if (provskills != null)
			{
				if (!clearPrimaryKey)
				{
					this.SeqNum = _seqNum = provskills.SeqNum;
				}
				this.Inactive = _inactive = provskills.Inactive;
				this.StoreCode = _storeCode = provskills.StoreCode;
				this.PrCode = _prCode = provskills.PrCode;
				this.Type = _type = provskills.Type;
				this.SkillLevel = _skillLevel = provskills.SkillLevel;
				this.SkillCode = _skillCode = provskills.SkillCode;
				this.Description = _description = provskills.Description;
				this.UnionCode = _unionCode = provskills.UnionCode;
				this.UnionLocal = _unionLocal = provskills.UnionLocal;
				this.Seniority = _seniority = provskills.Seniority;
				this.BasePrcnt = _basePrcnt = provskills.BasePrcnt;
				this.FringePrcnt = _fringePrcnt = provskills.FringePrcnt;
				this.InsertedBy = _insertedBy = provskills.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = provskills.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = provskills.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = provskills.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal ProvSkills(SqlDataReader rs) : this()
		{
			this.Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal and sets property and cached field together, so after loading nothing
		/// counts as changed. Only the two date columns go through GetNullableDate into DateTime?
		/// values; the string and numeric columns are read with plain typed getters.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			// Inactive and Type are read with GetByte, so the database hands them back as a byte,
			// which ConvertType turns into a bool with false given as its second argument.
			this.Inactive = _inactive = Utilities.ConvertType<bool>(rs.GetByte(1), false);
			this.StoreCode = _storeCode = rs.GetInt32(2);
			this.PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Type = _type = Utilities.ConvertType<bool>(rs.GetByte(4), false);
			this.SkillLevel = _skillLevel = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.SkillCode = _skillCode = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.UnionCode = _unionCode = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.UnionLocal = _unionLocal = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.Seniority = _seniority = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.BasePrcnt = _basePrcnt = rs.GetDouble(11);
			this.FringePrcnt = _fringePrcnt = rs.GetDouble(12);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
		}

		/// <summary>
		/// Copies only the properties, not SeqNum and not the cached fields, so every value that
		/// differs from this object's cached state becomes a changed column on the next Save of
		/// this row. LastChangedDateTime is copied as well, and Save uses it in its WHERE clause,
		/// so merging from an object loaded at a different time changes which row version the
		/// update will match. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(ProvSkills provskills)
		{
			if (provskills != null)
			{
				this.Inactive = provskills.Inactive;
				this.StoreCode = provskills.StoreCode;
				this.PrCode = provskills.PrCode;
				this.Type = provskills.Type;
				this.SkillLevel = provskills.SkillLevel;
				this.SkillCode = provskills.SkillCode;
				this.Description = provskills.Description;
				this.UnionCode = provskills.UnionCode;
				this.UnionLocal = provskills.UnionLocal;
				this.Seniority = provskills.Seniority;
				this.BasePrcnt = provskills.BasePrcnt;
				this.FringePrcnt = provskills.FringePrcnt;
				this.InsertedBy = provskills.InsertedBy;
				this.InsertedDateTime = provskills.InsertedDateTime;
				this.LastChangedBy = provskills.LastChangedBy;
				this.LastChangedDateTime = provskills.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Primary Key.
		/// </summary>
		public int SeqNum { get; internal set; }

		public bool Inactive { get; set; }

		public int StoreCode { get; set; }

		public string PrCode { get; set; }

		public bool Type { get; set; }

		public string SkillLevel { get; set; }

		public string SkillCode { get; set; }

		public string Description { get; set; }

		public string UnionCode { get; set; }

		public string UnionLocal { get; set; }

		public string Seniority { get; set; }

		public double BasePrcnt { get; set; }

		public double FringePrcnt { get; set; }

		/// <summary>
		/// The four audit properties have internal setters and are never written by Save; their
		/// values only arrive from the database through Init, usually after Refresh.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Save puts this value in the UPDATE's WHERE clause, so it must still equal the stored
		/// value for the update to match the row.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SeqNum 0 means the object has not been inserted yet; Save uses this to pick INSERT or
		/// UPDATE, and Delete resets SeqNum to 0 so a deleted object reads as new again.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (this.SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return !this.ExistsInDatabase; }
		}

		/// <summary>
		/// A row with SeqNum 42 is identified as "42"; an unsaved object gives "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// PreSave runs before validation on both paths, and skipValidation skips only the
		/// validator, not PreSave. If PreSave or validation leaves the response list in error, no
		/// SQL runs and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;

			Zenlavo.Model.Validation.IDataValidator validator = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError) {
							// first is true only until the first changed
							// column is written; the expression adds a comma before every column
							// after the first. Example: changing Inactive and BasePrcnt gives "SET
							// [Inactive]=@Inactive,[BasePrcnt]=@BasePrcnt".
							bool first = true;
							bool modified = false;
							// If no property differs from its cached field, modified stays false:
							// the text is still built but never executed, Refresh is skipped and
							// PostSave still runs.
							cmd.CommandText = "UPDATE [dbo].[ProvSkills] SET ";
							if (this.Inactive != _inactive) {
								cmd.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
								SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
								modified = true;
								first = false;
							}
							if (this.StoreCode != _storeCode) {
								cmd.CommandText += (first ? "" : ",") + "[StoreCode]=@StoreCode";
								SqlHelper.AddWithValue(cmd, "@StoreCode", this.StoreCode);
								modified = true;
								first = false;
							}
							// Strings are compared with !=, which compares values by exact
							// characters, so a change in case alone, such as "ab" to "AB", counts
							// as a change.
							if (this.PrCode != _prCode) {
								cmd.CommandText += (first ? "" : ",") + "[PrCode]=@PrCode";
								SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, this.PrCode));
								modified = true;
								first = false;
							}
							if (this.Type != _type) {
								cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(cmd, "@Type", this.Type);
								modified = true;
								first = false;
							}
							if (this.SkillLevel != _skillLevel) {
								cmd.CommandText += (first ? "" : ",") + "[SkillLevel]=@SkillLevel";
								SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.VarChar, SKILLLEVEL_SIZE, EvalSqlString(false, true, this.SkillLevel));
								modified = true;
								first = false;
							}
							if (this.SkillCode != _skillCode) {
								cmd.CommandText += (first ? "" : ",") + "[SkillCode]=@SkillCode";
								SqlHelper.AddWithValue(cmd, "@SkillCode", SqlDbType.VarChar, SKILLCODE_SIZE, EvalSqlString(false, true, this.SkillCode));
								modified = true;
								first = false;
							}
							if (this.Description != _description) {
								cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
								modified = true;
								first = false;
							}
							if (this.UnionCode != _unionCode) {
								cmd.CommandText += (first ? "" : ",") + "[UnionCode]=@UnionCode";
								SqlHelper.AddWithValue(cmd, "@UnionCode", SqlDbType.VarChar, UNIONCODE_SIZE, EvalSqlString(false, true, this.UnionCode));
								modified = true;
								first = false;
							}
							if (this.UnionLocal != _unionLocal) {
								cmd.CommandText += (first ? "" : ",") + "[UnionLocal]=@UnionLocal";
								SqlHelper.AddWithValue(cmd, "@UnionLocal", SqlDbType.VarChar, UNIONLOCAL_SIZE, EvalSqlString(false, true, this.UnionLocal));
								modified = true;
								first = false;
							}
							if (this.Seniority != _seniority) {
								cmd.CommandText += (first ? "" : ",") + "[Seniority]=@Seniority";
								SqlHelper.AddWithValue(cmd, "@Seniority", SqlDbType.VarChar, SENIORITY_SIZE, EvalSqlString(false, true, this.Seniority));
								modified = true;
								first = false;
							}
							// Doubles are compared exactly, so a value that differs only in its
							// last bits, for example 0.1+0.2 against 0.3, is written as a change.
							if (this.BasePrcnt != _basePrcnt) {
								cmd.CommandText += (first ? "" : ",") + "[BasePrcnt]=@BasePrcnt";
								SqlHelper.AddWithValue(cmd, "@BasePrcnt", this.BasePrcnt);
								modified = true;
								first = false;
							}
							if (this.FringePrcnt != _fringePrcnt) {
								cmd.CommandText += (first ? "" : ",") + "[FringePrcnt]=@FringePrcnt";
								SqlHelper.AddWithValue(cmd, "@FringePrcnt", this.FringePrcnt);
								modified = true;
								first = false;
							}
							// Matching on both SeqNum and LastChangedDateTime means the update
							// only touches the row if its LastChangedDateTime still equals the
							// value this object holds; if the stored value has moved on, no row
							// matches.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// SQL never treats NULL = NULL as true, so a row whose
							// LastChangedDateTime has never been set must be matched with IS NULL
							// instead of a parameter.
							if (this.LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							if (modified) {
								// The second argument, 1, goes to ExecuteUpdateWithErrorReporting
								// along with the command. On success, Refresh reloads both copies,
								// which also brings in the audit columns this class never writes
								// and makes the new state the baseline for the next comparison.
								var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError) {
									this.Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else {
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError) {
							// SeqNum and the four audit columns are left out of the INSERT; SeqNum
							// comes back as the identity value, and the others are only seen after
							// the Refresh below.
							cmd.CommandText = "INSERT INTO [dbo].[ProvSkills] ([Inactive],[StoreCode],[PrCode],[Type],[SkillLevel],[SkillCode],[Description],[UnionCode],[UnionLocal],[Seniority],[BasePrcnt],[FringePrcnt]) VALUES (@Inactive,@StoreCode,@PrCode,@Type,@SkillLevel,@SkillCode,@Description,@UnionCode,@UnionLocal,@Seniority,@BasePrcnt,@FringePrcnt)";
							SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
							SqlHelper.AddWithValue(cmd, "@StoreCode", this.StoreCode);
							SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, this.PrCode));
							SqlHelper.AddWithValue(cmd, "@Type", this.Type);
							SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.VarChar, SKILLLEVEL_SIZE, EvalSqlString(false, true, this.SkillLevel));
							SqlHelper.AddWithValue(cmd, "@SkillCode", SqlDbType.VarChar, SKILLCODE_SIZE, EvalSqlString(false, true, this.SkillCode));
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(cmd, "@UnionCode", SqlDbType.VarChar, UNIONCODE_SIZE, EvalSqlString(false, true, this.UnionCode));
							SqlHelper.AddWithValue(cmd, "@UnionLocal", SqlDbType.VarChar, UNIONLOCAL_SIZE, EvalSqlString(false, true, this.UnionLocal));
							SqlHelper.AddWithValue(cmd, "@Seniority", SqlDbType.VarChar, SENIORITY_SIZE, EvalSqlString(false, true, this.Seniority));
							SqlHelper.AddWithValue(cmd, "@BasePrcnt", this.BasePrcnt);
							SqlHelper.AddWithValue(cmd, "@FringePrcnt", this.FringePrcnt);
							var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError) {
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum; with 0 it would match nothing.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e) {
				// The exception is logged and added to the response list rather than rethrown, so
				// callers have to check the returned list to detect failure.
				LOG.Error(e);
				// If the exception is thrown before a response list is created,
				// one is created here to carry it.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}

			return operationResponseList;
		}

		/// <summary>
		/// Reloads both properties and cached fields from the row with the current SeqNum,
		/// discarding unsaved edits. Returns false when no row matches or the query throws; in both
		/// cases the object is left unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool retVal = false;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							this.Init(rs);
							retVal = true;
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws, so the two
		/// cases look the same to the caller.
		/// </summary>
		public static ProvSkills Get(int SeqNum)
		{
			ProvSkills retVal = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							retVal = new ProvSkills(rs);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// AddSqlInClause appends the condition on [SeqNum] after "WHERE " and adds its parameters.
		/// Rows come back in whatever order the database returns them, not the order of the input
		/// list. On any exception the result is an empty list, so an error cannot be told apart
		/// from no matches.
		/// </summary>
		public static List<ProvSkills> Get(List<int> SeqNum)
		{
			List<ProvSkills> recordList = new List<ProvSkills>();

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							recordList.Add(new ProvSkills(rs));
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				recordList = new List<ProvSkills>();
			}

			return recordList;
		}

		/// <summary>
		/// Undoes unsaved property edits, including SeqNum, by copying the cached fields back;
		/// after Save, Refresh sets those fields, so this returns to the last loaded state.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = _seqNum;
			this.Inactive = _inactive;
			this.StoreCode = _storeCode;
			this.PrCode = _prCode;
			this.Type = _type;
			this.SkillLevel = _skillLevel;
			this.SkillCode = _skillCode;
			this.Description = _description;
			this.UnionCode = _unionCode;
			this.UnionLocal = _unionLocal;
			this.Seniority = _seniority;
			this.BasePrcnt = _basePrcnt;
			this.FringePrcnt = _fringePrcnt;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, there is no PreDelete step, and the DELETE matches on SeqNum alone, with no
		/// LastChangedDateTime check. PostDelete runs whether or not the SQL reported an error. On
		/// success SeqNum and the audit fields are cleared while the other values stay, so a later
		/// Save inserts them as a new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;

			// perform delete
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[ProvSkills] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);
						PostDelete(operationResponseList);
						if (!sqlResponse.IsError) {
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				operationResponseList.AddResult("Delete", e);
			}

			return operationResponseList;
		}

		/// <summary>
		/// Returns the fixed type name, not the row's key or values.
		/// </summary>
		public override string ToString()
		{
			return ("ProvSkills");
		}

		/// <summary>
		/// Equality depends on SeqNum alone, so any two unsaved objects, both with SeqNum 0,
		/// compare equal whatever their other values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is ProvSkills) && (((ProvSkills)obj).SeqNum == this.SeqNum));
		}

		public override int GetHashCode()
		{
			// The hash follows SeqNum, which changes from 0 to the identity on insert and back to
			// 0 on delete, so an object held in a hashed collection across Save or Delete will no
			// longer be found under its old hash.
			return (this.SeqNum.GetHashCode());
		}

		/// <summary>
		/// Empty hook; it receives true from the default constructor and false after a copy, a load
		/// from a reader or a Merge.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
			// add on stuff as needed
		}

		/// <summary>
		/// Empty hook; Save calls it after an update attempt, even one with no changed columns, and
		/// after an insert attempt, but not when PreSave or validation left the response list in
		/// error.
		/// </summary>
		protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			// do anything needed after Save (regardless of Insert or Update)
		}
	}
}
