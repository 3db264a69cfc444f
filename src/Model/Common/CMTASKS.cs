/*
 * Maps one row of the CMTASKS table to an object and carries out its reads, inserts, updates and
 * deletes with parameterized SQL Server commands. Each column is held twice: a public property
 * with the current value, and a private field with the value last loaded from or written to the
 * row. Init fills both from a reader whose column order follows BASE_QUERY. Save compares each
 * property with its field and builds an UPDATE that lists only the changed columns, or inserts all
 * writable columns, then calls Refresh to reload both copies from the row. Updates also match on
 * LastChangedDateTime, so the UPDATE touches no row if the stored value no longer equals the
 * loaded one. Exceptions are logged and reported through an OperationResponseList, a null, an
 * empty list or false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

using Utilities = Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents a row in the [CMTASKS] table.
    /// This class was auto-generated and should not be directly modified.
    /// </summary>
    public class CMTASKS
        : AbstractModel
    {

        #region Fields

        /// <summary>
        /// Logger that Save, Refresh, both Get overloads and Delete use to record the exceptions
        /// they catch instead of letting them propagate to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMTASKS).FullName);

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName; the SQL strings in this class spell
        /// the table out literally, so renaming the table means editing those strings as well.
        /// </summary>
        public static readonly string TABLE = "CMTASKS";

        /// <summary>
        /// Column-name constants in the same order as BASE_QUERY selects the columns; the SQL text
        /// in this class writes the names literally and does not read these constants.
        /// </summary>
        public static readonly string CN_TaskID = "TaskID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Task = "Task";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_StartDate = "StartDate";
        public static readonly string CN_DueDate = "DueDate";
        public static readonly string CN_AssignedTo = "AssignedTo";
        public static readonly string CN_Recurring = "Recurring";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_Priority = "Priority";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_Reminder = "Reminder";
        public static readonly string CN_ReminderDate = "ReminderDate";
        public static readonly string CN_ReminderTime = "ReminderTime";
        public static readonly string CN_OutlookID = "OutlookID";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_TimeEdited = "TimeEdited";
        public static readonly string CN_AssignedToStatus = "AssignedToStatus";
        public static readonly string CN_TaskType = "TaskType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_OutlookIDSave = "OutlookIDSave";
        public static readonly string CN_GoogleID = "GoogleID";

        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int TASK_SIZE = 100;
        public static readonly int DETAILS_SIZE = 500;
        public static readonly int STARTDATE_SIZE = 8;
        public static readonly int DUEDATE_SIZE = 8;
        public static readonly int ASSIGNEDTO_SIZE = 100;
        public static readonly int REMINDERDATE_SIZE = 8;
        public static readonly int REMINDERTIME_SIZE = 8;
        public static readonly int OUTLOOKID_SIZE = 255;
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int TIMEEDITED_SIZE = 8;
        public static readonly int TASKTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int OUTLOOKIDSAVE_SIZE = 255;
        public static readonly int GOOGLEID_SIZE = 1024;

        /// <summary>
        /// Cached snapshot fields. Each holds the value last set by Init, a constructor or Delete,
        /// and Save's update branch compares each property against its field to decide which
        /// columns go into SET. Merge and the property setters never touch these fields, so values
        /// assigned that way count as changes until the next Refresh.
        /// </summary>
        private int _taskID = 0;
        private Date _dateCreated = null;
        private String _createdBy = "";
        private Date _dateEdited = null;
        private String _editedBy = "";
        private byte _viewingRights = 0;
        private byte _relatedTable = 0;
        private int _relatedTableID = 0;
        private bool _status = false;
        private String _task = "";
        private String _details = "";
        private Date _startDate = null;
        private Date _dueDate = null;
        private String _assignedTo = "";
        private bool _recurring = false;
        private bool _completed = false;
        private bool _priority = false;
        private bool _type = false;
        private bool _reminder = false;
        private Date _reminderDate = null;
        private Time _reminderTime = null;
        private String _outlookID = "";
        private Time _timeCreated = null;
        private Time _timeEdited = null;
        private bool _assignedToStatus = false;
        private String _taskType = "";
        private String _insertedBy = "";
        /// <summary>
        /// Nullable because Init reads these two columns with GetNullableDate;
        /// LastChangedDateTime's value, null included, also decides the form of the update's WHERE
        /// clause.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        private String _outlookIDSave = "";
        private String _googleID = "";

        #endregion Fields

        /// <summary>
        /// Column order fixes the ordinals Init reads, with ordinal 0 being TaskID and 31 being
        /// GoogleID, so moving or adding a column here needs the same change in Init. WITH(NOLOCK)
        /// lets SQL Server return uncommitted data. The trailing space lets Refresh and Get append
        /// their WHERE clause directly. The field is static but not readonly, so assigning it
        /// changes every later Refresh and Get.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMTASKS].[TaskID],[CMTASKS].[DateCreated],[CMTASKS].[CreatedBy],[CMTASKS].[DateEdited],[CMTASKS].[EditedBy],[CMTASKS].[ViewingRights],[CMTASKS].[RelatedTable],[CMTASKS].[RelatedTableID],[CMTASKS].[Status],[CMTASKS].[Task],[CMTASKS].[Details],[CMTASKS].[StartDate],[CMTASKS].[DueDate],[CMTASKS].[AssignedTo],[CMTASKS].[Recurring],[CMTASKS].[Completed],[CMTASKS].[Priority],[CMTASKS].[Type],[CMTASKS].[Reminder],[CMTASKS].[ReminderDate],[CMTASKS].[ReminderTime],[CMTASKS].[OutlookID],[CMTASKS].[TimeCreated],[CMTASKS].[TimeEdited],[CMTASKS].[AssignedToStatus],[CMTASKS].[TaskType],[CMTASKS].[InsertedBy],[CMTASKS].[InsertedDateTime],[CMTASKS].[LastChangedBy],[CMTASKS].[LastChangedDateTime],[CMTASKS].[OutlookIDSave],[CMTASKS].[GoogleID] FROM [dbo].[CMTASKS] WITH(NOLOCK) ";


        #region Constructors

        /// <summary>
        /// Fresh instance with TaskID 0, so ExistsInDatabase is false and the first Save inserts.
        /// Each line sets the property and its cached field to the same default, so nothing counts
        /// as changed until a property is assigned. Only this constructor passes true to AddOnInit.
        /// </summary>
        public CMTASKS()
        {
            TaskID = _taskID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            ViewingRights = _viewingRights = 0;
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            Status = _status = false;
            Task = _task = "";
            Details = _details = "";
            StartDate = _startDate = null;
            DueDate = _dueDate = null;
            AssignedTo = _assignedTo = "";
            Recurring = _recurring = false;
            Completed = _completed = false;
            Priority = _priority = false;
            Type = _type = false;
            Reminder = _reminder = false;
            ReminderDate = _reminderDate = null;
            ReminderTime = _reminderTime = null;
            OutlookID = _outlookID = "";
            TimeCreated = _timeCreated = null;
            TimeEdited = _timeEdited = null;
            AssignedToStatus = _assignedToStatus = false;
            TaskType = _taskType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            OutlookIDSave = _outlookIDSave = "";
            GoogleID = _googleID = "";
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. The properties and cached fields both take the source's current
        /// property values, so edits pending on an unsaved source become part of the copy's
        /// snapshot and no longer count as changes. A null source leaves the defaults from this()
        /// and skips AddOnInit(false).
        /// </summary>
        public CMTASKS(CMTASKS cmtasks, bool clearPrimaryKey = true)
            : this()
        {
            if (cmtasks != null)
            {
                // With clearPrimaryKey left true, TaskID stays 0 from this(), so the copy saves as
                // a new row; with false it keeps the source's key and its Save updates that same
                // row.
                if (!clearPrimaryKey)
                    TaskID = _taskID = cmtasks.TaskID;
                DateCreated = _dateCreated = cmtasks.DateCreated;
                CreatedBy = _createdBy = cmtasks.CreatedBy;
                DateEdited = _dateEdited = cmtasks.DateEdited;
                EditedBy = _editedBy = cmtasks.EditedBy;
                ViewingRights = _viewingRights = cmtasks.ViewingRights;
                RelatedTable = _relatedTable = cmtasks.RelatedTable;
                RelatedTableID = _relatedTableID = cmtasks.RelatedTableID;
                Status = _status = cmtasks.Status;
                Task = _task = cmtasks.Task;
                Details = _details = cmtasks.Details;
                StartDate = _startDate = cmtasks.StartDate;
                DueDate = _dueDate = cmtasks.DueDate;
                AssignedTo = _assignedTo = cmtasks.AssignedTo;
                Recurring = _recurring = cmtasks.Recurring;
                Completed = _completed = cmtasks.Completed;
                Priority = _priority = cmtasks.Priority;
                Type = _type = cmtasks.Type;
                Reminder = _reminder = cmtasks.Reminder;
                ReminderDate = _reminderDate = cmtasks.ReminderDate;
                ReminderTime = _reminderTime = cmtasks.ReminderTime;
                OutlookID = _outlookID = cmtasks.OutlookID;
                TimeCreated = _timeCreated = cmtasks.TimeCreated;
                TimeEdited = _timeEdited = cmtasks.TimeEdited;
                AssignedToStatus = _assignedToStatus = cmtasks.AssignedToStatus;
                TaskType = _taskType = cmtasks.TaskType;
                InsertedBy = _insertedBy = cmtasks.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmtasks.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmtasks.LastChangedBy;
                // The audit values are copied whether or not the key is kept; with the key kept,
                // this LastChangedDateTime is what the copy's update checks in its WHERE clause.
                LastChangedDateTime = _lastChangedDateTime = cmtasks.LastChangedDateTime;
                OutlookIDSave = _outlookIDSave = cmtasks.OutlookIDSave;
                GoogleID = _googleID = cmtasks.GoogleID;
                this.AddOnInit(false);
            }
        }

        /// <summary> 
        /// Construct the CMTASKS class by copying all data from an active SqlDataReader.
        /// </summary>
        /// <param name="rs"></param>
        internal CMTASKS(SqlDataReader rs)
            : this()
        {
            // this() has already set defaults and called AddOnInit(true), so a row loaded from a
            // reader passes through AddOnInit twice, first with true and then with false.
            this.Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Internal routine to copy all data from given data reader to mirror database row.
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Reads the current reader row by ordinal in BASE_QUERY order and writes every value
            // into both property and cached field, which leaves an instance from Get or Refresh
            // with no pending changes. SqlDataReader's GetString and GetByte throw on a NULL
            // column, so those columns must hold values; Get and Refresh catch and log such
            // exceptions.
            TaskID = _taskID = rs.GetInt32(0);
            // Date columns are read as text and parsed by Date.DateFromString; GetString throws
            // InvalidCastException if the reader returns a non-string type at that ordinal.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            // String columns pass through EvalStringIgnoreTab before they are stored, so the
            // cached value, and the comparison Save makes later, uses the processed text rather
            // than the raw column.
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ViewingRights = _viewingRights = rs.GetByte(5);
            RelatedTable = _relatedTable = rs.GetByte(6);
            RelatedTableID = _relatedTableID = rs.GetInt32(7);
            // Flag columns arrive as bytes and are turned into bool by ConvertType, with false
            // passed as its fallback value.
            Status = _status = Utilities.ConvertType<bool>((object)rs.GetByte(8), false);
            Task = _task = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            StartDate = _startDate = Date.DateFromString(rs.GetString(11));
            DueDate = _dueDate = Date.DateFromString(rs.GetString(12));
            AssignedTo = _assignedTo = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Recurring = _recurring = Utilities.ConvertType<bool>((object)rs.GetByte(14), false);
            Completed = _completed = Utilities.ConvertType<bool>((object)rs.GetByte(15), false);
            Priority = _priority = Utilities.ConvertType<bool>((object)rs.GetByte(16), false);
            Type = _type = Utilities.ConvertType<bool>((object)rs.GetByte(17), false);
            Reminder = _reminder = Utilities.ConvertType<bool>((object)rs.GetByte(18), false);
            ReminderDate = _reminderDate = Date.DateFromString(rs.GetString(19));
            // Time columns are read as text and converted by Time.TimeOrNullFromDatabase; the same
            // returned object becomes both property and cached field, which matters because Save
            // compares Time values by reference.
            ReminderTime = _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(20), false);
            OutlookID = _outlookID = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(22), false);
            TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(23), false);
            AssignedToStatus = _assignedToStatus = Utilities.ConvertType<bool>((object)rs.GetByte(24), false);
            TaskType = _taskType = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            // GetNullableDate is used only for the two audit timestamps at ordinals 27 and 29;
            // every other column goes through a non-null getter.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 27);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 29);
            OutlookIDSave = _outlookIDSave = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            GoogleID = _googleID = Utilities.EvalStringIgnoreTab(rs.GetString(31));
        }

        /// <summary>
        /// Updates this instance using the values from the passed in instance. All values but
        /// the primary key will be copied (keeping the current primary key intact).
        /// </summary>
        /// <param name="cmtasks">instance to use for setting these values</param>
        public void Merge(CMTASKS cmtasks)
        {
            // Only properties are assigned, not cached fields, so the next update writes every
            // column whose merged value differs from the snapshot, while TaskID is kept. The audit
            // properties are copied too; Save never writes them, but the copied
            // LastChangedDateTime becomes the value the update's WHERE clause checks against.
            if (cmtasks != null)
            {
                DateCreated = cmtasks.DateCreated;
                CreatedBy = cmtasks.CreatedBy;
                DateEdited = cmtasks.DateEdited;
                EditedBy = cmtasks.EditedBy;
                ViewingRights = cmtasks.ViewingRights;
                RelatedTable = cmtasks.RelatedTable;
                RelatedTableID = cmtasks.RelatedTableID;
                Status = cmtasks.Status;
                Task = cmtasks.Task;
                Details = cmtasks.Details;
                StartDate = cmtasks.StartDate;
                DueDate = cmtasks.DueDate;
                AssignedTo = cmtasks.AssignedTo;
                Recurring = cmtasks.Recurring;
                Completed = cmtasks.Completed;
                Priority = cmtasks.Priority;
                Type = cmtasks.Type;
                Reminder = cmtasks.Reminder;
                ReminderDate = cmtasks.ReminderDate;
                ReminderTime = cmtasks.ReminderTime;
                OutlookID = cmtasks.OutlookID;
                TimeCreated = cmtasks.TimeCreated;
                TimeEdited = cmtasks.TimeEdited;
                AssignedToStatus = cmtasks.AssignedToStatus;
                TaskType = cmtasks.TaskType;
                InsertedBy = cmtasks.InsertedBy;
                InsertedDateTime = cmtasks.InsertedDateTime;
                LastChangedBy = cmtasks.LastChangedBy;
                LastChangedDateTime = cmtasks.LastChangedDateTime;
                OutlookIDSave = cmtasks.OutlookIDSave;
                GoogleID = cmtasks.GoogleID;
            }
            // Runs even when cmtasks is null, unlike the copy constructor, which skips
            // AddOnInit(false) for a null source.
            this.AddOnInit(false);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// TaskID and the four audit properties have internal setters, so code outside this
        /// assembly can read them but not assign them.
        /// </summary>
        public int TaskID { get; internal set; }
        public Date DateCreated { get; set; }
        public String CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public String EditedBy { get; set; }
        public Byte ViewingRights { get; set; }
        public Byte RelatedTable { get; set; }
        public int RelatedTableID { get; set; }
        public bool Status { get; set; }
        public String Task { get; set; }
        public String Details { get; set; }
        public Date StartDate { get; set; }
        public Date DueDate { get; set; }
        public String AssignedTo { get; set; }
        public bool Recurring { get; set; }
        public bool Completed { get; set; }
        public bool Priority { get; set; }
        public bool Type { get; set; }
        public bool Reminder { get; set; }
        public Date ReminderDate { get; set; }
        public Time ReminderTime { get; set; }
        public String OutlookID { get; set; }
        public Time TimeCreated { get; set; }
        public Time TimeEdited { get; set; }
        public bool AssignedToStatus { get; set; }
        public String TaskType { get; set; }
        /// <summary>
        /// These four audit values are never sent by INSERT or UPDATE; after a successful save they
        /// change only when Refresh reads them back from the row.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public String OutlookIDSave { get; set; }
        public String GoogleID { get; set; }
        #endregion Properties

        #region Abstract Function Properties

        public override bool ExistsInDatabase
        {
            // Zero marks an unsaved instance: the constructors start at 0, Delete sets 0 after a
            // successful delete, and an insert assigns the identity the database returns.
            get { return this.TaskID != 0; }
        }

        public override bool IsInsert
        {
            // Defined as the inverse of ExistsInDatabase, so it always agrees with the branch Save
            // takes.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, which is "0" for an instance that has not been inserted.
                return TaskID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            // The table name, the same text for every instance.
            get { return TABLE; }
        }

        #endregion Abstract Function Properties

        #region Class Functions

        /// <summary>
        /// Save this CMTASKS to database
        /// Will perform an insert if ExistsInDatabase is false (resulting in
        /// TaskID being set)
        /// otherwise will perform an update.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // responseList stays null until a branch creates it, which lets the catch block tell
            // whether it must build one itself.
            OperationResponseList responseList = null;
            IDataValidator validator = null;

            try
            {
                // One command serves the whole save and is disposed at the end of the using block,
                // whether the save succeeds, stops on validation or throws.
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the stamped
                        // EditedBy and DateEdited, and on insert also CreatedBy and DateCreated.
                        // The stamps stay on the instance even if validation then fails and
                        // nothing is written.
                        this.PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When the list reports an error, no SQL is sent and PostSave is not
                        // called; the caller gets the list with its Validation result.
                        if (!responseList.IsError)
                        {
                            // first controls commas, since the first changed column is written
                            // without one and each later one with a leading comma; somethingToSave
                            // records whether any column was added. Example: with only Task and
                            // Completed changed, the text becomes "UPDATE [dbo].[CMTASKS] SET
                            // [Task]=@Task,[Completed]=@Completed WHERE [TaskID]=@TaskID AND ...".
                            bool first = true;
                            bool somethingToSave = false;

                            cmd.CommandText = "UPDATE [dbo].[CMTASKS] SET ";
                            // Date values are compared with the Date type's != operator, while
                            // strings, numbers and bools compare by value; whether two Date
                            // objects for the same day count as equal depends on that operator.
                            if (this.DateCreated != this._dateCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                // Non-string values use the two-argument AddWithValue overload,
                                // which leaves choosing the parameter type to SqlHelper.
                                SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.CreatedBy != this._createdBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // String parameters are typed VarChar with the column's size
                                // constant and pass through EvalSqlString; the insert branch
                                // repeats the same calls, so changing how a column is sent means
                                // editing both branches.
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.DateEdited != this._dateEdited)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.EditedBy != this._editedBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.ViewingRights != this._viewingRights)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ViewingRights]=@ViewingRights";
                                SqlHelper.AddWithValue(cmd, "@ViewingRights", this.ViewingRights);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.RelatedTable != this._relatedTable)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
                                SqlHelper.AddWithValue(cmd, "@RelatedTable", this.RelatedTable);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.RelatedTableID != this._relatedTableID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
                                SqlHelper.AddWithValue(cmd, "@RelatedTableID", this.RelatedTableID);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Status != this._status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Task != this._task)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Task]=@Task";
                                SqlHelper.AddWithValue(cmd, "@Task", System.Data.SqlDbType.VarChar, TASK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Task));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Details != this._details)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Details]=@Details";
                                SqlHelper.AddWithValue(cmd, "@Details", System.Data.SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.StartDate != this._startDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.DueDate != this._dueDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DueDate]=@DueDate";
                                SqlHelper.AddWithValue(cmd, "@DueDate", this.DueDate);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.AssignedTo != this._assignedTo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AssignedTo]=@AssignedTo";
                                SqlHelper.AddWithValue(cmd, "@AssignedTo", System.Data.SqlDbType.VarChar, ASSIGNEDTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.AssignedTo));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Recurring != this._recurring)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Recurring]=@Recurring";
                                SqlHelper.AddWithValue(cmd, "@Recurring", this.Recurring);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Completed != this._completed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(cmd, "@Completed", this.Completed);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Priority != this._priority)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Priority]=@Priority";
                                SqlHelper.AddWithValue(cmd, "@Priority", this.Priority);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Type != this._type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(cmd, "@Type", this.Type);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.Reminder != this._reminder)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Reminder]=@Reminder";
                                SqlHelper.AddWithValue(cmd, "@Reminder", this.Reminder);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.ReminderDate != this._reminderDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReminderDate]=@ReminderDate";
                                SqlHelper.AddWithValue(cmd, "@ReminderDate", this.ReminderDate);
                                somethingToSave = true;
                                first = false;
                            }
                            // Casting to object makes this a reference comparison: assigning a new
                            // Time object equal in value to the cached one still puts ReminderTime
                            // into SET, while both being null does not.
                            if ((object)this.ReminderTime != (object)this._reminderTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReminderTime]=@ReminderTime";
                                SqlHelper.AddWithValue(cmd, "@ReminderTime", this.ReminderTime);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.OutlookID != this._outlookID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OutlookID]=@OutlookID";
                                SqlHelper.AddWithValue(cmd, "@OutlookID", System.Data.SqlDbType.VarChar, OUTLOOKID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OutlookID));
                                somethingToSave = true;
                                first = false;
                            }
                            if ((object)this.TimeCreated != (object)this._timeCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TimeCreated]=@TimeCreated";
                                SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated);
                                somethingToSave = true;
                                first = false;
                            }
                            if ((object)this.TimeEdited != (object)this._timeEdited)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TimeEdited]=@TimeEdited";
                                SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.AssignedToStatus != this._assignedToStatus)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus";
                                SqlHelper.AddWithValue(cmd, "@AssignedToStatus", this.AssignedToStatus);
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.TaskType != this._taskType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TaskType]=@TaskType";
                                SqlHelper.AddWithValue(cmd, "@TaskType", System.Data.SqlDbType.VarChar, TASKTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TaskType));
                                somethingToSave = true;
                                first = false;
                            }
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // never appear in SET, so values assigned to them in this object are
                            // not written by an update.
                            if (this.OutlookIDSave != this._outlookIDSave)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OutlookIDSave]=@OutlookIDSave";
                                SqlHelper.AddWithValue(cmd, "@OutlookIDSave", System.Data.SqlDbType.VarChar, OUTLOOKIDSAVE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OutlookIDSave));
                                somethingToSave = true;
                                first = false;
                            }
                            if (this.GoogleID != this._googleID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GoogleID]=@GoogleID";
                                SqlHelper.AddWithValue(cmd, "@GoogleID", System.Data.SqlDbType.VarChar, GOOGLEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.GoogleID));
                                somethingToSave = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no column changed; the
                            // command is only executed if somethingToSave is true.
                            cmd.CommandText += " WHERE [TaskID]=@TaskID ";
                            SqlHelper.AddWithValue(cmd, "@TaskID", this.TaskID);
                            // Concurrency check: the row is updated only while its stored
                            // LastChangedDateTime equals the value this object holds, or is still
                            // NULL when the object holds null. SQL's "= NULL" never matches, which
                            // is why the null case is written as IS NULL. If the stored value has
                            // moved on, the UPDATE matches no row.
                            if (this.LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // Value is read only in this branch, where the property is known
                                // to be non-null.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            if (somethingToSave)
                            {
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", response);
                                // After a successful update, Refresh reloads the row, so the
                                // cached fields match what was stored and the next update compares
                                // against the new LastChangedDateTime; Refresh's boolean result is
                                // not checked.
                                if (!response.IsError)
                                    Refresh();

                            }
                            // Runs whenever validation passed, including when no column changed
                            // and nothing was sent, and when the update reported an error.
                            this.PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // Every writable column is sent, with the parameters bound by name
                            // rather than position; TaskID and the four audit columns are not in
                            // the column list.
                            cmd.CommandText = "INSERT INTO [dbo].[CMTASKS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[Task],[Details],[StartDate],[DueDate],[AssignedTo],[Recurring],[Completed],[Priority],[Type],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[TimeCreated],[TimeEdited],[AssignedToStatus],[TaskType],[OutlookIDSave],[GoogleID]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@Task,@Details,@StartDate,@DueDate,@AssignedTo,@Recurring,@Completed,@Priority,@Type,@Reminder,@ReminderDate,@ReminderTime,@OutlookID,@TimeCreated,@TimeEdited,@AssignedToStatus,@TaskType,@OutlookIDSave,@GoogleID)";
                            SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                            SqlHelper.AddWithValue(cmd, "@ViewingRights", this.ViewingRights);
                            SqlHelper.AddWithValue(cmd, "@RelatedTable", this.RelatedTable);
                            SqlHelper.AddWithValue(cmd, "@RelatedTableID", this.RelatedTableID);
                            SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                            SqlHelper.AddWithValue(cmd, "@Task", System.Data.SqlDbType.VarChar, TASK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Task));
                            SqlHelper.AddWithValue(cmd, "@Details", System.Data.SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                            SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate);
                            SqlHelper.AddWithValue(cmd, "@DueDate", this.DueDate);
                            SqlHelper.AddWithValue(cmd, "@AssignedTo", System.Data.SqlDbType.VarChar, ASSIGNEDTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.AssignedTo));
                            SqlHelper.AddWithValue(cmd, "@Recurring", this.Recurring);
                            SqlHelper.AddWithValue(cmd, "@Completed", this.Completed);
                            SqlHelper.AddWithValue(cmd, "@Priority", this.Priority);
                            SqlHelper.AddWithValue(cmd, "@Type", this.Type);
                            SqlHelper.AddWithValue(cmd, "@Reminder", this.Reminder);
                            SqlHelper.AddWithValue(cmd, "@ReminderDate", this.ReminderDate);
                            SqlHelper.AddWithValue(cmd, "@ReminderTime", this.ReminderTime);
                            SqlHelper.AddWithValue(cmd, "@OutlookID", System.Data.SqlDbType.VarChar, OUTLOOKID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OutlookID));
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited);
                            SqlHelper.AddWithValue(cmd, "@AssignedToStatus", this.AssignedToStatus);
                            SqlHelper.AddWithValue(cmd, "@TaskType", System.Data.SqlDbType.VarChar, TASKTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TaskType));
                            SqlHelper.AddWithValue(cmd, "@OutlookIDSave", System.Data.SqlDbType.VarChar, OUTLOOKIDSAVE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OutlookIDSave));
                            SqlHelper.AddWithValue(cmd, "@GoogleID", System.Data.SqlDbType.VarChar, GOOGLEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.GoogleID));

                            // The helper returns a response carrying the new row's identity, which
                            // is read only when the response reports no error.
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // TaskID must be set before Refresh, because Refresh selects by
                                // TaskID and with 0 it would find no row. Refresh then fills every
                                // property and cached field, audit values included, from the
                                // stored row.
                                this.TaskID = response.Identity;
                                this.Refresh();
                            }
                            // Runs after successful and failed inserts alike once validation has
                            // passed.
                            this.PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When the exception comes before a branch has created responseList, a new list is
                // built with the operation chosen from ExistsInDatabase at that moment. The
                // exception is added as a "Save" result rather than rethrown.
                LOG.Error(ex);
                if (responseList == null)
                    responseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }

        /// <summary>
        /// Refreshes properties from table properties from database. Based on primary key
        /// </summary>
        public override bool Refresh()
        {
            // Loads the row for the current TaskID through Init, overwriting both properties and
            // cached fields and discarding unsaved edits. If no row matches, for example with
            // TaskID 0 or after a delete, found stays false and the object is unchanged; a caught
            // exception also yields false.
            bool found = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TaskID]=@TaskID";
                    SqlHelper.AddWithValue(cmd, "@TaskID", this.TaskID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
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
        /// Reads CMTASKS from database by TaskID.
        /// returns null if not found or error
        /// </summary>
        public static CMTASKS Get(int TaskID)
        {
            // Returns an instance whose cached fields equal its properties, or null both when no
            // row matches and when an exception was logged, so callers cannot tell these two cases
            // apart from the result.
            CMTASKS ret = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TaskID]=@TaskID";
                    SqlHelper.AddWithValue(cmd, "@TaskID", TaskID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; since TaskID is matched by equality, at most
                        // one row is expected.
                        if (rs.Read())
                            ret = new CMTASKS(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Reads CMTASKS from database by TaskID.
        /// returns an empty list if none found or error
        /// </summary>
        public static List<CMTASKS> Get(List<int> TaskID)
        {
            // The empty list doubles as the result for no ids found and for errors.
            List<CMTASKS> ret = new List<CMTASKS>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause adds the condition on [TaskID] for the given list after
                    // "WHERE ", with "@Param" as its parameter argument. The query has no ORDER
                    // BY, so rows come back in database order, not in the order of the list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[TaskID]", TaskID);
                    using (var rs = cmd.ExecuteReader())
                        while (rs.Read())
                            ret.Add(new CMTASKS(rs));
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception the list is replaced by a new empty one, so rows already read
                // are dropped and the caller sees the same result as when nothing matched.
                ret = new List<CMTASKS>();
            }
            return ret;
        }

        /// <summary>
        /// reset current data within class using cached values carried over from initial table pull
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes edits made since the last load, save, copy or construction by copying every
            // cached field back into its property, TaskID and audit values included. After a
            // failed update this restores the values from before PreSave stamped them. It does not
            // read the database.
            TaskID = _taskID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            ViewingRights = _viewingRights;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            Status = _status;
            Task = _task;
            Details = _details;
            StartDate = _startDate;
            DueDate = _dueDate;
            AssignedTo = _assignedTo;
            Recurring = _recurring;
            Completed = _completed;
            Priority = _priority;
            Type = _type;
            Reminder = _reminder;
            ReminderDate = _reminderDate;
            ReminderTime = _reminderTime;
            OutlookID = _outlookID;
            TimeCreated = _timeCreated;
            TimeEdited = _timeEdited;
            AssignedToStatus = _assignedToStatus;
            TaskType = _taskType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            OutlookIDSave = _outlookIDSave;
            GoogleID = _googleID;
        }

        /// <summary>
        /// Deletes the CMTASKS from the database. Returns the list of operation results.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response list is created before the try, so the catch block always
            // has a list to add to; no PreSave step runs before a delete.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                   // Validation runs for ModelOperation.Delete unless skipped, and an error stops
                   // the DELETE from being sent.
                   if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responseList.IsError)
                    {
                        // Deletes by TaskID alone, without the LastChangedDateTime condition that
                        // Save's update uses.
                        cmd.CommandText = "DELETE FROM [dbo].[CMTASKS] WHERE [TaskID]=@TaskID";
                        SqlHelper.AddWithValue(cmd, "@TaskID", this.TaskID);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", response);
                        // PostDelete is called before the success check, so it receives failed
                        // deletes as well as successful ones.
                        this.PostDelete(responseList);
                        if (!response.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // cache, making ExistsInDatabase false, while every other column keeps
                            // its value in both places. A later Save therefore inserts a new row
                            // with the same data and a new TaskID.
                            TaskID = _taskID = 0;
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
                responseList.AddResult("Delete", ex);
            }
            return responseList;
        }
        #endregion Class Functions

        #region Base Object Overloads

        public override string ToString()
        {
            // Returns the table name only, not any column data or the key.
            return "CMTASKS";
        }

        public override bool Equals(Object obj)
        {
            // Equality rests on TaskID alone, so any two instances never inserted (both 0) are
            // equal, and two objects loaded from the same row are equal even when their other
            // properties differ.
            return ((obj != null) && (obj is CMTASKS) && (((CMTASKS)obj).TaskID == this.TaskID));
        }

        public override int GetHashCode()
        {
            // The hash follows TaskID, so it changes when an insert assigns the identity and when
            // Delete resets the key to 0; an instance kept in a hash-based collection across those
            // calls is then filed under its old hash.
            return TaskID.GetHashCode();
        }
        #endregion Base Object Overloads

        #region protected / internal

        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Called by Save at the start of both branches. Every save stamps the DbLogon user and
            // Date.Now into EditedBy and DateEdited, and on insert CreatedBy and DateCreated are
            // copied from them, so a new row's created and edited stamps are equal. TimeCreated
            // and TimeEdited are not touched here. Whether the fresh DateEdited enters an update's
            // SET depends on Date's != operator.
            this.EditedBy = DbLogon.Username;
            this.DateEdited = Date.Now;
            if (!this.ExistsInDatabase)
            {
                this.CreatedBy = EditedBy;
                this.DateCreated = this.DateEdited;
            }
        }
        #endregion protected / internal
    }
}
