using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    #region Notification Setup Model Definition
    /// <summary>
    /// Notification Setup
    /// </summary>
    /// <datatable>dbo.NotificationSetUp</datatable>
    public class NotificationSetUp : AbstractModel
    {
        #region Constants
        public static readonly string TABLE = "NotificationSetUp";

        /// <summary>Database column name for SetUpSeqNum</summary>
        public static readonly string CN_SetUpSeqNum = "SetUpSeqNum";

        /// <summary>Database column name for DateCreated</summary>
        public static readonly string CN_DateCreated = "DateCreated";
        /// <summary>Maximum size of the DateCreated [DateCreated](system.String)</summary>
        public static readonly int DATECREATED_SIZE = 8;

        /// <summary>Database column name for TimeCreated</summary>
        public static readonly string CN_TimeCreated = "TimeCreated";
        /// <summary>Maximum size of the TimeCreated [TimeCreated](system.String)</summary>
        public static readonly int TIMECREATED_SIZE = 8;

        /// <summary>Database column name for CreatedBy</summary>
        public static readonly string CN_CreatedBy = "CreatedBy";
        /// <summary>Maximum size of the CreatedBy [CreatedBy](system.String)</summary>
        public static readonly int CREATEDBY_SIZE = 100;

        /// <summary>Database column name for DateEdited</summary>
        public static readonly string CN_DateEdited = "DateEdited";
        /// <summary>Maximum size of the DateEdited [DateEdited](system.String)</summary>
        public static readonly int DATEEDITED_SIZE = 8;

        /// <summary>Database column name for TimeEdited</summary>
        public static readonly string CN_TimeEdited = "TimeEdited";
        /// <summary>Maximum size of the TimeEdited [TimeEdited](system.String)</summary>
        public static readonly int TIMEEDITED_SIZE = 8;

        /// <summary>Database column name for EditedBy</summary>
        public static readonly string CN_EditedBy = "EditedBy";
        /// <summary>Maximum size of the EditedBy [EditedBy](system.String)</summary>
        public static readonly int EDITEDBY_SIZE = 100;

        /// <summary>Database column name for NotificationName</summary>
        public static readonly string CN_NotificationName = "NotificationName";
        /// <summary>Maximum size of the NotificationName [NotificationName](system.String)</summary>
        public static readonly int NOTIFICATIONNAME_SIZE = 50;

        /// <summary>Database column name for Details</summary>
        public static readonly string CN_Details = "Details";
        /// <summary>Maximum size of the Details [Details](system.String)</summary>
        public static readonly int DETAILS_SIZE = 500;

        /// <summary>Database column name for Status</summary>
        public static readonly string CN_Status = "Status";

        /// <summary>Database column name for DestinationType</summary>
        public static readonly string CN_DestinationType = "DestinationType";
        /// <summary>Maximum size of the DestinationType [DestinationType](system.String)</summary>
        public static readonly int DESTINATIONTYPE_SIZE = 1;

        /// <summary>Database column name for Priority</summary>
        public static readonly string CN_Priority = "Priority";

        /// <summary>Database column name for NotificationMethod</summary>
        public static readonly string CN_NotificationMethod = "NotificationMethod";
        /// <summary>Maximum size of the NotificationMethod [NotificationMethod](system.String)</summary>
        public static readonly int NOTIFICATIONMETHOD_SIZE = 2;

        /// <summary>Database column name for NotificationMessage</summary>
        public static readonly string CN_NotificationMessage = "NotificationMessage";
        /// <summary>Maximum size of the NotificationMessage [NotificationMessage](system.String)</summary>
        public static readonly int NOTIFICATIONMESSAGE_SIZE = 500;

        /// <summary>Database column name for SendTo</summary>
        public static readonly string CN_SendTo = "SendTo";
        /// <summary>Maximum size of the SendTo [SendTo](system.String)</summary>
        public static readonly int SENDTO_SIZE = 100;

        /// <summary>Database column name for TriggerTable</summary>
        public static readonly string CN_TriggerTable = "TriggerTable";

        /// <summary>Database column name for TriggerTableID</summary>
        public static readonly string CN_TriggerTableID = "TriggerTableID";

        /// <summary>Database column name for TriggerAction</summary>
        public static readonly string CN_TriggerAction = "TriggerAction";

        /// <summary>Database column name for ApplyToStore</summary>
        public static readonly string CN_ApplyToStore = "ApplyToStore";

        /// <summary>Database column name for ApplyToPC</summary>
        public static readonly string CN_ApplyToPC = "ApplyToPC";
        /// <summary>Maximum size of the ApplyToPC [ApplyToPC](system.String)</summary>
        public static readonly int APPLYTOPC_SIZE = 2;

        /// <summary>Database column name for ApplyToJobType</summary>
        public static readonly string CN_ApplyToJobType = "ApplyToJobType";

        /// <summary>Database column name for ApplyToState</summary>
        public static readonly string CN_ApplyToState = "ApplyToState";
        /// <summary>Maximum size of the ApplyToState [ApplyToState](system.String)</summary>
        public static readonly int APPLYTOSTATE_SIZE = 2;

        /// <summary>Database column name for LeadDateToUse</summary>
        public static readonly string CN_LeadDateToUse = "LeadDateToUse";

        /// <summary>Database column name for LeadDays</summary>
        public static readonly string CN_LeadDays = "LeadDays";

        /// <summary>Database column name for AttachFile</summary>
        public static readonly string CN_AttachFile = "AttachFile";
        /// <summary>Maximum size of the AttachFile [AttachFile](system.String)</summary>
        public static readonly int ATTACHFILE_SIZE = 500;

        /// <summary>Database column name for InsertedBy</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>Maximum size of the InsertedBy [InsertedBy](system.String)</summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>Database column name for InsertedDateTime</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>Database column name for LastChangedBy</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>Maximum size of the LastChangedBy [LastChangedBy](system.String)</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>Database column name for LastChangedDateTime</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>Database column name for TriggerField</summary>
        public static readonly string CN_TriggerField = "TriggerField";
        /// <summary>Maximum size of the TriggerField [TriggerField](system.String)</summary>
        public static readonly int TRIGGERFIELD_SIZE = 50;

        /// <summary>Database column name for TriggerFieldAction</summary>
        public static readonly string CN_TriggerFieldAction = "TriggerFieldAction";
        /// <summary>Maximum size of the TriggerFieldAction [TriggerFieldAction](system.String)</summary>
        public static readonly int TRIGGERFIELDACTION_SIZE = 50;

        /// <summary>Database column name for Owner</summary>
        public static readonly string CN_Owner = "Owner";
        /// <summary>Maximum size of the Owner [Owner](system.String)</summary>
        public static readonly int OWNER_SIZE = 100;

        /// <summary>Database column name for ReplyCode1</summary>
        public static readonly string CN_ReplyCode1 = "ReplyCode1";
        /// <summary>Maximum size of the ReplyCode1 [ReplyCode1](system.String)</summary>
        public static readonly int REPLYCODE1_SIZE = 1;

        /// <summary>Database column name for ReplyCode2</summary>
        public static readonly string CN_ReplyCode2 = "ReplyCode2";
        /// <summary>Maximum size of the ReplyCode2 [ReplyCode2](system.String)</summary>
        public static readonly int REPLYCODE2_SIZE = 1;

        /// <summary>Database column name for ReplyDescrip1</summary>
        public static readonly string CN_ReplyDescrip1 = "ReplyDescrip1";
        /// <summary>Maximum size of the ReplyDescrip1 [ReplyDescrip1](system.String)</summary>
        public static readonly int REPLYDESCRIP1_SIZE = 20;

        /// <summary>Database column name for ReplyDescrip2</summary>
        public static readonly string CN_ReplyDescrip2 = "ReplyDescrip2";
        /// <summary>Maximum size of the ReplyDescrip2 [ReplyDescrip2](system.String)</summary>
        public static readonly int REPLYDESCRIP2_SIZE = 20;

        /// <summary>Database column name for ActiveDate</summary>
        public static readonly string CN_ActiveDate = "ActiveDate";
        /// <summary>Maximum size of the ActiveDate [ActiveDate](system.String)</summary>
        public static readonly int ACTIVEDATE_SIZE = 8;

        #endregion

        #region private data members
        private int _setUpSeqNum;

        private Date _dateCreated;

        private Time _timeCreated;

        private string _createdBy;

        private Date _dateEdited;

        private Time _timeEdited;

        private string _editedBy;

        private string _notificationName;

        private string _details;

        private bool? _status;

        private string _destinationType;

        private byte? _priority;

        private string _notificationMethod;

        private string _notificationMessage;

        private string _sendTo;

        private byte? _triggerTable;

        private int _triggerTableID;

        private short? _triggerAction;

        private int? _applyToStore;

        private string _applyToPC;

        private int? _applyToJobType;

        private string _applyToState;

        private bool? _leadDateToUse;

        private short? _leadDays;

        private string _attachFile;

        private string _insertedBy;

        private DateTime? _insertedDateTime;

        private string _lastChangedBy;

        private DateTime? _lastChangedDateTime;

        private string _triggerField;

        private string _triggerFieldAction;

        private string _owner;

        private string _replyCode1;

        private string _replyCode2;

        private string _replyDescrip1;

        private string _replyDescrip2;

        private Date _activeDate;

        #endregion


        #region Constructors

        /// <summary>
        /// Construct a default instance
        /// </summary>
        public NotificationSetUp()
            : base()
        {
            // Each property and its underscore field are set together. The fields cache the last
            // loaded state, which Save compares against and ResetFromCached restores, so a fresh
            // instance starts with nothing marked as changed.
            SetUpSeqNum = _setUpSeqNum = 0;
            DateCreated = _dateCreated = null;
            TimeCreated = _timeCreated = null;
            CreatedBy = _createdBy = null;
            DateEdited = _dateEdited = null;
            TimeEdited = _timeEdited = null;
            EditedBy = _editedBy = null;
            NotificationName = _notificationName = null;
            Details = _details = null;
            Status = _status = null;
            DestinationType = _destinationType = null;
            Priority = _priority = ((byte?)null);
            NotificationMethod = _notificationMethod = null;
            NotificationMessage = _notificationMessage = null;
            SendTo = _sendTo = null;
            TriggerTable = _triggerTable = ((byte?)null);
            TriggerTableID = _triggerTableID = 0;
            TriggerAction = _triggerAction = ((short?)null);
            ApplyToStore = _applyToStore = ((int?)null);
            ApplyToPC = _applyToPC = null;
            ApplyToJobType = _applyToJobType = ((int?)null);
            ApplyToState = _applyToState = null;
            LeadDateToUse = _leadDateToUse = null;
            LeadDays = _leadDays = ((short?)null);
            AttachFile = _attachFile = null;
            // The audit, trigger, owner and reply strings default to "" rather than null, while
            // the earlier strings default to null.
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = ((DateTime?)null);
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = ((DateTime?)null);
            TriggerField = _triggerField = "";
            TriggerFieldAction = _triggerFieldAction = "";
            Owner = _owner = "";
            ReplyCode1 = _replyCode1 = "";
            ReplyCode2 = _replyCode2 = "";
            ReplyDescrip1 = _replyDescrip1 = "";
            ReplyDescrip2 = _replyDescrip2 = "";
            ActiveDate = _activeDate = null;
            // true marks the default-construction call. The copy, reader and Merge paths pass
            // false.
            AddOnInit(true); // for any custom code that should be at the end of this method, before it returns.
        }

        /// <summary>
        /// Dynamically construct this by merging it with another. 
        /// This has the effect of constructing a new instance but with the data members
        /// (that are provided by the params) copied over.
        /// This allows you to dynamically build objects without needing to know the
        /// specifics of any particular object.
        /// </summary>
        /// <param name="notificationsetup">non-null when there is an object to merge into this</param>
        public NotificationSetUp(NotificationSetUp notificationsetup, bool clearPrimaryKey = true)
            : this()
        {
            if (notificationsetup != null)
            {
                // By default the key stays 0, so the copy counts as an insert and saving it
                // creates a new row instead of overwriting the source.
                if (!clearPrimaryKey)
                    SetUpSeqNum = _setUpSeqNum = notificationsetup.SetUpSeqNum;  // primary key

                // Both properties and cache are copied, so the copy sees no pending changes
                // relative to the source's cache.
                DateCreated = _dateCreated = notificationsetup.DateCreated;
                TimeCreated = _timeCreated = notificationsetup.TimeCreated;
                CreatedBy = _createdBy = notificationsetup.CreatedBy;
                DateEdited = _dateEdited = notificationsetup.DateEdited;
                TimeEdited = _timeEdited = notificationsetup.TimeEdited;
                EditedBy = _editedBy = notificationsetup.EditedBy;
                NotificationName = _notificationName = notificationsetup.NotificationName;
                Details = _details = notificationsetup.Details;
                Status = _status = notificationsetup.Status;
                DestinationType = _destinationType = notificationsetup.DestinationType;
                Priority = _priority = notificationsetup.Priority;
                NotificationMethod = _notificationMethod = notificationsetup.NotificationMethod;
                NotificationMessage = _notificationMessage = notificationsetup.NotificationMessage;
                SendTo = _sendTo = notificationsetup.SendTo;
                TriggerTable = _triggerTable = notificationsetup.TriggerTable;
                TriggerTableID = _triggerTableID = notificationsetup.TriggerTableID;
                TriggerAction = _triggerAction = notificationsetup.TriggerAction;
                ApplyToStore = _applyToStore = notificationsetup.ApplyToStore;
                ApplyToPC = _applyToPC = notificationsetup.ApplyToPC;
                ApplyToJobType = _applyToJobType = notificationsetup.ApplyToJobType;
                ApplyToState = _applyToState = notificationsetup.ApplyToState;
                LeadDateToUse = _leadDateToUse = notificationsetup.LeadDateToUse;
                LeadDays = _leadDays = notificationsetup.LeadDays;
                AttachFile = _attachFile = notificationsetup.AttachFile;
                InsertedBy = _insertedBy = notificationsetup.InsertedBy;
                InsertedDateTime = _insertedDateTime = notificationsetup.InsertedDateTime;
                LastChangedBy = _lastChangedBy = notificationsetup.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = notificationsetup.LastChangedDateTime;
                TriggerField = _triggerField = notificationsetup.TriggerField;
                TriggerFieldAction = _triggerFieldAction = notificationsetup.TriggerFieldAction;
                Owner = _owner = notificationsetup.Owner;
                ReplyCode1 = _replyCode1 = notificationsetup.ReplyCode1;
                ReplyCode2 = _replyCode2 = notificationsetup.ReplyCode2;
                ReplyDescrip1 = _replyDescrip1 = notificationsetup.ReplyDescrip1;
                ReplyDescrip2 = _replyDescrip2 = notificationsetup.ReplyDescrip2;
                ActiveDate = _activeDate = notificationsetup.ActiveDate;

                // AddOnInit runs only when a source was given. A null source leaves the plain
                // defaults from this().
                AddOnInit(false);
            }

        }// end of func

        /// <summary>
        /// Construct an instance based off of a SqlDataReader.  This is
        /// used by the List() methods to return matching instances.
        /// </summary>
        /// <param name="rs">sql data reader from which to load</param>
        internal NotificationSetUp(SqlDataReader rs)
            : this()
        {
            // The cache is filled from the row, so a reader-built instance reports no changes
            // until a property is edited.
            Init(rs);
            AddOnInit(false);
        }
        #endregion

        #region Init
        /// <summary>
        /// Every property and its cached field are overwritten from the current row, which must
        /// come from BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 36 follow the column order of BASE_QUERY exactly. Adding, removing or
            // reordering a column there shifts every index here.
            SetUpSeqNum = _setUpSeqNum = rs.GetInt32(0);
            // GetString throws on a database NULL, so DateCreated, TimeCreated, DateEdited,
            // TimeEdited, and ordinals 25 and 27 to 35, must never hold NULL in a
            // row read through here.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(2), false);
            CreatedBy = _createdBy = SqlHelper.GetNullableString(rs, 3);
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(4));
            TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(5), false);
            EditedBy = _editedBy = SqlHelper.GetNullableString(rs, 6);
            NotificationName = _notificationName = SqlHelper.GetNullableString(rs, 7);
            Details = _details = SqlHelper.GetNullableString(rs, 8);
            // Status is stored as a tinyint and converted to bool here. LeadDateToUse at ordinal
            // 22 is read the same way.
            Status = _status = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 9), false);
            DestinationType = _destinationType = SqlHelper.GetNullableString(rs, 10);
            Priority = _priority = SqlHelper.GetNullableTinyInt(rs, 11);
            NotificationMethod = _notificationMethod = SqlHelper.GetNullableString(rs, 12);
            NotificationMessage = _notificationMessage = SqlHelper.GetNullableString(rs, 13);
            SendTo = _sendTo = SqlHelper.GetNullableString(rs, 14);
            TriggerTable = _triggerTable = SqlHelper.GetNullableTinyInt(rs, 15);
            // TriggerTableID is read with GetInt32, so the column must not hold NULL.
            TriggerTableID = _triggerTableID = rs.GetInt32(16);
            TriggerAction = _triggerAction = SqlHelper.GetNullableSmallInt(rs, 17);
            ApplyToStore = _applyToStore = SqlHelper.GetNullableInt(rs, 18);
            ApplyToPC = _applyToPC = SqlHelper.GetNullableString(rs, 19);
            ApplyToJobType = _applyToJobType = SqlHelper.GetNullableInt(rs, 20);
            ApplyToState = _applyToState = SqlHelper.GetNullableString(rs, 21);
            LeadDateToUse = _leadDateToUse = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 22), false);
            LeadDays = _leadDays = SqlHelper.GetNullableSmallInt(rs, 23);
            AttachFile = _attachFile = SqlHelper.GetNullableString(rs, 24);
            // These columns go through EvalStringIgnoreTab, unlike the nullable-string columns
            // above. This matches the "" defaults the constructor gives them.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 26);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 28);
            TriggerField = _triggerField = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            TriggerFieldAction = _triggerFieldAction = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            Owner = _owner = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            ReplyCode1 = _replyCode1 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            ReplyCode2 = _replyCode2 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            ReplyDescrip1 = _replyDescrip1 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            ReplyDescrip2 = _replyDescrip2 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            ActiveDate = _activeDate = Date.DateFromString(rs.GetNullableString(36));
        }
        #endregion

        #region Merge
        /// <summary>
        /// Merge with data from another notificationsetup
        /// </summary>
        /// <param name="notificationsetup">values we want to merge into this; or null</param>
        public void Merge(NotificationSetUp notificationsetup)
        {
            // Only properties are set and the cache is left alone, so a following Save writes
            // every merged value that differs from the loaded state. SetUpSeqNum is never merged,
            // so the target keeps its own row.
            if (notificationsetup != null)
            {
                DateCreated = notificationsetup.DateCreated;
                TimeCreated = notificationsetup.TimeCreated;
                CreatedBy = notificationsetup.CreatedBy;
                DateEdited = notificationsetup.DateEdited;
                TimeEdited = notificationsetup.TimeEdited;
                EditedBy = notificationsetup.EditedBy;
                NotificationName = notificationsetup.NotificationName;
                Details = notificationsetup.Details;
                Status = notificationsetup.Status;
                DestinationType = notificationsetup.DestinationType;
                Priority = notificationsetup.Priority;
                NotificationMethod = notificationsetup.NotificationMethod;
                NotificationMessage = notificationsetup.NotificationMessage;
                SendTo = notificationsetup.SendTo;
                TriggerTable = notificationsetup.TriggerTable;
                TriggerTableID = notificationsetup.TriggerTableID;
                TriggerAction = notificationsetup.TriggerAction;
                ApplyToStore = notificationsetup.ApplyToStore;
                ApplyToPC = notificationsetup.ApplyToPC;
                ApplyToJobType = notificationsetup.ApplyToJobType;
                ApplyToState = notificationsetup.ApplyToState;
                LeadDateToUse = notificationsetup.LeadDateToUse;
                LeadDays = notificationsetup.LeadDays;
                AttachFile = notificationsetup.AttachFile;
                InsertedBy = notificationsetup.InsertedBy;
                InsertedDateTime = notificationsetup.InsertedDateTime;
                LastChangedBy = notificationsetup.LastChangedBy;
                LastChangedDateTime = notificationsetup.LastChangedDateTime;
                TriggerField = notificationsetup.TriggerField;
                TriggerFieldAction = notificationsetup.TriggerFieldAction;
                Owner = notificationsetup.Owner;
                ReplyCode1 = notificationsetup.ReplyCode1;
                ReplyCode2 = notificationsetup.ReplyCode2;
                ReplyDescrip1 = notificationsetup.ReplyDescrip1;
                ReplyDescrip2 = notificationsetup.ReplyDescrip2;
                ActiveDate = notificationsetup.ActiveDate;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// 0 means not yet stored. The setter is internal, so outside code cannot repoint an
        /// instance to another row.
        /// </summary>
        public int SetUpSeqNum { get; internal set; }

        /// <summary>
        /// DateCreated
        /// Database Type: [DateCreated](system.String)
        /// .NET Type: Zenlavo.Model.Types.Date
        /// Limits: Allowed to be null: False
        /// </summary>
        public Date DateCreated { get; set; }

        /// <summary>
        /// TimeCreated
        /// Database Type: [TimeCreated](system.String)
        /// .NET Type: Zenlavo.Model.Types.Time
        /// Limits: Allowed to be null: False
        /// </summary>
        public Time TimeCreated { get; set; }

        /// <summary>
        /// CreatedBy
        /// Database Type: [CreatedBy](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (100)
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// DateEdited
        /// Database Type: [DateEdited](system.String)
        /// .NET Type: Zenlavo.Model.Types.Date
        /// Limits: Allowed to be null: False
        /// </summary>
        public Date DateEdited { get; set; }

        /// <summary>
        /// TimeEdited
        /// Database Type: [TimeEdited](system.String)
        /// .NET Type: Zenlavo.Model.Types.Time
        /// Limits: Allowed to be null: False
        /// </summary>
        public Time TimeEdited { get; set; }

        /// <summary>
        /// EditedBy
        /// Database Type: [EditedBy](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (100)
        /// </summary>
        public string EditedBy { get; set; }

        /// <summary>
        /// NotificationName
        /// Database Type: [NotificationName](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (50)
        /// </summary>
        public string NotificationName { get; set; }

        /// <summary>
        /// Details
        /// Database Type: [Details](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (500)
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Status
        /// Database Type: [Status](system.String)
        /// .NET Type: System.Boolean?
        /// Limits: Allowed to be null: False
        /// </summary>
        public bool? Status { get; set; }

        /// <summary>
        /// DestinationType
        /// Database Type: [DestinationType](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (1)
        /// </summary>
        public string DestinationType { get; set; }

        /// <summary>
        /// Priority
        /// Database Type: [Priority](system.String)
        /// .NET Type: System.Byte?
        /// Limits: Allowed to be null: False
        /// </summary>
        public byte? Priority { get; set; }

        /// <summary>
        /// NotificationMethod
        /// Database Type: [NotificationMethod](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (2)
        /// </summary>
        public string NotificationMethod { get; set; }

        /// <summary>
        /// NotificationMessage
        /// Database Type: [NotificationMessage](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (500)
        /// </summary>
        public string NotificationMessage { get; set; }

        /// <summary>
        /// SendTo
        /// Database Type: [SendTo](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (100)
        /// </summary>
        public string SendTo { get; set; }

        /// <summary>
        /// TriggerTable
        /// Database Type: [TriggerTable](system.String)
        /// .NET Type: System.Byte?
        /// Limits: Allowed to be null: False
        /// </summary>
        public byte? TriggerTable { get; set; }

        /// <summary>
        /// TriggerTableID
        /// Database Type: [TriggerTableID](system.String)
        /// .NET Type: System.Int32
        /// Limits: Allowed to be null: False
        /// </summary>
        public int TriggerTableID { get; set; }

        /// <summary>
        /// TriggerAction
        /// Database Type: [TriggerAction](system.String)
        /// .NET Type: System.Int16?
        /// Limits: Allowed to be null: False
        /// </summary>
        public short? TriggerAction { get; set; }

        /// <summary>
        /// ApplyToStore
        /// Database Type: [ApplyToStore](system.String)
        /// .NET Type: System.Int32?
        /// Limits: Allowed to be null: False
        /// </summary>
        public int? ApplyToStore { get; set; }

        /// <summary>
        /// ApplyToPC
        /// Database Type: [ApplyToPC](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (2)
        /// </summary>
        public string ApplyToPC { get; set; }

        /// <summary>
        /// ApplyToJobType
        /// Database Type: [ApplyToJobType](system.String)
        /// .NET Type: System.Int32?
        /// Limits: Allowed to be null: False
        /// </summary>
        public int? ApplyToJobType { get; set; }

        /// <summary>
        /// ApplyToState
        /// Database Type: [ApplyToState](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (2)
        /// </summary>
        public string ApplyToState { get; set; }

        /// <summary>
        /// LeadDateToUse
        /// Database Type: [LeadDateToUse](system.String)
        /// .NET Type: System.Boolean?
        /// Limits: Allowed to be null: False
        /// </summary>
        public bool? LeadDateToUse { get; set; }

        /// <summary>
        /// LeadDays
        /// Database Type: [LeadDays](system.String)
        /// .NET Type: System.Int16?
        /// Limits: Allowed to be null: False
        /// </summary>
        public short? LeadDays { get; set; }

        /// <summary>
        /// AttachFile
        /// Database Type: [AttachFile](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: False, Max Length (500)
        /// </summary>
        public string AttachFile { get; set; }

        /// <summary>
        /// InsertedBy
        /// Database Type: [InsertedBy](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (100)
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime
        /// Database Type: [InsertedDateTime](system.String)
        /// .NET Type: System.DateTime?
        /// Limits: Allowed to be null: True
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy
        /// Database Type: [LastChangedBy](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (100)
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime
        /// Database Type: [LastChangedDateTime](system.String)
        /// .NET Type: System.DateTime?
        /// Limits: Allowed to be null: True
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// TriggerField
        /// Database Type: [TriggerField](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (50)
        /// </summary>
        public string TriggerField { get; set; }

        /// <summary>
        /// TriggerFieldAction
        /// Database Type: [TriggerFieldAction](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (50)
        /// </summary>
        public string TriggerFieldAction { get; set; }

        /// <summary>
        /// Owner
        /// Database Type: [Owner](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (100)
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// ReplyCode1
        /// Database Type: [ReplyCode1](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (1)
        /// </summary>
        public string ReplyCode1 { get; set; }

        /// <summary>
        /// ReplyCode2
        /// Database Type: [ReplyCode2](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (1)
        /// </summary>
        public string ReplyCode2 { get; set; }

        /// <summary>
        /// ReplyDescrip1
        /// Database Type: [ReplyDescrip1](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (20)
        /// </summary>
        public string ReplyDescrip1 { get; set; }

        /// <summary>
        /// ReplyDescrip2
        /// Database Type: [ReplyDescrip2](system.String)
        /// .NET Type: System.String
        /// Limits: Allowed to be null: True, Max Length (20)
        /// </summary>
        public string ReplyDescrip2 { get; set; }

        /// <summary>
        /// ActiveDate
        /// Database Type: [ActiveDate](system.String)
        /// .NET Type: Zenlavo.Model.Types.Date
        /// Limits: Allowed to be null: True
        /// </summary>
        public Date ActiveDate { get; set; }

        /// <summary>
        /// Does this object exist in the database?
        /// </summary>
        public override bool ExistsInDatabase
        {
            // This relies on 0 never being an identity value stored in the table.
            get { return (SetUpSeqNum != 0); }
        }

        /// <summary>
        /// Does this object exist not in the database?
        /// </summary>
        public override bool IsInsert
        {
            get { return (!ExistsInDatabase); }
        }

        /// <summary>
        /// The default friendly identity of an instance of this class
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The row key is the only identity shown, so every unsaved instance reads "0".
                return SetUpSeqNum.ToString();
            }
        }

        /// <summary>
        /// The default friendly name of this table
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion

        #region Save.. Insert or Update based on key
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(NotificationSetUp).FullName);
        /// <summary>
        /// The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) reads without
        /// shared locks, so rows from uncommitted transactions can be returned. Column order here
        /// fixes the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [NotificationSetUp].[SetUpSeqNum],[NotificationSetUp].[DateCreated],[NotificationSetUp].[TimeCreated],[NotificationSetUp].[CreatedBy],[NotificationSetUp].[DateEdited],[NotificationSetUp].[TimeEdited],[NotificationSetUp].[EditedBy],[NotificationSetUp].[NotificationName],[NotificationSetUp].[Details],[NotificationSetUp].[Status],[NotificationSetUp].[DestinationType],[NotificationSetUp].[Priority],[NotificationSetUp].[NotificationMethod],[NotificationSetUp].[NotificationMessage],[NotificationSetUp].[SendTo],[NotificationSetUp].[TriggerTable],[NotificationSetUp].[TriggerTableID],[NotificationSetUp].[TriggerAction],[NotificationSetUp].[ApplyToStore],[NotificationSetUp].[ApplyToPC],[NotificationSetUp].[ApplyToJobType],[NotificationSetUp].[ApplyToState],[NotificationSetUp].[LeadDateToUse],[NotificationSetUp].[LeadDays],[NotificationSetUp].[AttachFile],[NotificationSetUp].[InsertedBy],[NotificationSetUp].[InsertedDateTime],[NotificationSetUp].[LastChangedBy],[NotificationSetUp].[LastChangedDateTime],[NotificationSetUp].[TriggerField],[NotificationSetUp].[TriggerFieldAction],[NotificationSetUp].[Owner],[NotificationSetUp].[ReplyCode1],[NotificationSetUp].[ReplyCode2],[NotificationSetUp].[ReplyDescrip1],[NotificationSetUp].[ReplyDescrip2],[NotificationSetUp].[ActiveDate] FROM [dbo].[NotificationSetUp] WITH(NOLOCK) ";
        /// <summary>
        /// Update this instance in the database if it has changed,
        /// or insert if it does not exist in the database
        /// </summary>
        /// <returns>non null array list with at least one element where the 0th element is either an ModelOperationStatusSummary
        /// or a SqlResponse depending on whether validation failed or the database insert/update failed.  May 
        /// containe additional elements which indicates additional errors but not necessarily errors that 
        /// are a show-stopper for the original save/insert.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // This stays null until a branch creates it.
            OperationResponseList operationResponseList = null;
            Validation.IDataValidator validator = null;

            try
            {
                // The same command object carries either the UPDATE or the INSERT. Parameters are
                // added only in the branch that runs.
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the new edit
                        // stamps.
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation failure skips the SQL and PostSave. The list is returned
                        // holding only the validation result.
                        if (!operationResponseList.IsError)
                        {
                            bool first = true;
                            bool hasChanged = false;
                            // Only columns whose property differs from its cached underscore field
                            // are written. For example, if only Details and Priority changed, the
                            // text becomes "UPDATE [dbo].[NotificationSetUp] SET
                            // [Details]=@Details,[Priority]=@Priority WHERE ...". The first flag
                            // keeps the leading comma off the first column.
                            cmd.CommandText = "UPDATE [dbo].[NotificationSetUp] SET ";

                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                hasChanged = true;
                                first = false;
                            }

                            if (TimeCreated != _timeCreated)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TimeCreated]=@TimeCreated";
                                SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
                                hasChanged = true;
                                first = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: CreatedBy));
                                hasChanged = true;
                                first = false;
                            }

                            if (DateEdited != _dateEdited)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                                hasChanged = true;
                                first = false;
                            }

                            if (TimeEdited != _timeEdited)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TimeEdited]=@TimeEdited";
                                SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
                                hasChanged = true;
                                first = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: EditedBy));
                                hasChanged = true;
                                first = false;
                            }
                            if (NotificationName != _notificationName)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[NotificationName]=@NotificationName";
                                SqlHelper.AddWithValue(cmd, "@NotificationName", SqlDbType.VarChar, NOTIFICATIONNAME_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationName));
                                hasChanged = true;
                                first = false;
                            }
                            if (Details != _details)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Details]=@Details";
                                SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: Details));
                                hasChanged = true;
                                first = false;
                            }

                            if (Status != _status)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status);
                                hasChanged = true;
                                first = false;
                            }
                            if (DestinationType != _destinationType)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[DestinationType]=@DestinationType";
                                SqlHelper.AddWithValue(cmd, "@DestinationType", SqlDbType.VarChar, DESTINATIONTYPE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: DestinationType));
                                hasChanged = true;
                                first = false;
                            }

                            if (Priority != _priority)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Priority]=@Priority";
                                SqlHelper.AddWithValue(cmd, "@Priority", Priority);
                                hasChanged = true;
                                first = false;
                            }
                            if (NotificationMethod != _notificationMethod)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[NotificationMethod]=@NotificationMethod";
                                SqlHelper.AddWithValue(cmd, "@NotificationMethod", SqlDbType.VarChar, NOTIFICATIONMETHOD_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationMethod));
                                hasChanged = true;
                                first = false;
                            }
                            if (NotificationMessage != _notificationMessage)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[NotificationMessage]=@NotificationMessage";
                                SqlHelper.AddWithValue(cmd, "@NotificationMessage", SqlDbType.VarChar, NOTIFICATIONMESSAGE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationMessage));
                                hasChanged = true;
                                first = false;
                            }
                            if (SendTo != _sendTo)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[SendTo]=@SendTo";
                                SqlHelper.AddWithValue(cmd, "@SendTo", SqlDbType.VarChar, SENDTO_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: SendTo));
                                hasChanged = true;
                                first = false;
                            }

                            if (TriggerTable != _triggerTable)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TriggerTable]=@TriggerTable";
                                SqlHelper.AddWithValue(cmd, "@TriggerTable", TriggerTable);
                                hasChanged = true;
                                first = false;
                            }
                            if (TriggerTableID != _triggerTableID)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TriggerTableID]=@TriggerTableID";
                                SqlHelper.AddWithValue(cmd, "@TriggerTableID", TriggerTableID);
                                hasChanged = true;
                                first = false;
                            }
                            if (TriggerAction != _triggerAction)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TriggerAction]=@TriggerAction";
                                SqlHelper.AddWithValue(cmd, "@TriggerAction", TriggerAction);
                                hasChanged = true;
                                first = false;
                            }
                            if (ApplyToStore != _applyToStore)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ApplyToStore]=@ApplyToStore";
                                SqlHelper.AddWithValue(cmd, "@ApplyToStore", ApplyToStore);
                                hasChanged = true;
                                first = false;
                            }
                            if (ApplyToPC != _applyToPC)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ApplyToPC]=@ApplyToPC";
                                SqlHelper.AddWithValue(cmd, "@ApplyToPC", SqlDbType.VarChar, APPLYTOPC_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: ApplyToPC));
                                hasChanged = true;
                                first = false;
                            }
                            if (ApplyToJobType != _applyToJobType)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ApplyToJobType]=@ApplyToJobType";
                                SqlHelper.AddWithValue(cmd, "@ApplyToJobType", ApplyToJobType);
                                hasChanged = true;
                                first = false;
                            }
                            if (ApplyToState != _applyToState)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ApplyToState]=@ApplyToState";
                                SqlHelper.AddWithValue(cmd, "@ApplyToState", SqlDbType.VarChar, APPLYTOSTATE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: ApplyToState));
                                hasChanged = true;
                                first = false;
                            }
                            if (LeadDateToUse != _leadDateToUse)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[LeadDateToUse]=@LeadDateToUse";
                                SqlHelper.AddWithValue(cmd, "@LeadDateToUse", LeadDateToUse);
                                hasChanged = true;
                                first = false;
                            }
                            if (LeadDays != _leadDays)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[LeadDays]=@LeadDays";
                                SqlHelper.AddWithValue(cmd, "@LeadDays", LeadDays);
                                hasChanged = true;
                                first = false;
                            }
                            if (AttachFile != _attachFile)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[AttachFile]=@AttachFile";
                                SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: AttachFile));
                                hasChanged = true;
                                first = false;
                            }
                            if (TriggerField != _triggerField)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TriggerField]=@TriggerField";
                                // This column and the six after it use nullify false, the same as
                                // in the INSERT. Keep the two paths matching when a flag changes.
                                SqlHelper.AddWithValue(cmd, "@TriggerField", SqlDbType.VarChar, TRIGGERFIELD_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: TriggerField));
                                hasChanged = true;
                                first = false;
                            }
                            if (TriggerFieldAction != _triggerFieldAction)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[TriggerFieldAction]=@TriggerFieldAction";
                                SqlHelper.AddWithValue(cmd, "@TriggerFieldAction", SqlDbType.VarChar, TRIGGERFIELDACTION_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: TriggerFieldAction));
                                hasChanged = true;
                                first = false;
                            }
                            if (Owner != _owner)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Owner]=@Owner";
                                SqlHelper.AddWithValue(cmd, "@Owner", SqlDbType.VarChar, OWNER_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Owner));
                                hasChanged = true;
                                first = false;
                            }
                            if (ReplyCode1 != _replyCode1)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ReplyCode1]=@ReplyCode1";
                                SqlHelper.AddWithValue(cmd, "@ReplyCode1", SqlDbType.VarChar, REPLYCODE1_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyCode1));
                                hasChanged = true;
                                first = false;
                            }
                            if (ReplyCode2 != _replyCode2)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ReplyCode2]=@ReplyCode2";
                                SqlHelper.AddWithValue(cmd, "@ReplyCode2", SqlDbType.VarChar, REPLYCODE2_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyCode2));
                                hasChanged = true;
                                first = false;
                            }
                            if (ReplyDescrip1 != _replyDescrip1)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ReplyDescrip1]=@ReplyDescrip1";
                                SqlHelper.AddWithValue(cmd, "@ReplyDescrip1", SqlDbType.VarChar, REPLYDESCRIP1_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyDescrip1));
                                hasChanged = true;
                                first = false;
                            }
                            if (ReplyDescrip2 != _replyDescrip2)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ReplyDescrip2]=@ReplyDescrip2";
                                SqlHelper.AddWithValue(cmd, "@ReplyDescrip2", SqlDbType.VarChar, REPLYDESCRIP2_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyDescrip2));
                                hasChanged = true;
                                first = false;
                            }
                            if (ActiveDate != _activeDate)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ActiveDate]=@ActiveDate";
                                SqlHelper.AddWithValue(cmd, "@ActiveDate", ActiveDate);
                                hasChanged = true;
                                first = false;
                            }

                            // No comma or space is added before WHERE, and the SET list is never
                            // empty when the command runs, because execution is gated on
                            // hasChanged below. Each later AND clause depends on the space that
                            // ends this WHERE fragment.
                            cmd.CommandText += " WHERE [SetUpSeqNum]=@SetUpSeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SetUpSeqNum", SetUpSeqNum);
                            // The row matches only if its LastChangedDateTime still equals the
                            // value loaded with this instance, so an update made elsewhere in the
                            // meantime leaves zero rows affected. A null value needs its own IS
                            // NULL branch, because in SQL "[LastChangedDateTime]=NULL" is never
                            // true and would match no row.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // If nothing differs from the cache, no SQL is sent and PostSave still
                            // runs. PreSave has just restamped DateEdited, TimeEdited and
                            // EditedBy, so these usually differ from the cache and an update
                            // normally runs even when no user edits were made.
                            if (hasChanged)
                            {
                                // The UPDATE is called with 1, the single row that the key and the
                                // LastChangedDateTime check can select. A concurrency miss
                                // therefore surfaces through the SqlResponse rather than as an
                                // exception.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sqlResponse);

                                // refetch the values we just saved into like a database side effect
                                if (!sqlResponse.IsError)
                                    Refresh();
                            }// if we will do an update
                            // PostSave runs whether or not the update succeeded or any SQL was
                            // sent.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // On insert, PreSave sets both the created and edited stamps before
                        // validation.
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // SetUpSeqNum, InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime are absent from the column list. The key comes
                            // back as the identity, and the other four are read back only by the
                            // Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[NotificationSetUp] ([DateCreated],[TimeCreated],[CreatedBy],[DateEdited],[TimeEdited],[EditedBy],[NotificationName],[Details],[Status],[DestinationType],[Priority],[NotificationMethod],[NotificationMessage],[SendTo],[TriggerTable],[TriggerTableID],[TriggerAction],[ApplyToStore],[ApplyToPC],[ApplyToJobType],[ApplyToState],[LeadDateToUse],[LeadDays],[AttachFile],[TriggerField],[TriggerFieldAction],[Owner],[ReplyCode1],[ReplyCode2],[ReplyDescrip1],[ReplyDescrip2],[ActiveDate]) VALUES (@DateCreated,@TimeCreated,@CreatedBy,@DateEdited,@TimeEdited,@EditedBy,@NotificationName,@Details,@Status,@DestinationType,@Priority,@NotificationMethod,@NotificationMessage,@SendTo,@TriggerTable,@TriggerTableID,@TriggerAction,@ApplyToStore,@ApplyToPC,@ApplyToJobType,@ApplyToState,@LeadDateToUse,@LeadDays,@AttachFile,@TriggerField,@TriggerFieldAction,@Owner,@ReplyCode1,@ReplyCode2,@ReplyDescrip1,@ReplyDescrip2,@ActiveDate)";
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: EditedBy));
                            SqlHelper.AddWithValue(cmd, "@NotificationName", SqlDbType.VarChar, NOTIFICATIONNAME_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationName));
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: Details));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@DestinationType", SqlDbType.VarChar, DESTINATIONTYPE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: DestinationType));
                            SqlHelper.AddWithValue(cmd, "@Priority", Priority);
                            SqlHelper.AddWithValue(cmd, "@NotificationMethod", SqlDbType.VarChar, NOTIFICATIONMETHOD_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationMethod));
                            SqlHelper.AddWithValue(cmd, "@NotificationMessage", SqlDbType.VarChar, NOTIFICATIONMESSAGE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: NotificationMessage));
                            SqlHelper.AddWithValue(cmd, "@SendTo", SqlDbType.VarChar, SENDTO_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: SendTo));
                            SqlHelper.AddWithValue(cmd, "@TriggerTable", TriggerTable);
                            SqlHelper.AddWithValue(cmd, "@TriggerTableID", TriggerTableID);
                            SqlHelper.AddWithValue(cmd, "@TriggerAction", TriggerAction);
                            SqlHelper.AddWithValue(cmd, "@ApplyToStore", ApplyToStore);
                            SqlHelper.AddWithValue(cmd, "@ApplyToPC", SqlDbType.VarChar, APPLYTOPC_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: ApplyToPC));
                            SqlHelper.AddWithValue(cmd, "@ApplyToJobType", ApplyToJobType);
                            SqlHelper.AddWithValue(cmd, "@ApplyToState", SqlDbType.VarChar, APPLYTOSTATE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: ApplyToState));
                            SqlHelper.AddWithValue(cmd, "@LeadDateToUse", LeadDateToUse);
                            SqlHelper.AddWithValue(cmd, "@LeadDays", LeadDays);
                            SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(allowNull: true, forceUpperCase: true, value: AttachFile));
                            // The trigger, owner and reply columns are sent with nullify false,
                            // while the columns above use nullify true. Insert and update must
                            // pass the same flag for a column, or a row written one way would read
                            // back differently from one written the other way.
                            SqlHelper.AddWithValue(cmd, "@TriggerField", SqlDbType.VarChar, TRIGGERFIELD_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: TriggerField));
                            SqlHelper.AddWithValue(cmd, "@TriggerFieldAction", SqlDbType.VarChar, TRIGGERFIELDACTION_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: TriggerFieldAction));
                            SqlHelper.AddWithValue(cmd, "@Owner", SqlDbType.VarChar, OWNER_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Owner));
                            SqlHelper.AddWithValue(cmd, "@ReplyCode1", SqlDbType.VarChar, REPLYCODE1_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyCode1));
                            SqlHelper.AddWithValue(cmd, "@ReplyCode2", SqlDbType.VarChar, REPLYCODE2_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyCode2));
                            SqlHelper.AddWithValue(cmd, "@ReplyDescrip1", SqlDbType.VarChar, REPLYDESCRIP1_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyDescrip1));
                            SqlHelper.AddWithValue(cmd, "@ReplyDescrip2", SqlDbType.VarChar, REPLYDESCRIP2_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: ReplyDescrip2));
                            SqlHelper.AddWithValue(cmd, "@ActiveDate", ActiveDate);
                            // The key is taken from the identity this call returns.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting the key first is required because Refresh selects by
                                // SetUpSeqNum. Once it is nonzero, ExistsInDatabase turns true and
                                // the next Save becomes an update.
                                SetUpSeqNum = sqlResponse.Identity;
                                // refetch the values we just saved into like a database side effect
                                Refresh();
                            }
                            // PostSave runs after an insert whether or not the insert succeeded.
                            PostSave(operationResponseList, skipValidation);
                        }
                    } // else if this is an INSERT
                }// end of using cmd
            }
            catch (Exception ex)
            {
                // An exception is logged and appended to the list instead of being rethrown.
                LOG.Error(ex);
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }

            return operationResponseList;
        }//..	End of Save

        /// <summary>
        /// Refresh this instance of an object with the first row that matches the PK in this, or do nothing
        /// </summary>
        /// <returns>true if refreshed, false otherwise</returns>
        public override bool Refresh()
        {
            // This returns false both when no row has the key and when an error occurs. In either
            // case no values are changed unless Init already ran.
            bool success = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Selection is by key only. A deleted row or a key of 0 finds nothing.
                    cmd.CommandText = BASE_QUERY + "WHERE [SetUpSeqNum]=@SetUpSeqNum";
                    SqlHelper.AddWithValue(cmd, "@SetUpSeqNum", SetUpSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }// if rs.read()
                    }// end of using rs
                }// end of using cmd
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }//..End of Refresh

        /// <summary>
        /// Find and return a NotificationSetUp by its primary key
        /// </summary>
        /// <returns>The object if found, or null</returns>
        public static NotificationSetUp Get(int SetUpSeqNum)
        {
            // The result is null both when the key is not found and when an error is logged, so a
            // caller cannot tell the two apart.
            NotificationSetUp obj = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SetUpSeqNum]=@SetUpSeqNum";
                    SqlHelper.AddWithValue(cmd, "@SetUpSeqNum", SetUpSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            obj = new NotificationSetUp(rs);
                        }// if rs.read()
                    }// end of using rs
                }// end of using cmd
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                obj = null;
            }
            return obj;
        }//..End of Get

        /// <summary>
        /// Get NotificationSetUp objects by their Primary Keys
        /// </summary>
        /// <returns>List of NotificationSetUp objects</returns>
        public static List<NotificationSetUp> Get(List<int> SetUpSeqNum)
        {
            // The result is never null: an error yields an empty list, and rows come back in
            // whatever order the server returns.
            List<NotificationSetUp> objs = new List<NotificationSetUp>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SetUpSeqNum]", SetUpSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new NotificationSetUp(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                objs = new List<NotificationSetUp>();
            }
            return objs;
        }//End of Get

        /// <summary>
        /// Reset this <C>NotificationSetUp</C> and its fields to the state it was in when it was constructed.
        /// </summary>
        public void ResetFromCached()
        {
            // This restores the state from the last construction, Init or Delete, and discards
            // unsaved edits. It also restores the key and the audit values.
            SetUpSeqNum = _setUpSeqNum;
            DateCreated = _dateCreated;
            TimeCreated = _timeCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            TimeEdited = _timeEdited;
            EditedBy = _editedBy;
            NotificationName = _notificationName;
            Details = _details;
            Status = _status;
            DestinationType = _destinationType;
            Priority = _priority;
            NotificationMethod = _notificationMethod;
            NotificationMessage = _notificationMessage;
            SendTo = _sendTo;
            TriggerTable = _triggerTable;
            TriggerTableID = _triggerTableID;
            TriggerAction = _triggerAction;
            ApplyToStore = _applyToStore;
            ApplyToPC = _applyToPC;
            ApplyToJobType = _applyToJobType;
            ApplyToState = _applyToState;
            LeadDateToUse = _leadDateToUse;
            LeadDays = _leadDays;
            AttachFile = _attachFile;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            TriggerField = _triggerField;
            TriggerFieldAction = _triggerFieldAction;
            Owner = _owner;
            ReplyCode1 = _replyCode1;
            ReplyCode2 = _replyCode2;
            ReplyDescrip1 = _replyDescrip1;
            ReplyDescrip2 = _replyDescrip2;
            ActiveDate = _activeDate;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete this object from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the list exists before the try, so the catch can always record into it.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[NotificationSetUp] WHERE [SetUpSeqNum]=@SetUpSeqNum";
                        SqlHelper.AddWithValue(cmd, "@SetUpSeqNum", SetUpSeqNum);
                        // Only the key is used, so no LastChangedDateTime check applies to a
                        // delete.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs before the success check, whatever the outcome.
                        PostDelete(operationResponseList);

                        if (!sqlResponse.IsError)
                        {
                            // With the key reset to 0, a later Save inserts these same values as a
                            // new row. The audit fields and their cache are cleared, since the
                            // database fills them on insert.
                            SetUpSeqNum = _setUpSeqNum = 0;

                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;

                        }// if the delete was successful at the database level
                    } // if no-validation-related-failures
                }// end of using cmd
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }// end of try/catch

            return operationResponseList;
        }//..End of Delete

        #endregion

        #region To String
        /// <summary>
        /// To String Handler
        /// </summary>
        public override string ToString()
        {
            return "NotificationSetUp";
        }
        #endregion

        #region Equals
        /// <summary>
        /// Does the param represent the same object as this instance?
        /// </summary>
        /// <param name="obj">object to test</param>
        /// <returns>true if same false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on the key alone. Two unsaved instances, both with key 0, compare
            // equal whatever their other values.
            return (obj != null && obj is NotificationSetUp && ((NotificationSetUp)obj).SetUpSeqNum == this.SetUpSeqNum);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Get a hash code for this instance
        /// </summary>
        /// <returns>a hash code</returns>
        public override int GetHashCode()
        {
            // This stays consistent with Equals because both use only SetUpSeqNum. Saving a new
            // instance changes its hash, so it should not sit in a hashed collection across an
            // insert.
            return SetUpSeqNum.GetHashCode();
        }
        #endregion

        #region GetDataValidator
        /// <summary>
        /// Get a validator for this NotificationSetup
        /// </summary>
        /// <returns>non-null data validator based on this object</returns>
        public override Validation.IDataValidator GetDataValidator()
        {
            // A new validator wraps this instance on each call, so validation sees current
            // property values.
            return new Validation.Common.NotificationSetupValidator(this);
        }
        #endregion

        #region PreSave
        /// <summary>
        /// Stamps come from the clock and the logged-on user at save time, overwriting whatever a
        /// caller set. An update never touches the created stamps.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (operationResponseList.Operation == ModelOperation.Insert)
            {
                // The date goes through its string form into Date, matching the 8-character string
                // columns.
                DateCreated = (Date)Date.Now.ToString();
                TimeCreated = Time.Now;
                CreatedBy = Database.DbLogon.Username;
                DateEdited = (Date)Date.Now.ToString();
                TimeEdited = Time.Now;
                EditedBy = Database.DbLogon.Username;
            }
            else
            {
                DateEdited = (Date)Date.Now.ToString();
                TimeEdited = Time.Now;
                EditedBy = Database.DbLogon.Username;
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// These wrappers read and write the underlying code strings, so setting one changes the
        /// string property, and Save sees it as a changed column.
        /// </summary>
        public NotificationMessageType NotificationMessageType
        {
            get { return NotificationMessageHelpers.GetMethod(NotificationMethod); }
            set { NotificationMethod = NotificationMessageHelpers.GetMethod(value); }
        }
        public NotificationDestinationType NotificationDestinationType
        {
            get { return NotificationDestinationTypeHelpers.GetDestinationType(DestinationType); }
            set { DestinationType = NotificationDestinationTypeHelpers.GetDestinationType(value); }
        }
        public NotificationSendTo NotificationSendTo
        {
            get { return NotificationSendToHelpers.GetSendTo(SendTo); }
            set { SendTo = NotificationSendToHelpers.GetSendTo(value); }
        }
        public NotificationOwner NotificationOwner
        {
            get { return NotificationOwnerHelpers.GetOwner(Owner); }
            set { Owner = NotificationOwnerHelpers.GetOwner(value); }
        }
        public NotificationTriggerField NotificationTriggerField
        {
            get { return NotificationTriggerFieldHelpers.GetTriggerField(TriggerField); }
            set { TriggerField = NotificationTriggerFieldHelpers.GetTriggerField(value); }
        }
        public NotificationTriggerFieldAction NotificationTriggerFieldAction
        {
            get { return NotificationTriggerFieldActionHelpers.GetTriggerFieldAction(TriggerFieldAction); }
            set { TriggerFieldAction = NotificationTriggerFieldActionHelpers.GetTriggerFieldAction(value); }
        }

        #endregion

        #region List

        /// <summary>
        /// Get all NotificationSetUps
        /// </summary>
        /// <returns>Get all NotificationSetUps</returns>
        public static List<NotificationSetUp> List(bool activeOnly)
        {
            List<NotificationSetUp> objs = new List<NotificationSetUp>();

            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // "1=1" lets each optional filter start with AND.
                    cmd.CommandText = BASE_QUERY + " WHERE 1=1 ";

                    if (activeOnly)
                    {
                        // activeOnly keeps only rows whose stored Status value is 0.
                        cmd.CommandText += " AND [Status] = 0 ";
                    }

                    // Ordering by key returns rows in insert order of their identity values.
                    cmd.CommandText += " ORDER BY [SetUpSeqNum] ASC";

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new NotificationSetUp(rs));
                        }
                    }// end of using rs
                }// end of using cmd
            }
            catch (Exception ex)
            {
                // On any error the caller gets an empty list, and the failure appears only in the
                // log.
                objs = new List<NotificationSetUp>();
                LOG.Error(ex);
            }
            return objs;
        }//..End of List
        #endregion
    }//End of class
    #endregion
}
