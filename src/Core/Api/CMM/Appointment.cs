/*
 * Maps rows of the CMAPPTS table to Appointment objects that serialize to JSON, and writes them
 * back. The reader constructor fills every field by column position from BASE_QUERY, and loads
 * remarks for the row when the Remarks extended-data flag is set. Get, GetForCustomer and Query
 * all run BASE_QUERY with their own filters and build results through that constructor. Save picks
 * insert or update from the current id, then reloads the row through Get with the same flags, so
 * callers receive a fresh instance rather than the one they edited. The database Status column is
 * inverted on both read and write to give Active.
 */
using Newtonsoft.Json;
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

namespace Zenlavo.Core.Api.CMM {
    /// <summary>
    /// CMM Appointment Model
    /// </summary>
    [JsonObject]
    public class Appointment : ExtendedData {

        #region SecureQuery

        /// <summary>
        /// The column order here must match the ordinals read in the reader constructor, so adding
        /// or moving a column means renumbering every GetXxx call there. The NOLOCK hint reads
        /// without taking shared locks, so rows being changed by other transactions can be
        /// returned. Callers append their own WHERE and ORDER BY, which is why the string ends with
        /// a space.
        /// </summary>
        private static string BASE_QUERY = "SELECT [ApptID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[AssignedTo],[Appt],[Details],[Location],[ApptDate],[StartTime],[EndTime],[Recurring],[Completed],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[ApptType],[TimeCreated],[TimeEdited],[AssignedToStatus],[Priority] FROM [dbo].[CMAPPTS] WITH(NOLOCK) ";

        #endregion // SecureQuery

        #region Protected Members

        private int _apptId;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private ViewingRights _viewingRights;
        private SourceDestinationTable _relatedTable;
        private int _relatedTableId;
        /// <summary>
        /// Holds the Active value, true meaning active; it is the logical opposite of what the
        /// Status column stores.
        /// </summary>
        private bool _status; // 0=active 1=inactive database flag!!!
        private string _assignedTo;
        private string _appt;
        private string _details;
        private string _location;
        private Date _apptDate;
        private Time _startTime;
        private Time _endTime;
        private bool _recurring;
        private Completed _completed;
        private bool _reminder;
        private Date _reminderDate;
        private Time _reminderTime;
        private string _outlookId;
        private string _apptType;
        private Time _timeCreated;
        private Time _timeEdited;
        private Status _assignedToStatus;
        private Priority _priority;
        /// <summary>
        /// Stays an empty list unless the reader constructor loads remarks; no setter exists, so
        /// only that constructor replaces it.
        /// </summary>
        private List<Remark> _remarks;
        
        #endregion // Protected Members

        #region Constructor(s)

        /// <summary>
        /// Sets the defaults used both by JSON deserialization and, through this(), as the starting
        /// point for the reader constructor, so any column not read there keeps these values.
        /// </summary>
        [JsonConstructor]
        private Appointment() {
            _apptId = 0;
            _dateCreated = null;
            _createdBy = "";
            _dateEdited = null;
            _editedBy = "";
            _viewingRights = ViewingRights.Private;
            _relatedTable = SourceDestinationTable.Unknown;
            _relatedTableId = 0;
            _status = false;
            _assignedTo = "";
            _appt = "";
            _details = "";
            _location = "";
            _apptDate = null;
            _startTime = null;
            _endTime = null;
            _recurring = false;
            _completed = Completed.Tentative;
            _reminder = false;
            _reminderDate = null;
            _reminderTime = null;
            _outlookId = "";
            _apptType = "";
            _timeCreated = null;
            _timeEdited = null;
            _assignedToStatus = Status.Accepted;
            _priority = Priority.Normal;
            _remarks = new List<Remark>();
        }

