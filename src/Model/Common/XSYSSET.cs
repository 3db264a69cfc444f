/*
 * Maps one row of the XSYSSET table to an object keyed by LocationID and writes it back with
 * parameterized INSERT, UPDATE and DELETE commands. Each column is held twice: in a public
 * property that callers edit, and in a private cached field holding the value last loaded from the
 * database or set by a constructor. Init fills both copies from a reader whose column ordinals
 * follow BASE_QUERY. For an existing row, Save compares each property with its cached field and
 * sends only the changed columns, then calls Refresh, which runs Init again so the two copies
 * agree. ResetFromCached copies the cached fields back, and a LocationID of 0 marks an object with
 * no row, which steers Save to INSERT.
 */
namespace Zenlavo.Model.Common
{
    using NLog;
    using Zenlavo.Database;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Text;
    /// <summary>
    ///  The XSYSSET table.
    /// </summary>
    public class XSYSSET : AbstractModel
    {
        /// <summary>
        /// Shared logger for the class. Save, Refresh, both Get overloads and Delete catch every
        /// exception, log it here and then report the failure through their return value. None of
        /// them rethrows, so callers learn of database errors only from the result they get back.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XSYSSET).FullName);

        /// <summary>
        /// Table name, to avoid "magic strings"
        /// </summary>
        public static readonly String TABLE = "XSYSSET";

        /// <summary>
        /// Table column and variable names, to avoid "magic strings"
        /// </summary>
        public static readonly String CN_LocationID = "LocationID";
        /// <summary>
        /// One constant per column of BASE_QUERY, giving the column name as it appears in the SQL.
        /// The SQL text in Save, Delete, Refresh, Get and BASE_QUERY writes the same names out as
        /// literals rather than reading these constants. Renaming a column therefore means changing
        /// the constant and each of those strings together.
        /// </summary>
        public static readonly String CN_Convert = "Convert";
        public static readonly String CN_Error = "Error";
        public static readonly String CN_CapacityType = "CapacityType";
        public static readonly String CN_CalculateCapacity = "CalculateCapacity";
        public static readonly String CN_CapacityAdjust1 = "CapacityAdjust1";
        public static readonly String CN_CapacityAdjust2 = "CapacityAdjust2";
        public static readonly String CN_CapacityAdjust3 = "CapacityAdjust3";
        public static readonly String CN_CapacityAdjust4 = "CapacityAdjust4";
        public static readonly String CN_CapacityAdjust5 = "CapacityAdjust5";
        public static readonly String CN_CapacityAdjust6 = "CapacityAdjust6";
        public static readonly String CN_CapacityAdjust7 = "CapacityAdjust7";
        public static readonly String CN_Track1Description = "Track1Description";
        public static readonly String CN_Track2Description = "Track2Description";
        public static readonly String CN_LocationName = "LocationName";
        public static readonly String CN_JobsPerDay = "JobsPerDay";
        public static readonly String CN_UpdateBCOE = "UpdateBCOE";
        public static readonly String CN_MessageJobsPerDay = "MessageJobsPerDay";
        public static readonly String CN_MessageWorkOnDay = "MessageWorkOnDay";
        public static readonly String CN_MessageOverbooked = "MessageOverbooked";
        public static readonly String CN_MessageTimeConflict = "MessageTimeConflict";
        public static readonly String CN_MessageSalesperson = "MessageSalesperson";
        public static readonly String CN_MessagePast = "MessagePast";
        public static readonly String CN_MessageLineStatus = "MessageLineStatus";
        public static readonly String CN_Demo = "Demo";
        public static readonly String CN_DemoCount = "DemoCount";
        public static readonly String CN_DemoDate = "DemoDate";
        public static readonly String CN_AllowJobCosted = "AllowJobCosted";
        public static readonly String CN_EnglishDates = "EnglishDates";
        public static readonly String CN_LinearMeters = "LinearMeters";
        public static readonly String CN_GridLine1 = "GridLine1";
        public static readonly String CN_GridLine2 = "GridLine2";
        public static readonly String CN_GridLine3 = "GridLine3";
        public static readonly String CN_GridLine4 = "GridLine4";
        public static readonly String CN_GridLine5 = "GridLine5";
        public static readonly String CN_PasswordOnEntry = "PasswordOnEntry";
        public static readonly String CN_NonZENLAVOClient = "NonZENLAVOClient";
        public static readonly String CN_FilterStoresDefault = "FilterStoresDefault";
        public static readonly String CN_FilterJobStatusDefault = "FilterJobStatusDefault";
        public static readonly String CN_UpdateBCOEHeader = "UpdateBCOEHeader";
        public static readonly String CN_DefaultBCOEEstDelDate = "DefaultBCOEEstDelDate";
        public static readonly String CN_AutoTagLineItems = "AutoTagLineItems";
        public static readonly String CN_UpdateBCOENone = "UpdateBCOENone";
        public static readonly String CN_UpdateBCOEGenPO = "UpdateBCOEGenPO";
        public static readonly String CN_UpdateBCOEOnOrder = "UpdateBCOEOnOrder";
        public static readonly String CN_UpdateBCOECut = "UpdateBCOECut";
        public static readonly String CN_UpdateBCOEReserved = "UpdateBCOEReserved";
        public static readonly String CN_UpdateBCOEDelivered = "UpdateBCOEDelivered";
        public static readonly String CN_UpdateBCOEJobCosted = "UpdateBCOEJobCosted";
        public static readonly String CN_PhoneFormat = "PhoneFormat";
        public static readonly String CN_InsWOField = "InsWOField";
        public static readonly String CN_InsDate = "InsDate";
        public static readonly String CN_UserChoice1Descrip = "UserChoice1Descrip";
        public static readonly String CN_UserChoice2Descrip = "UserChoice2Descrip";
        public static readonly String CN_PrimaryTimeSlot1 = "PrimaryTimeSlot1";
        public static readonly String CN_PrimaryTimeSlot2 = "PrimaryTimeSlot2";
        public static readonly String CN_UserChoice1Label0 = "UserChoice1Label0";
        public static readonly String CN_UserChoice1Label1 = "UserChoice1Label1";
        public static readonly String CN_UserChoice1Label2 = "UserChoice1Label2";
        public static readonly String CN_UserChoice2Label0 = "UserChoice2Label0";
        public static readonly String CN_UserChoice2Label1 = "UserChoice2Label1";
        public static readonly String CN_UserChoice2Label2 = "UserChoice2Label2";
        public static readonly String CN_CalculateCapDdctPerJob = "CalculateCapDdctPerJob";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_CutProvRecs = "CutProvRecs";
        public static readonly String CN_SQLConvert = "SQLConvert";
        public static readonly String CN_PhoneFormat2 = "PhoneFormat2";
        public static readonly String CN_PromptRef = "PromptRef";
        public static readonly String CN_PromptJobNum = "PromptJobNum";
        public static readonly String CN_PromptTele1 = "PromptTele1";
        public static readonly String CN_PromptTele2 = "PromptTele2";
        public static readonly String CN_RateProvRecs = "RateProvRecs";
        public static readonly String CN_Switch1 = "Switch1";
        public static readonly String CN_Switch2 = "Switch2";
        public static readonly String CN_Switch3 = "Switch3";
        public static readonly String CN_Switch4 = "Switch4";
        public static readonly String CN_CrewNameFormat = "CrewNameFormat";
        public static readonly String CN_MessageDepotCheck = "MessageDepotCheck";
        public static readonly String CN_LoadProvRecs = "LoadProvRecs";
        public static readonly String CN_CombineProvRecs = "CombineProvRecs";
        public static readonly String CN_ReasonForEdit = "ReasonForEdit";
        public static readonly String CN_UpdateBCOEHeaderClear = "UpdateBCOEHeaderClear";
        public static readonly String CN_MessageProvRecsNoCrew = "MessageProvRecsNoCrew";
        public static readonly String CN_EditRateProvRecs = "EditRateProvRecs";
        /// <summary>
        /// The four audit columns from here on appear in BASE_QUERY and are read by Init. Save
        /// never puts them in an INSERT column list or an UPDATE SET list, so this class never
        /// writes them, and their values reach the object only through Init.
        /// </summary>
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Column length definitions.
        /// </summary>
        public static readonly Int32 PROMPTREF_SIZE = 15;
        /// <summary>
        /// Lengths of the four Prompt columns. Save binds each of those parameters as VarChar with
        /// the literal length 15 rather than reading these constants, so a width change has to be
        /// made in both places.
        /// </summary>
        public static readonly Int32 PROMPTJOBNUM_SIZE = 15;
        public static readonly Int32 PROMPTTELE1_SIZE = 15;
        public static readonly Int32 PROMPTTELE2_SIZE = 15;
        public static readonly Int32 INSERTEDBY_SIZE = 100;
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

