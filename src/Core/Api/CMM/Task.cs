/*
 * Maps rows of the CMTASKS table to Task objects that serialize to JSON, and lists task types from
 * CMTSKTYP. Get, GetForCustomer and Query build a SELECT from BASE_QUERY plus optional filters.
 * Each result row goes through the reader constructor, which reads columns by position and, when
 * the Remarks flag is set, loads remarks with a further call per task. Save chooses INSERT or
 * UPDATE from the current ID, stamps the current date, time and logged-on user, and then rereads
 * the row through Get, so the caller receives a fresh copy rather than this instance. Get and the
 * list queries rethrow errors, Save turns any error into a null result, and TaskType.List returns
 * an empty list on error.
 */
using Newtonsoft.Json;
using Zenlavo.Core.Api.CMM;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

#pragma warning disable CS1591

namespace Zenlavo.Core.Api.CMM
{
    /// <summary>
    /// A task row held in fields named after the table columns. Several public property names
    /// differ from their columns (Active is Status, Title is Task, DueTime is DueDate,
    /// AppointmentType is TaskType), which matters when matching JSON names to SQL columns.
    /// </summary>
    [JsonObject]
    public class Task : ExtendedData
    {
        /// <summary>
        /// Identity from TaskID. Zero or less marks a task not yet saved, and Save uses that to
        /// pick INSERT over UPDATE.
        /// </summary>
        private int _taskId;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private ViewingRights _viewingRights;
        private SourceDestinationTable _relatedTable;
        private int _relatedTableId;
        /// <summary>
        /// Backs Active. The database column holds the opposite sense, so the value is negated on
        /// read and again on write.
        /// </summary>
        private bool _status;
        private string _task;
        private string _details;
        private Date _startDate;
        private Date _dueDate;
        private string _assignedTo;
        private bool _recurring;
        private Completed _completed;
        private Priority _priority;
        /// <summary>
        /// Raw byte with no enum mapping, copied to and from the Type column unchanged.
        /// </summary>
        private byte _type;
        private bool _reminder;
        private Date _reminderDate;
        private Time _reminderTime;
        private string _outlookId;
        private Time _timeCreated;
        private Time _timeEdited;
        private Status _assignedToStatus;
        private string _taskType;

        /// <summary>
        /// Stays an empty list unless the Remarks extended-data flag was passed when the row was
        /// read.
        /// </summary>
        private List<Remark> _remarks;

        /// <summary>
        /// Used for JSON deserialization and as the base of the reader constructor. Dates and times
        /// start null, strings start empty, and enums start at the same fallback values passed to
        /// ConvertType in the reader constructor.
        /// </summary>
        [JsonConstructor]
        private Task() : base()
        {
            _taskId = 0;
            _dateCreated = null;
            _createdBy = "";
            _dateEdited = null;
            _editedBy = "";
            _viewingRights = ViewingRights.Private;
            _relatedTable = SourceDestinationTable.Unknown;
            _relatedTableId = 0;
            _status = false;
            _task = "";
            _details = "";
            _startDate = null;
            _dueDate = null;
            _assignedTo = "";
            _recurring = false;
            _completed = Completed.Tentative;
            _priority = Priority.Normal;
            _type = 0;
            _reminder = false;
            _reminderDate = null;
            _reminderTime = null;
            _outlookId = "";
            _timeCreated = null;
            _timeEdited = null;
            _assignedToStatus = Status.Accepted;
            _taskType = "";
            _remarks = new List<Remark>();
        }

