/*
 * Maps one row of the CMALERTS table to an object and reads, inserts, updates and deletes that row
 * on SQL Server. Each column has a public property holding the working value and a private field
 * holding the value last loaded, copied or reset, so Save can build an UPDATE that lists only the
 * columns whose property differs from its field, guarded by AlertID and LastChangedDateTime.
 * Whether Save inserts or updates depends only on AlertID being non-blank; an insert first
 * generates a text key. After a successful write Save calls Refresh, which re-reads the row
 * through BASE_QUERY and Init and brings both layers back into step. The static Get overloads
 * build instances the same way, and every database method catches its exceptions, logs them and
 * reports failure through its return value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Extends AbstractModel: it overrides IsInsert, ExistsInDatabase, GetNextIdentity and PreSave,
    /// and calls GetDataValidator, EvalSqlString, PostSave, PostDelete and AddOnInit from the base
    /// class.
    /// </summary>
    public class CMALERTS : AbstractModel
    {
        /// <summary>
        /// One logger for the type, named by its full type name; each catch block in this class
        /// writes the caught exception to it before turning the failure into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMALERTS).FullName);

        #region Public Static Constants

        //Table and Column Name
        public static readonly string TABLE = "CMALERTS";
        /// <summary>
        /// These names match the table's columns, but the SQL text below spells the column names
        /// out literally, so renaming a constant here does not change any query.
        /// </summary>
        public static readonly string CN_AlertID = "AlertID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_AlertType = "AlertType";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_ActionTaken = "ActionTaken";
        public static readonly string CN_ReminderDate = "ReminderDate";
        public static readonly string CN_OldValue = "OldValue";
        public static readonly string CN_NewValue = "NewValue";
        public static readonly string CN_SystemGenerated = "SystemGenerated";
        public static readonly string CN_Recurring = "Recurring";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_TimeEdited = "TimeEdited";
        public static readonly string CN_Reminder = "Reminder";
        public static readonly string CN_ReminderTime = "ReminderTime";
        public static readonly string CN_AssignedToStatus = "AssignedToStatus";
        public static readonly string CN_DueDate = "DueDate";
        public static readonly string CN_Priority = "Priority";
        public static readonly string CN_AlertType2 = "AlertType2";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        //Column Lengths
        public static readonly int ALERTID_SIZE = 150;
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// The string sizes are passed as the VarChar parameter length when Save, Refresh, the
        /// single-key Get and Delete bind string values.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int USERNAME_SIZE = 100;
        public static readonly int ALERTTYPE_SIZE = 50;
        public static readonly int DETAILS_SIZE = 100;
        public static readonly int ACTIONTAKEN_SIZE = 100;
        public static readonly int REMINDERDATE_SIZE = 8;
        public static readonly int OLDVALUE_SIZE = 100;
        public static readonly int NEWVALUE_SIZE = 100;
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int TIMEEDITED_SIZE = 8;
        public static readonly int REMINDERTIME_SIZE = 8;
        public static readonly int DUEDATE_SIZE = 8;
        public static readonly int ALERTTYPE2_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //Base Query
        internal static string BASE_QUERY = "SELECT [CMALERTS].[AlertID],[CMALERTS].[DateCreated],[CMALERTS].[CreatedBy],[CMALERTS].[DateEdited],[CMALERTS].[EditedBy],[CMALERTS].[ViewingRights],[CMALERTS].[RelatedTable],[CMALERTS].[RelatedTableID],[CMALERTS].[Status],[CMALERTS].[UserName],[CMALERTS].[AlertType],[CMALERTS].[Details],[CMALERTS].[ActionTaken],[CMALERTS].[ReminderDate],[CMALERTS].[OldValue],[CMALERTS].[NewValue],[CMALERTS].[SystemGenerated],[CMALERTS].[Recurring],[CMALERTS].[Completed],[CMALERTS].[TimeCreated],[CMALERTS].[TimeEdited],[CMALERTS].[Reminder],[CMALERTS].[ReminderTime],[CMALERTS].[AssignedToStatus],[CMALERTS].[DueDate],[CMALERTS].[Priority],[CMALERTS].[AlertType2],[CMALERTS].[InsertedBy],[CMALERTS].[InsertedDateTime],[CMALERTS].[LastChangedBy],[CMALERTS].[LastChangedDateTime] FROM [dbo].[CMALERTS] WITH(NOLOCK) ";

        #endregion

        #region Internal and Private Fields

        //Primary Key(s)
        private string _alertID;

        //Internal and Private Fields
        private Date _dateCreated;
        /// <summary>
        /// Each private field caches a column value as last set by a constructor, Init or Delete.
        /// Save compares every editable property with its field to decide which columns go into an
        /// UPDATE, and ResetFromCached copies the fields back into the properties. Editing a
        /// property alone never changes its field.
        /// </summary>
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private byte _viewingRights;
        private byte _relatedTable;
        private int _relatedTableID;
        private Boolean _status;
        private string _userName;
        private string _alertType;
        private string _details;
        private string _actionTaken;
        private Date _reminderDate;
        private string _oldValue;
        private string _newValue;
        private Boolean _systemGenerated;
        private Boolean _recurring;
        private Boolean _completed;
        private Time _timeCreated;
        private Time _timeEdited;
        private Boolean _reminder;
        private Time _reminderTime;
        private Boolean _assignedToStatus;
        private Date _dueDate;
        private Boolean _priority;
        private string _alertType2;
        private string _insertedBy;
        /// <summary>
        /// Nullable because the audit times are read with SqlHelper.GetNullableDate; a null
        /// LastChangedDateTime makes the update's concurrency check test for IS NULL instead of
        /// equality.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates empty CMALERTS object.
        /// </summary>
        public CMALERTS() : base()
        {
            //Init Public Fields:
            _alertID = AlertID = "";
            // Each chained assignment sets the property and then the cached field to the same
            // default, so a new object starts with no pending changes. AlertID starts as the empty
            // string, which makes ExistsInDatabase false and sends the first Save down the insert
            // path.
            _dateCreated = DateCreated = null;
            _createdBy = CreatedBy = "";
            _dateEdited = DateEdited = null;
            _editedBy = EditedBy = "";
            _viewingRights = ViewingRights = 0;
            _relatedTable = RelatedTable = 0;
            _relatedTableID = RelatedTableID = 0;
            _status = Status = false;
            _userName = UserName = "";
            _alertType = AlertType = "";
            _details = Details = "";
            _actionTaken = ActionTaken = "";
            _reminderDate = ReminderDate = null;
            _oldValue = OldValue = "";
            _newValue = NewValue = "";
            _systemGenerated = SystemGenerated = false;
            _recurring = Recurring = false;
            _completed = Completed = false;
            _timeCreated = TimeCreated = null;
            _timeEdited = TimeEdited = null;
            _reminder = Reminder = false;
            _reminderTime = ReminderTime = null;
            _assignedToStatus = AssignedToStatus = false;
            _dueDate = DueDate = null;
            _priority = Priority = false;
            _alertType2 = AlertType2 = "";
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            // The default constructor passes true to AddOnInit; the copy constructor, the reader
            // constructor and Merge pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Creates a CMALERTS object from an existing CMALERTS object, the properties from the existing CMALERTS will be copied into the new CMALERTS 
        /// </summary>
        /// <param name="cmalerts">The existing CMALERTS object from which to copy properties.</param>
        /// <returns>A new CMALERTS object with the following properties copied: DateCreated,CreatedBy,DateEdited,EditedBy,ViewingRights,RelatedTable,RelatedTabl.</returns>
        public CMALERTS(CMALERTS cmalerts, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call, so the object behaves like one made with no arguments.
            if (cmalerts != null)
            {
                // With the default clearPrimaryKey of true, AlertID stays empty, so saving the
                // copy inserts a new row under a freshly generated key; passing false keeps the
                // source key and makes Save update the source's row instead.
                if (!clearPrimaryKey) AlertID = _alertID = cmalerts.AlertID;
                // Copying into both the property and the field means the copy has no pending
                // changes relative to itself; an UPDATE from a key-keeping copy sends only columns
                // changed after construction, plus any stamp that PreSave changes.
                DateCreated = _dateCreated = cmalerts.DateCreated;
                CreatedBy = _createdBy = cmalerts.CreatedBy;
                DateEdited = _dateEdited = cmalerts.DateEdited;
                EditedBy = _editedBy = cmalerts.EditedBy;
                ViewingRights = _viewingRights = cmalerts.ViewingRights;
                RelatedTable = _relatedTable = cmalerts.RelatedTable;
                RelatedTableID = _relatedTableID = cmalerts.RelatedTableID;
                Status = _status = cmalerts.Status;
                UserName = _userName = cmalerts.UserName;
                AlertType = _alertType = cmalerts.AlertType;
                Details = _details = cmalerts.Details;
                ActionTaken = _actionTaken = cmalerts.ActionTaken;
                ReminderDate = _reminderDate = cmalerts.ReminderDate;
                OldValue = _oldValue = cmalerts.OldValue;
                NewValue = _newValue = cmalerts.NewValue;
                SystemGenerated = _systemGenerated = cmalerts.SystemGenerated;
                Recurring = _recurring = cmalerts.Recurring;
                Completed = _completed = cmalerts.Completed;
                TimeCreated = _timeCreated = cmalerts.TimeCreated;
                TimeEdited = _timeEdited = cmalerts.TimeEdited;
                Reminder = _reminder = cmalerts.Reminder;
                ReminderTime = _reminderTime = cmalerts.ReminderTime;
                AssignedToStatus = _assignedToStatus = cmalerts.AssignedToStatus;
                DueDate = _dueDate = cmalerts.DueDate;
                Priority = _priority = cmalerts.Priority;
                AlertType2 = _alertType2 = cmalerts.AlertType2;
                InsertedBy = _insertedBy = cmalerts.InsertedBy;
                // The audit values are copied too, though neither the INSERT nor the UPDATE in
                // Save writes these columns; locally they feed the LastChangedDateTime check.
                InsertedDateTime = _insertedDateTime = cmalerts.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmalerts.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmalerts.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Internal Constructor: Creates a CMALERTS from a SQL result set.
        /// </summary>
        /// <param name="rs">The SQL result set.</param>
        /// <returns>An new CMALERTS, all local properties will be populated from the result set.</returns>
        internal CMALERTS(SqlDataReader rs) : this()
        { 
            // Init fills both layers from the reader's current row before AddOnInit runs; the
            // reader must already be positioned on a row, which the callers do by calling Read
            // first.
            Init(rs);
            AddOnInit(false);
        }

        //Method for init's the local fields from result set.
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 30 follow the column order of BASE_QUERY exactly, so adding, removing
            // or reordering a column there requires shifting every index here.
            // SqlDataReader.GetString and GetByte throw on a NULL column value, so each column
            // read this way must hold a value.
            AlertID = _alertID = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            // The date columns are read with GetString and parsed by Date.DateFromString, so they
            // must be character columns in the table; GetString throws on a SQL date type.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // ViewingRights and RelatedTable are read as single bytes, so their columns must be
            // tinyint; RelatedTableID is read as a 32-bit int.
            ViewingRights = _viewingRights = rs.GetByte(5);
            RelatedTable = _relatedTable = rs.GetByte(6);
            RelatedTableID = _relatedTableID = rs.GetInt32(7);
            // The flag columns are read as bytes and turned into bool by Utilities.ConvertType
            // with false as its fallback argument.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(8),false);
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            AlertType = _alertType = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            ActionTaken = _actionTaken = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ReminderDate = _reminderDate = Date.DateFromString(rs.GetString(13));
            OldValue = _oldValue = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            NewValue = _newValue = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            SystemGenerated = _systemGenerated = Utilities.ConvertType<bool>(rs.GetByte(16),false);
            Recurring = _recurring = Utilities.ConvertType<bool>(rs.GetByte(17),false);
            Completed = _completed = Utilities.ConvertType<bool>(rs.GetByte(18),false);
            // The three time columns also arrive as strings and go through
            // Time.TimeOrNullFromDatabase with false as its second argument.
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(19), false);
            TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(20), false);
            Reminder = _reminder = Utilities.ConvertType<bool>(rs.GetByte(21),false);
            ReminderTime = _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(22), false);
            AssignedToStatus = _assignedToStatus = Utilities.ConvertType<bool>(rs.GetByte(23),false);
            DueDate = _dueDate = Date.DateFromString(rs.GetString(24));
            Priority = _priority = Utilities.ConvertType<bool>(rs.GetByte(25),false);
            AlertType2 = _alertType2 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            // The two audit timestamps are read through SqlHelper.GetNullableDate with the reader
            // and ordinal instead of a typed getter, matching their nullable fields.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 28);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 30);
        }

        /// <summary>
        /// The Merge Method allows properties from another CMALERTS to be imported.
        /// </summary>
        /// <param name="cmalerts">The CMALERTS Instance</param>
        /// <returns>N/A</returns>
        public void Merge(CMALERTS cmalerts)
        {
            // Merge copies every column except AlertID from the source into this object's
            // properties only; the cached fields keep their old values, so a following Save sees
            // each merged difference as a change and writes it under this object's own key.
            if (cmalerts != null)
            {
                DateCreated = cmalerts.DateCreated;
                CreatedBy = cmalerts.CreatedBy;
                DateEdited = cmalerts.DateEdited;
                EditedBy = cmalerts.EditedBy;
                ViewingRights = cmalerts.ViewingRights;
                RelatedTable = cmalerts.RelatedTable;
                RelatedTableID = cmalerts.RelatedTableID;
                Status = cmalerts.Status;
                UserName = cmalerts.UserName;
                AlertType = cmalerts.AlertType;
                Details = cmalerts.Details;
                ActionTaken = cmalerts.ActionTaken;
                ReminderDate = cmalerts.ReminderDate;
                OldValue = cmalerts.OldValue;
                NewValue = cmalerts.NewValue;
                SystemGenerated = cmalerts.SystemGenerated;
                Recurring = cmalerts.Recurring;
                Completed = cmalerts.Completed;
                TimeCreated = cmalerts.TimeCreated;
                TimeEdited = cmalerts.TimeEdited;
                Reminder = cmalerts.Reminder;
                ReminderTime = cmalerts.ReminderTime;
                AssignedToStatus = cmalerts.AssignedToStatus;
                DueDate = cmalerts.DueDate;
                Priority = cmalerts.Priority;
                AlertType2 = cmalerts.AlertType2;
                InsertedBy = cmalerts.InsertedBy;
                InsertedDateTime = cmalerts.InsertedDateTime;
                LastChangedBy = cmalerts.LastChangedBy;
                LastChangedDateTime = cmalerts.LastChangedDateTime;
            }

            // AddOnInit(false) is reached whether or not cmalerts was null.
            AddOnInit(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The string parameter @AlertID AlertID
        /// Primary key
        /// </summary>
        public string AlertID { get; internal set; }

        /// <summary>
        /// The date parameter @DateCreated DateCreated.
        /// </summary>
        public Date DateCreated { get; set; }

        /// <summary>
        /// The string parameter @CreatedBy CreatedBy.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// The date parameter @DateEdited DateEdited.
        /// </summary>
        public Date DateEdited { get; set; }

        /// <summary>
        /// The string parameter @EditedBy EditedBy.
        /// </summary>
        public string EditedBy { get; set; }

        /// <summary>
        /// The number parameter @ViewingRights ViewingRights.
        /// </summary>
        public byte ViewingRights { get; set; }

        /// <summary>
        /// The number parameter @RelatedTable RelatedTable.
        /// </summary>
        public byte RelatedTable { get; set; }

        /// <summary>
        /// The number parameter @RelatedTableID RelatedTableID.
        /// </summary>
        public int RelatedTableID { get; set; }

        /// <summary>
        /// The boolean parameter @Status Status.
        /// </summary>
        public Boolean Status { get; set; }

        /// <summary>
        /// The string parameter @UserName UserName.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The string parameter @AlertType AlertType.
        /// </summary>
        public string AlertType { get; set; }

        /// <summary>
        /// The string parameter @Details Details.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// The string parameter @ActionTaken ActionTaken.
        /// </summary>
        public string ActionTaken { get; set; }

        /// <summary>
        /// The date parameter @ReminderDate ReminderDate.
        /// </summary>
        public Date ReminderDate { get; set; }

        /// <summary>
        /// The string parameter @OldValue OldValue.
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// The string parameter @NewValue NewValue.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// The boolean parameter @SystemGenerated SystemGenerated.
        /// </summary>
        public Boolean SystemGenerated { get; set; }

        /// <summary>
        /// The boolean parameter @Recurring Recurring.
        /// </summary>
        public Boolean Recurring { get; set; }

        /// <summary>
        /// The boolean parameter @Completed Completed.
        /// </summary>
        public Boolean Completed { get; set; }

        /// <summary>
        /// The time parameter @TimeCreated TimeCreated.
        /// </summary>
        public Time TimeCreated { get; set; }

        /// <summary>
        /// The time parameter @TimeEdited TimeEdited.
        /// </summary>
        public Time TimeEdited { get; set; }

        /// <summary>
        /// The boolean parameter @Reminder Reminder.
        /// </summary>
        public Boolean Reminder { get; set; }

        /// <summary>
        /// The time parameter @ReminderTime ReminderTime.
        /// </summary>
        public Time ReminderTime { get; set; }

        /// <summary>
        /// The boolean parameter @AssignedToStatus AssignedToStatus.
        /// </summary>
        public Boolean AssignedToStatus { get; set; }

        /// <summary>
        /// The date parameter @DueDate DueDate.
        /// </summary>
        public Date DueDate { get; set; }

        /// <summary>
        /// The boolean parameter @Priority Priority.
        /// </summary>
        public Boolean Priority { get; set; }

        /// <summary>
        /// The string parameter @AlertType2 AlertType2.
        /// </summary>
        public string AlertType2 { get; set; }

        /// <summary>
        /// The string parameter @InsertedBy InsertedBy
        /// Record insert user key
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// The DateTime parameter @InsertedDateTime InsertedDateTime
        /// Date record inserted
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// The string parameter @LastChangedBy LastChangedBy
        /// Last record change user key
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// The DateTime parameter @LastChangedDateTime LastChangedDateTime
        /// Date record last changed
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region Public Property Helpers

        /// <summary>
        /// True if record is insert, False is record is update.  
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// A friendly primary key or default to table name.
        /// </summary>
        public override string DefaultFriendlyIdentity
        { 
            get 
            {
                // The identity falls back to the empty string when AlertID is null, so callers
                // never receive null; a saved row yields its generated text key.
                string identity = "";
                if (AlertID != null) identity = AlertID;
                return identity;
            } 
        }
     
        /// <summary>
        /// The friendly descriptive table name.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region Public Database Operations

        /// <summary>
        /// Updates the current CMALERTS object to the database.
        /// Execute the INSERT statement if the record is new, otherwise execute the UPDATE statement.
        /// </summary>
        /// <returns>Returns the operation responses.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Starts as null and is created inside whichever branch runs, or by the catch block if
            // the failure comes earlier.
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;

            try
            {
                // The command comes from DbLogon and is disposed when the using block ends,
                // including after an exception; every parameter added below belongs to this one
                // command.
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    //UPDATE
                    if (this.ExistsInDatabase)
                    {
                        // The update branch is chosen purely because AlertID is non-blank; an
                        // object holding a key whose row is gone still takes this path.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the new EditedBy
                        // and DateEdited stamps rather than the loaded ones.
                        PreSave(operationResponseList, skipValidation);

                        // With skipValidation true no validator is fetched and Validation is left
                        // unset, so IsError below depends only on what the list already holds.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // A validation error stops the save here: no SQL is built and PostSave is
                        // not called.
                        if (!operationResponseList.IsError)
                        {
                            //We track if the following fields changed and only update the changed fields...
                            Boolean sqlFirst = true;
                            // sqlFirst suppresses the comma before the first assignment and
                            // ok2Update records that at least one column changed. For example, if
                            // only Status and Details differ from their cached fields, the text
                            // becomes UPDATE [dbo].[CMALERTS] SET
                            // [Status]=@Status,[Details]=@Details followed by the WHERE clause, in
                            // the order the checks appear below.
                            Boolean ok2Update = false;
                            SqlCommand.CommandText = "UPDATE [dbo].[CMALERTS] SET ";
                            // Date values are compared with the != operator of the Date type and
                            // bound without an explicit SQL type.
                            if (DateCreated != _dateCreated) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(SqlCommand, "@DateCreated", DateCreated); ok2Update = true; sqlFirst = false; }
                            // String columns are bound as VarChar with their column size after
                            // passing through EvalSqlString(false, true, ...); the same pattern is
                            // used for every string column in both the UPDATE and the INSERT.
                            if (CreatedBy != _createdBy) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[CreatedBy]=@CreatedBy"; SqlHelper.AddWithValue(SqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy)); ok2Update = true; sqlFirst = false; }
                            if (DateEdited != _dateEdited) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[DateEdited]=@DateEdited"; SqlHelper.AddWithValue(SqlCommand, "@DateEdited", DateEdited); ok2Update = true; sqlFirst = false; }
                            if (EditedBy != _editedBy) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[EditedBy]=@EditedBy"; SqlHelper.AddWithValue(SqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy)); ok2Update = true; sqlFirst = false; }
                            if (ViewingRights != _viewingRights) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[ViewingRights]=@ViewingRights"; SqlHelper.AddWithValue(SqlCommand, "@ViewingRights", ViewingRights); ok2Update = true; sqlFirst = false; }
                            if (RelatedTable != _relatedTable) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[RelatedTable]=@RelatedTable"; SqlHelper.AddWithValue(SqlCommand, "@RelatedTable", RelatedTable); ok2Update = true; sqlFirst = false; }
                            if (RelatedTableID != _relatedTableID) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[RelatedTableID]=@RelatedTableID"; SqlHelper.AddWithValue(SqlCommand, "@RelatedTableID", RelatedTableID); ok2Update = true; sqlFirst = false; }
                            if (Status != _status) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Status]=@Status"; SqlHelper.AddWithValue(SqlCommand, "@Status", Status); ok2Update = true; sqlFirst = false; }
                            if (UserName != _userName) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[UserName]=@UserName"; SqlHelper.AddWithValue(SqlCommand, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName)); ok2Update = true; sqlFirst = false; }
                            if (AlertType != _alertType) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[AlertType]=@AlertType"; SqlHelper.AddWithValue(SqlCommand, "@AlertType", SqlDbType.VarChar, ALERTTYPE_SIZE, EvalSqlString(false, true, AlertType)); ok2Update = true; sqlFirst = false; }
                            if (Details != _details) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Details]=@Details"; SqlHelper.AddWithValue(SqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details)); ok2Update = true; sqlFirst = false; }
                            if (ActionTaken != _actionTaken) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[ActionTaken]=@ActionTaken"; SqlHelper.AddWithValue(SqlCommand, "@ActionTaken", SqlDbType.VarChar, ACTIONTAKEN_SIZE, EvalSqlString(false, true, ActionTaken)); ok2Update = true; sqlFirst = false; }
                            if (ReminderDate != _reminderDate) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[ReminderDate]=@ReminderDate"; SqlHelper.AddWithValue(SqlCommand, "@ReminderDate", ReminderDate); ok2Update = true; sqlFirst = false; }
                            if (OldValue != _oldValue) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[OldValue]=@OldValue"; SqlHelper.AddWithValue(SqlCommand, "@OldValue", SqlDbType.VarChar, OLDVALUE_SIZE, EvalSqlString(false, true, OldValue)); ok2Update = true; sqlFirst = false; }
                            if (NewValue != _newValue) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[NewValue]=@NewValue"; SqlHelper.AddWithValue(SqlCommand, "@NewValue", SqlDbType.VarChar, NEWVALUE_SIZE, EvalSqlString(false, true, NewValue)); ok2Update = true; sqlFirst = false; }
                            if (SystemGenerated != _systemGenerated) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[SystemGenerated]=@SystemGenerated"; SqlHelper.AddWithValue(SqlCommand, "@SystemGenerated", SystemGenerated); ok2Update = true; sqlFirst = false; }
                            if (Recurring != _recurring) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Recurring]=@Recurring"; SqlHelper.AddWithValue(SqlCommand, "@Recurring", Recurring); ok2Update = true; sqlFirst = false; }
                            if (Completed != _completed) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Completed]=@Completed"; SqlHelper.AddWithValue(SqlCommand, "@Completed", Completed); ok2Update = true; sqlFirst = false; }
                            // The casts make this a reference comparison, so assigning a different
                            // Time instance marks the column changed even when it holds the same
                            // time.
                            if ((object)TimeCreated != (object)_timeCreated) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[TimeCreated]=@TimeCreated"; SqlHelper.AddWithValue(SqlCommand, "@TimeCreated", TimeCreated); ok2Update = true; sqlFirst = false; }
                            if ((object)TimeEdited != (object)_timeEdited) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[TimeEdited]=@TimeEdited"; SqlHelper.AddWithValue(SqlCommand, "@TimeEdited", TimeEdited); ok2Update = true; sqlFirst = false; }
                            if (Reminder != _reminder) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Reminder]=@Reminder"; SqlHelper.AddWithValue(SqlCommand, "@Reminder", Reminder); ok2Update = true; sqlFirst = false; }
                            if ((object)ReminderTime != (object)_reminderTime) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[ReminderTime]=@ReminderTime"; SqlHelper.AddWithValue(SqlCommand, "@ReminderTime", ReminderTime); ok2Update = true; sqlFirst = false; }
                            if (AssignedToStatus != _assignedToStatus) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus"; SqlHelper.AddWithValue(SqlCommand, "@AssignedToStatus", AssignedToStatus); ok2Update = true; sqlFirst = false; }
                            if (DueDate != _dueDate) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[DueDate]=@DueDate"; SqlHelper.AddWithValue(SqlCommand, "@DueDate", DueDate); ok2Update = true; sqlFirst = false; }
                            if (Priority != _priority) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[Priority]=@Priority"; SqlHelper.AddWithValue(SqlCommand, "@Priority", Priority); ok2Update = true; sqlFirst = false; }
                            // AlertID and the four audit columns have no check here, so an UPDATE
                            // from this class never changes them.
                            if (AlertType2 != _alertType2) { SqlCommand.CommandText += (sqlFirst ? "" : ",") + "[AlertType2]=@AlertType2"; SqlHelper.AddWithValue(SqlCommand, "@AlertType2", SqlDbType.VarChar, ALERTTYPE2_SIZE, EvalSqlString(false, true, AlertType2)); ok2Update = true; sqlFirst = false; }

                            //WHERE Clause: Concurrency Check...
                            SqlCommand.CommandText += " WHERE [AlertID]=@AlertID ";
                            // The WHERE text always follows the last SET fragment, so when nothing
                            // changed the command reads UPDATE [dbo].[CMALERTS] SET  WHERE ...,
                            // which is never executed because ok2Update stays false.
                            SqlHelper.AddWithValue(SqlCommand, "@AlertID", SqlDbType.VarChar, ALERTID_SIZE, EvalSqlString(false, true, AlertID));
                            //If we are displaying the same as the database than see if the update has been modified by someone else...
                            if (LastChangedDateTime == null)
                            {
                                // SQL equality with a NULL parameter is never true, so a row whose
                                // LastChangedDateTime is still NULL has to be matched with IS
                                // NULL; the AND needs no leading space because the WHERE text ends
                                // with one.
                                SqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The loaded LastChangedDateTime must equal the stored one, so if
                                // the row's value has changed since this object last read it, the
                                // UPDATE matches no row.
                                SqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(SqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed no statement is sent and Refresh is skipped,
                            // but PostSave still runs below.
                            if (ok2Update)
                            {
                                // The helper's response is stored under the key Save, so callers
                                // can inspect it through the returned list.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(SqlCommand, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                // Refresh re-reads the row and rewrites every cached field, so the
                                // next Save compares against the stored values, including whatever
                                // LastChangedDateTime the row now holds.
                                if (!sqlResponse.IsError)
                                    this.Refresh();
                            }
                            // PostSave runs for every update that passed validation, whether or
                            // not a statement was executed or succeeded.
                            PostSave(operationResponseList, skipValidation);
                        }                        
                    }
                    //INSERT
                    else
                    {
                        // An empty or whitespace AlertID leads here; the same PreSave and
                        // validation sequence as the update branch runs with
                        // ModelOperation.Insert.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // AlertID is still blank at this point, so PreSave sees ExistsInDatabase
                        // as false and also fills CreatedBy and DateCreated.
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // The column list has 27 entries, AlertID plus every editable column;
                            // the four audit columns are not written here and are only learned by
                            // the Refresh that follows.
                            SqlCommand.CommandText = "INSERT INTO [dbo].[CMALERTS] ([AlertID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[UserName],[AlertType],[Details],[ActionTaken],[ReminderDate],[OldValue],[NewValue],[SystemGenerated],[Recurring],[Completed],[TimeCreated],[TimeEdited],[Reminder],[ReminderTime],[AssignedToStatus],[DueDate],[Priority],[AlertType2]) VALUES (@AlertID,@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@UserName,@AlertType,@Details,@ActionTaken,@ReminderDate,@OldValue,@NewValue,@SystemGenerated,@Recurring,@Completed,@TimeCreated,@TimeEdited,@Reminder,@ReminderTime,@AssignedToStatus,@DueDate,@Priority,@AlertType2)";                                                                                                
                            // The key is generated only after PreSave and validation, so both
                            // still ran with ExistsInDatabase false; from this line on the object
                            // reports itself as stored.
                            AlertID = (string)GetNextIdentity();
                            SqlHelper.AddWithValue(SqlCommand, "@AlertID", SqlDbType.VarChar, ALERTID_SIZE, EvalSqlString(false, true, AlertID));
                            SqlHelper.AddWithValue(SqlCommand, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(SqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(SqlCommand, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(SqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(SqlCommand, "@ViewingRights", ViewingRights);
                            SqlHelper.AddWithValue(SqlCommand, "@RelatedTable", RelatedTable);
                            SqlHelper.AddWithValue(SqlCommand, "@RelatedTableID", RelatedTableID);
                            SqlHelper.AddWithValue(SqlCommand, "@Status", Status);
                            SqlHelper.AddWithValue(SqlCommand, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                            SqlHelper.AddWithValue(SqlCommand, "@AlertType", SqlDbType.VarChar, ALERTTYPE_SIZE, EvalSqlString(false, true, AlertType));
                            SqlHelper.AddWithValue(SqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(SqlCommand, "@ActionTaken", SqlDbType.VarChar, ACTIONTAKEN_SIZE, EvalSqlString(false, true, ActionTaken));
                            SqlHelper.AddWithValue(SqlCommand, "@ReminderDate", ReminderDate);
                            SqlHelper.AddWithValue(SqlCommand, "@OldValue", SqlDbType.VarChar, OLDVALUE_SIZE, EvalSqlString(false, true, OldValue));
                            SqlHelper.AddWithValue(SqlCommand, "@NewValue", SqlDbType.VarChar, NEWVALUE_SIZE, EvalSqlString(false, true, NewValue));
                            SqlHelper.AddWithValue(SqlCommand, "@SystemGenerated", SystemGenerated);
                            SqlHelper.AddWithValue(SqlCommand, "@Recurring", Recurring);
                            SqlHelper.AddWithValue(SqlCommand, "@Completed", Completed);
                            // The Time values are bound as objects without an explicit SQL type,
                            // the same way as the Date and flag values.
                            SqlHelper.AddWithValue(SqlCommand, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(SqlCommand, "@TimeEdited", TimeEdited);
                            SqlHelper.AddWithValue(SqlCommand, "@Reminder", Reminder);
                            SqlHelper.AddWithValue(SqlCommand, "@ReminderTime", ReminderTime);
                            SqlHelper.AddWithValue(SqlCommand, "@AssignedToStatus", AssignedToStatus);
                            SqlHelper.AddWithValue(SqlCommand, "@DueDate", DueDate);
                            SqlHelper.AddWithValue(SqlCommand, "@Priority", Priority);
                            SqlHelper.AddWithValue(SqlCommand, "@AlertType2", SqlDbType.VarChar, ALERTTYPE2_SIZE, EvalSqlString(false, true, AlertType2));

                            // The insert response is recorded under the key Save, as on the update
                            // path.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithErrorReporting(SqlCommand);
                            operationResponseList.AddResult("Save", sqlResponse);
                            // On success Refresh loads the new row under the generated key,
                            // including the audit columns; on failure AlertID goes back to its
                            // cached value, which is empty for a never-saved object, so
                            // ExistsInDatabase turns false again and a retry inserts with a new
                            // key.
                            if (!sqlResponse.IsError)
                                Refresh();
                            else
                                AlertID = _alertID;
                            // PostSave receives the list holding the validation and insert
                            // results.
                            PostSave(operationResponseList, skipValidation);
                        }                        
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from building or running the command is logged here and then
                // recorded in the response list instead of propagating.
                LOG.Error(e);
                // operationResponseList is still null if the exception is thrown before either
                // branch creates it, for example while getting the command from DbLogon, so it is
                // created here.
                if (operationResponseList == null)
                    operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception itself is stored under the Save key, so callers find SQL errors
                // and thrown exceptions in the same list.
                operationResponseList.AddResult("Save", e);
            }
            // The list is non-null here, since each branch and the catch create it before use.
            return operationResponseList;
        }

        /// <summary>
        /// Executes a SELECT statement to read a single record using the primary key(s) from the current CMALERTS object. 
        /// The local properties of the current CMALERTS will be updated with the result set.
        /// </summary>
        /// <returns>Returns true is the read was successful.</returns>
        public override bool Refresh()
        {
            // Refresh re-reads by the current AlertID; if no row matches it returns false and
            // changes no value, and an exception also yields false.
            bool FoundRecord = false;

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space so WHERE can follow directly; its WITH(NOLOCK)
                    // hint means the read does not wait for locks and may see uncommitted data.
                    SqlCommand.CommandText = CMALERTS.BASE_QUERY + "WHERE [AlertID]=@AlertID";
                    SqlHelper.AddWithValue(SqlCommand, "@AlertID", SqlDbType.VarChar, ALERTID_SIZE, EvalSqlString(false, true, AlertID));
                    using (SqlDataReader rs = SqlCommand.ExecuteReader())
                    {
                        // Only the first row is read; AlertID is the key, so one row is expected.
                        if (rs.Read())
                        {
                            // Init overwrites both layers, discarding any unsaved property edits.
                            Init(rs);
                            FoundRecord = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception gives the same false result as a missing row, so callers cannot
                // tell them apart from the return value alone.
                FoundRecord = false;
            }

            return FoundRecord;
        }

        /// <summary>
        /// Returns a populated CMALERTS based on on a read of the database. A simple Factory method that reads the record from the database and insatiates a new CMALERTS object with local properties populated.
        /// </summary>
        /// <returns>The CMALERTS.</returns>
        public static CMALERTS Get(string AlertID)
        {
            // Returns null when no row has this key or when the query fails.
            CMALERTS cmalerts = null;
            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    // Same query as Refresh, but the row populates a new object through the reader
                    // constructor.
                    SqlCommand.CommandText = CMALERTS.BASE_QUERY + "WHERE [AlertID]=@AlertID";
                    SqlHelper.AddWithValue(SqlCommand, "@AlertID", SqlDbType.VarChar, ALERTID_SIZE, EvalSqlString(false, true, AlertID));
                    using (SqlDataReader rs = SqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                            cmalerts = new CMALERTS(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                cmalerts = null;
            }
            return cmalerts;
        }

        /// <summary>
        /// Returns a list of CMALERTS.  A simple Factory method that reads the record from the database and insatiates a new CMALERTS object with local properties populated.
        /// </summary>
        /// <returns>The list of CMALERTS.</returns>
        public static List<CMALERTS> Get(List<string> AlertID)
        {
            // The list is returned even when no key matches, so callers get an empty list rather
            // than null.
            List<CMALERTS> cmalertsList = new List<CMALERTS>();
            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    // The WHERE is completed by SqlHelper.AddSqlInClause, given the parameter
                    // prefix @Param, the column [AlertID] and the keys.
                    SqlCommand.CommandText = CMALERTS.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(SqlCommand, "@Param", "[AlertID]", AlertID);
                    using (SqlDataReader rs = SqlCommand.ExecuteReader())
                    {
                        // Each row becomes its own object; no ORDER BY is sent, so the order is
                        // whatever the server returns.
                        while (rs.Read())
                            cmalertsList.Add(new CMALERTS(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On failure any partly filled list is replaced by an empty one, so an error and a
                // set of keys with no matches look the same to the caller.
                cmalertsList = new List<CMALERTS>();
            }
            return cmalertsList;
        }

        /// <summary>
        /// Reset the editable model fields.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, discarding edits made since the
            // last constructor, Init or Delete; afterwards Save finds nothing to update unless
            // PreSave's stamps differ from the cached ones.
            AlertID = _alertID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            ViewingRights = _viewingRights;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            Status = _status;
            UserName = _userName;
            AlertType = _alertType;
            Details = _details;
            ActionTaken = _actionTaken;
            ReminderDate = _reminderDate;
            OldValue = _oldValue;
            NewValue = _newValue;
            SystemGenerated = _systemGenerated;
            Recurring = _recurring;
            Completed = _completed;
            TimeCreated = _timeCreated;
            TimeEdited = _timeEdited;
            Reminder = _reminder;
            ReminderTime = _reminderTime;
            AssignedToStatus = _assignedToStatus;
            DueDate = _dueDate;
            Priority = _priority;
            AlertType2 = _alertType2;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Executes a DELETE to remove the current CMALERTS object from the database.
        /// </summary>
        /// <returns>Returns the operation responses.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the list is created before the try, so the catch can add to it
            // directly.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    // Validation runs with ModelOperation.Delete; with skipValidation true it is
                    // skipped entirely.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // A validation error returns the list without touching the row.
                    if (!operationResponseList.IsError)
                    {
                        SqlCommand.CommandText = "DELETE FROM [dbo].[CMALERTS] WHERE [AlertID]=@AlertID";   
                        SqlHelper.AddWithValue(SqlCommand, "@AlertID", SqlDbType.VarChar, ALERTID_SIZE, EvalSqlString(false, true, AlertID));

                        // The DELETE is keyed on AlertID alone, with no LastChangedDateTime check
                        // like the UPDATE has.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(SqlCommand);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete is called before the local key is cleared and whether or not
                        // the DELETE reported an error.
                        PostDelete(operationResponseList);

                        //If the deletion was successful then blank out this business record...
                        if (!sqlResponse.IsError)
                        {
                            // Clearing AlertID makes ExistsInDatabase false, while every other
                            // column keeps its value in both layers; a later Save on this object
                            // therefore inserts a copy under a new key.
                            _alertID = AlertID = "";

                            // The audit fields are reset in both layers as well, since they
                            // described the removed row.
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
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

        #region Public Methods

        /// <summary>
        /// Same as the default Mapped.ToString, but returns a friendlier name than the CMALERTS mapped class name.
        /// </summary>
        /// <returns>Returns a friendly class name.</returns>
        public override string ToString()
        {
            // Returns the table name as a literal, the same text as TABLE and DefaultFriendlyName.
            return "CMALERTS";
        }

        /// <summary>
        /// Same as default Object Equals method, but performs an ID based comparison on the CMALERTS.
        /// </summary>
        /// <returns>True if the current CMALERTS object is being compared to a CMALERTS object with a primary key.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends only on AlertID, so two unsaved objects, both with an empty key,
            // compare equal, and an object's equality changes when a key is assigned or cleared.
            return ((obj != null) && (obj is CMALERTS) && (((CMALERTS)obj).AlertID == this.AlertID));
        }

        /// <summary>
        /// Same as default Object GetHashCode method, but uses the default Object GetHashCode on only the primary key.
        /// </summary>
        /// <returns>The hash code of the primary key of this CMALERTS.</returns>
        public override int GetHashCode()
        {
            // Hashes the same key Equals compares; since the key changes on insert and delete, an
            // object placed in a hash set or dictionary before saving stays filed under its old
            // hash.
            return this.AlertID.GetHashCode();
        }

        #endregion

        #region CMALERTS Specific Private Helpers

        /// <summary>
        /// Stamps the current logon user and date on every save, before validation; on the insert
        /// path it also sets the creator fields.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            // Save assigns AlertID only after this call, so ExistsInDatabase is still false on the
            // insert path; CreatedBy and DateCreated are therefore set once, on the first save,
            // and later updates keep them.
            if (!this.ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Existence means nothing more than a non-blank AlertID; the database is not consulted.
        /// </summary>
        public override bool ExistsInDatabase
        { 
            get 
            {
                return !string.IsNullOrWhiteSpace(AlertID);
            }
        }

        /// <summary>
        /// Builds the key from the logon user name, Date.Now as text, Time.Now's display string and
        /// a random number, joined by vertical bars; for example, user U with draw 48213 gives
        /// U|date|time|48213.
        /// </summary>
        protected override object GetNextIdentity()
        {
            Random random = new Random();
            // Random.Next excludes its upper bound, so r lies between 1 and 999999998.
            int r = random.Next(1, 999999999);
            return DbLogon.Username + "|" + Date.Now.ToString() + "|" + Time.Now.ToDisplayString() + "|" + r.ToString();
        }

        #endregion        
    }
}