        // Cached values from the last database refresh or initialization.
        private Int32 _locationID;
        /// <summary>
        /// Each field below mirrors the property of the same name and holds the value from the last
        /// Init or from a constructor. Save treats a property as changed exactly when it differs
        /// from its field, and ResetFromCached copies the fields back into the properties. Any code
        /// that assigns one of these fields directly therefore changes what the next UPDATE sends.
        /// </summary>
        private Int32 _convert;
        private Boolean _error;
        private Boolean _capacityType;
        private Boolean _calculateCapacity;
        /// <summary>
        /// The CapacityAdjust values are doubles, and Save compares them with !=, so any difference
        /// at all counts as a change. A property set to 0.1 + 0.2 is not equal to a cached 0.3 in
        /// binary floating point, so that column would be written even though the two values look
        /// the same when printed.
        /// </summary>
        private Double _capacityAdjust1;
        private Double _capacityAdjust2;
        private Double _capacityAdjust3;
        private Double _capacityAdjust4;
        private Double _capacityAdjust5;
        private Double _capacityAdjust6;
        private Double _capacityAdjust7;
        private String _track1Description;
        private String _track2Description;
        private String _locationName;
        private Boolean _jobsPerDay;
        private Boolean _updateBCOE;
        private Boolean _messageJobsPerDay;
        private Boolean _messageWorkOnDay;
        private Boolean _messageOverbooked;
        private Boolean _messageTimeConflict;
        private Boolean _messageSalesperson;
        private Boolean _messagePast;
        private Boolean _messageLineStatus;
        private Boolean _demo;
        private Boolean _demoCount;
        /// <summary>
        /// DemoDate is stored as an Int32, read with GetInt32 and written back as a plain integer
        /// parameter. No date conversion is applied to it anywhere in this class.
        /// </summary>
        private Int32 _demoDate;
        private Boolean _allowJobCosted;
        private Boolean _englishDates;
        private Boolean _linearMeters;
        private Boolean _gridLine1;
        private Boolean _gridLine2;
        private Boolean _gridLine3;
        private Boolean _gridLine4;
        private Boolean _gridLine5;
        private Boolean _passwordOnEntry;
        private Boolean _nonZENLAVOClient;
        private Boolean _filterStoresDefault;
        private Boolean _filterJobStatusDefault;
        private Boolean _updateBCOEHeader;
        private Boolean _defaultBCOEEstDelDate;
        private Boolean _autoTagLineItems;
        private Boolean _updateBCOENone;
        private Boolean _updateBCOEGenPO;
        private Boolean _updateBCOEOnOrder;
        private Boolean _updateBCOECut;
        private Boolean _updateBCOEReserved;
        private Boolean _updateBCOEDelivered;
        private Boolean _updateBCOEJobCosted;
        private Boolean _phoneFormat;
        private Boolean _insWOField;
        private Boolean _insDate;
        private String _userChoice1Descrip;
        private String _userChoice2Descrip;
        private Boolean _primaryTimeSlot1;
        private Boolean _primaryTimeSlot2;
        private String _userChoice1Label0;
        private String _userChoice1Label1;
        private String _userChoice1Label2;
        private String _userChoice2Label0;
        private String _userChoice2Label1;
        private String _userChoice2Label2;
        private Boolean _calculateCapDdctPerJob;
        private String _unused;
        private Boolean _cutProvRecs;
        private Boolean _sQLConvert;
        private Boolean _phoneFormat2;
        private String _promptRef;
        private String _promptJobNum;
        private String _promptTele1;
        private String _promptTele2;
        private Boolean _rateProvRecs;
        private Boolean _switch1;
        private Boolean _switch2;
        private Boolean _switch3;
        private Boolean _switch4;
        private Boolean _crewNameFormat;
        private Boolean _messageDepotCheck;
        private Boolean _loadProvRecs;
        private Boolean _combineProvRecs;
        private Boolean _reasonForEdit;
        private Boolean _updateBCOEHeaderClear;
        private Boolean _messageProvRecsNoCrew;
        private Boolean _editRateProvRecs;
        private String _insertedBy;
        /// <summary>
        /// A null in either timestamp stands for a NULL column. InsertedDateTime is only read back
        /// from the row, never written.
        /// </summary>
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        /// <summary>
        /// Save puts the LastChangedDateTime property into the WHERE clause of its UPDATE, using IS
        /// NULL when there is no value. The row must therefore still carry this exact timestamp for
        /// an update to match it.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Default constructor initializes all variables and unique primary keys. SQL defaults will be set only.
        /// AddOnInit will be called.
        /// </summary>
        public XSYSSET()
        {
            // LocationID 0 is the no-row marker that ExistsInDatabase tests, so a freshly built
            // object is saved with INSERT. Each line sets the property and its cached field to the
            // same value, so the UPDATE branch would find nothing changed until a property is
            // edited. The INSERT branch does not look at the cache and writes every column
            // regardless.
            LocationID = _locationID = 0;
            Convert = _convert = 0;
            Error = _error = false;
            CapacityType = _capacityType = false;
            CalculateCapacity = _calculateCapacity = false;
            CapacityAdjust1 = _capacityAdjust1 = 0.0;
            CapacityAdjust2 = _capacityAdjust2 = 0.0;
            CapacityAdjust3 = _capacityAdjust3 = 0.0;
            CapacityAdjust4 = _capacityAdjust4 = 0.0;
            CapacityAdjust5 = _capacityAdjust5 = 0.0;
            CapacityAdjust6 = _capacityAdjust6 = 0.0;
            CapacityAdjust7 = _capacityAdjust7 = 0.0;
            // The string columns start as empty strings in both copies rather than as null. Init
            // replaces them with the row's text when the object is loaded from a reader.
            Track1Description = _track1Description = "";
            Track2Description = _track2Description = "";
            LocationName = _locationName = "";
            JobsPerDay = _jobsPerDay = false;
            UpdateBCOE = _updateBCOE = false;
            MessageJobsPerDay = _messageJobsPerDay = false;
            MessageWorkOnDay = _messageWorkOnDay = false;
            MessageOverbooked = _messageOverbooked = false;
            MessageTimeConflict = _messageTimeConflict = false;
            MessageSalesperson = _messageSalesperson = false;
            MessagePast = _messagePast = false;
            MessageLineStatus = _messageLineStatus = false;
            Demo = _demo = false;
            DemoCount = _demoCount = false;
            DemoDate = _demoDate = 0;
            AllowJobCosted = _allowJobCosted = false;
            EnglishDates = _englishDates = false;
            LinearMeters = _linearMeters = false;
            GridLine1 = _gridLine1 = false;
            GridLine2 = _gridLine2 = false;
            GridLine3 = _gridLine3 = false;
            GridLine4 = _gridLine4 = false;
            GridLine5 = _gridLine5 = false;
            PasswordOnEntry = _passwordOnEntry = false;
            NonZENLAVOClient = _nonZENLAVOClient = false;
            FilterStoresDefault = _filterStoresDefault = false;
            FilterJobStatusDefault = _filterJobStatusDefault = false;
            UpdateBCOEHeader = _updateBCOEHeader = false;
            DefaultBCOEEstDelDate = _defaultBCOEEstDelDate = false;
            AutoTagLineItems = _autoTagLineItems = false;
            UpdateBCOENone = _updateBCOENone = false;
            UpdateBCOEGenPO = _updateBCOEGenPO = false;
            UpdateBCOEOnOrder = _updateBCOEOnOrder = false;
            UpdateBCOECut = _updateBCOECut = false;
            UpdateBCOEReserved = _updateBCOEReserved = false;
            UpdateBCOEDelivered = _updateBCOEDelivered = false;
            UpdateBCOEJobCosted = _updateBCOEJobCosted = false;
            PhoneFormat = _phoneFormat = false;
            InsWOField = _insWOField = false;
            InsDate = _insDate = false;
            UserChoice1Descrip = _userChoice1Descrip = "";
            UserChoice2Descrip = _userChoice2Descrip = "";
            PrimaryTimeSlot1 = _primaryTimeSlot1 = false;
            PrimaryTimeSlot2 = _primaryTimeSlot2 = false;
            UserChoice1Label0 = _userChoice1Label0 = "";
            UserChoice1Label1 = _userChoice1Label1 = "";
            UserChoice1Label2 = _userChoice1Label2 = "";
            UserChoice2Label0 = _userChoice2Label0 = "";
            UserChoice2Label1 = _userChoice2Label1 = "";
            UserChoice2Label2 = _userChoice2Label2 = "";
            CalculateCapDdctPerJob = _calculateCapDdctPerJob = false;
            Unused = _unused = "";
            CutProvRecs = _cutProvRecs = false;
            SQLConvert = _sQLConvert = false;
            PhoneFormat2 = _phoneFormat2 = false;
            PromptRef = _promptRef = "";
            PromptJobNum = _promptJobNum = "";
            PromptTele1 = _promptTele1 = "";
            PromptTele2 = _promptTele2 = "";
            RateProvRecs = _rateProvRecs = false;
            Switch1 = _switch1 = false;
            Switch2 = _switch2 = false;
            Switch3 = _switch3 = false;
            Switch4 = _switch4 = false;
            CrewNameFormat = _crewNameFormat = false;
            MessageDepotCheck = _messageDepotCheck = false;
            LoadProvRecs = _loadProvRecs = false;
            CombineProvRecs = _combineProvRecs = false;
            ReasonForEdit = _reasonForEdit = false;
            UpdateBCOEHeaderClear = _updateBCOEHeaderClear = false;
            MessageProvRecsNoCrew = _messageProvRecsNoCrew = false;
            EditRateProvRecs = _editRateProvRecs = false;
            InsertedBy = _insertedBy = "";
            // Until Init or a copy sets it, LastChangedDateTime stays null. If such an object
            // reaches the UPDATE branch of Save, that null becomes an IS NULL condition on the
            // row.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit receives true only from this constructor. The copy and reader constructors
            // chain here first and then call it again with false, so for those objects it runs
            // twice, once with each flag and in that order.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="xsysset">the existing XSYSSET to copy</param>
        /// <param name="clearPrimaryKey">specifies if the primary keys should be copied or not.</param>
        public XSYSSET(XSYSSET xsysset, Boolean clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the object exactly as the default constructor built it. In that
            // case AddOnInit has run only once, with true.
            if (xsysset != null)
            {
			    // With the default clearPrimaryKey of true, the key stays 0, so the copy counts as
			    // new and Save inserts it as another row with a fresh identity. Passing false
			    // keeps the source's LocationID, so Save targets the same row with UPDATE.
			    if (!clearPrimaryKey)
				{
				    LocationID = _locationID = xsysset.LocationID;
				}
                // Values are read from the source's properties, not its cached fields, so edits
                // the source has not yet saved are carried into the copy. They are written into
                // both the property and the cached field here. As a result, an UPDATE from a copy
                // that kept its key sends only columns edited after the copy was made, and with no
                // later edits it executes no command.
                Convert = _convert = xsysset.Convert;
                Error = _error = xsysset.Error;
                CapacityType = _capacityType = xsysset.CapacityType;
                CalculateCapacity = _calculateCapacity = xsysset.CalculateCapacity;
                CapacityAdjust1 = _capacityAdjust1 = xsysset.CapacityAdjust1;
                CapacityAdjust2 = _capacityAdjust2 = xsysset.CapacityAdjust2;
                CapacityAdjust3 = _capacityAdjust3 = xsysset.CapacityAdjust3;
                CapacityAdjust4 = _capacityAdjust4 = xsysset.CapacityAdjust4;
                CapacityAdjust5 = _capacityAdjust5 = xsysset.CapacityAdjust5;
                CapacityAdjust6 = _capacityAdjust6 = xsysset.CapacityAdjust6;
                CapacityAdjust7 = _capacityAdjust7 = xsysset.CapacityAdjust7;
                Track1Description = _track1Description = xsysset.Track1Description;
                Track2Description = _track2Description = xsysset.Track2Description;
                LocationName = _locationName = xsysset.LocationName;
                JobsPerDay = _jobsPerDay = xsysset.JobsPerDay;
                UpdateBCOE = _updateBCOE = xsysset.UpdateBCOE;
                MessageJobsPerDay = _messageJobsPerDay = xsysset.MessageJobsPerDay;
                MessageWorkOnDay = _messageWorkOnDay = xsysset.MessageWorkOnDay;
                MessageOverbooked = _messageOverbooked = xsysset.MessageOverbooked;
                MessageTimeConflict = _messageTimeConflict = xsysset.MessageTimeConflict;
                MessageSalesperson = _messageSalesperson = xsysset.MessageSalesperson;
                MessagePast = _messagePast = xsysset.MessagePast;
                MessageLineStatus = _messageLineStatus = xsysset.MessageLineStatus;
                Demo = _demo = xsysset.Demo;
                DemoCount = _demoCount = xsysset.DemoCount;
                DemoDate = _demoDate = xsysset.DemoDate;
                AllowJobCosted = _allowJobCosted = xsysset.AllowJobCosted;
                EnglishDates = _englishDates = xsysset.EnglishDates;
                LinearMeters = _linearMeters = xsysset.LinearMeters;
                GridLine1 = _gridLine1 = xsysset.GridLine1;
                GridLine2 = _gridLine2 = xsysset.GridLine2;
                GridLine3 = _gridLine3 = xsysset.GridLine3;
                GridLine4 = _gridLine4 = xsysset.GridLine4;
                GridLine5 = _gridLine5 = xsysset.GridLine5;
                PasswordOnEntry = _passwordOnEntry = xsysset.PasswordOnEntry;
                NonZENLAVOClient = _nonZENLAVOClient = xsysset.NonZENLAVOClient;
                FilterStoresDefault = _filterStoresDefault = xsysset.FilterStoresDefault;
                FilterJobStatusDefault = _filterJobStatusDefault = xsysset.FilterJobStatusDefault;
                UpdateBCOEHeader = _updateBCOEHeader = xsysset.UpdateBCOEHeader;
                DefaultBCOEEstDelDate = _defaultBCOEEstDelDate = xsysset.DefaultBCOEEstDelDate;
                AutoTagLineItems = _autoTagLineItems = xsysset.AutoTagLineItems;
                UpdateBCOENone = _updateBCOENone = xsysset.UpdateBCOENone;
                UpdateBCOEGenPO = _updateBCOEGenPO = xsysset.UpdateBCOEGenPO;
                UpdateBCOEOnOrder = _updateBCOEOnOrder = xsysset.UpdateBCOEOnOrder;
                UpdateBCOECut = _updateBCOECut = xsysset.UpdateBCOECut;
                UpdateBCOEReserved = _updateBCOEReserved = xsysset.UpdateBCOEReserved;
                UpdateBCOEDelivered = _updateBCOEDelivered = xsysset.UpdateBCOEDelivered;
                UpdateBCOEJobCosted = _updateBCOEJobCosted = xsysset.UpdateBCOEJobCosted;
                PhoneFormat = _phoneFormat = xsysset.PhoneFormat;
                InsWOField = _insWOField = xsysset.InsWOField;
                InsDate = _insDate = xsysset.InsDate;
                UserChoice1Descrip = _userChoice1Descrip = xsysset.UserChoice1Descrip;
                UserChoice2Descrip = _userChoice2Descrip = xsysset.UserChoice2Descrip;
                PrimaryTimeSlot1 = _primaryTimeSlot1 = xsysset.PrimaryTimeSlot1;
                PrimaryTimeSlot2 = _primaryTimeSlot2 = xsysset.PrimaryTimeSlot2;
                UserChoice1Label0 = _userChoice1Label0 = xsysset.UserChoice1Label0;
                UserChoice1Label1 = _userChoice1Label1 = xsysset.UserChoice1Label1;
                UserChoice1Label2 = _userChoice1Label2 = xsysset.UserChoice1Label2;
                UserChoice2Label0 = _userChoice2Label0 = xsysset.UserChoice2Label0;
                UserChoice2Label1 = _userChoice2Label1 = xsysset.UserChoice2Label1;
                UserChoice2Label2 = _userChoice2Label2 = xsysset.UserChoice2Label2;
                CalculateCapDdctPerJob = _calculateCapDdctPerJob = xsysset.CalculateCapDdctPerJob;
                Unused = _unused = xsysset.Unused;
                CutProvRecs = _cutProvRecs = xsysset.CutProvRecs;
                SQLConvert = _sQLConvert = xsysset.SQLConvert;
                PhoneFormat2 = _phoneFormat2 = xsysset.PhoneFormat2;
                PromptRef = _promptRef = xsysset.PromptRef;
                PromptJobNum = _promptJobNum = xsysset.PromptJobNum;
                PromptTele1 = _promptTele1 = xsysset.PromptTele1;
                PromptTele2 = _promptTele2 = xsysset.PromptTele2;
                RateProvRecs = _rateProvRecs = xsysset.RateProvRecs;
                Switch1 = _switch1 = xsysset.Switch1;
                Switch2 = _switch2 = xsysset.Switch2;
                Switch3 = _switch3 = xsysset.Switch3;
                Switch4 = _switch4 = xsysset.Switch4;
                CrewNameFormat = _crewNameFormat = xsysset.CrewNameFormat;
                MessageDepotCheck = _messageDepotCheck = xsysset.MessageDepotCheck;
                LoadProvRecs = _loadProvRecs = xsysset.LoadProvRecs;
                CombineProvRecs = _combineProvRecs = xsysset.CombineProvRecs;
                ReasonForEdit = _reasonForEdit = xsysset.ReasonForEdit;
                UpdateBCOEHeaderClear = _updateBCOEHeaderClear = xsysset.UpdateBCOEHeaderClear;
                MessageProvRecsNoCrew = _messageProvRecsNoCrew = xsysset.MessageProvRecsNoCrew;
                EditRateProvRecs = _editRateProvRecs = xsysset.EditRateProvRecs;
                // The audit values are copied even when the key is cleared. A LastChangedDateTime
                // carried over this way becomes the timestamp condition of any later UPDATE from
                // this object.
                InsertedBy = _insertedBy = xsysset.InsertedBy;
                InsertedDateTime = _insertedDateTime = xsysset.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xsysset.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xsysset.LastChangedDateTime;
                // Runs after every column is in place, and only when a source was given, so
                // AddOnInit sees the copied values.
                AddOnInit(false);
            }
        }

        /// <summary>
        ///  Constructor sets all variables present in the input SqlDataReader. It then calls
        //  AddOnInit, which should contain operations that should always be called after initialization.
        /// </summary>
        internal XSYSSET(SqlDataReader rs)
            : this()
        {
            // The this() chain has already set the defaults and called AddOnInit(true). Init now
            // overwrites both copies of every column from the reader's current row. The reader
            // must therefore already be on a row, with Read having returned true, as both Get
            // overloads ensure before calling this constructor.
            Init(rs);
            // Called after Init, so AddOnInit sees the loaded values rather than the defaults.
            AddOnInit(false);
        }

        /// <summary>
        ///  Manual constructor. This is where the class variables are initialized based on the input SqlDataReader.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Every read here is by ordinal, so the positions must match the column order of
            // BASE_QUERY exactly. Ordinal 0 is LocationID and the list runs to 87,
            // LastChangedDateTime. Inserting or moving a column in BASE_QUERY without shifting
            // these indexes assigns values to the wrong properties or makes a typed getter throw.
            // Each line writes the property and the cached field together, which is why a freshly
            // loaded object shows no pending changes.
            LocationID = _locationID = rs.GetInt32(0);
            // GetInt32 performs no conversion, so this column must come back as a SQL int. Any
            // other type throws InvalidCastException, which the calling method's catch turns into
            // a failed load.
            Convert = _convert = rs.GetInt32(1);
            // Flag columns are read with GetByte, so they must come back as tinyint. The byte then
            // goes through the ConvertType extension, which receives false as its second argument,
            // and the result becomes the Boolean property.
            Error = _error = rs.GetByte(2).ConvertType<Boolean>(false);
            CapacityType = _capacityType = rs.GetByte(3).ConvertType<Boolean>(false);
            CalculateCapacity = _calculateCapacity = rs.GetByte(4).ConvertType<Boolean>(false);
            // GetDouble needs a SQL float column. A real or decimal column would throw
            // InvalidCastException here instead of being converted.
            CapacityAdjust1 = _capacityAdjust1 = rs.GetDouble(5);
            CapacityAdjust2 = _capacityAdjust2 = rs.GetDouble(6);
            CapacityAdjust3 = _capacityAdjust3 = rs.GetDouble(7);
            CapacityAdjust4 = _capacityAdjust4 = rs.GetDouble(8);
            CapacityAdjust5 = _capacityAdjust5 = rs.GetDouble(9);
            CapacityAdjust6 = _capacityAdjust6 = rs.GetDouble(10);
            CapacityAdjust7 = _capacityAdjust7 = rs.GetDouble(11);
            // GetString throws SqlNullValueException on a NULL column, so each text column read
            // this way must hold a value. The text then passes through EvalStringIgnoreTab before
            // it is stored in the property and the cached field.
            Track1Description = _track1Description = rs.GetString(12).EvalStringIgnoreTab();
            Track2Description = _track2Description = rs.GetString(13).EvalStringIgnoreTab();
            LocationName = _locationName = rs.GetString(14).EvalStringIgnoreTab();
            JobsPerDay = _jobsPerDay = rs.GetByte(15).ConvertType<Boolean>(false);
            UpdateBCOE = _updateBCOE = rs.GetByte(16).ConvertType<Boolean>(false);
            MessageJobsPerDay = _messageJobsPerDay = rs.GetByte(17).ConvertType<Boolean>(false);
            MessageWorkOnDay = _messageWorkOnDay = rs.GetByte(18).ConvertType<Boolean>(false);
            MessageOverbooked = _messageOverbooked = rs.GetByte(19).ConvertType<Boolean>(false);
            MessageTimeConflict = _messageTimeConflict = rs.GetByte(20).ConvertType<Boolean>(false);
            MessageSalesperson = _messageSalesperson = rs.GetByte(21).ConvertType<Boolean>(false);
            MessagePast = _messagePast = rs.GetByte(22).ConvertType<Boolean>(false);
            MessageLineStatus = _messageLineStatus = rs.GetByte(23).ConvertType<Boolean>(false);
            Demo = _demo = rs.GetByte(24).ConvertType<Boolean>(false);
            DemoCount = _demoCount = rs.GetByte(25).ConvertType<Boolean>(false);
            // DemoDate is read with GetInt32 like the key, so its column is an integer, not a date
            // type.
            DemoDate = _demoDate = rs.GetInt32(26);
            AllowJobCosted = _allowJobCosted = rs.GetByte(27).ConvertType<Boolean>(false);
            EnglishDates = _englishDates = rs.GetByte(28).ConvertType<Boolean>(false);
            LinearMeters = _linearMeters = rs.GetByte(29).ConvertType<Boolean>(false);
            GridLine1 = _gridLine1 = rs.GetByte(30).ConvertType<Boolean>(false);
            GridLine2 = _gridLine2 = rs.GetByte(31).ConvertType<Boolean>(false);
            GridLine3 = _gridLine3 = rs.GetByte(32).ConvertType<Boolean>(false);
            GridLine4 = _gridLine4 = rs.GetByte(33).ConvertType<Boolean>(false);
            GridLine5 = _gridLine5 = rs.GetByte(34).ConvertType<Boolean>(false);
            PasswordOnEntry = _passwordOnEntry = rs.GetByte(35).ConvertType<Boolean>(false);
            NonZENLAVOClient = _nonZENLAVOClient = rs.GetByte(36).ConvertType<Boolean>(false);
            FilterStoresDefault = _filterStoresDefault = rs.GetByte(37).ConvertType<Boolean>(false);
            FilterJobStatusDefault = _filterJobStatusDefault = rs.GetByte(38).ConvertType<Boolean>(false);
            UpdateBCOEHeader = _updateBCOEHeader = rs.GetByte(39).ConvertType<Boolean>(false);
            DefaultBCOEEstDelDate = _defaultBCOEEstDelDate = rs.GetByte(40).ConvertType<Boolean>(false);
            AutoTagLineItems = _autoTagLineItems = rs.GetByte(41).ConvertType<Boolean>(false);
            UpdateBCOENone = _updateBCOENone = rs.GetByte(42).ConvertType<Boolean>(false);
            UpdateBCOEGenPO = _updateBCOEGenPO = rs.GetByte(43).ConvertType<Boolean>(false);
            UpdateBCOEOnOrder = _updateBCOEOnOrder = rs.GetByte(44).ConvertType<Boolean>(false);
            UpdateBCOECut = _updateBCOECut = rs.GetByte(45).ConvertType<Boolean>(false);
            UpdateBCOEReserved = _updateBCOEReserved = rs.GetByte(46).ConvertType<Boolean>(false);
            UpdateBCOEDelivered = _updateBCOEDelivered = rs.GetByte(47).ConvertType<Boolean>(false);
            UpdateBCOEJobCosted = _updateBCOEJobCosted = rs.GetByte(48).ConvertType<Boolean>(false);
            PhoneFormat = _phoneFormat = rs.GetByte(49).ConvertType<Boolean>(false);
            InsWOField = _insWOField = rs.GetByte(50).ConvertType<Boolean>(false);
            InsDate = _insDate = rs.GetByte(51).ConvertType<Boolean>(false);
            UserChoice1Descrip = _userChoice1Descrip = rs.GetString(52).EvalStringIgnoreTab();
            UserChoice2Descrip = _userChoice2Descrip = rs.GetString(53).EvalStringIgnoreTab();
            PrimaryTimeSlot1 = _primaryTimeSlot1 = rs.GetByte(54).ConvertType<Boolean>(false);
            PrimaryTimeSlot2 = _primaryTimeSlot2 = rs.GetByte(55).ConvertType<Boolean>(false);
            UserChoice1Label0 = _userChoice1Label0 = rs.GetString(56).EvalStringIgnoreTab();
            UserChoice1Label1 = _userChoice1Label1 = rs.GetString(57).EvalStringIgnoreTab();
            UserChoice1Label2 = _userChoice1Label2 = rs.GetString(58).EvalStringIgnoreTab();
            UserChoice2Label0 = _userChoice2Label0 = rs.GetString(59).EvalStringIgnoreTab();
            UserChoice2Label1 = _userChoice2Label1 = rs.GetString(60).EvalStringIgnoreTab();
            UserChoice2Label2 = _userChoice2Label2 = rs.GetString(61).EvalStringIgnoreTab();
            CalculateCapDdctPerJob = _calculateCapDdctPerJob = rs.GetByte(62).ConvertType<Boolean>(false);
            Unused = _unused = rs.GetString(63).EvalStringIgnoreTab();
            CutProvRecs = _cutProvRecs = rs.GetByte(64).ConvertType<Boolean>(false);
            SQLConvert = _sQLConvert = rs.GetByte(65).ConvertType<Boolean>(false);
            PhoneFormat2 = _phoneFormat2 = rs.GetByte(66).ConvertType<Boolean>(false);
            PromptRef = _promptRef = rs.GetString(67).EvalStringIgnoreTab();
            PromptJobNum = _promptJobNum = rs.GetString(68).EvalStringIgnoreTab();
            PromptTele1 = _promptTele1 = rs.GetString(69).EvalStringIgnoreTab();
            PromptTele2 = _promptTele2 = rs.GetString(70).EvalStringIgnoreTab();
            RateProvRecs = _rateProvRecs = rs.GetByte(71).ConvertType<Boolean>(false);
            Switch1 = _switch1 = rs.GetByte(72).ConvertType<Boolean>(false);
            Switch2 = _switch2 = rs.GetByte(73).ConvertType<Boolean>(false);
            Switch3 = _switch3 = rs.GetByte(74).ConvertType<Boolean>(false);
            Switch4 = _switch4 = rs.GetByte(75).ConvertType<Boolean>(false);
            CrewNameFormat = _crewNameFormat = rs.GetByte(76).ConvertType<Boolean>(false);
            MessageDepotCheck = _messageDepotCheck = rs.GetByte(77).ConvertType<Boolean>(false);
            LoadProvRecs = _loadProvRecs = rs.GetByte(78).ConvertType<Boolean>(false);
            CombineProvRecs = _combineProvRecs = rs.GetByte(79).ConvertType<Boolean>(false);
            ReasonForEdit = _reasonForEdit = rs.GetByte(80).ConvertType<Boolean>(false);
            UpdateBCOEHeaderClear = _updateBCOEHeaderClear = rs.GetByte(81).ConvertType<Boolean>(false);
            MessageProvRecsNoCrew = _messageProvRecsNoCrew = rs.GetByte(82).ConvertType<Boolean>(false);
            EditRateProvRecs = _editRateProvRecs = rs.GetByte(83).ConvertType<Boolean>(false);
            InsertedBy = _insertedBy = rs.GetString(84).EvalStringIgnoreTab();
            // The two timestamps are the only columns read through GetNullableDate. Its DateTime?
            // result goes into the nullable fields, while every other column uses a plain typed
            // getter.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(85);
            LastChangedBy = _lastChangedBy = rs.GetString(86).EvalStringIgnoreTab();
            // Ordinal 87 is the last column of BASE_QUERY. A column appended to that query would
            // be read from ordinal 88 on.
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(87);
        }

