using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Text;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Row model for the CMTSTHDR table. Each column has a public property and a private field of
    /// the same name. The field holds the value last loaded or saved, and Save compares the two to
    /// find which columns changed. Any code that writes both at once is marking that value as
    /// already stored.
    /// </summary>
    public class CMTSTHDR : AbstractModel  {
        /// <summary>
        /// There is a single logger for the class. Save, Refresh, Get and Delete log every caught
        /// exception here instead of rethrowing it.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(CMTSTHDR).FullName);

        #region Constants

        public static readonly string TABLE = "CMTSTHDR";

        public static readonly string CN_TestID = "TestID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_TestType = "TestType";
        public static readonly string CN_TestNumber = "TestNumber";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_StartDate = "StartDate";
        public static readonly string CN_EndDate = "EndDate";
        public static readonly string CN_TestedBy = "TestedBy";
        public static readonly string CN_Recurring = "Recurring";
        public static readonly string CN_MTAir = "MTAir";
        public static readonly string CN_MTHVAC = "MTHVAC";
        public static readonly string CN_OutsideTemp = "OutsideTemp";
        public static readonly string CN_SlabTemp = "SlabTemp";
        public static readonly string CN_SlabPH = "SlabPH";
        public static readonly string CN_AssignedTo = "AssignedTo";
        public static readonly string CN_AssignedToStatus = "AssignedToStatus";
        public static readonly string CN_DueDate = "DueDate";
        public static readonly string CN_Priority = "Priority";
        public static readonly string CN_Reminder = "Reminder";
        public static readonly string CN_ReminderDate = "ReminderDate";
        public static readonly string CN_ReminderTime = "ReminderTime";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The string sizes here match the lengths Save passes (100, 500, 10).
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int TESTTYPE_SIZE = 100;
        public static readonly int DETAILS_SIZE = 500;
        public static readonly int STARTDATE_SIZE = 8;
        public static readonly int ENDDATE_SIZE = 8;
        public static readonly int TESTEDBY_SIZE = 100;
        public static readonly int OUTSIDETEMP_SIZE = 10;
        public static readonly int SLABTEMP_SIZE = 10;
        public static readonly int SLABPH_SIZE = 10;
        public static readonly int ASSIGNEDTO_SIZE = 100;
        public static readonly int DUEDATE_SIZE = 8;
        public static readonly int REMINDERDATE_SIZE = 8;
        public static readonly int REMINDERTIME_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region "Member Variables"
        private int _testID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private byte _viewingRights;
        private byte _relatedTable;
        private int _relatedTableID;
        private bool _status;
        private bool _completed;
        private string _testType;
        private int _testNumber;
        private string _details;
        private Date _startDate;
        private Date _endDate;
        private string _testedBy;
        private bool _recurring;
        private bool _mTAir;
        private bool _mTHVAC;
        private string _outsideTemp;
        private string _slabTemp;
        private string _slabPH;
        private string _assignedTo;
        private bool _assignedToStatus;
        private Date _dueDate;
        private bool _priority;
        private bool _reminder;
        private Date _reminderDate;
        private Time _reminderTime;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region "Constructors"

        #region Default Constructor
        /// <summary>
        /// Create new instance of <see cref="CMTSTHDR " />
        /// </summary>
        public CMTSTHDR() : base() {
            // Assigning both property and field leaves a new instance with no pending differences.
            // It also leaves TestID at 0, which makes the first Save an insert.
            TestID = _testID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            ViewingRights = _viewingRights = 0;
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            Status = _status = false;
            Completed = _completed = false;
            TestType = _testType = "";
            TestNumber = _testNumber = 0;
            Details = _details = "";
            StartDate = _startDate = null;
            EndDate = _endDate = null;
            TestedBy = _testedBy = "";
            Recurring = _recurring = false;
            MTAir = _mTAir = false;
            MTHVAC = _mTHVAC = false;
            OutsideTemp = _outsideTemp = "";
            SlabTemp = _slabTemp = "";
            SlabPH = _slabPH = "";
            AssignedTo = _assignedTo = "";
            AssignedToStatus = _assignedToStatus = false;
            DueDate = _dueDate = null;
            Priority = _priority = false;
            Reminder = _reminder = false;
            ReminderDate = _reminderDate = null;
            ReminderTime = _reminderTime = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }//PUBLIC Constructor CMTSTHDR
        #endregion

        #region Clone Constructor
        /// <summary>
        /// Create new instance of <see cref="CMTSTHDR" /> from an existing <see cref="CMTSTHDR" />
        /// </summary>
        /// <param name="cmtsthdr">The instance of <see cref="CMTSTHDR" /> to copy data from</param>
        public CMTSTHDR(CMTSTHDR cmtsthdr, bool clearPrimaryKey = true) : this() {
            // With a null source, the instance stays at the default values set by this().
            if (cmtsthdr != null) {
                // By default the key is not copied, so TestID stays 0 and saving the copy inserts
                // a new row. Pass false to keep the key, and the copy will update the source's row
                // instead. The audit values, including LastChangedDateTime, are copied either way.
                if (!clearPrimaryKey)
                    TestID = _testID = cmtsthdr.TestID; //hidden
                DateCreated = _dateCreated = cmtsthdr.DateCreated;
                CreatedBy = _createdBy = cmtsthdr.CreatedBy;
                DateEdited = _dateEdited = cmtsthdr.DateEdited;
                EditedBy = _editedBy = cmtsthdr.EditedBy;
                ViewingRights = _viewingRights = cmtsthdr.ViewingRights;
                RelatedTable = _relatedTable = cmtsthdr.RelatedTable;
                RelatedTableID = _relatedTableID = cmtsthdr.RelatedTableID;
                Status = _status = cmtsthdr.Status;
                Completed = _completed = cmtsthdr.Completed;
                TestType = _testType = cmtsthdr.TestType;
                TestNumber = _testNumber = cmtsthdr.TestNumber;
                Details = _details = cmtsthdr.Details;
                StartDate = _startDate = cmtsthdr.StartDate;
                EndDate = _endDate = cmtsthdr.EndDate;
                TestedBy = _testedBy = cmtsthdr.TestedBy;
                Recurring = _recurring = cmtsthdr.Recurring;
                MTAir = _mTAir = cmtsthdr.MTAir;
                MTHVAC = _mTHVAC = cmtsthdr.MTHVAC;
                OutsideTemp = _outsideTemp = cmtsthdr.OutsideTemp;
                SlabTemp = _slabTemp = cmtsthdr.SlabTemp;
                SlabPH = _slabPH = cmtsthdr.SlabPH;
                AssignedTo = _assignedTo = cmtsthdr.AssignedTo;
                AssignedToStatus = _assignedToStatus = cmtsthdr.AssignedToStatus;
                DueDate = _dueDate = cmtsthdr.DueDate;
                Priority = _priority = cmtsthdr.Priority;
                Reminder = _reminder = cmtsthdr.Reminder;
                ReminderDate = _reminderDate = cmtsthdr.ReminderDate;
                ReminderTime = _reminderTime = cmtsthdr.ReminderTime;
                InsertedBy = _insertedBy = cmtsthdr.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmtsthdr.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmtsthdr.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmtsthdr.LastChangedDateTime;
                // This call is made only when a source was given; otherwise only the default
                // constructor's AddOnInit(true) has run.
                AddOnInit(false);
            }//End if ClonedObject Not Null Then
        }//PUBLIC Constructor CMTSTHDR
        #endregion

        #region Database Constructor
        /// <summary>
        /// Create new instance of <see cref="CMTSTHDR" /> from a query result
        /// </summary>
        /// <param name="rs">The current <see cref="SqlDataReader"/> instance</param>
        internal CMTSTHDR(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// The ordinals must follow the column order of BASE_QUERY. Adding, removing or reordering
        /// a column there shifts every index below. This method assigns both property and field, so
        /// after it runs no change is pending.
        /// </summary>
        private void Init(SqlDataReader rs) {
            TestID = _testID = rs.GetInt32(0);
            // GetString, GetByte and GetInt32 throw on a database NULL. Every column read this way
            // is expected to be non-null. Only the two DateTime audit columns at 30 and 32 go
            // through a nullable reader.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ViewingRights = _viewingRights = rs.GetByte(5);
            RelatedTable = _relatedTable = rs.GetByte(6);
            RelatedTableID = _relatedTableID = rs.GetInt32(7);
            // The flag columns are stored as bytes and converted to bool here, with false as the
            // fallback passed to the converter.
            Status = _status = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(8), false);
            Completed = _completed = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(9), false);
            TestType = _testType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            TestNumber = _testNumber = rs.GetInt32(11);
            Details = _details = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            StartDate = _startDate = Date.DateFromString(rs.GetString(13));
            EndDate = _endDate = Date.DateFromString(rs.GetString(14));
            TestedBy = _testedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Recurring = _recurring = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(16), false);
            MTAir = _mTAir = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(17), false);
            MTHVAC = _mTHVAC = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(18), false);
            OutsideTemp = _outsideTemp = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            SlabTemp = _slabTemp = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
            SlabPH = _slabPH = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(21));
            AssignedTo = _assignedTo = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
            AssignedToStatus = _assignedToStatus = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(23), false);
            DueDate = _dueDate = Date.DateFromString(rs.GetString(24));
            Priority = _priority = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(25), false);
            Reminder = _reminder = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(26), false);
            ReminderDate = _reminderDate = Date.DateFromString(rs.GetString(27));
            // ReminderTime is the only value read through an "or null" conversion. The property
            // may therefore be null even when the column holds text.
            ReminderTime = _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(28), false);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29));
            InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 30);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(31));
            LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 32);
        }
        #endregion

        #endregion

        #region Public Methods

        #region Merge
        /// <summary>
        /// Merge copies every value except TestID into the properties only. The cached fields keep
        /// their old values, so each merged value that differs becomes a pending change for the
        /// next Save. That includes the audit properties, and LastChangedDateTime feeds the lock
        /// condition in Save. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(CMTSTHDR cmtsthdr) {
            if (cmtsthdr != null) {
                DateCreated = cmtsthdr.DateCreated;
                CreatedBy = cmtsthdr.CreatedBy;
                DateEdited = cmtsthdr.DateEdited;
                EditedBy = cmtsthdr.EditedBy;
                ViewingRights = cmtsthdr.ViewingRights;
                RelatedTable = cmtsthdr.RelatedTable;
                RelatedTableID = cmtsthdr.RelatedTableID;
                Status = cmtsthdr.Status;
                Completed = cmtsthdr.Completed;
                TestType = cmtsthdr.TestType;
                TestNumber = cmtsthdr.TestNumber;
                Details = cmtsthdr.Details;
                StartDate = cmtsthdr.StartDate;
                EndDate = cmtsthdr.EndDate;
                TestedBy = cmtsthdr.TestedBy;
                Recurring = cmtsthdr.Recurring;
                MTAir = cmtsthdr.MTAir;
                MTHVAC = cmtsthdr.MTHVAC;
                OutsideTemp = cmtsthdr.OutsideTemp;
                SlabTemp = cmtsthdr.SlabTemp;
                SlabPH = cmtsthdr.SlabPH;
                AssignedTo = cmtsthdr.AssignedTo;
                AssignedToStatus = cmtsthdr.AssignedToStatus;
                DueDate = cmtsthdr.DueDate;
                Priority = cmtsthdr.Priority;
                Reminder = cmtsthdr.Reminder;
                ReminderDate = cmtsthdr.ReminderDate;
                ReminderTime = cmtsthdr.ReminderTime;
                InsertedBy = cmtsthdr.InsertedBy;
                InsertedDateTime = cmtsthdr.InsertedDateTime;
                LastChangedBy = cmtsthdr.LastChangedBy;
                LastChangedDateTime = cmtsthdr.LastChangedDateTime;
            }//End if instance not null
            AddOnInit(false);
        }//End subroutine Merge

        #endregion

        #endregion

        #region Properties

        /// <summary>Get the current value of the TestID</summary>
        public int TestID {
            // The setter is internal because Save assigns the identity after an insert and Delete
            // resets the key to 0. Outside code cannot point an instance at another row.
            get;
            internal set;
        }//End property TestID

        /// <summary>Get or set the current value of the DateCreated</summary>
        public Date DateCreated {
            get; set;
        }//End property DateCreated

        /// <summary>Get or set the current value of the CreatedBy</summary>
        public string CreatedBy {
            get; set;
        }//End property CreatedBy

        /// <summary>Get or set the current value of the DateEdited</summary>
        public Date DateEdited {
            get; set;
        }//End property DateEdited

        /// <summary>Get or set the current value of the EditedBy</summary>
        public string EditedBy {
            get; set;
        }//End property EditedBy

        /// <summary>Get or set the current value of the ViewingRights</summary>
        public byte ViewingRights {
            get; set;
        }//End property ViewingRights

        /// <summary>Get or set the current value of the RelatedTable</summary>
        public byte RelatedTable {
            get; set;
        }//End property RelatedTable

        /// <summary>Get or set the current value of the RelatedTableID</summary>
        public int RelatedTableID {
            get; set;
        }//End property RelatedTableID

        /// <summary>Get or set the current value of the Status</summary>
        public bool Status {
            get; set;
        }//End property Status

        /// <summary>Get or set the current value of the Completed</summary>
        public bool Completed {
            get; set;
        }//End property Completed

        /// <summary>Get or set the current value of the TestType</summary>
        public string TestType {
            get; set;
        }//End property TestType

        /// <summary>Get or set the current value of the TestNumber</summary>
        public int TestNumber {
            get; set;
        }//End property TestNumber

        /// <summary>Get or set the current value of the Details</summary>
        public string Details {
            get; set;
        }//End property Details

        /// <summary>Get or set the current value of the StartDate</summary>
        public Date StartDate {
            get; set;
        }//End property StartDate

        /// <summary>Get or set the current value of the EndDate</summary>
        public Date EndDate {
            get; set;
        }//End property EndDate

        /// <summary>Get or set the current value of the TestedBy</summary>
        public string TestedBy {
            get; set;
        }//End property TestedBy

        /// <summary>Get or set the current value of the Recurring</summary>
        public bool Recurring {
            get; set;
        }//End property Recurring

        /// <summary>Get or set the current value of the MTAir</summary>
        public bool MTAir {
            get; set;
        }//End property MTAir

        /// <summary>Get or set the current value of the MTHVAC</summary>
        public bool MTHVAC {
            get; set;
        }//End property MTHVAC

        /// <summary>Get or set the current value of the OutsideTemp</summary>
        public string OutsideTemp {
            get; set;
        }//End property OutsideTemp

        /// <summary>Get or set the current value of the SlabTemp</summary>
        public string SlabTemp {
            get; set;
        }//End property SlabTemp

        /// <summary>Get or set the current value of the SlabPH</summary>
        public string SlabPH {
            get; set;
        }//End property SlabPH

        /// <summary>Get or set the current value of the AssignedTo</summary>
        public string AssignedTo {
            get; set;
        }//End property AssignedTo

        /// <summary>Get or set the current value of the AssignedToStatus</summary>
        public bool AssignedToStatus {
            get; set;
        }//End property AssignedToStatus

        /// <summary>Get or set the current value of the DueDate</summary>
        public Date DueDate {
            get; set;
        }//End property DueDate

        /// <summary>Get or set the current value of the Priority</summary>
        public bool Priority {
            get; set;
        }//End property Priority

        /// <summary>Get or set the current value of the Reminder</summary>
        public bool Reminder {
            get; set;
        }//End property Reminder

        /// <summary>Get or set the current value of the ReminderDate</summary>
        public Date ReminderDate {
            get; set;
        }//End property ReminderDate

        /// <summary>Get or set the current value of the ReminderTime</summary>
        public Time ReminderTime {
            get; set;
        }//End property ReminderTime

        /// <summary>Get the current value of the InsertedBy</summary>
        public string InsertedBy {
            // The audit properties have internal setters and are never written by Save. Their
            // values come from the database through Init.
            get; internal set;
        }//End property InsertedBy

        /// <summary>Get the current value of the InsertedDateTime</summary>
        public DateTime? InsertedDateTime {
            get; internal set;
        }//End property InsertedDateTime

        /// <summary>Get the current value of the LastChangedBy</summary>
        public string LastChangedBy {
            get; internal set;
        }//End property LastChangedBy

        /// <summary>Get the current value of the LastChangedDateTime</summary>
        public DateTime? LastChangedDateTime {
            get; internal set;
        }//End property LastChangedDateTime

        #endregion

        #region AbstractModel Implementation

        /// <inheritdoc/>
        public override bool ExistsInDatabase {
            // TestID 0 is the marker for "not yet stored". The default constructor, the clone
            // constructor's default and a successful Delete all leave it at 0.
            get {
                return TestID != 0;
            }//End Get Property ExistsInDatabase
        }//End Property ExistsInDatabase

        /// <inheritdoc/>
        public override bool IsInsert {
            get {
                // This is always the opposite of ExistsInDatabase, so it depends on TestID being 0
                // as well.
                return !ExistsInDatabase;
            }//End Get Property IsInsert
        }//End Property IsInsert

        /// <inheritdoc/>
        public override string DefaultFriendlyIdentity {
            get {
                // The identity is the key as text, so every unsaved instance reports "0".
                return TestID.ToString();
            }//End Get Property DefaultFriendlyIdentity
        }//End Property DefaultFriendlyIdentity

        /// <inheritdoc/>
        public override string DefaultFriendlyName {
            get {
                return CMTSTHDR.TABLE;
            }//End Get Property DefaultFriendlyName
        }//End Property DefaultFriendlyName

        

        /// <inheritdoc/>
        public override OperationResponseList Save(bool skipValidation = false) {
            // The response list is created inside the try, in whichever branch applies. The catch
            // adds the exception to that list, creating it first if the failure came earlier, so
            // callers learn of failures from the returned list, not from a thrown exception.
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the stamped EditedBy and DateEdited
                        // (and on insert CreatedBy and DateCreated) are what gets validated and
                        // saved. Because these values are reassigned on every save, they usually
                        // differ from the cached ones, so an update normally writes at least those
                        // columns.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        //If no validation errors, do save
                        if (!operationResponseList.IsError) {
                            // first starts true, and true means no comma is written. The
                            // first changed column sets it to false, so every later column gets a
                            // leading comma. For example, if only Status and Completed changed,
                            // the text becomes "SET [Status]=@Status,[Completed]=@Completed". Keep
                            // the flag flip in every branch, or the SET list will lose or double
                            // its separators.
                            bool first = true;
                            bool hasChanged = false;
                            command.CommandText = "UPDATE [dbo].[CMTSTHDR] SET ";
                            // Each branch adds its column only when the property differs from the
                            // cached field. Unchanged columns are never written, so a concurrent
                            // edit to another column is not overwritten with a stale value. The
                            // audit columns (InsertedBy, InsertedDateTime, LastChangedBy,
                            // LastChangedDateTime) are never in this list.
                            if (DateCreated != _dateCreated) {
                                command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (CreatedBy != _createdBy) {
                                command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(command, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (DateEdited != _dateEdited) {
                                command.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (EditedBy != _editedBy) {
                                command.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(command, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (ViewingRights != _viewingRights) {
                                command.CommandText += (first ? "" : ",") + "[ViewingRights]=@ViewingRights";
                                SqlHelper.AddWithValue(command, "@ViewingRights", ViewingRights);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (RelatedTable != _relatedTable) {
                                command.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
                                SqlHelper.AddWithValue(command, "@RelatedTable", RelatedTable);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (RelatedTableID != _relatedTableID) {
                                command.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
                                SqlHelper.AddWithValue(command, "@RelatedTableID", RelatedTableID);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Status != _status) {
                                command.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(command, "@Status", Status);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Completed != _completed) {
                                command.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(command, "@Completed", Completed);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (TestType != _testType) {
                                command.CommandText += (first ? "" : ",") + "[TestType]=@TestType";
                                SqlHelper.AddWithValue(command, "@TestType", System.Data.SqlDbType.VarChar, TESTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, TestType));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (TestNumber != _testNumber) {
                                command.CommandText += (first ? "" : ",") + "[TestNumber]=@TestNumber";
                                SqlHelper.AddWithValue(command, "@TestNumber", TestNumber);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Details != _details) {
                                command.CommandText += (first ? "" : ",") + "[Details]=@Details";
                                SqlHelper.AddWithValue(command, "@Details", System.Data.SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (StartDate != _startDate) {
                                command.CommandText += (first ? "" : ",") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(command, "@StartDate", StartDate);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (EndDate != _endDate) {
                                command.CommandText += (first ? "" : ",") + "[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (TestedBy != _testedBy) {
                                command.CommandText += (first ? "" : ",") + "[TestedBy]=@TestedBy";
                                SqlHelper.AddWithValue(command, "@TestedBy", System.Data.SqlDbType.VarChar, TESTEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, TestedBy));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Recurring != _recurring) {
                                command.CommandText += (first ? "" : ",") + "[Recurring]=@Recurring";
                                SqlHelper.AddWithValue(command, "@Recurring", Recurring);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (MTAir != _mTAir) {
                                command.CommandText += (first ? "" : ",") + "[MTAir]=@MTAir";
                                SqlHelper.AddWithValue(command, "@MTAir", MTAir);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (MTHVAC != _mTHVAC) {
                                command.CommandText += (first ? "" : ",") + "[MTHVAC]=@MTHVAC";
                                SqlHelper.AddWithValue(command, "@MTHVAC", MTHVAC);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (OutsideTemp != _outsideTemp) {
                                command.CommandText += (first ? "" : ",") + "[OutsideTemp]=@OutsideTemp";
                                SqlHelper.AddWithValue(command, "@OutsideTemp", System.Data.SqlDbType.VarChar, OUTSIDETEMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, OutsideTemp));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (SlabTemp != _slabTemp) {
                                command.CommandText += (first ? "" : ",") + "[SlabTemp]=@SlabTemp";
                                SqlHelper.AddWithValue(command, "@SlabTemp", System.Data.SqlDbType.VarChar, SLABTEMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlabTemp));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (SlabPH != _slabPH) {
                                command.CommandText += (first ? "" : ",") + "[SlabPH]=@SlabPH";
                                SqlHelper.AddWithValue(command, "@SlabPH", System.Data.SqlDbType.VarChar, SLABPH_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlabPH));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (AssignedTo != _assignedTo) {
                                command.CommandText += (first ? "" : ",") + "[AssignedTo]=@AssignedTo";
                                SqlHelper.AddWithValue(command, "@AssignedTo", System.Data.SqlDbType.VarChar, ASSIGNEDTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, AssignedTo));
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (AssignedToStatus != _assignedToStatus) {
                                command.CommandText += (first ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus";
                                SqlHelper.AddWithValue(command, "@AssignedToStatus", AssignedToStatus);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (DueDate != _dueDate) {
                                command.CommandText += (first ? "" : ",") + "[DueDate]=@DueDate";
                                SqlHelper.AddWithValue(command, "@DueDate", DueDate);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Priority != _priority) {
                                command.CommandText += (first ? "" : ",") + "[Priority]=@Priority";
                                SqlHelper.AddWithValue(command, "@Priority", Priority);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (Reminder != _reminder) {
                                command.CommandText += (first ? "" : ",") + "[Reminder]=@Reminder";
                                SqlHelper.AddWithValue(command, "@Reminder", Reminder);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (ReminderDate != _reminderDate) {
                                command.CommandText += (first ? "" : ",") + "[ReminderDate]=@ReminderDate";
                                SqlHelper.AddWithValue(command, "@ReminderDate", ReminderDate);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            if (ReminderTime != _reminderTime) {
                                command.CommandText += (first ? "" : ",") + "[ReminderTime]=@ReminderTime";
                                SqlHelper.AddWithValue(command, "@ReminderTime", ReminderTime);
                                hasChanged = true;
                                first = false;
                            }//End if PropertyIs Old Value
                            // The WHERE clause works as an optimistic lock. The row matches only
                            // when its LastChangedDateTime still equals the one this instance
                            // loaded. If someone else saved the row since then, no row matches and
                            // the update does nothing. The helper is given 1, the single row that
                            // TestID plus the stamp can hit, so that case comes back as an error
                            // rather than a silent success.
                            command.CommandText += " WHERE [TestID]=@TestID ";
                            SqlHelper.AddWithValue(command, "@TestID", TestID);
                            // The IS NULL branch is needed because comparing a column to a NULL
                            // parameter with "=" never matches in SQL. Without it, a row whose
                            // stamp was never set could not be updated at all.
                            if (!LastChangedDateTime.HasValue) {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column differs, the command is built but never run. PostSave
                            // still runs and the instance is not refreshed.
                            if (hasChanged) {
                                SqlResponse sqlReponseUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponseList.AddResult("Save", sqlReponseUpdate);
                                if (!sqlReponseUpdate.IsError) {
                                    // Refresh reloads the row and resets every cached field,
                                    // including the new LastChangedDateTime. Without it, the next
                                    // Save would compare against old values and send an old stamp,
                                    // so it would match no row.
                                    Refresh();
                                }//End if Not Errors
                            }//End if Some changes found
                            PostSave(operationResponseList, skipValidation);
                        }//End if Not Errors from Pre-Save and Validation
                    } else {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        //If Save Validated then save to Database
                        if (!operationResponseList.IsError) {
                            // The insert lists neither TestID nor the four audit columns. Whatever
                            // the table stores for them comes back through Refresh after the
                            // insert.
                            command.CommandText = @"INSERT INTO [dbo].[CMTSTHDR] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[Completed],[TestType],[TestNumber],[Details],[StartDate],[EndDate],[TestedBy],[Recurring],[MTAir],[MTHVAC],[OutsideTemp],[SlabTemp],[SlabPH],[AssignedTo],[AssignedToStatus],[DueDate],[Priority],[Reminder],[ReminderDate],[ReminderTime])
			VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@Completed,@TestType,@TestNumber,@Details,@StartDate,@EndDate,@TestedBy,@Recurring,@MTAir,@MTHVAC,@OutsideTemp,@SlabTemp,@SlabPH,@AssignedTo,@AssignedToStatus,@DueDate,@Priority,@Reminder,@ReminderDate,@ReminderTime)";
                            SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(command, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(command, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(command, "@ViewingRights", ViewingRights);
                            SqlHelper.AddWithValue(command, "@RelatedTable", RelatedTable);
                            SqlHelper.AddWithValue(command, "@RelatedTableID", RelatedTableID);
                            SqlHelper.AddWithValue(command, "@Status", Status);
                            SqlHelper.AddWithValue(command, "@Completed", Completed);
                            SqlHelper.AddWithValue(command, "@TestType", System.Data.SqlDbType.VarChar, TESTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, TestType));
                            SqlHelper.AddWithValue(command, "@TestNumber", TestNumber);
                            SqlHelper.AddWithValue(command, "@Details", System.Data.SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(command, "@StartDate", StartDate);
                            SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                            SqlHelper.AddWithValue(command, "@TestedBy", System.Data.SqlDbType.VarChar, TESTEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, TestedBy));
                            SqlHelper.AddWithValue(command, "@Recurring", Recurring);
                            SqlHelper.AddWithValue(command, "@MTAir", MTAir);
                            SqlHelper.AddWithValue(command, "@MTHVAC", MTHVAC);
                            SqlHelper.AddWithValue(command, "@OutsideTemp", System.Data.SqlDbType.VarChar, OUTSIDETEMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, OutsideTemp));
                            SqlHelper.AddWithValue(command, "@SlabTemp", System.Data.SqlDbType.VarChar, SLABTEMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlabTemp));
                            SqlHelper.AddWithValue(command, "@SlabPH", System.Data.SqlDbType.VarChar, SLABPH_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlabPH));
                            SqlHelper.AddWithValue(command, "@AssignedTo", System.Data.SqlDbType.VarChar, ASSIGNEDTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, AssignedTo));
                            SqlHelper.AddWithValue(command, "@AssignedToStatus", AssignedToStatus);
                            SqlHelper.AddWithValue(command, "@DueDate", DueDate);
                            SqlHelper.AddWithValue(command, "@Priority", Priority);
                            SqlHelper.AddWithValue(command, "@Reminder", Reminder);
                            SqlHelper.AddWithValue(command, "@ReminderDate", ReminderDate);
                            SqlHelper.AddWithValue(command, "@ReminderTime", ReminderTime);
                            SqlResponse sqlReponseInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponseList.AddResult("Save", sqlReponseInsert);
                            if (!sqlReponseInsert.IsError) {
                                // TestID must be set from the new identity before Refresh, because
                                // Refresh selects by TestID. With TestID still 0 it would find no
                                // row.
                                TestID = sqlReponseInsert.Identity;
                                Refresh();
                            }//End if Not Insert Errors
                            PostSave(operationResponseList, skipValidation);
                        }//End if Not Errors in Pre-Save or Validation
                    }//End if Insert
                }//End Using Sql Command
            } catch (Exception ex) {
                LOG.Error(ex);
                if (operationResponseList == null)
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }//End Try-Catch
            return operationResponseList;
        }//End subroutine Save

        /// <inheritdoc/>
        public override bool Refresh() {
            bool bRefreshed = false;
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    // When no row matches, or the query throws, this returns false and leaves
                    // every property and cached field as it was.
                    command.CommandText = CMTSTHDR.BASE_QUERY + "WHERE [TestID]=@TestID";
                    SqlHelper.AddWithValue(command, "@TestID", TestID);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            bRefreshed = true;
                        }//End if Load 1 row
                    }//End using SqlDataReader
                }//End using Sql Command
            } catch (Exception ex) {
                LOG.Error(ex);
                bRefreshed = false;
            }//End Try-Catch
            return bRefreshed;
        }//End Function Refresh

        #endregion

        #region Static Methods

        #region Get Rows

        /// <summary>
        /// Get a new instance of <see cref="CMTSTHDR "/> defined by it's primary key from the database
        /// </summary>
        /// <param name="TestID">Database value of TestID</param>
        /// <returns>The instance of <see cref="CMTSTHDR "/> or Nothing if there is not matching row</returns>
        public static CMTSTHDR Get(int TestID) {
            // The result is null both when no row has this TestID and when the query failed. The
            // error is only logged.
            CMTSTHDR cmtsthdr = null;
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = CMTSTHDR.BASE_QUERY + "WHERE [TestID]=@TestID";
                    SqlHelper.AddWithValue(command, "@TestID", TestID);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        if (rs.Read()) {
                            cmtsthdr = new CMTSTHDR(rs);
                        }//End if Load 1 row
                    }//End using SqlDataReader
                }//End using Sql Command
            } catch (Exception ex) {
                LOG.Error(ex);
                cmtsthdr = null;
            }//End Try-Catch
            return cmtsthdr;
        }//End Function Get

        /// <summary>
        /// Get a list of <see cref="CMTSTHDR "/> defined by it's primary key from the database
        /// </summary>
        /// <param name="TestID">List of database values of TestID</param>
        /// <returns><see cref="List{CMTSTHDR}"/></returns>
        public static List<CMTSTHDR> Get(List<int> TestID) {
            List<CMTSTHDR> alcmtsthdr = new List<CMTSTHDR>();
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    // The IN list is built by the helper from the given ids, appended after "WHERE
                    // ". On any error an empty list is returned, so an empty result does not tell
                    // a failure apart from no matches.
                    command.CommandText = CMTSTHDR.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[TestID]", TestID, false, false);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        while (rs.Read()) {
                            alcmtsthdr.Add(new CMTSTHDR(rs));
                        }//End while rs.Read()
                    }//End using SqlDataReader
                }//End using Sql Command
            } catch (Exception ex) {
                LOG.Error(ex);
                alcmtsthdr = new List<CMTSTHDR> ();
            }//End Try-Catch
            return alcmtsthdr;
        }//End Function Get

        #endregion

        #endregion

        #region Other Misc Methods

        #region Reset from Cache

        /// <summary>
        /// Reset the in-memory instance so the values match the last changed values in memory
        /// </summary>
        public void ResetFromCached() {
            // This puts every property back to the value last loaded or saved, so Save afterwards
            // finds no differences. TestID and the audit values are restored as well.
            TestID = _testID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            ViewingRights = _viewingRights;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            Status = _status;
            Completed = _completed;
            TestType = _testType;
            TestNumber = _testNumber;
            Details = _details;
            StartDate = _startDate;
            EndDate = _endDate;
            TestedBy = _testedBy;
            Recurring = _recurring;
            MTAir = _mTAir;
            MTHVAC = _mTHVAC;
            OutsideTemp = _outsideTemp;
            SlabTemp = _slabTemp;
            SlabPH = _slabPH;
            AssignedTo = _assignedTo;
            AssignedToStatus = _assignedToStatus;
            DueDate = _dueDate;
            Priority = _priority;
            Reminder = _reminder;
            ReminderDate = _reminderDate;
            ReminderTime = _reminderTime;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }//End Function ResetFromCached

        #endregion

        #region Delete
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList OperationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator Validator = null;
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        Validator = this.GetDataValidator();
                        OperationResponseList.Validation = Validator.Validate(ModelOperation.Delete);
                    }
                    if (!OperationResponseList.IsError) {
                        // The delete matches on TestID alone. Unlike the update, it does not check
                        // LastChangedDateTime.
                        command.CommandText = "DELETE FROM [dbo].[CMTSTHDR] WHERE [TestID]=@TestID";
                        SqlHelper.AddWithValue(command, "@TestID", TestID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        OperationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs whether or not the delete succeeded; only the resets
                        // below depend on success.
                        PostDelete(OperationResponseList);
                        if (!sqlResponse.IsError) {
                            // Only the key and the audit values are cleared. The instance then
                            // counts as new, and a later Save inserts its remaining values as a
                            // fresh row.
                            TestID = _testID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }//End if Not Errors
                    }//End if Not Errors in Validation
                }//End using Sql Command
            } catch (Exception ex) {
                LOG.Error(ex);
                OperationResponseList.AddResult("Delete", ex);
            }//End Try-Catch
            return OperationResponseList;
        }//End subroutine Delete

        /// <inheritdoc/>
        public override string ToString() {
            // This returns only the table name and gives no per-row detail. Use
            // DefaultFriendlyIdentity for the key.
            return "CMTSTHDR";
        }//End function ToString
        
        /// <inheritdoc/>
        public override bool Equals(object obj) {
             // Equality rests on TestID alone, so any two unsaved instances (both TestID 0) are
             // equal and share a hash code. Avoid putting unsaved instances in sets or dictionary
             // keys.
             return (obj!=null) && obj is CMTSTHDR && ((CMTSTHDR)obj).TestID==TestID;
        }//End Function Equals

        /// <inheritdoc/>
        public override int GetHashCode() {
             return TestID.GetHashCode();
        }//End Function GetHashCode

        #endregion

        #region Read-Only properties

        /// <summary>
        /// The column order here sets the ordinals used by Init. The trailing space lets callers
        /// append "WHERE ..." directly. NOLOCK reads may return rows from transactions that are not
        /// yet committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [CMTSTHDR].[TestID],[CMTSTHDR].[DateCreated],[CMTSTHDR].[CreatedBy],[CMTSTHDR].[DateEdited],[CMTSTHDR].[EditedBy],[CMTSTHDR].[ViewingRights],[CMTSTHDR].[RelatedTable],[CMTSTHDR].[RelatedTableID],[CMTSTHDR].[Status],[CMTSTHDR].[Completed],[CMTSTHDR].[TestType],[CMTSTHDR].[TestNumber],[CMTSTHDR].[Details],[CMTSTHDR].[StartDate],[CMTSTHDR].[EndDate],[CMTSTHDR].[TestedBy],[CMTSTHDR].[Recurring],[CMTSTHDR].[MTAir],[CMTSTHDR].[MTHVAC],[CMTSTHDR].[OutsideTemp],[CMTSTHDR].[SlabTemp],[CMTSTHDR].[SlabPH],[CMTSTHDR].[AssignedTo],[CMTSTHDR].[AssignedToStatus],[CMTSTHDR].[DueDate],[CMTSTHDR].[Priority],[CMTSTHDR].[Reminder],[CMTSTHDR].[ReminderDate],[CMTSTHDR].[ReminderTime],[CMTSTHDR].[InsertedBy],[CMTSTHDR].[InsertedDateTime],[CMTSTHDR].[LastChangedBy],[CMTSTHDR].[LastChangedDateTime] FROM [dbo].[CMTSTHDR] WITH(NOLOCK) ";

        /// <summary>
        /// This stamps the current user and date on every save. Only an instance with TestID 0 also
        /// copies them into CreatedBy and DateCreated. So the created fields of an existing row are
        /// not touched here, and for a new row they match the edited fields exactly.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation) {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase) {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        #endregion

        #region Instance properties as Flags

        /// <summary>
        /// This is a typed view over the ViewingRights byte. Setting it changes ViewingRights,
        /// which Save then sees as a pending change.
        /// </summary>
        public ViewingRights ViewingRightsFlag { get { return ViewingRightsHelper.GetViewingRights(ViewingRights); } set { ViewingRights = ViewingRightsHelper.GetViewingRightsByte(value); } }

        #endregion

        #endregion
    }//End class CMTSTHDR
}//End namespace Zenlavo.Model.Common
