/*
 * Maps one row of the XJOBHDR table to an object and writes it back. Rows are read through
 * BASE_QUERY and copied by column position in Init, so the select list and those ordinals must
 * stay in step. Init and the constructors set each public property and a private field to the same
 * value; the fields keep the values as last loaded. Save compares each property with its field to
 * build an UPDATE of only the changed columns, or INSERTs every column for an unsaved object, then
 * calls Refresh so fields and properties agree again. Delete removes the row by JobID and resets
 * the key so the object counts as unsaved again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one SchedulePro job header: the order it installs (Inv_Num), the crew, the scheduled
    /// and actual dates and times, and the job site. JobID is the key.
    /// </summary>
    public class XJOBHDR : AbstractModel, ICommentRecSeqnumProvider, Zenlavo.Locking.ILockable
    {
        /// <summary>
        /// Save, Refresh, Query and Delete catch every exception and log it here instead of
        /// throwing it to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XJOBHDR).FullName);

        /// <summary>
        /// Returned by DefaultFriendlyName; the SQL statements in this class spell out
        /// [dbo].[XJOBHDR] themselves rather than building on this constant.
        /// </summary>
        public static readonly string TABLE = "XJOBHDR";
        /// <summary>
        /// Column names of the table; the SQL text in this class writes the bracketed names out
        /// literally, so renaming a column means changing those strings as well as this constant.
        /// </summary>
        public static readonly string CN_JobID = "JobID";
        public static readonly string CN_DateEntered = "DateEntered";
        public static readonly string CN_DepotName = "DepotName";
        public static readonly string CN_Reference = "Reference";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Salesperson = "Salesperson";
        public static readonly string CN_Cust_Name = "Cust_Name";
        public static readonly string CN_JobName = "JobName";
        public static readonly string CN_JobCity = "JobCity";
        public static readonly string CN_CrewName = "CrewName";
        public static readonly string CN_SchStartDate = "SchStartDate";
        public static readonly string CN_SchCompDate = "SchCompDate";
        public static readonly string CN_Track1Description = "Track1Description";
        public static readonly string CN_Track2Description = "Track2Description";
        public static readonly string CN_ActualStartDate = "ActualStartDate";
        public static readonly string CN_ActualCompDate = "ActualCompDate";
        public static readonly string CN_NoCrew = "NoCrew";
        public static readonly string CN_NoOrder = "NoOrder";
        public static readonly string CN_JobCompleted = "JobCompleted";
        public static readonly string CN_JobNumber = "JobNumber";
        public static readonly string CN_ScheduledBy = "ScheduledBy";
        public static readonly string CN_EditBy = "EditBy";
        public static readonly string CN_EditReason = "EditReason";
        public static readonly string CN_EditDate = "EditDate";
        public static readonly string CN_FollowUpEmployee = "FollowUpEmployee";
        public static readonly string CN_FollowUpDescription = "FollowUpDescription";
        public static readonly string CN_WarehousePrep = "WarehousePrep";
        public static readonly string CN_SchTimeID = "SchTimeID";
        public static readonly string CN_ActTimeID = "ActTimeID";
        public static readonly string CN_JobState = "JobState";
        public static readonly string CN_JobZip = "JobZip";
        public static readonly string CN_JobAddress = "JobAddress";
        public static readonly string CN_Telephone1 = "Telephone1";
        public static readonly string CN_Telephone2 = "Telephone2";
        public static readonly string CN_UserChoice1 = "UserChoice1";
        public static readonly string CN_UserChoice2 = "UserChoice2";
        public static readonly string CN_Stop = "Stop";
        public static readonly string CN_PrintRFMSWO = "PrintRFMSWO";
        public static readonly string CN_DeductCapacity = "DeductCapacity";
        public static readonly string CN_Unused = "Unused";
        public static readonly string CN_Occupied = "Occupied";
        public static readonly string CN_HandHeld = "HandHeld";
        public static readonly string CN_Reschedule = "Reschedule";
        public static readonly string CN_SecondaryCrew = "SecondaryCrew";
        public static readonly string CN_TimeEntered = "TimeEntered";
        public static readonly string CN_EditTime = "EditTime";
        public static readonly string CN_JobAddress2 = "JobAddress2";
        public static readonly string CN_AllDayJob = "AllDayJob";
        public static readonly string CN_SkipSat = "SkipSat";
        public static readonly string CN_SkipSun = "SkipSun";
        public static readonly string CN_SkipDayOff = "SkipDayOff";
        public static readonly string CN_SkipZeroCap = "SkipZeroCap";
        public static readonly string CN_Switch1 = "Switch1";
        public static readonly string CN_Switch2 = "Switch2";
        public static readonly string CN_Switch3 = "Switch3";
        public static readonly string CN_Switch4 = "Switch4";
        public static readonly string CN_Field1 = "Field1";
        public static readonly string CN_Mp2ID = "Mp2ID";
        public static readonly string CN_Cancelled = "Cancelled";
        public static readonly string CN_Store_Code = "Store_Code";
        public static readonly string CN_Phase = "Phase";
        public static readonly string CN_Tract = "Tract";
        public static readonly string CN_Block = "Block";
        public static readonly string CN_Lot = "Lot";
        public static readonly string CN_PreWalkDate = "PreWalkDate";
        public static readonly string CN_IPM_IsDeclined = "IPM_IsDeclined";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each text column is sent to SQL Server as a VarChar parameter declared with this length,
        /// in both the UPDATE and the INSERT built by Save, so it has to match the real column
        /// width.
        /// </summary>
        public static readonly int DEPOTNAME_SIZE = 30;
        public static readonly int REFERENCE_SIZE = 50;
        public static readonly int INV_NUM_SIZE = 10;
        public static readonly int SALESPERSON_SIZE = 25;
        public static readonly int CUST_NAME_SIZE = 80;
        public static readonly int JOBNAME_SIZE = 80;
        public static readonly int JOBCITY_SIZE = 30;
        public static readonly int CREWNAME_SIZE = 30;
        public static readonly int TRACK1DESCRIPTION_SIZE = 100;
        public static readonly int TRACK2DESCRIPTION_SIZE = 100;
        public static readonly int JOBNUMBER_SIZE = 20;
        public static readonly int SCHEDULEDBY_SIZE = 100;
        public static readonly int EDITBY_SIZE = 100;
        public static readonly int EDITREASON_SIZE = 50;
        public static readonly int FOLLOWUPEMPLOYEE_SIZE = 50;
        public static readonly int FOLLOWUPDESCRIPTION_SIZE = 100;
        public static readonly int WAREHOUSEPREP_SIZE = 50;
        public static readonly int JOBSTATE_SIZE = 5;
        public static readonly int JOBZIP_SIZE = 10;
        public static readonly int JOBADDRESS_SIZE = 30;
        public static readonly int TELEPHONE1_SIZE = 12;
        public static readonly int TELEPHONE2_SIZE = 12;
        public static readonly int STOP_SIZE = 5;
        public static readonly int UNUSED_SIZE = 20;
        /// <summary>
        /// Reschedule is declared as a single character when it is written.
        /// </summary>
        public static readonly int RESCHEDULE_SIZE = 1;
        public static readonly int SECONDARYCREW_SIZE = 30;
        public static readonly int JOBADDRESS2_SIZE = 30;
        public static readonly int FIELD1_SIZE = 30;
        public static readonly int PHASE_SIZE = 10;
        public static readonly int TRACT_SIZE = 10;
        public static readonly int BLOCK_SIZE = 10;
        public static readonly int LOT_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The snapshot fields hold the values as loaded by Init, or the defaults set by the
        /// constructor for a new object. The property setters never touch them; only the
        /// constructor, Init and the reset in Delete write them, and Save compares each property
        /// against its field to find changed columns.
        /// </summary>
        private int _jobID;
        private Date _dateEntered;
        private string _depotName;
        private string _reference;
        private string _inv_Num;
        private string _salesperson;
        private string _cust_Name;
        private string _jobName;
        private string _jobCity;
        private string _crewName;
        private Date _schStartDate;
        private Date _schCompDate;
        private string _track1Description;
        private string _track2Description;
        private Date _actualStartDate;
        private Date _actualCompDate;
        /// <summary>
        /// Kept as bool although the column is read as a byte in Init.
        /// </summary>
        private bool _noCrew;
        private byte _noOrder;
        private byte _jobCompleted;
        private string _jobNumber;
        private string _scheduledBy;
        private string _editBy;
        private string _editReason;
        private Date _editDate;
        private string _followUpEmployee;
        private string _followUpDescription;
        private string _warehousePrep;
        private byte _schTimeID;
        private byte _actTimeID;
        private string _jobState;
        private string _jobZip;
        private string _jobAddress;
        private string _telephone1;
        private string _telephone2;
        private byte _userChoice1;
        private byte _userChoice2;
        private string _stop;
        private bool _printRFMSWO;
        private double _deductCapacity;
        private string _unused;
        private byte _occupied;
        private bool _handHeld;
        private string _reschedule;
        private string _secondaryCrew;
        private Time _timeEntered;
        private Time _editTime;
        private string _jobAddress2;
        private bool _allDayJob;
        private bool _skipSat;
        private bool _skipSun;
        private bool _skipDayOff;
        private bool _skipZeroCap;
        private byte _switch1;
        private byte _switch2;
        private byte _switch3;
        private byte _switch4;
        private string _field1;
        private int _mp2ID;
        private bool _cancelled;
        private int _store_Code;
        private string _phase;
        private string _tract;
        private string _block;
        private string _lot;
        private Date _preWalkDate;
        private bool _iPM_IsDeclined;
        private string _insertedBy;
        /// <summary>
        /// The four audit fields are filled by Init and cleared by Delete, but Save never compares
        /// or writes them.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new validator wrapping this object is built on every call; Save and Delete each ask
        /// for one and pass the operation being performed.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new XJOBHDRValidator(this);
        }

        /// <summary>
        /// Sets each property and its snapshot field to the same default, so a fresh object shows
        /// no changed columns. JobID 0 makes ExistsInDatabase false, which sends the first Save
        /// down the INSERT path. Strings start empty and dates, times and audit timestamps start
        /// null.
        /// </summary>
        public XJOBHDR()
        {
            // The chained assignment stores 0 in the field first and then copies that value into
            // the property.
            JobID = _jobID = 0;
            DateEntered = _dateEntered = null;
            DepotName = _depotName = "";
            Reference = _reference = "";
            Inv_Num = _inv_Num = "";
            Salesperson = _salesperson = "";
            Cust_Name = _cust_Name = "";
            JobName = _jobName = "";
            JobCity = _jobCity = "";
            CrewName = _crewName = "";
            SchStartDate = _schStartDate = null;
            SchCompDate = _schCompDate = null;
            Track1Description = _track1Description = "";
            Track2Description = _track2Description = "";
            ActualStartDate = _actualStartDate = null;
            ActualCompDate = _actualCompDate = null;
            NoCrew = _noCrew = false;
            NoOrder = _noOrder = 0;
            JobCompleted = _jobCompleted = 0;
            JobNumber = _jobNumber = "";
            ScheduledBy = _scheduledBy = "";
            EditBy = _editBy = "";
            EditReason = _editReason = "";
            EditDate = _editDate = null;
            FollowUpEmployee = _followUpEmployee = "";
            FollowUpDescription = _followUpDescription = "";
            WarehousePrep = _warehousePrep = "";
            SchTimeID = _schTimeID = 0;
            ActTimeID = _actTimeID = 0;
            JobState = _jobState = "";
            JobZip = _jobZip = "";
            JobAddress = _jobAddress = "";
            Telephone1 = _telephone1 = "";
            Telephone2 = _telephone2 = "";
            UserChoice1 = _userChoice1 = 0;
            UserChoice2 = _userChoice2 = 0;
            Stop = _stop = "";
            PrintRFMSWO = _printRFMSWO = false;
            DeductCapacity = _deductCapacity = 0;
            Unused = _unused = "";
            Occupied = _occupied = 0;
            HandHeld = _handHeld = false;
            Reschedule = _reschedule = "";
            SecondaryCrew = _secondaryCrew = "";
            TimeEntered = _timeEntered = null;
            EditTime = _editTime = null;
            JobAddress2 = _jobAddress2 = "";
            AllDayJob = _allDayJob = false;
            SkipSat = _skipSat = false;
            SkipSun = _skipSun = false;
            SkipDayOff = _skipDayOff = false;
            SkipZeroCap = _skipZeroCap = false;
            Switch1 = _switch1 = 0;
            Switch2 = _switch2 = 0;
            Switch3 = _switch3 = 0;
            Switch4 = _switch4 = 0;
            Field1 = _field1 = "";
            Mp2ID = _mp2ID = 0;
            Cancelled = _cancelled = false;
            Store_Code = _store_Code = 0;
            Phase = _phase = "";
            Tract = _tract = "";
            Block = _block = "";
            Lot = _lot = "";
            PreWalkDate = _preWalkDate = null;
            IPM_IsDeclined = _iPM_IsDeclined = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Passes true here, whereas the reader constructor passes false after a row has been
            // copied in, so the hook can tell a new object from a loaded one.
            AddOnInit(true);
        }

        /// <summary>
        /// Runs the default constructor first, so every member has its default before the row's
        /// values overwrite it. The reader must already be positioned on a row; Query calls Read
        /// before using this constructor.
        /// </summary>
        internal XJOBHDR(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads each column by the ordinal it has in BASE_QUERY, setting both the property and its
        /// snapshot field so that right after loading or Refresh no column counts as changed. Dates
        /// are read as strings and parsed, flag columns are read as bytes and turned into bool, and
        /// only ordinals 67 and 69 go through a helper that allows NULL; the typed SqlDataReader
        /// getters used for the rest throw on a NULL value, so those columns are expected to hold
        /// values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key; after this line ExistsInDatabase is true for any nonzero id.
            JobID = _jobID = rs.GetInt32(0);
            // The date column is fetched with GetString and parsed by Date.DateFromString, so the
            // reader must return it as text.
            DateEntered = _dateEntered = Date.DateFromString(rs.GetString(1));
            // Every text column passes through Utilities.EvalStringIgnoreTab before it is stored
            // in both the property and the snapshot, so Save compares against the processed value,
            // not the raw column.
            DepotName = _depotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Reference = _reference = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Salesperson = _salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Cust_Name = _cust_Name = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            JobName = _jobName = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            JobCity = _jobCity = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            CrewName = _crewName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            SchStartDate = _schStartDate = Date.DateFromString(rs.GetString(10));
            SchCompDate = _schCompDate = Date.DateFromString(rs.GetString(11));
            Track1Description = _track1Description = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Track2Description = _track2Description = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ActualStartDate = _actualStartDate = Date.DateFromString(rs.GetString(14));
            ActualCompDate = _actualCompDate = Date.DateFromString(rs.GetString(15));
            // The flag is read as a byte and converted by Utilities.ConvertType with false as the
            // fallback value.
            NoCrew = _noCrew = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            // Kept as the raw byte, unlike the byte columns converted to bool.
            NoOrder = _noOrder = rs.GetByte(17);
            JobCompleted = _jobCompleted = rs.GetByte(18);
            JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            ScheduledBy = _scheduledBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            EditBy = _editBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            EditReason = _editReason = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            EditDate = _editDate = Date.DateFromString(rs.GetString(23));
            FollowUpEmployee = _followUpEmployee = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            FollowUpDescription = _followUpDescription = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            WarehousePrep = _warehousePrep = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            SchTimeID = _schTimeID = rs.GetByte(27);
            ActTimeID = _actTimeID = rs.GetByte(28);
            JobState = _jobState = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            JobZip = _jobZip = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            JobAddress = _jobAddress = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            Telephone1 = _telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Telephone2 = _telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            UserChoice1 = _userChoice1 = rs.GetByte(34);
            UserChoice2 = _userChoice2 = rs.GetByte(35);
            Stop = _stop = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            PrintRFMSWO = _printRFMSWO = Utilities.ConvertType<bool>(rs.GetByte(37), false);
            // Read with GetDouble, so the column has to come back as a double-precision value.
            DeductCapacity = _deductCapacity = rs.GetDouble(38);
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            Occupied = _occupied = rs.GetByte(40);
            HandHeld = _handHeld = Utilities.ConvertType<bool>(rs.GetByte(41), false);
            Reschedule = _reschedule = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            SecondaryCrew = _secondaryCrew = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            // The time columns are fetched as strings and parsed by the Time type's own database
            // parser, not by Date.DateFromString.
            TimeEntered = _timeEntered = Time.TimeOrNullFromDatabase(rs.GetString(44));
            EditTime = _editTime = Time.TimeOrNullFromDatabase(rs.GetString(45));
            JobAddress2 = _jobAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            AllDayJob = _allDayJob = Utilities.ConvertType<bool>(rs.GetByte(47), false);
            SkipSat = _skipSat = Utilities.ConvertType<bool>(rs.GetByte(48), false);
            SkipSun = _skipSun = Utilities.ConvertType<bool>(rs.GetByte(49), false);
            SkipDayOff = _skipDayOff = Utilities.ConvertType<bool>(rs.GetByte(50), false);
            SkipZeroCap = _skipZeroCap = Utilities.ConvertType<bool>(rs.GetByte(51), false);
            Switch1 = _switch1 = rs.GetByte(52);
            Switch2 = _switch2 = rs.GetByte(53);
            Switch3 = _switch3 = rs.GetByte(54);
            Switch4 = _switch4 = rs.GetByte(55);
            Field1 = _field1 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            Mp2ID = _mp2ID = rs.GetInt32(57);
            Cancelled = _cancelled = Utilities.ConvertType<bool>(rs.GetByte(58), false);
            Store_Code = _store_Code = rs.GetInt32(59);
            Phase = _phase = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            Tract = _tract = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            Block = _block = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            Lot = _lot = Utilities.EvalStringIgnoreTab(rs.GetString(63));
            PreWalkDate = _preWalkDate = Date.DateFromString(rs.GetString(64));
            IPM_IsDeclined = _iPM_IsDeclined = Utilities.ConvertType<bool>(rs.GetByte(65), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(66));
            // The audit timestamps are the only columns read through SqlHelper.GetNullableDate,
            // which takes the reader and ordinal and fills a DateTime?.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 67);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(68));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 69);
        }

        /// <summary>
        /// Only code in this assembly can set the key: Save sets it from the new identity after an
        /// insert, and Delete resets it to 0.
        /// </summary>
        public int JobID { get; internal set; }
        /// <summary>
        /// The public properties hold the current values. Their setters only store, so assigning
        /// one marks nothing; Save finds the change later by comparing with the snapshot field.
        /// </summary>
        public Date DateEntered { get; set; }
        public string DepotName { get; set; }
        public string Reference { get; set; }
        public string Inv_Num { get; set; }
        public string Salesperson { get; set; }
        public string Cust_Name { get; set; }
        public string JobName { get; set; }
        public string JobCity { get; set; }
        public string CrewName { get; set; }
        public Date SchStartDate { get; set; }
        public Date SchCompDate { get; set; }
        public string Track1Description { get; set; }
        public string Track2Description { get; set; }
        public Date ActualStartDate { get; set; }
        public Date ActualCompDate { get; set; }
        public bool NoCrew { get; set; }
        public byte NoOrder { get; set; }
        public byte JobCompleted { get; set; }
        public string JobNumber { get; set; }
        public string ScheduledBy { get; set; }
        public string EditBy { get; set; }
        public string EditReason { get; set; }
        public Date EditDate { get; set; }
        public string FollowUpEmployee { get; set; }
        public string FollowUpDescription { get; set; }
        public string WarehousePrep { get; set; }
        public byte SchTimeID { get; set; }
        public byte ActTimeID { get; set; }
        public string JobState { get; set; }
        public string JobZip { get; set; }
        public string JobAddress { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public byte UserChoice1 { get; set; }
        public byte UserChoice2 { get; set; }
        public string Stop { get; set; }
        public bool PrintRFMSWO { get; set; }
        public double DeductCapacity { get; set; }
        public string Unused { get; set; }
        public byte Occupied { get; set; }
        public bool HandHeld { get; set; }
        public string Reschedule { get; set; }
        public string SecondaryCrew { get; set; }
        public Time TimeEntered { get; set; }
        public Time EditTime { get; set; }
        public string JobAddress2 { get; set; }
        public bool AllDayJob { get; set; }
        public bool SkipSat { get; set; }
        public bool SkipSun { get; set; }
        public bool SkipDayOff { get; set; }
        public bool SkipZeroCap { get; set; }
        public byte Switch1 { get; set; }
        public byte Switch2 { get; set; }
        public byte Switch3 { get; set; }
        public byte Switch4 { get; set; }
        public string Field1 { get; set; }
        public int Mp2ID { get; set; }
        public bool Cancelled { get; set; }
        public int Store_Code { get; set; }
        public string Phase { get; set; }
        public string Tract { get; set; }
        public string Block { get; set; }
        public string Lot { get; set; }
        public Date PreWalkDate { get; set; }
        public bool IPM_IsDeclined { get; set; }
        /// <summary>
        /// The audit values can be set only inside this assembly and are never written by Save.
        /// LastChangedDateTime, as loaded, is what the UPDATE in Save matches on.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Decides whether Save runs an UPDATE or an INSERT, and which ModelOperation is reported
        /// and validated.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return JobID != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "1234", or "0" for an object not yet saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return JobID + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here from ExistsInDatabase before PreSave or validation run,
            // and the same ores.Operation is handed to the validator.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command is used for the whole save and disposed when the block ends; every
                // parameter added below lands on it.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so the validator sees the object as PreSave
                    // left it.
                    PreSave(ores, skipValidation);
                    // With skipValidation true no validator is built and ores.Validation is not
                    // set here.
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When ores reports an error nothing is written and PostSave is not called.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no changed column; then no result is
                        // added, Refresh is skipped, but PostSave still runs.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends a piece with a leading comma and adds
                            // its parameter. If only JobName and Stop changed, set ends as
                            // ",[JobName]=@JobName,[Stop]=@Stop" and Substring(1) later drops the
                            // first comma.
                            string set = "";
                            // Date values are compared with the != operator of the Date type, so
                            // what counts as changed here depends on how that type defines it.
                            if (DateEntered != _dateEntered) { set += ",[DateEntered]=@DateEntered"; SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered); }
                            // String columns are compared with C# string equality, which compares
                            // text, so setting the same text as loaded adds nothing to the
                            // statement.
                            if (DepotName != _depotName) { set += ",[DepotName]=@DepotName"; SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.VarChar, DEPOTNAME_SIZE, EvalSqlString(false, true, DepotName)); }
                            if (Reference != _reference) { set += ",[Reference]=@Reference"; SqlHelper.AddWithValue(cmd, "@Reference", SqlDbType.VarChar, REFERENCE_SIZE, EvalSqlString(false, true, Reference)); }
                            if (Inv_Num != _inv_Num) { set += ",[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num)); }
                            if (Salesperson != _salesperson) { set += ",[Salesperson]=@Salesperson"; SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson)); }
                            if (Cust_Name != _cust_Name) { set += ",[Cust_Name]=@Cust_Name"; SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name)); }
                            if (JobName != _jobName) { set += ",[JobName]=@JobName"; SqlHelper.AddWithValue(cmd, "@JobName", SqlDbType.VarChar, JOBNAME_SIZE, EvalSqlString(false, true, JobName)); }
                            if (JobCity != _jobCity) { set += ",[JobCity]=@JobCity"; SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, EvalSqlString(false, true, JobCity)); }
                            if (CrewName != _crewName) { set += ",[CrewName]=@CrewName"; SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName)); }
                            if (SchStartDate != _schStartDate) { set += ",[SchStartDate]=@SchStartDate"; SqlHelper.AddWithValue(cmd, "@SchStartDate", SchStartDate); }
                            if (SchCompDate != _schCompDate) { set += ",[SchCompDate]=@SchCompDate"; SqlHelper.AddWithValue(cmd, "@SchCompDate", SchCompDate); }
                            if (Track1Description != _track1Description) { set += ",[Track1Description]=@Track1Description"; SqlHelper.AddWithValue(cmd, "@Track1Description", SqlDbType.VarChar, TRACK1DESCRIPTION_SIZE, EvalSqlString(false, true, Track1Description)); }
                            if (Track2Description != _track2Description) { set += ",[Track2Description]=@Track2Description"; SqlHelper.AddWithValue(cmd, "@Track2Description", SqlDbType.VarChar, TRACK2DESCRIPTION_SIZE, EvalSqlString(false, true, Track2Description)); }
                            if (ActualStartDate != _actualStartDate) { set += ",[ActualStartDate]=@ActualStartDate"; SqlHelper.AddWithValue(cmd, "@ActualStartDate", ActualStartDate); }
                            if (ActualCompDate != _actualCompDate) { set += ",[ActualCompDate]=@ActualCompDate"; SqlHelper.AddWithValue(cmd, "@ActualCompDate", ActualCompDate); }
                            // Sent as bool although Init reads the column as a byte.
                            if (NoCrew != _noCrew) { set += ",[NoCrew]=@NoCrew"; SqlHelper.AddWithValue(cmd, "@NoCrew", NoCrew); }
                            if (NoOrder != _noOrder) { set += ",[NoOrder]=@NoOrder"; SqlHelper.AddWithValue(cmd, "@NoOrder", NoOrder); }
                            if (JobCompleted != _jobCompleted) { set += ",[JobCompleted]=@JobCompleted"; SqlHelper.AddWithValue(cmd, "@JobCompleted", JobCompleted); }
                            if (JobNumber != _jobNumber) { set += ",[JobNumber]=@JobNumber"; SqlHelper.AddWithValue(cmd, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber)); }
                            if (ScheduledBy != _scheduledBy) { set += ",[ScheduledBy]=@ScheduledBy"; SqlHelper.AddWithValue(cmd, "@ScheduledBy", SqlDbType.VarChar, SCHEDULEDBY_SIZE, EvalSqlString(false, true, ScheduledBy)); }
                            if (EditBy != _editBy) { set += ",[EditBy]=@EditBy"; SqlHelper.AddWithValue(cmd, "@EditBy", SqlDbType.VarChar, EDITBY_SIZE, EvalSqlString(false, true, EditBy)); }
                            if (EditReason != _editReason) { set += ",[EditReason]=@EditReason"; SqlHelper.AddWithValue(cmd, "@EditReason", SqlDbType.VarChar, EDITREASON_SIZE, EvalSqlString(false, true, EditReason)); }
                            if (EditDate != _editDate) { set += ",[EditDate]=@EditDate"; SqlHelper.AddWithValue(cmd, "@EditDate", EditDate); }
                            if (FollowUpEmployee != _followUpEmployee) { set += ",[FollowUpEmployee]=@FollowUpEmployee"; SqlHelper.AddWithValue(cmd, "@FollowUpEmployee", SqlDbType.VarChar, FOLLOWUPEMPLOYEE_SIZE, EvalSqlString(false, true, FollowUpEmployee)); }
                            if (FollowUpDescription != _followUpDescription) { set += ",[FollowUpDescription]=@FollowUpDescription"; SqlHelper.AddWithValue(cmd, "@FollowUpDescription", SqlDbType.VarChar, FOLLOWUPDESCRIPTION_SIZE, EvalSqlString(false, true, FollowUpDescription)); }
                            if (WarehousePrep != _warehousePrep) { set += ",[WarehousePrep]=@WarehousePrep"; SqlHelper.AddWithValue(cmd, "@WarehousePrep", SqlDbType.VarChar, WAREHOUSEPREP_SIZE, EvalSqlString(false, true, WarehousePrep)); }
                            if (SchTimeID != _schTimeID) { set += ",[SchTimeID]=@SchTimeID"; SqlHelper.AddWithValue(cmd, "@SchTimeID", SchTimeID); }
                            if (ActTimeID != _actTimeID) { set += ",[ActTimeID]=@ActTimeID"; SqlHelper.AddWithValue(cmd, "@ActTimeID", ActTimeID); }
                            if (JobState != _jobState) { set += ",[JobState]=@JobState"; SqlHelper.AddWithValue(cmd, "@JobState", SqlDbType.VarChar, JOBSTATE_SIZE, EvalSqlString(false, true, JobState)); }
                            if (JobZip != _jobZip) { set += ",[JobZip]=@JobZip"; SqlHelper.AddWithValue(cmd, "@JobZip", SqlDbType.VarChar, JOBZIP_SIZE, EvalSqlString(false, true, JobZip)); }
                            if (JobAddress != _jobAddress) { set += ",[JobAddress]=@JobAddress"; SqlHelper.AddWithValue(cmd, "@JobAddress", SqlDbType.VarChar, JOBADDRESS_SIZE, EvalSqlString(false, true, JobAddress)); }
                            if (Telephone1 != _telephone1) { set += ",[Telephone1]=@Telephone1"; SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1)); }
                            if (Telephone2 != _telephone2) { set += ",[Telephone2]=@Telephone2"; SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2)); }
                            if (UserChoice1 != _userChoice1) { set += ",[UserChoice1]=@UserChoice1"; SqlHelper.AddWithValue(cmd, "@UserChoice1", UserChoice1); }
                            if (UserChoice2 != _userChoice2) { set += ",[UserChoice2]=@UserChoice2"; SqlHelper.AddWithValue(cmd, "@UserChoice2", UserChoice2); }
                            if (Stop != _stop) { set += ",[Stop]=@Stop"; SqlHelper.AddWithValue(cmd, "@Stop", SqlDbType.VarChar, STOP_SIZE, EvalSqlString(false, true, Stop)); }
                            if (PrintRFMSWO != _printRFMSWO) { set += ",[PrintRFMSWO]=@PrintRFMSWO"; SqlHelper.AddWithValue(cmd, "@PrintRFMSWO", PrintRFMSWO); }
                            // An exact double comparison: any difference in the value, however
                            // small, puts the column in the update.
                            if (DeductCapacity != _deductCapacity) { set += ",[DeductCapacity]=@DeductCapacity"; SqlHelper.AddWithValue(cmd, "@DeductCapacity", DeductCapacity); }
                            if (Unused != _unused) { set += ",[Unused]=@Unused"; SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused)); }
                            if (Occupied != _occupied) { set += ",[Occupied]=@Occupied"; SqlHelper.AddWithValue(cmd, "@Occupied", Occupied); }
                            if (HandHeld != _handHeld) { set += ",[HandHeld]=@HandHeld"; SqlHelper.AddWithValue(cmd, "@HandHeld", HandHeld); }
                            if (Reschedule != _reschedule) { set += ",[Reschedule]=@Reschedule"; SqlHelper.AddWithValue(cmd, "@Reschedule", SqlDbType.VarChar, RESCHEDULE_SIZE, EvalSqlString(false, true, Reschedule)); }
                            if (SecondaryCrew != _secondaryCrew) { set += ",[SecondaryCrew]=@SecondaryCrew"; SqlHelper.AddWithValue(cmd, "@SecondaryCrew", SqlDbType.VarChar, SECONDARYCREW_SIZE, EvalSqlString(false, true, SecondaryCrew)); }
                            if (TimeEntered != _timeEntered) { set += ",[TimeEntered]=@TimeEntered"; SqlHelper.AddWithValue(cmd, "@TimeEntered", TimeEntered); }
                            if (EditTime != _editTime) { set += ",[EditTime]=@EditTime"; SqlHelper.AddWithValue(cmd, "@EditTime", EditTime); }
                            if (JobAddress2 != _jobAddress2) { set += ",[JobAddress2]=@JobAddress2"; SqlHelper.AddWithValue(cmd, "@JobAddress2", SqlDbType.VarChar, JOBADDRESS2_SIZE, EvalSqlString(false, true, JobAddress2)); }
                            if (AllDayJob != _allDayJob) { set += ",[AllDayJob]=@AllDayJob"; SqlHelper.AddWithValue(cmd, "@AllDayJob", AllDayJob); }
                            if (SkipSat != _skipSat) { set += ",[SkipSat]=@SkipSat"; SqlHelper.AddWithValue(cmd, "@SkipSat", SkipSat); }
                            if (SkipSun != _skipSun) { set += ",[SkipSun]=@SkipSun"; SqlHelper.AddWithValue(cmd, "@SkipSun", SkipSun); }
                            if (SkipDayOff != _skipDayOff) { set += ",[SkipDayOff]=@SkipDayOff"; SqlHelper.AddWithValue(cmd, "@SkipDayOff", SkipDayOff); }
                            if (SkipZeroCap != _skipZeroCap) { set += ",[SkipZeroCap]=@SkipZeroCap"; SqlHelper.AddWithValue(cmd, "@SkipZeroCap", SkipZeroCap); }
                            if (Switch1 != _switch1) { set += ",[Switch1]=@Switch1"; SqlHelper.AddWithValue(cmd, "@Switch1", Switch1); }
                            if (Switch2 != _switch2) { set += ",[Switch2]=@Switch2"; SqlHelper.AddWithValue(cmd, "@Switch2", Switch2); }
                            if (Switch3 != _switch3) { set += ",[Switch3]=@Switch3"; SqlHelper.AddWithValue(cmd, "@Switch3", Switch3); }
                            if (Switch4 != _switch4) { set += ",[Switch4]=@Switch4"; SqlHelper.AddWithValue(cmd, "@Switch4", Switch4); }
                            if (Field1 != _field1) { set += ",[Field1]=@Field1"; SqlHelper.AddWithValue(cmd, "@Field1", SqlDbType.VarChar, FIELD1_SIZE, EvalSqlString(false, true, Field1)); }
                            if (Mp2ID != _mp2ID) { set += ",[Mp2ID]=@Mp2ID"; SqlHelper.AddWithValue(cmd, "@Mp2ID", Mp2ID); }
                            if (Cancelled != _cancelled) { set += ",[Cancelled]=@Cancelled"; SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled); }
                            if (Store_Code != _store_Code) { set += ",[Store_Code]=@Store_Code"; SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code); }
                            if (Phase != _phase) { set += ",[Phase]=@Phase"; SqlHelper.AddWithValue(cmd, "@Phase", SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase)); }
                            if (Tract != _tract) { set += ",[Tract]=@Tract"; SqlHelper.AddWithValue(cmd, "@Tract", SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract)); }
                            if (Block != _block) { set += ",[Block]=@Block"; SqlHelper.AddWithValue(cmd, "@Block", SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block)); }
                            if (Lot != _lot) { set += ",[Lot]=@Lot"; SqlHelper.AddWithValue(cmd, "@Lot", SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot)); }
                            if (PreWalkDate != _preWalkDate) { set += ",[PreWalkDate]=@PreWalkDate"; SqlHelper.AddWithValue(cmd, "@PreWalkDate", PreWalkDate); }
                            // The last column checked. JobID and the four audit columns are never
                            // placed in the SET list.
                            if (IPM_IsDeclined != _iPM_IsDeclined) { set += ",[IPM_IsDeclined]=@IPM_IsDeclined"; SqlHelper.AddWithValue(cmd, "@IPM_IsDeclined", IPM_IsDeclined); }
                            // An empty set means no statement is run and res stays null.
                            if (set.Length > 0)
                            {
                                // Matching the row on both the key and the LastChangedDateTime
                                // loaded with it makes the update hit zero rows if someone else
                                // saved the row since. A NULL value needs IS NULL, because an
                                // equality test against NULL never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[XJOBHDR] SET " + set.Substring(1) + " WHERE [JobID]=@JobID AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@JobID", JobID);
                                // The parameter exists only when the WHERE text refers to it, so
                                // the text and the parameters stay in step.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The command now holds only the changed-column parameters plus
                                // @JobID and possibly @LastChangedDateTime.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Lists every column except JobID, which the database assigns as an
                            // identity, and the four audit columns, which this statement never
                            // supplies. Each name in the column list must have a matching
                            // parameter added below.
                            cmd.CommandText = "INSERT INTO [dbo].[XJOBHDR] ([DateEntered],[DepotName],[Reference],[Inv_Num],[Salesperson],[Cust_Name],[JobName],[JobCity],[CrewName],[SchStartDate],[SchCompDate],[Track1Description],[Track2Description],[ActualStartDate],[ActualCompDate],[NoCrew],[NoOrder],[JobCompleted],[JobNumber],[ScheduledBy],[EditBy],[EditReason],[EditDate],[FollowUpEmployee],[FollowUpDescription],[WarehousePrep],[SchTimeID],[ActTimeID],[JobState],[JobZip],[JobAddress],[Telephone1],[Telephone2],[UserChoice1],[UserChoice2],[Stop],[PrintRFMSWO],[DeductCapacity],[Unused],[Occupied],[HandHeld],[Reschedule],[SecondaryCrew],[TimeEntered],[EditTime],[JobAddress2],[AllDayJob],[SkipSat],[SkipSun],[SkipDayOff],[SkipZeroCap],[Switch1],[Switch2],[Switch3],[Switch4],[Field1],[Mp2ID],[Cancelled],[Store_Code],[Phase],[Tract],[Block],[Lot],[PreWalkDate],[IPM_IsDeclined]) VALUES (@DateEntered,@DepotName,@Reference,@Inv_Num,@Salesperson,@Cust_Name,@JobName,@JobCity,@CrewName,@SchStartDate,@SchCompDate,@Track1Description,@Track2Description,@ActualStartDate,@ActualCompDate,@NoCrew,@NoOrder,@JobCompleted,@JobNumber,@ScheduledBy,@EditBy,@EditReason,@EditDate,@FollowUpEmployee,@FollowUpDescription,@WarehousePrep,@SchTimeID,@ActTimeID,@JobState,@JobZip,@JobAddress,@Telephone1,@Telephone2,@UserChoice1,@UserChoice2,@Stop,@PrintRFMSWO,@DeductCapacity,@Unused,@Occupied,@HandHeld,@Reschedule,@SecondaryCrew,@TimeEntered,@EditTime,@JobAddress2,@AllDayJob,@SkipSat,@SkipSun,@SkipDayOff,@SkipZeroCap,@Switch1,@Switch2,@Switch3,@Switch4,@Field1,@Mp2ID,@Cancelled,@Store_Code,@Phase,@Tract,@Block,@Lot,@PreWalkDate,@IPM_IsDeclined)";
                            // On insert every column is sent with its current property value; the
                            // snapshot fields are not consulted.
                            SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
                            SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.VarChar, DEPOTNAME_SIZE, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(cmd, "@Reference", SqlDbType.VarChar, REFERENCE_SIZE, EvalSqlString(false, true, Reference));
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                            SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
                            SqlHelper.AddWithValue(cmd, "@JobName", SqlDbType.VarChar, JOBNAME_SIZE, EvalSqlString(false, true, JobName));
                            SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, EvalSqlString(false, true, JobCity));
                            SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName));
                            SqlHelper.AddWithValue(cmd, "@SchStartDate", SchStartDate);
                            SqlHelper.AddWithValue(cmd, "@SchCompDate", SchCompDate);
                            SqlHelper.AddWithValue(cmd, "@Track1Description", SqlDbType.VarChar, TRACK1DESCRIPTION_SIZE, EvalSqlString(false, true, Track1Description));
                            SqlHelper.AddWithValue(cmd, "@Track2Description", SqlDbType.VarChar, TRACK2DESCRIPTION_SIZE, EvalSqlString(false, true, Track2Description));
                            SqlHelper.AddWithValue(cmd, "@ActualStartDate", ActualStartDate);
                            SqlHelper.AddWithValue(cmd, "@ActualCompDate", ActualCompDate);
                            SqlHelper.AddWithValue(cmd, "@NoCrew", NoCrew);
                            SqlHelper.AddWithValue(cmd, "@NoOrder", NoOrder);
                            SqlHelper.AddWithValue(cmd, "@JobCompleted", JobCompleted);
                            SqlHelper.AddWithValue(cmd, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
                            SqlHelper.AddWithValue(cmd, "@ScheduledBy", SqlDbType.VarChar, SCHEDULEDBY_SIZE, EvalSqlString(false, true, ScheduledBy));
                            SqlHelper.AddWithValue(cmd, "@EditBy", SqlDbType.VarChar, EDITBY_SIZE, EvalSqlString(false, true, EditBy));
                            SqlHelper.AddWithValue(cmd, "@EditReason", SqlDbType.VarChar, EDITREASON_SIZE, EvalSqlString(false, true, EditReason));
                            SqlHelper.AddWithValue(cmd, "@EditDate", EditDate);
                            SqlHelper.AddWithValue(cmd, "@FollowUpEmployee", SqlDbType.VarChar, FOLLOWUPEMPLOYEE_SIZE, EvalSqlString(false, true, FollowUpEmployee));
                            SqlHelper.AddWithValue(cmd, "@FollowUpDescription", SqlDbType.VarChar, FOLLOWUPDESCRIPTION_SIZE, EvalSqlString(false, true, FollowUpDescription));
                            SqlHelper.AddWithValue(cmd, "@WarehousePrep", SqlDbType.VarChar, WAREHOUSEPREP_SIZE, EvalSqlString(false, true, WarehousePrep));
                            SqlHelper.AddWithValue(cmd, "@SchTimeID", SchTimeID);
                            SqlHelper.AddWithValue(cmd, "@ActTimeID", ActTimeID);
                            SqlHelper.AddWithValue(cmd, "@JobState", SqlDbType.VarChar, JOBSTATE_SIZE, EvalSqlString(false, true, JobState));
                            SqlHelper.AddWithValue(cmd, "@JobZip", SqlDbType.VarChar, JOBZIP_SIZE, EvalSqlString(false, true, JobZip));
                            SqlHelper.AddWithValue(cmd, "@JobAddress", SqlDbType.VarChar, JOBADDRESS_SIZE, EvalSqlString(false, true, JobAddress));
                            SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
                            SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
                            SqlHelper.AddWithValue(cmd, "@UserChoice1", UserChoice1);
                            SqlHelper.AddWithValue(cmd, "@UserChoice2", UserChoice2);
                            SqlHelper.AddWithValue(cmd, "@Stop", SqlDbType.VarChar, STOP_SIZE, EvalSqlString(false, true, Stop));
                            SqlHelper.AddWithValue(cmd, "@PrintRFMSWO", PrintRFMSWO);
                            SqlHelper.AddWithValue(cmd, "@DeductCapacity", DeductCapacity);
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                            SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);
                            SqlHelper.AddWithValue(cmd, "@HandHeld", HandHeld);
                            SqlHelper.AddWithValue(cmd, "@Reschedule", SqlDbType.VarChar, RESCHEDULE_SIZE, EvalSqlString(false, true, Reschedule));
                            SqlHelper.AddWithValue(cmd, "@SecondaryCrew", SqlDbType.VarChar, SECONDARYCREW_SIZE, EvalSqlString(false, true, SecondaryCrew));
                            SqlHelper.AddWithValue(cmd, "@TimeEntered", TimeEntered);
                            SqlHelper.AddWithValue(cmd, "@EditTime", EditTime);
                            SqlHelper.AddWithValue(cmd, "@JobAddress2", SqlDbType.VarChar, JOBADDRESS2_SIZE, EvalSqlString(false, true, JobAddress2));
                            SqlHelper.AddWithValue(cmd, "@AllDayJob", AllDayJob);
                            SqlHelper.AddWithValue(cmd, "@SkipSat", SkipSat);
                            SqlHelper.AddWithValue(cmd, "@SkipSun", SkipSun);
                            SqlHelper.AddWithValue(cmd, "@SkipDayOff", SkipDayOff);
                            SqlHelper.AddWithValue(cmd, "@SkipZeroCap", SkipZeroCap);
                            SqlHelper.AddWithValue(cmd, "@Switch1", Switch1);
                            SqlHelper.AddWithValue(cmd, "@Switch2", Switch2);
                            SqlHelper.AddWithValue(cmd, "@Switch3", Switch3);
                            SqlHelper.AddWithValue(cmd, "@Switch4", Switch4);
                            SqlHelper.AddWithValue(cmd, "@Field1", SqlDbType.VarChar, FIELD1_SIZE, EvalSqlString(false, true, Field1));
                            SqlHelper.AddWithValue(cmd, "@Mp2ID", Mp2ID);
                            SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled);
                            SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                            SqlHelper.AddWithValue(cmd, "@Phase", SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase));
                            SqlHelper.AddWithValue(cmd, "@Tract", SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract));
                            SqlHelper.AddWithValue(cmd, "@Block", SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block));
                            SqlHelper.AddWithValue(cmd, "@Lot", SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot));
                            SqlHelper.AddWithValue(cmd, "@PreWalkDate", PreWalkDate);
                            SqlHelper.AddWithValue(cmd, "@IPM_IsDeclined", IPM_IsDeclined);
                            // Runs the insert and returns the new identity in the response when it
                            // succeeds.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key makes ExistsInDatabase true, and Refresh below
                                // needs it to query the new row by JobID.
                                JobID = (int)res.Identity;
                            }
                        }
                        // Null only when an update had no changed columns; both successful and
                        // failed writes are recorded.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading copies the row into properties and snapshot fields
                                // alike, so no column counts as changed afterwards, and it picks
                                // up the row's current LastChangedDateTime that the next update
                                // will match on. Its return value is ignored.
                                Refresh();
                            }
                        }
                        // Runs after the result is recorded whether the write succeeded or failed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from SQL, validation or the hooks, is logged and added to the
                // response; the caller gets the response, not an exception.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads the row with the current JobID through Init. It returns true only when a row was
        /// found; when none is found, or an exception is caught before Init runs, the object keeps
        /// its values and false comes back.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so a WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [JobID]=@JobID";
                    SqlHelper.AddWithValue(cmd, "@JobID", JobID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; JobID is the key, so there is at most one.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static XJOBHDR Get(int jobID)
        {
            // The single value is bound as @P0 by Query, and FirstOrDefault yields null for an
            // empty list.
            return Query(BASE_QUERY + "WHERE [JobID]=@P0", jobID).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<XJOBHDR> Query(string sql, params object[] values)
        {
            // Values bind by position, so values[0] becomes @P0 and values[1] becomes @P1. If an
            // exception occurs while rows are read, the rows already added are still returned.
            // BASE_QUERY reads with the NOLOCK table hint, so no shared locks are taken on the
            // table.
            List<XJOBHDR> list = new List<XJOBHDR>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a new object through the reader constructor, whose
                            // values are also its snapshot.
                            list.Add(new XJOBHDR(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validates for Delete unless skipped, then deletes by JobID alone, without the
        /// LastChangedDateTime match that Save uses. PostDelete is called once the result is added,
        /// whether the delete succeeded or failed, and exceptions are logged and added to the
        /// response instead of being thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[XJOBHDR] WHERE [JobID]=@JobID";
                        SqlHelper.AddWithValue(cmd, "@JobID", JobID);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // Called before the reset below, so it still sees the deleted row's JobID.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            JobID = _jobID = 0;
                            // Only the key and audit values are cleared; the other properties keep
                            // their current values, and a later Save inserts them all, since the
                            // insert path ignores the snapshot fields.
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
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// Comments for the job are kept under its JobID.
        /// </summary>
        public int CommentRecordSeqNum
        {
            // An unsaved object returns 0 here.
            get { return JobID; }
        }

        /// <summary>
        /// Together with LockValue1 this identifies the lock for one job.
        /// </summary>
        public Zenlavo.Locking.LockType LockType
        {
            get { return Zenlavo.Locking.LockType.SPJob; }
        }

        /// <summary>
        /// The key alone identifies the locked row, boxed as an int.
        /// </summary>
        public object LockValue1
        {
            get { return JobID; }
        }

        /// <summary>
        /// Not used for this lock type: one key value is enough.
        /// </summary>
        public object LockValue2
        {
            get { return null; }
        }

        /// <summary>
        /// Not used for this lock type.
        /// </summary>
        public object LockValue3
        {
            get { return null; }
        }

        /// <summary>
        /// The jobs of an order, by invoice number.
        /// </summary>
        public static List<XJOBHDR> Get(string invNum)
        {
            // A null invNum is searched as the empty string. Jobs come back in JobID order, and
            // the list is empty when none match or the query fails.
            return Query(BASE_QUERY + "WHERE [Inv_Num]=@P0 ORDER BY [JobID]", invNum ?? "");
        }

        /// <summary>
        /// Always the table name, whatever the object holds; DefaultFriendlyIdentity gives the key.
        /// </summary>
        public override string ToString()
        {
            return "XJOBHDR";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // With two arguments, Equals resolves to the static object.Equals, which compares the
            // boxed ints by value: keys 42 and 42 give true.
            return obj is XJOBHDR && Equals(((XJOBHDR)obj).JobID, JobID);
        }

        public override int GetHashCode()
        {
            // Agrees with Equals because both use only JobID. Save on a new object and Delete both
            // change JobID, so the hash changes too; an object used as a dictionary key or kept in
            // a hash set across those calls will no longer be found.
            return JobID.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[XJOBHDR].[JobID]," + //0
            "[XJOBHDR].[DateEntered]," + //1
            "[XJOBHDR].[DepotName]," + //2
            "[XJOBHDR].[Reference]," + //3
            "[XJOBHDR].[Inv_Num]," + //4
            "[XJOBHDR].[Salesperson]," + //5
            "[XJOBHDR].[Cust_Name]," + //6
            "[XJOBHDR].[JobName]," + //7
            "[XJOBHDR].[JobCity]," + //8
            "[XJOBHDR].[CrewName]," + //9
            "[XJOBHDR].[SchStartDate]," + //10
            "[XJOBHDR].[SchCompDate]," + //11
            "[XJOBHDR].[Track1Description]," + //12
            "[XJOBHDR].[Track2Description]," + //13
            "[XJOBHDR].[ActualStartDate]," + //14
            "[XJOBHDR].[ActualCompDate]," + //15
            "[XJOBHDR].[NoCrew]," + //16
            "[XJOBHDR].[NoOrder]," + //17
            "[XJOBHDR].[JobCompleted]," + //18
            "[XJOBHDR].[JobNumber]," + //19
            "[XJOBHDR].[ScheduledBy]," + //20
            "[XJOBHDR].[EditBy]," + //21
            "[XJOBHDR].[EditReason]," + //22
            "[XJOBHDR].[EditDate]," + //23
            "[XJOBHDR].[FollowUpEmployee]," + //24
            "[XJOBHDR].[FollowUpDescription]," + //25
            "[XJOBHDR].[WarehousePrep]," + //26
            "[XJOBHDR].[SchTimeID]," + //27
            "[XJOBHDR].[ActTimeID]," + //28
            "[XJOBHDR].[JobState]," + //29
            "[XJOBHDR].[JobZip]," + //30
            "[XJOBHDR].[JobAddress]," + //31
            "[XJOBHDR].[Telephone1]," + //32
            "[XJOBHDR].[Telephone2]," + //33
            "[XJOBHDR].[UserChoice1]," + //34
            "[XJOBHDR].[UserChoice2]," + //35
            "[XJOBHDR].[Stop]," + //36
            "[XJOBHDR].[PrintRFMSWO]," + //37
            "[XJOBHDR].[DeductCapacity]," + //38
            "[XJOBHDR].[Unused]," + //39
            "[XJOBHDR].[Occupied]," + //40
            "[XJOBHDR].[HandHeld]," + //41
            "[XJOBHDR].[Reschedule]," + //42
            "[XJOBHDR].[SecondaryCrew]," + //43
            "[XJOBHDR].[TimeEntered]," + //44
            "[XJOBHDR].[EditTime]," + //45
            "[XJOBHDR].[JobAddress2]," + //46
            "[XJOBHDR].[AllDayJob]," + //47
            "[XJOBHDR].[SkipSat]," + //48
            "[XJOBHDR].[SkipSun]," + //49
            "[XJOBHDR].[SkipDayOff]," + //50
            "[XJOBHDR].[SkipZeroCap]," + //51
            "[XJOBHDR].[Switch1]," + //52
            "[XJOBHDR].[Switch2]," + //53
            "[XJOBHDR].[Switch3]," + //54
            "[XJOBHDR].[Switch4]," + //55
            "[XJOBHDR].[Field1]," + //56
            "[XJOBHDR].[Mp2ID]," + //57
            "[XJOBHDR].[Cancelled]," + //58
            "[XJOBHDR].[Store_Code]," + //59
            "[XJOBHDR].[Phase]," + //60
            "[XJOBHDR].[Tract]," + //61
            "[XJOBHDR].[Block]," + //62
            "[XJOBHDR].[Lot]," + //63
            "[XJOBHDR].[PreWalkDate]," + //64
            "[XJOBHDR].[IPM_IsDeclined]," + //65
            "[XJOBHDR].[InsertedBy]," + //66
            "[XJOBHDR].[InsertedDateTime]," + //67
            "[XJOBHDR].[LastChangedBy]," + //68
            "[XJOBHDR].[LastChangedDateTime] " + //69
            "FROM [dbo].[XJOBHDR] WITH(NOLOCK) ";
    }
}
