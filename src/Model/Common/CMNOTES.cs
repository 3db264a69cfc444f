/*
 * Maps rows of the CMNOTES table to objects, loads them by NoteID or by the record they are
 * attached to, and writes edits back as inserts, updates or deletes. Each column is held twice:
 * the public property is the working value, and the private underscore field keeps the value as
 * last read from or written to the database. Init fills both copies from a reader whose columns
 * follow BASE_QUERY's order. Save compares each property with its cached field to build an UPDATE
 * of only the changed columns, or inserts when NoteID is 0, and then Refresh reloads both copies.
 * ResetFromCached throws away unsaved edits by copying the cached fields back into the properties.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
	///
	/// Object for accessing records in CMNOTES.
	/// 
	/// This code is generated. Do not modify.
	/// 
	public class CMNOTES : AbstractModel
	{
		#region Logger
		/// <summary>
		/// Shared by every instance; Save, Refresh, Get and the instance Delete log caught
		/// exceptions here before returning their fallback result.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CMNOTES).FullName);
		#endregion

		#region Constants
		/// <summary>
		/// Table name, also returned by DefaultFriendlyName and used when the static Delete builds
		/// its response list.
		/// </summary>
		public static readonly string TABLE = "CMNOTES";

		#region Column Name Constants

		/// <summary>
		/// Column names as they appear in BASE_QUERY and in the INSERT and UPDATE text built by
		/// Save.
		/// </summary>
		public static readonly string CN_NoteID = "NoteID";
		public static readonly string CN_DateCreated = "DateCreated";
		public static readonly string CN_CreatedBy = "CreatedBy";
		public static readonly string CN_DateEdited = "DateEdited";
		public static readonly string CN_EditedBy = "EditedBy";
		public static readonly string CN_ViewingRights = "ViewingRights";
		public static readonly string CN_RelatedTable = "RelatedTable";
		public static readonly string CN_RelatedTableID = "RelatedTableID";
		public static readonly string CN_Recurring = "Recurring";
		public static readonly string CN_Note = "Note";
		public static readonly string CN_TimeCreated = "TimeCreated";
		public static readonly string CN_TimeEdited = "TimeEdited";
		public static readonly string CN_RemarkType = "RemarkType";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion

		#region Size Constants

		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		public static readonly int NOTE_SIZE = 500;
		public static readonly int TIMECREATED_SIZE = 8;
		public static readonly int TIMEEDITED_SIZE = 8;
		public static readonly int REMARKTYPE_SIZE = 50;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region Base Select
		/// <summary>
		/// Init reads its columns by position, so the order of this select list fixes the reader
		/// ordinals 0 to 17. The text ends with a space after the FROM clause so callers can append
		/// a WHERE directly. The NOLOCK hint makes reads take no shared locks, so they can see rows
		/// that are not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "" +
		"SELECT " +
		"[CMNOTES].[NoteID]," +
		"[CMNOTES].[DateCreated]," +
		"[CMNOTES].[CreatedBy]," +
		"[CMNOTES].[DateEdited]," +
		"[CMNOTES].[EditedBy]," +
		"[CMNOTES].[ViewingRights]," +
		"[CMNOTES].[RelatedTable]," +
		"[CMNOTES].[RelatedTableID]," +
		"[CMNOTES].[Recurring]," +
		"[CMNOTES].[Note]," +
		"[CMNOTES].[TimeCreated]," +
		"[CMNOTES].[TimeEdited]," +
		"[CMNOTES].[RemarkType]," +
		"[CMNOTES].[Status]," +
		"[CMNOTES].[InsertedBy]," +
		"[CMNOTES].[InsertedDateTime]," +
		"[CMNOTES].[LastChangedBy]," +
		"[CMNOTES].[LastChangedDateTime] " +
		"" +
		"FROM [dbo].[CMNOTES] WITH(NOLOCK) ";
		#endregion
		#endregion

		#region Private Vars
		// IdentityColumnName: NoteID
		private int _noteID;

		/// <summary>
		/// Cached copies of the editable columns; Save compares each property with its field here
		/// to decide which columns go into the UPDATE. Only the constructors, Init, Delete and
		/// ResetFromCached touch these fields.
		/// </summary>
		private Date _dateCreated; // 8
		private string _createdBy; // 100
		private Date _dateEdited; // 8
		private string _editedBy; // 100
		private byte _viewingRights;
		private byte _relatedTable;
		private int _relatedTableID;
		private bool _recurring;
		private string _note; // 500
		private Time _timeCreated; // 8
		private Time _timeEdited; // 8
		private string _remarkType; // 50
		private bool _status;

		/// <summary>
		/// The audit columns are read by Init but never written by Save, so their values come only
		/// from the database, and LastChangedDateTime serves as the update guard.
		/// </summary>
		private string _insertedBy; // 100
		private DateTime? _insertedDateTime;
		private string _lastChangedBy; // 100
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constructors
		///
		/// Default Constructor
		/// 
		/// This code is generated. Do not modify.
		public CMNOTES() : base()
		{
			// Property and cache are set together so a new instance starts with no pending changes
			// and with NoteID 0, which makes the first Save an insert.
			NoteID = _noteID = 0;
			DateCreated = _dateCreated = null;
			CreatedBy = _createdBy = "";
			DateEdited = _dateEdited = null;
			EditedBy = _editedBy = "";
			ViewingRights = _viewingRights = 0;
			RelatedTable = _relatedTable = 0;
			RelatedTableID = _relatedTableID = 0;
			Recurring = _recurring = false;
			Note = _note = "";
			TimeCreated = _timeCreated = null;
			TimeEdited = _timeEdited = null;
			RemarkType = _remarkType = "";
			Status = _status = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// isDefaultConstructor true tells AddOnInit that the instance was not filled from a
			// source object or reader.
			AddOnInit(isDefaultConstructor: true);
		}
		
		///
		/// Copy constructor
		/// 
		/// This code is generated. Do not modify.
		public CMNOTES(CMNOTES cmnotes, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the default values and skips AddOnInit(isDefaultConstructor: false).
			// By default NoteID stays 0, so saving the copy inserts a new row.
			if (cmnotes != null)
			{
				// Keeping the key (clearPrimaryKey false) makes the copy point at the same row, so
				// saving it updates that row instead of inserting another.
				if (!clearPrimaryKey)
				{
					NoteID = _noteID = cmnotes.NoteID;
				}
				// Cached fields are copied as well, so the copy starts with no pending changes
				// relative to the source's current values.
				DateCreated = _dateCreated = cmnotes.DateCreated;
				CreatedBy = _createdBy = cmnotes.CreatedBy;
				DateEdited = _dateEdited = cmnotes.DateEdited;
				EditedBy = _editedBy = cmnotes.EditedBy;
				ViewingRights = _viewingRights = cmnotes.ViewingRights;
				RelatedTable = _relatedTable = cmnotes.RelatedTable;
				RelatedTableID = _relatedTableID = cmnotes.RelatedTableID;
				Recurring = _recurring = cmnotes.Recurring;
				Note = _note = cmnotes.Note;
				TimeCreated = _timeCreated = cmnotes.TimeCreated;
				TimeEdited = _timeEdited = cmnotes.TimeEdited;
				RemarkType = _remarkType = cmnotes.RemarkType;
				Status = _status = cmnotes.Status;
				InsertedBy = _insertedBy = cmnotes.InsertedBy;
				InsertedDateTime = _insertedDateTime = cmnotes.InsertedDateTime;
				LastChangedBy = _lastChangedBy = cmnotes.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = cmnotes.LastChangedDateTime;
				// By this point this() has already called AddOnInit with true; this second call
				// reports that the instance now holds copied data.
				AddOnInit(isDefaultConstructor: false);
			}
		}

		///
		/// Database constructor
		/// 
		/// This code is generated. Do not modify.
		internal CMNOTES(SqlDataReader rs) : this()
		{
			// Init must run before AddOnInit so that any extra setup sees the values loaded from
			// the row.
			Init(rs);
			AddOnInit(isDefaultConstructor: false);
		}

		/// <summary>
		/// Sets both the property and the cached field of every column, leaving the instance with
		/// no pending changes. Refresh calls it again on the same object to overwrite any edits
		/// with the stored row.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Ordinals follow BASE_QUERY, so 0 is NoteID and 17 is LastChangedDateTime; reordering
			// the select list means renumbering every read here.
			NoteID = _noteID = rs.GetInt32(0);
			// DateCreated and DateEdited are read as strings and parsed with Date.DateFromString
			// rather than read as SQL dates.
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
			CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
			EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			ViewingRights = _viewingRights = rs.GetByte(5);
			RelatedTable = _relatedTable = rs.GetByte(6);
			RelatedTableID = _relatedTableID = rs.GetInt32(7);
			// Recurring and Status are stored as bytes and converted to bool, with false as the
			// fallback value.
			Recurring = _recurring = Utilities.ConvertType<bool>(rs.GetByte(8), false);
			Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(10), false);
			TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(11), false);
			RemarkType = _remarkType = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Status = _status = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 15);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
		}
		#endregion
		#region Merge Function

		/// <summary>
		/// Copies every property except NoteID and leaves the cached fields untouched, so a later
		/// Save on this instance writes the merged values that differ from what was last loaded.
		/// </summary>
		public void Merge(CMNOTES cmnotes)
		{
			// A null argument changes nothing, but AddOnInit still runs below.
			if (cmnotes != null)
			{
				DateCreated = cmnotes.DateCreated;
				CreatedBy = cmnotes.CreatedBy;
				DateEdited = cmnotes.DateEdited;
				EditedBy = cmnotes.EditedBy;
				ViewingRights = cmnotes.ViewingRights;
				RelatedTable = cmnotes.RelatedTable;
				RelatedTableID = cmnotes.RelatedTableID;
				Recurring = cmnotes.Recurring;
				Note = cmnotes.Note;
				TimeCreated = cmnotes.TimeCreated;
				TimeEdited = cmnotes.TimeEdited;
				RemarkType = cmnotes.RemarkType;
				Status = cmnotes.Status;
				InsertedBy = cmnotes.InsertedBy;
				InsertedDateTime = cmnotes.InsertedDateTime;
				LastChangedBy = cmnotes.LastChangedBy;
				LastChangedDateTime = cmnotes.LastChangedDateTime;
			}
			// Runs whether or not anything was merged, reporting a non-default initialisation.
			AddOnInit(isDefaultConstructor: false);
		}
		#endregion
		#region Properties

		/// <summary>
		/// Database Identity Column
		/// </summary>
		public int NoteID { get; internal set; }
		/// <summary>
		/// Settable properties are the working values; changes stay in memory until Save writes
		/// them or ResetFromCached discards them.
		/// </summary>
		public Date DateCreated { get; set; }
		public string CreatedBy { get; set; }
		public Date DateEdited { get; set; }
		public string EditedBy { get; set; }
		public byte ViewingRights { get; set; }
		public byte RelatedTable { get; set; }
		public int RelatedTableID { get; set; }
		public bool Recurring { get; set; }
		public string Note { get; set; }
		public Time TimeCreated { get; set; }
		public Time TimeEdited { get; set; }
		public string RemarkType { get; set; }
		public bool Status { get; set; }
		/// <summary>
		/// The setters are internal because these audit values come from the database through Init,
		/// and Save never sends them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Checks if instance record is present in database.
		/// </summary>
		/// <returns><c>true</c> if exists; otherwise, <c>false</c>.</returns>
		[JsonIgnore]
		public override bool ExistsInDatabase
		{
			get
			{
				// NoteID is the identity column, so 0 means no row has been assigned yet; Delete
				// puts it back to 0 after a successful delete.
				return ( NoteID != 0 );
			}
		}

		/// <summary>
		/// Determine if the next call to Save() will result in an insert or update
		/// </summary>
		/// <value><c>true</c> if is insert; otherwise, <c>false</c>.</value>
		[JsonIgnore]
		public override bool IsInsert
		{
			get {
				return !ExistsInDatabase;
			}
		}
		#endregion
		#region Overrides

		/// <summary>
		/// DefaultFriendlyIdentity implementation
		/// </summary>
		/// <returns>The friendly identity.</returns>
		[JsonIgnore]
		public override string DefaultFriendlyIdentity
		{
			get {
				// For example, a note with NoteID 42 gives "42".
				return NoteID.ToString();
			}
		}

		/// <summary>
		/// DefaultFriendlyName implementation
		/// </summary>
		/// <returns>The friendly name.</returns>
		[JsonIgnore]
		public override string DefaultFriendlyName
		{
			get {
				return TABLE;
			}
		}

		/// <summary>
		/// Creates insert/update based on ExistsInDatabase().
		/// Performs additional validation if !skipValidation
		/// </summary>
		/// <returns>The Result</returns>
		/// <param name="skipValidation">If set to <c>true</c> skip validation.</param>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch creates it, which the catch block below checks for.
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;

			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {

					// The branch is chosen from NoteID: nonzero updates the existing row, 0
					// inserts a new one.
					if( ExistsInDatabase ) {
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation so the validator sees the stamped editor
						// name and edit date.
						PreSave(operationResponseList, skipValidation);
						if( !skipValidation )
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						// A failed validation skips the SQL and PostSave, and the list is returned
						// with the validation errors.
						if( !operationResponseList.IsError )
						{
							bool first = true;
							bool saveChanges = false;
							cmd.CommandText = "UPDATE [dbo].[CMNOTES] SET ";
							// Each changed column appends its assignment with a leading comma
							// except the first. For example, if only Note and Status changed, the
							// text becomes "UPDATE [dbo].[CMNOTES] SET
							// [Note]=@Note,[Status]=@Status".
							if( DateCreated != _dateCreated ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[DateCreated]=@DateCreated";

								SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
								saveChanges = true;
								first = false;
							}
							if( CreatedBy != _createdBy ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[CreatedBy]=@CreatedBy";

								// String columns go through EvalSqlString with allowNull false and
								// forceUpperCase true, and are sent as VarChar of the column's
								// size constant.
								SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: CreatedBy));
								saveChanges = true;
								first = false;
							}
							if( DateEdited != _dateEdited ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[DateEdited]=@DateEdited";

								SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
								saveChanges = true;
								first = false;
							}
							if( EditedBy != _editedBy ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[EditedBy]=@EditedBy";

								SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: EditedBy));
								saveChanges = true;
								first = false;
							}
							if( ViewingRights != _viewingRights ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[ViewingRights]=@ViewingRights";

								SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
								saveChanges = true;
								first = false;
							}
							if( RelatedTable != _relatedTable ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[RelatedTable]=@RelatedTable";

								SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
								saveChanges = true;
								first = false;
							}
							if( RelatedTableID != _relatedTableID ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[RelatedTableID]=@RelatedTableID";

								SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
								saveChanges = true;
								first = false;
							}
							if( Recurring != _recurring ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Recurring]=@Recurring";

								SqlHelper.AddWithValue(cmd, "@Recurring", Recurring);
								saveChanges = true;
								first = false;
							}
							if( Note != _note ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Note]=@Note";

								SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Note));
								saveChanges = true;
								first = false;
							}
							if( TimeCreated != _timeCreated ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[TimeCreated]=@TimeCreated";

								SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
								saveChanges = true;
								first = false;
							}
							if( TimeEdited != _timeEdited ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[TimeEdited]=@TimeEdited";

								SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
								saveChanges = true;
								first = false;
							}
							if( RemarkType != _remarkType ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[RemarkType]=@RemarkType";

								SqlHelper.AddWithValue(cmd, "@RemarkType", SqlDbType.VarChar, REMARKTYPE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: RemarkType));
								saveChanges = true;
								first = false;
							}
							if( Status != _status ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Status]=@Status";

								SqlHelper.AddWithValue(cmd, "@Status", Status);
								saveChanges = true;
								first = false;
							}
							// The WHERE clause is added even when no column changed; in that case
							// the command is simply not executed.
							cmd.CommandText += " WHERE [NoteID]=@NoteID ";
							SqlHelper.AddWithValue(cmd, "@NoteID",NoteID);

							// Adds a concurrency guard: the row is updated only while its
							// LastChangedDateTime still matches the value loaded into this
							// instance. If another save changed it in the meantime, the WHERE
							// clause matches no row. A null loaded value has to be tested with IS
							// NULL, because an equality comparison with NULL never matches.
							if( LastChangedDateTime == null )
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// Without changed columns no SQL runs and no "Save" result is added,
							// but PostSave below still runs.
							if( saveChanges ) {
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if( !sqlResponse.IsError ) {
									// Reloads the row so the cached fields and the
									// database-maintained audit columns, including the new
									// LastChangedDateTime, match what was stored.
									Refresh();
								}
							}
							// Runs after a successful validation whether or not the UPDATE
							// succeeded, so it must check the response list for errors itself.
							PostSave(operationResponseList, skipValidation);
						}
					} // Update End
					else
					{
						// On insert, PreSave also copies the editor and edit date into CreatedBy
						// and DateCreated.
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if( !skipValidation )
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if( !operationResponseList.IsError )
						{
							// NoteID and the four audit columns are left out, so the database
							// supplies the identity and any audit values.
							cmd.CommandText = "INSERT INTO [dbo].[CMNOTES] (" +
							"[DateCreated]" +
							",[CreatedBy]" +
							",[DateEdited]" +
							",[EditedBy]" +
							",[ViewingRights]" +
							",[RelatedTable]" +
							",[RelatedTableID]" +
							",[Recurring]" +
							",[Note]" +
							",[TimeCreated]" +
							",[TimeEdited]" +
							",[RemarkType]" +
							",[Status]" +
							") VALUES (" +
							"@DateCreated" +
							",@CreatedBy" +
							",@DateEdited" +
							",@EditedBy" +
							",@ViewingRights" +
							",@RelatedTable" +
							",@RelatedTableID" +
							",@Recurring" +
							",@Note" +
							",@TimeCreated" +
							",@TimeEdited" +
							",@RemarkType" +
							",@Status" +
							")";
							SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: CreatedBy));
							SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: EditedBy));
							SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
							SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
							SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
							SqlHelper.AddWithValue(cmd, "@Recurring", Recurring);
							SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Note));
							SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
							SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
							SqlHelper.AddWithValue(cmd, "@RemarkType", SqlDbType.VarChar, REMARKTYPE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: RemarkType));
							SqlHelper.AddWithValue(cmd, "@Status", Status);

							// Runs the insert and returns the new identity value in the response
							// when there is no error.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							if( !sqlResponse.IsError ) {
								// NoteID is set on the property only; the cached _noteID stays 0
								// until Refresh's Init loads the row. If Refresh fails, a later
								// ResetFromCached sets NoteID back to 0.
								NoteID = sqlResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				// operationResponseList is assigned only inside the try block, so an exception
				// thrown before that assignment, for example while getting the command, leaves it
				// null and a new list is created here.
				if( operationResponseList == null )
				{
					// The operation type is chosen from NoteID, in the same way as the branch
					// above.
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", ex);
			}

			return operationResponseList;
		}

		/// <summary>
		/// Reload object from database
		/// </summary>
		/// <returns><c>true</c>, if object was found in database and reloaded, <c>false</c> otherwise.</returns>
		public override bool Refresh()
		{
			bool refreshed = false;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// Looks up the row by the current NoteID property, not the cached one, so it
					// reloads whichever row NoteID now names.
					cmd.CommandText = BASE_QUERY +
						"WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID",NoteID);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						// No matching row returns false and leaves every value unchanged; a found
						// row overwrites all edits in both the properties and the cache.
						if( rs.Read() ) {
							Init(rs);
							refreshed = true;
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}

		#endregion
		#region Static DB bound Factory Methods

		/// <summary>
		/// Loads single instance of CMNOTES
		/// </summary>
		/// <returns> The object or null if query failed or didn't return any rows </returns>
		/// <param name="NoteID"> Value to pass to the @NoteID sql parameter </param>
		/// This code is generated. Do not modify.
		public static CMNOTES Get(int NoteID)
		{
			// Returns null both when no row has this NoteID and when the query throws; the
			// exception is only logged.
			CMNOTES cmnotes = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + 
						"WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID",NoteID);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							cmnotes = new CMNOTES(rs);
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				cmnotes = null;
			}
			return cmnotes;
		}

		/// <summary>
		/// Loads single instance of CMNOTES
		/// </summary>
		/// <returns> The object or null if query failed or didn't return any rows </returns>
		/// <param name="NoteID"> List of values to pass to the @NoteID sql parameter </param>
		/// This code is generated. Do not modify.
		public static List<CMNOTES> Get(List<int> NoteID)
		{
			// Rows come back in whatever order the database returns them, and NoteIDs with no row
			// are simply absent from the result.
			List<CMNOTES> result = new List<CMNOTES>();
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + 
						"WHERE ";
					// AddSqlInClause completes the WHERE text with an IN test on NoteID, using
					// parameters whose names start with @Param.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[NoteID]", NoteID, false, false);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							result.Add(new CMNOTES(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				result = new List<CMNOTES>();
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Discards unsaved edits, including a NoteID set by a failed insert-and-refresh, by
		/// copying every cached field back into its property.
		/// </summary>
		public void ResetFromCached()
		{
			NoteID = _noteID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			ViewingRights = _viewingRights;
			RelatedTable = _relatedTable;
			RelatedTableID = _relatedTableID;
			Recurring = _recurring;
			Note = _note;
			TimeCreated = _timeCreated;
			TimeEdited = _timeEdited;
			RemarkType = _remarkType;
			Status = _status;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes CMNOTES record
		/// </summary>
		/// <returns><c>true</c>, if record was deleted, <c>false</c> there was an error.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Delete keeps no PreSave step, and validation runs only when skipValidation is false.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete,skipValidation, this);
			IDataValidator validator = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if( !skipValidation )
					{
						validator = GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if( !operationResponseList.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[CMNOTES]" +
							" WHERE [NoteID]=@NoteID";
						SqlHelper.AddWithValue(cmd, "@NoteID",NoteID);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);
						// PostDelete runs after the DELETE whether it succeeded or not, so it must
						// read the outcome from the response list.
						PostDelete(operationResponseList);

						if( !sqlResponse.IsError )
						{
							// Clearing NoteID makes ExistsInDatabase false, so saving this
							// instance afterwards inserts a new row with the remaining field
							// values. Property and cache are both reset so no audit values are
							// left pending.
							NoteID = _noteID = 0;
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

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>The string.</returns>
		public override string ToString()
		{
			return "CMNOTES";
		}

		#region Extended Methods

		public override bool Equals(object obj)
		{
			// Equality depends only on NoteID, so two instances with NoteID 0 compare equal;
			// GetHashCode below uses the same key so hashed collections agree with Equals.
			return ( obj != null && obj is CMNOTES && ( (CMNOTES)obj ).NoteID == NoteID );
		}

		public override int GetHashCode()
		{
			return NoteID.GetHashCode();
		}

		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			// Every save stamps the current logon user and today's date as the editor before
			// validation and SQL building.
			this.EditedBy = DbLogon.Username;
			this.DateEdited = Date.Now;
			// Creation fields are stamped only when the next Save will insert, so an update keeps
			// the original creator and creation date.
			if (!ExistsInDatabase)
			{
				this.CreatedBy = this.EditedBy;
				this.DateCreated = this.DateEdited;
			}
		}

		public SourceDestinationTable RelatedTableFlag
		{
			get {
				// Converts between the stored byte and the SourceDestinationTable value through
				// SourceDestinationHelper in both directions.
				return SourceDestinationHelper.Get(RelatedTable);
			}
			set {
				RelatedTable = SourceDestinationHelper.Get(value);
			}
		}
		#endregion
		#region Static Methods

		public static OperationResponseList Delete(
			int seqnum
			)
		{
			// Deletes by key without loading an instance, so it runs no validation and no
			// PostDelete, and the response list is built from the table name.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete,false, TABLE);
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = "DELETE FROM [dbo].[CMNOTES]" +
							" WHERE [NoteID]=@NotetId";
					// The parameter name matches the @NotetId placeholder in the command text
					// above.
					SqlHelper.AddWithValue(cmd, "@NotetId",seqnum);

					SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					operationResponseList.AddResult("Delete", sqlResponse);
				}
			} catch (Exception ex) {
				operationResponseList.AddResult("Delete", ex);
			}
			return operationResponseList;
		}

		public static List<CMNOTES> GetRemarks(SourceDestinationTable relatedTable, int seqNum)
		{
			List<CMNOTES> result = new List<CMNOTES>();
			// A seqNum of 0 or less returns an empty list without querying.
			if (seqNum > 0)
			{
				try {
					using(SqlCommand cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY +
							"WHERE [RelatedTable]=@RelatedTable" +
							" AND [RelatedTableID]=@SeqNum" +
							" ORDER BY [DateCreated] ASC";
						// The enum is sent as its integer value to match the RelatedTable byte
						// column; the results come back oldest first by DateCreated.
						cmd.Parameters.AddWithValue("@RelatedTable", (int)relatedTable);
						cmd.Parameters.AddWithValue("@SeqNum", seqNum);
						using(SqlDataReader rs = cmd.ExecuteReader())
						{
							while (rs.Read())
							{
								result.Add(new CMNOTES(rs));
							}
						}
					}
				} catch (Exception) {
					result = new List<CMNOTES>();
				}
				
			}
			return result;
		}

		public static Dictionary<int, List<CMNOTES>> BulkGetRemarks(SourceDestinationTable relatedTable, List<int> remarkTypes, List<int> relatedTableIds)
		{
			Dictionary<int, List<CMNOTES>> result = new Dictionary<int, List<CMNOTES>>();

			try
			{
				// Remark types are filtered by their name, so the requested type IDs are first
				// turned into names using the list that CMRMTYPE.List(true) returns.
				List<CMRMTYPE> listOfNoteTypes = Zenlavo.Model.Common.CMRMTYPE.List(true);

				Dictionary<int, string> typesLookup = new Dictionary<int, string>();
				List<string> typesStringLookup = new List<string>();

				foreach (CMRMTYPE noteType in listOfNoteTypes)
				{
					// Dictionary.Add throws on a repeated TypeID; the catch below then turns that
					// into an empty result.
					typesLookup.Add(noteType.TypeID, noteType.RemarkType);
				}

				foreach (int type in remarkTypes)
				{
					// IDs with no matching type are dropped silently; for example, asking for
					// types 1 and 99 when only 1 exists filters on type 1's name alone.
					if (typesLookup.ContainsKey(type))
						typesStringLookup.Add(typesLookup[type]);
				}

				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = Zenlavo.Model.Common.CMNOTES.BASE_QUERY +
						" WHERE [RelatedTable]=@RelatedTable ";

					cmd.Parameters.AddWithValue("@RelatedTable", (int)relatedTable);
					// These two calls extend the WHERE text with IN tests on RelatedTableID and on
					// the remark type names, using parameters whose names start with @ID and @RT.
					SqlHelper.AddSqlInClause(cmd, "@ID", "[CMNotes].[RelatedTableID]", relatedTableIds, true, false);
					SqlHelper.AddSqlInClause(cmd, "@RT", "[CMNotes].[RemarkType]", typesStringLookup, true, false);

					SqlHelper.DumpSqlCommand(cmd, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							CMNOTES remark = new CMNOTES(rs);
							// Groups notes by the record they belong to. For example, with
							// relatedTableIds 5 and 9 and notes only for 5, the dictionary holds a
							// single key, 5, so callers must expect missing keys.
							if (!result.ContainsKey(remark.RelatedTableID))
							{
								result.Add(remark.RelatedTableID, new List<CMNOTES>());
							}

							result[remark.RelatedTableID].Add(remark);
						}
					}
				}
			}
			catch (Exception)
			{
				result = new Dictionary<int, List<CMNOTES>>();
			}

			return result;
		}
		#endregion
	}
}
