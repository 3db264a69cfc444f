/*
 * Maps one row of the CMWRKFLW table to an object and writes changes back to it. Each column has a
 * public property for the current value and a private field that caches the value last read from
 * or written to the database. Save compares the two to send an UPDATE with only the changed
 * columns, or INSERTs the writable columns when WorkflowID is 0. After either, it calls Refresh,
 * which re-reads the row through Init so the properties and the cache agree again. Updates also
 * match on LastChangedDateTime, so the UPDATE finds no row if that column has changed since it was
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Main Model Class for the CMWRKFLW Table.
	/// CMWRKFLW
	/// </summary>
	public class CMWRKFLW : AbstractModel
	{

		#region Constants

		/// <summary>
		/// Save, Refresh, both Get overloads and Delete log the exceptions they catch here instead
		/// of throwing them to the caller.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CMWRKFLW).FullName);

		/// <summary>
		/// Also returned by DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "CMWRKFLW";

		/// <summary>
		/// These names match the bracketed column names in the SQL text below. That SQL is written
		/// out literally and does not read these constants, so renaming a column means editing both
		/// places.
		/// </summary>
		public static readonly string CN_WorkflowID = "WorkflowID";
		public static readonly string CN_WFSetID = "WFSetID";
		public static readonly string CN_DateCreated = "DateCreated";
		public static readonly string CN_TimeCreated = "TimeCreated";
		public static readonly string CN_CreatedBy = "CreatedBy";
		public static readonly string CN_DateEdited = "DateEdited";
		public static readonly string CN_TimeEdited = "TimeEdited";
		public static readonly string CN_EditedBy = "EditedBy";
		public static readonly string CN_ViewingRights = "ViewingRights";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_RelatedTable = "RelatedTable";
		public static readonly string CN_RelatedTableID = "RelatedTableID";
		public static readonly string CN_ActionType = "ActionType";
		public static readonly string CN_Action = "Action";
		public static readonly string CN_ReportID = "ReportID";
		public static readonly string CN_LeadDateToUse = "LeadDateToUse";
		public static readonly string CN_LeadDate = "LeadDate";
		public static readonly string CN_OutcomeTable = "OutcomeTable";
		public static readonly string CN_OutcomeTableID = "OutcomeTableID";
		public static readonly string CN_ActionDate = "ActionDate";
		public static readonly string CN_DueDate = "DueDate";
		public static readonly string CN_Completed = "Completed";
		public static readonly string CN_Priority = "Priority";
		public static readonly string CN_AssignedTo = "AssignedTo";
		public static readonly string CN_AssignedToStatus = "AssignedToStatus";
		public static readonly string CN_Details = "Details";
		public static readonly string CN_Reminder = "Reminder";
		public static readonly string CN_ReminderDate = "ReminderDate";
		public static readonly string CN_ReminderTime = "ReminderTime";
		public static readonly string CN_AttachFile = "AttachFile";
		public static readonly string CN_OutcomeRecordType = "OutcomeRecordType";
		public static readonly string CN_SecondRelatedTable = "SecondRelatedTable";
		public static readonly string CN_SecondRelatedTableID = "SecondRelatedTableID";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The string sizes set the VarChar length of the matching parameter in Save's INSERT and
		/// UPDATE. For example, Details is sent as VarChar(500) and CreatedBy as VarChar(100).
		/// </summary>
		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int TIMECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int TIMEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		public static readonly int ACTIONTYPE_SIZE = 25;
		public static readonly int ACTION_SIZE = 50;
		public static readonly int LEADDATE_SIZE = 8;
		public static readonly int ACTIONDATE_SIZE = 8;
		public static readonly int DUEDATE_SIZE = 8;
		public static readonly int ASSIGNEDTO_SIZE = 100;
		public static readonly int DETAILS_SIZE = 500;
		public static readonly int REMINDERDATE_SIZE = 8;
		public static readonly int REMINDERTIME_SIZE = 8;
		public static readonly int ATTACHFILE_SIZE = 500;
		public static readonly int OUTCOMERECORDTYPE_SIZE = 50;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		#endregion

		#region Fields

		/// <summary>
		/// The column order here is the ordinal order Init reads by index, from 0 for WorkflowID to
		/// 36 for LastChangedDateTime. Adding or moving a column here needs the same change in
		/// Init. The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) lets the
		/// read proceed without taking shared locks on the table.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [CMWRKFLW].[WorkflowID],[CMWRKFLW].[WFSetID],[CMWRKFLW].[DateCreated],[CMWRKFLW].[TimeCreated],[CMWRKFLW].[CreatedBy],[CMWRKFLW].[DateEdited],[CMWRKFLW].[TimeEdited],[CMWRKFLW].[EditedBy],[CMWRKFLW].[ViewingRights],[CMWRKFLW].[Status],[CMWRKFLW].[RelatedTable],[CMWRKFLW].[RelatedTableID],[CMWRKFLW].[ActionType],[CMWRKFLW].[Action],[CMWRKFLW].[ReportID],[CMWRKFLW].[LeadDateToUse],[CMWRKFLW].[LeadDate],[CMWRKFLW].[OutcomeTable],[CMWRKFLW].[OutcomeTableID],[CMWRKFLW].[ActionDate],[CMWRKFLW].[DueDate],[CMWRKFLW].[Completed],[CMWRKFLW].[Priority],[CMWRKFLW].[AssignedTo],[CMWRKFLW].[AssignedToStatus],[CMWRKFLW].[Details],[CMWRKFLW].[Reminder],[CMWRKFLW].[ReminderDate],[CMWRKFLW].[ReminderTime],[CMWRKFLW].[AttachFile],[CMWRKFLW].[OutcomeRecordType],[CMWRKFLW].[SecondRelatedTable],[CMWRKFLW].[SecondRelatedTableID],[CMWRKFLW].[InsertedBy],[CMWRKFLW].[InsertedDateTime],[CMWRKFLW].[LastChangedBy],[CMWRKFLW].[LastChangedDateTime] FROM [dbo].[CMWRKFLW] WITH(NOLOCK) ";

		/// <summary>
		/// These fields are the cache of the last loaded or saved values, while the properties hold
		/// the current values. Save's UPDATE compares each property with its field to find changed
		/// columns, and ResetFromCached copies the fields back to undo edits.
		/// </summary>
		private int _workflowID;
		private int _wFSetID;
		private Date _dateCreated;
		private Time _timeCreated;
		private string _createdBy;
		private Date _dateEdited;
		private Time _timeEdited;
		private string _editedBy;
		private byte _viewingRights;
		private bool _status;
		private byte _relatedTable;
		private int _relatedTableID;
		private string _actionType;
		private string _action;
		private int _reportID;
		private bool _leadDateToUse;
		private Date _leadDate;
		private bool _outcomeTable;
		private int _outcomeTableID;
		private Date _actionDate;
		private Date _dueDate;
		private bool _completed;
		private bool _priority;
		private string _assignedTo;
		private bool _assignedToStatus;
		private string _details;
		private bool _reminder;
		private Date _reminderDate;
		private Time _reminderTime;
		private string _attachFile;
		private string _outcomeRecordType;
		private bool _secondRelatedTable;
		private int _secondRelatedTableID;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructors

		/// <summary>
		/// Each property is set together with its cached field, so a new object starts with no
		/// pending changes. Strings start empty and Date, Time and DateTime? values start null. A
		/// WorkflowID of 0 makes ExistsInDatabase false, so the first Save inserts.
		/// </summary>
		public CMWRKFLW()
		{
			WorkflowID = _workflowID = 0;
			WFSetID = _wFSetID = 0;
			DateCreated = _dateCreated = null;
			TimeCreated = _timeCreated = null;
			CreatedBy = _createdBy = "";
			DateEdited = _dateEdited = null;
			TimeEdited = _timeEdited = null;
			EditedBy = _editedBy = "";
			ViewingRights = _viewingRights = 0;
			Status = _status = false;
			RelatedTable = _relatedTable = 0;
			RelatedTableID = _relatedTableID = 0;
			ActionType = _actionType = "";
			Action = _action = "";
			ReportID = _reportID = 0;
			LeadDateToUse = _leadDateToUse = false;
			LeadDate = _leadDate = null;
			OutcomeTable = _outcomeTable = false;
			OutcomeTableID = _outcomeTableID = 0;
			ActionDate = _actionDate = null;
			DueDate = _dueDate = null;
			Completed = _completed = false;
			Priority = _priority = false;
			AssignedTo = _assignedTo = "";
			AssignedToStatus = _assignedToStatus = false;
			Details = _details = "";
			Reminder = _reminder = false;
			ReminderDate = _reminderDate = null;
			ReminderTime = _reminderTime = null;
			AttachFile = _attachFile = "";
			OutcomeRecordType = _outcomeRecordType = "";
			SecondRelatedTable = _secondRelatedTable = false;
			SecondRelatedTableID = _secondRelatedTableID = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// Runs after every field is set. The reader and copy constructors call this
			// constructor first and later call AddOnInit(false) themselves.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every column into both the property and the cache, so the copy starts with no
		/// pending changes. With clearPrimaryKey true, the default, WorkflowID stays 0 and saving
		/// the copy inserts a new row instead of overwriting the source's row. A null source leaves
		/// the defaults from this() and skips the second AddOnInit call.
		/// </summary>
		public CMWRKFLW(CMWRKFLW cmwrkflw, bool clearPrimaryKey = true)
			: this()
		{
			if (cmwrkflw != null)
			{
				if( !clearPrimaryKey )
				{
					// The key is copied only when the caller asks to keep it. Saving the copy then
					// updates the same row as the source.
					WorkflowID = _workflowID = cmwrkflw.WorkflowID;
				}
				WFSetID = _wFSetID = cmwrkflw.WFSetID;
				DateCreated = _dateCreated = cmwrkflw.DateCreated;
				TimeCreated = _timeCreated = cmwrkflw.TimeCreated;
				CreatedBy = _createdBy = cmwrkflw.CreatedBy;
				DateEdited = _dateEdited = cmwrkflw.DateEdited;
				TimeEdited = _timeEdited = cmwrkflw.TimeEdited;
				EditedBy = _editedBy = cmwrkflw.EditedBy;
				ViewingRights = _viewingRights = cmwrkflw.ViewingRights;
				Status = _status = cmwrkflw.Status;
				RelatedTable = _relatedTable = cmwrkflw.RelatedTable;
				RelatedTableID = _relatedTableID = cmwrkflw.RelatedTableID;
				ActionType = _actionType = cmwrkflw.ActionType;
				Action = _action = cmwrkflw.Action;
				ReportID = _reportID = cmwrkflw.ReportID;
				LeadDateToUse = _leadDateToUse = cmwrkflw.LeadDateToUse;
				LeadDate = _leadDate = cmwrkflw.LeadDate;
				OutcomeTable = _outcomeTable = cmwrkflw.OutcomeTable;
				OutcomeTableID = _outcomeTableID = cmwrkflw.OutcomeTableID;
				ActionDate = _actionDate = cmwrkflw.ActionDate;
				DueDate = _dueDate = cmwrkflw.DueDate;
				Completed = _completed = cmwrkflw.Completed;
				Priority = _priority = cmwrkflw.Priority;
				AssignedTo = _assignedTo = cmwrkflw.AssignedTo;
				AssignedToStatus = _assignedToStatus = cmwrkflw.AssignedToStatus;
				Details = _details = cmwrkflw.Details;
				Reminder = _reminder = cmwrkflw.Reminder;
				ReminderDate = _reminderDate = cmwrkflw.ReminderDate;
				ReminderTime = _reminderTime = cmwrkflw.ReminderTime;
				AttachFile = _attachFile = cmwrkflw.AttachFile;
				OutcomeRecordType = _outcomeRecordType = cmwrkflw.OutcomeRecordType;
				SecondRelatedTable = _secondRelatedTable = cmwrkflw.SecondRelatedTable;
				SecondRelatedTableID = _secondRelatedTableID = cmwrkflw.SecondRelatedTableID;
				InsertedBy = _insertedBy = cmwrkflw.InsertedBy;
				InsertedDateTime = _insertedDateTime = cmwrkflw.InsertedDateTime;
				LastChangedBy = _lastChangedBy = cmwrkflw.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = cmwrkflw.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The caller must have already called Read on the reader, as Get does. The defaults set by
		/// this() are then overwritten by Init from the current row.
		/// </summary>
		internal CMWRKFLW(SqlDataReader rs)
			: this()
		{
			Init(rs);			
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and sets each property and its cache together, so
		/// the object has no pending changes afterwards. Byte flag columns become bool through
		/// Utilities.ConvertType. Text columns pass through Utilities.EvalStringIgnoreTab. Dates
		/// and times are stored as strings and parsed. Only the two audit date-times go through
		/// SqlHelper.GetNullableDate. The other columns use typed SqlDataReader getters, which
		/// throw on a database NULL, so those columns must hold values.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			WorkflowID = _workflowID = rs.GetInt32(0);
			WFSetID = _wFSetID = rs.GetInt32(1);
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(2));
			TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(3));
			CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(5));
			TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(6));
			EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			ViewingRights = _viewingRights = rs.GetByte(8);
			Status = _status = Utilities.ConvertType<bool>(rs.GetByte(9));
			RelatedTable = _relatedTable = rs.GetByte(10);
			RelatedTableID = _relatedTableID = rs.GetInt32(11);
			ActionType = _actionType = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Action = _action = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			ReportID = _reportID = rs.GetInt32(14);
			LeadDateToUse = _leadDateToUse = Utilities.ConvertType<bool>(rs.GetByte(15));
			LeadDate = _leadDate = Date.DateFromString(rs.GetString(16));
			OutcomeTable = _outcomeTable = Utilities.ConvertType<bool>(rs.GetByte(17));
			OutcomeTableID = _outcomeTableID = rs.GetInt32(18);
			ActionDate = _actionDate = Date.DateFromString(rs.GetString(19));
			DueDate = _dueDate = Date.DateFromString(rs.GetString(20));
			Completed = _completed = Utilities.ConvertType<bool>(rs.GetByte(21));
			Priority = _priority = Utilities.ConvertType<bool>(rs.GetByte(22));
			AssignedTo = _assignedTo = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			AssignedToStatus = _assignedToStatus = Utilities.ConvertType<bool>(rs.GetByte(24));
			Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			Reminder = _reminder = Utilities.ConvertType<bool>(rs.GetByte(26));
			ReminderDate = _reminderDate = Date.DateFromString(rs.GetString(27));
			ReminderTime = _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(28));
			AttachFile = _attachFile = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			OutcomeRecordType = _outcomeRecordType = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			SecondRelatedTable = _secondRelatedTable = Utilities.ConvertType<bool>(rs.GetByte(31));
			SecondRelatedTableID = _secondRelatedTableID = rs.GetInt32(32);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 34);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 36);
		}

		/// <summary>
		/// Copies every column except WorkflowID into the properties only and leaves the cache
		/// alone. The merged values therefore count as pending changes, and the next Save updates
		/// this object's own row with them. LastChangedDateTime is copied too, so the UPDATE's
		/// concurrency match uses the source's value. AddOnInit(false) runs even when the source is
		/// null.
		/// </summary>
		public void Merge(CMWRKFLW cmwrkflw)
		{
			if (cmwrkflw != null)
			{
				WFSetID = cmwrkflw.WFSetID;
				DateCreated = cmwrkflw.DateCreated;
				TimeCreated = cmwrkflw.TimeCreated;
				CreatedBy = cmwrkflw.CreatedBy;
				DateEdited = cmwrkflw.DateEdited;
				TimeEdited = cmwrkflw.TimeEdited;
				EditedBy = cmwrkflw.EditedBy;
				ViewingRights = cmwrkflw.ViewingRights;
				Status = cmwrkflw.Status;
				RelatedTable = cmwrkflw.RelatedTable;
				RelatedTableID = cmwrkflw.RelatedTableID;
				ActionType = cmwrkflw.ActionType;
				Action = cmwrkflw.Action;
				ReportID = cmwrkflw.ReportID;
				LeadDateToUse = cmwrkflw.LeadDateToUse;
				LeadDate = cmwrkflw.LeadDate;
				OutcomeTable = cmwrkflw.OutcomeTable;
				OutcomeTableID = cmwrkflw.OutcomeTableID;
				ActionDate = cmwrkflw.ActionDate;
				DueDate = cmwrkflw.DueDate;
				Completed = cmwrkflw.Completed;
				Priority = cmwrkflw.Priority;
				AssignedTo = cmwrkflw.AssignedTo;
				AssignedToStatus = cmwrkflw.AssignedToStatus;
				Details = cmwrkflw.Details;
				Reminder = cmwrkflw.Reminder;
				ReminderDate = cmwrkflw.ReminderDate;
				ReminderTime = cmwrkflw.ReminderTime;
				AttachFile = cmwrkflw.AttachFile;
				OutcomeRecordType = cmwrkflw.OutcomeRecordType;
				SecondRelatedTable = cmwrkflw.SecondRelatedTable;
				SecondRelatedTableID = cmwrkflw.SecondRelatedTableID;
				InsertedBy = cmwrkflw.InsertedBy;
				InsertedDateTime = cmwrkflw.InsertedDateTime;
				LastChangedBy = cmwrkflw.LastChangedBy;
				LastChangedDateTime = cmwrkflw.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#endregion

		#region MainProperties & Overloaded

		/// <summary>
		/// Zero means no stored row. The value is set from the database by Init and from the new
		/// identity after an insert.
		/// </summary>
		public int WorkflowID { get; internal set; }
	
		public int WFSetID { get; set; }
	
		public Date DateCreated { get; set; }
	
		public Time TimeCreated { get; set; }
	
		public string CreatedBy { get; set; }
	
		public Date DateEdited { get; set; }
	
		public Time TimeEdited { get; set; }
	
		public string EditedBy { get; set; }
	
		public byte ViewingRights { get; set; }
	
		public bool Status { get; set; }
	
		public byte RelatedTable { get; set; }
	
		public int RelatedTableID { get; set; }
	
		public string ActionType { get; set; }
	
		public string Action { get; set; }
	
		public int ReportID { get; set; }
	
		public bool LeadDateToUse { get; set; }
	
        public Date LeadDate { get; set; }
	
		public bool OutcomeTable { get; set; }
	
		public int OutcomeTableID { get; set; }

        public Date ActionDate { get; set; }

        public Date DueDate { get; set; }

        public bool Completed { get; set; }

        public bool Priority { get; set; }

        public string AssignedTo { get; set; }

        public bool AssignedToStatus { get; set; }

        public string Details { get; set; }

        public bool Reminder { get; set; }

        public Date ReminderDate { get; set; }

        public Time ReminderTime { get; set; }

        public string AttachFile { get; set; }

        public string OutcomeRecordType { get; set; }

        public bool SecondRelatedTable { get; set; }

        public int SecondRelatedTableID { get; set; }

        /// <summary>
        /// The four audit columns can only be set inside this assembly. Save never sends them, so
        /// after a Refresh their values are whatever the database holds.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// This single test decides between INSERT and UPDATE in Save and between Insert and Update
		/// in Save's error path.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return WorkflowID != 0;
			}
		}

		/// <summary>
		/// Always the opposite of ExistsInDatabase.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// For an unsaved object this is "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return WorkflowID.ToString();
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

		#region CRUD Operations

		/// <summary>
		/// Picks UPDATE when WorkflowID is non-zero and INSERT otherwise. Both branches run
		/// PreSave, then validation unless skipped. If the response list then reports an error, no
		/// SQL runs and PostSave is not called. Exceptions are logged and added to the returned
		/// list rather than thrown, so callers must inspect the list to know whether the save
		/// worked.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;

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
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!operationResponseList.IsError)
						{
							// The first flag decides whether a comma goes before the next
							// assignment. The somethingSet flag records whether any column was
							// added, because an empty SET list would be invalid SQL.
							bool first = true;
							bool somethingSet = false;

							cmd.CommandText = "UPDATE [dbo].[CMWRKFLW] SET ";
							// Each block adds one assignment and one parameter only when the
							// property differs from its cached value. For example, if only Status
							// and Details changed, the text becomes "UPDATE [dbo].[CMWRKFLW] SET
							// [Status]=@Status,[Details]=@Details WHERE ...".
							if (WFSetID != _wFSetID)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[WFSetID]=@WFSetID";
								SqlHelper.AddWithValue(cmd, "@WFSetID", WFSetID);
								somethingSet = true;
								first = false;
							}
							if (DateCreated != _dateCreated)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
								somethingSet = true;
								first = false;
							}
							if (TimeCreated != _timeCreated)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TimeCreated]=@TimeCreated";
								SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
								somethingSet = true;
								first = false;
							}
							if (CreatedBy != _createdBy)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CreatedBy]=@CreatedBy";
								// Text columns go through EvalSqlString(false, true, ...) and are
								// sent as VarChar with the column's size constant. Other columns
								// use the value-only AddWithValue overload.
								SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
								somethingSet = true;
								first = false;
							}
							if (DateEdited != _dateEdited)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
								somethingSet = true;
								first = false;
							}
							if (TimeEdited != _timeEdited)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TimeEdited]=@TimeEdited";
								SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
								somethingSet = true;
								first = false;
							}
							if (EditedBy != _editedBy)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
								somethingSet = true;
								first = false;
							}
							if (ViewingRights != _viewingRights)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ViewingRights]=@ViewingRights";
								SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
								somethingSet = true;
								first = false;
							}
							if (Status != _status)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", Status);
								somethingSet = true;
								first = false;
							}
							if (RelatedTable != _relatedTable)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[RelatedTable]=@RelatedTable";
								SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
								somethingSet = true;
								first = false;
							}
							if (RelatedTableID != _relatedTableID)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[RelatedTableID]=@RelatedTableID";
								SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
								somethingSet = true;
								first = false;
							}
							if (ActionType != _actionType)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ActionType]=@ActionType";
								SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, EvalSqlString(false, true, ActionType));
								somethingSet = true;
								first = false;
							}
							if (Action != _action)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Action]=@Action";
								SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, Action));
								somethingSet = true;
								first = false;
							}
							if (ReportID != _reportID)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ReportID]=@ReportID";
								SqlHelper.AddWithValue(cmd, "@ReportID", ReportID);
								somethingSet = true;
								first = false;
							}
							if (LeadDateToUse != _leadDateToUse)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[LeadDateToUse]=@LeadDateToUse";
								SqlHelper.AddWithValue(cmd, "@LeadDateToUse", LeadDateToUse);
								somethingSet = true;
								first = false;
							}
							if (LeadDate != _leadDate)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[LeadDate]=@LeadDate";
								SqlHelper.AddWithValue(cmd, "@LeadDate", LeadDate);
								somethingSet = true;
								first = false;
							}
							if (OutcomeTable != _outcomeTable)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[OutcomeTable]=@OutcomeTable";
								SqlHelper.AddWithValue(cmd, "@OutcomeTable", OutcomeTable);
								somethingSet = true;
								first = false;
							}
							if (OutcomeTableID != _outcomeTableID)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[OutcomeTableID]=@OutcomeTableID";
								SqlHelper.AddWithValue(cmd, "@OutcomeTableID", OutcomeTableID);
								somethingSet = true;
								first = false;
							}
							if (ActionDate != _actionDate)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ActionDate]=@ActionDate";
								SqlHelper.AddWithValue(cmd, "@ActionDate", ActionDate);
								somethingSet = true;
								first = false;
							}
							if (DueDate != _dueDate)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[DueDate]=@DueDate";
								SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
								somethingSet = true;
								first = false;
							}
							if (Completed != _completed)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(cmd, "@Completed", Completed);
								somethingSet = true;
								first = false;
							}
							if (Priority != _priority)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Priority]=@Priority";
								SqlHelper.AddWithValue(cmd, "@Priority", Priority);
								somethingSet = true;
								first = false;
							}
							if (AssignedTo != _assignedTo)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[AssignedTo]=@AssignedTo";
								SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, AssignedTo));
								somethingSet = true;
								first = false;
							}
							if (AssignedToStatus != _assignedToStatus)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[AssignedToStatus]=@AssignedToStatus";
								SqlHelper.AddWithValue(cmd, "@AssignedToStatus", AssignedToStatus);
								somethingSet = true;
								first = false;
							}
							if (Details != _details)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Details]=@Details";
								SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
								somethingSet = true;
								first = false;
							}
							if (Reminder != _reminder)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Reminder]=@Reminder";
								SqlHelper.AddWithValue(cmd, "@Reminder", Reminder);
								somethingSet = true;
								first = false;
							}
							if (ReminderDate != _reminderDate)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ReminderDate]=@ReminderDate";
								SqlHelper.AddWithValue(cmd, "@ReminderDate", ReminderDate);
								somethingSet = true;
								first = false;
							}
							if (ReminderTime != _reminderTime)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ReminderTime]=@ReminderTime";
								SqlHelper.AddWithValue(cmd, "@ReminderTime", ReminderTime);
								somethingSet = true;
								first = false;
							}
							if (AttachFile != _attachFile)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[AttachFile]=@AttachFile";
								SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(false, true, AttachFile));
								somethingSet = true;
								first = false;
							}
							if (OutcomeRecordType != _outcomeRecordType)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[OutcomeRecordType]=@OutcomeRecordType";
								SqlHelper.AddWithValue(cmd, "@OutcomeRecordType", SqlDbType.VarChar, OUTCOMERECORDTYPE_SIZE, EvalSqlString(false, true, OutcomeRecordType));
								somethingSet = true;
								first = false;
							}
							if (SecondRelatedTable != _secondRelatedTable)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[SecondRelatedTable]=@SecondRelatedTable";
								SqlHelper.AddWithValue(cmd, "@SecondRelatedTable", SecondRelatedTable);
								somethingSet = true;
								first = false;
							}
							if (SecondRelatedTableID != _secondRelatedTableID)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[SecondRelatedTableID]=@SecondRelatedTableID";
								SqlHelper.AddWithValue(cmd, "@SecondRelatedTableID", SecondRelatedTableID);
								somethingSet = true;
								first = false;
							}
							// The row is matched by its key plus LastChangedDateTime as last read.
							// If another writer has changed that column since, the UPDATE matches
							// no row.
							cmd.CommandText += " WHERE [WorkflowID]=@WorkflowID ";
							SqlHelper.AddWithValue(cmd, "@WorkflowID", WorkflowID);
							// A missing value needs IS NULL, because comparing a column to NULL
							// with = never matches in SQL.
							if( !LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, no SQL runs, no "Save" result is added and the
							// object is not refreshed. PostSave still runs.
							if (somethingSet)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

								operationResponseList.AddResult("Save", response);

								if( !response.IsError)
								{
									// Re-reading the row resets the cache to the saved values and
									// loads the audit columns as the database now holds them.
									// Without it, the next Save would see the same columns as
									// changed again and would use an outdated LastChangedDateTime.
									Refresh();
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
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!operationResponseList.IsError)
						{
							// Lists every column except WorkflowID and the four audit columns. The
							// new key comes back from the helper as response.Identity.
							cmd.CommandText = "INSERT INTO [dbo].[CMWRKFLW] ([WFSetID],[DateCreated],[TimeCreated],[CreatedBy],[DateEdited],[TimeEdited],[EditedBy],[ViewingRights],[Status],[RelatedTable],[RelatedTableID],[ActionType],[Action],[ReportID],[LeadDateToUse],[LeadDate],[OutcomeTable],[OutcomeTableID],[ActionDate],[DueDate],[Completed],[Priority],[AssignedTo],[AssignedToStatus],[Details],[Reminder],[ReminderDate],[ReminderTime],[AttachFile],[OutcomeRecordType],[SecondRelatedTable],[SecondRelatedTableID]) VALUES (@WFSetID,@DateCreated,@TimeCreated,@CreatedBy,@DateEdited,@TimeEdited,@EditedBy,@ViewingRights,@Status,@RelatedTable,@RelatedTableID,@ActionType,@Action,@ReportID,@LeadDateToUse,@LeadDate,@OutcomeTable,@OutcomeTableID,@ActionDate,@DueDate,@Completed,@Priority,@AssignedTo,@AssignedToStatus,@Details,@Reminder,@ReminderDate,@ReminderTime,@AttachFile,@OutcomeRecordType,@SecondRelatedTable,@SecondRelatedTableID)";
							SqlHelper.AddWithValue(cmd, "@WFSetID", WFSetID);
							SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
							SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
							SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
							SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
							SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
							SqlHelper.AddWithValue(cmd, "@Status", Status);
							SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
							SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
							SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, EvalSqlString(false, true, ActionType));
							SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, Action));
							SqlHelper.AddWithValue(cmd, "@ReportID", ReportID);
							SqlHelper.AddWithValue(cmd, "@LeadDateToUse", LeadDateToUse);
							SqlHelper.AddWithValue(cmd, "@LeadDate", LeadDate);
							SqlHelper.AddWithValue(cmd, "@OutcomeTable", OutcomeTable);
							SqlHelper.AddWithValue(cmd, "@OutcomeTableID", OutcomeTableID);
							SqlHelper.AddWithValue(cmd, "@ActionDate", ActionDate);
							SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
							SqlHelper.AddWithValue(cmd, "@Completed", Completed);
							SqlHelper.AddWithValue(cmd, "@Priority", Priority);
							SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, AssignedTo));
							SqlHelper.AddWithValue(cmd, "@AssignedToStatus", AssignedToStatus);
							SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
							SqlHelper.AddWithValue(cmd, "@Reminder", Reminder);
							SqlHelper.AddWithValue(cmd, "@ReminderDate", ReminderDate);
							SqlHelper.AddWithValue(cmd, "@ReminderTime", ReminderTime);
							SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(false, true, AttachFile));
							SqlHelper.AddWithValue(cmd, "@OutcomeRecordType", SqlDbType.VarChar, OUTCOMERECORDTYPE_SIZE, EvalSqlString(false, true, OutcomeRecordType));
							SqlHelper.AddWithValue(cmd, "@SecondRelatedTable", SecondRelatedTable);
							SqlHelper.AddWithValue(cmd, "@SecondRelatedTableID", SecondRelatedTableID);

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", response);

							if (!response.IsError)
							{
								// The identity must be assigned before Refresh, because Refresh
								// selects by WorkflowID. Without it, Refresh would look for a row
								// with key 0.
								WorkflowID = response.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// If the exception came before a response list existed, for example while
				// obtaining the command, one is created here. It picks Update or Insert from the
				// current key.
				LOG.Error(e);
				if (operationResponseList == null)
				{
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", e);
			}

			return operationResponseList;
		}

		/// <summary>
		/// Returns true only when the row was found and loaded. Init overwrites both the properties
		/// and the cache, which discards unsaved edits. If no row matches or an exception is
		/// logged, the object is left as it was and false is returned.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [WorkflowID]=@WorkflowID";
					SqlHelper.AddWithValue(cmd, "@WorkflowID", WorkflowID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							found = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				found = false;
			}

			return found;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query throws (the error is
		/// logged), so callers cannot tell the two cases apart.
		/// </summary>
		public static CMWRKFLW Get(int WorkflowID)
		{
			CMWRKFLW cmwrkflw = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [WorkflowID]=@WorkflowID";
					SqlHelper.AddWithValue(cmd, "@WorkflowID", WorkflowID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							cmwrkflw = new CMWRKFLW(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				cmwrkflw = null;
			}

			return cmwrkflw;
		}

		/// <summary>
		/// SqlHelper.AddSqlInClause adds the key condition and its parameters after "WHERE ". Rows
		/// come back in the order the database returns them, which may not match the input list.
		/// </summary>
		public static List<CMWRKFLW> Get(List<int> WorkflowID)
		{
			List<CMWRKFLW> cmwrkflws = new List<CMWRKFLW>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause( cmd, "@Param", "[WorkflowID]", WorkflowID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							cmwrkflws.Add(new CMWRKFLW(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On any error the result is replaced by an empty list, so rows read before the
				// failure are not returned.
				cmwrkflws = new List<CMWRKFLW>();
			}

			return cmwrkflws;
		}

		/// <summary>
		/// Undoes unsaved edits by copying every cached value back into its property, including
		/// WorkflowID and the audit columns. Afterwards Save would find no changed columns.
		/// </summary>
		public void ResetFromCached()
		{
			WorkflowID = _workflowID;
			WFSetID = _wFSetID;
			DateCreated = _dateCreated;
			TimeCreated = _timeCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			TimeEdited = _timeEdited;
			EditedBy = _editedBy;
			ViewingRights = _viewingRights;
			Status = _status;
			RelatedTable = _relatedTable;
			RelatedTableID = _relatedTableID;
			ActionType = _actionType;
			Action = _action;
			ReportID = _reportID;
			LeadDateToUse = _leadDateToUse;
			LeadDate = _leadDate;
			OutcomeTable = _outcomeTable;
			OutcomeTableID = _outcomeTableID;
			ActionDate = _actionDate;
			DueDate = _dueDate;
			Completed = _completed;
			Priority = _priority;
			AssignedTo = _assignedTo;
			AssignedToStatus = _assignedToStatus;
			Details = _details;
			Reminder = _reminder;
			ReminderDate = _reminderDate;
			ReminderTime = _reminderTime;
			AttachFile = _attachFile;
			OutcomeRecordType = _outcomeRecordType;
			SecondRelatedTable = _secondRelatedTable;
			SecondRelatedTableID = _secondRelatedTableID;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Runs validation unless skipped, then deletes by WorkflowID alone, with no
		/// LastChangedDateTime match as the UPDATE has. PreSave is not called. PostDelete runs
		/// after the result is recorded, whether or not the delete failed. On success, the key and
		/// audit fields are cleared in both property and cache, so ExistsInDatabase turns false and
		/// a later Save would insert the remaining values as a new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[CMWRKFLW] WHERE [WorkflowID]=@WorkflowID";
						SqlHelper.AddWithValue(cmd, "@WorkflowID", WorkflowID);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", response);

						PostDelete(operationResponseList);

						if (!response.IsError)
						{
							WorkflowID = _workflowID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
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

		#region Overloaded 
		/// <summary>
		/// Returns the table name, not any value from the row.
		/// </summary>
		public override string ToString()
		{
			return "CMWRKFLW";
		}

		/// <summary>
		/// Equality uses only WorkflowID. Two unsaved objects, both with key 0, are therefore
		/// equal, as are two objects for the same row with different edits.
		/// </summary>
		public override bool Equals(object obj)
		{
			return	obj != null && 
				( obj is CMWRKFLW ) &&
				((CMWRKFLW)obj).WorkflowID == WorkflowID;
		}

		/// <summary>
		/// Matches Equals by hashing the key. The key changes on insert and on delete, so an object
		/// placed in a hash-based collection before either step may not be found afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return WorkflowID.GetHashCode();
		}
		#endregion

		#region Pre & Post Logic

		/// <summary>
		/// Every save stamps EditedBy with DbLogon.Username and DateEdited with Date.Now. On an
		/// insert it also copies both into CreatedBy and DateCreated. TimeEdited and TimeCreated
		/// are not set here.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			EditedBy = DbLogon.Username;
			DateEdited = Date.Now;
			if( !ExistsInDatabase )
			{
				CreatedBy = EditedBy;
				DateCreated = DateEdited;
			}
		}
		#endregion

		#region Additional or Misc Properties

		/// <summary>
		/// Help with the typed Flag Objects.
		/// </summary>
		public ViewingRights ViewingRightsFlag
		{
			// Converts the stored byte into the typed flags through ViewingRightsHelper.
			get
			{
				return ViewingRightsHelper.GetViewingRights(ViewingRights);
			}
			// Writes back through the byte property. A different value therefore becomes a pending
			// change that the next Save sends.
			set
			{
				ViewingRights = ViewingRightsHelper.GetViewingRightsByte(value);
			}
		}

		#endregion

	}
}