        /// <summary>
        /// Builds a task from the current row of a reader running BASE_QUERY. Each ordinal from 0
        /// to 25 matches the column position in that SELECT, so reordering or inserting a column
        /// there shifts every read below it.
        /// </summary>
        private Task(SqlDataReader rs, List<ExtendedDataFlags> extendedDataFlags) : this()
        {
            // Set first because the Remarks check at the end of this constructor reads these
            // flags.
            ExtendedDataFlags = extendedDataFlags;

            // Every column read here must be non-NULL, since SqlDataReader.GetInt32, GetString and
            // GetByte throw on a NULL value. Date columns are read with GetString, so they are
            // stored as text and parsed by Date.DateFromString.
            _taskId = rs.GetInt32(0);
            _dateCreated = Date.DateFromString(rs.GetString(1));
            _createdBy = rs.GetString(2);
            _dateEdited = Date.DateFromString(rs.GetString(3));
            _editedBy = rs.GetString(4);
            _viewingRights = Utilities.ConvertType(rs.GetByte(5), ViewingRights.Private);
            _relatedTable = Utilities.ConvertType(rs.GetByte(6), SourceDestinationTable.Unknown);
            _relatedTableId = rs.GetInt32(7);
            // Stored Status is inverted: a byte converting to false means active. If ConvertType
            // returns its fallback true, Active ends up false.
            _status = !Utilities.ConvertType(rs.GetByte(8), true);
            _task = rs.GetString(9);
            _details = rs.GetString(10);
            _startDate = Date.DateFromString(rs.GetString(11));
            _dueDate = Date.DateFromString(rs.GetString(12));
            _assignedTo = rs.GetString(13);
            _recurring = Utilities.ConvertType(rs.GetByte(14), false);
            _completed = Utilities.ConvertType(rs.GetByte(15), Completed.Tentative);
            _priority = Utilities.ConvertType(rs.GetByte(16), Priority.Normal);
            _type = rs.GetByte(17);
            _reminder = Utilities.ConvertType(rs.GetByte(18), false);
            _reminderDate = Date.DateFromString(rs.GetString(19));
            _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(20));
            _outlookId = rs.GetString(21);
            _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(22));
            _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(23));
            _assignedToStatus = Utilities.ConvertType(rs.GetByte(24), Status.Accepted);
            _taskType = rs.GetString(25);

            // Remarks are fetched by their own call keyed on CMMTask and this ID. Reading N tasks
            // with the flag set therefore makes N extra remark lookups.
            if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks))
            {
                _remarks = Remark.GetRemarks(SourceDestinationTable.CMMTask, _taskId);
            }
        }

        /// <summary>
        /// Exposes TaskID under the name SeqNum. The setter is private, so Newtonsoft can fill it
        /// from JSON through the JsonProperty attribute, but callers cannot.
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get { return _taskId; }
            private set { _taskId = value; }
        }

        /// <summary>
        /// Filled from the row. Save never writes this value and stamps the current date on insert
        /// instead.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated
        {
            get { return _dateCreated; }
            private set { _dateCreated = value; }
        }

        /// <summary>
        /// Save ignores this value and writes DbLogon.Username as the creator on insert.
        /// </summary>
        [JsonProperty]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited
        {
            get { return _dateEdited; }
            private set { _dateEdited = value; }
        }

        /// <summary>
        /// Save ignores this value and writes DbLogon.Username as the editor on every save.
        /// </summary>
        [JsonProperty]
        public string EditedBy
        {
            get { return _editedBy; }
            set { _editedBy = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Private)]
        public ViewingRights ViewingRights
        {
            get { return _viewingRights; }
            set { _viewingRights = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable
        {
            get { return _relatedTable; }
            set { _relatedTable = value; }
        }

        [JsonProperty]
        public int RelatedTableId
        {
            get { return _relatedTableId; }
            set { _relatedTableId = value; }
        }

        [JsonProperty]
        public bool Active
        {
            get { return _status; }
            set { _status = value; }
        }

        [JsonProperty]
        public string AssignedTo
        {
            get { return _assignedTo; }
            set { _assignedTo = value; }
        }

        [JsonProperty]
        public string Title
        {
            get { return _task; }
            set { _task = value; }
        }

        [JsonProperty]
        public string Details
        {
            get { return _details; }
            set { _details = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// Backed by the DueDate column despite its name, and it holds a Date rather than a time.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueTime
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }

        [JsonProperty]
        public bool Recurring
        {
            get { return _recurring; }
            set { _recurring = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Completed.Tentative)]
        public Completed Completed
        {
            get { return _completed; }
            set { _completed = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Priority.Normal)]
        public Priority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        [JsonProperty]
        public byte Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [JsonProperty]
        public bool Reminder
        {
            get { return _reminder; }
            set { _reminder = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate
        {
            get { return _reminderDate; }
            set { _reminderDate = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime
        {
            get { return _reminderTime; }
            set { _reminderTime = value; }
        }

        [JsonProperty]
        public string OutlookId
        {
            get { return _outlookId; }
            set { _outlookId = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated
        {
            get { return _timeCreated; }
            private set { _timeCreated = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited
        {
            get { return _timeEdited; }
            private set { _timeEdited = value; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Status.Accepted)]
        public Status AssignedToStatus
        {
            get { return _assignedToStatus; }
            set { _assignedToStatus = value; }
        }

        /// <summary>
        /// Backed by the TaskType column. It is a free string here, not a TaskType object.
        /// </summary>
        [JsonProperty]
        public string AppointmentType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }

        /// <summary>
        /// Remarks is the only extended-data flag this type declares as allowed.
        /// </summary>
        protected override List<ExtendedDataFlags> AllowedFlags => new List<ExtendedDataFlags> { Zenlavo.Core.Api.ExtendedDataFlags.Remarks };

        /// <summary>
        /// Read-only for callers. The list is the one built by the constructor and stays empty
        /// unless remarks were loaded.
        /// </summary>
        [JsonProperty]
        public List<Remark> Remarks => _remarks;

        /// <summary>
        /// Newtonsoft calls ShouldSerialize plus the property name to decide whether to write a
        /// property. Remarks therefore appears in JSON only when the Remarks flag is set.
        /// </summary>
        public bool ShouldSerializeRemarks() => HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks);

        /// <summary>
        /// Column order here fixes the ordinals used by the reader constructor. WITH(NOLOCK) reads
        /// without taking shared locks, so results can include uncommitted changes. The trailing
        /// space lets callers append a WHERE clause directly.
        /// </summary>
        private static string BASE_QUERY =
            "SELECT [TaskID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights]," +
            "[RelatedTable],[RelatedTableID],[Status],[Task],[Details],[StartDate],[DueDate],[AssignedTo]," +
            "[Recurring],[Completed],[Priority],[Type],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[TimeCreated]," +
            "[TimeEdited],[AssignedToStatus],[TaskType] FROM [dbo].[CMTASKS] WITH(NOLOCK) ";

        /// <summary>
        /// Persists the task and returns a fresh copy reread through Get with the same
        /// extended-data flags. It returns null if the insert produced no positive ID, the update
        /// reported failure, or any exception occurred. Callers should use the returned object,
        /// since this instance keeps its old field values apart from the ID.
        /// </summary>
        public Task Save()
        {
            Task task = null;

            try
            {
                // One timestamp feeds every date and time parameter, so the created and edited
                // stamps of a new row match exactly.
                DateTime now = DateTime.Now;
                Date today = new Date(now);
                Time timeNow = new Time(now);

                using (var cmd = DbLogon.SqlCommand)
                {
                    // A non-positive ID means the row does not exist yet.
                    if (_taskId <= 0)
                    {
                        cmd.CommandText = "INSERT INTO [dbo].[CMTASKS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights]," +
                            "[RelatedTable],[RelatedTableID],[Status],[Task],[Details],[StartDate],[DueDate],[AssignedTo]," +
                            "[Recurring],[Completed],[Priority],[Type],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[TimeCreated]," +
                            "[TimeEdited],[AssignedToStatus],[TaskType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights," +
                            "@RelatedTable,@RelatedTableID,@Status,@Task,@Details,@StartDate,@DueDate,@AssignedTo,@Recurring,@Completed,@Priority," +
                            "@Type,@Reminder,@ReminderDate,@ReminderTime,@OutlookID,@TimeCreated,@TimeEdited,@AssignedToStatus,@TaskType)";
                    }
                    else
                    {
                        // The UPDATE leaves out DateCreated, CreatedBy and TimeCreated, so a row's
                        // creation stamps survive later edits.
                        cmd.CommandText = "UPDATE [dbo].[CMTASKS] SET [DateEdited]=@DateEdited,[EditedBy]=@EditedBy,[ViewingRights]=@ViewingRights," +
                            "[RelatedTable]=@RelatedTable,[RelatedTableID]=@RelatedTableID,[Status]=@Status,[Task]=@Task,[Details]=@Details,[StartDate]=@StartDate,[DueDate]=@DueDate," +
                            "[AssignedTo]=@AssignedTo,[Recurring]=@Recurring,[Completed]=@Completed,[Priority]=@Priority,[Type]=@Type,[Reminder]=@Reminder,[ReminderDate]=@ReminderDate," +
                            "[ReminderTime]=@ReminderTime,[OutlookID]=@OutlookID,[TimeEdited]=@TimeEdited,[AssignedToStatus]=@AssignedToStatus,[TaskType]=@TaskType WHERE [TaskID]=@TaskID";
                    }

                    // Every parameter is added for both statements, but each statement references
                    // only the names in its own text. For example, @TaskID appears only in the
                    // UPDATE, and @DateCreated only in the INSERT.
                    SqlHelper.AddWithValue(cmd, "@TaskID", _taskId);
                    SqlHelper.AddWithValue(cmd, "@DateCreated", today);
                    SqlHelper.AddWithValue(cmd, "@CreatedBy", DbLogon.Username);
                    SqlHelper.AddWithValue(cmd, "@DateEdited", today);
                    SqlHelper.AddWithValue(cmd, "@EditedBy", DbLogon.Username);
                    // Enums are written as their byte values, the counterpart of the ConvertType
                    // reads in the reader constructor.
                    SqlHelper.AddWithValue(cmd, "@ViewingRights", (byte)_viewingRights);
                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (byte)_relatedTable);
                    SqlHelper.AddWithValue(cmd, "@RelatedTableID", _relatedTableId);
                    // Active is negated on write to match the inverted stored Status, so Active
                    // true is stored as false.
                    SqlHelper.AddWithValue(cmd, "@Status", !_status);
                    SqlHelper.AddWithValue(cmd, "@Task", _task);
                    SqlHelper.AddWithValue(cmd, "@Details", _details);
                    // Dates go in here as Date objects, while the query methods pass their date
                    // bounds as ToString() text.
                    SqlHelper.AddWithValue(cmd, "@StartDate", _startDate);
                    SqlHelper.AddWithValue(cmd, "@DueDate", _dueDate);
                    SqlHelper.AddWithValue(cmd, "@AssignedTo", _assignedTo);
                    SqlHelper.AddWithValue(cmd, "@Recurring", _recurring);
                    SqlHelper.AddWithValue(cmd, "@Completed", (byte)_completed);
                    SqlHelper.AddWithValue(cmd, "@Priority", (byte)_priority);
                    SqlHelper.AddWithValue(cmd, "@Type", _type);
                    SqlHelper.AddWithValue(cmd, "@Reminder", _reminder);
                    SqlHelper.AddWithValue(cmd, "@ReminderDate", _reminderDate);
                    SqlHelper.AddWithValue(cmd, "@ReminderTime", _reminderTime);
                    SqlHelper.AddWithValue(cmd, "@OutlookID", _outlookId);
                    SqlHelper.AddWithValue(cmd, "@TimeCreated", timeNow);
                    SqlHelper.AddWithValue(cmd, "@TimeEdited", timeNow);
                    SqlHelper.AddWithValue(cmd, "@AssignedToStatus", (byte)_assignedToStatus);
                    SqlHelper.AddWithValue(cmd, "@TaskType", _taskType);

                    if (_taskId <= 0)
                    {
                        // The new identity is stored on this instance before the reread. If Get
                        // then fails and Save returns null, a second Save on this instance takes
                        // the UPDATE branch.
                        _taskId = SqlHelper.ExecuteInsertWithIdentity(cmd);

                        if (_taskId > 0)
                        {
                            task = Get(_taskId, ExtendedDataFlags);
                        }
                    }
                    else
                    {
                        // A false result skips the reread, and Save returns null.
                        if (SqlHelper.ExecuteUpdate(cmd))
                        {
                            task = Get(_taskId, ExtendedDataFlags);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including one thrown by Get during the reread, ends as a null
                // result rather than an exception.
                task = null;
            }

            return task;
        }

        /// <summary>
        /// Returns the title text, which is empty for a new task.
        /// </summary>
        public override string ToString()
        {
            return _task;
        }

        /// <summary>
        /// Equality uses only the ID, so two unsaved tasks with ID 0 are equal. A task's hash also
        /// changes when Save assigns its ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Task && ((Task)obj).SeqNum == _taskId;
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, keeping the two consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return _taskId.GetHashCode();
        }

        /// <summary>
        /// Returns null when no row has this ID; a failed query throws.
        /// </summary>
        public static Task Get(int taskId, List<ExtendedDataFlags> extendedDataFlags = null)
        {
            Task task = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Appends the ID condition to BASE_QUERY, which already ends with a space.
                    cmd.CommandText = BASE_QUERY + " WHERE [TaskID]=@TaskID";

                    SqlHelper.AddWithValue(cmd, "@TaskID", taskId);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (rs.Read())
                        {
                            task = new Task(rs, extendedDataFlags);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged, so callers see database errors. Save catches them and turns
                // them into a null result.
                throw;
            }

            return task;
        }

        /// <summary>
        /// Returns only tasks linked to the customer table with this ID; a null dateFrom or dateTo
        /// leaves that end of the range open, and errors are thrown.
        /// </summary>
        public static List<Task> GetForCustomer(int customerSeqNum, Date dateFrom, Date dateTo, List<ExtendedDataFlags> extendedDataFlags)
        {
            List<Task> tasks = new List<Task>();

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Both conditions are required, because RelatedTableID alone could match rows
                    // linked to other tables.
                    cmd.CommandText = BASE_QUERY + " WHERE [RelatedTable]=@RelatedTable AND [RelatedTableID]=@Id";

                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (byte)SourceDestinationTable.Customer);
                    SqlHelper.AddWithValue(cmd, "@Id", customerSeqNum);

                    if (dateFrom != null)
                    {
                        // The bound is inclusive and compares StartDate, a text column read with
                        // GetString, against dateFrom.ToString(). The filter therefore follows the
                        // ordering of the stored text format.
                        cmd.CommandText += " AND [StartDate]>=@DateFrom ";

                        SqlHelper.AddWithValue(cmd, "@DateFrom", dateFrom.ToString());
                    }

                    if (dateTo != null)
                    {
                        cmd.CommandText += " AND [StartDate]<=@DateTo ";

                        SqlHelper.AddWithValue(cmd, "@DateTo", dateTo.ToString());
                    }

                    // Appended last so it follows whichever date filters were added.
                    cmd.CommandText += " ORDER BY [StartDate] ASC";

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a task with the same flags, so remark loading
                            // applies to every task in the list.
                            tasks.Add(new Task(rs, extendedDataFlags));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return tasks;
        }

        /// <summary>
        /// Filters tasks by any combination of assignee, assignee status, completion state and a
        /// StartDate range, each read from queryParameters with a sentinel that means no filter.
        /// The sentinels are null or whitespace for AssignedTo, Unknown for the two enums, and null
        /// for the dates. With no parameters set, it returns every task ordered by StartDate.
        /// </summary>
        public static List<Task> Query(QueryParameters queryParameters, List<ExtendedDataFlags> extendedDataFlags)
        {
            List<Task> tasks = new List<Task>();

            try
            {
                string assignedTo = queryParameters.GetParameter(ParameterNames.ASSIGNED_TO, null as string);
                Status assignedToStatus = queryParameters.GetParameter(ParameterNames.ASSIGNED_TO_STATUS, Status.Unknown);
                Completed completed = queryParameters.GetParameter(ParameterNames.COMPLETED, Completed.Unknown);
                Date dateFrom = queryParameters.GetParameter(ParameterNames.DATE_FROM, null as Date);
                Date dateTo = queryParameters.GetParameter(ParameterNames.DATE_TO, null as Date);

                using (var cmd = DbLogon.SqlCommand)
                {
                    // WHERE 1=1 is always true and lets each optional filter be appended with a
                    // leading AND.
                    cmd.CommandText = BASE_QUERY + " WHERE 1=1 ";

                    // A null, empty or whitespace-only assignee adds no condition.
                    if (!string.IsNullOrWhiteSpace(assignedTo))
                    {
                        cmd.CommandText += " AND [AssignedTo]=@AssignedTo ";

                        SqlHelper.AddWithValue(cmd, "@AssignedTo", assignedTo);
                    }

                    if (assignedToStatus != Status.Unknown)
                    {
                        cmd.CommandText += " AND [AssignedToStatus]=@AssignedToStatus ";

                        SqlHelper.AddWithValue(cmd, "@AssignedToStatus", (byte)assignedToStatus);
                    }

                    // Unknown is the sentinel for no completion filter, so rows cannot be narrowed
                    // to the Unknown state itself.
                    if (completed != Completed.Unknown)
                    {
                        cmd.CommandText += " AND [Completed]=@Completed ";

                        SqlHelper.AddWithValue(cmd, "@Completed", (byte)completed);
                    }

                    if (dateFrom != null)
                    {
                        cmd.CommandText += " AND [StartDate]>=@DateFrom ";

                        SqlHelper.AddWithValue(cmd, "@DateFrom", dateFrom.ToString());
                    }

                    if (dateTo != null)
                    {
                        cmd.CommandText += " AND [StartDate]<=@DateTo ";

                        SqlHelper.AddWithValue(cmd, "@DateTo", dateTo.ToString());
                    }

                    // Appended after all filters so the ORDER BY stays last in the statement.
                    cmd.CommandText += " ORDER BY [StartDate] ASC";

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            tasks.Add(new Task(rs, extendedDataFlags));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Errors reach the caller here, unlike TaskType.List, which hides them.
                throw;
            }

            return tasks;
        }
    }

    /// <summary>
    /// One entry from CMTSKTYP, read-only after construction. The only path shown that builds
    /// instances from the database is List.
    /// </summary>
    [JsonObject]
    public class TaskType
    {
        private int _seqNum;
        private bool _active;
        private string _value;

        [JsonConstructor]
        private TaskType()
        {
            _seqNum = 0;
            _active = false;
            _value = "";
        }

        private TaskType(SqlDataReader rs) : this()
        {
            _seqNum = rs.GetInt32(0);
            // A Status bit of false means active, matching the [Status]=0 filter in List.
            _active = !rs.GetBoolean(1);
            _value = rs.GetString(2);
        }

        [JsonProperty]
        public int SeqNum => _seqNum;
        [JsonProperty]
        public bool Active => _active;
        [JsonProperty]
        public string Value => _value;

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            // Equality uses only SeqNum, as it does for Task.
            return obj != null && obj is TaskType && ((TaskType)obj).SeqNum == _seqNum;
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        /// <summary>
        /// Returns all task types, or only those whose Status is 0 when activeOnly is set, sorted
        /// by name. Any error yields an empty list rather than an exception, so an empty result can
        /// mean either no rows or a failure.
        /// </summary>
        public static List<TaskType> List(bool activeOnly)
        {
            List<TaskType> types = new List<TaskType>();

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [TypeID],[Status],[TaskType] FROM [dbo].[CMTSKTYP] WITH(NOLOCK)";

                    if (activeOnly)
                    {
                        // The WHERE clause must come before the ORDER BY, which is appended next.
                        cmd.CommandText += " WHERE [Status]=0 ";
                    }

                    cmd.CommandText += " ORDER BY [TaskType] ASC";

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            types.Add(new TaskType(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                types = new List<TaskType>();
            }

            return types;
        }
    }
}

#pragma warning restore CS1591