        /// <summary>
        /// Can be called to copy an existing XSYSSET while keeping the primary key.
        /// </summary>
        /// <param name="xsysset">The source XSYSSET.</param>
        public void Merge(XSYSSET xsysset)
        {
            // A null source changes no property. AddOnInit(false) still runs, because it sits
            // below and outside this check.
            if (xsysset != null)
            {
                // Merge assigns only the public properties and leaves LocationID and every cached
                // field alone. Each merged value that differs from the last load therefore counts
                // as a change on the next Save and goes into an UPDATE of this object's own row.
                // For example, an object loaded with Demo false that merges a source with Demo
                // true will send [Demo]=@Demo the next time it is saved.
                Convert = xsysset.Convert;
                Error = xsysset.Error;
                CapacityType = xsysset.CapacityType;
                CalculateCapacity = xsysset.CalculateCapacity;
                CapacityAdjust1 = xsysset.CapacityAdjust1;
                CapacityAdjust2 = xsysset.CapacityAdjust2;
                CapacityAdjust3 = xsysset.CapacityAdjust3;
                CapacityAdjust4 = xsysset.CapacityAdjust4;
                CapacityAdjust5 = xsysset.CapacityAdjust5;
                CapacityAdjust6 = xsysset.CapacityAdjust6;
                CapacityAdjust7 = xsysset.CapacityAdjust7;
                Track1Description = xsysset.Track1Description;
                Track2Description = xsysset.Track2Description;
                LocationName = xsysset.LocationName;
                JobsPerDay = xsysset.JobsPerDay;
                UpdateBCOE = xsysset.UpdateBCOE;
                MessageJobsPerDay = xsysset.MessageJobsPerDay;
                MessageWorkOnDay = xsysset.MessageWorkOnDay;
                MessageOverbooked = xsysset.MessageOverbooked;
                MessageTimeConflict = xsysset.MessageTimeConflict;
                MessageSalesperson = xsysset.MessageSalesperson;
                MessagePast = xsysset.MessagePast;
                MessageLineStatus = xsysset.MessageLineStatus;
                Demo = xsysset.Demo;
                DemoCount = xsysset.DemoCount;
                DemoDate = xsysset.DemoDate;
                AllowJobCosted = xsysset.AllowJobCosted;
                EnglishDates = xsysset.EnglishDates;
                LinearMeters = xsysset.LinearMeters;
                GridLine1 = xsysset.GridLine1;
                GridLine2 = xsysset.GridLine2;
                GridLine3 = xsysset.GridLine3;
                GridLine4 = xsysset.GridLine4;
                GridLine5 = xsysset.GridLine5;
                PasswordOnEntry = xsysset.PasswordOnEntry;
                NonZENLAVOClient = xsysset.NonZENLAVOClient;
                FilterStoresDefault = xsysset.FilterStoresDefault;
                FilterJobStatusDefault = xsysset.FilterJobStatusDefault;
                UpdateBCOEHeader = xsysset.UpdateBCOEHeader;
                DefaultBCOEEstDelDate = xsysset.DefaultBCOEEstDelDate;
                AutoTagLineItems = xsysset.AutoTagLineItems;
                UpdateBCOENone = xsysset.UpdateBCOENone;
                UpdateBCOEGenPO = xsysset.UpdateBCOEGenPO;
                UpdateBCOEOnOrder = xsysset.UpdateBCOEOnOrder;
                UpdateBCOECut = xsysset.UpdateBCOECut;
                UpdateBCOEReserved = xsysset.UpdateBCOEReserved;
                UpdateBCOEDelivered = xsysset.UpdateBCOEDelivered;
                UpdateBCOEJobCosted = xsysset.UpdateBCOEJobCosted;
                PhoneFormat = xsysset.PhoneFormat;
                InsWOField = xsysset.InsWOField;
                InsDate = xsysset.InsDate;
                UserChoice1Descrip = xsysset.UserChoice1Descrip;
                UserChoice2Descrip = xsysset.UserChoice2Descrip;
                PrimaryTimeSlot1 = xsysset.PrimaryTimeSlot1;
                PrimaryTimeSlot2 = xsysset.PrimaryTimeSlot2;
                UserChoice1Label0 = xsysset.UserChoice1Label0;
                UserChoice1Label1 = xsysset.UserChoice1Label1;
                UserChoice1Label2 = xsysset.UserChoice1Label2;
                UserChoice2Label0 = xsysset.UserChoice2Label0;
                UserChoice2Label1 = xsysset.UserChoice2Label1;
                UserChoice2Label2 = xsysset.UserChoice2Label2;
                CalculateCapDdctPerJob = xsysset.CalculateCapDdctPerJob;
                Unused = xsysset.Unused;
                CutProvRecs = xsysset.CutProvRecs;
                SQLConvert = xsysset.SQLConvert;
                PhoneFormat2 = xsysset.PhoneFormat2;
                PromptRef = xsysset.PromptRef;
                PromptJobNum = xsysset.PromptJobNum;
                PromptTele1 = xsysset.PromptTele1;
                PromptTele2 = xsysset.PromptTele2;
                RateProvRecs = xsysset.RateProvRecs;
                Switch1 = xsysset.Switch1;
                Switch2 = xsysset.Switch2;
                Switch3 = xsysset.Switch3;
                Switch4 = xsysset.Switch4;
                CrewNameFormat = xsysset.CrewNameFormat;
                MessageDepotCheck = xsysset.MessageDepotCheck;
                LoadProvRecs = xsysset.LoadProvRecs;
                CombineProvRecs = xsysset.CombineProvRecs;
                ReasonForEdit = xsysset.ReasonForEdit;
                UpdateBCOEHeaderClear = xsysset.UpdateBCOEHeaderClear;
                MessageProvRecsNoCrew = xsysset.MessageProvRecsNoCrew;
                EditRateProvRecs = xsysset.EditRateProvRecs;
                // The audit values are merged too. Because LastChangedDateTime now comes from the
                // source, the next UPDATE matches the row only if its stored timestamp equals the
                // source's value rather than the one this object loaded.
                InsertedBy = xsysset.InsertedBy;
                InsertedDateTime = xsysset.InsertedDateTime;
                LastChangedBy = xsysset.LastChangedBy;
                LastChangedDateTime = xsysset.LastChangedDateTime;
            }
            // Runs whether or not a source was given, so a call with null still triggers
            // AddOnInit(false).
            AddOnInit(false);
        }