        /// <summary>
        /// Builds one appointment from the current row of BASE_QUERY. The extended-data flags are
        /// set first because the Remarks check at the end reads them. Every GetString and GetByte
        /// call here throws on a database NULL, and the loading methods pass that exception on.
        /// </summary>
        private Appointment(SqlDataReader rs, List<ExtendedDataFlags> extendedDataFlags) : this() {

            // Must come before the Remarks check below, because HasExtendedDataFlag reads this
            // list.
            ExtendedDataFlags = extendedDataFlags;

            _apptId = rs.GetInt32(0);
            _dateCreated = Date.DateFromString(rs.GetString(1)); // [DateCreated]
            _createdBy = rs.GetString(2);
            _dateEdited = Date.DateFromString(rs.GetString(3)); // [DateEdited]
            _editedBy = rs.GetString(4);
            // Each enum conversion is given the same value the parameterless constructor uses as
            // its default.
            _viewingRights = rs.GetByte(5).ConvertType<ViewingRights>(ViewingRights.Private); // [ViewingRights]
            _relatedTable = rs.GetByte(6).ConvertType<SourceDestinationTable>(SourceDestinationTable.Unknown); // [RelatedTable]
            _relatedTableId = rs.GetInt32(7);
            // Following the field's 0=active convention, a stored 0 ends up as Active true and any
            // other stored value as false.
            _status = !rs.GetByte(8).ConvertType<bool>(true); // [Status] ---> Note the inverse flag
            _assignedTo = rs.GetString(9); // [AssignedTo]
            _appt = rs.GetString(10); // [Appt]
            _details = rs.GetString(11);
            _location = rs.GetString(12);
            _apptDate = Date.DateFromString(rs.GetString(13)); // [ApptDate]
            _startTime = Time.TimeOrNullFromDatabase(rs.GetString(14)); // [StartTime]
            _endTime = Time.TimeOrNullFromDatabase(rs.GetString(15)); // [EndTime]
            _recurring = rs.GetByte(16).ConvertType<bool>(); // [Recurring]
            _completed = rs.GetByte(17).ConvertType<Completed>(Completed.Tentative); // [Completed]
            _reminder = rs.GetByte(18).ConvertType<bool>(); // [Reminder]
            _reminderDate = Date.DateFromString(rs.GetString(19)); // [ReminderDate]
            _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(20)); // [ReminderTime]
            _outlookId = rs.GetString(21); // [OutlookID]
            _apptType = rs.GetString(22); // [ApptType]
            _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(23)); // [TimeCreated]
            _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(24)); // [TimeEdited]
            _assignedToStatus = rs.GetByte(25).ConvertType<Status>(Status.Accepted); // [AssignedToStatus]
            _priority = rs.GetByte(26).ConvertType<Priority>(Priority.Normal); // [Priority]

            // Remarks
            if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks)) {
                // Remarks are looked up by the CMMAppointments table code together with this row's
                // id, one extra query per loaded appointment.
                _remarks = Remark.GetRemarks(SourceDestinationTable.CMMAppointments, _apptId);
            }
        }

        #endregion //  Constructor(s)

        #region Public Properties
        
        /// <summary>
        /// SeqNum and the created/edited stamps have private setters; Save never reads them and
        /// writes its own stamps from the clock instead.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get { return _apptId; } private set { _apptId = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get { return _dateCreated; } private set { _dateCreated = value; } }
        [JsonProperty]
        public string CreatedBy { get { return _createdBy; } set { _createdBy = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get { return _dateEdited; } private set { _dateEdited = value; } }
        [JsonProperty]
        public string EditedBy { get { return _editedBy; } set { _editedBy = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Private)]
        public ViewingRights ViewingRights { get { return _viewingRights; } set { _viewingRights = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get { return _relatedTable; } set { _relatedTable = value; } }
        [JsonProperty]
        public int RelatedTableId { get { return _relatedTableId; } set { _relatedTableId = value; } }
        /// <summary>
        /// Active is the already-inverted value; JSON clients see true for an active appointment,
        /// never the raw database flag.
        /// </summary>
        [JsonProperty]
        public bool Active { get { return _status; } set { _status = value; } }
        [JsonProperty]
        public string AssignedTo { get { return _assignedTo; } set { _assignedTo = value; } }
        /// <summary>
        /// Title exposes the [Appt] column.
        /// </summary>
        [JsonProperty]
        public string Title { get { return _appt; } set { _appt = value; } }
        [JsonProperty]
        public string Details { get { return _details; } set { _details = value; } }
        [JsonProperty]
        public string Location { get { return _location; } set { _location = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AppointmentDate { get { return _apptDate; } set { _apptDate = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StartTime { get { return _startTime; } set { _startTime = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EndTime { get { return _endTime; } set { _endTime = value; } }
        [JsonProperty]
        public bool Recurring { get { return _recurring; } set { _recurring = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), Completed.Tentative)]
        public Completed Completed { get { return _completed; } set { _completed = value; } }
        [JsonProperty]
        public bool Reminder { get { return _reminder; } set { _reminder = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate { get { return _reminderDate; } set { _reminderDate = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime { get { return _reminderTime; } set { _reminderTime = value; } }
        [JsonProperty]
        public string OutlookId { get { return _outlookId; } set { _outlookId = value; } }
        [JsonProperty]
        public string AppointmentType { get { return _apptType; } set { _apptType = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get { return _timeCreated; } private set { _timeCreated = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get { return _timeEdited; } private set { _timeEdited = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), Status.Accepted)]
        public Status AssignedToStatus { get { return _assignedToStatus; } set { _assignedToStatus = value; } }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), Priority.Normal)]
        public Priority Priority { get { return _priority; } set { _priority = value; } }

        /// <summary>
        /// Remarks is the only extended-data flag this model accepts.
        /// </summary>
        protected override List<ExtendedDataFlags> AllowedFlags {
            get { return new List<ExtendedDataFlags>() { Zenlavo.Core.Api.ExtendedDataFlags.Remarks }; }
        }

        [JsonProperty]
        public List<Remark> Remarks {
            get { return _remarks; }
        }

        /// <summary>
        /// Newtonsoft.Json calls ShouldSerialize{Property} by convention, so Remarks is left out of
        /// the JSON whenever the Remarks flag was not requested.
        /// </summary>
        public bool ShouldSerializeRemarks() {
            return HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks);
        }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Save or update and return the appointment
        /// </summary>
        /// <returns>Appointment Object or null</returns>
        public Appointment Save() {
            // Stays null when the write affects nothing, when the insert returns no positive id,
            // or when any exception occurs, because the catch below turns every failure into null.
            Appointment ret = null;
            try {
                // A single DateTime.Now feeds both the date and the time stamps so they agree; two
                // separate reads could straddle midnight and pair one day's date with the next
                // day's time.
                DateTime now = DateTime.Now;
                Date today = new Date(now);
                Time timeNow = new Time(now);
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // An id of 0 or less marks an appointment that has not been saved yet.
                    if (_apptId <= 0) {
                        // The insert leaves out ApptID, which comes from the identity column.
                        cmd.CommandText = "INSERT INTO [dbo].[CMAPPTS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[AssignedTo],[Appt],[Details],[Location],[ApptDate],[StartTime],[EndTime],[Recurring],[Completed],[Reminder],[ReminderDate],[ReminderTime],[OutlookID],[ApptType],[TimeCreated],[TimeEdited],[AssignedToStatus],[Priority]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@AssignedTo,@Appt,@Details,@Location,@ApptDate,@StartTime,@EndTime,@Recurring,@Completed,@Reminder,@ReminderDate,@ReminderTime,@OutlookID,@ApptType,@TimeCreated,@TimeEdited,@AssignedToStatus,@Priority)";
                    } else {
                        // The update leaves out DateCreated, CreatedBy and TimeCreated, so those
                        // creation stamps are written only once, at insert.
                        cmd.CommandText = "UPDATE [dbo].[CMAPPTS] SET [DateEdited]=@DateEdited,[EditedBy]=@EditedBy,[ViewingRights]=@ViewingRights,[RelatedTable]=@RelatedTable,[RelatedTableID]=@RelatedTableID,[Status]=@Status,[AssignedTo]=@AssignedTo,[Appt]=@Appt,[Details]=@Details,[Location]=@Location,[ApptDate]=@ApptDate,[StartTime]=@StartTime,[EndTime]=@EndTime,[Recurring]=@Recurring,[Completed]=@Completed,[Reminder]=@Reminder,[ReminderDate]=@ReminderDate,[ReminderTime]=@ReminderTime,[OutlookID]=@OutlookID,[ApptType]=@ApptType,[TimeEdited]=@TimeEdited,[AssignedToStatus]=@AssignedToStatus,[Priority]=@Priority WHERE [ApptID]=@ApptID";
                    }
                    // Both statements get the full parameter set; each statement uses only the
                    // parameters it names.
                    SqlHelper.AddWithValue(cmd, "@ApptID", _apptId);
                    SqlHelper.AddWithValue(cmd, "@DateCreated", today);
                    SqlHelper.AddWithValue(cmd, "@CreatedBy", DbLogon.Username);
                    SqlHelper.AddWithValue(cmd, "@DateEdited", today);
                    SqlHelper.AddWithValue(cmd, "@EditedBy", DbLogon.Username);
                    SqlHelper.AddWithValue(cmd, "@ViewingRights", (byte)_viewingRights);
                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (byte)_relatedTable);
                    SqlHelper.AddWithValue(cmd, "@RelatedTableID", _relatedTableId);
                    // Writes the inverse of Active, so Active true is stored as false, the 0 that
                    // marks an active row.
                    SqlHelper.AddWithValue(cmd, "@Status", !_status); // 0=active 1=inactive database flag!!!
                    SqlHelper.AddWithValue(cmd, "@AssignedTo", _assignedTo);
                    SqlHelper.AddWithValue(cmd, "@Appt", _appt);
                    SqlHelper.AddWithValue(cmd, "@Details", _details);
                    SqlHelper.AddWithValue(cmd, "@Location", _location);
                    SqlHelper.AddWithValue(cmd, "@ApptDate", _apptDate);
                    SqlHelper.AddWithValue(cmd, "@StartTime", _startTime);
                    SqlHelper.AddWithValue(cmd, "@EndTime", _endTime);
                    SqlHelper.AddWithValue(cmd, "@Recurring", _recurring);
                    SqlHelper.AddWithValue(cmd, "@Completed", (byte)_completed);
                    SqlHelper.AddWithValue(cmd, "@Reminder", _reminder);
                    SqlHelper.AddWithValue(cmd, "@ReminderDate", _reminderDate);
                    SqlHelper.AddWithValue(cmd, "@ReminderTime", _reminderTime);
                    SqlHelper.AddWithValue(cmd, "@OutlookID", _outlookId);
                    SqlHelper.AddWithValue(cmd, "@ApptType", _apptType);
                    SqlHelper.AddWithValue(cmd, "@TimeCreated", timeNow);
                    SqlHelper.AddWithValue(cmd, "@TimeEdited", timeNow);
                    SqlHelper.AddWithValue(cmd, "@AssignedToStatus", (byte)_assignedToStatus);
                    SqlHelper.AddWithValue(cmd, "@Priority", (byte)_priority);
                    // This is checked again because the same id test decides how the command runs
                    // and how its result is read.
                    if (_apptId <= 0) {
                        // Insert new appointment.
                        _apptId = SqlHelper.ExecuteInsertWithIdentity(cmd);
                        // _apptId has already been overwritten with the returned identity at this
                        // point, so a non-positive result leaves this object with that value.
                        if (_apptId > 0) {
                            // Reloads with the caller's flags so the returned copy carries the
                            // stamps the database now holds; this instance's own stamp fields are
                            // not updated.
                            ret = Appointment.Get(_apptId, ExtendedDataFlags);
                        }
                    } else {
                        // Update existing appointment.
                        if (SqlHelper.ExecuteUpdate(cmd)) {
                            ret = Appointment.Get(_apptId, ExtendedDataFlags);
                        }
                    }
                }
                
            } catch (Exception) {
                // Failures are not rethrown, so callers must treat a null result as a failed save.
                ret = null;
            }
            return ret;
        }
        
        public override string ToString() {
            return _appt;
        }
        
        public override bool Equals(object obj) {
            // Equality uses only the id, so two unsaved appointments, both with id 0, compare
            // equal.
            return (obj != null) && (obj is Appointment) && ((Appointment)obj).SeqNum == _apptId;
        }

        public override int GetHashCode() {
            // Hashes the same id that Equals compares, which keeps the two consistent for use in
            // dictionaries and sets.
            return _apptId.GetHashCode();
        }
        
        #endregion // Public Methods

        #region Public Static Methods

        /// <summary>
        /// Get an appointment by SeqNum or return null
        /// </summary>
        /// <param name="appointmentId">int</param>
        /// <param name="extendedDataFlags">optional list of ExtendedDataFlags</param>
        /// <returns></returns>
        public static Appointment Get(int appointmentId, List<ExtendedDataFlags> extendedDataFlags = null) {
            // Stays null when no row has that id; database and conversion errors propagate to the
            // caller.
            Appointment ret = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + " WHERE [ApptID]=@ApptID";
                    SqlHelper.AddWithValue(cmd, "@ApptID", appointmentId);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            // At most one row is read, because ApptID is the key filtered on.
                            ret = new Appointment(rs, extendedDataFlags);
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Get a list of appointments for the ONE source_table,source_id
        /// NOTE: dates are optional... not specified and it will return ALL associated appointments
        /// </summary>
        /// <param name="customerSeqNum">int</param>
        /// <param name="dateFrom">optional Date</param>
        /// <param name="dateTo">optional Date</param>
        /// <param name="extendedDataFlags">List of ExtendedDataFlags</param>
        /// <returns>List of Appointment Objects, empty for none!</returns>
        public static List<Appointment> GetForCustomer(int customerSeqNum, Date dateFrom, Date dateTo, List<ExtendedDataFlags> extendedDataFlags) {
            // Always returned, empty when nothing matches; exceptions propagate to the caller.
            List<Appointment> ret = new List<Appointment>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Only appointments linked to a customer are matched, since the related-table
                    // code is fixed to Customer.
                    cmd.CommandText = BASE_QUERY + " WHERE [RelatedTable]=@RelatedTable AND [RelatedTableID]=@Id";
                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (byte)SourceDestinationTable.Customer);
                    SqlHelper.AddWithValue(cmd, "@Id", customerSeqNum);
                    // optional dates
                    if (dateFrom != null) {
                        // The dates are sent as Date.ToString text and compared with [ApptDate],
                        // which the constructor reads as a string column. Passing both gives an
                        // inclusive range; passing neither returns every appointment for the
                        // customer.
                        cmd.CommandText += " AND [ApptDate]>=@DateFrom ";
                        SqlHelper.AddWithValue(cmd, "@DateFrom", dateFrom.ToString());
                    }
                    if (dateTo != null) {
                        cmd.CommandText += " AND [ApptDate]<=@DateTo ";
                        SqlHelper.AddWithValue(cmd, "@DateTo", dateTo.ToString());
                    }
                    // Applied after the optional date filters, so results always come back in
                    // ascending appointment-date order.
                    cmd.CommandText += " ORDER BY [ApptDate] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new Appointment(rs, extendedDataFlags));
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Query appointments with the following parameters (optional): AssignedTo, AssignedToStatus, Completed, DateFrom, DateTo 
        /// Returns an empty List of Appointments if nothing found.
        /// </summary>
        /// <param name="queryParameters">QueryParameters</param>
        /// <param name="extendedDataFlags">List of ExtendedDataFlags</param>
        /// <returns>List of Appointment Objects</returns>
        public static List<Appointment> Query(QueryParameters queryParameters, List<ExtendedDataFlags> extendedDataFlags) {
            // Always returned, empty when nothing matches; exceptions propagate to the caller.
            List<Appointment> ret = new List<Appointment>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Optional parameters
                    string assignedTo = queryParameters.GetParameter(ParameterNames.ASSIGNED_TO, (string)null);
                    // Unknown is the default for both enum filters and serves as the "do not
                    // filter" value, so a request cannot filter on Unknown itself.
                    Zenlavo.Core.Api.CMM.Status assignedToStatus = queryParameters.GetParameter(ParameterNames.ASSIGNED_TO_STATUS, Zenlavo.Core.Api.CMM.Status.Unknown);
                    Zenlavo.Core.Api.CMM.Completed completed = queryParameters.GetParameter(ParameterNames.COMPLETED, Zenlavo.Core.Api.CMM.Completed.Unknown);
                    Date dateFrom = queryParameters.GetParameter(ParameterNames.DATE_FROM, (Date)null);
                    Date dateTo = queryParameters.GetParameter(ParameterNames.DATE_TO, (Date)null);
                    // Final query
                    cmd.CommandText = BASE_QUERY + " WHERE 1=1 ";
                    // A blank or whitespace-only name is treated the same as no name at all.
                    if (!string.IsNullOrWhiteSpace(assignedTo)) {
                        cmd.CommandText += " AND [AssignedTo]=@AssignedTo ";
                        SqlHelper.AddWithValue(cmd, "@AssignedTo", assignedTo);
                    }
                    if (assignedToStatus != Zenlavo.Core.Api.CMM.Status.Unknown) { // Status combined with the following: AssignedTo
                        cmd.CommandText += " AND [AssignedToStatus]=@AssignedToStatus ";
                        SqlHelper.AddWithValue(cmd, "@AssignedToStatus", (byte)assignedToStatus);
                    }
                    if (completed != Zenlavo.Core.Api.CMM.Completed.Unknown) { // Completed combined with the following: AssignedTo, AssignedToStatus
                        cmd.CommandText += " AND [Completed]=@Completed ";
                        SqlHelper.AddWithValue(cmd, "@Completed", (byte)completed);
                    }
                    if (dateFrom != null) {
                        cmd.CommandText += " AND [ApptDate]>=@DateFrom ";
                        // The date bounds work the same way as in GetForCustomer: inclusive, sent
                        // as Date.ToString text.
                        SqlHelper.AddWithValue(cmd, "@DateFrom", dateFrom.ToString());
                    }
                    if (dateTo != null) {
                        cmd.CommandText += " AND [ApptDate]<=@DateTo ";
                        SqlHelper.AddWithValue(cmd, "@DateTo", dateTo.ToString());
                    }
                    cmd.CommandText += " ORDER BY [ApptDate] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new Appointment(rs, extendedDataFlags));
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
            return ret;
        }

        #endregion // Public Static Methods
    }
}
