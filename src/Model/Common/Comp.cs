using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Represents the datatype Comp which maps to a SQL Table.
	/// </summary>
	public class Comp : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Comp).FullName);

		/// <summary>
		/// These cached fields hold the values as last loaded or saved; Save compares against them
		/// to build the update and ResetFromCached restores them.
		/// </summary>
		private string _code;
		private string _desc;
		private double _rate;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

		#region Static Decl
		public static readonly string TABLE = @"Comp";
		public static readonly string CN_Code = @"Code";
		public static readonly string CN_Desc = @"Desc";
		public static readonly string CN_Rate = @"Rate";
		public static readonly string CN_InsertedBy = @"InsertedBy";
		public static readonly string CN_InsertedDateTime = @"InsertedDateTime";
		public static readonly string CN_LastChangedBy = @"LastChangedBy";
		public static readonly string CN_LastChangedDateTime = @"LastChangedDateTime";
		public static readonly string CN_SeqNum = @"SeqNum";

		/// <summary>
		/// Max Length for Code.
		/// </summary>
		public static readonly int CODE_SIZE = 6;

		/// <summary>
		/// Max Length for Desc.
		/// </summary>
		public static readonly int DESC_SIZE = 25;

		/// <summary>
		/// Max Length for InsertedBy.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// Max Length for LastChangedBy.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// WITH(NOLOCK) reads without waiting for locks, so results can include uncommitted changes
		/// from other sessions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[Comp].[Code]," +
			"[Comp].[Desc]," +
			"[Comp].[Rate]," +
			"[Comp].[InsertedBy]," +
			"[Comp].[InsertedDateTime]," +
			"[Comp].[LastChangedBy]," +
			"[Comp].[LastChangedDateTime]," +
			"[Comp].[SeqNum] " +
			"FROM [dbo].[Comp] WITH(NOLOCK) ";
		#endregion

		#region Static Methods
		/// <summary>
		/// Any error is logged and an empty list is returned, so a failure looks the same as an
		/// empty table.
		/// </summary>
		public static List<Comp> GetAll() {
			List<Comp> list = new List<Comp>();
			try {
			using (SqlCommand comm = DbLogon.SqlCommand) {
					comm.CommandText = BASE_QUERY;
					using (SqlDataReader rs = comm.ExecuteReader()) {
						while (rs.Read()) {
							list.Add(new Comp(rs));
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				list = new List<Comp>();
			}
			return list;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Both the property and its cached field are set, so a new instance starts with no pending
		/// changes.
		/// </summary>
		public Comp() : base() {
			Code = _code = "";
			Desc = _desc = "";
			Rate = _rate = 0.0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;
			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true the copy keeps SeqNum at 0, so saving it inserts a new
		/// row rather than updating the source row.
		/// </summary>
		public Comp(Comp comp, bool clearPrimaryKey = true) : this() {
			if (comp != null) {
				Code = _code = comp.Code;
				Desc = _desc = comp.Desc;
				Rate = _rate = comp.Rate;
				InsertedBy = _insertedBy = comp.InsertedBy;
				InsertedDateTime = _insertedDateTime = comp.InsertedDateTime;
				LastChangedBy = _lastChangedBy = comp.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = comp.LastChangedDateTime;
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = comp.SeqNum;
				}
				AddOnInit(false);
			}
		}

		internal Comp(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column positions must follow the SELECT order in BASE_QUERY.
		/// </summary>
		private void Init(SqlDataReader rs) {
			Code = _code = rs.GetString(0).EvalStringIgnoreTab();
			Desc = _desc = rs.GetString(1).EvalStringIgnoreTab();
			Rate = _rate = rs.GetDouble(2);
			InsertedBy = _insertedBy = rs.GetString(3).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(4);
			LastChangedBy = _lastChangedBy = rs.GetString(5).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(6);
			SeqNum = _seqNum = rs.GetInt32(7);
		}
		/// <summary>
		/// Merge sets the public properties but not the cached fields, so a later Save sees the
		/// merged values as changes; SeqNum is not copied.
		/// </summary>
		public void Merge(Comp comp) {
			if (comp != null) {
				Code = comp.Code;
				Desc = comp.Desc;
				Rate = comp.Rate;
				InsertedBy = comp.InsertedBy;
				InsertedDateTime = comp.InsertedDateTime;
				LastChangedBy = comp.LastChangedBy;
				LastChangedDateTime = comp.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// DB column Code of type Varchar(6).
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// DB column Desc of type Varchar(25).
		/// </summary>
		public string Desc { get; set; }
		/// <summary>
		/// DB column Rate.
		/// </summary>
		public double Rate { get; set; }
		/// <summary>
		/// DB column InsertedBy of type Varchar(100).
		/// </summary>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// DB column InsertedDateTime of type datetime
		/// Nullable: True.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// DB column LastChangedBy of type Varchar(100).
		/// </summary>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// DB column LastChangedDateTime of type datetime
		/// Nullable: True.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		/// <summary>
		/// DB column SeqNum of type int identity
		/// Primary Key, Required.
		/// </summary>
		public int SeqNum { get; internal set; }
		#endregion

		#region Model Functionality
		/// <summary>
		/// Returns True when this instance exists in the database. 
		/// Returns False when this instance was created but has yet to be stored in the database.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }

		/// <summary>
		/// Returns True if this instance would represent an Insert operation, or False for an Update operation.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// The default friendly identity value of Comp. This is usually the Primary Key. 
		/// </summary>
		public override string DefaultFriendlyIdentity {
			get {
				return SeqNum.ToString();
			}
		}
		/// <summary>
		/// The default friendly name of Comp. This is usually the Table name. 
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Saves this instance to the Database. 
		/// Note: Set Skip Validation when the object is known to be valid (to improve performance). When identity is 0 an insert is performed otherwise an update is performed.
		/// </summary>
		/// <param name="skipValidation">True skips validation</param>
		public override OperationResponseList Save(bool skipValidation = false) {
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;
			try {
				using (SqlCommand comm = DbLogon.SqlCommand) {
					/*
					   Update
					   */
					if (this.ExistsInDatabase) {
						/*
						   First lets validate all the fields
						   */
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError) {
							/*
							   construct the update statement dynamically
							   */
							bool first = true;
							bool doSave = false;
							// The first-flag keeps commas only between assignments, e.g. Desc and
							// Rate changed gives "SET [Desc]=@Desc,[Rate]=@Rate".
							comm.CommandText = "UPDATE [dbo].[Comp] SET ";
							// Only fields that differ from the values cached at load time go into
							// the SET list, so unchanged columns written by others are left alone.
							if (Code != _code) {
								comm.CommandText += ((first ? "" : ",") + "[Code]=@Code");
								comm.AddWithValue("@Code", System.Data.SqlDbType.VarChar, 6, AbstractBaseModel.EvalSqlString(false, true, Code));
								doSave = true;
								first = false;
							}
							if (Desc != _desc) {
								comm.CommandText += ((first ? "" : ",") + "[Desc]=@Desc");
								comm.AddWithValue("@Desc", System.Data.SqlDbType.VarChar, 25, AbstractBaseModel.EvalSqlString(false, true, Desc));
								doSave = true;
								first = false;
							}
							if (Rate != _rate) {
								comm.CommandText += ((first ? "" : ",") + "[Rate]=@Rate");
								comm.AddWithValue("@Rate", Rate);
								doSave = true;
								first = false;
							}
							// The WHERE clause matches on SeqNum and also on LastChangedDateTime,
							// so the update only hits the row if no one changed it since it was
							// loaded; a stale copy matches zero rows instead of overwriting newer
							// data.
							comm.CommandText += " WHERE [SeqNum]=@SeqNum ";
							comm.AddWithValue("@SeqNum", SeqNum);
							// SQL equality never matches NULL, so a row that was never changed has
							// to be matched with IS NULL rather than with a parameter.
							if (!LastChangedDateTime.HasValue) {
								comm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else {
								comm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								comm.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When no field differs from its loaded value, nothing is sent to the
							// database, but PostSave below still runs.
							if (doSave) {
								// One row is expected; zero rows here means the row was deleted or
								// changed by someone else since this copy was read.
								SqlResponse sqlResponse = comm.ExecuteUpdateWithErrorReporting(1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError) {
									// Reloading after a write picks up values the database sets,
									// such as LastChangedDateTime, and resets the cached fields so
									// the next save compares against the new state.
									this.Refresh();
								}
							}
							this.PostSave(operationResponseList, skipValidation);
						}
					}
					/*
					   Insert
					   */
					else {
						/*
						   First lets validate all the fields
						   */
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError) {
							// Only Code, Desc and Rate are written; the audit columns and SeqNum
							// come from the database.
							comm.CommandText = "INSERT INTO [dbo].[Comp] ([Code],[Desc],[Rate]) VALUES (@Code,@Desc,@Rate)";
							comm.AddWithValue("@Code", System.Data.SqlDbType.VarChar, 6, AbstractBaseModel.EvalSqlString(false, true, Code));
							comm.AddWithValue("@Desc", System.Data.SqlDbType.VarChar, 25, AbstractBaseModel.EvalSqlString(false, true, Desc));
							comm.AddWithValue("@Rate", Rate);
							SqlResponse sqlResponse = comm.ExecuteInsertWithIdentityWithErrorReporting();
							operationResponseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError) {
								// The identity returned by the insert becomes SeqNum, which makes
								// ExistsInDatabase true and lets Refresh find the new row.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}
							this.PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				// If the failure happened before operationResponseList was created, one is
				// created here.
				if (operationResponseList == null) {
					operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}
		/// <summary>
		/// Refreshes this instance from the Database. 
		/// </summary>
		public override bool Refresh() {
			// Returns false when no row has this SeqNum, for example after a delete, and the
			// instance is left unchanged.
			bool refreshed = false;
			try {
				using (SqlCommand comm = DbLogon.SqlCommand) {
					comm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					comm.AddWithValue("@SeqNum", this.SeqNum);
					using (SqlDataReader rs = comm.ExecuteReader()) {
						if (rs.Read()) {
							this.Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Returns a Comp by SeqNum. 
		/// Returns null if not found or an error was encountered.
		/// </summary>
		public static Comp Get(int SeqNum) {
			Comp value = null;
			try {
				using (SqlCommand comm = DbLogon.SqlCommand) {
					comm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					comm.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = comm.ExecuteReader()) {
						if (rs.Read()) {
							value = new Comp(rs);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				value = null;
			}
			return value;
		}
		/// <summary>
		/// Returns a list of Comp by SeqNum list. 
		/// Returns an empty list if none are found or an error was encountered.
		/// </summary>
		public static List<Comp> Get(List<int> SeqNum) {
			List<Comp> value = new List<Comp>();
			try {
				using (SqlCommand comm = DbLogon.SqlCommand) {
					comm.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause is built from the list by AddSqlInClause; errors yield an
					// empty list.
					comm.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = comm.ExecuteReader()) {
						while (rs.Read()) {
							value.Add(new Comp(rs));
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				value = new List<Comp>();
			}
			return value;
		}
		/// <summary>
		/// Discards unsaved edits by restoring every property, SeqNum included, to the values last
		/// loaded or saved.
		/// </summary>
		public void ResetFromCached() {
			Code = _code;
			Desc = _desc;
			Rate = _rate;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
		}

		/// <summary>
		/// Deletes this instance from the Database. 
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false) {
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {
				using (SqlCommand comm = DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = this.GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError) {
						comm.CommandText = "DELETE FROM [dbo].[Comp] WHERE [SeqNum]=@SeqNum";
						comm.AddWithValue("@SeqNum", SeqNum);
						SqlResponse sqlResponse = comm.ExecuteDeleteWithErrorReporting();
						operationResponseList.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete succeeded; the cleanup below
						// runs only on success.
						this.PostDelete(operationResponseList);
						if (!sqlResponse.IsError) {
							// Clearing SeqNum makes the instance count as not stored, so saving it
							// again would insert a new row with the same Code, Desc and Rate.
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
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

		public override string ToString() {
			return "Comp";
		}
		/// <summary>
		/// Equality and hash use SeqNum only, so all unsaved instances (SeqNum 0) are equal to one
		/// another.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null && obj is Comp && ((Comp)obj).SeqNum == this.SeqNum;
		}
		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}
		#endregion
	}
}
