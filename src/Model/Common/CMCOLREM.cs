/*
 * Maps one row of the dbo.CMCOLREM table to an object and writes changes back. Each column is held
 * twice: once in a public property that callers edit, and once in a private cached field holding
 * the last value known to be in the database. Save compares the two copies to build an UPDATE of
 * only the changed columns, guarded by ColRemID and LastChangedDateTime; when ColRemID is zero it
 * runs an INSERT instead. After a successful write, Refresh reloads the row through Init, which
 * sets both copies again. Get loads rows by id, Delete removes one, and ResetFromCached discards
 * unsaved edits.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Data;
	using System.Text;
	using SautinSoft.Document;
	using Newtonsoft.Json;
	using Zenlavo.Model.Common;
	using Zenlavo.Model.Types;
	using Zenlavo.Database;
	using Zenlavo.Utility;
	using Zenlavo.Model.Validation;

	public class CMCOLREM : AbstractModel
	{
		/// <summary>
		/// Errors from Save, Refresh, Get and Delete are logged here and not rethrown; callers see
		/// them only through return values.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCOLREM).FullName);

		/// <summary>
		/// Also returned as DefaultFriendlyName, so any name shown for a row is this table name.
		/// </summary>
		public static readonly string TABLE = "CMCOLREM";
		
		/// <summary>
		/// Column names as constants; the SQL text below repeats these names inline, so renaming a
		/// column means changing both places.
		/// </summary>
		public static readonly string CN_ColRemID="ColRemID";
		public static readonly string CN_DateCreated="DateCreated";
		public static readonly string CN_CreatedBy="CreatedBy";
		public static readonly string CN_DateEdited="DateEdited";
		public static readonly string CN_EditedBy="EditedBy";
		public static readonly string CN_ColSpecific="ColSpecific";
		public static readonly string CN_ColID="ColID";
		public static readonly string CN_ColType="ColType";
		public static readonly string CN_ActionType="ActionType";
		public static readonly string CN_Item="Item";
		public static readonly string CN_State="State";
		public static readonly string CN_LeadDateToUse="LeadDateToUse";
		public static readonly string CN_LeadDays="LeadDays";
		public static readonly string CN_InsertedBy="InsertedBy";
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		public static readonly string CN_LastChangedBy="LastChangedBy";
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";

		/// <summary>
		/// The column order here fixes the ordinals Init reads by position, from 0 for ColRemID to
		/// 16 for LastChangedDateTime. Adding or moving a column shifts those ordinals. The
		/// trailing space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [CMCOLREM].[ColRemID],[CMCOLREM].[DateCreated],[CMCOLREM].[CreatedBy],[CMCOLREM].[DateEdited],[CMCOLREM].[EditedBy],[CMCOLREM].[ColSpecific],[CMCOLREM].[ColID],[CMCOLREM].[ColType],[CMCOLREM].[ActionType],[CMCOLREM].[Item],[CMCOLREM].[State],[CMCOLREM].[LeadDateToUse],[CMCOLREM].[LeadDays],[CMCOLREM].[InsertedBy],[CMCOLREM].[InsertedDateTime],[CMCOLREM].[LastChangedBy],[CMCOLREM].[LastChangedDateTime] FROM [dbo].[CMCOLREM] WITH(NOLOCK) ";

		/// <summary>
		/// The varchar sizes are passed with the matching string parameters in Save, so each
		/// parameter is declared at its column's length.
		/// </summary>
		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		public static readonly int COLTYPE_SIZE = 50;
		public static readonly int ACTIONTYPE_SIZE = 1;
		public static readonly int ITEM_SIZE = 50;
		public static readonly int STATE_SIZE = 5;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region Private Variables
		/// <summary>
		/// Cached copies of the column values as last loaded or saved; Save treats a property that
		/// differs from its field as a pending change.
		/// </summary>
		private int _colRemID;
		private Date _dateCreated;
		private string _createdBy;
		private Date _dateEdited;
		private string _editedBy;
		private bool _colSpecific;
		private int _colID;
		private string _colType;
		private string _actionType;
		private string _item;
		private string _state;
		private bool _leadDateToUse;
		private int _leadDays;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructors
		/// <summary>
		/// A new object has ColRemID 0, which marks it as not yet stored, so its first Save runs an
		/// INSERT.
		/// </summary>
		public CMCOLREM()
		{
			// Each line sets the property and its cached field to the same value, so a fresh
			// object starts with no differences between them.
			this.ColRemID = this._colRemID = 0;
			this.DateCreated = this._dateCreated = null;
			this.CreatedBy = this._createdBy = "";
			this.DateEdited = this._dateEdited = null;
			this.EditedBy = this._editedBy = "";
			this.ColSpecific = this._colSpecific = false;
			this.ColID = this._colID = 0;
			this.ColType = this._colType = "";
			this.ActionType = this._actionType = "";
			this.Item = this._item = "";
			this.State = this._state = "";
			this.LeadDateToUse = this._leadDateToUse = false;
			this.LeadDays = this._leadDays = 0;
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = default(DateTime?);
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = default(DateTime?);

			// Passes true only here; the copy, reader and Merge paths pass false.
			AddOnInit(true);
		}	

		/// <summary>
		/// With the default clearPrimaryKey true, ColRemID stays 0, so saving the copy inserts a
		/// new row. With false, the copy keeps the id and saving it updates the source's row. The
		/// cached fields take the source's current property values, not the source's cached values,
		/// so the copy starts with no pending differences. If the source is null, the result is a
		/// default object and the call with false is skipped.
		/// </summary>
		public CMCOLREM(CMCOLREM cmcolrem, bool clearPrimaryKey = true) : this()
		{
			if (cmcolrem != null)
			{
				if (!clearPrimaryKey)
				{
					this.ColRemID = this._colRemID = cmcolrem.ColRemID;
				}
				this.DateCreated = this._dateCreated = cmcolrem.DateCreated;
				this.CreatedBy = this._createdBy = cmcolrem.CreatedBy;
				this.DateEdited = this._dateEdited = cmcolrem.DateEdited;
				this.EditedBy = this._editedBy = cmcolrem.EditedBy;
				this.ColSpecific = this._colSpecific = cmcolrem.ColSpecific;
				this.ColID = this._colID = cmcolrem.ColID;
				this.ColType = this._colType = cmcolrem.ColType;
				this.ActionType = this._actionType = cmcolrem.ActionType;
				this.Item = this._item = cmcolrem.Item;
				this.State = this._state = cmcolrem.State;
				this.LeadDateToUse = this._leadDateToUse = cmcolrem.LeadDateToUse;
				this.LeadDays = this._leadDays = cmcolrem.LeadDays;
				this.InsertedBy = this._insertedBy = cmcolrem.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = cmcolrem.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = cmcolrem.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = cmcolrem.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Expects a reader already positioned on a row whose columns come in BASE_QUERY order.
		/// </summary>
		internal CMCOLREM(SqlDataReader rs): this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads every column by ordinal and sets both the property and the cached field, so
		/// afterwards the object has no pending changes. Only ordinals 14 and 16 go through
		/// GetNullableDate. GetInt32, GetString and GetByte throw on a database NULL, so a NULL in
		/// any other column makes the read fail.
		/// </summary>
		private void Init (SqlDataReader rs)
		{
			this.ColRemID= this._colRemID = rs.GetInt32(0);
			// The date columns are read as strings and parsed with Date.DateFromString, not read
			// as native date values.
			this.DateCreated= this._dateCreated = Date.DateFromString(rs.GetString(1));
			this.CreatedBy= this._createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.DateEdited= this._dateEdited = Date.DateFromString(rs.GetString(3));
			this.EditedBy= this._editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// The flag columns are read as bytes and converted to bool, with false passed as the
			// fallback.
			this.ColSpecific= this._colSpecific = Utilities.ConvertType<bool>(rs.GetByte(5), false);
			this.ColID= this._colID = rs.GetInt32(6);
			this.ColType= this._colType = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.ActionType= this._actionType = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.Item= this._item = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.State= this._state = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.LeadDateToUse= this._leadDateToUse = Utilities.ConvertType<bool>(rs.GetByte(11), false);
			this.LeadDays= this._leadDays = rs.GetInt32(12);
			this.InsertedBy= this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.InsertedDateTime= this._insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
			this.LastChangedBy= this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.LastChangedDateTime= this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
		}

		/// <summary>
		/// Copies every property except ColRemID and leaves the cached fields alone, so the copied
		/// values stay pending. A later Save then writes them as an UPDATE to this object's own
		/// row. The audit properties are copied too, but Save never writes them. The
		/// AddOnInit(false) call runs even when the argument is null.
		/// </summary>
		public void Merge (CMCOLREM cmcolrem)
		{
			if (cmcolrem != null)
			{
				this.DateCreated = cmcolrem.DateCreated;
				this.CreatedBy = cmcolrem.CreatedBy;
				this.DateEdited = cmcolrem.DateEdited;
				this.EditedBy = cmcolrem.EditedBy;
				this.ColSpecific = cmcolrem.ColSpecific;
				this.ColID = cmcolrem.ColID;
				this.ColType = cmcolrem.ColType;
				this.ActionType = cmcolrem.ActionType;
				this.Item = cmcolrem.Item;
				this.State = cmcolrem.State;
				this.LeadDateToUse = cmcolrem.LeadDateToUse;
				this.LeadDays = cmcolrem.LeadDays;
				this.InsertedBy = cmcolrem.InsertedBy;
				this.InsertedDateTime = cmcolrem.InsertedDateTime;
				this.LastChangedBy = cmcolrem.LastChangedBy;
				this.LastChangedDateTime = cmcolrem.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#endregion

		#region Getters and Setters
		/// <summary>
		/// The setter is internal because the value comes from the database: Save assigns the
		/// identity returned by an insert, and Delete resets it to 0.
		/// </summary>
		public int ColRemID
		{
		   get;
		   internal set;
		}
		public Date DateCreated
		{
			get;
			set;
		}
		public string CreatedBy
		{
			get;
			set;
		}
		public Date DateEdited
		{
			get;
			set;
		}
		public string EditedBy
		{
			get;
			set;
		}
		public bool ColSpecific
		{
			get;
			set;
		}
		public int ColID
		{
			get;
			set;
		}
		public string ColType
		{
			get;
			set;
		}
		public string ActionType
		{
			get;
			set;
		}
		public string Item
		{
			get;
			set;
		}
		public string State
		{
			get;
			set;
		}
		public bool LeadDateToUse
		{
			get;
			set;
		}
		public int LeadDays
		{
			get;
			set;
		}
		/// <summary>
		/// These audit values are never sent by Save's INSERT or UPDATE; they change only when Init
		/// reads them back. LastChangedDateTime also serves as the concurrency check in the
		/// UPDATE's WHERE clause.
		/// </summary>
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
		#endregion

		#region Properties
		/// <summary>
		/// Any nonzero id counts as stored. Save uses this to choose between UPDATE and INSERT, and
		/// it becomes false again after a successful Delete.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return (ColRemID != 0);
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// The id as text, for example "42"; an unsaved row gives "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return ColRemID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion

		#region Actions
		/// <summary>
		/// Runs PreSave, then validation unless skipped, then the SQL, then Refresh on success,
		/// then PostSave. If validation reports an error, no SQL runs and PostSave is skipped.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			// Stays null until a branch creates it, so the catch block can tell whether an
			// exception came before that point.
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so the validator sees the stamped
						// EditedBy and DateEdited values.
						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError)
						{
							bool first = true;
							bool somethingChanged = false;
							// Worked example: if only State and LeadDays differ from their cached
							// fields, the text becomes "UPDATE [dbo].[CMCOLREM] SET
							// [State]=@State,[LeadDays]=@LeadDays" plus the WHERE clause. The
							// first flag decides whether a comma goes before each assignment.
							cmd.CommandText = "UPDATE [dbo].[CMCOLREM] SET ";
							if (DateCreated!=_dateCreated)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
								somethingChanged = true;
								first = false;
							}
							if (CreatedBy!=_createdBy)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[CreatedBy]=@CreatedBy";
								SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
								somethingChanged = true;
								first = false;
							}
							if (DateEdited!=_dateEdited)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
								somethingChanged = true;
								first = false;
							}
							if (EditedBy!=_editedBy)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
								somethingChanged = true;
								first = false;
							}
							if (ColSpecific!=_colSpecific)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[ColSpecific]=@ColSpecific";
								SqlHelper.AddWithValue(cmd, "@ColSpecific", this.ColSpecific);
								somethingChanged = true;
								first = false;
							}
							if (ColID!=_colID)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[ColID]=@ColID";
								SqlHelper.AddWithValue(cmd, "@ColID", this.ColID);
								somethingChanged = true;
								first = false;
							}
							if (ColType!=_colType)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[ColType]=@ColType";
								SqlHelper.AddWithValue(cmd, "@ColType", SqlDbType.VarChar, COLTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ColType));
								somethingChanged = true;
								first = false;
							}
							if (ActionType!=_actionType)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[ActionType]=@ActionType";
								SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ActionType));
								somethingChanged = true;
								first = false;
							}
							if (Item!=_item)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[Item]=@Item";
								SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Item));
								somethingChanged = true;
								first = false;
							}
							if (State!=_state)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[State]=@State";
								SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
								somethingChanged = true;
								first = false;
							}
							if (LeadDateToUse!=_leadDateToUse)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[LeadDateToUse]=@LeadDateToUse";
								SqlHelper.AddWithValue(cmd, "@LeadDateToUse", this.LeadDateToUse);
								somethingChanged = true;
								first = false;
							}
							if (LeadDays!=_leadDays)
							{
								cmd.CommandText = cmd.CommandText + (first?"":",") +"[LeadDays]=@LeadDays";
								SqlHelper.AddWithValue(cmd, "@LeadDays", this.LeadDays);
								somethingChanged = true;
								first = false;
							}

							// The WHERE clause matches on both the id and the LastChangedDateTime
							// value loaded earlier. If the stored timestamp no longer equals that
							// value, no row matches and the update does not apply.
							cmd.CommandText += " WHERE [ColRemID]=@ColRemID ";
							SqlHelper.AddWithValue(cmd, "@ColRemID", this.ColRemID);
							// SQL equality with NULL never matches, so a missing timestamp needs
							// IS NULL instead of a parameter.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When no column differs, no command runs and nothing is added to the
							// response, but PostSave still runs.
							if (somethingChanged)
							{
								// The 1 is passed as the expected row count.
								SqlResponse resUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", resUpdate);
								if (!resUpdate.IsError)
								{
									// Reloading sets the cached fields and audit columns to the
									// stored values. If Refresh itself fails, nothing is added to
									// the response list.
									this.Refresh();
								}
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{

							// ColRemID and the audit columns are left out; ColRemID is supplied as
							// the identity returned by the insert.
							cmd.CommandText = "INSERT INTO [dbo].[CMCOLREM] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ColSpecific],[ColID],[ColType],[ActionType],[Item],[State],[LeadDateToUse],[LeadDays]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ColSpecific,@ColID,@ColType,@ActionType,@Item,@State,@LeadDateToUse,@LeadDays)";
							SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
							SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
							SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
							SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
							SqlHelper.AddWithValue(cmd, "@ColSpecific", this.ColSpecific);
							SqlHelper.AddWithValue(cmd, "@ColID", this.ColID);
							SqlHelper.AddWithValue(cmd, "@ColType", SqlDbType.VarChar, COLTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ColType));
							SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ActionType));
							SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Item));
							SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
							SqlHelper.AddWithValue(cmd, "@LeadDateToUse", this.LeadDateToUse);
							SqlHelper.AddWithValue(cmd, "@LeadDays", this.LeadDays);
							SqlResponse resInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", resInsert);
							if (!resInsert.IsError)
							{
								// The id must be set before Refresh, because Refresh selects the
								// row by ColRemID.
								this.ColRemID = resInsert.Identity;
								this.Refresh();
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// The exception is recorded in the response list and returned, not thrown.
				LOG.Error(e);
				if (operationResponseList == null)
				{
					// An exception before a branch ran is reported as Update or Insert, depending
					// on whether ColRemID is nonzero.
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Returns false when no row matches the id or the query throws; in both cases the object
		/// is left unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [ColRemID]=@ColRemID";
					SqlHelper.AddWithValue(cmd, "@ColRemID", this.ColRemID);
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						if (reader.Read())
						{
							Init(reader);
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
		/// Returns null both when no row exists and when the query fails, so callers cannot tell
		/// the two cases apart.
		/// </summary>
		public static CMCOLREM Get(int ColRemID)
		{
			CMCOLREM cmcolrem = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [ColRemID]=@ColRemID";
					SqlHelper.AddWithValue(cmd, "@ColRemID", ColRemID);
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						if (reader.Read()) 
						{
							cmcolrem = new CMCOLREM(reader);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				cmcolrem = null;
			}
			return cmcolrem;
		}

		/// <summary>
		/// AddSqlInClause appends the id condition after "WHERE ". Rows come back in whatever order
		/// the database returns, not the order of the input list. Any exception discards rows
		/// already read and returns an empty list.
		/// </summary>
		public static List<CMCOLREM> Get(List<int> ColRemID)
		{
			List<CMCOLREM> CMCOLREMs = new List<CMCOLREM>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[ColRemID]", ColRemID, false, false);
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read()) 
						{
							CMCOLREMs.Add(new CMCOLREM(reader));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				CMCOLREMs = new List<CMCOLREM>();
			}
			return CMCOLREMs;
		}

		/// <summary>
		/// Restores every property from its cached field, dropping unsaved edits. This includes the
		/// EditedBy and DateEdited values PreSave stamped during a save that failed.
		/// </summary>
		public void ResetFromCached()
		{
			this.ColRemID = this._colRemID;
			this.DateCreated = this._dateCreated;
			this.CreatedBy = this._createdBy;
			this.DateEdited = this._dateEdited;
			this.EditedBy = this._editedBy;
			this.ColSpecific = this._colSpecific;
			this.ColID = this._colID;
			this.ColType = this._colType;
			this.ActionType = this._actionType;
			this.Item = this._item;
			this.State = this._state;
			this.LeadDateToUse = this._leadDateToUse;
			this.LeadDays = this._leadDays;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// Runs validation unless skipped, then the DELETE. Delete does not call PreSave.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[CMCOLREM] WHERE [ColRemID]=@ColRemID";
						SqlHelper.AddWithValue(cmd, "@ColRemID", this.ColRemID);
						var resDelete = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", resDelete);
						// PostDelete runs whether or not the DELETE reported an error.
						PostDelete(operationResponseList);
						if (!resDelete.IsError)
						{
							// After a successful delete, the id and audit values are cleared so
							// the object looks unsaved. The other values and their cached fields
							// remain, and a later Save inserts them as a new row.
							this.ColRemID = this._colRemID = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = default(DateTime?);
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = default(DateTime?);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);			
				operationResponseList.AddResult("Delete", e);
			}
			return operationResponseList;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the table name for every instance, not a value specific to the row.
		/// </summary>
		public override string ToString()
		{
			return "CMCOLREM";
		}

		/// <summary>
		/// Equality depends only on ColRemID, so any two unsaved objects, each with id 0, compare
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is CMCOLREM && ((CMCOLREM)obj).ColRemID == this.ColRemID);
		}

		/// <summary>
		/// Matches Equals. Because Save assigns ColRemID on insert, an object's hash code changes
		/// after its first successful save.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ColRemID.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Stamps the current database user and the current date as editor and edit date. For a row
		/// not yet stored, it copies them to CreatedBy and DateCreated, so the INSERT sends
		/// identical created and edited values.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			EditedBy = Zenlavo.Database.DbLogon.Username;
			DateEdited = Date.Now;

			if (!this.ExistsInDatabase) 
			{
				this.CreatedBy = this.EditedBy;
				this.DateCreated = this.DateEdited;
			}
		}
	}
}
