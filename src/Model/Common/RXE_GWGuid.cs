/*
 * Maps one row of the RXE_GWGuid table to an object and reads, inserts, updates and deletes that
 * row through SqlCommand. Each loaded value is kept twice, once in a public property and once in a
 * private cached field, and Init is where database values enter both. Save compares properties
 * against the cached fields to build an UPDATE of only the changed editable columns, guarded by
 * the loaded LastChangedDateTime. An insert writes the three editable columns, takes the new
 * identity into SeqNum and calls Refresh so the cached fields and audit columns match the stored
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;
using System.Linq;

namespace Zenlavo.Model.Common
{
	public class RXE_GWGuid : AbstractModel
	{
		public static readonly string TABLE = "RXE_GWGuid";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Name = "Name";
		public static readonly string CN_Guid = "Guid";
		public static readonly string CN_Path = "Path";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Lengths passed to the VarChar parameters for the matching columns.
		/// </summary>
		public static readonly int NAME_SIZE = 255;
		public static readonly int GUID_SIZE = 100;
		public static readonly int PATH_SIZE = 512;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// The column order here must match the ordinals Init reads (0 to 7), and the trailing
		/// space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
									   + "[RXE_GWGuid].[SeqNum],[RXE_GWGuid].[Name],[RXE_GWGuid].[Guid],[RXE_GWGuid].[Path],[RXE_GWGuid].[InsertedBy],[RXE_GWGuid].[InsertedDateTime],[RXE_GWGuid].[LastChangedBy],[RXE_GWGuid].[LastChangedDateTime] "
									   + "FROM [dbo].[RXE_GWGuid] WITH(NOLOCK) ";
		/* members */
		private int _seqNum;
		/// <summary>
		/// Values as last read from or written to the database; Save detects edits by comparing the
		/// properties against these, and ResetFromCached copies them back.
		/// </summary>
		private string _name;
		private string _guid;
		private string _path;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		/* accessors */
		public int SeqNum { get; internal set; }
		public string Name { get; set; }
		public string Guid { get; set; }
		public string Path { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		/* functions */
		public override bool ExistsInDatabase
		{
			get { return (SeqNum != 0); }
		}
		public override bool IsInsert
		{
			get { return (!ExistsInDatabase); }
		}
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		/// <summary>
		/// Returns the response list instead of throwing; validation errors stop the SQL, and
		/// PreSave runs before validation on both the update and insert paths.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError) {
							bool first = true;
							bool change = false;
							// Each changed column appends its assignment, with a comma after the
							// first one. If only Path changed the text becomes "UPDATE
							// [dbo].[RXE_GWGuid] SET [Path]=@Path WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							command.CommandText = "UPDATE [dbo].[RXE_GWGuid] SET ";
							if (Name != _name) {
								command.CommandText += (!first ? "," : "") + "[Name]=@Name";
								SqlHelper.AddWithValue(command, "@Name", SqlDbType.VarChar, NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Name));
								change = true;
								first = false;
							}
							if (Guid != _guid) {
								command.CommandText += (!first ? "," : "") + "[Guid]=@Guid";
								SqlHelper.AddWithValue(command, "@Guid", SqlDbType.VarChar, GUID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Guid));
								change = true;
								first = false;
							}
							if (Path != _path) {
								command.CommandText += (!first ? "," : "") + "[Path]=@Path";
								SqlHelper.AddWithValue(command, "@Path", SqlDbType.VarChar, PATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, Path));
								change = true;
								first = false;
							}
							// Audit columns are never written by this statement, so InsertedBy and
							// the other audit values changed on the object are ignored here.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// The row only matches if its LastChangedDateTime still equals the
							// loaded value, so an update made elsewhere since loading leaves no
							// row matched; SQL needs IS NULL because "= NULL" never matches.
							if (!LastChangedDateTime.HasValue) {
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else {
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column the text has an empty SET list, so it is only
							// executed when something changed.
							if (change) {
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError) {
									//
									// forcing refresh of data
									//
									Refresh();
								}
							}
							// Runs even when nothing was written, but not when validation failed.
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
							command.CommandText = "INSERT INTO [dbo].[RXE_GWGuid] ([Name],[Guid],[Path]) VALUES (@Name,@Guid,@Path)";
							SqlHelper.AddWithValue(command, "@Name", SqlDbType.VarChar, NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Name));
							SqlHelper.AddWithValue(command, "@Guid", SqlDbType.VarChar, GUID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Guid));
							SqlHelper.AddWithValue(command, "@Path", SqlDbType.VarChar, PATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, Path));
							SqlResponse xx_sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							operationResponseList.AddResult("Save", xx_sqlResponse);
							if (!xx_sqlResponse.IsError) {
								// SeqNum must be set before Refresh, whose WHERE clause looks the
								// row up by it.
								SeqNum = xx_sqlResponse.Identity;
								//
								// forcing refresh of data
								//
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				// The list is still null if the exception came before it was created, such as when
				// obtaining the command.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}
		/// <summary>
		/// Returns false when no row has this SeqNum or on any exception, and the object is left
		/// unchanged in both cases.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns null both when no row exists and on a database error, so callers cannot tell
		/// these apart.
		/// </summary>
		public static RXE_GWGuid Get(int SeqNum)
		{
			RXE_GWGuid result = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader()) {
						if (rs.Read()) {
							result = new RXE_GWGuid(rs);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				result = null;
			}
			return result;
		}
		/// <summary>
		/// On an exception any rows already read are discarded and an empty list is returned.
		/// </summary>
		public static List<RXE_GWGuid> Get(List<int> SeqNum)
		{
			List<RXE_GWGuid> result = new List<RXE_GWGuid>();
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader()) {
						while (rs.Read()) {
							result.Add(new RXE_GWGuid(rs));
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				result = new List<RXE_GWGuid>();
			}
			return result;
		}
		/// <summary>
		/// Discards unsaved edits; after a failed update this restores the values last loaded.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Name = _name;
			Guid = _guid;
			Path = _path;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		/// <summary>
		/// Unlike Save, PreSave is not called; PostDelete runs after the delete attempt whether it
		/// succeeded or not, but not when validation failed.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError) {
						command.CommandText = "DELETE FROM [dbo].[RXE_GWGuid] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
						SqlResponse xx_sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						operationResponseList.AddResult("Delete", xx_sqlResponse);
						PostDelete(operationResponseList);
						if (!xx_sqlResponse.IsError) {
							// Clearing the key makes the object count as new, and Name, Guid and
							// Path are kept, so a later Save inserts a fresh row with them.
							SeqNum = _seqNum = default(int);
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = default(DateTime?);
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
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
		public override string ToString()
		{
			return typeof(RXE_GWGuid).Name;
		}
		public override bool Equals(object obj)
		{
			// Identity is by SeqNum only, so any two unsaved objects (SeqNum 0) are equal.
			return ((obj != null) && (obj is RXE_GWGuid) && ((RXE_GWGuid)obj).SeqNum == SeqNum);
		}
		public override int GetHashCode()
		{
			// The hash follows SeqNum, which changes on insert and delete, so objects should not
			// sit in hashed collections across those calls.
			return SeqNum.GetHashCode();
		}
		/* constructors */
		/// <summary>
		/// default constructor
		/// </summary>
		public RXE_GWGuid()
		{
			// Strings start as empty rather than null so properties and cached fields compare
			// equal until edited.
			SeqNum = _seqNum = default(int);
			Name = _name = "";
			Guid = _guid = "";
			Path = _path = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = default(DateTime?);
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
			AddOnInit(true);
		}
		/// <summary>
		/// memberwise constructor
		/// </summary>
		public RXE_GWGuid(RXE_GWGuid rxe_gwguid, bool clearPrimaryKey = true)
			: this()
		{
			// With the default clearPrimaryKey the copy keeps SeqNum 0 and a Save inserts a new
			// row; the cached fields take the source values, so only later edits count as changes
			// for an update.
			if (rxe_gwguid != null) {
				if (!clearPrimaryKey) SeqNum = _seqNum = rxe_gwguid.SeqNum;
				Name = _name = rxe_gwguid.Name;
				Guid = _guid = rxe_gwguid.Guid;
				Path = _path = rxe_gwguid.Path;
				InsertedBy = _insertedBy = rxe_gwguid.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_gwguid.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_gwguid.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_gwguid.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		internal RXE_GWGuid(SqlDataReader rs)
			: this()
		{
			// Init overwrites the defaults set by the parameterless constructor.
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// private single-point constructor reader
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// GetString throws on a database NULL, so a NULL in any string column makes Refresh
			// return false and Get return null or an empty list.
			SeqNum = _seqNum = rs.GetInt32(0);
			Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Guid = _guid = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Path = _path = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// The date columns go through GetNullableDate, and the string columns through
			// EvalStringIgnoreTab.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}
		/// <summary>
		/// user-defined merge that is used when combining data from multiple records
		/// </summary>
		public void Merge(RXE_GWGuid rxe_gwguid)
		{
			// Only the properties are set, not the cached fields, so merged Name, Guid and Path
			// values count as changes on the next Save; SeqNum is never copied, and a null
			// argument changes no property.
			if (rxe_gwguid != null) {
				Name = rxe_gwguid.Name;
				Guid = rxe_gwguid.Guid;
				Path = rxe_gwguid.Path;
				InsertedBy = rxe_gwguid.InsertedBy;
				InsertedDateTime = rxe_gwguid.InsertedDateTime;
				LastChangedBy = rxe_gwguid.LastChangedBy;
				LastChangedDateTime = rxe_gwguid.LastChangedDateTime;
			}
			AddOnInit(false);
		}
	}
}
