/*
 * Loads one scheduling job row from XJOBHDR, joined with its status text and time-slot labels,
 * into an object that Json.NET can serialize, and writes part of it back. Get runs the query and
 * passes the open reader to the private row constructor, which reads columns by position and then
 * loads the job's note, lines and alerts through their own calls. Save updates a fixed set of
 * header columns, then saves the note, the alerts and the lines in that order, skipping the lines
 * if anything before them failed. Create checks that the order exists and may be scheduled,
 * inserts a header row of mostly default values, and adds one detail row per order line for each
 * scheduled day, using the product-code map from GetMaterials. It then returns the job reloaded
 * through Get. Exceptions are caught and become false, null, an empty map or an error response
 * rather than being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Flags = Zenlavo.Model.Flags;
using Common = Zenlavo.Model.Common;

namespace Zenlavo.Core.Api.SchedulePro
{
    /// <summary>
    /// Every public property carries JsonProperty. Date, Time and YesNo properties are routed
    /// through the project's own converters, so their JSON form is set by those converters and not
    /// by Json.NET's defaults.
    /// </summary>
    [JsonObject]
    public class XJob
    {
        #region Members
        /// <summary>
        /// The JobID key. Save's WHERE clause, Equals, GetHashCode, ToString and the note and line
        /// lookups all use it. It stays 0 until a row is read or JSON supplies it.
        /// </summary>
        private int                         _id;
        /// <summary>
        /// Date and Time fields hold null for "no value". Save writes null as an empty string
        /// because these columns are stored as text.
        /// </summary>
        private Date                        _dateEntered;
        private string                      _depotName;
        private string                      _reference;
        private string                      _invoiceNumber;
        private string                      _salesperson;
        private string                      _customerName;
        private string                      _jobName;
        private string                      _jobCity;
        private string                      _crewName;
        private Date                        _scheduledStartDate;
        private Date                        _scheduledCompleteDate;
        private string                      _track1Description;
        private string                      _track2Description;
        private Date                        _actualStartDate;
        private Date                        _actualCompleteDate;
        /// <summary>
        /// Boolean flags come from byte columns and are converted in the row constructor. Create
        /// writes them as byte 0.
        /// </summary>
        private Boolean                     _noCrew;
        private Boolean                     _noOrder;
        /// <summary>
        /// Raw status id. Get joins it to XSTATUS.StatusID to fill _jobCompletedStatus, and Save
        /// writes only this id back.
        /// </summary>
        private byte                        _jobCompleted;
        /// <summary>
        /// Status text from the join. It is empty when no XSTATUS row matches, because of the
        /// COALESCE in Get. Save never writes it.
        /// </summary>
        private string                      _jobCompletedStatus;
        private string                      _jobNumber;
        private string                      _scheduledBy;
        private string                      _editBy;
        private string                      _editReason;
        private Date                        _editDate;
        private string                      _followUpEmployee;
        private string                      _followUpDescription;
        private string                      _warehousePrep;
        /// <summary>
        /// Slot label joined from XTIME through SchTimeID. It is read-only in practice, because
        /// Save does not write SchTimeID.
        /// </summary>
        private string                      _scheduledTime;
        /// <summary>
        /// Slot label joined from XTIME through ActTimeID. It is filled by the row constructor
        /// only.
        /// </summary>
        private string                      _actualTime;
        private string                      _jobState;
        private string                      _jobZip;
        private string                      _jobAddress;
        private string                      _telephone1;
        private string                      _telephone2;
        /// <summary>
        /// Read from byte columns through YesNoHelper.GetValue. Defaults to No in the parameterless
        /// constructor.
        /// </summary>
        private Flags.YesNo                 _userChoice1;
        private Flags.YesNo                 _userChoice2;
        private string                      _stop;
        private byte                        _printRFMSWO;
        /// <summary>
        /// Read with GetDouble, so the column must come back as a SQL float. Create inserts it as
        /// byte 1.
        /// </summary>
        private double                      _deductCapacity;
        private Flags.YesNo                 _occupied;
        private Boolean                     _handHeld;
        private string                      _reschedule;
        private string                      _secondaryCrew;
        /// <summary>
        /// Parsed from trimmed text columns through Time.TimeOrNullFromDatabase. Null means no
        /// time.
        /// </summary>
        private Time                        _timeEntered;
        private Time                        _editTime;
        private string                      _jobAddress2;
        private Boolean                     _allDayJob;
        private Boolean                     _skipSat;
        private Boolean                     _skipSun;
        private Boolean                     _skipDayOff;
        private Boolean                     _skipZeroCap;
        private int                         _mp2Id;
        private Boolean                     _cancelled;
        private int                         _store;
        private String                      _phase;
        private String                      _tract;
        private String                      _block;
        private String                      _lot;
        private Date                        _preWalkDate;
        private Boolean                     _ipmIsDeclined;

        /// <summary>
        /// Note text loaded through CommentsBuffer. Save hands it to LegacyAddScheduleProNote only
        /// when it is non-empty.
        /// </summary>
        private string _note;

        /// <summary>
        /// Loaded by invoice number through XBCOE.List. Save calls Save on each entry.
        /// </summary>
        private List<XBCOE> _alerts;
        /// <summary>
        /// Loaded by job id and invoice number through XJobLine.Get. Save calls Save on each entry,
        /// but only after the header, note and alerts all succeed.
        /// </summary>
        private List<XJobLine> _lines;
        #endregion Members

        #region Constructors

        /// <summary>
        /// Json.NET builds instances through this private constructor, and the row constructor
        /// chains to it. Every string starts empty and every flag starts false or No, while dates
        /// and times start null. Properties missing from incoming JSON therefore keep these
        /// defaults.
        /// </summary>
        [JsonConstructor]
        private XJob()
        {
            _id                                 = 0;
            // Null dates are accepted everywhere in this class. Save maps them to "" when writing.
            _dateEntered                        = null;
            _depotName                          = "";
            _reference                          = "";
            _invoiceNumber                      = "";
            _salesperson                        = "";
            _customerName                       = "";
            _jobName                            = "";
            _jobCity                            = "";
            _crewName                           = "";
            _scheduledStartDate                 = null;
            _scheduledCompleteDate              = null;
            _track1Description                  = "";
            _track2Description                  = "";
            _actualStartDate                    = null;
            _actualCompleteDate                 = null;
            _noCrew                             = false;
            _noOrder                            = false;
            _jobCompleted                       = 0;
            _jobCompletedStatus                 = "";
            _jobNumber                          = "";
            _scheduledBy                        = "";
            _editBy                             = "";
            _editReason                         = "";
            _editDate                           = null;
            _followUpEmployee                   = "";
            _followUpDescription                = "";
            _warehousePrep                      = "";
            _scheduledTime                      = "";
            _actualTime                         = "";
            _jobState                           = "";
            _jobZip                             = "";
            _jobAddress                         = "";
            _telephone1                         = "";
            _telephone2                         = "";
            _userChoice1                        = Flags.YesNo.No;
            _userChoice2                        = Flags.YesNo.No;
            _stop                               = "";
            _printRFMSWO                        = 0;
            _deductCapacity                     = 0.0;
            _occupied                           = Flags.YesNo.No;
            _handHeld                           = false;
            _reschedule                         = "";
            _secondaryCrew                      = "";
            _timeEntered                        = null;
            _editTime                           = null;
            _jobAddress2                        = "";
            _allDayJob                          = false;
            _skipSat                            = false;
            _skipSun                            = false;
            _skipDayOff                         = false;
            _skipZeroCap                        = false;
            _mp2Id                              = 0;
            _cancelled                          = false;
            _store                              = 0;
            _phase                              = "";
            _tract                              = "";
            _block                              = "";
            _lot                                = "";
            _preWalkDate                        = null;
            _ipmIsDeclined                        = false;

            _note                               = "";
            // The lists start empty rather than null, so Save's foreach loops can run on an object
            // that JSON created without these arrays.
            _alerts = new List<XBCOE>();
            _lines = new List<XJobLine>();
        }
        /// <summary>
        /// Builds a job from the current row of Get's reader after this() has set the defaults.
        /// Each column is read by ordinal, so the SELECT list in Get must keep exactly this order.
        /// GetString and the other typed getters throw on a database NULL. Get avoids this for the
        /// joined columns with COALESCE, and any throw here becomes a null result through Get's
        /// catch.
        /// </summary>
        private XJob(SqlDataReader rs) : this()
        {
            // Column 0 is JobID. The later loads of note, lines and alerts depend on it.
            _id                                 = rs.GetInt32(0);
            // Date columns are stored as text and parsed through Date.DateFromString.
            _dateEntered                        = Date.DateFromString(rs.GetString(1));
            // Text columns are trimmed, so trailing spaces stored in the table do not reach
            // callers or JSON.
            _depotName                          = rs.GetString(2).Trim();
            _reference                          = rs.GetString(3).Trim();
            _invoiceNumber                      = rs.GetString(4).Trim();
            _salesperson                        = rs.GetString(5).Trim();
            _customerName                       = rs.GetString(6).Trim();
            _jobName                            = rs.GetString(7).Trim();
            _jobCity                            = rs.GetString(8).Trim();
            _crewName                           = rs.GetString(9).Trim();
            _scheduledStartDate                 = Date.DateFromString(rs.GetString(10));
            _scheduledCompleteDate              = Date.DateFromString(rs.GetString(11));
            _track1Description                  = rs.GetString(12).Trim();
            _track2Description                  = rs.GetString(13).Trim();
            _actualStartDate                    = Date.DateFromString(rs.GetString(14));
            _actualCompleteDate                 = Date.DateFromString(rs.GetString(15));
            // Byte flag columns become bool through ConvertType, with false passed as the
            // fallback.
            _noCrew                             = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            _noOrder                            = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            // Kept as the raw byte. The same value drives the XSTATUS join that supplies column
            // 19.
            _jobCompleted                       = rs.GetByte(18);
            // Column 19 is the COALESCE'd status text, so it is never NULL here even when the
            // status id has no matching row.
            _jobCompletedStatus                 = rs.GetString(19).Trim();
            _jobNumber                          = rs.GetString(20).Trim();
            _scheduledBy                        = rs.GetString(21).Trim();
            _editBy                             = rs.GetString(22).Trim();
            _editReason                         = rs.GetString(23).Trim();
            _editDate                           = Date.DateFromString(rs.GetString(24));
            _followUpEmployee                   = rs.GetString(25).Trim();
            _followUpDescription                = rs.GetString(26).Trim();
            _warehousePrep                      = rs.GetString(27).Trim();
            // Columns 28 and 29 are COALESCE'd slot labels from the two XTIME joins. A missing
            // slot row gives "".
            _scheduledTime                      = rs.GetString(28).Trim();
            _actualTime                         = rs.GetString(29).Trim();
            _jobState                           = rs.GetString(30).Trim();
            _jobZip                             = rs.GetString(31).Trim();
            _jobAddress                         = rs.GetString(32).Trim();
            _telephone1                         = rs.GetString(33).Trim();
            _telephone2                         = rs.GetString(34).Trim();
            // Byte columns 35, 36 and 40 go through YesNoHelper.GetValue rather than ConvertType,
            // because they map to the YesNo enum and not to bool.
            _userChoice1                        = Flags.YesNoHelper.GetValue(rs.GetByte(35));
            _userChoice2                        = Flags.YesNoHelper.GetValue(rs.GetByte(36));
            _stop                               = rs.GetString(37).Trim();
            _printRFMSWO                        = rs.GetByte(38);
            // GetDouble needs a float column type. Any other type throws an InvalidCastException,
            // which Get turns into null.
            _deductCapacity                     = rs.GetDouble(39);
            _occupied                           = Flags.YesNoHelper.GetValue(rs.GetByte(40));
            _handHeld                           = Utilities.ConvertType<bool>(rs.GetByte(41), false);
            _reschedule                         = rs.GetString(42).Trim();
            _secondaryCrew                      = rs.GetString(43).Trim();
            // The text is trimmed before parsing, so a padded but blank value reaches
            // TimeOrNullFromDatabase as "".
            _timeEntered                        = Time.TimeOrNullFromDatabase(rs.GetString(44).Trim());
            _editTime                           = Time.TimeOrNullFromDatabase(rs.GetString(45).Trim());
            _jobAddress2                        = rs.GetString(46).Trim();
            _allDayJob                          = Utilities.ConvertType<bool>(rs.GetByte(47), false);
            _skipSat                            = Utilities.ConvertType<bool>(rs.GetByte(48), false);
            _skipSun                            = Utilities.ConvertType<bool>(rs.GetByte(49), false);
            _skipDayOff                         = Utilities.ConvertType<bool>(rs.GetByte(50), false);
            _skipZeroCap                        = Utilities.ConvertType<bool>(rs.GetByte(51), false);
            // Mp2ID and Store_Code are read with GetInt32 and need int columns.
            _mp2Id                              = rs.GetInt32(52);
            _cancelled                          = Utilities.ConvertType<bool>(rs.GetByte(53), false);
            _store                              = rs.GetInt32(54);
            _phase                              = rs.GetString(55).Trim();
            _tract                              = rs.GetString(56).Trim();
            _block                              = rs.GetString(57).Trim();
            _lot                                = rs.GetString(58).Trim();
            _preWalkDate                        = Date.DateFromString(rs.GetString(59));
            // Column 60, IPM_IsDeclined, is the last column in Get's SELECT.
            _ipmIsDeclined                      = Utilities.ConvertType<bool>(rs.GetByte(60), false);

            // After the columns are read, three more loads attach the note, the lines and the
            // alerts. Each runs once for every job built, so a single Get may issue several
            // queries.
            _note = Common.CommentsBuffer.GetScheduleProNote(_id, true);
            // Lines are looked up by both the job id and the invoice number read above.
            _lines = XJobLine.Get(_id, _invoiceNumber);
            // Alerts are looked up by invoice number only, so jobs that share an invoice get the
            // same alert set.
            _alerts = XBCOE.List(_invoiceNumber);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The setter is public. Changing Id changes which row Save updates and how Equals and
        /// GetHashCode treat the object.
        /// </summary>
        [JsonProperty]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// DateEntered is set by Create to the current date. Save does not write it back.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered
        {
            get { return _dateEntered; }
            set { _dateEntered = value; }
        }
        [JsonProperty]
        public string DepotName
        {
            get { return _depotName; }
            set { _depotName = value; }
        }
        [JsonProperty]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }
        [JsonProperty]
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set { _invoiceNumber = value; }
        }
        [JsonProperty]
        public string Salesperson
        {
            get { return _salesperson; }
            set { _salesperson = value; }
        }
        [JsonProperty]
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }
        [JsonProperty]
        public string JobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }
        [JsonProperty]
        public string JobCity
        {
            get { return _jobCity; }
            set { _jobCity = value; }
        }
        [JsonProperty]
        public string CrewName
        {
            get { return _crewName; }
            set { _crewName = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledStartDate
        {
            get { return _scheduledStartDate; }
            set { _scheduledStartDate = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledCompleteDate
        {
            get { return _scheduledCompleteDate; }
            set { _scheduledCompleteDate = value; }
        }
        [JsonProperty]
        public string Track1Description
        {
            get { return _track1Description; }
            set { _track1Description = value; }
        }
        [JsonProperty]
        public string Track2Description
        {
            get { return _track2Description; }
            set { _track2Description = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActualStartDate
        {
            get { return _actualStartDate; }
            set { _actualStartDate = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActualCompleteDate
        {
            get { return _actualCompleteDate; }
            set { _actualCompleteDate = value; }
        }
        [JsonProperty]
        public Boolean NoCrew
        {
            get { return _noCrew; }
            set { _noCrew = value; }
        }
        [JsonProperty]
        public Boolean NoOrder
        {
            get { return _noOrder; }
            set { _noOrder = value; }
        }
        /// <summary>
        /// Status id as a byte. Save writes it to JobCompleted, and Get resolves it to
        /// JobCompletedStatus on the next load.
        /// </summary>
        [JsonProperty]
        public byte JobCompleted
        {
            get { return _jobCompleted; }
            set { _jobCompleted = value; }
        }
        /// <summary>
        /// Filled from the XSTATUS join. Setting it has no effect on the database.
        /// </summary>
        [JsonProperty]
        public string JobCompletedStatus
        {
            get { return _jobCompletedStatus; }
            set { _jobCompletedStatus = value; }
        }
        [JsonProperty]
        public string JobNumber
        {
            get { return _jobNumber; }
            set { _jobNumber = value; }
        }
        [JsonProperty]
        public string ScheduledBy
        {
            get { return _scheduledBy; }
            set { _scheduledBy = value; }
        }
        [JsonProperty]
        public string EditReason
        {
            get { return _editReason; }
            set { _editReason = value; }
        }
        [JsonProperty]
        public string EditBy
        {
            get { return _editBy; }
            set { _editBy = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EditDate
        {
            get { return _editDate; }
            set { _editDate = value; }
        }
        [JsonProperty]
        public string FollowUpEmployee
        {
            get { return _followUpEmployee; }
            set { _followUpEmployee = value; }
        }
        [JsonProperty]
        public string FollowUpDescription
        {
            get { return _followUpDescription; }
            set { _followUpDescription = value; }
        }
        [JsonProperty]
        public string WarehousePrep
        {
            get { return _warehousePrep; }
            set { _warehousePrep = value; }
        }
        /// <summary>
        /// Filled from the XTIME join through SchTimeID. Save does not write it, so changing it
        /// here is not persisted.
        /// </summary>
        [JsonProperty]
        public string ScheduledTime
        {
            get { return _scheduledTime; }
            set { _scheduledTime = value; }
        }
        [JsonProperty]
        public string JobState
        {
            get { return _jobState; }
            set { _jobState = value; }
        }
        [JsonProperty]
        public string JobZip
        {
            get { return _jobZip; }
            set { _jobZip = value; }
        }
        [JsonProperty]
        public string JobAddress
        {
            get { return _jobAddress; }
            set { _jobAddress = value; }
        }
        [JsonProperty]
        public string Telephone1
        {
            get { return _telephone1; }
            set { _telephone1 = value; }
        }
        [JsonProperty]
        public string Telephone2
        {
            get { return _telephone2; }
            set { _telephone2 = value; }
        }
        /// <summary>
        /// The YesNo converter is given No as its argument. The same pattern is used for
        /// UserChoice2 and Occupied.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Flags.YesNo.No)]
        public Flags.YesNo UserChoice1
        {
            get { return _userChoice1; }
            set { _userChoice1 = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Flags.YesNo.No)]
        public Flags.YesNo UserChoice2
        {
            get { return _userChoice2; }
            set { _userChoice2 = value; }
        }
        [JsonProperty]
        public string Stop
        {
            get { return _stop; }
            set { _stop = value; }
        }
        [JsonProperty]
        public byte PrintRFMSWO
        {
            get { return _printRFMSWO; }
            set { _printRFMSWO = value; }
        }
        [JsonProperty]
        public double DeductCapacity
        {
            get { return _deductCapacity; }
            set { _deductCapacity = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Flags.YesNo.No)]
        public Flags.YesNo Occupied
        {
            get { return _occupied; }
            set { _occupied = value; }
        }
        [JsonProperty]
        public Boolean HandHeld
        {
            get { return _handHeld; }
            set { _handHeld = value; }
        }
        [JsonProperty]
        public string Reschedule
        {
            get { return _reschedule; }
            set { _reschedule = value; }
        }
        [JsonProperty]
        public string SecondaryCrew
        {
            get { return _secondaryCrew; }
            set { _secondaryCrew = value; }
        }
        /// <summary>
        /// Time values are serialized through ZenlavoTimeConverter. Create sets TimeEntered to the
        /// current time, and Save writes neither time field.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEntered
        {
            get { return _timeEntered; }
            set { _timeEntered = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EditTime
        {
            get { return _editTime; }
            set { _editTime = value; }
        }
        [JsonProperty]
        public string JobAddress2
        {
            get { return _jobAddress2; }
            set { _jobAddress2 = value; }
        }
        [JsonProperty]
        public Boolean AllDayJob
        {
            get { return _allDayJob; }
            set { _allDayJob = value; }
        }
        /// <summary>
        /// The JSON names SkipSaturday and SkipSunday map to the _skipSat and _skipSun fields and
        /// to the SkipSat and SkipSun columns.
        /// </summary>
        [JsonProperty]
        public Boolean SkipSaturday
        {
            get { return _skipSat; }
            set { _skipSat = value; }
        }
        [JsonProperty]
        public Boolean SkipSunday
        {
            get { return _skipSun; }
            set { _skipSun = value; }
        }
        [JsonProperty]
        public Boolean SkipDayOff
        {
            get { return _skipDayOff; }
            set { _skipDayOff = value; }
        }
        [JsonProperty]
        public Boolean SkipZeroCap
        {
            get { return _skipZeroCap; }
            set { _skipZeroCap = value; }
        }
        /// <summary>
        /// JSON name MP2ID, read from the Mp2ID column. Create inserts 0.
        /// </summary>
        [JsonProperty]
        public int MP2ID
        {
            get { return _mp2Id; }
            set { _mp2Id = value; }
        }
        [JsonProperty]
        public Boolean Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }
        [JsonProperty]
        public int Store
        {
            get { return _store; }
            set { _store = value; }
        }
        [JsonProperty]
        public string Phase
        {
            get { return _phase; }
            set { _phase = value; }
        }
        [JsonProperty]
        public string Tract
        {
            get { return _tract; }
            set { _tract = value; }
        }
        [JsonProperty]
        public string Block
        {
            get { return _block; }
            set { _block = value; }
        }
        [JsonProperty]
        public string Lot
        {
            get { return _lot; }
            set { _lot = value; }
        }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PreWalkDate
        {
            get { return _preWalkDate; }
            set { _preWalkDate = value; }
        }
        /// <summary>
        /// JSON name ImpIsDeclined. It holds the IPM_IsDeclined column, column 60 in Get.
        /// </summary>
        [JsonProperty]
        public bool ImpIsDeclined
        {
            get { return _ipmIsDeclined; }
            set { _ipmIsDeclined = value; }
        }

        /// <summary>
        /// Alerts attached by the row constructor. Save saves every entry even after one of them
        /// fails.
        /// </summary>
        [JsonProperty]
        public List<XBCOE> Alerts
        {
            get { return _alerts; }
            set { _alerts = value; }
        }
        /// <summary>
        /// When non-empty at Save time, this text is passed to LegacyAddScheduleProNote. Calling
        /// Save twice with the same text passes it twice.
        /// </summary>
        [JsonProperty]
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }
        /// <summary>
        /// Detail lines for this job. Save saves them only when the header, note and every alert
        /// succeeded.
        /// </summary>
        [JsonProperty]
        public List<XJobLine> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes back eleven header columns: both track descriptions, the status id, the four
        /// scheduled and actual dates, EditBy, EditReason, EditDate and CrewName. It then saves the
        /// child objects. Every other property is ignored by this method. It returns true only when
        /// the update and every child save report success, and false when anything fails or throws.
        /// </summary>
        public Boolean Save()
        {
            // The result starts true and is AND-combined with each step's result, so a single
            // false anywhere gives false.
            var success = true;
            // Any exception inside, including one from a child Save, sets the result to false
            // instead of propagating.
            try
            {
                // DbLogon.SqlCommand supplies the command, which is disposed when this using block
                // ends.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The row is chosen by JobID alone. A job built with the default Id of 0
                    // targets JobID 0.
                    cmd.CommandText = 
                        "UPDATE [dbo].[XJOBHDR] SET " +
                            "[Track1Description]=@Track1,[Track2Description]=@Track2,[JobCompleted]=@JobCompleted,[SchStartDate]=@SchStartDate,[SchCompDate]=@SchCompDate,[ActualStartDate]=@AStart,[ActualCompDate]=@AComplete,[EditBy]=@EditBy,[EditReason]=@EditReason,[EditDate]=@EditDate,[CrewName]=@CrewName " + 
                            "WHERE [JobID]=@JobId";

                    cmd.Parameters.AddWithValue("@Track1", _track1Description);
                    cmd.Parameters.AddWithValue("@Track2", _track2Description);
                    cmd.Parameters.AddWithValue("@JobCompleted", _jobCompleted);
                    // Null dates are sent as "", and others as Date.ToString, the same text form
                    // Create writes into these columns.
                    cmd.Parameters.AddWithValue("@SchStartDate", _scheduledStartDate == null ? "" : _scheduledStartDate.ToString());
                    cmd.Parameters.AddWithValue("@SchCompDate", _scheduledCompleteDate == null ? "" : _scheduledCompleteDate.ToString());
                    cmd.Parameters.AddWithValue("@AStart", _actualStartDate == null ? "" : _actualStartDate.ToString());
                    cmd.Parameters.AddWithValue("@AComplete", _actualCompleteDate == null ? "" : _actualCompleteDate.ToString());
                    cmd.Parameters.AddWithValue("@EditBy", _editBy);
                    cmd.Parameters.AddWithValue("@CrewName", _crewName);
                    cmd.Parameters.AddWithValue("@EditReason", _editReason);
                    cmd.Parameters.AddWithValue("@EditDate", _editDate == null ? "" : _editDate.ToString());
                    // The key parameter. It must match an existing JobID for the header update to
                    // touch a row.
                    cmd.Parameters.AddWithValue("@JobId", _id);

                    // SqlHelper.ExecuteUpdate reports the header update's outcome. The child saves
                    // depend on it.
                    success = SqlHelper.ExecuteUpdate(cmd);

                    // Notes, alerts and lines are only attempted after the header update reported
                    // success.
                    if (success)
                    {
                        // A null or empty note is skipped, so saving never clears or adds a blank
                        // note.
                        if (_note != null && _note.Length > 0)
                        {
                            success &= Common.CommentsBuffer.LegacyAddScheduleProNote(_id, _note, true);
                        }

                        // The &= on bool uses non-short-circuit &, so alert.Save() is called for
                        // every alert even after an earlier one returned false.
                        foreach (var alert in _alerts)
                        {
                            success &= alert.Save();
                        }
                        // If the note or any alert failed, no line is saved and the method returns
                        // false.
                        if (success)
                        {
                            foreach (var line in _lines)
                            {
                                // As with alerts, every line is attempted once this loop starts,
                                // and any single false makes the result false.
                                success &= line.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception) { success = false; }

            return success;
        }
		#endregion Methods

		#region Overrides

		/// <summary>
		/// Returns the id only, for example "42" for JobID 42.
		/// </summary>
		public override string ToString()
		{
			return _id.ToString();
		}
		/// <summary>
		/// Equality is by id alone. Two jobs with the same id are equal whatever their other fields
		/// hold, and so are two default-built jobs, which both have id 0.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is XJob && ((XJob)obj).Id == _id);
		}
		/// <summary>
		/// Uses the id's hash so that it agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return _id.GetHashCode();
		}

		#endregion Overrides
		#region Static
	    /// <summary>
	    /// Loads one job by JobID, with its note, lines and alerts attached by the row constructor.
	    /// It returns null when no row matches or when anything throws, so callers cannot tell a
	    /// missing job from a failed read.
	    /// </summary>
	    public static XJob Get(int jobId)
	    {
	        XJob result = null;

	        // Any exception while querying or while building the object, such as a NULL column or
	        // a failed child load, makes the result null.
	        try
	        {
	            using (var cmd = DbLogon.SqlCommand)
	            {
	                // The SELECT list order is the contract with the row constructor, which reads
	                // by ordinal, so any added column must go in the same place in both. The LEFT
	                // OUTER joins keep the job when no status or time row matches, and COALESCE
	                // turns the missing text into "". WITH(NOLOCK) makes the read take no shared
	                // locks.
	                cmd.CommandText =
	                    "SELECT " +
	                        "J.[JobID],J.[DateEntered],J.[DepotName],J.[Reference],J.[Inv_Num],J.[Salesperson],J.[Cust_Name],J.[JobName],J.[JobCity],J.[CrewName],J.[SchStartDate]," +
	                        "J.[SchCompDate],J.[Track1Description],J.[Track2Description],J.[ActualStartDate],J.[ActualCompDate],J.[NoCrew],J.[NoOrder],J.[JobCompleted],COALESCE(S.[Status], '') AS [JobCompletedStatus]," +
	                        "J.[JobNumber],J.[ScheduledBy],J.[EditBy],J.[EditReason],J.[EditDate],J.[FollowUpEmployee],J.[FollowUpDescription],J.[WarehousePrep],COALESCE(T1.[Slot], '') AS [ScheduledTime]," +
	                        "COALESCE(T2.[Slot], '') AS [ActualTime],J.[JobState],J.[JobZip],J.[JobAddress],J.[Telephone1],J.[Telephone2],J.[UserChoice1],J.[UserChoice2],J.[Stop]," +
	                        "J.[PrintRFMSWO],J.[DeductCapacity],J.[Occupied],J.[HandHeld],J.[Reschedule],J.[SecondaryCrew],J.[TimeEntered],J.[EditTime],J.[JobAddress2],J.[AllDayJob]," +
	                        "J.[SkipSat],J.[SkipSun],J.[SkipDayOff],J.[SkipZeroCap],J.[Mp2ID],J.[Cancelled],J.[Store_Code]," +
	                        "J.[Phase],J.[Tract],J.[Block],J.[Lot], J.[PreWalkDate],J.[IPM_IsDeclined] "+

	                    "FROM [dbo].[XJOBHDR] J WITH(NOLOCK) " +
	                        "LEFT OUTER JOIN [dbo].[XSTATUS] S WITH(NOLOCK) ON J.[JobCompleted]=S.[StatusID] "+
	                        "LEFT OUTER JOIN [dbo].[XTIME] T1 WITH(NOLOCK) ON J.[SchTimeID]=T1.[TimeID] "+
	                        "LEFT OUTER JOIN [dbo].[XTIME] T2 WITH(NOLOCK) ON J.[ActTimeID]=T2.[TimeID] "+
	                    "WHERE J.[JobID]=@JobId";

	                // jobId is passed as a parameter, never placed in the SQL text.
	                cmd.Parameters.AddWithValue("@JobId", jobId);

	                using (var rs = cmd.ExecuteReader())
	                {
	                    // Only the first returned row is used. With no row, result stays null.
	                    if (rs.Read())
                        {
	                        // The reader is still open while the constructor runs its own note,
	                        // line and alert loads.
	                        result = new XJob(rs);
	                    }
	                }
	            }
	        }
	        catch (Exception) { result = null; }

	        // Null when not found or on error, otherwise a fully loaded job.
	        return result;
	    }

	    /// <summary>
	    /// Creates a job for an existing order. It inserts the XJOBHDR row, then one XJOBDTL row
	    /// for each order line on each of the days scheduled days, and returns a response holding
	    /// the reloaded job. For example, with days 3 and a line of Qty 30, it adds three detail
	    /// rows of 10 units each, dated start, start+1 and start+2, while the header's SchCompDate
	    /// is start+3. When days is 0 or negative, the loops add no detail rows, so the division
	    /// never runs.
	    /// </summary>
	    public static XJobCreateResponse Create(string invoiceNumber, string depot, string crewname,Date scheduledStartDate, int days, string track1, string track2)
	    {
	        // This default response is what comes back when the header insert yields no positive
	        // id, because no later step replaces it in that case.
	        var result = new XJobCreateResponse();

	        // Any exception becomes an error response carrying the exception's message, for
	        // example a null crewname, depot, track1, track2 or scheduledStartDate meeting ToUpper
	        // or ToString.
	        try
	        {
	            // Loads the order by invoice number. Every value taken from the order below comes
	            // from this object.
	            var order = Model.Composite.Order.Get(Flags.OrderTypeFlag.Order, invoiceNumber,true,true);
	            // An order that is null or not in the database ends with the "could not find
	            // order" error response.
	            if (order != null && order.ExistsInDatabase)
	            {
                    // The order's hold state must allow scheduling. Otherwise the response carries
                    // the hold system's not-allowed message for the Schedule action.
                    if (order.HoldSystemCanSchedule)
                    {
                        // Loaded once before any insert and reused for every line and day. If it
                        // fails, it returns an empty map, and every line falls back to its own
                        // Units.
                        var materialTypes = GetMaterials();

                        using (var cmd = DbLogon.SqlCommand)
                        {
                            // Header insert. Most columns get fixed defaults, and only the
                            // customer, job location, invoice and salesperson values come from the
                            // order.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[XJOBHDR] " +
	                                "([DateEntered],[DepotName],[Reference],[Inv_Num],[Salesperson],[Cust_Name],[JobName],[JobCity],[CrewName],[SchStartDate],[SchCompDate],[Track1Description],[Track2Description],[ActualStartDate],[ActualCompDate],[NoCrew],[NoOrder]," +
	                                "[JobCompleted],[JobNumber],[ScheduledBy],[EditBy],[EditReason],[EditDate],[FollowUpEmployee],[FollowUpDescription],[WarehousePrep],[SchTimeID],[ActTimeID],[JobState],[JobZip],[JobAddress],[Telephone1]," +
	                                "[Telephone2],[UserChoice1],[UserChoice2],[Stop],[PrintRFMSWO],[DeductCapacity],[Unused],[Occupied],[HandHeld],[Reschedule],[SecondaryCrew],[TimeEntered],[EditTime],[JobAddress2],[AllDayJob],[SkipSat],[SkipSun],[SkipDayOff],[SkipZeroCap]," +
                                    "[Switch1],[Switch2],[Switch3],[Switch4],[Field1],[Mp2ID],[Cancelled],[Store_Code],[Phase],[Tract],[Block],[Lot],[PreWalkDate],[IPM_IsDeclined]) VALUES "+
	                                "(@DateEntered,@DepotName,@Reference,@Inv_Num,@Salesperson,@Cust_Name,@JobName,@JobCity,@CrewName,@SchStartDate,@SchCompDate,@Track1Description,@Track2Description,@ActualStartDate,@ActualCompDate,@NoCrew,@NoOrder," +
	                                "@JobCompleted,@JobNumber,@ScheduledBy,@EditBy,@EditReason,@EditDate,@FollowUpEmployee,@FollowUpDescription,@WarehousePrep,@SchTimeID,@ActTimeID,@JobState,@JobZip,@JobAddress,@Telephone1,@Telephone2,@UserChoice1,@UserChoice2,@Stop,@PrintRFMSWO,@DeductCapacity,@Unused,@Occupied,@HandHeld,@Reschedule,@SecondaryCrew,@TimeEntered,@EditTime,@JobAddress2,@AllDayJob,@SkipSat,@SkipSun,@SkipDayOff,@SkipZeroCap,"+
	                                "@Switch1,@Switch2,@Switch3,@Switch4,@Field1,@Mp2ID,@Cancelled,@Store_Code,@Phase,@Tract,@Block,@Lot,@PreWalkDate,@IPM_IsDeclined)";

                            // DateEntered and TimeEntered are taken at insert time from Date.Now
                            // and Time.Now.
                            cmd.Parameters.AddWithValue("@DateEntered", Date.Now.ToString());
                            // Depot, crew and track names are upper-cased before storing. The
                            // detail rows use the same upper-cased depot and crew.
                            cmd.Parameters.AddWithValue("@DepotName", depot.ToUpper());
                            // Reference is filled from the order's Cust_Addr1.
                            cmd.Parameters.AddWithValue("@Reference", order.Cust_Addr1);
                            cmd.Parameters.AddWithValue("@Inv_Num", order.Inv_Num);
                            cmd.Parameters.AddWithValue("@Salesperson", order.Salesman1);
                            // Customer and job names are each built with Customer.Format from the
                            // bill-to and ship-to first and last names.
                            cmd.Parameters.AddWithValue("@Cust_Name", Common.Customer.Format(order.CustomerFirstName, order.CustomerLastName));
                            cmd.Parameters.AddWithValue("@JobName", Common.Customer.Format(order.ShipToFirstName, order.ShipToLastName));
                            cmd.Parameters.AddWithValue("@JobCity", order.Job_City);
                            cmd.Parameters.AddWithValue("@CrewName", crewname.ToUpper());
                            // Start and completion dates are stored as Date text. The completion
                            // date is days after the start.
                            cmd.Parameters.AddWithValue("@SchStartDate", scheduledStartDate.ToString());
                            // AddDays works on a new Date built from the start, and
                            // scheduledStartDate itself is passed again to each detail row.
                            cmd.Parameters.AddWithValue("@SchCompDate", new Date(scheduledStartDate).AddDays(days).ToString());
                            cmd.Parameters.AddWithValue("@Track1Description", track1.ToUpper());
                            cmd.Parameters.AddWithValue("@Track2Description", track2.ToUpper());
                            cmd.Parameters.AddWithValue("@ActualStartDate", "");
                            cmd.Parameters.AddWithValue("@ActualCompDate", "");
                            cmd.Parameters.AddWithValue("@NoCrew", (byte)0);
                            cmd.Parameters.AddWithValue("@NoOrder", (byte)0);
                            cmd.Parameters.AddWithValue("@JobCompleted", (byte)0);
                            cmd.Parameters.AddWithValue("@JobNumber", "");
                            // ScheduledBy records the logged-on user name in upper case.
                            cmd.Parameters.AddWithValue("@ScheduledBy", DbLogon.Username.ToUpper());
                            cmd.Parameters.AddWithValue("@EditBy", "");
                            cmd.Parameters.AddWithValue("@EditReason", "");
                            cmd.Parameters.AddWithValue("@EditDate", "");
                            cmd.Parameters.AddWithValue("@FollowUpEmployee", "");
                            cmd.Parameters.AddWithValue("@FollowUpDescription", "");
                            cmd.Parameters.AddWithValue("@WarehousePrep", "");
                            // Both slot ids are 0. Get's LEFT joins then give "" for ScheduledTime
                            // and ActualTime unless XTIME has a row with that id.
                            cmd.Parameters.AddWithValue("@SchTimeID", (byte)0);
                            cmd.Parameters.AddWithValue("@ActTimeID", (byte)0);
                            cmd.Parameters.AddWithValue("@JobState", order.Job_State);
                            cmd.Parameters.AddWithValue("@JobZip", order.Job_Zip);
                            // Combines the two job address lines with " / " only when the second
                            // is non-empty, so "A" and "B" give "A / B", and "A" with "" gives
                            // "A". The second line is also stored on its own in JobAddress2.
                            cmd.Parameters.AddWithValue("@JobAddress", order.JobAddr1 + (order.JobAddr2.Length > 0 ? " / " + order.JobAddr2 : ""));
                            cmd.Parameters.AddWithValue("@Telephone1", order.Telephone1);
                            cmd.Parameters.AddWithValue("@Telephone2", order.Telephone2);
                            cmd.Parameters.AddWithValue("@UserChoice1", (byte)2);
                            cmd.Parameters.AddWithValue("@UserChoice2", (byte)2);
                            cmd.Parameters.AddWithValue("@Stop", "");
                            cmd.Parameters.AddWithValue("@PrintRFMSWO", (byte)0);
                            cmd.Parameters.AddWithValue("@DeductCapacity", (byte)1);
                            cmd.Parameters.AddWithValue("@Unused", "");
                            cmd.Parameters.AddWithValue("@Occupied", (byte)2);
                            cmd.Parameters.AddWithValue("@HandHeld", (byte)0);
                            cmd.Parameters.AddWithValue("@Reschedule", "");
                            cmd.Parameters.AddWithValue("@SecondaryCrew", "");
                            cmd.Parameters.AddWithValue("@TimeEntered", Time.Now.ToString());
                            cmd.Parameters.AddWithValue("@EditTime", "");
                            cmd.Parameters.AddWithValue("@JobAddress2", order.JobAddr2);
                            cmd.Parameters.AddWithValue("@AllDayJob", (byte)0);
                            cmd.Parameters.AddWithValue("@SkipSat", (byte)0);
                            cmd.Parameters.AddWithValue("@SkipSun", (byte)0);
                            cmd.Parameters.AddWithValue("@SkipDayOff", (byte)0);
                            cmd.Parameters.AddWithValue("@SkipZeroCap", (byte)0);
                            cmd.Parameters.AddWithValue("@Switch1", (byte)0);
                            cmd.Parameters.AddWithValue("@Switch2", (byte)0);
                            cmd.Parameters.AddWithValue("@Switch3", (byte)0);
                            cmd.Parameters.AddWithValue("@Switch4", (byte)0);
                            cmd.Parameters.AddWithValue("@Field1", "");
                            cmd.Parameters.AddWithValue("@Mp2ID", 0);
                            cmd.Parameters.AddWithValue("@Cancelled", (byte)0);
                            // The store code comes from the order-entry default store in the
                            // system configuration, not from the order.
                            cmd.Parameters.AddWithValue("@Store_Code", DbLogon.SystemConfiguration.OrderEntry.DefaultStore);
                            cmd.Parameters.AddWithValue("@Phase", "");
                            cmd.Parameters.AddWithValue("@Tract", "");
                            cmd.Parameters.AddWithValue("@Block", "");
                            cmd.Parameters.AddWithValue("@Lot", "");
                            cmd.Parameters.AddWithValue("@PreWalkDate", "");
                            cmd.Parameters.AddWithValue("@IPM_IsDeclined", (byte)0);

                            // The returned identity is the new JobID. Only a positive value goes
                            // on to the detail inserts and the reload.
                            var jobId = SqlHelper.ExecuteInsertWithIdentity(cmd);
	                        if (jobId > 0)
	                        {
	                            // The same command object is reused for the detail insert, so the
	                            // header parameters must be cleared first.
	                            cmd.Parameters.Clear();

                                // Detail insert, run once for each order line and day. The
                                // parameters are declared once below, and only the varying ones
                                // are reassigned in the loop.
                                cmd.CommandText =
                                    "INSERT INTO [dbo].[XJOBDTL] " +
	                                    "([JobID],[DepotName],[CrewName],[Inv_Num],[Inv_Type],[Line_Num],[MaterialType],[PC],[Style],[Color],[UnitCode],[ScheduledUnits],[ScheduledInstallDate],[ActualUnits],[ActualInstallDate],[ScheduledStartTime],[ScheduledEndTime],[ActualStartTime],[ActualEndTime]," +
	                                    "[Description],[InsRecCreated],[Unused],[DeductCapacity],[Switch1],[Switch2],[Field1],[Mp2LineId],[ProviderRate],[PercentComplete],[SkillSeqNum],[ProvRateSeqNum],[Hours],[SPLineStatus],[ReleaseDate],[IPM_IsDeclined]) VALUES "+
	                                    "(@JobID,@DepotName,@CrewName,@Inv_Num,@Inv_Type,@Line_Num,@MaterialType,@PC,@Style,@Color,@UnitCode,@ScheduledUnits,@ScheduledInstallDate,@ActualUnits,@ActualInstallDate,@ScheduledStartTime,@ScheduledEndTime,@ActualStartTime,@ActualEndTime," +
	                                    "@Description,@InsRecCreated,@Unused,@DeductCapacity,@Switch1,@Switch2,@Field1,@Mp2LineId,@ProviderRate,@PercentComplete,@SkillSeqNum,@ProvRateSeqNum,@Hours,@SPLineStatus,@ReleaseDate,@IPM_IsDeclined)";

                                // Each detail row carries the new JobID and repeats the header's
                                // depot, crew and invoice.
                                cmd.Parameters.AddWithValue("@JobID", jobId);
                                cmd.Parameters.AddWithValue("@DepotName", depot.ToUpper());
                                cmd.Parameters.AddWithValue("@CrewName", crewname.ToUpper());
                                cmd.Parameters.AddWithValue("@Inv_Num", order.Inv_Num);
                                // The invoice type is stored as its string form from
                                // InvoiceTypeMethods.
                                cmd.Parameters.AddWithValue("@Inv_Type", Flags.InvoiceTypeMethods.GetInvoiceTypeString(order.Inv_Type));
                                // Per-row values get typed parameters with fixed sizes and no
                                // value yet, and are filled in inside the loop. For VarChar
                                // parameters, SqlClient cuts a longer value down to the declared
                                // size, for example Style to 80 characters and UnitCode to 6.
                                cmd.Parameters.Add(new SqlParameter("@Line_Num", SqlDbType.Int));
                                cmd.Parameters.Add(new SqlParameter("@MaterialType", SqlDbType.VarChar, 30));
                                cmd.Parameters.Add(new SqlParameter("@PC", SqlDbType.VarChar, 3));
                                cmd.Parameters.Add(new SqlParameter("@Style", SqlDbType.VarChar, 80));
                                cmd.Parameters.Add(new SqlParameter("@Color", SqlDbType.VarChar, 80));
                                cmd.Parameters.Add(new SqlParameter("@UnitCode", SqlDbType.VarChar, 6));
                                cmd.Parameters.Add(new SqlParameter("@ScheduledUnits", SqlDbType.Float));
                                cmd.Parameters.Add(new SqlParameter("@ScheduledInstallDate", SqlDbType.VarChar, 8));
                                // Values that are the same for every detail row are added once
                                // with AddWithValue and never changed in the loop.
                                cmd.Parameters.AddWithValue("@ActualUnits", 0.0);
                                cmd.Parameters.AddWithValue("@ActualInstallDate", "");
                                cmd.Parameters.Add(new SqlParameter("@ScheduledStartTime", SqlDbType.VarChar, 8));
                                cmd.Parameters.Add(new SqlParameter("@ScheduledEndTime", SqlDbType.VarChar, 8));
                                cmd.Parameters.AddWithValue("@ActualStartTime", "");
                                cmd.Parameters.AddWithValue("@ActualEndTime", "");
                                cmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, 50));
                                cmd.Parameters.AddWithValue("@InsRecCreated", (byte)0);
                                cmd.Parameters.AddWithValue("@Unused", "");
                                cmd.Parameters.AddWithValue("@DeductCapacity", (byte)0);
                                cmd.Parameters.AddWithValue("@Switch1", (byte)0);
                                cmd.Parameters.AddWithValue("@Switch2", (byte)0);
                                cmd.Parameters.AddWithValue("@Field1", "");
                                cmd.Parameters.AddWithValue("@Mp2LineId", 0);
                                cmd.Parameters.AddWithValue("@ProviderRate", 0.0);
                                cmd.Parameters.AddWithValue("@PercentComplete", 0.0);
                                cmd.Parameters.AddWithValue("@SkillSeqNum", 0);
                                cmd.Parameters.AddWithValue("@ProvRateSeqNum", 0);
                                cmd.Parameters.AddWithValue("@Hours", 0.0);
                                cmd.Parameters.AddWithValue("@SPLineStatus", "");
                                cmd.Parameters.AddWithValue("@ReleaseDate", "");
                                cmd.Parameters.AddWithValue("@IPM_IsDeclined", (byte)0);

                                // Outer loop over order lines, inner loop over days. An order with
                                // 4 lines scheduled over 2 days inserts 8 detail rows.
                                foreach (var line in order.Lines)
                                {
                                    for (var i = 0; i < days; i++)
                                    {
                                        // Every varying parameter is overwritten on each pass, so
                                        // no value from the previous row carries over.
                                        cmd.Parameters["@Line_Num"].Value = line.Line_Num;
                                        // A product code found in the material map supplies the
                                        // material type and unit code. Otherwise the material type
                                        // is "" and the unit code is the line's own Units.
                                        if (materialTypes.ContainsKey(line.Pr_Code))
                                        {
                                            cmd.Parameters["@MaterialType"].Value = materialTypes[line.Pr_Code].Item1;
                                            cmd.Parameters["@UnitCode"].Value = materialTypes[line.Pr_Code].Item2;
                                            // The line quantity is spread evenly over the days, as
                                            // in the 30 over 3 days giving 10 example. The same
                                            // division is used in both branches.
                                            cmd.Parameters["@ScheduledUnits"].Value = line.Qty/days;
                                        }
                                        else
                                        {
                                            cmd.Parameters["@MaterialType"].Value = "";
                                            cmd.Parameters["@UnitCode"].Value = line.Units;
                                            cmd.Parameters["@ScheduledUnits"].Value = line.Qty / days;
                                        }
                                        // The product code, style and color come straight from the
                                        // order line and are cut to the declared VarChar sizes.
                                        cmd.Parameters["@PC"].Value = line.Pr_Code;
                                        cmd.Parameters["@Style"].Value = line.Style;
                                        cmd.Parameters["@Color"].Value = line.Color;
                                        // The install date for day i is the start plus i days, so
                                        // i runs from 0 for the start date through days-1.
                                        cmd.Parameters["@ScheduledInstallDate"].Value = new Date(scheduledStartDate).AddDays(i).ToString();
                                        // Each detail row is given the same fixed 8:00 to 17:00
                                        // scheduled window.
                                        cmd.Parameters["@ScheduledStartTime"].Value = new Time(8,0,0).ToString();
                                        cmd.Parameters["@ScheduledEndTime"].Value = new Time(17,0,0).ToString();

                                        // Description is the area of the order line's first work
                                        // order line, empty when it has none.
                                        cmd.Parameters["@Description"].Value = line.WorkOrderLines.Count > 0 ? line.WorkOrderLines[0].Area : "";

                                        // Inserts the row for this line and day with the parameter
                                        // values set above.
                                        SqlHelper.ExecuteInsert(cmd);
                                    }
                                }

                                // Success response, with false as its first argument while the
                                // error paths pass true. The job is reloaded through Get, so it
                                // includes the new detail lines if XJobLine.Get finds them. If
                                // that reload fails, the job in the response is null.
                                result = new XJobCreateResponse(false, "", Get(jobId));
                            }
	                    }                        
                    }
                    else
                    {
                        // Hold-blocked response. Nothing has been written to the database at this
                        // point.
                        result = new XJobCreateResponse(true, BusinessLogic.OrderEntry.HoldActionHelper.GetNotAllowedMessage(BusinessLogic.OrderEntry.HoldAction.Schedule), null);
                    }
                }
	            else
	            {
	                // Error response for an invoice that did not resolve to a stored order.
	                // Nothing is inserted.
	                result = new XJobCreateResponse(true, "could not find order", null);
	            }

	        }
	        catch (Exception e) {  result = new XJobCreateResponse(true,e.Message, null); }

	        // One of the success, hold, not-found or exception responses, or the default one when
	        // the header insert gave no id.
	        return result;
	    }

	    /// <summary>
	    /// Builds the product-code map used by Create. Each key is a trimmed Pr_Code from XMATPC,
	    /// and its value is the trimmed MaterialType and UnitCode from XMATTYPE. The inner JOIN
	    /// drops product codes whose material type has no XMATTYPE row.
	    /// </summary>
	    static Dictionary<string, Tuple<string, string>> GetMaterials()
	    {
	        // Assigned on both paths, either by the reader loop or by the catch.
	        Dictionary<string, Tuple<string, string>> result;

	        // Any failure returns an empty map rather than throwing, so Create falls back to each
	        // line's own Units for every line.
	        try
	        {
	            using (var cmd = DbLogon.SqlCommand)
	            {
	                cmd.CommandText =
	                    "SELECT " +
	                        "M.[Pr_Code],T.[MaterialType],T.[UnitCode] " +
	                    "FROM [dbo].[XMATPC] M WITH(NOLOCK) " +
	                        "JOIN[dbo].[XMATTYPE] T WITH(NOLOCK)ON M.[MaterialType]=T.[MaterialType]";

	                // Reads every row, with no filter on the query.
	                using (var rs = cmd.ExecuteReader())
	                {
                        // The map is created only after the reader opens. If the query fails, the
                        // catch supplies an empty map instead.
                        result = new Dictionary<string, Tuple<string, string>>();
	                    while (rs.Read())
	                    {
                            // Dictionary.Add throws on a repeated key. A Pr_Code that appears
                            // twice in the join discards the whole map through the catch, and
                            // every lookup in Create then misses.
                            result.Add(rs.GetString(0).Trim(), new Tuple<string, string>(rs.GetString(1).Trim(), rs.GetString(2).Trim()));
	                    }
	                }
	            }
	        }
	        catch (Exception) { result = new Dictionary<string, Tuple<string, string>>(); }

	        // Either the full map or an empty one, never null.
	        return result;
	    }
		#endregion Static
    }
}
