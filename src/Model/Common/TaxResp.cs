/*
 * Maps rows of the TaxResp table to objects and back, keeping two copies of each column: public
 * properties that callers edit, and private fields that hold the values last loaded or saved. Rows
 * arrive through the static Get methods or Refresh. All of these run BASE_QUERY and hand the
 * reader to Init, whose column ordinals follow that query's column order. Save inserts when SeqNum
 * is 0; otherwise it issues an UPDATE listing only the properties that differ from their private
 * fields, guarded by the loaded LastChangedDateTime. After either succeeds, Refresh reloads the
 * row so both copies agree again. Delete removes the row by SeqNum and resets the key, so the
 * object counts as unsaved.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Text;
using System.Collections.Generic;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class TaxResp : AbstractModel
	{
		#region Constants
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxResp).FullName);

		/// <summary>
		/// The table name is also what ToString and DefaultFriendlyName return.
		/// </summary>
		public static readonly String TABLE = "TaxResp";

		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Store = "Store";
		public static readonly String CN_Act = "Act";
		public static readonly String CN_Desc = "Desc";
		public static readonly String CN_SS_Number = "SS_Number";
		public static readonly String CN_FullName = "FullName";
		public static readonly String CN_Level = "Level";
		public static readonly String CN_Type = "Type";
		public static readonly String CN_State = "State";
		public static readonly String CN_EmployerResp = "EmployerResp";
		public static readonly String CN_EmployeeResp = "EmployeeResp";
		public static readonly String CN_PayDate = "PayDate";
		public static readonly String CN_ChkNum = "ChkNum";
		public static readonly String CN_DateSeqNum = "DateSeqNum";
		public static readonly String CN_Voided = "Voided";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The column order here fixes the ordinals 0 to 18 that Init reads, so adding or moving a
		/// column needs the same change there. The trailing space lets callers append WHERE
		/// directly, as Refresh does. The NOLOCK hint reads without taking shared locks, so rows
		/// from uncommitted transactions can be returned.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [TaxResp].[SeqNum],[TaxResp].[Store],[TaxResp].[Act],[TaxResp].[Desc],[TaxResp].[SS_Number],[TaxResp].[FullName],[TaxResp].[Level],[TaxResp].[Type],[TaxResp].[State],[TaxResp].[EmployerResp],[TaxResp].[EmployeeResp],[TaxResp].[PayDate],[TaxResp].[ChkNum],[TaxResp].[DateSeqNum],[TaxResp].[Voided],[TaxResp].[InsertedBy],[TaxResp].[InsertedDateTime],[TaxResp].[LastChangedBy],[TaxResp].[LastChangedDateTime] FROM [dbo].[TaxResp] WITH(NOLOCK) ";
		#endregion

		#region DB Field Sizes
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region Fields
		/// <summary>
		/// These fields hold the values as last set by a constructor, Init or Delete. Save compares
		/// each property to its field to decide which columns go into the UPDATE, and
		/// ResetFromCached copies them back.
		/// </summary>
		private int _seqNum = 0;
		private int _store = 0;
		private int _act = 0;
		private string _desc;
		private string _sS_Number;
		private string _fullName;
		private string _level;
		private string _type;
		private string _state;
		private double _employerResp = 0;
		private double _employeeResp = 0;
		private Date _payDate = null;
		private int _chkNum = 0;
		private bool _dateSeqNum = false;
		private bool _voided = false;
		private string _insertedBy;
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime = null;
		#endregion

		#region Constructor / Init
		/// <summary>
		/// Each assignment sets the property and its cached field together, so a new object starts
		/// with no pending changes and with SeqNum 0, which makes its first Save an insert.
		/// </summary>
		public TaxResp() : base()
		{
			SeqNum = _seqNum = 0;
			Store = _store = 0;
			Act = _act = 0;
			Desc = _desc = "";
			SS_Number = _sS_Number = "";
			FullName = _fullName = "";
			Level = _level = "";
			Type = _type = "";
			State = _state = "";
			EmployerResp = _employerResp = 0d;
			EmployeeResp = _employeeResp = 0d;
			PayDate = _payDate = null;
			ChkNum = _chkNum = 0;
			DateSeqNum = _dateSeqNum = false;
			Voided = _voided = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true the copy keeps SeqNum 0, so saving it inserts a new row
		/// with the same values; pass false to get a second object for the same row. The chained
		/// constructor has already run AddOnInit(true); a null source keeps its defaults and skips
		/// AddOnInit(false).
		/// </summary>
		public TaxResp(TaxResp taxresp, bool clearPrimaryKey = true) : this()
		{
			if (taxresp != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = taxresp.SeqNum;
				}
				Store = _store = taxresp.Store;
				Act = _act = taxresp.Act;
				Desc = _desc = taxresp.Desc;
				SS_Number = _sS_Number = taxresp.SS_Number;
				FullName = _fullName = taxresp.FullName;
				Level = _level = taxresp.Level;
				Type = _type = taxresp.Type;
				State = _state = taxresp.State;
				EmployerResp = _employerResp = taxresp.EmployerResp;
				EmployeeResp = _employeeResp = taxresp.EmployeeResp;
				PayDate = _payDate = taxresp.PayDate;
				ChkNum = _chkNum = taxresp.ChkNum;
				DateSeqNum = _dateSeqNum = taxresp.DateSeqNum;
				Voided = _voided = taxresp.Voided;
				InsertedBy = _insertedBy = taxresp.InsertedBy;
				InsertedDateTime = _insertedDateTime = taxresp.InsertedDateTime;
				LastChangedBy = _lastChangedBy = taxresp.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = taxresp.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Called by the Get methods with a reader already positioned on a row; the reader must
		/// carry BASE_QUERY's columns in that order.
		/// </summary>
		internal TaxResp(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// Reads by ordinal, so it depends on BASE_QUERY's column order. Writing both the property
		/// and the cached field means a reload, such as Refresh after Save, discards pending edits
		/// and restarts change detection. The string columns are read with GetString, which throws
		/// on a database NULL, so those columns must hold values. PayDate arrives as text and is
		/// parsed by Date.DateFromString; the two flags arrive as bytes and are converted to bool,
		/// with false as the fallback.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Store = _store = rs.GetInt32(1);
			Act = _act = rs.GetInt32(2);
			Desc = _desc = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			SS_Number = _sS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			FullName = _fullName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Level = _level = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			EmployerResp = _employerResp = rs.GetDouble(9);
			EmployeeResp = _employeeResp = rs.GetDouble(10);
			PayDate = _payDate = Date.DateFromString(rs.GetString(11));
			ChkNum = _chkNum = rs.GetInt32(12);
			DateSeqNum = _dateSeqNum = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			Voided = _voided = Utilities.ConvertType<bool>(rs.GetByte(14), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 16);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 18);
		}
		#endregion

		#region Merge
		/// <summary>
		/// Copies every property except SeqNum but leaves the cached fields alone, so the merged
		/// values count as changes and a later Save writes them to this object's row. The audit
		/// properties are copied too, but Save never sends those columns. AddOnInit(false) runs
		/// even when the source is null.
		/// </summary>
		public void Merge(TaxResp taxresp)
		{
			if (taxresp != null)
			{
				Store = taxresp.Store;
				Act = taxresp.Act;
				Desc = taxresp.Desc;
				SS_Number = taxresp.SS_Number;
				FullName = taxresp.FullName;
				Level = taxresp.Level;
				Type = taxresp.Type;
				State = taxresp.State;
				EmployerResp = taxresp.EmployerResp;
				EmployeeResp = taxresp.EmployeeResp;
				PayDate = taxresp.PayDate;
				ChkNum = taxresp.ChkNum;
				DateSeqNum = taxresp.DateSeqNum;
				Voided = taxresp.Voided;
				InsertedBy = taxresp.InsertedBy;
				InsertedDateTime = taxresp.InsertedDateTime;
				LastChangedBy = taxresp.LastChangedBy;
				LastChangedDateTime = taxresp.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// SeqNum and the four audit properties can be set only inside this assembly; their stored
		/// values come back through Init.
		/// </summary>
		public int SeqNum { get; internal set; }
		public int Store { get; set; }
		public int Act { get; set; }
		public string Desc { get; set; }
		public string SS_Number { get; set; }
		public string FullName { get; set; }
		public string Level { get; set; }
		public string Type { get; set; }
		public string State { get; set; }
		public double EmployerResp { get; set; }
		public double EmployeeResp { get; set; }
		public Date PayDate { get; set; }
		public int ChkNum { get; set; }
		public bool DateSeqNum { get; set; }
		public bool Voided { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		/// <summary>
		/// SeqNum is the identity the database assigns on insert, so 0 means the object has no row
		/// yet.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (SeqNum != 0); }
		}
		public override bool IsInsert
		{
			get { return (!ExistsInDatabase); }
		}

		/// <summary>
		/// Returns SeqNum as text, so any unsaved object shows 0.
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

		/// <summary>
		/// Both branches run PreSave, then validation unless skipped, and touch the database only
		/// if results hold no error; PostSave runs only after that check passes. Any exception is
		/// logged and added to results instead of propagating, so callers read the outcome from the
		/// returned list. The catch block creates that list if the failure came before either
		/// branch built it.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList results = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand dbcmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						results = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(results, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							results.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!results.IsError)
						{

							// firstEntry controls the comma between SET items, and
							// atLeastOneFieldChanged decides whether the command runs at all. For
							// example, if only Store and State were edited, the command becomes
							// SET [Store]=@Store,[State]=@State followed by the WHERE clause
							// below.
							bool firstEntry = true;
							bool atLeastOneFieldChanged = false;


							dbcmd.CommandText = "UPDATE [dbo].[TaxResp] SET ";

							if (Store != _store)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(dbcmd, "@Store", Store);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (Act != _act)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Act]=@Act";
								SqlHelper.AddWithValue(dbcmd, "@Act", Act);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (Desc != _desc)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Desc]=@Desc";
								// Text columns are sent as fixed-length Char parameters sized 12,
								// 11, 40, 1, 1 and 5, the same sizes as in the insert; keep both
								// places in step with the table.
								SqlHelper.AddWithValue(dbcmd, "@Desc", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, Desc));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (SS_Number != _sS_Number)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[SS_Number]=@SS_Number";
								SqlHelper.AddWithValue(dbcmd, "@SS_Number", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, SS_Number));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (FullName != _fullName)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[FullName]=@FullName";
								SqlHelper.AddWithValue(dbcmd, "@FullName", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, FullName));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (Level != _level)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Level]=@Level";
								SqlHelper.AddWithValue(dbcmd, "@Level", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Level));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (Type != _type)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(dbcmd, "@Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Type));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (State != _state)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[State]=@State";
								SqlHelper.AddWithValue(dbcmd, "@State", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, State));
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							// Doubles are compared exactly, so any difference, however small, adds
							// the column to the update.
							if (EmployerResp != _employerResp)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[EmployerResp]=@EmployerResp";
								SqlHelper.AddWithValue(dbcmd, "@EmployerResp", EmployerResp);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (EmployeeResp != _employeeResp)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[EmployeeResp]=@EmployeeResp";
								SqlHelper.AddWithValue(dbcmd, "@EmployeeResp", EmployeeResp);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (PayDate != _payDate)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[PayDate]=@PayDate";
								SqlHelper.AddWithValue(dbcmd, "@PayDate", PayDate);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (ChkNum != _chkNum)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[ChkNum]=@ChkNum";
								SqlHelper.AddWithValue(dbcmd, "@ChkNum", ChkNum);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (DateSeqNum != _dateSeqNum)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[DateSeqNum]=@DateSeqNum";
								SqlHelper.AddWithValue(dbcmd, "@DateSeqNum", DateSeqNum);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}
							if (Voided != _voided)
							{
								dbcmd.CommandText += (firstEntry ? "" : ",") + "[Voided]=@Voided";
								SqlHelper.AddWithValue(dbcmd, "@Voided", Voided);
								atLeastOneFieldChanged = true;
								firstEntry = false;
							}

							// The row is matched by SeqNum and by the LastChangedDateTime read
							// when it was loaded, so if the stored value no longer equals the
							// loaded one, no row matches.
							dbcmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(dbcmd, "@SeqNum", SeqNum);

							// A null loaded value needs IS NULL here, because a comparison with =
							// NULL never matches in SQL.
							if (LastChangedDateTime == null)
							{
								dbcmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								dbcmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(dbcmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns the command is built but never sent, and
							// PostSave still runs.
							if (atLeastOneFieldChanged)
							{
								SqlResponse sqlResp = SqlHelper.ExecuteUpdateWithErrorReporting(dbcmd, 1);
								results.AddResult("Save", sqlResp);

								if (!sqlResp.IsError)
								{
									// Reloading copies the stored row into both the properties and
									// the cached fields, including the audit columns that Save
									// does not write.
									Refresh();
								}
							}

							PostSave(results, skipValidation);
						}
					}
					else
					{
						results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(results, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							results.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!results.IsError)
						{

							dbcmd.CommandText = "INSERT INTO [dbo].[TaxResp] ([Store],[Act],[Desc],[SS_Number],[FullName],[Level],[Type],[State],[EmployerResp],[EmployeeResp],[PayDate],[ChkNum],[DateSeqNum],[Voided]) VALUES (@Store,@Act,@Desc,@SS_Number,@FullName,@Level,@Type,@State,@EmployerResp,@EmployeeResp,@PayDate,@ChkNum,@DateSeqNum,@Voided)";
							// Unlike the update, the insert always sends all fourteen editable
							// columns. SeqNum and the audit columns are left out; the new identity
							// comes back through sqlResp.Identity and the rest through Refresh.
							SqlHelper.AddWithValue(dbcmd, "@Store", Store);
							SqlHelper.AddWithValue(dbcmd, "@Act", Act);
							SqlHelper.AddWithValue(dbcmd, "@Desc", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, Desc));
							SqlHelper.AddWithValue(dbcmd, "@SS_Number", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, SS_Number));
							SqlHelper.AddWithValue(dbcmd, "@FullName", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, FullName));
							SqlHelper.AddWithValue(dbcmd, "@Level", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Level));
							SqlHelper.AddWithValue(dbcmd, "@Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Type));
							SqlHelper.AddWithValue(dbcmd, "@State", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, State));
							SqlHelper.AddWithValue(dbcmd, "@EmployerResp", EmployerResp);
							SqlHelper.AddWithValue(dbcmd, "@EmployeeResp", EmployeeResp);
							SqlHelper.AddWithValue(dbcmd, "@PayDate", PayDate);
							SqlHelper.AddWithValue(dbcmd, "@ChkNum", ChkNum);
							SqlHelper.AddWithValue(dbcmd, "@DateSeqNum", DateSeqNum);
							SqlHelper.AddWithValue(dbcmd, "@Voided", Voided);

							SqlResponse sqlResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbcmd);
							results.AddResult("Save", sqlResp);

							if (!sqlResp.IsError)
							{
								// Setting SeqNum first is what lets Refresh find the new row and
								// sends later saves down the update branch.
								SeqNum = sqlResp.Identity;
								Refresh();
							}

							PostSave(results, skipValidation);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				if (results == null)
				{
					// ExistsInDatabase is evaluated again here, so an exception raised after an
					// insert assigned SeqNum is reported as an Update.
					results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				results.AddResult("Save", e);
			}

			return results;
		}

		/// <summary>
		/// Reloads the row for the current SeqNum. If no row is found it returns false and changes
		/// nothing; any error is logged and also returns false.
		/// </summary>
		public override bool Refresh()
		{
			bool bRefreshed = false;
			try
			{
				using (SqlCommand dbcmd = DbLogon.SqlCommand)
				{
					dbcmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(dbcmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = dbcmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							bRefreshed = true;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				bRefreshed = false;
			}
			return bRefreshed;
		}

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails, so the result
		/// alone does not tell the two apart.
		/// </summary>
		public static TaxResp Get(int SeqNum)
		{
			TaxResp result = null;

			try
			{
				using (SqlCommand dbcmd = DbLogon.SqlCommand)
				{
					dbcmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(dbcmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = dbcmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new TaxResp(rs);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// On failure any rows already read are replaced by an empty list, so the result holds
		/// either every matched row or none. Ids with no row are simply absent, and rows come back
		/// in the order the database returns them.
		/// </summary>
		public static List<TaxResp> Get(List<int> SeqNum)
		{
			List<TaxResp> result = new List<TaxResp>();

			try
			{
				using (SqlCommand dbcmd = DbLogon.SqlCommand)
				{
					dbcmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(dbcmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = dbcmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new TaxResp(rs));
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				result = new List<TaxResp>();
			}
			return result;
		}

		/// <summary>
		/// Reset the values to the ones this was created with.
		/// </summary>
		public void ResetFromCached()
		{
			// Returns the object to its state after the last load, save or Delete, so a following
			// Save finds no changed columns and sends no UPDATE.
			SeqNum = _seqNum;
			Store = _store;
			Act = _act;
			Desc = _desc;
			SS_Number = _sS_Number;
			FullName = _fullName;
			Level = _level;
			Type = _type;
			State = _state;
			EmployerResp = _employerResp;
			EmployeeResp = _employeeResp;
			PayDate = _payDate;
			ChkNum = _chkNum;
			DateSeqNum = _dateSeqNum;
			Voided = _voided;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save there is no pre-step before validation, and PostDelete runs after the delete
		/// whether or not the response reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand dbcmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						results.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!results.IsError)
					{
						dbcmd.CommandText = "DELETE FROM [dbo].[TaxResp] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(dbcmd, "@SeqNum", SeqNum);
						SqlResponse sqlResp = SqlHelper.ExecuteDeleteWithErrorReporting(dbcmd);
						results.AddResult("Delete", sqlResp);

						PostDelete(results);

						if (!sqlResp.IsError)
						{
							// Clearing the key makes ExistsInDatabase false, so saving this object
							// again inserts a new row with its current values. The other cached
							// fields are kept, so they still match their properties.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				results.AddResult("Delete", e);
			}

			return results;
		}

		/// <summary>
		/// Gives only the table name, with no row values.
		/// </summary>
		public override String ToString()
		{
			return TABLE;
		}

		/// <summary>
		/// Identity is SeqNum alone, so any two unsaved objects (both 0) compare equal and hash
		/// alike, and equal objects can hold different values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is TaxResp && ((TaxResp)obj).SeqNum == SeqNum);
		}
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Finds the tax rows for one pay history entry by matching SSN, pay date and check number.
		/// A null argument or any exception gives an empty list, never a partial one.
		/// </summary>
		public static List<TaxResp> Get(PayHistory payHistory)
		{
			List<TaxResp> tList = new List<TaxResp>();
			try
			{
				if (payHistory != null)
				{
					using (SqlCommand dbcmd = DbLogon.SqlCommand)
					{
						dbcmd.CommandText = BASE_QUERY + " WHERE [SS_Number]=@SSN AND [PayDate]=@PayDate AND [ChkNum]=@ChkNum";
						SqlHelper.AddWithValue(dbcmd, "@SSN", payHistory.SS_Number);
						SqlHelper.AddWithValue(dbcmd, "@PayDate", payHistory.PayDate);
						SqlHelper.AddWithValue(dbcmd, "@ChkNum", payHistory.Chk_Num);
						using (SqlDataReader rs = dbcmd.ExecuteReader())
						{
							while (rs.Read())
							{
								tList.Add(new TaxResp(rs));
							}
						}
					}
				}
			}
			catch (System.Exception)
			{
				tList = new List<TaxResp>();
			}
			return tList;
		}
	}
}