        #region Properties        
        /// <summary>
        /// The LocationID primary key.
        /// </summary>
        public Int32 LocationID { get; internal set; }

        /// <summary>
        /// The Convert property.
        /// </summary>
        public Int32 Convert { get; set; }
        
        /// <summary>
        /// The Error property.
        /// </summary>
        public Boolean Error { get; set; }
        
        /// <summary>
        /// The CapacityType property.
        /// </summary>
        public Boolean CapacityType { get; set; }
        
        /// <summary>
        /// The CalculateCapacity property.
        /// </summary>
        public Boolean CalculateCapacity { get; set; }
        
        /// <summary>
        /// The CapacityAdjust1 property.
        /// </summary>
        public Double CapacityAdjust1 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust2 property.
        /// </summary>
        public Double CapacityAdjust2 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust3 property.
        /// </summary>
        public Double CapacityAdjust3 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust4 property.
        /// </summary>
        public Double CapacityAdjust4 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust5 property.
        /// </summary>
        public Double CapacityAdjust5 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust6 property.
        /// </summary>
        public Double CapacityAdjust6 { get; set; }
        
        /// <summary>
        /// The CapacityAdjust7 property.
        /// </summary>
        public Double CapacityAdjust7 { get; set; }
        
        /// <summary>
        /// The Track1Description property.
        /// </summary>
        public String Track1Description { get; set; }
        
        /// <summary>
        /// The Track2Description property.
        /// </summary>
        public String Track2Description { get; set; }
        
        /// <summary>
        /// The LocationName property.
        /// </summary>
        public String LocationName { get; set; }
        
        /// <summary>
        /// The JobsPerDay property.
        /// </summary>
        public Boolean JobsPerDay { get; set; }
        
        /// <summary>
        /// The UpdateBCOE property.
        /// </summary>
        public Boolean UpdateBCOE { get; set; }
        
        /// <summary>
        /// The MessageJobsPerDay property.
        /// </summary>
        public Boolean MessageJobsPerDay { get; set; }
        
        /// <summary>
        /// The MessageWorkOnDay property.
        /// </summary>
        public Boolean MessageWorkOnDay { get; set; }
        
        /// <summary>
        /// The MessageOverbooked property.
        /// </summary>
        public Boolean MessageOverbooked { get; set; }
        
        /// <summary>
        /// The MessageTimeConflict property.
        /// </summary>
        public Boolean MessageTimeConflict { get; set; }
        
        /// <summary>
        /// The MessageSalesperson property.
        /// </summary>
        public Boolean MessageSalesperson { get; set; }
        
        /// <summary>
        /// The MessagePast property.
        /// </summary>
        public Boolean MessagePast { get; set; }
        
        /// <summary>
        /// The MessageLineStatus property.
        /// </summary>
        public Boolean MessageLineStatus { get; set; }
        
        /// <summary>
        /// The Demo property.
        /// </summary>
        public Boolean Demo { get; set; }
        
        /// <summary>
        /// The DemoCount property.
        /// </summary>
        public Boolean DemoCount { get; set; }
        
        /// <summary>
        /// The DemoDate property.
        /// </summary>
        public Int32 DemoDate { get; set; }
        
        /// <summary>
        /// The AllowJobCosted property.
        /// </summary>
        public Boolean AllowJobCosted { get; set; }
        
        /// <summary>
        /// The EnglishDates property.
        /// </summary>
        public Boolean EnglishDates { get; set; }
        
        /// <summary>
        /// The LinearMeters property.
        /// </summary>
        public Boolean LinearMeters { get; set; }
        
        /// <summary>
        /// The GridLine1 property.
        /// </summary>
        public Boolean GridLine1 { get; set; }
        
        /// <summary>
        /// The GridLine2 property.
        /// </summary>
        public Boolean GridLine2 { get; set; }
        
        /// <summary>
        /// The GridLine3 property.
        /// </summary>
        public Boolean GridLine3 { get; set; }
        
        /// <summary>
        /// The GridLine4 property.
        /// </summary>
        public Boolean GridLine4 { get; set; }
        
        /// <summary>
        /// The GridLine5 property.
        /// </summary>
        public Boolean GridLine5 { get; set; }
        
        /// <summary>
        /// The PasswordOnEntry property.
        /// </summary>
        public Boolean PasswordOnEntry { get; set; }
        
        /// <summary>
        /// The NonZENLAVOClient property.
        /// </summary>
        public Boolean NonZENLAVOClient { get; set; }
        
        /// <summary>
        /// The FilterStoresDefault property.
        /// </summary>
        public Boolean FilterStoresDefault { get; set; }
        
        /// <summary>
        /// The FilterJobStatusDefault property.
        /// </summary>
        public Boolean FilterJobStatusDefault { get; set; }
        
        /// <summary>
        /// The UpdateBCOEHeader property.
        /// </summary>
        public Boolean UpdateBCOEHeader { get; set; }
        
        /// <summary>
        /// The DefaultBCOEEstDelDate property.
        /// </summary>
        public Boolean DefaultBCOEEstDelDate { get; set; }
        
        /// <summary>
        /// The AutoTagLineItems property.
        /// </summary>
        public Boolean AutoTagLineItems { get; set; }
        
        /// <summary>
        /// The UpdateBCOENone property.
        /// </summary>
        public Boolean UpdateBCOENone { get; set; }
        
        /// <summary>
        /// The UpdateBCOEGenPO property.
        /// </summary>
        public Boolean UpdateBCOEGenPO { get; set; }
        
        /// <summary>
        /// The UpdateBCOEOnOrder property.
        /// </summary>
        public Boolean UpdateBCOEOnOrder { get; set; }
        
        /// <summary>
        /// The UpdateBCOECut property.
        /// </summary>
        public Boolean UpdateBCOECut { get; set; }
        
        /// <summary>
        /// The UpdateBCOEReserved property.
        /// </summary>
        public Boolean UpdateBCOEReserved { get; set; }
        
        /// <summary>
        /// The UpdateBCOEDelivered property.
        /// </summary>
        public Boolean UpdateBCOEDelivered { get; set; }
        
        /// <summary>
        /// The UpdateBCOEJobCosted property.
        /// </summary>
        public Boolean UpdateBCOEJobCosted { get; set; }
        
        /// <summary>
        /// The PhoneFormat property.
        /// </summary>
        public Boolean PhoneFormat { get; set; }
        
        /// <summary>
        /// The InsWOField property.
        /// </summary>
        public Boolean InsWOField { get; set; }
        
        /// <summary>
        /// The InsDate property.
        /// </summary>
        public Boolean InsDate { get; set; }
        
        /// <summary>
        /// The UserChoice1Descrip property.
        /// </summary>
        public String UserChoice1Descrip { get; set; }
        
        /// <summary>
        /// The UserChoice2Descrip property.
        /// </summary>
        public String UserChoice2Descrip { get; set; }
        
        /// <summary>
        /// The PrimaryTimeSlot1 property.
        /// </summary>
        public Boolean PrimaryTimeSlot1 { get; set; }
        
        /// <summary>
        /// The PrimaryTimeSlot2 property.
        /// </summary>
        public Boolean PrimaryTimeSlot2 { get; set; }
        
        /// <summary>
        /// The UserChoice1Label0 property.
        /// </summary>
        public String UserChoice1Label0 { get; set; }
        
        /// <summary>
        /// The UserChoice1Label1 property.
        /// </summary>
        public String UserChoice1Label1 { get; set; }
        
        /// <summary>
        /// The UserChoice1Label2 property.
        /// </summary>
        public String UserChoice1Label2 { get; set; }
        
        /// <summary>
        /// The UserChoice2Label0 property.
        /// </summary>
        public String UserChoice2Label0 { get; set; }
        
        /// <summary>
        /// The UserChoice2Label1 property.
        /// </summary>
        public String UserChoice2Label1 { get; set; }
        
        /// <summary>
        /// The UserChoice2Label2 property.
        /// </summary>
        public String UserChoice2Label2 { get; set; }
        
        /// <summary>
        /// The CalculateCapDdctPerJob property.
        /// </summary>
        public Boolean CalculateCapDdctPerJob { get; set; }
        
        /// <summary>
        /// The Unused property.
        /// </summary>
        public String Unused { get; set; }
        
        /// <summary>
        /// The CutProvRecs property.
        /// </summary>
        public Boolean CutProvRecs { get; set; }
        
        /// <summary>
        /// The SQLConvert property.
        /// </summary>
        public Boolean SQLConvert { get; set; }
        
        /// <summary>
        /// The PhoneFormat2 property.
        /// </summary>
        public Boolean PhoneFormat2 { get; set; }
        
        /// <summary>
        /// The PromptRef property.
        /// </summary>
        public String PromptRef { get; set; }
        
        /// <summary>
        /// The PromptJobNum property.
        /// </summary>
        public String PromptJobNum { get; set; }
        
        /// <summary>
        /// The PromptTele1 property.
        /// </summary>
        public String PromptTele1 { get; set; }
        
        /// <summary>
        /// The PromptTele2 property.
        /// </summary>
        public String PromptTele2 { get; set; }
        
        /// <summary>
        /// The RateProvRecs property.
        /// </summary>
        public Boolean RateProvRecs { get; set; }
        
        /// <summary>
        /// The Switch1 property.
        /// </summary>
        public Boolean Switch1 { get; set; }
        
        /// <summary>
        /// The Switch2 property.
        /// </summary>
        public Boolean Switch2 { get; set; }
        
        /// <summary>
        /// The Switch3 property.
        /// </summary>
        public Boolean Switch3 { get; set; }
        
        /// <summary>
        /// The Switch4 property.
        /// </summary>
        public Boolean Switch4 { get; set; }
        
        /// <summary>
        /// The CrewNameFormat property.
        /// </summary>
        public Boolean CrewNameFormat { get; set; }
        
        /// <summary>
        /// The MessageDepotCheck property.
        /// </summary>
        public Boolean MessageDepotCheck { get; set; }
        
        /// <summary>
        /// The LoadProvRecs property.
        /// </summary>
        public Boolean LoadProvRecs { get; set; }
        
        /// <summary>
        /// The CombineProvRecs property.
        /// </summary>
        public Boolean CombineProvRecs { get; set; }
        
        /// <summary>
        /// The ReasonForEdit property.
        /// </summary>
        public Boolean ReasonForEdit { get; set; }
        
        /// <summary>
        /// The UpdateBCOEHeaderClear property.
        /// </summary>
        public Boolean UpdateBCOEHeaderClear { get; set; }
        
        /// <summary>
        /// The MessageProvRecsNoCrew property.
        /// </summary>
        public Boolean MessageProvRecsNoCrew { get; set; }
        
        /// <summary>
        /// The EditRateProvRecs property.
        /// </summary>
        public Boolean EditRateProvRecs { get; set; }
        
        /// <summary>
        /// The InsertedBy property.
        /// </summary>
        public String InsertedBy { get; internal set; }
        
        /// <summary>
        /// The InsertedDateTime property.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        
        /// <summary>
        /// The LastChangedBy property.
        /// </summary>
        public String LastChangedBy { get; internal set; }
        
