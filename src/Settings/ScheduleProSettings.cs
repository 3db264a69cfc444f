/*
 * Holds one user's scheduling options as properties that load on first read and save on every
 * write, using the base class's Get and Set. Each property has a nullable backing field, and null
 * means the value has not been read yet. The first getter call fetches the value from section
 * SCHDLR by scope and key, stores it in the field, and later reads return that field without
 * calling Get. Each setter assigns the field and then passes the value straight to Set, so there
 * is no separate save step. Reset puts every field back to null, which sends the next read of each
 * property back through Get.
 */
using System;
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Every property reads and writes section SCHDLR. The second argument picks a scope (GLOBAL,
    /// Global, Private or WarningMessages) and the third is the key. Keys often differ from the
    /// property name, so search by key when tracing a stored value.
    /// </summary>
    public class ScheduleProSettings : AbstractSettings
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create an instance. The username goes to
        /// the base constructor before Reset runs.
        /// </summary>
        internal ScheduleProSettings(string username) : base(username)
        {
            // Calling Reset here gives a new object the same state a later Reset gives: nothing
            // loaded, and each property fetched on its first read.
            Reset();
        }


        #region Private Configuration Vars
        /// <summary>
        /// Each backing field serves one property, and null is the only "not loaded" marker. For
        /// string fields, if Get returns null the field stays null and every read calls Get again.
        /// </summary>
        private string _track1Required;
        private string _track2Required;
        /// <summary>
        /// Enum fields hold the int read from the store, cast to the enum. They stay null until
        /// their property is first read.
        /// </summary>
        private CapacityType? _capacityType;
        private CalculateCapacity? _calculateCapacity;
        /// <summary>
        /// Seven separate capacity adjustments. Each reads key SCH:CapacityAdjust1 to
        /// SCH:CapacityAdjust7 with the same value 100 passed to Get.
        /// </summary>
        private int? _capacityAdjust1;
        private int? _capacityAdjust2;
        private int? _capacityAdjust3;
        private int? _capacityAdjust4;
        private int? _capacityAdjust5;
        private int? _capacityAdjust6;
        private int? _capacityAdjust7;

        /// <summary>
        /// Labels for the two tracking tables, read with the texts "TRACKING TABLE 1:" and
        /// "TRACKING TABLE 2:" passed to Get.
        /// </summary>
        private string _track1Description;
        private string _track2Description;

        private string _locationName;

        /// <summary>
        /// Job limit and the MessageValue options read from Global keys prefixed SCH:Message.
        /// </summary>
        private int? _jobsPerDay;
        private bool? _updateBCOE;
        private MessageValue? _messageJobsPerDay;
        private MessageValue? _messageWorkOnDay;
        private MessageValue? _messageTimeConflict;
        private MessageValue? _messageOverbooked;
        private MessageValue? _messageSalesperson;
        private MessageValue? _messagePast;
        private MessageValue? _messageLineStatus;
        private bool? _allowJobCosted;
        private bool? _linearMeters;
        /// <summary>
        /// UpdateBCOEHeader is an enum, unlike the boolean UpdateBCOE flags that follow it. Each of
        /// these fields has its own key.
        /// </summary>
        private UpdateBCOEHeaderValue? _updateBCOEHeader;
        private bool? _defaultBCOEEstDelDate;
        private AutoTagLineItemsValue? _autoTagLineItems;
        private bool? _updateBCOENone;
        private bool? _updateBCOEGenPO;
        private bool? _updateBCOEOnOrder;
        private bool? _updateBCOECut;
        private bool? _updateBCOEReserved;
        private bool? _updateBCOEDelivered;
        /// <summary>
        /// Enum choices for the work-order field and date. They are stored as ints and cast back on
        /// read.
        /// </summary>
        private InsWOFieldValue? _insWOField;
        private InsDateValue? _insDate;

        /// <summary>
        /// Descriptions and three labels for each of two user choices. Every label reads with "NO"
        /// passed to Get.
        /// </summary>
        private string _userChoice1Descrip;
        private string _userChoice2Descrip;
        private string _userChoice1Label0;
        private string _userChoice1Label1;
        private string _userChoice1Label2;
        private string _userChoice2Label0;
        private string _userChoice2Label1;
        private string _userChoice2Label2;

        private CalculateCapDdctPerJobValue? _calculateCapDdctPerJob;
        private CutProvRecsValue? _cutProvRecs;
        private string _promptRef;
        private RateProvRecsValue? _rateProvRecs;
        /// <summary>
        /// _switch1 and _switch2 back the properties Switch1 and Switch2. _switch3 and _switch4
        /// back CrewRequired and MessageDepotOverbooked, stored under keys SCH:Switch3 and
        /// SCH:Switch4.
        /// </summary>
        private bool? _switch1;
        private bool? _switch2;
        private MessageValue? _switch3;
        private MessageValue? _switch4;
        private CrewNameFormatValue? _crewNameFormat;
        private MessageValue? _messageDepotCheck;

        private bool? _loadProvRecs;
        private bool? _combineProvRecs;
        private bool? _messageOverride;
        /// <summary>
        /// Backs CrewMaterialType, the only property read from scope WarningMessages.
        /// </summary>
        private MessageValue? _crewMaterialType;

        private PostProviderHoursValue? _postProviderHours;

        /// <summary>
        /// The Default* fields are read from scope Private under keys such as AddStore, AddDepot
        /// and SkipSat rather than under the property names.
        /// </summary>
        private int? _defaultStore;
        private DefaultDepot? _defaultDepot;
        private byte? _defaultStatus;
        private byte? _defaultTimeSlot;
        private string _defaultTrack1;
        private string _defaultTrack2;
        private bool? _defaultSkipSat;
        private bool? _defaultSkipSun;
        private bool? _defaultSkipOff;
        private byte? _defaultUserChoice1;
        private byte? _defaultUserChoice2;
        private int? _defaultCrewDeductPerJob;

        #endregion
        /// <summary>
        /// Clears every cached field and writes nothing. Values already passed to Set stay in the
        /// store and come back on the next getter call. Any field added to the class must also be
        /// nulled here, or it will keep returning its old value after a reset.
        /// </summary>
        public override void Reset()
        {
            _track1Required = null;
            _track2Required = null;
            _capacityType = null;
            _calculateCapacity = null;
            _capacityAdjust1 = null;
            _capacityAdjust2 = null;
            _capacityAdjust3 = null;
            _capacityAdjust4 = null;
            _capacityAdjust5 = null;
            _capacityAdjust6 = null;
            _capacityAdjust7 = null;

            _track1Description = null;
            _track2Description = null;

            _locationName = null;

            _jobsPerDay = null;
            _updateBCOE = null;
            _messageJobsPerDay = null;
            _messageWorkOnDay = null;
            _messageTimeConflict = null;
            _messageOverbooked = null;
            _messageSalesperson = null;
            _messagePast = null;
            _messageLineStatus = null;
            _allowJobCosted = null;
            _linearMeters = null;
            _updateBCOEHeader = null;
            _defaultBCOEEstDelDate = null;
            _autoTagLineItems = null;
            _updateBCOENone = null;
            _updateBCOEGenPO = null;
            _updateBCOEOnOrder = null;
            _updateBCOECut = null;
            _updateBCOEReserved = null;
            _updateBCOEDelivered = null;
            _insWOField = null;
            _insDate = null;

            _userChoice1Descrip = null;
            _userChoice2Descrip = null;
            _userChoice1Label0 = null;
            _userChoice1Label1 = null;
            _userChoice1Label2 = null;
            _userChoice2Label0 = null;
            _userChoice2Label1 = null;
            _userChoice2Label2 = null;

            _calculateCapDdctPerJob = null;
            _cutProvRecs = null;
            _promptRef = null;
            _rateProvRecs = null;
            _switch1 = null;
            _switch2 = null;
            _switch3 = null;
            _switch4 = null;
            _crewNameFormat = null;
            _messageDepotCheck = null;
            _loadProvRecs = null;
            _combineProvRecs = null;
            _messageOverride = null;
            _crewMaterialType = null;

            _postProviderHours = null;

            _defaultStore = null;
            _defaultDepot = null;
            _defaultStatus = null;
            _defaultTimeSlot = null;
            _defaultTrack1 = null;
            _defaultTrack2 = null;
            _defaultSkipSat = null;
            _defaultSkipSun = null;
            _defaultSkipOff = null;
            _defaultUserChoice1 = null;
            _defaultUserChoice2 = null;
            _defaultCrewDeductPerJob = null;
        }
        #region Properties
        /// <summary>
        /// Reads scope GLOBAL in capitals and passes "No Message" to Get along with the key.
        /// </summary>
        public string Track1Required
        {
            get
            {
                // Get runs only while the field is null. Example: the first read calls Get and
                // stores its result, and a second read returns that string with no store access.
                if (_track1Required == null) _track1Required = Get("SCHDLR", "GLOBAL", "SCH:Track1Required", "No Message");
                return _track1Required;
            }
            set
            {
                // The field is assigned before Set, so if Set throws, this object already reports
                // the new value even if the store does not hold it.
                _track1Required = value;
                Set("SCHDLR", "GLOBAL", "SCH:Track1Required", _track1Required);
            }

        }
        /// <summary>
        /// Same pattern as Track1Required, using key SCH:Track2Required.
        /// </summary>
        public string Track2Required
        {
            get
            {
                // Passes the same "No Message" value to Get as Track1Required.
                if (_track2Required == null) _track2Required = Get("SCHDLR", "GLOBAL", "SCH:Track2Required", "No Message");
                return _track2Required;
            }
            set
            {
                _track2Required = value;
                Set("SCHDLR", "GLOBAL", "SCH:Track2Required", _track2Required);
            }
        }
        /// <summary>
        /// Lazily loaded enum stored in the store as its int value.
        /// </summary>
        public CapacityType? CapacityType
        {
            get
            {
                if (_capacityType == null)
                {
                    // Passes WallCap as an int to Get. The int that comes back is cast to the enum
                    // on the next line.
                    var wall = Get("SCHDLR", "Global", "SCH:CapacityType", (int)Zenlavo.Model.Flags.CapacityType.WallCap);
                    // A C# enum cast keeps any int, so a stored number that no CapacityType member
                    // has comes back as an unnamed value without an error.
                    _capacityType = (CapacityType)wall;
                }
                return _capacityType;
            }
            set
            {
                _capacityType = value;
                // If the value is null, the (int) cast throws InvalidOperationException before Set
                // runs. The field is already null by then, so the next read reloads from the
                // store.
                Set("SCHDLR", "Global", "SCH:CapacityType", (int)_capacityType);
            }
        }
        /// <summary>
        /// Works like CapacityType, with CapacityPerDay as the int passed to Get.
        /// </summary>
        public CalculateCapacity? CalculateCapacity
        {
            get
            {
                if (_calculateCapacity == null)
                {
                    var day = Get("SCHDLR", "Global", "SCH:CalculateCapacity", (int)Zenlavo.Model.Flags.CalculateCapacity.CapacityPerDay);
                    _calculateCapacity = (CalculateCapacity)day;
                }
                return _calculateCapacity;
            }
            set
            {
                _calculateCapacity = value;
                // Same cast rule as CapacityType: setting null throws here after the field is
                // cleared.
                Set("SCHDLR", "Global", "SCH:CalculateCapacity", (int)_calculateCapacity);
            }
        }
        /// <summary>
        /// Example: the first read with a null field calls Get with key SCH:CapacityAdjust1 and
        /// 100. If that returns 85, the field holds 85 and later reads return 85 until Reset or a
        /// set.
        /// </summary>
        public int? CapacityAdjust1
        {
            get
            {
                if (_capacityAdjust1 == null)
                {
                    _capacityAdjust1 = Get("SCHDLR", "Global", "SCH:CapacityAdjust1", 100);
                }
                return _capacityAdjust1;
            }
            set
            {
                _capacityAdjust1 = value;
                // The int? is passed to Set without a cast, so unlike the enum setters, assigning
                // null reaches Set instead of throwing.
                Set("SCHDLR", "Global", "SCH:CapacityAdjust1", _capacityAdjust1);
            }
        }
        /// <summary>
        /// Second of seven adjustments; same load and save pattern, with key SCH:CapacityAdjust2.
        /// </summary>
        public int? CapacityAdjust2
        {
            get
            {
                if (_capacityAdjust2 == null)
                {
                    _capacityAdjust2 = Get("SCHDLR", "Global", "SCH:CapacityAdjust2", 100);
                }
                return _capacityAdjust2;
            }
            set
            {
                _capacityAdjust2 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust2", _capacityAdjust2);
            }
        }
        /// <summary>
        /// Third adjustment, key SCH:CapacityAdjust3, with 100 passed to Get.
        /// </summary>
        public int? CapacityAdjust3
        {
            get
            {
                if (_capacityAdjust3 == null)
                {
                    _capacityAdjust3 = Get("SCHDLR", "Global", "SCH:CapacityAdjust3", 100);
                }
                return _capacityAdjust3;
            }
            set
            {
                _capacityAdjust3 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust3", _capacityAdjust3);
            }
        }
        /// <summary>
        /// Fourth adjustment, key SCH:CapacityAdjust4, with 100 passed to Get.
        /// </summary>
        public int? CapacityAdjust4
        {
            get
            {
                if (_capacityAdjust4 == null)
                {
                    _capacityAdjust4 = Get("SCHDLR", "Global", "SCH:CapacityAdjust4", 100);
                }
                return _capacityAdjust4;
            }
            set
            {
                _capacityAdjust4 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust4", _capacityAdjust4);
            }
        }
        /// <summary>
        /// Fifth adjustment, key SCH:CapacityAdjust5, with 100 passed to Get.
        /// </summary>
        public int? CapacityAdjust5
        {
            get
            {
                if (_capacityAdjust5 == null)
                {
                    _capacityAdjust5 = Get("SCHDLR", "Global", "SCH:CapacityAdjust5", 100);
                }
                return _capacityAdjust5;
            }
            set
            {
                _capacityAdjust5 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust5", _capacityAdjust5);
            }
        }
        /// <summary>
        /// Sixth adjustment, key SCH:CapacityAdjust6, with 100 passed to Get.
        /// </summary>
        public int? CapacityAdjust6
        {
            get
            {
                if (_capacityAdjust6 == null)
                {
                    _capacityAdjust6 = Get("SCHDLR", "Global", "SCH:CapacityAdjust6", 100);
                }
                return _capacityAdjust6;
            }
            set
            {
                _capacityAdjust6 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust6", _capacityAdjust6);
            }
        }
        /// <summary>
        /// Seventh adjustment, key SCH:CapacityAdjust7. None of the seven reads or changes another.
        /// </summary>
        public int? CapacityAdjust7
        {
            get
            {
                if (_capacityAdjust7 == null)
                {
                    _capacityAdjust7 = Get("SCHDLR", "Global", "SCH:CapacityAdjust7", 100);
                }
                return _capacityAdjust7;
            }
            set
            {
                _capacityAdjust7 = value;
                Set("SCHDLR", "Global", "SCH:CapacityAdjust7", _capacityAdjust7);
            }
        }
        /// <summary>
        /// Label text for tracking table 1, read from scope Global and kept in its field after the
        /// first read.
        /// </summary>
        public string Track1Description
        {
            get
            {
                if (_track1Description == null)
                {
                    _track1Description = Get("SCHDLR", "Global", "SCH:Track1Description", "TRACKING TABLE 1:");
                }
                return _track1Description;
            }
            set
            {
                _track1Description = value;
                Set("SCHDLR", "Global", "SCH:Track1Description", _track1Description);
            }
        }
        /// <summary>
        /// Label text for tracking table 2; same pattern as Track1Description.
        /// </summary>
        public string Track2Description
        {
            get
            {
                if (_track2Description == null)
                {
                    _track2Description = Get("SCHDLR", "Global", "SCH:Track2Description", "TRACKING TABLE 2:");
                }
                return _track2Description;
            }
            set
            {
                _track2Description = value;
                Set("SCHDLR", "Global", "SCH:Track2Description", _track2Description);
            }
        }
        /// <summary>
        /// Passes "_MYSTORE" to Get for key SCH:LocationName. The string is cached like the other
        /// text settings.
        /// </summary>
        public string LocationName
        {
            get
            {
                if (_locationName == null)
                {
                    _locationName = Get("SCHDLR", "Global", "SCH:LocationName", "_MYSTORE");
                }
                return _locationName;
            }
            set
            {
                _locationName = value;
                Set("SCHDLR", "Global", "SCH:LocationName", _locationName);
            }
        }
        /// <summary>
        /// Passes 0 to Get. A set with null goes to Set unchanged, and the field stays null, so the
        /// next read calls Get.
        /// </summary>
        public int? JobsPerDay
        {
            get
            {
                if (_jobsPerDay == null)
                {
                    _jobsPerDay = Get("SCHDLR", "Global", "SCH:JobsPerDay", 0);
                }
                return _jobsPerDay;
            }
            set
            {
                _jobsPerDay = value;
                Set("SCHDLR", "Global", "SCH:JobsPerDay", _jobsPerDay);
            }
        }
        /// <summary>
        /// Lazily loaded MessageValue, read with Stop's int passed to Get. Casting null in the
        /// setter throws before Set.
        /// </summary>
        public MessageValue? MessageJobsPerDay
        {
            get
            {
                if (_messageJobsPerDay == null)
                {
                    // The value from Get is held in an int local, then cast to the enum and
                    // stored.
                    int messageJobsPerDay = Get("SCHDLR", "Global", "SCH:MessageJobsPerDay", (int)MessageValue.Stop);
                    _messageJobsPerDay = (MessageValue)messageJobsPerDay;
                }
                return _messageJobsPerDay;
            }
            set
            {
                _messageJobsPerDay = value;
                Set("SCHDLR", "GLobal", "SCH:MessageJobsPerDay", (int)_messageJobsPerDay);
            }
        }
        /// <summary>
        /// Same pattern as MessageJobsPerDay, with key SCH:MessageWorkOnDay.
        /// </summary>
        public MessageValue? MessageWorkOnDay
        {
            get
            {
                if (_messageWorkOnDay == null)
                {
                    int messageWorkOnDay = Get("SCHDLR", "Global", "SCH:MessageWorkOnDay", (int)MessageValue.Stop);
                    _messageWorkOnDay = (MessageValue)messageWorkOnDay;
                }
                return _messageWorkOnDay;
            }
            set
            {
                _messageWorkOnDay = value;
                Set("SCHDLR", "Global", "SCH:MessageWorkOnDay", (int)_messageWorkOnDay);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessageTimeConflict, with Stop passed to Get.
        /// </summary>
        public MessageValue? MessageTimeConflict
        {
            get
            {
                if (_messageTimeConflict == null)
                {
                    int messageTimeConflict = Get("SCHDLR", "Global", "SCH:MessageTimeConflict", (int)MessageValue.Stop);
                    _messageTimeConflict = (MessageValue)messageTimeConflict;
                }
                return _messageTimeConflict;
            }
            set
            {
                _messageTimeConflict = value;
                Set("SCHDLR", "Global", "SCH:MessageTimeConflict", (int)_messageTimeConflict);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessageOverbooked, with Stop passed to Get.
        /// </summary>
        public MessageValue? MessageOverbooked
        {
            get
            {
                if (_messageOverbooked == null)
                {
                    int messageOverbooked = Get("SCHDLR", "Global", "SCH:MessageOverbooked", (int)MessageValue.Stop);
                    _messageOverbooked = (MessageValue)messageOverbooked;
                }
                return _messageOverbooked;
            }
            set
            {
                _messageOverbooked = value;
                Set("SCHDLR", "Global", "SCH:MessageOverbooked", (int)_messageOverbooked);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessageSalesperson, with Stop passed to Get.
        /// </summary>
        public MessageValue? MessageSalesperson
        {
            get
            {
                if (_messageSalesperson == null)
                {
                    int messageSalesperson = Get("SCHDLR", "Global", "SCH:MessageSalesperson", (int)MessageValue.Stop);
                    _messageSalesperson = (MessageValue)messageSalesperson;
                }
                return _messageSalesperson;
            }
            set
            {
                _messageSalesperson = value;
                Set("SCHDLR", "Global", "SCH:MessageSalesperson", (int)_messageSalesperson);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessagePast, with Stop passed to Get.
        /// </summary>
        public MessageValue? MessagePast
        {
            get
            {
                if (_messagePast == null)
                {
                    int messagePast = Get("SCHDLR", "Global", "SCH:MessagePast", (int)MessageValue.Stop);
                    _messagePast = (MessageValue)messagePast;
                }
                return _messagePast;
            }
            set
            {
                _messagePast = value;
                Set("SCHDLR", "Global", "SCH:MessagePast", (int)_messagePast);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessageLineStatus, with Stop passed to Get.
        /// </summary>
        public MessageValue? MessageLineStatus
        {
            get
            {
                if (_messageLineStatus == null)
                {
                    int messageLineStatus = Get("SCHDLR", "Global", "SCH:MessageLineStatus", (int)MessageValue.Stop);
                    _messageLineStatus = (MessageValue)messageLineStatus;
                }
                return _messageLineStatus;
            }
            set
            {
                _messageLineStatus = value;
                Set("SCHDLR", "Global", "SCH:MessageLineStatus", (int)_messageLineStatus);
            }
        }
        /// <summary>
        /// Its data lives in field _switch4 under key SCH:Switch4. No property named Switch4 exists
        /// here, and this is the only property that touches that key.
        /// </summary>
        public MessageValue? MessageDepotOverbooked
        {
            get
            {
                if (_switch4 == null)
                {
                    int messageDepotOverbooked = Get("SCHDLR", "Global", "SCH:Switch4", (int)MessageValue.Stop);
                    _switch4 = (MessageValue)messageDepotOverbooked;
                }
                return _switch4;
            }
            set
            {
                _switch4 = value;
                Set("SCHDLR", "Global", "SCH:Switch4", _switch4);
            }
        }
        /// <summary>
        /// The only setting in scope WarningMessages, and its key has no SCH: prefix. Stop's int is
        /// passed to Get.
        /// </summary>
        public MessageValue? CrewMaterialType
        {
            get
            {
                if (_crewMaterialType == null)
                {
                    int crewMaterialType = Get("SCHDLR", "WarningMessages", "CrewMaterialType",
                        (int)MessageValue.Stop);
                    _crewMaterialType = (MessageValue)crewMaterialType;
                }
                return _crewMaterialType;
            }
            set
            {
                _crewMaterialType = value;
                Set("SCHDLR", "WarningMessages", "CrewMaterialType", (int)_crewMaterialType);
            }
        }
        /// <summary>
        /// MessageValue for key SCH:MessageDepotCheck. This is separate from
        /// MessageDepotOverbooked, which uses SCH:Switch4.
        /// </summary>
        public MessageValue? MessageDepotCheck
        {
            get
            {
                if (_messageDepotCheck == null)
                {
                    int messageDepotCheck = Get("SCHDLR", "Global", "SCH:MessageDepotCheck", (int)MessageValue.Stop);
                    _messageDepotCheck = (MessageValue)messageDepotCheck;

                }
                return _messageDepotCheck;
            }
            set
            {
                _messageDepotCheck = value;
                Set("SCHDLR", "Global", "SCH:MessageDepotCheck", (int)_messageDepotCheck);
            }
        }
        /// <summary>
        /// Its data lives in _switch3 under key SCH:Switch3. Setting null throws at the (int) cast
        /// after the field is cleared.
        /// </summary>
        public MessageValue? CrewRequired
        {
            get
            {
                if (_switch3 == null)
                {
                    int crewRequired = Get("SCHDLR", "Global", "SCH:Switch3", (int)MessageValue.Stop);
                    _switch3 = (MessageValue)crewRequired;

                }
                return _switch3;
            }
            set
            {
                _switch3 = value;
                Set("SCHDLR", "Global", "SCH:Switch3", (int)_switch3);
            }
        }
        /// <summary>
        /// Read from scope Private, key MessageOverride (no SCH: prefix), with false passed to Get.
        /// </summary>
        public bool? MessageOverride
        {
            get
            {
                if (_messageOverride == null)
                {
                    // Like the other bool? properties, this caches the first result; it is
                    // reloaded only after Reset.
                    _messageOverride = Get("SCHDLR", "Private", "MessageOverride", false);
                }
                return _messageOverride;
            }
            set
            {
                _messageOverride = value;
                Set("SCHDLR", "Private", "MessageOverride", _messageOverride);
            }
        }
        /// <summary>
        /// Boolean in scope Global, key SCH:AllowJobCosted, with false passed to Get.
        /// </summary>
        public bool? AllowJobCosted
        {
            get
            {
                if (_allowJobCosted == null)
                {
                    _allowJobCosted = Get("SCHDLR", "Global", "SCH:AllowJobCosted", false);
                }
                return _allowJobCosted;
            }
            set
            {
                _allowJobCosted = value;
                Set("SCHDLR", "Global", "SCH:AllowJobCosted", _allowJobCosted);
            }
        }
        /// <summary>
        /// Boolean for key SCH:LinearMeters; same load-once, save-on-set pattern.
        /// </summary>
        public bool? LinearMeters
        {
            get
            {
                if (_linearMeters == null)
                {
                    _linearMeters = Get("SCHDLR", "Global", "SCH:LinearMeters", false);
                }
                return _linearMeters;
            }
            set
            {

                _linearMeters = value;
                Set("SCHDLR", "Global", "SCH:LinearMeters", _linearMeters);
            }
        }
        /// <summary>
        /// Enum read with NeverTag's int passed to Get and cast back to AutoTagLineItemsValue.
        /// </summary>
        public AutoTagLineItemsValue? AutoTagLineItems
        {
            get
            {
                if (_autoTagLineItems == null)
                {
                    int autoTagLineItems = Get("SCHDLR", "Global", "SCH:AutoTagLineItems", (int)AutoTagLineItemsValue.NeverTag);
                    _autoTagLineItems = (AutoTagLineItemsValue)autoTagLineItems;
                }
                return _autoTagLineItems;
            }
            set
            {
                _autoTagLineItems = value;
                Set("SCHDLR", "Global", "SCH:AutoTagLineItems", (int)_autoTagLineItems);
            }
        }
        /// <summary>
        /// Boolean for key SCH:DefaultBCOEEstDelDate, with false passed to Get.
        /// </summary>
        public bool? DefaultBCOEEstDelDate
        {
            get
            {
                if (_defaultBCOEEstDelDate == null)
                {
                    _defaultBCOEEstDelDate = Get("SCHDLR", "Global", "SCH:DefaultBCOEEstDelDate", false);
                }
                return _defaultBCOEEstDelDate;
            }
            set
            {
                _defaultBCOEEstDelDate = value;
                Set("SCHDLR", "Global", "SCH:DefaultBCOEEstDelDate", _defaultBCOEEstDelDate);
            }
        }
        /// <summary>
        /// Boolean for key SCH:UpdateBCOE. Nothing in this class ties it to the per-status
        /// UpdateBCOE flags below.
        /// </summary>
        public bool? UpdateBCOE
        {
            get
            {
                if (_updateBCOE == null)
                {
                    _updateBCOE = Get("SCHDLR", "Global", "SCH:UpdateBCOE", false);
                }
                return _updateBCOE;
            }
            set
            {
                _updateBCOE = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOE", _updateBCOE);
            }
        }
        /// <summary>
        /// Enum read with HighestStatus's int passed to Get. Setting null throws at the cast after
        /// the field is cleared.
        /// </summary>
        public UpdateBCOEHeaderValue? UpdateBCOEHeader
        {
            get
            {
                if (_updateBCOEHeader == null)
                {
                    int updateBCOEHeader = Get("SCHDLR", "Global", "SCH:UpdateBCOEHeader", (int)UpdateBCOEHeaderValue.HighestStatus);
                    _updateBCOEHeader = (UpdateBCOEHeaderValue)updateBCOEHeader;
                }
                return _updateBCOEHeader;
            }
            set
            {
                _updateBCOEHeader = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOEHeader", (int)_updateBCOEHeader);
            }
        }
        /// <summary>
        /// First of six independent flags with keys SCH:UpdateBCOENone to SCH:UpdateBCOEDelivered,
        /// each with false passed to Get.
        /// </summary>
        public bool? UpdateBCOENone
        {
            get
            {
                if (_updateBCOENone == null)
                {
                    _updateBCOENone = Get("SCHDLR", "Global", "SCH:UpdateBCOENone", false);
                }
                return _updateBCOENone;
            }
            set
            {
                _updateBCOENone = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOENone", _updateBCOENone);
            }
        }
        /// <summary>
        /// Flag for key SCH:UpdateBCOEGenPO; it reads and writes only its own key.
        /// </summary>
        public bool? UpdateBCOEGenPO
        {
            get
            {
                if (_updateBCOEGenPO == null)
                {
                    _updateBCOEGenPO = Get("SCHDLR", "Global", "SCH:UpdateBCOEGenPO", false);
                }
                return _updateBCOEGenPO;
            }
            set
            {
                _updateBCOEGenPO = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOEGenPO", _updateBCOEGenPO);
            }
        }
        /// <summary>
        /// Flag for key SCH:UpdateBCOEOnOrder; it reads and writes only its own key.
        /// </summary>
        public bool? UpdateBCOEOnOrder
        {
            get
            {
                if (_updateBCOEOnOrder == null)
                {
                    _updateBCOEOnOrder = Get("SCHDLR", "Global", "SCH:UpdateBCOEOnOrder", false);
                }
                return _updateBCOEOnOrder;
            }
            set
            {
                _updateBCOEOnOrder = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOEOnOrder", _updateBCOEOnOrder);
            }
        }
        /// <summary>
        /// Flag for key SCH:UpdateBCOECut; it reads and writes only its own key.
        /// </summary>
        public bool? UpdateBCOECut
        {
            get
            {
                if (_updateBCOECut == null)
                {
                    _updateBCOECut = Get("SCHDLR", "Global", "SCH:UpdateBCOECut", false);
                }
                return _updateBCOECut;
            }
            set
            {
                _updateBCOECut = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOECut", _updateBCOECut);
            }
        }
        /// <summary>
        /// Flag for key SCH:UpdateBCOEReserved; it reads and writes only its own key.
        /// </summary>
        public bool? UpdateBCOEReserved
        {
            get
            {
                if (_updateBCOEReserved == null)
                {
                    _updateBCOEReserved = Get("SCHDLR", "Global", "SCH:UpdateBCOEReserved", false);
                }
                return _updateBCOEReserved;
            }
            set
            {
                _updateBCOEReserved = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOEReserved", _updateBCOEReserved);
            }
        }
        /// <summary>
        /// Last of the six flags, key SCH:UpdateBCOEDelivered.
        /// </summary>
        public bool? UpdateBCOEDelivered
        {
            get
            {
                if (_updateBCOEDelivered == null)
                {
                    _updateBCOEDelivered = Get("SCHDLR", "Global", "SCH:UpdateBCOEDelivered", false);
                }
                return _updateBCOEDelivered;
            }
            set
            {
                _updateBCOEDelivered = value;
                Set("SCHDLR", "Global", "SCH:UpdateBCOEDelivered", _updateBCOEDelivered);
            }
        }
        /// <summary>
        /// Enum read with CustomerPO's int passed to Get and cast to InsWOFieldValue.
        /// </summary>
        public InsWOFieldValue? InsWOField
        {
            get
            {
                if (_insWOField == null)
                {
                    int insWOField = Get("SCHDLR", "Global", "SCH:InsWOField", (int)InsWOFieldValue.CustomerPO);
                    _insWOField = (InsWOFieldValue)insWOField;
                }
                return _insWOField;
            }
            set
            {
                _insWOField = value;
                Set("SCHDLR", "Global", "SCH:InsWOField", (int)_insWOField);
            }
        }
        /// <summary>
        /// Enum read with ServiceDate's int passed to Get and cast to InsDateValue.
        /// </summary>
        public InsDateValue? InsDate
        {
            get
            {
                if (_insDate == null)
                {
                    int insDate = Get("SCHDLR", "Global", "SCH:InsDate", (int)InsDateValue.ServiceDate);
                    _insDate = (InsDateValue)insDate;
                }
                return _insDate;
            }
            set
            {
                _insDate = value;
                Set("SCHDLR", "Global", "SCH:InsDate", (int)_insDate);
            }
        }
        /// <summary>
        /// Text read with "USER DEFINED 1" passed to Get; cached after the first read.
        /// </summary>
        public string UserChoice1Descrip
        {
            get
            {
                if (_userChoice1Descrip == null)
                {
                    _userChoice1Descrip = Get("SCHDLR", "Global", "SCH:UserChoice1Descrip", "USER DEFINED 1");
                }
                return _userChoice1Descrip;
            }
            set
            {
                _userChoice1Descrip = value;
                Set("SCHDLR", "Global", "SCH:UserChoice1Descrip", _userChoice1Descrip);
            }
        }
        /// <summary>
        /// Text read with "USER DEFINED 2" passed to Get; cached after the first read.
        /// </summary>
        public string UserChoice2Descrip
        {
            get
            {
                if (_userChoice2Descrip == null)
                {
                    _userChoice2Descrip = Get("SCHDLR", "Global", "SCH:UserChoice2Descrip", "USER DEFINED 2");
                }
                return _userChoice2Descrip;
            }
            set
            {
                _userChoice2Descrip = value;
                Set("SCHDLR", "Global", "SCH:UserChoice2Descrip", _userChoice2Descrip);
            }
        }
        /// <summary>
        /// First of six label strings (choices 1 and 2, labels 0 to 2). Each is read with "NO"
        /// passed to Get under its own key.
        /// </summary>
        public string UserChoice1Label0
        {
            get
            {
                if (_userChoice1Label0 == null)
                {
                    _userChoice1Label0 = Get("SCHDLR", "Global", "SCH:UserChoice1Label0", "NO");
                }
                return _userChoice1Label0;
            }
            set
            {
                _userChoice1Label0 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice1Label0", _userChoice1Label0);
            }
        }
        /// <summary>
        /// Label 1 of choice 1, key SCH:UserChoice1Label1.
        /// </summary>
        public string UserChoice1Label1
        {
            get
            {
                if (_userChoice1Label1 == null)
                {
                    _userChoice1Label1 = Get("SCHDLR", "Global", "SCH:UserChoice1Label1", "NO");
                }
                return _userChoice1Label1;
            }
            set
            {
                _userChoice1Label1 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice1Label1", _userChoice1Label1);
            }
        }
        /// <summary>
        /// Label 2 of choice 1, key SCH:UserChoice1Label2.
        /// </summary>
        public string UserChoice1Label2
        {
            get
            {
                if (_userChoice1Label2 == null)
                {
                    _userChoice1Label2 = Get("SCHDLR", "Global", "SCH:UserChoice1Label2", "NO");
                }
                return _userChoice1Label2;
            }
            set
            {
                _userChoice1Label2 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice1Label2", _userChoice1Label2);
            }
        }
        /// <summary>
        /// Label 0 of choice 2, key SCH:UserChoice2Label0.
        /// </summary>
        public string UserChoice2Label0
        {
            get
            {
                if (_userChoice2Label0 == null)
                {
                    _userChoice2Label0 = Get("SCHDLR", "Global", "SCH:UserChoice2Label0", "NO");
                }
                return _userChoice2Label0;
            }
            set
            {
                _userChoice2Label0 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice2Label0", _userChoice2Label0);
            }
        }
        /// <summary>
        /// Label 1 of choice 2, key SCH:UserChoice2Label1.
        /// </summary>
        public string UserChoice2Label1
        {
            get
            {
                if (_userChoice2Label1 == null)
                {
                    _userChoice2Label1 = Get("SCHDLR", "Global", "SCH:UserChoice2Label1", "NO");
                }
                return _userChoice2Label1;
            }
            set
            {
                _userChoice2Label1 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice2Label1", _userChoice2Label1);
            }
        }
        /// <summary>
        /// Label 2 of choice 2, key SCH:UserChoice2Label2.
        /// </summary>
        public string UserChoice2Label2
        {
            get
            {
                if (_userChoice2Label2 == null)
                {
                    _userChoice2Label2 = Get("SCHDLR", "Global", "SCH:UserChoice2Label2", "NO");
                }
                return _userChoice2Label2;
            }
            set
            {
                _userChoice2Label2 = value;
                Set("SCHDLR", "Global", "SCH:UserChoice2Label2", _userChoice2Label2);
            }
        }
        /// <summary>
        /// Enum read with DeductEveryDay's int passed to Get. Setting null throws at the (int) cast
        /// after the field is cleared.
        /// </summary>
        public CalculateCapDdctPerJobValue? CalculateCapDdctPerJob
        {
            get
            {
                if (_calculateCapDdctPerJob == null)
                {
                    int calculateCapDdctPerJob = Get("SCHDLR", "Global", "SCH:CalculateCapDdctPerJob", (int)CalculateCapDdctPerJobValue.DeductEveryDay);
                    _calculateCapDdctPerJob = (CalculateCapDdctPerJobValue)calculateCapDdctPerJob;
                }
                return _calculateCapDdctPerJob;
            }
            set
            {
                _calculateCapDdctPerJob = value;
                Set("SCHDLR", "Global", "SCH:CalculateCapDdctPerJob", (int)_calculateCapDdctPerJob);
            }
        }

        /// <summary>
        /// Text read with "Reference" passed to Get. The if has no braces, so only the assignment
        /// is conditional and the return always runs.
        /// </summary>
        public string PromptRef
        {
            get
            {
                if (_promptRef == null)
                    _promptRef = Get("SCHDLR", "Global", "SCH:PromptRef", "Reference");
                return _promptRef;
            }
            set
            {
                _promptRef = value;
                Set("SCHDLR", "Global", "SCH:PromptRef", _promptRef);
            }
        }
        /// <summary>
        /// Boolean for key SCH:Switch1, with false passed to Get.
        /// </summary>
        public bool? Switch1
        {
            get
            {
                if (_switch1 == null)
                {
                    _switch1 = Get("SCHDLR", "Global", "SCH:Switch1", false);
                }
                return _switch1;
            }
            set
            {
                _switch1 = value;
                Set("SCHDLR", "Global", "SCH:Switch1", _switch1);
            }
        }
        /// <summary>
        /// Boolean for key SCH:Switch2, with false passed to Get.
        /// </summary>
        public bool? Switch2
        {
            get
            {
                if (_switch2 == null)
                {
                    _switch2 = Get("SCHDLR", "Global", "SCH:Switch2", false);
                }
                return _switch2;
            }
            set
            {
                _switch2 = value;
                Set("SCHDLR", "Global", "SCH:Switch2", _switch2);
            }
        }

        /// <summary>
        /// Enum read with LastNameFirstNameInParenthesis's int passed to Get and cast to
        /// CrewNameFormatValue.
        /// </summary>
        public CrewNameFormatValue? CrewNameFormat
        {
            get
            {
                if (_crewNameFormat == null)
                {
                    var crewFormat = Get("SCHDLR", "Global", "SCH:CrewNameFormat", (int)CrewNameFormatValue.LastNameFirstNameInParenthesis);
                    _crewNameFormat = (CrewNameFormatValue)crewFormat;

                }
                return _crewNameFormat;
            }
            set
            {
                _crewNameFormat = value;
                Set("SCHDLR", "Global", "SCH:CrewNameFormat", (int)_crewNameFormat);
            }
        }

        /// <summary>
        /// Enum read with RateProvRecsRatings's int passed to Get; stored as an int by the setter.
        /// </summary>
        public RateProvRecsValue? RateProvRecs
        {
            get
            {
                if (_rateProvRecs == null)
                {
                    int rateProvRecsValue = Get("SCHDLR", "Global", "SCH:RateProvRecs", (int)RateProvRecsValue.RateProvRecsRatings);
                    _rateProvRecs = (RateProvRecsValue)rateProvRecsValue;
                }
                return _rateProvRecs;
            }
            set
            {
                _rateProvRecs = value;
                Set("SCHDLR", "Global", "SCH:RateProvRecs", (int)_rateProvRecs);
            }
        }
        /// <summary>
        /// Enum read with CutProvRecsOne's int passed to Get; stored as an int by the setter.
        /// </summary>
        public CutProvRecsValue? CutProvRecs
        {
            get
            {
                if (_cutProvRecs == null)
                {
                    int cutProvRecs = Get("SCHDLR", "Global", "SCH:CutProvRecs", (int)CutProvRecsValue.CutProvRecsOne);
                    _cutProvRecs = (CutProvRecsValue)cutProvRecs;
                }
                return _cutProvRecs;
            }
            set
            {
                _cutProvRecs = value;
                Set("SCHDLR", "Global", "SCH:CutProvRecs", (int)_cutProvRecs);
            }
        }
        /// <summary>
        /// Boolean for key SCH:LoadProvRecs, with false passed to Get.
        /// </summary>
        public bool? LoadProvRecs
        {
            get
            {
                if (_loadProvRecs == null)
                {
                    _loadProvRecs = Get("SCHDLR", "Global", "SCH:LoadProvRecs", false);
                }
                return _loadProvRecs;
            }
            set
            {
                _loadProvRecs = value;
                Set("SCHDLR", "Global", "SCH:LoadProvRecs", _loadProvRecs);
            }
        }
        /// <summary>
        /// Boolean for key SCH:CombineProvRecs, with false passed to Get.
        /// </summary>
        public bool? CombineProvRecs
        {
            get
            {
                if (_combineProvRecs == null)
                {
                    _combineProvRecs = Get("SCHDLR", "Global", "SCH:CombineProvRecs", false);
                }
                return _combineProvRecs;
            }
            set
            {
                _combineProvRecs = value;
                Set("SCHDLR", "Global", "SCH:CombineProvRecs", _combineProvRecs);
            }
        }
        /// <summary>
        /// Scope Global, but its key PostProviderHours has no SCH: prefix. Overtime's int is passed
        /// to Get.
        /// </summary>
        public PostProviderHoursValue? PostProviderHours
        {
            get
            {
                if (_postProviderHours == null)
                {
                    int postProviderHours = Get("SCHDLR", "Global", "PostProviderHours", (int)PostProviderHoursValue.Overtime);
                    _postProviderHours = (PostProviderHoursValue)postProviderHours;
                }
                return _postProviderHours;
            }
            set
            {
                _postProviderHours = value;
                Set("SCHDLR", "Global", "PostProviderHours", (int)_postProviderHours);
            }
        }

        /// <summary>
        /// Private scope, stored under key AddStore rather than the property name, with 0 passed to
        /// Get.
        /// </summary>
        public int? DefaultStore
        {
            get
            {
                if (_defaultStore == null)
                {
                    _defaultStore = Get("SCHDLR", "Private", "AddStore", 0);
                }
                return _defaultStore;
            }
            set
            {
                _defaultStore = value;
                Set("SCHDLR", "Private", "AddStore", _defaultStore);
            }
        }
        /// <summary>
        /// Private key AddDepot with Blank's int passed to Get. The enum is written fully qualified
        /// because the property has the same name.
        /// </summary>
        public DefaultDepot? DefaultDepot
        {
            get
            {
                if (_defaultDepot == null)
                {
                    int defaultDepot = Get("SCHDLR", "Private", "AddDepot", (int)Zenlavo.Model.Flags.DefaultDepot.Blank);
                    _defaultDepot = (DefaultDepot)defaultDepot;
                }
                return _defaultDepot;
            }
            set
            {
                _defaultDepot = value;
                Set("SCHDLR", "Private", "AddDepot", (int)_defaultDepot);
            }
        }
        /// <summary>
        /// The property is DefaultJobStatus, but the field is _defaultStatus and the key is
        /// AddJobStatus.
        /// </summary>
        public byte? DefaultJobStatus
        {
            get
            {
                if (_defaultStatus == null)
                {
                    // default(byte) is 0, passed typed as byte rather than int.
                    _defaultStatus = Get("SCHDLR", "Private", "AddJobStatus", default(byte));
                }
                return _defaultStatus;
            }
            set
            {
                _defaultStatus = value;
                Set("SCHDLR", "Private", "AddJobStatus", _defaultStatus);
            }
        }
        /// <summary>
        /// Private key AddTimeSlot, with a byte 0 passed to Get.
        /// </summary>
        public byte? DefaultTimeSlot
        {
            get
            {
                if (_defaultTimeSlot == null)
                {
                    _defaultTimeSlot = Get("SCHDLR", "Private", "AddTimeSlot", default(byte));
                }
                return _defaultTimeSlot;
            }
            set
            {
                _defaultTimeSlot = value;
                Set("SCHDLR", "Private", "AddTimeSlot", _defaultTimeSlot);
            }
        }
        /// <summary>
        /// Private key AddTrack1 with an empty string passed to Get. An empty result is not null,
        /// so it is cached like any other value.
        /// </summary>
        public string DefaultTrack1
        {
            get
            {
                if (_defaultTrack1 == null)
                {
                    _defaultTrack1 = Get("SCHDLR", "Private", "AddTrack1", "");
                }
                return _defaultTrack1;
            }
            set
            {
                _defaultTrack1 = value;
                Set("SCHDLR", "Private", "AddTrack1", _defaultTrack1);
            }
        }
        /// <summary>
        /// Private key AddTrack2 with an empty string passed to Get; same caching as DefaultTrack1.
        /// </summary>
        public string DefaultTrack2
        {
            get
            {
                if (_defaultTrack2 == null)
                {
                    _defaultTrack2 = Get("SCHDLR", "Private", "AddTrack2", "");
                }
                return _defaultTrack2;
            }
            set
            {
                _defaultTrack2 = value;
                Set("SCHDLR", "Private", "AddTrack2", _defaultTrack2);
            }
        }
        /// <summary>
        /// Private key SkipSat, with false passed to Get.
        /// </summary>
        public bool? DefaultSkipSat
        {
            get
            {
                if (_defaultSkipSat == null)
                {
                    _defaultSkipSat = Get("SCHDLR", "Private", "SkipSat", false);
                }
                return _defaultSkipSat;
            }
            set
            {
                _defaultSkipSat = value;
                Set("SCHDLR", "Private", "SkipSat", _defaultSkipSat);
            }
        }
        /// <summary>
        /// Private key SkipSun, with false passed to Get.
        /// </summary>
        public bool? DefaultSkipSun
        {
            get
            {
                if (_defaultSkipSun == null)
                {
                    _defaultSkipSun = Get("SCHDLR", "Private", "SkipSun", false);
                }
                return _defaultSkipSun;
            }
            set
            {
                _defaultSkipSun = value;
                Set("SCHDLR", "Private", "SkipSun", _defaultSkipSun);
            }
        }
        /// <summary>
        /// The property is DefaultSkipOff, but the stored key is SkipDayOf, so search for that key
        /// when tracing this value.
        /// </summary>
        public bool? DefaultSkipOff
        {
            get
            {
                if (_defaultSkipOff == null)
                {
                    _defaultSkipOff = Get("SCHDLR", "Private", "SkipDayOf", false);
                }
                return _defaultSkipOff;
            }
            set
            {
                _defaultSkipOff = value;
                Set("SCHDLR", "Private", "SkipDayOf", _defaultSkipOff);
            }
        }
        /// <summary>
        /// Private key AddUser1, with a byte 0 passed to Get.
        /// </summary>
        public byte? DefaultUserChoice1
        {
            get
            {
                if (_defaultUserChoice1 == null)
                {
                    _defaultUserChoice1 = Get("SCHDLR", "Private", "AddUser1", default(byte));
                }
                return _defaultUserChoice1;
            }
            set
            {
                _defaultUserChoice1 = value;
                Set("SCHDLR", "Private", "AddUser1", _defaultUserChoice1);
            }
        }
        /// <summary>
        /// Private key AddUser2, with a byte 0 passed to Get.
        /// </summary>
        public byte? DefaultUserChoice2
        {
            get
            {
                if (_defaultUserChoice2 == null)
                {
                    _defaultUserChoice2 = Get("SCHDLR", "Private", "AddUser2", default(byte));
                }
                return _defaultUserChoice2;
            }
            set
            {
                _defaultUserChoice2 = value;
                Set("SCHDLR", "Private", "AddUser2", _defaultUserChoice2);
            }
        }
        /// <summary>
        /// Private key AddDdctCap with 1 passed to Get. Example: if nothing else is returned, the
        /// first read caches 1 and later reads return 1 until Reset or a set.
        /// </summary>
        public int? DefaultCrewDeductPerJob
        {
            get
            {
                if (_defaultCrewDeductPerJob == null)
                {
                    _defaultCrewDeductPerJob = Get("SCHDLR", "Private", "AddDdctCap", 1);
                }
                return _defaultCrewDeductPerJob;
            }
            set
            {
                _defaultCrewDeductPerJob = value;
                Set("SCHDLR", "Private", "AddDdctCap", _defaultCrewDeductPerJob);
            }
        }
        #endregion
    }
}
