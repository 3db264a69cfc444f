/*
 * Maps rows of the XSTATUS table to objects and writes edits back to it. Each instance holds two
 * copies of every column: the public properties callers edit, and private fields holding the
 * values from the last load. Save compares the two to build an UPDATE of only the changed columns,
 * guarded by LastChangedDateTime, or an INSERT with a MAX+1 key. After a successful write it calls
 * Refresh, which reloads the row so both copies match again. Every load goes through BASE_QUERY
 * and Init, which reads columns by position. Static members return full lists, single rows, or a
 * lazily built id/name list kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using NLog;
using Zenlavo.Utility;
using Newtonsoft.Json;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common {
	public class XSTATUS : AbstractModel {
		/// <summary>
		/// Refresh, both Get overloads, Save and Delete log exceptions here and report them through
		/// their return values instead of throwing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(XSTATUS).FullName);

		// DB Table Info
		public static readonly String TABLE = "XSTATUS";

		// DB Column Names
		public static readonly String CN_StatusID = "StatusID";
		public static readonly String CN_Status = "Status";
		public static readonly String CN_Unused = "Unused";
		public static readonly String CN_MP2Status = "MP2Status";
		public static readonly String CN_Mp2Edit = "Mp2Edit";
		public static readonly String CN_ZENLAVOEdit = "ZENLAVOEdit";
		public static readonly String CN_Mp2DoneSig = "Mp2DoneSig";
		public static readonly String CN_Mp2DoneNoSig = "Mp2DoneNoSig";
		public static readonly String CN_StatusOrder = "StatusOrder";
		public static readonly String CN_MP2Accepted = "MP2Accepted";
		public static readonly String CN_MP2Declined = "MP2Declined";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		// Sql Sizes, used to check if serverside validation would fail (based on utf-8 byte[] sizes)
		public static readonly int UNUSED_SIZE = 19;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Cached values from last database load
		private byte _statusID;
		/// <summary>
		/// Save compares each property against its field here to decide which columns go into the
		/// UPDATE, and ResetFromCached copies these fields back into the properties.
		/// </summary>
		private string _status;
		private string _unused;
		private int _mP2Status;
		private bool _mp2Edit;
		private bool _zenlaVoEdit;
		private bool _mp2DoneSig;
		private bool _mp2DoneNoSig;
		private byte _statusOrder;
		private bool _mP2Accepted;
		private bool _mP2Declined;
		private string _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private string _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;

		/// <summary>
		/// Zero marks an unsaved object: Save inserts when StatusID is 0 and updates otherwise, and
		/// a successful Delete sets it back to 0.
		/// </summary>
		public override bool ExistsInDatabase { get { return this.StatusID != 0; } }

		protected override object GetNextIdentity() {
			byte MaxID;
			using(SqlCommand cmd = DbLogon.SqlCommand) {
				// With existing ids 1, 2 and 5, MAX is 5 and the new id is 6. The key is a byte,
				// and 0 means unsaved, so ids run from 1 to 255.
				cmd.CommandText = "SELECT MAX([StatusID]) + 1 FROM [dbo].[XStatus] WITH(NOLOCK)";
				MaxID = SqlHelper.ExecuteScalar<byte>(cmd, 1);
			}
			return MaxID;
		}


		/// <summary>
		/// Returns every row ordered by key, each built through the reader constructor. Unlike Get,
		/// this does not catch exceptions from the query, so they reach the caller.
		/// </summary>
		public static List<XSTATUS> List() {
			List<XSTATUS> list = new List<XSTATUS>();
			using(SqlCommand cmd = DbLogon.SqlCommand) {
				cmd.CommandText = BASE_QUERY + " ORDER BY [StatusID] ASC";
				using(SqlDataReader rs = cmd.ExecuteReader()) {
					while(rs.Read()) {
						list.Add(new XSTATUS(rs));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Once filled, this list stays in the static field. Save and Delete here never reset it,
		/// so rows added, renamed or removed later do not show up in it.
		/// </summary>
		private static List<Tuple<byte, string>> _XStatusTuples;
		public static List<Tuple<byte, string>> XStatusTuples {
			get {
				if (_XStatusTuples == null) {
					var xStatusTuples = new List<Tuple<byte, string>>();
					using (SqlCommand cmd = DbLogon.SqlCommand) {
						// There is no ORDER BY, so the list follows whatever order the server
						// returns, not the key order used by List.
						cmd.CommandText = "Select [StatusID],[Status] from XStatus";
						using (SqlDataReader rs = cmd.ExecuteReader()) {
							while (rs.Read()) {
								// A NULL StatusID becomes 0 and a NULL Status becomes an empty
								// string, using the defaults passed here.
								Byte StatusID = SqlHelper.GetByte(rs, 0, 0);
								String Status = SqlHelper.GetString(rs, 1, "");
								Tuple<byte, string> T = new Tuple<byte, string>(StatusID, Status);
								xStatusTuples.Add(T);
							}
						}
					}
					// The list is built in a local and stored only after the reader finishes. If
					// the query throws, the field stays null and the next access tries again.
					_XStatusTuples = xStatusTuples;
				}
				return _XStatusTuples;
			}
		}

		public XSTATUS() : base() {
			// Each property and its cached field start equal, so a new object has no changed
			// columns. StatusID 0 marks it as not yet in the database.
			this._statusID = StatusID = 0;
			this._status = Status = "";
			this._unused = Unused = null;
			this._mP2Status = MP2Status = 0;
			this._mp2Edit = Mp2Edit = false;
			this._zenlaVoEdit = ZENLAVOEdit = false;
			this._mp2DoneSig = Mp2DoneSig = false;
			this._mp2DoneNoSig = Mp2DoneNoSig = false;
			this._statusOrder = StatusOrder = 0;
			this._mP2Accepted = MP2Accepted = false;
			this._mP2Declined = MP2Declined = false;
			this._insertedBy = InsertedBy = "";
			this._insertedDateTime = InsertedDateTime = null;
			this._lastChangedBy = LastChangedBy = "";
			this._lastChangedDateTime = LastChangedDateTime = null;
			AddOnInit(true);
		} // END public XSTATUS()

		/// <summary>
		/// Copy constructor (initializes all fields from an existing database model)
		/// </summary>
		public XSTATUS(XSTATUS xstatus, bool clearPrimaryKey=true) : this() {
			if (xstatus != null) {
				// By default the copy keeps StatusID 0, so saving it inserts a new row. Passing
				// clearPrimaryKey=false keeps the source id, so Save updates the source's row. The
				// cached fields are copied too, so the copy shows no changed columns until it is
				// edited. For a null source only the default constructor's AddOnInit(true) runs.
				if (!clearPrimaryKey) {
					this._statusID = StatusID = xstatus.StatusID;
				}
				this._status = Status = xstatus.Status;
				this._unused = Unused = xstatus.Unused;
				this._mP2Status = MP2Status = xstatus.MP2Status;
				this._mp2Edit = Mp2Edit = xstatus.Mp2Edit;
				this._zenlaVoEdit = ZENLAVOEdit = xstatus.ZENLAVOEdit;
				this._mp2DoneSig = Mp2DoneSig = xstatus.Mp2DoneSig;
				this._mp2DoneNoSig = Mp2DoneNoSig = xstatus.Mp2DoneNoSig;
				this._statusOrder = StatusOrder = xstatus.StatusOrder;
				this._mP2Accepted = MP2Accepted = xstatus.MP2Accepted;
				this._mP2Declined = MP2Declined = xstatus.MP2Declined;
				this._insertedBy = InsertedBy = xstatus.InsertedBy;
				this._insertedDateTime = InsertedDateTime = xstatus.InsertedDateTime;
				this._lastChangedBy = LastChangedBy = xstatus.LastChangedBy;
				this._lastChangedDateTime = LastChangedDateTime = xstatus.LastChangedDateTime;
				this.AddOnInit(false);
			}
		} // END public XSTATUS(XSTATUS xstatus)


		/// 
		/// Constructor for initialization from DB
		/// 
		internal XSTATUS(SqlDataReader rs) : this() {
			// Init sets both copies from the row, so the loaded object starts with no pending
			// changes.
			this.Init(rs);
			this.AddOnInit(false);
		} // END internal XSTATUS(SqlDataReader rs)    


		private void Init(SqlDataReader rs) {
			// The ordinals 0 to 14 depend on the column order in BASE_QUERY. Only Unused and the
			// two dates go through the nullable helpers. The other GetXxx calls throw on a NULL
			// column value.
			this._statusID = StatusID = rs.GetByte(0);
			this._status = Status = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this._unused = Unused = SqlHelper.GetNullableString(rs, 2);
			this._mP2Status = MP2Status = rs.GetInt32(3);
			this._mp2Edit = Mp2Edit = rs.GetBoolean(4);
			this._zenlaVoEdit = ZENLAVOEdit = rs.GetBoolean(5);
			this._mp2DoneSig = Mp2DoneSig = rs.GetBoolean(6);
			this._mp2DoneNoSig = Mp2DoneNoSig = rs.GetBoolean(7);
			this._statusOrder = StatusOrder = rs.GetByte(8);
			this._mP2Accepted = MP2Accepted = rs.GetBoolean(9);
			this._mP2Declined = MP2Declined = rs.GetBoolean(10);
			this._insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this._insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 12);
			this._lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this._lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
		} // END private void Init(SqlDataReader rs)

		/// <summary>
		/// Only the properties are overwritten, never the cached fields, so merged values count as
		/// changes on the next Save. StatusID is not copied. The audit columns are not part of the
		/// UPDATE, so their merged values last only until Refresh reloads them. AddOnInit(false)
		/// runs even when the argument is null.
		/// </summary>
		public void Merge(XSTATUS xstatus) {
			if (xstatus != null) {
				this.Status = xstatus.Status;
				this.Unused = xstatus.Unused;
				this.MP2Status = xstatus.MP2Status;
				this.Mp2Edit = xstatus.Mp2Edit;
				this.ZENLAVOEdit = xstatus.ZENLAVOEdit;
				this.Mp2DoneSig = xstatus.Mp2DoneSig;
				this.Mp2DoneNoSig = xstatus.Mp2DoneNoSig;
				this.StatusOrder = xstatus.StatusOrder;
				this.MP2Accepted = xstatus.MP2Accepted;
				this.MP2Declined = xstatus.MP2Declined;
				this.InsertedBy = xstatus.InsertedBy;
				this.InsertedDateTime = xstatus.InsertedDateTime;
				this.LastChangedBy = xstatus.LastChangedBy;
				this.LastChangedDateTime = xstatus.LastChangedDateTime;
			}
			this.AddOnInit(false);
		} // END public void Merge(XSTATUS xstatus) 

		//
		//  XSTATUS.StatusID
		//

		/// <summary>
		///  StatusID - Byte(3), not null 
		/// </summary>
		public byte StatusID { get; internal set; }

		//
		//  XSTATUS.Status
		//

		/// <summary>
		///  Status - Char(30), not null, UTF-8 MaxSize = 30 chars
		/// </summary>
		public String Status { get; set; }

		//
		//  XSTATUS.Unused
		//

		/// <summary>
		///  Unused - VarChar(19), null, UTF-8 MaxSize = 19 chars
		/// </summary>
		public String Unused { get; set; }

		//
		//  XSTATUS.MP2Status
		//

		/// <summary>
		///  MP2Status - Int(10), not null 
		/// </summary>
		public int MP2Status { get; set; }

		//
		//  XSTATUS.Mp2Edit
		//

		/// <summary>
		///  Mp2Edit - Bit(1), not null 
		/// </summary>
		public bool Mp2Edit { get; set; }

		//
		//  XSTATUS.ZENLAVOEdit
		//

		/// <summary>
		///  ZENLAVOEdit - Bit(1), not null 
		/// </summary>
		public bool ZENLAVOEdit { get; set; }

		//
		//  XSTATUS.Mp2DoneSig
		//

		/// <summary>
		///  Mp2DoneSig - Bit(1), not null 
		/// </summary>
		public bool Mp2DoneSig { get; set; }

		//
		//  XSTATUS.Mp2DoneNoSig
		//

		/// <summary>
		///  Mp2DoneNoSig - Bit(1), not null 
		/// </summary>
		public bool Mp2DoneNoSig { get; set; }

		//
		//  XSTATUS.StatusOrder
		//

		/// <summary>
		///  StatusOrder - TinyInt(3), not null 
		/// </summary>
		public byte StatusOrder { get; set; }

		//
		//  XSTATUS.MP2Accepted
		//

		/// <summary>
		///  MP2Accepted - Bit(1), not null 
		/// </summary>
		public bool MP2Accepted { get; set; }

		//
		//  XSTATUS.MP2Declined
		//

		/// <summary>
		///  MP2Declined - Bit(1), not null 
		/// </summary>
		public bool MP2Declined { get; set; }

		//
		//  XSTATUS.InsertedBy
		//

		/// <summary>
		///  InsertedBy - VarChar(100), not null, UTF-8 MaxSize = 100 chars
		/// </summary>
		public string InsertedBy { get; internal set; }

		//
		//  XSTATUS.InsertedDateTime
		//

		/// <summary>
		///  InsertedDateTime - SmallDateTime(16), null 
		/// </summary>
		public Nullable<DateTime> InsertedDateTime { get; internal set; }

		//
		//  XSTATUS.LastChangedBy
		//

		/// <summary>
		///  LastChangedBy - VarChar(100), not null, UTF-8 MaxSize = 100 chars
		/// </summary>
		public string LastChangedBy { get; internal set; }

		//
		//  XSTATUS.LastChangedDateTime
		//

		/// <summary>
		///  LastChangedDateTime - SmallDateTime(16), null 
		/// </summary>
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }

		public override bool IsInsert {
			get {
				return !this.ExistsInDatabase;
			}
		}



		public override string DefaultFriendlyIdentity {
			get {
				// An unsaved object reports "0".
				return StatusID.ToString();
			}
		}

		public override String DefaultFriendlyName {
			get {
				return TABLE;
			}
		}


		public override OperationResponseList Save(bool skipValidation=false) {
			OperationResponseList rList = null;
			IDataValidator oppValidator = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// The branch is chosen from StatusID alone. PreSave runs before validation in
					// both branches, and PostSave runs only when validation passes.
					if (ExistsInDatabase) {
						// *******************************************************************************************
						// UPDATE
						// *******************************************************************************************
						rList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(rList, skipValidation);
						// Data Validation
						if (!skipValidation) {
							oppValidator = GetDataValidator();
							rList.Validation = oppValidator.Validate(ModelOperation.Update);
						}

						// If validation fails, no SQL runs and PostSave is not called. The caller
						// finds the errors in rList.Validation.
						if (!rList.IsError) {
							Boolean First = true;
							Boolean FieldChanged = false;

							// If only Status and StatusOrder changed, the text becomes "UPDATE
							// [dbo].[XSTATUS] SET [Status]=@Status,[StatusOrder]=@StatusOrder
							// WHERE [StatusID]=@StatusID AND
							// [LastChangedDateTime]=@LastChangedDateTime". First decides whether a
							// comma goes before each assignment.
							cmd.CommandText = "UPDATE [dbo].[XSTATUS] SET ";
							// The two-argument Equals resolves to the static object.Equals, not
							// the one-argument override below. Strings therefore compare by value,
							// and null on either side is handled.
							if (!Equals(this.Status, this._status)) {
								cmd.CommandText += (First ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 30, EvalSqlString(false, true, this.Status));
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.Unused, this._unused)) {
								cmd.CommandText += (First ? "" : ",") + "[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(true, true, this.Unused));
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.MP2Status, this._mP2Status)) {
								cmd.CommandText += (First ? "" : ",") + "[MP2Status]=@MP2Status";
								SqlHelper.AddWithValue(cmd, "@MP2Status", this.MP2Status);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.Mp2Edit, this._mp2Edit)) {
								cmd.CommandText += (First ? "" : ",") + "[Mp2Edit]=@Mp2Edit";
								SqlHelper.AddWithValue(cmd, "@Mp2Edit", this.Mp2Edit);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.ZENLAVOEdit, this._zenlaVoEdit)) {
								cmd.CommandText += (First ? "" : ",") + "[ZENLAVOEdit]=@ZENLAVOEdit";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOEdit", this.ZENLAVOEdit);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.Mp2DoneSig, this._mp2DoneSig)) {
								cmd.CommandText += (First ? "" : ",") + "[Mp2DoneSig]=@Mp2DoneSig";
								SqlHelper.AddWithValue(cmd, "@Mp2DoneSig", this.Mp2DoneSig);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.Mp2DoneNoSig, this._mp2DoneNoSig)) {
								cmd.CommandText += (First ? "" : ",") + "[Mp2DoneNoSig]=@Mp2DoneNoSig";
								SqlHelper.AddWithValue(cmd, "@Mp2DoneNoSig", this.Mp2DoneNoSig);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.StatusOrder, this._statusOrder)) {
								cmd.CommandText += (First ? "" : ",") + "[StatusOrder]=@StatusOrder";
								SqlHelper.AddWithValue(cmd, "@StatusOrder", this.StatusOrder);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.MP2Accepted, this._mP2Accepted)) {
								cmd.CommandText += (First ? "" : ",") + "[MP2Accepted]=@MP2Accepted";
								SqlHelper.AddWithValue(cmd, "@MP2Accepted", this.MP2Accepted);
								FieldChanged = true;
								First = false;
							}
							if (!Equals(this.MP2Declined, this._mP2Declined)) {
								cmd.CommandText += (First ? "" : ",") + "[MP2Declined]=@MP2Declined";
								SqlHelper.AddWithValue(cmd, "@MP2Declined", this.MP2Declined);
								FieldChanged = true;
								First = false;
							}

							// Only the ten editable columns can appear in SET. StatusID and the
							// audit columns are never written by an update.
							cmd.CommandText += " WHERE [StatusID]=@StatusID ";
							SqlHelper.AddWithValue(cmd, "@StatusID", this.StatusID);

							// Concurrency check, include the timestamp value from last database load in WHERE clause
							if (LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}

							// Only execute SQL UPDATE if we have a dirty field
							if (FieldChanged) {
								SqlResponse oppRes = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								rList.AddResult("Save", oppRes);
								// Refresh reloads the row, so the cached fields take the saved
								// values and the new LastChangedDateTime. A later Save then
								// compares against what the database now holds.
								if (!oppRes.IsError) {
									// Reload data from Database, to reset concurrency fields
									Refresh();
								}
							} // END if (FieldChanged)
							PostSave(rList, skipValidation);
						}
					} else {
						// *******************************************************************************************
						// INSERT
						// *******************************************************************************************
						rList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(rList, skipValidation);
						// Data Validation
						if (!skipValidation) {
							oppValidator = GetDataValidator();
							rList.Validation = oppValidator.Validate(ModelOperation.Insert);
						}
						if (!rList.IsError) {
							// The audit columns are not in the insert list. Their stored values
							// come back through Refresh after a successful insert.
							cmd.CommandText = "INSERT INTO [dbo].[XSTATUS] ([StatusID],[Status],[Unused],[MP2Status],[Mp2Edit],[ZENLAVOEdit],[Mp2DoneSig],[Mp2DoneNoSig],[StatusOrder],[MP2Accepted],[MP2Declined]) VALUES (@StatusID,@Status,@Unused,@MP2Status,@Mp2Edit,@ZENLAVOEdit,@Mp2DoneSig,@Mp2DoneNoSig,@StatusOrder,@MP2Accepted,@MP2Declined)";
							// The key is computed only after validation passes, right before the
							// INSERT.
							StatusID = (byte)GetNextIdentity();
							SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 30, EvalSqlString(false, true, this.Status));
							SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(true, true, this.Unused));
							SqlHelper.AddWithValue(cmd, "@MP2Status", this.MP2Status);
							SqlHelper.AddWithValue(cmd, "@Mp2Edit", this.Mp2Edit);
							SqlHelper.AddWithValue(cmd, "@ZENLAVOEdit", this.ZENLAVOEdit);
							SqlHelper.AddWithValue(cmd, "@Mp2DoneSig", this.Mp2DoneSig);
							SqlHelper.AddWithValue(cmd, "@Mp2DoneNoSig", this.Mp2DoneNoSig);
							SqlHelper.AddWithValue(cmd, "@StatusOrder", this.StatusOrder);
							SqlHelper.AddWithValue(cmd, "@MP2Accepted", this.MP2Accepted);
							SqlHelper.AddWithValue(cmd, "@MP2Declined", this.MP2Declined);
							SqlResponse oppRes = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							rList.AddResult("Save", oppRes);
							if (!oppRes.IsError) {
								// Reload data from Database, to reset concurrency fields
								Refresh();
							} else {
								// A failed insert puts the key back to 0, so the object still
								// counts as unsaved. Another Save will insert again with a freshly
								// computed key.
								StatusID = 0;
							}
							PostSave(rList, skipValidation);
						}
					} // END Update/Insert
				} // END SqlCommand using
			} catch (Exception e) {
				// If the exception comes before rList is assigned, a list is created here to
				// carry it.
				LOG.Error(e);
				// ExistsInDatabase is checked again here to label the operation, so a failure
				// during insert is reported as an Insert.
				if (rList == null) rList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				rList.AddResult("Save", e);
			}
			return rList;
		} // END public OperationResponseList Save()

		/// <summary>
		/// If the row exists, Init overwrites both copies, which discards any unsaved edits. If the
		/// row is missing or the query throws, nothing changes and the method returns false.
		/// </summary>
		public override bool Refresh() {
			bool bSuccess = false;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [StatusID]=@StatusID";
					SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							Init(rs);
							bSuccess = true;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				bSuccess = false;
			}
			return bSuccess;
		}
		/// <summary>
		/// Returns null both when no row has this key and when the query throws, so the two cases
		/// cannot be told apart.
		/// </summary>
		public static XSTATUS Get(byte StatusID) {
			XSTATUS x = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [StatusID]=@StatusID";
					SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							x = new XSTATUS(rs);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				x = null;
			}
			return x;
		}

		/// <summary>
		/// AddSqlInClause adds the IN condition on StatusID after the WHERE. On any error an empty
		/// list is returned, the same result as when nothing matches.
		/// </summary>
		public static List<XSTATUS> Get(List<byte> StatusID) {
			List<XSTATUS> items = new List<XSTATUS>();
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[StatusID]", StatusID, false, false);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						while(rs.Read()) {
							items.Add(new XSTATUS(rs));
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				items = new List<XSTATUS>();
			}
			return items;
		}
		/// <summary>
		/// Undoes every edit since the last load, including changes made by Merge, by copying the
		/// cached fields back into the properties.
		/// </summary>
		public void ResetFromCached() {
			StatusID = _statusID;
			this.Status = this._status;
			this.Unused = this._unused;
			this.MP2Status = this._mP2Status;
			this.Mp2Edit = this._mp2Edit;
			this.ZENLAVOEdit = this._zenlaVoEdit;
			this.Mp2DoneSig = this._mp2DoneSig;
			this.Mp2DoneNoSig = this._mp2DoneNoSig;
			this.StatusOrder = this._statusOrder;
			this.MP2Accepted = this._mP2Accepted;
			this.MP2Declined = this._mP2Declined;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		} // END public void ResetFromCached()

		/// <summary>
		/// Unlike Save, there is no pre-step here. PostDelete runs whether or not the delete
		/// succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false) {
			OperationResponseList rList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator oppValidator = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// Data Validation
					if (!skipValidation) {
						oppValidator = GetDataValidator();
						rList.Validation = oppValidator.Validate(ModelOperation.Delete);
					}
					if (!rList.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[XSTATUS] WHERE [StatusID]=@StatusID";
						SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
						SqlResponse oppRes = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						rList.AddResult("Delete", oppRes);
						PostDelete(rList);
						if (!oppRes.IsError) {
							// Only the key and audit columns are cleared, and the other properties
							// keep their values. A Save after this inserts the same data under a
							// new key.
							this._statusID = StatusID = 0;
							this._insertedBy = InsertedBy = "";
							this._insertedDateTime = InsertedDateTime = null;
							this._lastChangedBy = LastChangedBy = "";
							this._lastChangedDateTime = LastChangedDateTime = null;
						} // END if (!oppRes.IsError)
					}
				} // END SqlCommand using
			} catch (Exception e) {
				LOG.Error(e);
				rList.AddResult("Delete", e);
			}
			return rList;
		} // END public OperationResponseList Delete()

		/// <summary>
		/// The column order must match the ordinals read in Init. The trailing space lets callers
		/// append WHERE or ORDER BY directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [XSTATUS].[StatusID],[XSTATUS].[Status],[XSTATUS].[Unused],[XSTATUS].[MP2Status],[XSTATUS].[Mp2Edit],[XSTATUS].[ZENLAVOEdit],[XSTATUS].[Mp2DoneSig],[XSTATUS].[Mp2DoneNoSig],[XSTATUS].[StatusOrder],[XSTATUS].[MP2Accepted],[XSTATUS].[MP2Declined],[XSTATUS].[InsertedBy],[XSTATUS].[InsertedDateTime],[XSTATUS].[LastChangedBy],[XSTATUS].[LastChangedDateTime] FROM [dbo].[XSTATUS] WITH(NOLOCK) ";

		public override string ToString() {
			// Returns only the table name, without the key.
			return "XSTATUS";
		}
		public override bool Equals(object obj) {
			// Identity is the key alone, so two unsaved objects (both StatusID 0) are equal.
			// GetHashCode below uses the same key to stay consistent with this.
			return obj != null && obj is XSTATUS && ((XSTATUS)obj).StatusID == StatusID;
		}
		public override int GetHashCode() {
			return StatusID.GetHashCode();
		}
	} //END CLASS - XSTATUS
} //END NAMESPACE - Zenlavo.Model.Common
