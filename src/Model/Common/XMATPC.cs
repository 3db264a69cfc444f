/*
 * Maps rows of the XMATPC table to objects and writes them back. Static readers run BASE_QUERY
 * with an extra condition and build each instance through the SqlDataReader constructor, whose
 * Init reads columns by position. Each instance keeps two copies of every value: public properties
 * that callers edit, and private cached fields holding what was last read. Save compares the two
 * copies so that it writes only changed columns. SeqNum is the key: zero means the row is not yet
 * stored, so Save inserts, while a nonzero value makes Save update and lets Refresh, Delete,
 * Equals and GetHashCode target that row. After a successful insert or update, Save calls Refresh,
 * which re-reads the row and sets both copies back to the same values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

using NLog;

using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
	public class XMATPC : AbstractModel
	{

		#region Constants 

		//LOG variable used to log any important change
		private static readonly Logger LOG = LogManager.GetLogger(typeof(XMATPC).FullName);

		/// <summary>
		/// Also returned as DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "XMATPC";

		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_PCDescription = "PCDescription";
		public static readonly string CN_MaterialType = "MaterialType";
		public static readonly string CN_DeductCapacity = "DeductCapacity";
		public static readonly string CN_Unused = "Unused";
		public static readonly string CN_ColorCode = "ColorCode";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		/// PR_CODE_SIZE and UNUSED_SIZE are the VarChar parameter lengths Save passes for Pr_Code
		/// and Unused.
		/// </summary>
		public static readonly int PR_CODE_SIZE = 2;
		public static readonly int UNUSED_SIZE = 19;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		/// <summary>
		/// Column order here must match the ordinals Init reads, 0 to 10. The trailing space lets
		/// callers append WHERE or ORDER BY directly. WITH(NOLOCK) reads without taking shared
		/// locks, so results can include uncommitted changes.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [XMATPC].[Pr_Code],[XMATPC].[PCDescription],[XMATPC].[MaterialType],[XMATPC].[DeductCapacity],[XMATPC].[Unused],[XMATPC].[ColorCode],[XMATPC].[InsertedBy],[XMATPC].[InsertedDateTime],[XMATPC].[LastChangedBy],[XMATPC].[LastChangedDateTime],[XMATPC].[SeqNum] " +
		"FROM [dbo].[XMATPC] WITH(NOLOCK) ";

		#endregion

		#region Cached values

		/// <summary>
		/// Values as last read from the database or set by a constructor. Save compares each
		/// property against its cached field to decide which columns go into the UPDATE, and
		/// ResetFromCached copies these back to undo edits.
		/// </summary>
		private string _pr_Code;
		private string _pCDescription;
		private string _materialType;
		private bool _deductCapacity;
		private string _unused;
		private int _colorCode;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

		#endregion

		//deleteMatPC Property
		public bool DeleteMatPC { get; set; }

		/// <summary>
		/// A new validator is built on each call; Save and Delete run it unless skipValidation is
		/// true.
		/// </summary>
		public override Validation.IDataValidator GetDataValidator()
		{
			Validation.IDataValidator validator = new XMATPCValidator(this);

			return validator;
		}

		#region Static methods 

		#region Static Get methods
		
		/// <summary>
		/// Returns null without querying when the code is null, empty or whitespace, and also when
		/// no row matches; if several rows match, only the first is used.
		/// </summary>
		public static XMATPC Get(string inProductCode)
		{
			XMATPC result = null;

			if (String.IsNullOrWhiteSpace(inProductCode) == false)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [Pr_Code] = @PC";
					SqlHelper.AddWithValue(cmd, "@PC", inProductCode);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new XMATPC(rs);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The argument is compared against the MaterialType column, not Pr_Code. Like Get(string),
		/// it returns the first matching row, or null for blank input or no match.
		/// </summary>
		public static XMATPC GetMaterialTypeString(string inProductCode)
		{
			XMATPC result = null;

			if (String.IsNullOrWhiteSpace(inProductCode) == false)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [MaterialType] = @MT";
					SqlHelper.AddWithValue(cmd, "@MT", inProductCode);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new XMATPC(rs);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads every row ordered by SeqNum. Exceptions are not caught here, so database errors
		/// reach the caller.
		/// </summary>
		public static List<XMATPC> List()
		{
			var result = new List<XMATPC>();
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " ORDER BY [SeqNum] ASC";
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read()) { result.Add(new XMATPC(rs)); }
				}
			}

			//Insert missing records when checking List of materials for a type code
			if (result.Count == 0)  //Check if product code entries are empty. 
			{
				result = XMATPC.LoadPC();  //Load empty entries 
			}

			return result;
		}

		/// <summary>
		/// There is no blank-input check, so a null MaterialType is still sent as a parameter. No
		/// match gives an empty list, and an exception gives null.
		/// </summary>
		public static List<XMATPC> GetList(string MaterialType)
		{
			var result = new List<XMATPC>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [MaterialType] = @MaterialType";

					SqlHelper.AddWithValue(cmd, "@MaterialType", MaterialType);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new XMATPC(rs));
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
		/// Copies each [ProdCode] row whose Pr_Code is not yet in XMATPC, with DeductCapacity and
		/// ColorCode set to 0. The table is re-read only if the insert affected at least one row;
		/// otherwise the list stays empty. Any exception is logged and null is returned.
		/// </summary>
		public static List<XMATPC> LoadPC()
		{

			var result = new List<XMATPC>();

			//Insert missing records when checking List of materials for a type code

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "Insert [XMATPC] ([Pr_Code], [PCDescription], [DeductCapacity], [MaterialType], [Unused], [ColorCode]) " +
					"(Select [Pr_Code],[Description],0,'''','''',0 From [ProdCode] " +
					"Where [Pr_Code] Not in(Select [Pr_Code] From [XMATPC]))";

					// The same command object is reused for the SELECT; it has no parameters to
					// clear.
					if (cmd.ExecuteNonQuery() > 0)
					{
						cmd.CommandText = BASE_QUERY + " ORDER BY [SeqNum] ASC";
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							while (rs.Read()) { result.Add(new XMATPC(rs)); }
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
		#endregion

		#endregion

		#region Constructors
		/// <summary>
		/// Starts every string as empty, every number as 0, DeductCapacity as false and both dates
		/// as null, in both the properties and the cached fields. With SeqNum 0, ExistsInDatabase
		/// is false, so a first Save inserts.
		/// </summary>
		public XMATPC()
		{
			_pr_Code = _pr_Code = "";
			Pr_Code = _pr_Code;
			_pCDescription = _pCDescription = "";
			PCDescription = _pCDescription;
			_materialType = _materialType = "";
			MaterialType = _materialType;
			DeductCapacity = _deductCapacity = false;
			_unused = _unused = "";
			Unused = _unused;
			ColorCode = _colorCode = 0;
			_insertedBy = _insertedBy = "";
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime = null;
			_lastChangedBy = _lastChangedBy = "";
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;

			AddOnInit(true);
		}

		/// <summary>
		/// Copies both properties and cached fields, so the copy starts with no pending changes.
		/// With clearPrimaryKey true, SeqNum stays 0 from this(), and saving the copy inserts a new
		/// row instead of updating the source row. A null source leaves the defaults from this().
		/// </summary>
		public XMATPC(XMATPC xmatpc, bool clearPrimaryKey = true) : this()
		{

			if (xmatpc != null)
			{
				Pr_Code = _pr_Code = xmatpc.Pr_Code;
				PCDescription = _pCDescription = xmatpc.PCDescription;
				MaterialType = _materialType = xmatpc.MaterialType;
				DeductCapacity = _deductCapacity = xmatpc.DeductCapacity;
				Unused = _unused = xmatpc.Unused;
				ColorCode = _colorCode = xmatpc.ColorCode;
				InsertedBy = _insertedBy = xmatpc.InsertedBy;
				InsertedDateTime = _insertedDateTime = xmatpc.InsertedDateTime;
				LastChangedBy = _lastChangedBy = xmatpc.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = xmatpc.LastChangedDateTime;
				if (clearPrimaryKey == false)
				{
					SeqNum = _seqNum = xmatpc.SeqNum;
				}

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Expects the reader positioned on a row whose columns follow BASE_QUERY order.
		/// </summary>
		internal XMATPC(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Sets each property and its cached field together, so after a load or Refresh nothing
		/// counts as changed. GetString and GetInt32 need non-null values in those columns; only
		/// the two dates are read as nullable. DeductCapacity is read as a byte and converted to
		/// bool, with false as the fallback.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// 0.Pr_Code
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			// 1.PCDescription
			PCDescription = _pCDescription = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			// 2.MaterialType
			MaterialType = _materialType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// 3.DeductCapacity
			DeductCapacity = _deductCapacity = Utilities.ConvertType<bool>(rs.GetByte(3), false);
			// 4.Unused
			Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// 5.ColorCode
			ColorCode = _colorCode = rs.GetInt32(5);
			// 6.InsertedBy
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			// 7.InsertedDateTime
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
			// 8.LastChangedBy
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			// 9.LastChangedDateTime
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
			// 10.SeqNum
			SeqNum = _seqNum = rs.GetInt32(10);
		}

		/// <summary>
		/// Overwrites the properties but not the cached fields or SeqNum. A later Save on this
		/// instance therefore sees the merged values as changes against what was loaded, and
		/// updates the same row.
		/// </summary>
		public void Merge(XMATPC xmatpc)
		{
			if (xmatpc != null)
			{
				Pr_Code = xmatpc.Pr_Code;
				PCDescription = xmatpc.PCDescription;
				MaterialType = xmatpc.MaterialType;
				DeductCapacity = xmatpc.DeductCapacity;
				Unused = xmatpc.Unused;
				ColorCode = xmatpc.ColorCode;
				InsertedBy = xmatpc.InsertedBy;
				InsertedDateTime = xmatpc.InsertedDateTime;
				LastChangedBy = xmatpc.LastChangedBy;
				LastChangedDateTime = xmatpc.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion
	
		#region Persistant properties 

		#region Pr_Code
		public string Pr_Code
		{ get; set; }
		#endregion

		#region PCDescription
		public string PCDescription
		{ get; set; }
		#endregion

		#region MaterialType
		public string MaterialType
		{ get; set; }
		#endregion

		#region DeductCapacity
		public bool DeductCapacity
		{ get; set; }
		#endregion

		#region Unused
		public string Unused
		{ get; set; }
		#endregion

		#region ColorCode
		public int ColorCode
		{ get; set; }
		#endregion

		#region InsertedBy
		public string InsertedBy
		{ get; internal set; }
		#endregion

		#region InsertedDateTime
		public DateTime? InsertedDateTime
		{ get; internal set; }
		#endregion

		#region LastChangedBy
		public string LastChangedBy
		{ get; internal set; }
		#endregion

		#region LastChangedDateTime
		public DateTime? LastChangedDateTime
		{ get; internal set; }
		#endregion

		#region SeqNum
		public int SeqNum
		{ get; internal set; }
		#endregion

		#endregion

		#region Class properties 

		/// <summary>
		/// SeqNum is 0 until an insert returns an identity or a row is read, and Delete sets it
		/// back to 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (this.SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return ExistsInDatabase == false; }
		}

		/// <summary>
		/// Gives "0" for an instance not yet stored.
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
			get { return XMATPC.TABLE; }
		}

		#endregion

		#region Instance methods 

		#region Save (Update existing only)
		/// <summary>
		/// Validation errors or an IsError set by PreSave stop the write, but the response list is
		/// still returned. Exceptions are logged and added to the result rather than thrown, so
		/// callers must check the result.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			Validation.IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
    					result = new OperationResponseList(ModelOperation.Update, skipValidation, this);

    					PreSave(result, skipValidation);
    					
						if (skipValidation == false)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}

    					if (result.IsError == false)
    					{

							// first decides whether a comma goes before the next SET item;
							// saveRecord stays false when no column differs from its cached value.
							bool first = true;
							bool saveRecord = false;

							// Only editable columns are compared; the audit columns and SeqNum are
							// never written by this statement. Example: loaded ColorCode 0, now 5,
							// nothing else changed, LastChangedDateTime null gives "UPDATE
							// [dbo].[XMATPC] SET [ColorCode]=@ColorCode WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime] IS NULL".
							cmd.CommandText =
								"UPDATE [dbo].[XMATPC] SET ";
							if (this.Pr_Code != this._pr_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code));
								saveRecord = true;
								first = false;
							}
							if (this.PCDescription != this._pCDescription)
							{
								cmd.CommandText += (first ? "" : ",") + "[PCDescription]=@PCDescription";
								SqlHelper.AddWithValue(cmd, "@PCDescription", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.PCDescription));
								saveRecord = true;
								first = false;
							}
							if (this.MaterialType != this._materialType)
							{
								cmd.CommandText += (first ? "" : ",") + "[MaterialType]=@MaterialType";
								SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.MaterialType));
								saveRecord = true;
								first = false;
							}
							if (this.DeductCapacity != this._deductCapacity)
							{
								cmd.CommandText += (first ? "" : ",") + "[DeductCapacity]=@DeductCapacity";
								SqlHelper.AddWithValue(cmd, "@DeductCapacity", this.DeductCapacity);
								saveRecord = true;
								first = false;
							}
							if (this.Unused != this._unused)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));
								saveRecord = true;
								first = false;
							}
							if (this.ColorCode != this._colorCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[ColorCode]=@ColorCode";
								SqlHelper.AddWithValue(cmd, "@ColorCode", this.ColorCode);
								saveRecord = true;
								first = false;
							}

							// Matching on both SeqNum and the LastChangedDateTime this instance
							// loaded means the update finds no row if that timestamp has changed
							// in the database since the load.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// A separate IS NULL branch is needed because comparing a column to
							// NULL with = never matches in SQL.
							if (this.LastChangedDateTime.HasValue == false)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// With no changed column the statement is never run and Refresh is
							// skipped, but PostSave still runs.
							if (saveRecord)
							{
								SqlResponse response = cmd.ExecuteUpdateWithErrorReporting(1);
    							result.AddResult("Save", response);
    							if (response.IsError == false) { Refresh(); }
							}

    						PostSave(result, skipValidation);
    					}
					}
					else
					{
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(result, skipValidation);

						if (skipValidation == false)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}
    					
						if (result.IsError == false)
						{
							// Audit columns and SeqNum are left for the database to fill, and
							// Refresh reads them back.
							cmd.CommandText =
								"INSERT INTO [dbo].[XMATPC] ([Pr_Code],[PCDescription],[MaterialType],[DeductCapacity],[Unused],[ColorCode]) " +
								"VALUES (@Pr_Code,@PCDescription,@MaterialType,@DeductCapacity,@Unused,@ColorCode)";

							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code));
							SqlHelper.AddWithValue(cmd, "@PCDescription", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.PCDescription));
							SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.MaterialType));
							SqlHelper.AddWithValue(cmd, "@DeductCapacity", this.DeductCapacity);
							SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));
							SqlHelper.AddWithValue(cmd, "@ColorCode", this.ColorCode);

						    var response = cmd.ExecuteInsertWithIdentityWithErrorReporting();
    						result.AddResult("Save", response);
    						if (response.IsError == false) 
							{ 
								// The new identity must be set before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = response.Identity; 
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
				// If the exception happens before the response list is created, for example
				// while opening the command, one is created here to carry it.
				if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", ex);
			}


			return result;
		}
		#endregion

		#region Refresh
		/// <summary>
		/// Returns false and leaves the instance unchanged when no row has this SeqNum, for example
		/// while it is still 0. Exceptions are logged and also give false.
		/// </summary>
		public override bool Refresh()
		{
			var result = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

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
		#endregion


		#region Get By Id

		#region Get
		/// <summary>
		/// Gives null both for no matching row and for an exception, which is only logged.
		/// </summary>
		public static XMATPC Get(int SeqNum)
		{
			XMATPC result = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) { result = new XMATPC(rs); }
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
    #endregion
		#region GetMultiple
		/// <summary>
		/// Unlike the single-id Get, an exception here yields an empty list rather than null, so an
		/// error and a list of ids with no matching rows look the same to the caller.
		/// </summary>
		public static List<XMATPC> Get(List<int> SeqNum)
		{
			var result = new List<XMATPC>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE ";
					// The SeqNum condition is built from the id list and appended right after
					// WHERE.
					cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) { result.Add(new XMATPC(rs)); }
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<XMATPC>();
			}

      return result;
		}
    #endregion

		#endregion
		#region Reset From Cache
		/// <summary>
		/// Restores every property, SeqNum included, to the values last read or set by a
		/// constructor, discarding unsaved edits and Merge results.
		/// </summary>
		public void ResetFromCached()
		{
			Pr_Code = _pr_Code;
			PCDescription = _pCDescription;
			MaterialType = _materialType;
			DeductCapacity = _deductCapacity;
			Unused = _unused;
			ColorCode = _colorCode;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
		}
		#endregion


		#region Delete
		/// <summary>
		/// The result list is created first, so it is never null, even when an exception is caught.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						validator = GetDataValidator();
						result.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (result.IsError == false)
					{
						cmd.CommandText =
							"DELETE FROM [dbo].[XMATPC]" +
							" WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						SqlResponse response = cmd.ExecuteDeleteWithErrorReporting();
						result.AddResult("Delete", response);

						// PostDelete runs whether or not the delete itself reported an error.
						PostDelete(result);

						// After a successful delete, SeqNum becomes 0, so ExistsInDatabase turns
						// false and a later Save on this instance inserts a new row. The editable
						// values are kept for that purpose.
						if (response.IsError == false) 
						{ 
							SeqNum = _seqNum = 0; 
							_insertedBy = _insertedBy = "";
							InsertedBy = _insertedBy;
							InsertedDateTime = _insertedDateTime = null;
							_lastChangedBy = _lastChangedBy = "";
							LastChangedBy = _lastChangedBy;
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result.AddResult("Delete", ex);
			}

			return result;
		}
		#endregion

		#region ToString
		public override String ToString()
		{
			return "XMATPC";
		}
		#endregion

		#region Equals
		/// <summary>
		/// Identity is SeqNum alone, so two instances that are not yet stored, both with SeqNum 0,
		/// compare equal. GetHashCode uses the same field to stay consistent with this.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj is XMATPC &&
				  this.SeqNum == ((XMATPC)obj).SeqNum;
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

		#endregion
	}
}