        /// <summary>
        /// The LastChangedDateTime property.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        /// <summary>
        ///  Checks if the object has a valid primary key, and thus exists in the database.
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            // Only a nonzero key counts as a stored row. The default constructor, the copy
            // constructor with clearPrimaryKey true and a successful Delete all leave the key at
            // 0, while Init and a successful insert set it to a real value.
            get { return LocationID != 0; }
        }

        /// <summary>
        /// This means the object exists in the database, therefore trigger an update call. Many
        /// databases create the primary key upon insert.
        /// </summary>
        public override Boolean IsInsert
        {
            // The exact inverse of ExistsInDatabase: true while LocationID is 0. Save uses the
            // same test to choose its INSERT branch.
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Default friendly identifier, which should be overriden in derived classes.
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // Returns the key as text, so every object that has not been saved reports 0.
                return LocationID.ToString();
            }
        }

        /// <summary>
        /// Default friendly name, which should be overriden in derived classes.
        /// </summary>
        public override String DefaultFriendlyName
        {
            // Returns the table name, which is the same for every instance whatever its key.
            get { return TABLE; }
        }

        /// <summary>
        /// Performs an INSERT or UPDATE, depending on the state of the primary key.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Declared outside the try so the catch can reuse the list if it was already created.
            // Any PreSave or validation results recorded before the exception are then kept.
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try
            {
                // The command is disposed when this block ends, whether it ends normally or by an
                // exception. Both branches build their text and parameters on this one command.
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // The branch is chosen from the key alone. A nonzero LocationID means an
                    // UPDATE of that row, and zero means an INSERT.
                    if (ExistsInDatabase)
                    {
                        // The response list is created before any hook runs, so PreSave,
                        // validation and the SQL result are all recorded in the one list returned
                        // to the caller.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the comparison below. Values
                        // it assigns are therefore validated and, in this branch, compared against
                        // the cache like any user edit.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            // With skipValidation true, no validator is fetched or run. Otherwise
                            // the validator from GetDataValidator checks an Update, and its result
                            // is stored as the list's Validation.
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // If PreSave or validation has left the list in error, nothing is written
                        // and PostSave is not called. The caller then sees only those results.
                        if (!operationResponseList.IsError)
                        {
                            // first decides whether the next SET item needs a leading comma, and
                            // doUpdate records whether any column differs from its cached value.
                            // The first changed column is appended without a comma and clears
                            // first, and every later one gets a comma.
                            Boolean first = true;
                            Boolean doUpdate = false;
                            // The statement is assembled from one clause per changed column. For
                            // example, if only Error and LocationName differ from their cached
                            // values, the text becomes UPDATE [dbo].[XSYSSET] SET
                            // [Error]=@Error,[LocationName]=@LocationName WHERE
                            // [LocationID]=@LocationID AND
                            // [LastChangedDateTime]=@LastChangedDateTime, with four parameters
                            // bound.
                            sql.CommandText = "UPDATE [dbo].[XSYSSET] SET ";
                            // Each column is compared property against cached field. An unchanged
                            // column adds neither SQL text nor a parameter, so the stored value of
                            // that column is left as the database holds it.
                            if (Convert != _convert)
                            {
                                // The value is bound as a parameter through SqlHelper.AddWithValue
                                // rather than placed in the text. Only fixed column and parameter
                                // names are concatenated into the command.
                                sql.CommandText += (first ? "" : ",") + "[Convert]=@Convert"; SqlHelper.AddWithValue(sql, "@Convert", Convert); doUpdate = true; first = false;
                            }
                            if (Error != _error)
                            {
                                // Booleans are handed to AddWithValue without an explicit SQL
                                // type. Init reads these same columns back with GetByte, so
                                // whatever is stored must still read back as tinyint for the next
                                // load to succeed.
                                sql.CommandText += (first ? "" : ",") + "[Error]=@Error"; SqlHelper.AddWithValue(sql, "@Error", Error); doUpdate = true; first = false;
                            }
                            if (CapacityType != _capacityType)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityType]=@CapacityType"; SqlHelper.AddWithValue(sql, "@CapacityType", CapacityType); doUpdate = true; first = false;
                            }
                            if (CalculateCapacity != _calculateCapacity)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CalculateCapacity]=@CalculateCapacity"; SqlHelper.AddWithValue(sql, "@CalculateCapacity", CalculateCapacity); doUpdate = true; first = false;
                            }
                            // Exact inequality on doubles means a value that differs only in its
                            // last binary digit still triggers a write of this column.
                            if (CapacityAdjust1 != _capacityAdjust1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust1]=@CapacityAdjust1"; SqlHelper.AddWithValue(sql, "@CapacityAdjust1", CapacityAdjust1); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust2 != _capacityAdjust2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust2]=@CapacityAdjust2"; SqlHelper.AddWithValue(sql, "@CapacityAdjust2", CapacityAdjust2); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust3 != _capacityAdjust3)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust3]=@CapacityAdjust3"; SqlHelper.AddWithValue(sql, "@CapacityAdjust3", CapacityAdjust3); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust4 != _capacityAdjust4)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust4]=@CapacityAdjust4"; SqlHelper.AddWithValue(sql, "@CapacityAdjust4", CapacityAdjust4); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust5 != _capacityAdjust5)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust5]=@CapacityAdjust5"; SqlHelper.AddWithValue(sql, "@CapacityAdjust5", CapacityAdjust5); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust6 != _capacityAdjust6)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust6]=@CapacityAdjust6"; SqlHelper.AddWithValue(sql, "@CapacityAdjust6", CapacityAdjust6); doUpdate = true; first = false;
                            }
                            if (CapacityAdjust7 != _capacityAdjust7)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CapacityAdjust7]=@CapacityAdjust7"; SqlHelper.AddWithValue(sql, "@CapacityAdjust7", CapacityAdjust7); doUpdate = true; first = false;
                            }
                            // Strings are compared with the string != operator, which is ordinal
                            // and case-sensitive. Changing a value from Abc to ABC therefore
                            // counts as a change and is written.
                            if (Track1Description != _track1Description)
                            {
                                // Char columns are bound with an explicit SqlDbType and length, 30
                                // here, after the value passes through EvalSqlString. These
                                // lengths are literals in each call, so they must be kept in step
                                // with the column definitions and with the matching calls in the
                                // INSERT branch.
                                sql.CommandText += (first ? "" : ",") + "[Track1Description]=@Track1Description"; SqlHelper.AddWithValue(sql, "@Track1Description", SqlDbType.Char, 30, EvalSqlString(false, true, Track1Description)); doUpdate = true; first = false;
                            }
                            if (Track2Description != _track2Description)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Track2Description]=@Track2Description"; SqlHelper.AddWithValue(sql, "@Track2Description", SqlDbType.Char, 30, EvalSqlString(false, true, Track2Description)); doUpdate = true; first = false;
                            }
                            if (LocationName != _locationName)
                            {
                                // LocationName is bound as Char 50, the widest of this table's
                                // fixed-length columns.
                                sql.CommandText += (first ? "" : ",") + "[LocationName]=@LocationName"; SqlHelper.AddWithValue(sql, "@LocationName", SqlDbType.Char, 50, EvalSqlString(false, true, LocationName)); doUpdate = true; first = false;
                            }
                            if (JobsPerDay != _jobsPerDay)
                            {
                                sql.CommandText += (first ? "" : ",") + "[JobsPerDay]=@JobsPerDay"; SqlHelper.AddWithValue(sql, "@JobsPerDay", JobsPerDay); doUpdate = true; first = false;
                            }
                            if (UpdateBCOE != _updateBCOE)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOE]=@UpdateBCOE"; SqlHelper.AddWithValue(sql, "@UpdateBCOE", UpdateBCOE); doUpdate = true; first = false;
                            }
                            if (MessageJobsPerDay != _messageJobsPerDay)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageJobsPerDay]=@MessageJobsPerDay"; SqlHelper.AddWithValue(sql, "@MessageJobsPerDay", MessageJobsPerDay); doUpdate = true; first = false;
                            }
                            if (MessageWorkOnDay != _messageWorkOnDay)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageWorkOnDay]=@MessageWorkOnDay"; SqlHelper.AddWithValue(sql, "@MessageWorkOnDay", MessageWorkOnDay); doUpdate = true; first = false;
                            }
                            if (MessageOverbooked != _messageOverbooked)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageOverbooked]=@MessageOverbooked"; SqlHelper.AddWithValue(sql, "@MessageOverbooked", MessageOverbooked); doUpdate = true; first = false;
                            }
                            if (MessageTimeConflict != _messageTimeConflict)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageTimeConflict]=@MessageTimeConflict"; SqlHelper.AddWithValue(sql, "@MessageTimeConflict", MessageTimeConflict); doUpdate = true; first = false;
                            }
                            if (MessageSalesperson != _messageSalesperson)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageSalesperson]=@MessageSalesperson"; SqlHelper.AddWithValue(sql, "@MessageSalesperson", MessageSalesperson); doUpdate = true; first = false;
                            }
                            if (MessagePast != _messagePast)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessagePast]=@MessagePast"; SqlHelper.AddWithValue(sql, "@MessagePast", MessagePast); doUpdate = true; first = false;
                            }
                            if (MessageLineStatus != _messageLineStatus)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageLineStatus]=@MessageLineStatus"; SqlHelper.AddWithValue(sql, "@MessageLineStatus", MessageLineStatus); doUpdate = true; first = false;
                            }
                            if (Demo != _demo)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Demo]=@Demo"; SqlHelper.AddWithValue(sql, "@Demo", Demo); doUpdate = true; first = false;
                            }
                            if (DemoCount != _demoCount)
                            {
                                sql.CommandText += (first ? "" : ",") + "[DemoCount]=@DemoCount"; SqlHelper.AddWithValue(sql, "@DemoCount", DemoCount); doUpdate = true; first = false;
                            }
                            // DemoDate is compared and bound as an Int32 with no explicit SQL
                            // type, like the key.
                            if (DemoDate != _demoDate)
                            {
                                sql.CommandText += (first ? "" : ",") + "[DemoDate]=@DemoDate"; SqlHelper.AddWithValue(sql, "@DemoDate", DemoDate); doUpdate = true; first = false;
                            }
                            if (AllowJobCosted != _allowJobCosted)
                            {
                                sql.CommandText += (first ? "" : ",") + "[AllowJobCosted]=@AllowJobCosted"; SqlHelper.AddWithValue(sql, "@AllowJobCosted", AllowJobCosted); doUpdate = true; first = false;
                            }
                            if (EnglishDates != _englishDates)
                            {
                                sql.CommandText += (first ? "" : ",") + "[EnglishDates]=@EnglishDates"; SqlHelper.AddWithValue(sql, "@EnglishDates", EnglishDates); doUpdate = true; first = false;
                            }
                            if (LinearMeters != _linearMeters)
                            {
                                sql.CommandText += (first ? "" : ",") + "[LinearMeters]=@LinearMeters"; SqlHelper.AddWithValue(sql, "@LinearMeters", LinearMeters); doUpdate = true; first = false;
                            }
                            if (GridLine1 != _gridLine1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[GridLine1]=@GridLine1"; SqlHelper.AddWithValue(sql, "@GridLine1", GridLine1); doUpdate = true; first = false;
                            }
                            if (GridLine2 != _gridLine2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[GridLine2]=@GridLine2"; SqlHelper.AddWithValue(sql, "@GridLine2", GridLine2); doUpdate = true; first = false;
                            }
                            if (GridLine3 != _gridLine3)
                            {
                                sql.CommandText += (first ? "" : ",") + "[GridLine3]=@GridLine3"; SqlHelper.AddWithValue(sql, "@GridLine3", GridLine3); doUpdate = true; first = false;
                            }
                            if (GridLine4 != _gridLine4)
                            {
                                sql.CommandText += (first ? "" : ",") + "[GridLine4]=@GridLine4"; SqlHelper.AddWithValue(sql, "@GridLine4", GridLine4); doUpdate = true; first = false;
                            }
                            if (GridLine5 != _gridLine5)
                            {
                                sql.CommandText += (first ? "" : ",") + "[GridLine5]=@GridLine5"; SqlHelper.AddWithValue(sql, "@GridLine5", GridLine5); doUpdate = true; first = false;
                            }
                            if (PasswordOnEntry != _passwordOnEntry)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PasswordOnEntry]=@PasswordOnEntry"; SqlHelper.AddWithValue(sql, "@PasswordOnEntry", PasswordOnEntry); doUpdate = true; first = false;
                            }
                            if (NonZENLAVOClient != _nonZENLAVOClient)
                            {
                                sql.CommandText += (first ? "" : ",") + "[NonZENLAVOClient]=@NonZENLAVOClient"; SqlHelper.AddWithValue(sql, "@NonZENLAVOClient", NonZENLAVOClient); doUpdate = true; first = false;
                            }
                            if (FilterStoresDefault != _filterStoresDefault)
                            {
                                sql.CommandText += (first ? "" : ",") + "[FilterStoresDefault]=@FilterStoresDefault"; SqlHelper.AddWithValue(sql, "@FilterStoresDefault", FilterStoresDefault); doUpdate = true; first = false;
                            }
                            if (FilterJobStatusDefault != _filterJobStatusDefault)
                            {
                                sql.CommandText += (first ? "" : ",") + "[FilterJobStatusDefault]=@FilterJobStatusDefault"; SqlHelper.AddWithValue(sql, "@FilterJobStatusDefault", FilterJobStatusDefault); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEHeader != _updateBCOEHeader)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEHeader]=@UpdateBCOEHeader"; SqlHelper.AddWithValue(sql, "@UpdateBCOEHeader", UpdateBCOEHeader); doUpdate = true; first = false;
                            }
                            if (DefaultBCOEEstDelDate != _defaultBCOEEstDelDate)
                            {
                                sql.CommandText += (first ? "" : ",") + "[DefaultBCOEEstDelDate]=@DefaultBCOEEstDelDate"; SqlHelper.AddWithValue(sql, "@DefaultBCOEEstDelDate", DefaultBCOEEstDelDate); doUpdate = true; first = false;
                            }
                            if (AutoTagLineItems != _autoTagLineItems)
                            {
                                sql.CommandText += (first ? "" : ",") + "[AutoTagLineItems]=@AutoTagLineItems"; SqlHelper.AddWithValue(sql, "@AutoTagLineItems", AutoTagLineItems); doUpdate = true; first = false;
                            }
                            if (UpdateBCOENone != _updateBCOENone)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOENone]=@UpdateBCOENone"; SqlHelper.AddWithValue(sql, "@UpdateBCOENone", UpdateBCOENone); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEGenPO != _updateBCOEGenPO)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEGenPO]=@UpdateBCOEGenPO"; SqlHelper.AddWithValue(sql, "@UpdateBCOEGenPO", UpdateBCOEGenPO); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEOnOrder != _updateBCOEOnOrder)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEOnOrder]=@UpdateBCOEOnOrder"; SqlHelper.AddWithValue(sql, "@UpdateBCOEOnOrder", UpdateBCOEOnOrder); doUpdate = true; first = false;
                            }
                            if (UpdateBCOECut != _updateBCOECut)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOECut]=@UpdateBCOECut"; SqlHelper.AddWithValue(sql, "@UpdateBCOECut", UpdateBCOECut); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEReserved != _updateBCOEReserved)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEReserved]=@UpdateBCOEReserved"; SqlHelper.AddWithValue(sql, "@UpdateBCOEReserved", UpdateBCOEReserved); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEDelivered != _updateBCOEDelivered)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEDelivered]=@UpdateBCOEDelivered"; SqlHelper.AddWithValue(sql, "@UpdateBCOEDelivered", UpdateBCOEDelivered); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEJobCosted != _updateBCOEJobCosted)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEJobCosted]=@UpdateBCOEJobCosted"; SqlHelper.AddWithValue(sql, "@UpdateBCOEJobCosted", UpdateBCOEJobCosted); doUpdate = true; first = false;
                            }
                            if (PhoneFormat != _phoneFormat)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PhoneFormat]=@PhoneFormat"; SqlHelper.AddWithValue(sql, "@PhoneFormat", PhoneFormat); doUpdate = true; first = false;
                            }
                            if (InsWOField != _insWOField)
                            {
                                sql.CommandText += (first ? "" : ",") + "[InsWOField]=@InsWOField"; SqlHelper.AddWithValue(sql, "@InsWOField", InsWOField); doUpdate = true; first = false;
                            }
                            if (InsDate != _insDate)
                            {
                                sql.CommandText += (first ? "" : ",") + "[InsDate]=@InsDate"; SqlHelper.AddWithValue(sql, "@InsDate", InsDate); doUpdate = true; first = false;
                            }
                            if (UserChoice1Descrip != _userChoice1Descrip)
                            {
                                // The two UserChoice description columns are bound as Char 20.
                                sql.CommandText += (first ? "" : ",") + "[UserChoice1Descrip]=@UserChoice1Descrip"; SqlHelper.AddWithValue(sql, "@UserChoice1Descrip", SqlDbType.Char, 20, EvalSqlString(false, true, UserChoice1Descrip)); doUpdate = true; first = false;
                            }
                            if (UserChoice2Descrip != _userChoice2Descrip)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice2Descrip]=@UserChoice2Descrip"; SqlHelper.AddWithValue(sql, "@UserChoice2Descrip", SqlDbType.Char, 20, EvalSqlString(false, true, UserChoice2Descrip)); doUpdate = true; first = false;
                            }
                            if (PrimaryTimeSlot1 != _primaryTimeSlot1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PrimaryTimeSlot1]=@PrimaryTimeSlot1"; SqlHelper.AddWithValue(sql, "@PrimaryTimeSlot1", PrimaryTimeSlot1); doUpdate = true; first = false;
                            }
                            if (PrimaryTimeSlot2 != _primaryTimeSlot2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PrimaryTimeSlot2]=@PrimaryTimeSlot2"; SqlHelper.AddWithValue(sql, "@PrimaryTimeSlot2", PrimaryTimeSlot2); doUpdate = true; first = false;
                            }
                            if (UserChoice1Label0 != _userChoice1Label0)
                            {
                                // The six UserChoice label columns are each bound as Char 3, the
                                // narrowest width used in this table.
                                sql.CommandText += (first ? "" : ",") + "[UserChoice1Label0]=@UserChoice1Label0"; SqlHelper.AddWithValue(sql, "@UserChoice1Label0", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label0)); doUpdate = true; first = false;
                            }
                            if (UserChoice1Label1 != _userChoice1Label1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice1Label1]=@UserChoice1Label1"; SqlHelper.AddWithValue(sql, "@UserChoice1Label1", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label1)); doUpdate = true; first = false;
                            }
                            if (UserChoice1Label2 != _userChoice1Label2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice1Label2]=@UserChoice1Label2"; SqlHelper.AddWithValue(sql, "@UserChoice1Label2", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label2)); doUpdate = true; first = false;
                            }
                            if (UserChoice2Label0 != _userChoice2Label0)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice2Label0]=@UserChoice2Label0"; SqlHelper.AddWithValue(sql, "@UserChoice2Label0", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label0)); doUpdate = true; first = false;
                            }
                            if (UserChoice2Label1 != _userChoice2Label1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice2Label1]=@UserChoice2Label1"; SqlHelper.AddWithValue(sql, "@UserChoice2Label1", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label1)); doUpdate = true; first = false;
                            }
                            if (UserChoice2Label2 != _userChoice2Label2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UserChoice2Label2]=@UserChoice2Label2"; SqlHelper.AddWithValue(sql, "@UserChoice2Label2", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label2)); doUpdate = true; first = false;
                            }
                            if (CalculateCapDdctPerJob != _calculateCapDdctPerJob)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CalculateCapDdctPerJob]=@CalculateCapDdctPerJob"; SqlHelper.AddWithValue(sql, "@CalculateCapDdctPerJob", CalculateCapDdctPerJob); doUpdate = true; first = false;
                            }
                            if (Unused != _unused)
                            {
                                // The Unused column is handled like any other here: it is loaded
                                // by Init, compared, and written as Char 8 when it changes.
                                sql.CommandText += (first ? "" : ",") + "[Unused]=@Unused"; SqlHelper.AddWithValue(sql, "@Unused", SqlDbType.Char, 8, EvalSqlString(false, true, Unused)); doUpdate = true; first = false;
                            }
                            if (CutProvRecs != _cutProvRecs)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CutProvRecs]=@CutProvRecs"; SqlHelper.AddWithValue(sql, "@CutProvRecs", CutProvRecs); doUpdate = true; first = false;
                            }
                            if (SQLConvert != _sQLConvert)
                            {
                                sql.CommandText += (first ? "" : ",") + "[SQLConvert]=@SQLConvert"; SqlHelper.AddWithValue(sql, "@SQLConvert", SQLConvert); doUpdate = true; first = false;
                            }
                            if (PhoneFormat2 != _phoneFormat2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PhoneFormat2]=@PhoneFormat2"; SqlHelper.AddWithValue(sql, "@PhoneFormat2", PhoneFormat2); doUpdate = true; first = false;
                            }
                            if (PromptRef != _promptRef)
                            {
                                // The four Prompt columns are the only ones bound as VarChar. Each
                                // uses length 15, the same figure held in PROMPTREF_SIZE,
                                // PROMPTJOBNUM_SIZE, PROMPTTELE1_SIZE and PROMPTTELE2_SIZE.
                                sql.CommandText += (first ? "" : ",") + "[PromptRef]=@PromptRef"; SqlHelper.AddWithValue(sql, "@PromptRef", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptRef)); doUpdate = true; first = false;
                            }
                            if (PromptJobNum != _promptJobNum)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PromptJobNum]=@PromptJobNum"; SqlHelper.AddWithValue(sql, "@PromptJobNum", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptJobNum)); doUpdate = true; first = false;
                            }
                            if (PromptTele1 != _promptTele1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PromptTele1]=@PromptTele1"; SqlHelper.AddWithValue(sql, "@PromptTele1", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptTele1)); doUpdate = true; first = false;
                            }
                            if (PromptTele2 != _promptTele2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[PromptTele2]=@PromptTele2"; SqlHelper.AddWithValue(sql, "@PromptTele2", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptTele2)); doUpdate = true; first = false;
                            }
                            if (RateProvRecs != _rateProvRecs)
                            {
                                sql.CommandText += (first ? "" : ",") + "[RateProvRecs]=@RateProvRecs"; SqlHelper.AddWithValue(sql, "@RateProvRecs", RateProvRecs); doUpdate = true; first = false;
                            }
                            if (Switch1 != _switch1)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Switch1]=@Switch1"; SqlHelper.AddWithValue(sql, "@Switch1", Switch1); doUpdate = true; first = false;
                            }
                            if (Switch2 != _switch2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Switch2]=@Switch2"; SqlHelper.AddWithValue(sql, "@Switch2", Switch2); doUpdate = true; first = false;
                            }
                            if (Switch3 != _switch3)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Switch3]=@Switch3"; SqlHelper.AddWithValue(sql, "@Switch3", Switch3); doUpdate = true; first = false;
                            }
                            if (Switch4 != _switch4)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Switch4]=@Switch4"; SqlHelper.AddWithValue(sql, "@Switch4", Switch4); doUpdate = true; first = false;
                            }
                            if (CrewNameFormat != _crewNameFormat)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CrewNameFormat]=@CrewNameFormat"; SqlHelper.AddWithValue(sql, "@CrewNameFormat", CrewNameFormat); doUpdate = true; first = false;
                            }
                            if (MessageDepotCheck != _messageDepotCheck)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageDepotCheck]=@MessageDepotCheck"; SqlHelper.AddWithValue(sql, "@MessageDepotCheck", MessageDepotCheck); doUpdate = true; first = false;
                            }
                            if (LoadProvRecs != _loadProvRecs)
                            {
                                sql.CommandText += (first ? "" : ",") + "[LoadProvRecs]=@LoadProvRecs"; SqlHelper.AddWithValue(sql, "@LoadProvRecs", LoadProvRecs); doUpdate = true; first = false;
                            }
                            if (CombineProvRecs != _combineProvRecs)
                            {
                                sql.CommandText += (first ? "" : ",") + "[CombineProvRecs]=@CombineProvRecs"; SqlHelper.AddWithValue(sql, "@CombineProvRecs", CombineProvRecs); doUpdate = true; first = false;
                            }
                            if (ReasonForEdit != _reasonForEdit)
                            {
                                sql.CommandText += (first ? "" : ",") + "[ReasonForEdit]=@ReasonForEdit"; SqlHelper.AddWithValue(sql, "@ReasonForEdit", ReasonForEdit); doUpdate = true; first = false;
                            }
                            if (UpdateBCOEHeaderClear != _updateBCOEHeaderClear)
                            {
                                sql.CommandText += (first ? "" : ",") + "[UpdateBCOEHeaderClear]=@UpdateBCOEHeaderClear"; SqlHelper.AddWithValue(sql, "@UpdateBCOEHeaderClear", UpdateBCOEHeaderClear); doUpdate = true; first = false;
                            }
                            if (MessageProvRecsNoCrew != _messageProvRecsNoCrew)
                            {
                                sql.CommandText += (first ? "" : ",") + "[MessageProvRecsNoCrew]=@MessageProvRecsNoCrew"; SqlHelper.AddWithValue(sql, "@MessageProvRecsNoCrew", MessageProvRecsNoCrew); doUpdate = true; first = false;
                            }
                            // EditRateProvRecs is the last column compared. LocationID and the
                            // four audit columns are never part of the SET list, so an UPDATE from
                            // this class cannot change the key or the audit values.
                            if (EditRateProvRecs != _editRateProvRecs)
                            {
                                sql.CommandText += (first ? "" : ",") + "[EditRateProvRecs]=@EditRateProvRecs"; SqlHelper.AddWithValue(sql, "@EditRateProvRecs", EditRateProvRecs); doUpdate = true; first = false;
                            }
                            // The WHERE text is appended even when no column changed; in that case
                            // the command is simply never executed. The leading space separates it
                            // from the SET list, and the trailing space separates it from the AND
                            // that follows.
                            sql.CommandText += " WHERE [LocationID]=@LocationID ";
                            // The key is bound from the property. LocationID has an internal
                            // setter, so only code in this assembly can point an UPDATE at a
                            // different row.
                            SqlHelper.AddWithValue(sql, "@LocationID", LocationID);

                            // This is an optimistic concurrency check: the row must still hold the
                            // LastChangedDateTime that this object carries. A NULL cannot be
                            // matched with =, so the no-value case uses IS NULL instead of binding
                            // a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                // This gives ... WHERE [LocationID]=@LocationID AND
                                // [LastChangedDateTime] IS NULL, with only the key bound for the
                                // WHERE part.
                                sql.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sql.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // If the stored timestamp differs, for example because the row was
                                // saved through another connection after this object was loaded,
                                // the WHERE clause matches no row and the UPDATE changes nothing.
                                SqlHelper.AddWithValue(sql, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, the command is never run and Refresh is
                            // skipped. PostSave below still runs, so a Save with nothing to send
                            // still passes through both hooks.
                            if (doUpdate)
                            {
                                // The helper runs the UPDATE and returns a SqlResponse, with the
                                // literal 1 passed as its second argument. The response is added
                                // to the list under Save whether it reports success or failure.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sql, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // On success, Init reloads both copies from the row. The cache
                                    // then matches what was written, and the audit columns, which
                                    // this class never writes, show the row's current values.
                                    // Refresh catches its own errors, and its Boolean result is
                                    // not checked here.
                                    Refresh();
                                }
                            }

                            // Reached after the write, or after finding nothing to write, but only
                            // when the list was not in error before the SQL step. A failed UPDATE
                            // still reaches it, with its error already in the list.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The INSERT path mirrors the UPDATE path: a response list, PreSave,
                        // optional validation against Insert, and then SQL only when nothing is in
                        // error.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            // The validator is asked about an Insert here, so its rules can differ
                            // from the Update check above.
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // Every column except LocationID and the four audit columns is listed,
                            // whatever its cached value, so an insert writes the object's full
                            // state. LocationID is left for the database to assign. The 83 columns
                            // here must correspond one to one with the 83 parameters bound below.
                            sql.CommandText = "INSERT INTO [dbo].[XSYSSET] ([Convert],[Error],[CapacityType],[CalculateCapacity],[CapacityAdjust1],[CapacityAdjust2],[CapacityAdjust3],[CapacityAdjust4],[CapacityAdjust5],[CapacityAdjust6],[CapacityAdjust7],[Track1Description],[Track2Description],[LocationName],[JobsPerDay],[UpdateBCOE],[MessageJobsPerDay],[MessageWorkOnDay],[MessageOverbooked],[MessageTimeConflict],[MessageSalesperson],[MessagePast],[MessageLineStatus],[Demo],[DemoCount],[DemoDate],[AllowJobCosted],[EnglishDates],[LinearMeters],[GridLine1],[GridLine2],[GridLine3],[GridLine4],[GridLine5],[PasswordOnEntry],[NonZENLAVOClient],[FilterStoresDefault],[FilterJobStatusDefault],[UpdateBCOEHeader],[DefaultBCOEEstDelDate],[AutoTagLineItems],[UpdateBCOENone],[UpdateBCOEGenPO],[UpdateBCOEOnOrder],[UpdateBCOECut],[UpdateBCOEReserved],[UpdateBCOEDelivered],[UpdateBCOEJobCosted],[PhoneFormat],[InsWOField],[InsDate],[UserChoice1Descrip],[UserChoice2Descrip],[PrimaryTimeSlot1],[PrimaryTimeSlot2],[UserChoice1Label0],[UserChoice1Label1],[UserChoice1Label2],[UserChoice2Label0],[UserChoice2Label1],[UserChoice2Label2],[CalculateCapDdctPerJob],[Unused],[CutProvRecs],[SQLConvert],[PhoneFormat2],[PromptRef],[PromptJobNum],[PromptTele1],[PromptTele2],[RateProvRecs],[Switch1],[Switch2],[Switch3],[Switch4],[CrewNameFormat],[MessageDepotCheck],[LoadProvRecs],[CombineProvRecs],[ReasonForEdit],[UpdateBCOEHeaderClear],[MessageProvRecsNoCrew],[EditRateProvRecs]) VALUES (@Convert,@Error,@CapacityType,@CalculateCapacity,@CapacityAdjust1,@CapacityAdjust2,@CapacityAdjust3,@CapacityAdjust4,@CapacityAdjust5,@CapacityAdjust6,@CapacityAdjust7,@Track1Description,@Track2Description,@LocationName,@JobsPerDay,@UpdateBCOE,@MessageJobsPerDay,@MessageWorkOnDay,@MessageOverbooked,@MessageTimeConflict,@MessageSalesperson,@MessagePast,@MessageLineStatus,@Demo,@DemoCount,@DemoDate,@AllowJobCosted,@EnglishDates,@LinearMeters,@GridLine1,@GridLine2,@GridLine3,@GridLine4,@GridLine5,@PasswordOnEntry,@NonZENLAVOClient,@FilterStoresDefault,@FilterJobStatusDefault,@UpdateBCOEHeader,@DefaultBCOEEstDelDate,@AutoTagLineItems,@UpdateBCOENone,@UpdateBCOEGenPO,@UpdateBCOEOnOrder,@UpdateBCOECut,@UpdateBCOEReserved,@UpdateBCOEDelivered,@UpdateBCOEJobCosted,@PhoneFormat,@InsWOField,@InsDate,@UserChoice1Descrip,@UserChoice2Descrip,@PrimaryTimeSlot1,@PrimaryTimeSlot2,@UserChoice1Label0,@UserChoice1Label1,@UserChoice1Label2,@UserChoice2Label0,@UserChoice2Label1,@UserChoice2Label2,@CalculateCapDdctPerJob,@Unused,@CutProvRecs,@SQLConvert,@PhoneFormat2,@PromptRef,@PromptJobNum,@PromptTele1,@PromptTele2,@RateProvRecs,@Switch1,@Switch2,@Switch3,@Switch4,@CrewNameFormat,@MessageDepotCheck,@LoadProvRecs,@CombineProvRecs,@ReasonForEdit,@UpdateBCOEHeaderClear,@MessageProvRecsNoCrew,@EditRateProvRecs)";
                            // Parameters are bound in the same order as the column list, but SQL
                            // Server matches them by name, not by position.
                            SqlHelper.AddWithValue(sql, "@Convert", Convert);
                            SqlHelper.AddWithValue(sql, "@Error", Error);
                            SqlHelper.AddWithValue(sql, "@CapacityType", CapacityType);
                            SqlHelper.AddWithValue(sql, "@CalculateCapacity", CalculateCapacity);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust1", CapacityAdjust1);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust2", CapacityAdjust2);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust3", CapacityAdjust3);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust4", CapacityAdjust4);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust5", CapacityAdjust5);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust6", CapacityAdjust6);
                            SqlHelper.AddWithValue(sql, "@CapacityAdjust7", CapacityAdjust7);
                            // The string columns use the same SqlDbType and lengths as in the
                            // UPDATE branch, so a change to a column width has to be made in both
                            // places.
                            SqlHelper.AddWithValue(sql, "@Track1Description", SqlDbType.Char, 30, EvalSqlString(false, true, Track1Description));
                            SqlHelper.AddWithValue(sql, "@Track2Description", SqlDbType.Char, 30, EvalSqlString(false, true, Track2Description));
                            SqlHelper.AddWithValue(sql, "@LocationName", SqlDbType.Char, 50, EvalSqlString(false, true, LocationName));
                            SqlHelper.AddWithValue(sql, "@JobsPerDay", JobsPerDay);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOE", UpdateBCOE);
                            SqlHelper.AddWithValue(sql, "@MessageJobsPerDay", MessageJobsPerDay);
                            SqlHelper.AddWithValue(sql, "@MessageWorkOnDay", MessageWorkOnDay);
                            SqlHelper.AddWithValue(sql, "@MessageOverbooked", MessageOverbooked);
                            SqlHelper.AddWithValue(sql, "@MessageTimeConflict", MessageTimeConflict);
                            SqlHelper.AddWithValue(sql, "@MessageSalesperson", MessageSalesperson);
                            SqlHelper.AddWithValue(sql, "@MessagePast", MessagePast);
                            SqlHelper.AddWithValue(sql, "@MessageLineStatus", MessageLineStatus);
                            SqlHelper.AddWithValue(sql, "@Demo", Demo);
                            SqlHelper.AddWithValue(sql, "@DemoCount", DemoCount);
                            SqlHelper.AddWithValue(sql, "@DemoDate", DemoDate);
                            SqlHelper.AddWithValue(sql, "@AllowJobCosted", AllowJobCosted);
                            SqlHelper.AddWithValue(sql, "@EnglishDates", EnglishDates);
                            SqlHelper.AddWithValue(sql, "@LinearMeters", LinearMeters);
                            SqlHelper.AddWithValue(sql, "@GridLine1", GridLine1);
                            SqlHelper.AddWithValue(sql, "@GridLine2", GridLine2);
                            SqlHelper.AddWithValue(sql, "@GridLine3", GridLine3);
                            SqlHelper.AddWithValue(sql, "@GridLine4", GridLine4);
                            SqlHelper.AddWithValue(sql, "@GridLine5", GridLine5);
                            SqlHelper.AddWithValue(sql, "@PasswordOnEntry", PasswordOnEntry);
                            SqlHelper.AddWithValue(sql, "@NonZENLAVOClient", NonZENLAVOClient);
                            SqlHelper.AddWithValue(sql, "@FilterStoresDefault", FilterStoresDefault);
                            SqlHelper.AddWithValue(sql, "@FilterJobStatusDefault", FilterJobStatusDefault);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEHeader", UpdateBCOEHeader);
                            SqlHelper.AddWithValue(sql, "@DefaultBCOEEstDelDate", DefaultBCOEEstDelDate);
                            SqlHelper.AddWithValue(sql, "@AutoTagLineItems", AutoTagLineItems);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOENone", UpdateBCOENone);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEGenPO", UpdateBCOEGenPO);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEOnOrder", UpdateBCOEOnOrder);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOECut", UpdateBCOECut);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEReserved", UpdateBCOEReserved);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEDelivered", UpdateBCOEDelivered);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEJobCosted", UpdateBCOEJobCosted);
                            SqlHelper.AddWithValue(sql, "@PhoneFormat", PhoneFormat);
                            SqlHelper.AddWithValue(sql, "@InsWOField", InsWOField);
                            SqlHelper.AddWithValue(sql, "@InsDate", InsDate);
                            SqlHelper.AddWithValue(sql, "@UserChoice1Descrip", SqlDbType.Char, 20, EvalSqlString(false, true, UserChoice1Descrip));
                            SqlHelper.AddWithValue(sql, "@UserChoice2Descrip", SqlDbType.Char, 20, EvalSqlString(false, true, UserChoice2Descrip));
                            SqlHelper.AddWithValue(sql, "@PrimaryTimeSlot1", PrimaryTimeSlot1);
                            SqlHelper.AddWithValue(sql, "@PrimaryTimeSlot2", PrimaryTimeSlot2);
                            SqlHelper.AddWithValue(sql, "@UserChoice1Label0", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label0));
                            SqlHelper.AddWithValue(sql, "@UserChoice1Label1", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label1));
                            SqlHelper.AddWithValue(sql, "@UserChoice1Label2", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice1Label2));
                            SqlHelper.AddWithValue(sql, "@UserChoice2Label0", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label0));
                            SqlHelper.AddWithValue(sql, "@UserChoice2Label1", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label1));
                            SqlHelper.AddWithValue(sql, "@UserChoice2Label2", SqlDbType.Char, 3, EvalSqlString(false, true, UserChoice2Label2));
                            SqlHelper.AddWithValue(sql, "@CalculateCapDdctPerJob", CalculateCapDdctPerJob);
                            SqlHelper.AddWithValue(sql, "@Unused", SqlDbType.Char, 8, EvalSqlString(false, true, Unused));
                            SqlHelper.AddWithValue(sql, "@CutProvRecs", CutProvRecs);
                            SqlHelper.AddWithValue(sql, "@SQLConvert", SQLConvert);
                            SqlHelper.AddWithValue(sql, "@PhoneFormat2", PhoneFormat2);
                            SqlHelper.AddWithValue(sql, "@PromptRef", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptRef));
                            SqlHelper.AddWithValue(sql, "@PromptJobNum", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptJobNum));
                            SqlHelper.AddWithValue(sql, "@PromptTele1", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptTele1));
                            SqlHelper.AddWithValue(sql, "@PromptTele2", SqlDbType.VarChar, 15, EvalSqlString(false, true, PromptTele2));
                            SqlHelper.AddWithValue(sql, "@RateProvRecs", RateProvRecs);
                            SqlHelper.AddWithValue(sql, "@Switch1", Switch1);
                            SqlHelper.AddWithValue(sql, "@Switch2", Switch2);
                            SqlHelper.AddWithValue(sql, "@Switch3", Switch3);
                            SqlHelper.AddWithValue(sql, "@Switch4", Switch4);
                            SqlHelper.AddWithValue(sql, "@CrewNameFormat", CrewNameFormat);
                            SqlHelper.AddWithValue(sql, "@MessageDepotCheck", MessageDepotCheck);
                            SqlHelper.AddWithValue(sql, "@LoadProvRecs", LoadProvRecs);
                            SqlHelper.AddWithValue(sql, "@CombineProvRecs", CombineProvRecs);
                            SqlHelper.AddWithValue(sql, "@ReasonForEdit", ReasonForEdit);
                            SqlHelper.AddWithValue(sql, "@UpdateBCOEHeaderClear", UpdateBCOEHeaderClear);
                            SqlHelper.AddWithValue(sql, "@MessageProvRecsNoCrew", MessageProvRecsNoCrew);
                            SqlHelper.AddWithValue(sql, "@EditRateProvRecs", EditRateProvRecs);
                            // Runs the INSERT through the helper that also returns the new row's
                            // identity in the response's Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sql);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The identity becomes the key only on success, and from then on
                                // ExistsInDatabase is true, so the next Save takes the UPDATE
                                // branch. For example, if the database assigns 7, LocationID
                                // becomes 7 and Refresh then selects the row with @LocationID
                                // bound to 7.
                                LocationID = sqlResponse.Identity;
                                // Refresh loads the row just inserted, so the cached fields,
                                // including _locationID, match the database. If that reload fails,
                                // LocationID keeps the identity while _locationID stays 0, and a
                                // later ResetFromCached would set the key back to 0.
                                Refresh();
                            }
                            // PostSave runs after the INSERT whether it succeeded or failed,
                            // provided the list was not already in error.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either branch ends up here and is logged, including one thrown
                // by PreSave, PostSave, the validator or the command. The method then returns
                // normally, with the exception recorded in the list rather than rethrown.
                LOG.Error(ex);
                // If the exception came before any list existed, for example while obtaining the
                // command, a new list is created here. It records Update or Insert according to
                // the key as it stands at that moment.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }
            // Never null: one of the branches or the catch has always created the list by this
            // point.
            return operationResponseList;
        }

        /// <summary>
        ///  Refreshes the object from the database. Useful after an UPDATE and a manual refresh is needed, or
        //  changes occur from another connection.
        /// </summary>
        public override Boolean Refresh()
        {
            // Stays false unless a row was found and loaded.
            Boolean retVal = false;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    // The key is taken from the current LocationID property, not the cached field.
                    sql.CommandText = BASE_QUERY + "WHERE [LocationID]=@LocationID";
                    SqlHelper.AddWithValue(sql, "@LocationID", LocationID);
                    // The nested using blocks dispose the reader before the command.
                    using (SqlDataReader rs = sql.ExecuteReader())
                    {
                        // Only the first row is read. If no row has this key, for example after it
                        // was deleted elsewhere, nothing is loaded, the object keeps its current
                        // values and the method returns false.
                        if (rs.Read())
                        {
                            // Init overwrites every property and cached field, which discards any
                            // edits not yet saved. Unlike the constructors, Refresh does not call
                            // AddOnInit after loading.
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query, or an Init error such as a type mismatch, is logged and reported
                // only as false. If Init threw part-way, the columns it had already assigned keep
                // their new values in both copies.
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Retrieves a XSYSSET.
        /// </summary>
        public static XSYSSET Get(Int32 LocationID)
        {
            // Stays null when no row matches and is set back to null if anything throws. A null
            // result therefore stands for both a missing row and a failed query.
            XSYSSET xsysset = null;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // Uses the same SELECT as Refresh, with the requested key bound as a
                    // parameter.
                    sql.CommandText = BASE_QUERY + "WHERE [LocationID]=@LocationID";
                    SqlHelper.AddWithValue(sql, "@LocationID", LocationID);
                    using (SqlDataReader rs = sql.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor calls Init and both AddOnInit calls, so the
                            // returned object has matching property and cached values and shows no
                            // pending changes.
                            xsysset = new XSYSSET(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception at any point discards the result, even an object that had already
                // been built.
                LOG.Error(ex);
                xsysset = null;
            }
            return xsysset;
        }

        /// <summary>
        /// Retrieves a list of XSYSSET.
        /// </summary>
        public static List<XSYSSET> Get(List<Int32> LocationID)
        {
            // Starts empty, so when no row matches, the caller receives an empty list rather than
            // null.
            List<XSYSSET> xsyssetList = new List<XSYSSET>();
            try
            {

                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // Only WHERE is appended here. SqlHelper.AddSqlInClause then adds the
                    // condition on [LocationID] for the given keys, receiving @Param and the
                    // column name as arguments. BASE_QUERY contains no ORDER BY clause.
                    sql.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<Int32>(sql, "@Param", "[LocationID]", LocationID, false, false); 
                    using (SqlDataReader rs = sql.ExecuteReader())
                    {
                        // One object is built per returned row through the reader constructor. The
                        // list therefore holds rows rather than requested keys, and a key with no
                        // row is simply absent from it.
                        while (rs.Read())
                        {
                           xsyssetList.Add(new XSYSSET(rs));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any failure the partly filled list is replaced with a new empty one. The
                // caller therefore gets either every matching row or none.
                xsyssetList = new List<XSYSSET>();
            }
            return xsyssetList;
        }

        /// <summary>
        /// Reverts all variables back to the cached values (either the last database refresh, or when the object was initialized).
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, including LocationID and the audit
            // values, so Save afterwards finds no changed column. The cache reflects the last
            // Init, a constructor or a Delete. Merge and direct property edits never touch the
            // cache, so this undoes both kinds of change.
            LocationID = _locationID;
            Convert = _convert;
            Error = _error;
            CapacityType = _capacityType;
            CalculateCapacity = _calculateCapacity;
            CapacityAdjust1 = _capacityAdjust1;
            CapacityAdjust2 = _capacityAdjust2;
            CapacityAdjust3 = _capacityAdjust3;
            CapacityAdjust4 = _capacityAdjust4;
            CapacityAdjust5 = _capacityAdjust5;
            CapacityAdjust6 = _capacityAdjust6;
            CapacityAdjust7 = _capacityAdjust7;
            Track1Description = _track1Description;
            Track2Description = _track2Description;
            LocationName = _locationName;
            JobsPerDay = _jobsPerDay;
            UpdateBCOE = _updateBCOE;
            MessageJobsPerDay = _messageJobsPerDay;
            MessageWorkOnDay = _messageWorkOnDay;
            MessageOverbooked = _messageOverbooked;
            MessageTimeConflict = _messageTimeConflict;
            MessageSalesperson = _messageSalesperson;
            MessagePast = _messagePast;
            MessageLineStatus = _messageLineStatus;
            Demo = _demo;
            DemoCount = _demoCount;
            DemoDate = _demoDate;
            AllowJobCosted = _allowJobCosted;
            EnglishDates = _englishDates;
            LinearMeters = _linearMeters;
            GridLine1 = _gridLine1;
            GridLine2 = _gridLine2;
            GridLine3 = _gridLine3;
            GridLine4 = _gridLine4;
            GridLine5 = _gridLine5;
            PasswordOnEntry = _passwordOnEntry;
            NonZENLAVOClient = _nonZENLAVOClient;
            FilterStoresDefault = _filterStoresDefault;
            FilterJobStatusDefault = _filterJobStatusDefault;
            UpdateBCOEHeader = _updateBCOEHeader;
            DefaultBCOEEstDelDate = _defaultBCOEEstDelDate;
            AutoTagLineItems = _autoTagLineItems;
            UpdateBCOENone = _updateBCOENone;
            UpdateBCOEGenPO = _updateBCOEGenPO;
            UpdateBCOEOnOrder = _updateBCOEOnOrder;
            UpdateBCOECut = _updateBCOECut;
            UpdateBCOEReserved = _updateBCOEReserved;
            UpdateBCOEDelivered = _updateBCOEDelivered;
            UpdateBCOEJobCosted = _updateBCOEJobCosted;
            PhoneFormat = _phoneFormat;
            InsWOField = _insWOField;
            InsDate = _insDate;
            UserChoice1Descrip = _userChoice1Descrip;
            UserChoice2Descrip = _userChoice2Descrip;
            PrimaryTimeSlot1 = _primaryTimeSlot1;
            PrimaryTimeSlot2 = _primaryTimeSlot2;
            UserChoice1Label0 = _userChoice1Label0;
            UserChoice1Label1 = _userChoice1Label1;
            UserChoice1Label2 = _userChoice1Label2;
            UserChoice2Label0 = _userChoice2Label0;
            UserChoice2Label1 = _userChoice2Label1;
            UserChoice2Label2 = _userChoice2Label2;
            CalculateCapDdctPerJob = _calculateCapDdctPerJob;
            Unused = _unused;
            CutProvRecs = _cutProvRecs;
            SQLConvert = _sQLConvert;
            PhoneFormat2 = _phoneFormat2;
            PromptRef = _promptRef;
            PromptJobNum = _promptJobNum;
            PromptTele1 = _promptTele1;
            PromptTele2 = _promptTele2;
            RateProvRecs = _rateProvRecs;
            Switch1 = _switch1;
            Switch2 = _switch2;
            Switch3 = _switch3;
            Switch4 = _switch4;
            CrewNameFormat = _crewNameFormat;
            MessageDepotCheck = _messageDepotCheck;
            LoadProvRecs = _loadProvRecs;
            CombineProvRecs = _combineProvRecs;
            ReasonForEdit = _reasonForEdit;
            UpdateBCOEHeaderClear = _updateBCOEHeaderClear;
            MessageProvRecsNoCrew = _messageProvRecsNoCrew;
            EditRateProvRecs = _editRateProvRecs;
            // After a successful Delete these cached audit fields are empty or null. Resetting
            // then restores those cleared values, not the ones the deleted row held.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Performs a DELETE.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Unlike Save, the response list is created before the try, so the catch always has a
            // list to record into.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // No PreSave-style hook is called before a delete. Only the validator can stop
                    // it, and skipValidation bypasses that as well.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        // The row is chosen by key alone, without the LastChangedDateTime
                        // condition that Save's UPDATE uses. It is therefore removed even if it
                        // was changed elsewhere after this object loaded it. Delete does not check
                        // ExistsInDatabase first, so the command is sent even when LocationID is
                        // 0.
                        sql.CommandText = "DELETE FROM [dbo].[XSYSSET] WHERE [LocationID]=@LocationID";
                        SqlHelper.AddWithValue(sql, "@LocationID", LocationID);
                        // The helper's SqlResponse is recorded under Delete, whether it reports
                        // success or failure.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sql);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs before the key is cleared and whether or not the delete
                        // succeeded. It therefore still sees the LocationID of the row that was
                        // targeted.
                        PostDelete(operationResponseList);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and the audit values are cleared in both copies,
                            // but every other column keeps its value. The object then counts as
                            // new, so a later Save would INSERT those values as a fresh row with a
                            // new identity.
                            LocationID = _locationID = 0;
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
                // Exceptions, including any from the validator or PostDelete, are logged and
                // recorded in the list instead of propagating. The key is left unchanged in that
                // case, because clearing it only happens on the success path.
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }

        /// <summary>
        /// ToString() override.
        /// </summary>
        public override String ToString()
        {
            // Returns only the table name, the same for every instance. DefaultFriendlyIdentity is
            // the member that reports the key.
            return TABLE;
        }

        /// <summary>
        /// Equals() override.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // Two objects are equal when the other is an XSYSSET with the same LocationID; no
            // other column is compared. All unsaved objects have key 0, so any two new instances
            // compare equal even when their contents differ. The is test also accepts instances of
            // derived types.
            return obj != null
                && obj is XSYSSET
                && ((XSYSSET)obj).LocationID == LocationID;
        }

        /// <summary>
        /// GetHashCode() override.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // Hashes the key only, consistent with Equals. Because an INSERT assigns LocationID,
            // an object's hash code changes when it is first saved.
            return LocationID.GetHashCode();
        }
        /// <summary>
        /// The column list used for every load. Its order defines the ordinals Init reads, from 0
        /// for LocationID to 87 for LastChangedDateTime, so the two must change together.
        /// WITH(NOLOCK) reads without taking shared locks, so a load can return data from another
        /// transaction that has not yet committed. The trailing space lets Refresh and both Get
        /// overloads append their WHERE clause directly.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [XSYSSET].[LocationID],[XSYSSET].[Convert],[XSYSSET].[Error],[XSYSSET].[CapacityType],[XSYSSET].[CalculateCapacity],[XSYSSET].[CapacityAdjust1],[XSYSSET].[CapacityAdjust2],[XSYSSET].[CapacityAdjust3],[XSYSSET].[CapacityAdjust4],[XSYSSET].[CapacityAdjust5],[XSYSSET].[CapacityAdjust6],[XSYSSET].[CapacityAdjust7],[XSYSSET].[Track1Description],[XSYSSET].[Track2Description],[XSYSSET].[LocationName],[XSYSSET].[JobsPerDay],[XSYSSET].[UpdateBCOE],[XSYSSET].[MessageJobsPerDay],[XSYSSET].[MessageWorkOnDay],[XSYSSET].[MessageOverbooked],[XSYSSET].[MessageTimeConflict],[XSYSSET].[MessageSalesperson],[XSYSSET].[MessagePast],[XSYSSET].[MessageLineStatus],[XSYSSET].[Demo],[XSYSSET].[DemoCount],[XSYSSET].[DemoDate],[XSYSSET].[AllowJobCosted],[XSYSSET].[EnglishDates],[XSYSSET].[LinearMeters],[XSYSSET].[GridLine1],[XSYSSET].[GridLine2],[XSYSSET].[GridLine3],[XSYSSET].[GridLine4],[XSYSSET].[GridLine5],[XSYSSET].[PasswordOnEntry],[XSYSSET].[NonZENLAVOClient],[XSYSSET].[FilterStoresDefault],[XSYSSET].[FilterJobStatusDefault],[XSYSSET].[UpdateBCOEHeader],[XSYSSET].[DefaultBCOEEstDelDate],[XSYSSET].[AutoTagLineItems],[XSYSSET].[UpdateBCOENone],[XSYSSET].[UpdateBCOEGenPO],[XSYSSET].[UpdateBCOEOnOrder],[XSYSSET].[UpdateBCOECut],[XSYSSET].[UpdateBCOEReserved],[XSYSSET].[UpdateBCOEDelivered],[XSYSSET].[UpdateBCOEJobCosted],[XSYSSET].[PhoneFormat],[XSYSSET].[InsWOField],[XSYSSET].[InsDate],[XSYSSET].[UserChoice1Descrip],[XSYSSET].[UserChoice2Descrip],[XSYSSET].[PrimaryTimeSlot1],[XSYSSET].[PrimaryTimeSlot2],[XSYSSET].[UserChoice1Label0],[XSYSSET].[UserChoice1Label1],[XSYSSET].[UserChoice1Label2],[XSYSSET].[UserChoice2Label0],[XSYSSET].[UserChoice2Label1],[XSYSSET].[UserChoice2Label2],[XSYSSET].[CalculateCapDdctPerJob],[XSYSSET].[Unused],[XSYSSET].[CutProvRecs],[XSYSSET].[SQLConvert],[XSYSSET].[PhoneFormat2],[XSYSSET].[PromptRef],[XSYSSET].[PromptJobNum],[XSYSSET].[PromptTele1],[XSYSSET].[PromptTele2],[XSYSSET].[RateProvRecs],[XSYSSET].[Switch1],[XSYSSET].[Switch2],[XSYSSET].[Switch3],[XSYSSET].[Switch4],[XSYSSET].[CrewNameFormat],[XSYSSET].[MessageDepotCheck],[XSYSSET].[LoadProvRecs],[XSYSSET].[CombineProvRecs],[XSYSSET].[ReasonForEdit],[XSYSSET].[UpdateBCOEHeaderClear],[XSYSSET].[MessageProvRecsNoCrew],[XSYSSET].[EditRateProvRecs],[XSYSSET].[InsertedBy],[XSYSSET].[InsertedDateTime],[XSYSSET].[LastChangedBy],[XSYSSET].[LastChangedDateTime] FROM [dbo].[XSYSSET] WITH(NOLOCK) ";
    }
}
