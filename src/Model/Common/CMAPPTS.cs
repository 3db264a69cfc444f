/*
 * Maps one row of the CMAPPTS table to an object and moves it to and from SQL Server. Every column
 * has two copies: a public property with the current value, and a private field with the value
 * last read from the database. Init fills both from a reader, while callers and Merge change only
 * the properties. On update, Save writes only the columns whose property differs from its field;
 * on insert it writes every column. It then calls Refresh, which runs Init again so both copies
 * match. An ApptID of zero marks an object with no row yet, and LastChangedDateTime guards updates
 * against rows changed since they were read.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Holds one appointment row. The key ApptID decides between insert and update in Save. Save
    /// never sends the Inserted and LastChanged audit values; after a write they come back through
    /// Refresh.
    /// </summary>
    public class CMAPPTS : AbstractModel
    {
        /// <summary>
        /// Cached key as last loaded or copied; ResetFromCached restores ApptID from it. It stays
        /// zero until Init runs, or until the copy constructor is called with clearPrimaryKey
        /// false.
        /// </summary>
        private int _apptID;

        /// <summary>
        /// Each underscored field mirrors a column's value as last read by Init or set by a
        /// constructor. Save's update branch compares the matching property against it to decide
        /// whether that column goes into the SET list.
        /// </summary>
        private Date _dateCreated;

        private string _createdBy;

        private Date _dateEdited;

        private string _editedBy;

        /// <summary>
        /// Read with GetByte, so the value is limited to 0 through 255.
        /// </summary>
        private byte _viewingRights;

        private byte _relatedTable;

        private int _relatedTableID;

        /// <summary>
        /// Init reads this flag as a byte and turns it into bool through Utilities.ConvertType;
        /// Save sends the bool back as the parameter value.
        /// </summary>
        private bool _status;

        private string _assignedTo;

        private string _appt;

        private string _details;

        private string _location;

        private Date _apptDate;

        /// <summary>
        /// Filled through Time.TimeOrNullFromDatabase, so it can be null after a load as well as in
        /// a new object.
        /// </summary>
        private Time _startTime;

        private Time _endTime;

        private bool _recurring;

        private bool _completed;

        private bool _reminder;

        private Date _reminderDate;

        private Time _reminderTime;

        private string _outlookID;

        private string _apptType;

        private Time _timeCreated;

        private Time _timeEdited;

        private bool _assignedToStatus;

        private bool _priority;

        /// <summary>
        /// Neither the INSERT nor the UPDATE names this column. Its value comes only from reads,
        /// copies, merges and Delete's reset.
        /// </summary>
        private string _insertedBy;

        private DateTime? _insertedDateTime;

        private string _lastChangedBy;

        /// <summary>
        /// The value the update's WHERE clause expects to find on the row. Null here means the row
        /// must also hold null in that column.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        private string _outlookIDSave;

        private string _googleID;

        /// <summary>
        /// Builds an unsaved object: key zero, so ExistsInDatabase is false; strings empty; dates,
        /// times and nullable stamps null; flags false. Each property gets the same value as its
        /// cached field, so nothing counts as changed until a caller sets a property. AddOnInit
        /// runs after every assignment is done.
        /// </summary>
        public CMAPPTS()
        {
            ApptID = _apptID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            ViewingRights = _viewingRights = 0;
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            Status = _status = false;
            AssignedTo = _assignedTo = "";
            Appt = _appt = "";
            Details = _details = "";
            Location = _location = "";
            ApptDate = _apptDate = null;
            StartTime = _startTime = null;
            EndTime = _endTime = null;
            Recurring = _recurring = false;
            Completed = _completed = false;
            Reminder = _reminder = false;
            ReminderDate = _reminderDate = null;
            ReminderTime = _reminderTime = null;
            OutlookID = _outlookID = "";
            ApptType = _apptType = "";
            TimeCreated = _timeCreated = null;
            TimeEdited = _timeEdited = null;
            AssignedToStatus = _assignedToStatus = false;
            Priority = _priority = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            OutlookIDSave = _outlookIDSave = "";
            GoogleID = _googleID = "";
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every value, property and cache alike, from another instance. With
        /// clearPrimaryKey left true the key stays zero, so Save inserts a new row with all
        /// columns. With false the copy keeps the key, and Save updates only what differs from the
        /// copied cache. A null source leaves the defaults from this(), and AddOnInit(false) is
        /// then skipped.
        /// </summary>
        public CMAPPTS(CMAPPTS cmappts, bool clearPrimaryKey = true)
            : this()
        {
            if (cmappts != null)
            {
                if (!clearPrimaryKey)
                {
                    ApptID = _apptID = cmappts.ApptID;
                }
                DateCreated = _dateCreated = cmappts.DateCreated;
                CreatedBy = _createdBy = cmappts.CreatedBy;
                DateEdited = _dateEdited = cmappts.DateEdited;
                EditedBy = _editedBy = cmappts.EditedBy;
                ViewingRights = _viewingRights = cmappts.ViewingRights;
                RelatedTable = _relatedTable = cmappts.RelatedTable;
                RelatedTableID = _relatedTableID = cmappts.RelatedTableID;
                Status = _status = cmappts.Status;
                AssignedTo = _assignedTo = cmappts.AssignedTo;
                Appt = _appt = cmappts.Appt;
                Details = _details = cmappts.Details;
                Location = _location = cmappts.Location;
                ApptDate = _apptDate = cmappts.ApptDate;
                StartTime = _startTime = cmappts.StartTime;
                EndTime = _endTime = cmappts.EndTime;
                Recurring = _recurring = cmappts.Recurring;
                Completed = _completed = cmappts.Completed;
                Reminder = _reminder = cmappts.Reminder;
                ReminderDate = _reminderDate = cmappts.ReminderDate;
                ReminderTime = _reminderTime = cmappts.ReminderTime;
                OutlookID = _outlookID = cmappts.OutlookID;
                ApptType = _apptType = cmappts.ApptType;
                TimeCreated = _timeCreated = cmappts.TimeCreated;
                TimeEdited = _timeEdited = cmappts.TimeEdited;
                AssignedToStatus = _assignedToStatus = cmappts.AssignedToStatus;
                Priority = _priority = cmappts.Priority;
                InsertedBy = _insertedBy = cmappts.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmappts.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmappts.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmappts.LastChangedDateTime;
                OutlookIDSave = _outlookIDSave = cmappts.OutlookIDSave;
                GoogleID = _googleID = cmappts.GoogleID;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get methods; expects the reader positioned on a row produced by BASE_QUERY.
        /// The default constructor first runs AddOnInit(true) on the defaults. Init then overwrites
        /// every value, and AddOnInit(false) runs a second time.
        /// </summary>
        internal CMAPPTS(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, so the indexes must follow the column order in BASE_QUERY:
        /// index 0 is ApptID, 13 is ApptDate and 32 is GoogleID. Adding or moving a column in the
        /// SELECT means renumbering every line here. Both property and cache are set, which marks
        /// the object as unchanged; Refresh relies on this to clear changes after Save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            ApptID = _apptID = rs.GetInt32(0);
            // Date and time columns arrive as strings and are parsed by Date.DateFromString or
            // Time.TimeOrNullFromDatabase. Text columns pass through EvalStringIgnoreTab before
            // being stored.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = rs.GetString(2).EvalStringIgnoreTab();
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = rs.GetString(4).EvalStringIgnoreTab();
            ViewingRights = _viewingRights = rs.GetByte(5);
            RelatedTable = _relatedTable = rs.GetByte(6);
            RelatedTableID = _relatedTableID = rs.GetInt32(7);
            // Flag columns are read with GetByte and converted to bool, so the SELECT must return
            // a byte-typed value at these ordinals: 8, 16, 17, 18, 25 and 26.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(8));
            AssignedTo = _assignedTo = rs.GetString(9).EvalStringIgnoreTab();
            Appt = _appt = rs.GetString(10).EvalStringIgnoreTab();
            Details = _details = rs.GetString(11).EvalStringIgnoreTab();
            Location = _location = rs.GetString(12).EvalStringIgnoreTab();
            ApptDate = _apptDate = Date.DateFromString(rs.GetString(13));
            StartTime = _startTime = Time.TimeOrNullFromDatabase(rs.GetString(14));
            EndTime = _endTime = Time.TimeOrNullFromDatabase(rs.GetString(15));
            Recurring = _recurring = Utilities.ConvertType<bool>(rs.GetByte(16));
            Completed = _completed = Utilities.ConvertType<bool>(rs.GetByte(17));
            Reminder = _reminder = Utilities.ConvertType<bool>(rs.GetByte(18));
            ReminderDate = _reminderDate = Date.DateFromString(rs.GetString(19));
            ReminderTime = _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(20));
            OutlookID = _outlookID = rs.GetString(21).EvalStringIgnoreTab();
            ApptType = _apptType = rs.GetString(22).EvalStringIgnoreTab();
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(23));
            TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(24));
            AssignedToStatus = _assignedToStatus = Utilities.ConvertType<bool>(rs.GetByte(25));
            Priority = _priority = Utilities.ConvertType<bool>(rs.GetByte(26));
            InsertedBy = _insertedBy = rs.GetString(27).EvalStringIgnoreTab();
            // The two audit stamps are the only values held as DateTime? and are read through
            // GetNullableDate rather than parsed from text.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(28);
            LastChangedBy = _lastChangedBy = rs.GetString(29).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(30);
            OutlookIDSave = _outlookIDSave = rs.GetString(31).EvalStringIgnoreTab();
            GoogleID = _googleID = rs.GetString(32).EvalStringIgnoreTab();
        }

        /// <summary>
        /// Copies values from another instance into the properties only, leaving the key and every
        /// cached field alone. On an existing row, the next Save therefore writes each merged value
        /// that differs from this object's cache. AddOnInit(false) runs even when the source is
        /// null.
        /// </summary>
        public void Merge(CMAPPTS cmappts)
        {
            if (cmappts != null)
            {
                DateCreated = cmappts.DateCreated;
                CreatedBy = cmappts.CreatedBy;
                DateEdited = cmappts.DateEdited;
                EditedBy = cmappts.EditedBy;
                ViewingRights = cmappts.ViewingRights;
                RelatedTable = cmappts.RelatedTable;
                RelatedTableID = cmappts.RelatedTableID;
                Status = cmappts.Status;
                AssignedTo = cmappts.AssignedTo;
                Appt = cmappts.Appt;
                Details = cmappts.Details;
                Location = cmappts.Location;
                ApptDate = cmappts.ApptDate;
                StartTime = cmappts.StartTime;
                EndTime = cmappts.EndTime;
                Recurring = cmappts.Recurring;
                Completed = cmappts.Completed;
                Reminder = cmappts.Reminder;
                ReminderDate = cmappts.ReminderDate;
                ReminderTime = cmappts.ReminderTime;
                OutlookID = cmappts.OutlookID;
                ApptType = cmappts.ApptType;
                TimeCreated = cmappts.TimeCreated;
                TimeEdited = cmappts.TimeEdited;
                AssignedToStatus = cmappts.AssignedToStatus;
                Priority = cmappts.Priority;
                // The audit values are merged as well, but Save never writes them. However, a
                // LastChangedDateTime taken from the source does become the value the next
                // update's WHERE clause requires.
                InsertedBy = cmappts.InsertedBy;
                InsertedDateTime = cmappts.InsertedDateTime;
                LastChangedBy = cmappts.LastChangedBy;
                LastChangedDateTime = cmappts.LastChangedDateTime;
                OutlookIDSave = cmappts.OutlookIDSave;
                GoogleID = cmappts.GoogleID;
            }
            AddOnInit(false);
        }



        #region Key fields.

        /// <summary>
        /// Identity key; the setter is internal. In this class it changes in the constructors,
        /// Init, Save after an insert, ResetFromCached and Delete. Zero means the object has no
        /// row.
        /// </summary>
        public int ApptID { get; internal set; }

        #endregion

        #region Data fields.

        /// <summary>
        /// On insert, PreSave overwrites this and CreatedBy, so caller-set values survive only when
        /// an existing row is updated.
        /// </summary>
        public Date DateCreated { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// PreSave sets this and EditedBy before every save, insert or update alike.
        /// </summary>
        public Date DateEdited { get; set; }

        public string EditedBy { get; set; }

        public byte ViewingRights { get; set; }

        public byte RelatedTable { get; set; }

        public int RelatedTableID { get; set; }

        public bool Status { get; set; }

        public string AssignedTo { get; set; }

        public string Appt { get; set; }

        public string Details { get; set; }

        public string Location { get; set; }

        public Date ApptDate { get; set; }

        public Time StartTime { get; set; }

        public Time EndTime { get; set; }

        public bool Recurring { get; set; }

        public bool Completed { get; set; }

        public bool Reminder { get; set; }

        public Date ReminderDate { get; set; }

        public Time ReminderTime { get; set; }

        public string OutlookID { get; set; }

        public string ApptType { get; set; }

        public Time TimeCreated { get; set; }

        public Time TimeEdited { get; set; }

        public bool AssignedToStatus { get; set; }

        public bool Priority { get; set; }

        /// <summary>
        /// Filled from the database by Init and carried by copies and merges; no INSERT or UPDATE
        /// in this class includes it.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Concurrency token for Save's update. The row must still hold exactly this value, or null
        /// when this is null, for the UPDATE to match it.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        public string OutlookIDSave { get; set; }

        public string GoogleID { get; set; }

        #endregion

        #region Custom properties.

        /// <summary>
        /// Decided by the key alone, with no database lookup. After Delete it reads false only
        /// because Delete resets ApptID to zero.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return ApptID != 0; }
        }

        /// <summary>
        /// Save takes the insert branch exactly when this is true.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Uses the key, so every unsaved object shows "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return ApptID.ToString();
            }
        }

        /// <summary>
        /// Returns the TABLE constant, the same for every instance.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        #endregion

        #region Insert and update methods.

        /// <summary>
        /// Writes the object and returns the collected results instead of throwing; exceptions are
        /// logged and added to the list. Both branches run in this order: PreSave, validation
        /// unless skipped, the SQL write, Refresh on success, then PostSave. An error found before
        /// the write stops the method before any SQL runs and before PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validation = null;
            try
            {
                // The command comes from DbLogon.SqlCommand and is disposed at the end of the
                // using block in both branches.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen by the key: a nonzero ApptID updates, zero inserts.
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so validators already see the new
                        // EditedBy and DateEdited values.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            operationResponseList.Validation = validation.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // firstField decides whether a comma goes before the next assignment,
                            // and dirtyFlag records whether any column was added. For example,
                            // with only Appt and Location changed the text becomes UPDATE
                            // [dbo].[CMAPPTS] SET [Appt]=@Appt,[Location]=@Location, followed by
                            // the WHERE clause built below.
                            bool firstField = true;
                            bool dirtyFlag = false;
                            cmd.CommandText = "UPDATE [dbo].[CMAPPTS] SET ";
                            // Each check compares the property with its cached value from the last
                            // load, using the != operator of the value's type. The EditedBy and
                            // DateEdited values set by PreSave are checked like any other column.
                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[DateCreated]=@DateCreated";
                                cmd.AddWithValue("@DateCreated", DateCreated);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // String columns are sent as VarChar after EvalSqlString, with
                                // lengths equal to the matching size constants; CreatedBy uses
                                // 100, like CREATEDBY_SIZE.
                                cmd.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, CreatedBy));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[DateEdited]=@DateEdited";
                                cmd.AddWithValue("@DateEdited", DateEdited);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[EditedBy]=@EditedBy";
                                cmd.AddWithValue("@EditedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, EditedBy));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (ViewingRights != _viewingRights)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[ViewingRights]=@ViewingRights";
                                cmd.AddWithValue("@ViewingRights", ViewingRights);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (RelatedTable != _relatedTable)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[RelatedTable]=@RelatedTable";
                                cmd.AddWithValue("@RelatedTable", RelatedTable);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (RelatedTableID != _relatedTableID)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
                                cmd.AddWithValue("@RelatedTableID", RelatedTableID);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Status != _status)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Status]=@Status";
                                // The bool is sent for a column that Init reads back with GetByte.
                                cmd.AddWithValue("@Status", Status);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (AssignedTo != _assignedTo)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[AssignedTo]=@AssignedTo";
                                cmd.AddWithValue("@AssignedTo", SqlDbType.VarChar, 100, EvalSqlString(false, true, AssignedTo));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Appt != _appt)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Appt]=@Appt";
                                cmd.AddWithValue("@Appt", SqlDbType.VarChar, 100, EvalSqlString(false, true, Appt));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Details != _details)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Details]=@Details";
                                cmd.AddWithValue("@Details", SqlDbType.VarChar, 500, EvalSqlString(false, true, Details));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Location != _location)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Location]=@Location";
                                cmd.AddWithValue("@Location", SqlDbType.VarChar, 50, EvalSqlString(false, true, Location));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (ApptDate != _apptDate)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[ApptDate]=@ApptDate";
                                cmd.AddWithValue("@ApptDate", ApptDate);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (StartTime != _startTime)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[StartTime]=@StartTime";
                                cmd.AddWithValue("@StartTime", StartTime);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (EndTime != _endTime)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[EndTime]=@EndTime";
                                cmd.AddWithValue("@EndTime", EndTime);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Recurring != _recurring)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Recurring]=@Recurring";
                                cmd.AddWithValue("@Recurring", Recurring);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Completed != _completed)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Completed]=@Completed";
                                cmd.AddWithValue("@Completed", Completed);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Reminder != _reminder)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Reminder]=@Reminder";
                                cmd.AddWithValue("@Reminder", Reminder);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (ReminderDate != _reminderDate)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[ReminderDate]=@ReminderDate";
                                cmd.AddWithValue("@ReminderDate", ReminderDate);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (ReminderTime != _reminderTime)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[ReminderTime]=@ReminderTime";
                                cmd.AddWithValue("@ReminderTime", ReminderTime);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (OutlookID != _outlookID)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[OutlookID]=@OutlookID";
                                cmd.AddWithValue("@OutlookID", SqlDbType.VarChar, 255, EvalSqlString(false, true, OutlookID));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (ApptType != _apptType)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[ApptType]=@ApptType";
                                cmd.AddWithValue("@ApptType", SqlDbType.VarChar, 50, EvalSqlString(false, true, ApptType));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (TimeCreated != _timeCreated)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[TimeCreated]=@TimeCreated";
                                cmd.AddWithValue("@TimeCreated", TimeCreated);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (TimeEdited != _timeEdited)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[TimeEdited]=@TimeEdited";
                                cmd.AddWithValue("@TimeEdited", TimeEdited);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (AssignedToStatus != _assignedToStatus)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus";
                                cmd.AddWithValue("@AssignedToStatus", AssignedToStatus);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (Priority != _priority)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[Priority]=@Priority";
                                cmd.AddWithValue("@Priority", Priority);
                                dirtyFlag = true;
                                firstField = false;
                            }
                            // Only the columns checked above can appear in the SET list;
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // never do.
                            if (OutlookIDSave != _outlookIDSave)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[OutlookIDSave]=@OutlookIDSave";
                                cmd.AddWithValue("@OutlookIDSave", SqlDbType.VarChar, 255, EvalSqlString(false, true, OutlookIDSave));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            if (GoogleID != _googleID)
                            {
                                cmd.CommandText += (firstField ? "" : ",") + "[GoogleID]=@GoogleID";
                                cmd.AddWithValue("@GoogleID", SqlDbType.VarChar, 1024, EvalSqlString(false, true, GoogleID));
                                dirtyFlag = true;
                                firstField = false;
                            }
                            // The leading space separates this from the SET list, and the trailing
                            // space separates it from the AND appended next.
                            cmd.CommandText += " WHERE [ApptID]=@ApptID ";
                            cmd.AddWithValue("@ApptID", ApptID);

                            // The update matches only if the row's LastChangedDateTime still
                            // equals the value this object holds. A null must be tested with IS
                            // NULL, because = NULL never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the text would read SET followed directly by
                            // WHERE, so it is never run. In that case the object is neither
                            // written nor refreshed, but PostSave still runs.
                            if (dirtyFlag)
                            {
                                // The WHERE clause matches at most one row by key, and none when
                                // LastChangedDateTime no longer matches. The helper receives the
                                // command with 1, and its response is recorded under "Save".
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads the row through Init. This resets every
                                    // cached field so the object counts as unchanged, and it
                                    // brings in the audit values stored with the row.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // On insert, PreSave also copies the editor and edit date into CreatedBy
                        // and DateCreated.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            operationResponseList.Validation = validation.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // The insert names every column except ApptID and the four audit
                            // columns, so those take the table's identity, default or null.
                            cmd.CommandText = "INSERT INTO [dbo].[CMAPPTS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[AssignedTo],[Appt],[Details],[Location],[ApptDate],[StartTime],[EndTime],[Recurring],[Completed],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[ApptType],[TimeCreated],[TimeEdited],[AssignedToStatus],[Priority],[OutlookIDSave],[GoogleID]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@AssignedTo,@Appt,@Details,@Location,@ApptDate,@StartTime,@EndTime,@Recurring,@Completed,@Reminder,@ReminderDate,@ReminderTime,@OutlookID,@ApptType,@TimeCreated,@TimeEdited,@AssignedToStatus,@Priority,@OutlookIDSave,@GoogleID)";
                            // Every value is sent regardless of the cache. Parameters bind by
                            // name, so their order need not follow the column list.
                            cmd.AddWithValue("@DateCreated", DateCreated);
                            cmd.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, CreatedBy));
                            cmd.AddWithValue("@DateEdited", DateEdited);
                            cmd.AddWithValue("@EditedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, EditedBy));
                            cmd.AddWithValue("@ViewingRights", ViewingRights);
                            cmd.AddWithValue("@RelatedTable", RelatedTable);
                            cmd.AddWithValue("@RelatedTableID", RelatedTableID);
                            cmd.AddWithValue("@Status", Status);
                            cmd.AddWithValue("@AssignedTo", SqlDbType.VarChar, 100, EvalSqlString(false, true, AssignedTo));
                            cmd.AddWithValue("@Appt", SqlDbType.VarChar, 100, EvalSqlString(false, true, Appt));
                            cmd.AddWithValue("@Details", SqlDbType.VarChar, 500, EvalSqlString(false, true, Details));
                            cmd.AddWithValue("@Location", SqlDbType.VarChar, 50, EvalSqlString(false, true, Location));
                            cmd.AddWithValue("@ApptDate", ApptDate);
                            cmd.AddWithValue("@StartTime", StartTime);
                            cmd.AddWithValue("@EndTime", EndTime);
                            cmd.AddWithValue("@Recurring", Recurring);
                            cmd.AddWithValue("@Completed", Completed);
                            cmd.AddWithValue("@Reminder", Reminder);
                            cmd.AddWithValue("@ReminderDate", ReminderDate);
                            cmd.AddWithValue("@ReminderTime", ReminderTime);
                            cmd.AddWithValue("@OutlookID", SqlDbType.VarChar, 255, EvalSqlString(false, true, OutlookID));
                            cmd.AddWithValue("@ApptType", SqlDbType.VarChar, 50, EvalSqlString(false, true, ApptType));
                            cmd.AddWithValue("@TimeCreated", TimeCreated);
                            cmd.AddWithValue("@TimeEdited", TimeEdited);
                            cmd.AddWithValue("@AssignedToStatus", AssignedToStatus);
                            cmd.AddWithValue("@Priority", Priority);
                            cmd.AddWithValue("@OutlookIDSave", SqlDbType.VarChar, 255, EvalSqlString(false, true, OutlookIDSave));
                            cmd.AddWithValue("@GoogleID", SqlDbType.VarChar, 1024, EvalSqlString(false, true, GoogleID));
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The key must be set before Refresh, which looks the row up by
                                // ApptID. Init then copies the key into _apptID as well.
                                ApptID = response.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception can arrive before the list exists, for example from
                // DbLogon.SqlCommand, so one is built here. Its operation follows ExistsInDatabase
                // as it stands at this point: Update if an insert had already set ApptID before
                // the failure.
                operationResponseList = operationResponseList ?? new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }

        #endregion

        #region Retrieve methods.

        /// <summary>
        /// Reloads this object's row by key. If found, Init overwrites every property and cached
        /// field, discarding unsaved edits. Returns false when no row matches; an unsaved object
        /// looks up key zero. When no row is read the object is left as it was. A caught exception
        /// is logged and also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause joins it directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [ApptID]=@ApptID";
                    cmd.AddWithValue("@ApptID", ApptID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Loads one row by key. Returns null both when no row matches and when the read fails; the
        /// failure is reported only to the log.
        /// </summary>
        public static CMAPPTS Get(int ApptID)
        {
            CMAPPTS CMAPPTS = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ApptID]=@ApptID";
                    cmd.AddWithValue("@ApptID", ApptID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            CMAPPTS = new CMAPPTS(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                CMAPPTS = null;
            }
            return CMAPPTS;
        }

        /// <summary>
        /// Loads every row whose key is in the list, in whatever order the database returns them.
        /// Any failure discards rows already read and returns an empty list, so an empty result
        /// does not distinguish an error from no matches.
        /// </summary>
        public static List<CMAPPTS> Get(List<int> ApptID)
        {
            List<CMAPPTS> list = new List<CMAPPTS>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause builds the filter on [ApptID] from the key list, using the
                    // @Param name; it follows the WHERE already in the text.
                    cmd.AddSqlInClause("@Param", "[ApptID]", ApptID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new CMAPPTS(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<CMAPPTS>();
            }
            return list;
        }

        #endregion

        #region Utility methods.

        /// <summary>
        /// Discards unsaved edits by copying each cached field back into its property. This returns
        /// the object to its last loaded, copied or constructed state. Right after a successful
        /// Save and Refresh the two copies already match, so nothing changes.
        /// </summary>
        public void ResetFromCached()
        {
            ApptID = _apptID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            ViewingRights = _viewingRights;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            Status = _status;
            AssignedTo = _assignedTo;
            Appt = _appt;
            Details = _details;
            Location = _location;
            ApptDate = _apptDate;
            StartTime = _startTime;
            EndTime = _endTime;
            Recurring = _recurring;
            Completed = _completed;
            Reminder = _reminder;
            ReminderDate = _reminderDate;
            ReminderTime = _reminderTime;
            OutlookID = _outlookID;
            ApptType = _apptType;
            TimeCreated = _timeCreated;
            TimeEdited = _timeEdited;
            AssignedToStatus = _assignedToStatus;
            Priority = _priority;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            OutlookIDSave = _outlookIDSave;
            GoogleID = _googleID;
        }

        /// <summary>
        /// Deletes the row by key and returns the collected results; exceptions are logged and
        /// added instead of thrown. Unlike Save, there is no PreSave step and no check against
        /// LastChangedDateTime. PostDelete runs whenever the DELETE was executed, whether or not it
        /// reported an error, but not when validation has already reported one.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validation = GetDataValidator();
                        operationResponseList.Validation = validation.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CMAPPTS] WHERE [ApptID]=@ApptID";
                        cmd.AddWithValue("@ApptID", ApptID);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", response);
                        PostDelete(operationResponseList);
                        // On success the key and audit values are cleared in both property and
                        // cache. ExistsInDatabase then turns false, and a later Save inserts a new
                        // row from the remaining values.
                        if (!response.IsError)
                        {
                            ApptID = _apptID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Returns the table name only, identical for every instance.
        /// </summary>
        public override string ToString()
        {
            return "CMAPPTS";
        }

        /// <summary>
        /// Equality rests on the key alone. All unsaved instances, whose key is zero, are equal to
        /// each other, and two objects for the same row are equal whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is CMAPPTS
                && ((CMAPPTS)obj).ApptID == ApptID;
        }

        /// <summary>
        /// Consistent with Equals because it hashes only the key. Save after an insert and Delete
        /// both change ApptID, so an instance's hash changes with them.
        /// </summary>
        public override int GetHashCode()
        {
            return ApptID.GetHashCode();
        }

        /// <summary>
        /// Stamps DbLogon.Username and Date.Now as editor and edit date on every save. On insert
        /// the same values also become the creator, replacing anything the caller set. TimeCreated
        /// and TimeEdited are not touched here.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        #endregion

        #region Constants.

        /// <summary>
        /// Logger named after the class's full type name; Save, Refresh, both Get methods and
        /// Delete send caught exceptions here.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMAPPTS).FullName);

        /// <summary>
        /// Table name returned by DefaultFriendlyName; the SQL text in this class spells the table
        /// out rather than using it.
        /// </summary>
        public static readonly string TABLE = "CMAPPTS";

        /// <summary>
        /// Column names as strings, one per property; this class's own SQL does not use them.
        /// </summary>
        public static readonly string CN_ApptID = "ApptID";

        public static readonly string CN_DateCreated = "DateCreated";

        public static readonly string CN_CreatedBy = "CreatedBy";

        public static readonly string CN_DateEdited = "DateEdited";

        public static readonly string CN_EditedBy = "EditedBy";

        public static readonly string CN_ViewingRights = "ViewingRights";

        public static readonly string CN_RelatedTable = "RelatedTable";

        public static readonly string CN_RelatedTableID = "RelatedTableID";

        public static readonly string CN_Status = "Status";

        public static readonly string CN_AssignedTo = "AssignedTo";

        public static readonly string CN_Appt = "Appt";

        public static readonly string CN_Details = "Details";

        public static readonly string CN_Location = "Location";

        public static readonly string CN_ApptDate = "ApptDate";

        public static readonly string CN_StartTime = "StartTime";

        public static readonly string CN_EndTime = "EndTime";

        public static readonly string CN_Recurring = "Recurring";

        public static readonly string CN_Completed = "Completed";

        public static readonly string CN_Reminder = "Reminder";

        public static readonly string CN_ReminderDate = "ReminderDate";

        public static readonly string CN_ReminderTime = "ReminderTime";

        public static readonly string CN_OutlookID = "OutlookID";

        public static readonly string CN_ApptType = "ApptType";

        public static readonly string CN_TimeCreated = "TimeCreated";

        public static readonly string CN_TimeEdited = "TimeEdited";

        public static readonly string CN_AssignedToStatus = "AssignedToStatus";

        public static readonly string CN_Priority = "Priority";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly string CN_OutlookIDSave = "OutlookIDSave";

        public static readonly string CN_GoogleID = "GoogleID";

        /// <summary>
        /// Column sizes. The string sizes equal the VarChar lengths Save passes with each
        /// parameter, for example 100 for CreatedBy and 1024 for GoogleID. The date and time sizes
        /// are not used by the SQL here.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;

        public static readonly int CREATEDBY_SIZE = 100;

        public static readonly int DATEEDITED_SIZE = 8;

        public static readonly int EDITEDBY_SIZE = 100;

        public static readonly int ASSIGNEDTO_SIZE = 100;

        public static readonly int APPT_SIZE = 100;

        public static readonly int DETAILS_SIZE = 500;

        public static readonly int LOCATION_SIZE = 50;

        public static readonly int APPTDATE_SIZE = 8;

        public static readonly int STARTTIME_SIZE = 8;

        public static readonly int ENDTIME_SIZE = 8;

        public static readonly int REMINDERDATE_SIZE = 8;

        public static readonly int REMINDERTIME_SIZE = 8;

        public static readonly int OUTLOOKID_SIZE = 255;

        public static readonly int APPTTYPE_SIZE = 50;

        public static readonly int TIMECREATED_SIZE = 8;

        public static readonly int TIMEEDITED_SIZE = 8;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        public static readonly int OUTLOOKIDSAVE_SIZE = 255;

        public static readonly int GOOGLEID_SIZE = 1024;

        /// <summary>
        /// SELECT shared by Refresh and both Get methods. Its column order is the ordinal order
        /// Init reads, and the trailing space lets callers append WHERE directly. WITH(NOLOCK)
        /// reads without taking shared locks, so rows from uncommitted transactions can be
        /// returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMAPPTS].[ApptID],[CMAPPTS].[DateCreated],[CMAPPTS].[CreatedBy],[CMAPPTS].[DateEdited],[CMAPPTS].[EditedBy],[CMAPPTS].[ViewingRights],[CMAPPTS].[RelatedTable],[CMAPPTS].[RelatedTableID],[CMAPPTS].[Status],[CMAPPTS].[AssignedTo],[CMAPPTS].[Appt],[CMAPPTS].[Details],[CMAPPTS].[Location],[CMAPPTS].[ApptDate],[CMAPPTS].[StartTime],[CMAPPTS].[EndTime],[CMAPPTS].[Recurring],[CMAPPTS].[Completed],[CMAPPTS].[Reminder],[CMAPPTS].[ReminderDate],[CMAPPTS].[ReminderTime],[CMAPPTS].[OutlookID],[CMAPPTS].[ApptType],[CMAPPTS].[TimeCreated],[CMAPPTS].[TimeEdited],[CMAPPTS].[AssignedToStatus],[CMAPPTS].[Priority],[CMAPPTS].[InsertedBy],[CMAPPTS].[InsertedDateTime],[CMAPPTS].[LastChangedBy],[CMAPPTS].[LastChangedDateTime],[CMAPPTS].[OutlookIDSave],[CMAPPTS].[GoogleID] FROM [dbo].[CMAPPTS] WITH(NOLOCK) ";

        #endregion
    }
}
