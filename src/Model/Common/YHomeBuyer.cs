/*
 * Maps rows of the YHomeBuyer table to objects that can be loaded, edited, inserted, updated and
 * deleted through ADO.NET SqlCommand objects. Each column has a public property holding the
 * working value and a private field holding the value last read or saved. Save compares the two to
 * build an UPDATE that sets only the changed columns, or sends every column in an INSERT when
 * HomeBuyerID is 0. Loading goes through BASE_QUERY and Init, which reads columns by position and
 * fills both the property and its field, so the SELECT list and Init must stay aligned. After a
 * successful write, Save calls Refresh to reload the row, which resets that baseline and reads the
 * audit columns this class never writes. Updates also check LastChangedDateTime for concurrent
 * changes, and Save, Refresh, both Get overloads and Delete each log exceptions and absorb them
 * rather than throwing.
 */
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A column is handled in many places that must agree: a private field, a CN_ name, a size
    /// constant for strings, the default and copy constructors, BASE_QUERY, Init, Merge, both
    /// branches of Save and ResetFromCached. Adding or removing a column means touching all of
    /// them. Init's position numbers are the easiest to get wrong, because they must match the
    /// order of the SELECT list.
    /// </summary>
    public class YHomeBuyer : AbstractModel
    {
        #region Fields
        
        /// <summary>
        /// One logger is shared by all instances. Every catch block in this class passes the
        /// exception to it before turning the failure into a return value, so the log is the only
        /// place the stack trace is kept.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(YHomeBuyer).FullName);

        //Last saved values
        private int _homeBuyerID;
        /// <summary>
        /// These fields are the baseline Save compares against. Only the constructors and Init
        /// write all of them; Delete writes the key and audit fields. Merge and ordinary property
        /// setters never write them. A property whose value differs from its field is treated as a
        /// pending change and goes into the next UPDATE. ResetFromCached copies the fields back
        /// over the properties.
        /// </summary>
        private int _projectOverviewID;
        private int _projectID;
        private int _planID;
        private string _designConsultant;
        private bool _bAS;
        private bool _bill;
        private string _stage;
        private bool _revision;
        private string _orderStatus;
        private string _firstName;
        private string _lastName;
        private string _street1;
        private string _street2;
        private string _city;
        private string _state;
        private string _zip;
        private string _newStreet1;
        private string _newStreet2;
        private string _newCity;
        private string _newState;
        private string _newZip;
        private string _otherPhone;
        private string _otherPhoneNote;
        private string _faxPhone;
        private string _homePhone;
        private string _officePhone;
        private string _ofcExt;
        private string _mobilePhone;
        private string _block;
        private string _tract;
        private string _phase;
        private string _lot;
        /// <summary>
        /// Date fields start as null, meaning no value. Init fills them from strings through
        /// Date.DateFromString, and Save compares them with the properties using the != operator.
        /// </summary>
        private Date _selectorFinalizedDate;
        private Date _escrowCloseDate;
        private Date _builderCutOffDate;
        private Date _estimatedDeliveryDate;
        private string _mPOPreNum;
        private bool _inLoan;
        private string _loanType;
        private string _lenderName;
        private bool _paidInFull;
        private bool _surveyMailed;
        private string _squareFootage;
        private bool _completed;
        private bool _invCreated;
        private bool _transferred;
        private Date _zenlaVoInvDate;
        /// <summary>
        /// The six sales and participation doubles are compared exactly in Save. Any bit-level
        /// difference from the loaded value counts as a change, even one that comes only from
        /// rounding in arithmetic.
        /// </summary>
        private double _floorUpgSales;
        private double _floorStdSales;
        private double _floorPrtcptn;
        private double _optUpgSales;
        private double _optStdSales;
        private double _optPrtcptn;
        private string _originalInv;
        private string _overageInv;
        private string _email;
        private bool _dOE;
        private bool _cashDue;
        private string _projectOverviewName;
        private string _customerName;
        private bool _cancelled;
        private string _homeNote;
        private string _mobileNote;
        private string _faxNote;
        private string _elevation;
        private string _offsiteDCName;
        private int _offsiteHBID;
        private Date _offsiteImportDate;
        private bool _offsiteRevision;
        private string _zenlaVoInvNum;
        private bool _catSpecific;
        private string _priority;
        private bool _zenlaVoInvoices;
        private Date _dateEntered;
        private string _floorPlanFile;
        /// <summary>
        /// This is the only column Save sends as a fixed-length Char parameter of length 1, not a
        /// VarChar sized by a constant.
        /// </summary>
        private string _unsedString;
        private string _map;
        private string _zone;
        private string _constructionStage;
        private Date _courierDate;
        private bool _outOfTown;
        private bool _readyForOE;
        /// <summary>
        /// The four audit fields are filled only from the database, by Init, and cleared by Delete.
        /// Neither the UPDATE nor the INSERT in Save writes these columns.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// The two audit timestamps use nullable DateTime rather than the Date type used by the
        /// other date columns. Save's concurrency check relies on HasValue to choose between IS
        /// NULL and an equality test.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
        //Table name
        public static readonly string TABLE = "YHomeBuyer";

        //Column Names		
        public static readonly string CN_HomeBuyerID = "HomeBuyerID";
        /// <summary>
        /// These names match the SQL in this class, but BASE_QUERY, the INSERT and the UPDATE spell
        /// column names inline. Changing one of these strings therefore leaves the queries built
        /// here unchanged.
        /// </summary>
        public static readonly string CN_ProjectOverviewID = "ProjectOverviewID";
        public static readonly string CN_ProjectID = "ProjectID";
        public static readonly string CN_PlanID = "PlanID";
        public static readonly string CN_DesignConsultant = "DesignConsultant";
        public static readonly string CN_BAS = "BAS";
        public static readonly string CN_Bill = "Bill";
        public static readonly string CN_Stage = "Stage";
        public static readonly string CN_Revision = "Revision";
        public static readonly string CN_OrderStatus = "OrderStatus";
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        public static readonly string CN_Street1 = "Street1";
        public static readonly string CN_Street2 = "Street2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_NewStreet1 = "NewStreet1";
        public static readonly string CN_NewStreet2 = "NewStreet2";
        public static readonly string CN_NewCity = "NewCity";
        public static readonly string CN_NewState = "NewState";
        public static readonly string CN_NewZip = "NewZip";
        public static readonly string CN_OtherPhone = "OtherPhone";
        public static readonly string CN_OtherPhoneNote = "OtherPhoneNote";
        public static readonly string CN_FaxPhone = "FaxPhone";
        public static readonly string CN_HomePhone = "HomePhone";
        public static readonly string CN_OfficePhone = "OfficePhone";
        public static readonly string CN_OfcExt = "OfcExt";
        public static readonly string CN_MobilePhone = "MobilePhone";
        public static readonly string CN_Block = "Block";
        public static readonly string CN_Tract = "Tract";
        public static readonly string CN_Phase = "Phase";
        public static readonly string CN_Lot = "Lot";
        public static readonly string CN_SelectorFinalizedDate = "SelectorFinalizedDate";
        public static readonly string CN_EscrowCloseDate = "EscrowCloseDate";
        public static readonly string CN_BuilderCutOffDate = "BuilderCutOffDate";
        public static readonly string CN_EstimatedDeliveryDate = "EstimatedDeliveryDate";
        public static readonly string CN_MPOPreNum = "MPOPreNum";
        public static readonly string CN_InLoan = "InLoan";
        public static readonly string CN_LoanType = "LoanType";
        public static readonly string CN_LenderName = "LenderName";
        public static readonly string CN_PaidInFull = "PaidInFull";
        public static readonly string CN_SurveyMailed = "SurveyMailed";
        public static readonly string CN_SquareFootage = "SquareFootage";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_InvCreated = "InvCreated";
        public static readonly string CN_Transferred = "Transferred";
        public static readonly string CN_ZENLAVOInvDate = "ZENLAVOInvDate";
        public static readonly string CN_FloorUpgSales = "FloorUpgSales";
        public static readonly string CN_FloorStdSales = "FloorStdSales";
        public static readonly string CN_FloorPrtcptn = "FloorPrtcptn";
        public static readonly string CN_OptUpgSales = "OptUpgSales";
        public static readonly string CN_OptStdSales = "OptStdSales";
        public static readonly string CN_OptPrtcptn = "OptPrtcptn";
        public static readonly string CN_OriginalInv = "OriginalInv";
        public static readonly string CN_OverageInv = "OverageInv";
        public static readonly string CN_Email = "Email";
        public static readonly string CN_DOE = "DOE";
        public static readonly string CN_CashDue = "CashDue";
        public static readonly string CN_ProjectOverviewName = "ProjectOverviewName";
        public static readonly string CN_CustomerName = "CustomerName";
        public static readonly string CN_Cancelled = "Cancelled";
        public static readonly string CN_HomeNote = "HomeNote";
        public static readonly string CN_MobileNote = "MobileNote";
        public static readonly string CN_FaxNote = "FaxNote";
        public static readonly string CN_Elevation = "Elevation";
        public static readonly string CN_OffsiteDCName = "OffsiteDCName";
        public static readonly string CN_OffsiteHBID = "OffsiteHBID";
        public static readonly string CN_OffsiteImportDate = "OffsiteImportDate";
        public static readonly string CN_OffsiteRevision = "OffsiteRevision";
        public static readonly string CN_ZENLAVOInvNum = "ZENLAVOInvNum";
        public static readonly string CN_CatSpecific = "CatSpecific";
        public static readonly string CN_Priority = "Priority";
        public static readonly string CN_ZENLAVOInvoices = "ZENLAVOInvoices";
        public static readonly string CN_DateEntered = "DateEntered";
        public static readonly string CN_FloorPlanFile = "FloorPlanFile";
        public static readonly string CN_UnsedString = "UnsedString";
        public static readonly string CN_Map = "Map";
        public static readonly string CN_Zone = "Zone";
        public static readonly string CN_ConstructionStage = "ConstructionStage";
        public static readonly string CN_CourierDate = "CourierDate";
        public static readonly string CN_OutOfTown = "OutOfTown";
        public static readonly string CN_ReadyForOE = "ReadyForOE";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        //Column Sizes
        public static readonly int DESIGNCONSULTANT_SIZE = 50;
        /// <summary>
        /// Each string column's constant is passed as the size argument, together with
        /// SqlDbType.VarChar, when Save adds that column's parameter, in both the UPDATE and the
        /// INSERT.
        /// </summary>
        public static readonly int STAGE_SIZE = 50;
        public static readonly int ORDERSTATUS_SIZE = 25;
        public static readonly int FIRSTNAME_SIZE = 50;
        public static readonly int LASTNAME_SIZE = 50;
        public static readonly int STREET1_SIZE = 50;
        public static readonly int STREET2_SIZE = 50;
        public static readonly int CITY_SIZE = 50;
        /// <summary>
        /// State columns are sized at 5 characters, smaller than the 50 used by the street and city
        /// columns beside them.
        /// </summary>
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int NEWSTREET1_SIZE = 50;
        public static readonly int NEWSTREET2_SIZE = 50;
        public static readonly int NEWCITY_SIZE = 50;
        public static readonly int NEWSTATE_SIZE = 5;
        public static readonly int NEWZIP_SIZE = 10;
        public static readonly int OTHERPHONE_SIZE = 50;
        public static readonly int OTHERPHONENOTE_SIZE = 25;
        public static readonly int FAXPHONE_SIZE = 50;
        public static readonly int HOMEPHONE_SIZE = 50;
        public static readonly int OFFICEPHONE_SIZE = 50;
        public static readonly int OFCEXT_SIZE = 10;
        public static readonly int MOBILEPHONE_SIZE = 50;
        public static readonly int BLOCK_SIZE = 25;
        public static readonly int TRACT_SIZE = 25;
        public static readonly int PHASE_SIZE = 25;
        public static readonly int LOT_SIZE = 25;
        public static readonly int SELECTORFINALIZEDDATE_SIZE = 9;
        public static readonly int ESCROWCLOSEDATE_SIZE = 9;
        public static readonly int BUILDERCUTOFFDATE_SIZE = 9;
        public static readonly int ESTIMATEDDELIVERYDATE_SIZE = 9;
        public static readonly int MPOPRENUM_SIZE = 50;
        public static readonly int LOANTYPE_SIZE = 50;
        public static readonly int LENDERNAME_SIZE = 50;
        public static readonly int SQUAREFOOTAGE_SIZE = 10;
        public static readonly int RFMSINVDATE_SIZE = 9;
        public static readonly int ORIGINALINV_SIZE = 8;
        public static readonly int OVERAGEINV_SIZE = 8;
        /// <summary>
        /// Email and the two audit name columns are the only 100-character columns. FloorPlanFile,
        /// at 500, is the largest size declared here.
        /// </summary>
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int PROJECTOVERVIEWNAME_SIZE = 50;
        public static readonly int CUSTOMERNAME_SIZE = 80;
        public static readonly int HOMENOTE_SIZE = 20;
        public static readonly int MOBILENOTE_SIZE = 20;
        public static readonly int FAXNOTE_SIZE = 20;
        public static readonly int ELEVATION_SIZE = 10;
        public static readonly int OFFSITEDCNAME_SIZE = 50;
        public static readonly int OFFSITEIMPORTDATE_SIZE = 9;
        public static readonly int RFMSINVNUM_SIZE = 8;
        public static readonly int PRIORITY_SIZE = 30;
        public static readonly int DATEENTERED_SIZE = 9;
        public static readonly int FLOORPLANFILE_SIZE = 500;
        public static readonly int MAP_SIZE = 20;
        public static readonly int ZONE_SIZE = 10;
        public static readonly int CONSTRUCTIONSTAGE_SIZE = 30;
        public static readonly int COURIERDATE_SIZE = 9;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Base query with all fields.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [YHomeBuyer].[HomeBuyerID],[YHomeBuyer].[ProjectOverviewID],[YHomeBuyer].[ProjectID],[YHomeBuyer].[PlanID],[YHomeBuyer].[DesignConsultant],[YHomeBuyer].[BAS],[YHomeBuyer].[Bill],[YHomeBuyer].[Stage],[YHomeBuyer].[Revision],[YHomeBuyer].[OrderStatus],[YHomeBuyer].[FirstName],[YHomeBuyer].[LastName],[YHomeBuyer].[Street1],[YHomeBuyer].[Street2],[YHomeBuyer].[City],[YHomeBuyer].[State],[YHomeBuyer].[Zip],[YHomeBuyer].[NewStreet1],[YHomeBuyer].[NewStreet2],[YHomeBuyer].[NewCity],[YHomeBuyer].[NewState],[YHomeBuyer].[NewZip],[YHomeBuyer].[OtherPhone],[YHomeBuyer].[OtherPhoneNote],[YHomeBuyer].[FaxPhone],[YHomeBuyer].[HomePhone],[YHomeBuyer].[OfficePhone],[YHomeBuyer].[OfcExt],[YHomeBuyer].[MobilePhone],[YHomeBuyer].[Block],[YHomeBuyer].[Tract],[YHomeBuyer].[Phase],[YHomeBuyer].[Lot],[YHomeBuyer].[SelectorFinalizedDate],[YHomeBuyer].[EscrowCloseDate],[YHomeBuyer].[BuilderCutOffDate],[YHomeBuyer].[EstimatedDeliveryDate],[YHomeBuyer].[MPOPreNum],[YHomeBuyer].[InLoan],[YHomeBuyer].[LoanType],[YHomeBuyer].[LenderName],[YHomeBuyer].[PaidInFull],[YHomeBuyer].[SurveyMailed],[YHomeBuyer].[SquareFootage],[YHomeBuyer].[Completed],[YHomeBuyer].[InvCreated],[YHomeBuyer].[Transferred],[YHomeBuyer].[ZENLAVOInvDate],[YHomeBuyer].[FloorUpgSales],[YHomeBuyer].[FloorStdSales],[YHomeBuyer].[FloorPrtcptn],[YHomeBuyer].[OptUpgSales],[YHomeBuyer].[OptStdSales],[YHomeBuyer].[OptPrtcptn],[YHomeBuyer].[OriginalInv],[YHomeBuyer].[OverageInv],[YHomeBuyer].[Email],[YHomeBuyer].[DOE],[YHomeBuyer].[CashDue],[YHomeBuyer].[ProjectOverviewName],[YHomeBuyer].[CustomerName],[YHomeBuyer].[Cancelled],[YHomeBuyer].[HomeNote],[YHomeBuyer].[MobileNote],[YHomeBuyer].[FaxNote],[YHomeBuyer].[Elevation],[YHomeBuyer].[OffsiteDCName],[YHomeBuyer].[OffsiteHBID],[YHomeBuyer].[OffsiteImportDate],[YHomeBuyer].[OffsiteRevision],[YHomeBuyer].[ZENLAVOInvNum],[YHomeBuyer].[CatSpecific],[YHomeBuyer].[Priority],[YHomeBuyer].[ZENLAVOInvoices],[YHomeBuyer].[DateEntered],[YHomeBuyer].[FloorPlanFile],[YHomeBuyer].[UnsedString],[YHomeBuyer].[Map],[YHomeBuyer].[Zone],[YHomeBuyer].[ConstructionStage],[YHomeBuyer].[CourierDate],[YHomeBuyer].[OutOfTown],[YHomeBuyer].[ReadyForOE],[YHomeBuyer].[InsertedBy],[YHomeBuyer].[InsertedDateTime],[YHomeBuyer].[LastChangedBy],[YHomeBuyer].[LastChangedDateTime] FROM [dbo].[YHomeBuyer] WITH(NOLOCK) ";
        #endregion

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public YHomeBuyer() 
            : base()
        {
            // Each property and its last-saved field get the same value, so a new object has no
            // pending changes. HomeBuyerID 0 makes ExistsInDatabase false, so the first Save takes
            // the INSERT path.
            HomeBuyerID = _homeBuyerID = 0;
            ProjectOverviewID = _projectOverviewID = 0;
            ProjectID = _projectID = 0;
            PlanID = _planID = 0;
            // Strings start as the empty string rather than null. Save compares strings by value,
            // so later setting one of these to null counts as a change from the baseline.
            DesignConsultant = _designConsultant = "";
            BAS = _bAS = false;
            Bill = _bill = false;
            Stage = _stage = "";
            Revision = _revision = false;
            OrderStatus = _orderStatus = "";
            FirstName = _firstName = "";
            LastName = _lastName = "";
            Street1 = _street1 = "";
            Street2 = _street2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            NewStreet1 = _newStreet1 = "";
            NewStreet2 = _newStreet2 = "";
            NewCity = _newCity = "";
            NewState = _newState = "";
            NewZip = _newZip = "";
            OtherPhone = _otherPhone = "";
            OtherPhoneNote = _otherPhoneNote = "";
            FaxPhone = _faxPhone = "";
            HomePhone = _homePhone = "";
            OfficePhone = _officePhone = "";
            OfcExt = _ofcExt = "";
            MobilePhone = _mobilePhone = "";
            Block = _block = "";
            Tract = _tract = "";
            Phase = _phase = "";
            Lot = _lot = "";
            // Date columns start as null. The insert path passes the null Date straight to
            // SqlHelper.AddWithValue, like any other Date value.
            SelectorFinalizedDate = _selectorFinalizedDate = null;
            EscrowCloseDate = _escrowCloseDate = null;
            BuilderCutOffDate = _builderCutOffDate = null;
            EstimatedDeliveryDate = _estimatedDeliveryDate = null;
            MPOPreNum = _mPOPreNum = "";
            InLoan = _inLoan = false;
            LoanType = _loanType = "";
            LenderName = _lenderName = "";
            PaidInFull = _paidInFull = false;
            SurveyMailed = _surveyMailed = false;
            SquareFootage = _squareFootage = "";
            Completed = _completed = false;
            InvCreated = _invCreated = false;
            Transferred = _transferred = false;
            ZENLAVOInvDate = _zenlaVoInvDate = null;
            // The six double columns start at 0.0, and the integer foreign-key columns above start
            // at 0.
            FloorUpgSales = _floorUpgSales = 0.0;
            FloorStdSales = _floorStdSales = 0.0;
            FloorPrtcptn = _floorPrtcptn = 0.0;
            OptUpgSales = _optUpgSales = 0.0;
            OptStdSales = _optStdSales = 0.0;
            OptPrtcptn = _optPrtcptn = 0.0;
            OriginalInv = _originalInv = "";
            OverageInv = _overageInv = "";
            Email = _email = "";
            DOE = _dOE = false;
            CashDue = _cashDue = false;
            ProjectOverviewName = _projectOverviewName = "";
            CustomerName = _customerName = "";
            Cancelled = _cancelled = false;
            HomeNote = _homeNote = "";
            MobileNote = _mobileNote = "";
            FaxNote = _faxNote = "";
            Elevation = _elevation = "";
            OffsiteDCName = _offsiteDCName = "";
            OffsiteHBID = _offsiteHBID = 0;
            OffsiteImportDate = _offsiteImportDate = null;
            OffsiteRevision = _offsiteRevision = false;
            ZENLAVOInvNum = _zenlaVoInvNum = "";
            CatSpecific = _catSpecific = false;
            Priority = _priority = "";
            ZENLAVOInvoices = _zenlaVoInvoices = false;
            DateEntered = _dateEntered = null;
            FloorPlanFile = _floorPlanFile = "";
            UnsedString = _unsedString = "";
            Map = _map = "";
            Zone = _zone = "";
            ConstructionStage = _constructionStage = "";
            CourierDate = _courierDate = null;
            OutOfTown = _outOfTown = false;
            ReadyForOE = _readyForOE = false;
            InsertedBy = _insertedBy = "";
            // Audit values start empty and null. They only get real values when a row is read, for
            // example by the Refresh that follows a successful insert.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The hook runs after every property and field has its default. The default
            // constructor is the only caller that passes true. The copy and reader constructors
            // chain here first, so for them the hook runs once with true and then again with
            // false.
            AddOnInit(true);
        }
        
        /// <summary>
        /// Copy constructor.  Assumes that values for all fields are valid and sets their values directly from the parameter's.
        ///
        /// This constructor first calls the default constructor.
        /// </summary>
        public YHomeBuyer(YHomeBuyer yhomebuyer, bool clearPrimaryKey = true)
            :this()
        {
            // A null source leaves the defaults from the chained constructor in place.
            // AddOnInit(false) is then skipped, so only the call with true has run.
            if (yhomebuyer != null)
            {
                // With the default clearPrimaryKey of true, HomeBuyerID stays 0 and the copy's
                // Save inserts a new row. Passing false keeps the source's key, so Save updates
                // the same row.
                if (!clearPrimaryKey)
                {
                    HomeBuyerID = _homeBuyerID = yhomebuyer.HomeBuyerID;
                }
                // The source's current property values, not its last-saved fields, become both the
                // copy's properties and its baseline. If the source had ProjectID changed from 5
                // to 7 without saving, the copy holds 7 in both places, and an UPDATE from the
                // copy would not send ProjectID.
                ProjectOverviewID = _projectOverviewID = yhomebuyer.ProjectOverviewID;
                ProjectID = _projectID = yhomebuyer.ProjectID;
                PlanID = _planID = yhomebuyer.PlanID;
                DesignConsultant = _designConsultant = yhomebuyer.DesignConsultant;
                BAS = _bAS = yhomebuyer.BAS;
                Bill = _bill = yhomebuyer.Bill;
                Stage = _stage = yhomebuyer.Stage;
                Revision = _revision = yhomebuyer.Revision;
                OrderStatus = _orderStatus = yhomebuyer.OrderStatus;
                FirstName = _firstName = yhomebuyer.FirstName;
                LastName = _lastName = yhomebuyer.LastName;
                Street1 = _street1 = yhomebuyer.Street1;
                Street2 = _street2 = yhomebuyer.Street2;
                City = _city = yhomebuyer.City;
                State = _state = yhomebuyer.State;
                Zip = _zip = yhomebuyer.Zip;
                NewStreet1 = _newStreet1 = yhomebuyer.NewStreet1;
                NewStreet2 = _newStreet2 = yhomebuyer.NewStreet2;
                NewCity = _newCity = yhomebuyer.NewCity;
                NewState = _newState = yhomebuyer.NewState;
                NewZip = _newZip = yhomebuyer.NewZip;
                OtherPhone = _otherPhone = yhomebuyer.OtherPhone;
                OtherPhoneNote = _otherPhoneNote = yhomebuyer.OtherPhoneNote;
                FaxPhone = _faxPhone = yhomebuyer.FaxPhone;
                HomePhone = _homePhone = yhomebuyer.HomePhone;
                OfficePhone = _officePhone = yhomebuyer.OfficePhone;
                OfcExt = _ofcExt = yhomebuyer.OfcExt;
                MobilePhone = _mobilePhone = yhomebuyer.MobilePhone;
                Block = _block = yhomebuyer.Block;
                Tract = _tract = yhomebuyer.Tract;
                Phase = _phase = yhomebuyer.Phase;
                Lot = _lot = yhomebuyer.Lot;
                SelectorFinalizedDate = _selectorFinalizedDate = yhomebuyer.SelectorFinalizedDate;
                EscrowCloseDate = _escrowCloseDate = yhomebuyer.EscrowCloseDate;
                BuilderCutOffDate = _builderCutOffDate = yhomebuyer.BuilderCutOffDate;
                EstimatedDeliveryDate = _estimatedDeliveryDate = yhomebuyer.EstimatedDeliveryDate;
                MPOPreNum = _mPOPreNum = yhomebuyer.MPOPreNum;
                InLoan = _inLoan = yhomebuyer.InLoan;
                LoanType = _loanType = yhomebuyer.LoanType;
                LenderName = _lenderName = yhomebuyer.LenderName;
                PaidInFull = _paidInFull = yhomebuyer.PaidInFull;
                SurveyMailed = _surveyMailed = yhomebuyer.SurveyMailed;
                SquareFootage = _squareFootage = yhomebuyer.SquareFootage;
                Completed = _completed = yhomebuyer.Completed;
                InvCreated = _invCreated = yhomebuyer.InvCreated;
                Transferred = _transferred = yhomebuyer.Transferred;
                ZENLAVOInvDate = _zenlaVoInvDate = yhomebuyer.ZENLAVOInvDate;
                FloorUpgSales = _floorUpgSales = yhomebuyer.FloorUpgSales;
                FloorStdSales = _floorStdSales = yhomebuyer.FloorStdSales;
                FloorPrtcptn = _floorPrtcptn = yhomebuyer.FloorPrtcptn;
                OptUpgSales = _optUpgSales = yhomebuyer.OptUpgSales;
                OptStdSales = _optStdSales = yhomebuyer.OptStdSales;
                OptPrtcptn = _optPrtcptn = yhomebuyer.OptPrtcptn;
                OriginalInv = _originalInv = yhomebuyer.OriginalInv;
                OverageInv = _overageInv = yhomebuyer.OverageInv;
                Email = _email = yhomebuyer.Email;
                DOE = _dOE = yhomebuyer.DOE;
                CashDue = _cashDue = yhomebuyer.CashDue;
                ProjectOverviewName = _projectOverviewName = yhomebuyer.ProjectOverviewName;
                CustomerName = _customerName = yhomebuyer.CustomerName;
                Cancelled = _cancelled = yhomebuyer.Cancelled;
                HomeNote = _homeNote = yhomebuyer.HomeNote;
                MobileNote = _mobileNote = yhomebuyer.MobileNote;
                FaxNote = _faxNote = yhomebuyer.FaxNote;
                Elevation = _elevation = yhomebuyer.Elevation;
                OffsiteDCName = _offsiteDCName = yhomebuyer.OffsiteDCName;
                OffsiteHBID = _offsiteHBID = yhomebuyer.OffsiteHBID;
                OffsiteImportDate = _offsiteImportDate = yhomebuyer.OffsiteImportDate;
                OffsiteRevision = _offsiteRevision = yhomebuyer.OffsiteRevision;
                ZENLAVOInvNum = _zenlaVoInvNum = yhomebuyer.ZENLAVOInvNum;
                CatSpecific = _catSpecific = yhomebuyer.CatSpecific;
                Priority = _priority = yhomebuyer.Priority;
                ZENLAVOInvoices = _zenlaVoInvoices = yhomebuyer.ZENLAVOInvoices;
                DateEntered = _dateEntered = yhomebuyer.DateEntered;
                FloorPlanFile = _floorPlanFile = yhomebuyer.FloorPlanFile;
                UnsedString = _unsedString = yhomebuyer.UnsedString;
                Map = _map = yhomebuyer.Map;
                Zone = _zone = yhomebuyer.Zone;
                ConstructionStage = _constructionStage = yhomebuyer.ConstructionStage;
                CourierDate = _courierDate = yhomebuyer.CourierDate;
                OutOfTown = _outOfTown = yhomebuyer.OutOfTown;
                ReadyForOE = _readyForOE = yhomebuyer.ReadyForOE;
                // Audit values are copied as well. With clearPrimaryKey true, the insert ignores
                // them and the Refresh after it replaces them. With false, the copied
                // LastChangedDateTime is the value the update's concurrency check uses.
                InsertedBy = _insertedBy = yhomebuyer.InsertedBy;
                InsertedDateTime = _insertedDateTime = yhomebuyer.InsertedDateTime;
                LastChangedBy = _lastChangedBy = yhomebuyer.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = yhomebuyer.LastChangedDateTime;
                // Runs only for a non-null source, after all values are in place, and passes
                // false, unlike the default constructor's call.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor for internal use that initializes a data model from a SqlDataReader query.
        /// </summary>
        internal YHomeBuyer(SqlDataReader rs) 
            :this()
        {
            // Init overwrites every default from the chained constructor with the current row. The
            // caller must already have called Read on the reader and got true, as both Get
            // overloads do.
            Init(rs);
            // The hook runs again with false once the row is loaded, after the call with true made
            // by the chained default constructor.
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes the data model from a SqlDataReader query.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
			// Ordinals 0 to 86 follow the SELECT list in BASE_QUERY exactly, and the same reader
			// layout is used by Refresh and both Get overloads. A column added to the query must
			// also be added here at the same position, with every later ordinal shifted.
			HomeBuyerID = _homeBuyerID = rs.GetInt32(0);
			ProjectOverviewID = _projectOverviewID = rs.GetInt32(1);
			ProjectID = _projectID = rs.GetInt32(2);
			PlanID = _planID = rs.GetInt32(3);
			// String columns go through Utilities.EvalStringIgnoreTab. SqlDataReader.GetString
			// throws SqlNullValueException on a NULL column, so these columns must be non-NULL.
			// Otherwise the exception reaches the caller's catch, and Refresh returns false or Get
			// returns null.
			DesignConsultant = _designConsultant = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// Flag columns are read with GetByte, which does no conversion, so the column must
			// hold a single byte. A bit or int column would throw InvalidCastException. The byte
			// is then turned into a bool by Utilities.ConvertType, with false as the second
			// argument.
			BAS = _bAS = Utilities.ConvertType<bool>(rs.GetByte(5),false);
			Bill = _bill = Utilities.ConvertType<bool>(rs.GetByte(6),false);
			Stage = _stage = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Revision = _revision = Utilities.ConvertType<bool>(rs.GetByte(8),false);
			OrderStatus = _orderStatus = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Street1 = _street1 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Street2 = _street2 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			NewStreet1 = _newStreet1 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			NewStreet2 = _newStreet2 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			NewCity = _newCity = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			NewState = _newState = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			NewZip = _newZip = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			OtherPhone = _otherPhone = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			OtherPhoneNote = _otherPhoneNote = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			FaxPhone = _faxPhone = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			HomePhone = _homePhone = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			OfficePhone = _officePhone = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			OfcExt = _ofcExt = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			MobilePhone = _mobilePhone = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			Block = _block = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			Tract = _tract = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			Phase = _phase = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			Lot = _lot = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			// Date columns are read as strings and parsed by Date.DateFromString, so the column
			// must be a non-NULL character type that GetString accepts.
			SelectorFinalizedDate = _selectorFinalizedDate = Date.DateFromString(rs.GetString(33));
			EscrowCloseDate = _escrowCloseDate = Date.DateFromString(rs.GetString(34));
			BuilderCutOffDate = _builderCutOffDate = Date.DateFromString(rs.GetString(35));
			EstimatedDeliveryDate = _estimatedDeliveryDate = Date.DateFromString(rs.GetString(36));
			MPOPreNum = _mPOPreNum = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			InLoan = _inLoan = Utilities.ConvertType<bool>(rs.GetByte(38),false);
			LoanType = _loanType = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			LenderName = _lenderName = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			PaidInFull = _paidInFull = Utilities.ConvertType<bool>(rs.GetByte(41),false);
			SurveyMailed = _surveyMailed = Utilities.ConvertType<bool>(rs.GetByte(42),false);
			SquareFootage = _squareFootage = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			Completed = _completed = Utilities.ConvertType<bool>(rs.GetByte(44),false);
			InvCreated = _invCreated = Utilities.ConvertType<bool>(rs.GetByte(45),false);
			Transferred = _transferred = Utilities.ConvertType<bool>(rs.GetByte(46),false);
			ZENLAVOInvDate = _zenlaVoInvDate = Date.DateFromString(rs.GetString(47));
			// GetDouble requires the column to be a SQL float, since the reader does no numeric
			// conversion. The double is stored unchanged in both the property and the baseline.
			FloorUpgSales = _floorUpgSales = rs.GetDouble(48);
			FloorStdSales = _floorStdSales = rs.GetDouble(49);
			FloorPrtcptn = _floorPrtcptn = rs.GetDouble(50);
			OptUpgSales = _optUpgSales = rs.GetDouble(51);
			OptStdSales = _optStdSales = rs.GetDouble(52);
			OptPrtcptn = _optPrtcptn = rs.GetDouble(53);
			OriginalInv = _originalInv = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			OverageInv = _overageInv = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			Email = _email = Utilities.EvalStringIgnoreTab(rs.GetString(56));
			DOE = _dOE = Utilities.ConvertType<bool>(rs.GetByte(57),false);
			CashDue = _cashDue = Utilities.ConvertType<bool>(rs.GetByte(58),false);
			ProjectOverviewName = _projectOverviewName = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			CustomerName = _customerName = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			Cancelled = _cancelled = Utilities.ConvertType<bool>(rs.GetByte(61),false);
			HomeNote = _homeNote = Utilities.EvalStringIgnoreTab(rs.GetString(62));
			MobileNote = _mobileNote = Utilities.EvalStringIgnoreTab(rs.GetString(63));
			FaxNote = _faxNote = Utilities.EvalStringIgnoreTab(rs.GetString(64));
			Elevation = _elevation = Utilities.EvalStringIgnoreTab(rs.GetString(65));
			OffsiteDCName = _offsiteDCName = Utilities.EvalStringIgnoreTab(rs.GetString(66));
			// OffsiteHBID is read as a plain 32-bit integer, like the key and foreign-key ids at
			// the start of the row.
			OffsiteHBID = _offsiteHBID = rs.GetInt32(67);
			OffsiteImportDate = _offsiteImportDate = Date.DateFromString(rs.GetString(68));
			OffsiteRevision = _offsiteRevision = Utilities.ConvertType<bool>(rs.GetByte(69),false);
			ZENLAVOInvNum = _zenlaVoInvNum = Utilities.EvalStringIgnoreTab(rs.GetString(70));
			CatSpecific = _catSpecific = Utilities.ConvertType<bool>(rs.GetByte(71),false);
			Priority = _priority = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			ZENLAVOInvoices = _zenlaVoInvoices = Utilities.ConvertType<bool>(rs.GetByte(73),false);
			DateEntered = _dateEntered = Date.DateFromString(rs.GetString(74));
			FloorPlanFile = _floorPlanFile = Utilities.EvalStringIgnoreTab(rs.GetString(75));
			UnsedString = _unsedString = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			Map = _map = Utilities.EvalStringIgnoreTab(rs.GetString(77));
			Zone = _zone = Utilities.EvalStringIgnoreTab(rs.GetString(78));
			ConstructionStage = _constructionStage = Utilities.EvalStringIgnoreTab(rs.GetString(79));
			CourierDate = _courierDate = Date.DateFromString(rs.GetString(80));
			OutOfTown = _outOfTown = Utilities.ConvertType<bool>(rs.GetByte(81),false);
			ReadyForOE = _readyForOE = Utilities.ConvertType<bool>(rs.GetByte(82),false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(83));
			// The two audit timestamps are the only columns read through
			// SqlHelper.GetNullableDate, which receives the reader and the ordinal rather than an
			// already-read value. Its result fills a nullable DateTime.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 84);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(85));
			// LastChangedDateTime is set in both the property and the baseline here. After a
			// Refresh, the next Save's concurrency check uses the timestamp just read from the
			// row.
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 86);
        }

		/// <summary>
		/// Merges an existing instance with a new instance.  Properties from the new instance
		/// are copied to the existing instance.
		/// </summary>
		public void Merge(YHomeBuyer yhomebuyer)
		{
			// A null argument copies nothing, but AddOnInit(false) below still runs.
			if (yhomebuyer != null)
			{
				// Only properties are assigned, never the last-saved fields, so every merged value
				// that differs from this object's baseline is sent by the next Save. If this
				// object was loaded with City "A" and the argument holds "B", the next UPDATE
				// includes [City]=@City. HomeBuyerID is not copied, so the target row stays this
				// object's own.
				ProjectOverviewID = yhomebuyer.ProjectOverviewID;
				ProjectID = yhomebuyer.ProjectID;
				PlanID = yhomebuyer.PlanID;
				DesignConsultant = yhomebuyer.DesignConsultant;
				BAS = yhomebuyer.BAS;
				Bill = yhomebuyer.Bill;
				Stage = yhomebuyer.Stage;
				Revision = yhomebuyer.Revision;
				OrderStatus = yhomebuyer.OrderStatus;
				FirstName = yhomebuyer.FirstName;
				LastName = yhomebuyer.LastName;
				Street1 = yhomebuyer.Street1;
				Street2 = yhomebuyer.Street2;
				City = yhomebuyer.City;
				State = yhomebuyer.State;
				Zip = yhomebuyer.Zip;
				NewStreet1 = yhomebuyer.NewStreet1;
				NewStreet2 = yhomebuyer.NewStreet2;
				NewCity = yhomebuyer.NewCity;
				NewState = yhomebuyer.NewState;
				NewZip = yhomebuyer.NewZip;
				OtherPhone = yhomebuyer.OtherPhone;
				OtherPhoneNote = yhomebuyer.OtherPhoneNote;
				FaxPhone = yhomebuyer.FaxPhone;
				HomePhone = yhomebuyer.HomePhone;
				OfficePhone = yhomebuyer.OfficePhone;
				OfcExt = yhomebuyer.OfcExt;
				MobilePhone = yhomebuyer.MobilePhone;
				Block = yhomebuyer.Block;
				Tract = yhomebuyer.Tract;
				Phase = yhomebuyer.Phase;
				Lot = yhomebuyer.Lot;
				// Date properties receive the argument's Date values by assignment, like every
				// other column here.
				SelectorFinalizedDate = yhomebuyer.SelectorFinalizedDate;
				EscrowCloseDate = yhomebuyer.EscrowCloseDate;
				BuilderCutOffDate = yhomebuyer.BuilderCutOffDate;
				EstimatedDeliveryDate = yhomebuyer.EstimatedDeliveryDate;
				MPOPreNum = yhomebuyer.MPOPreNum;
				InLoan = yhomebuyer.InLoan;
				LoanType = yhomebuyer.LoanType;
				LenderName = yhomebuyer.LenderName;
				PaidInFull = yhomebuyer.PaidInFull;
				SurveyMailed = yhomebuyer.SurveyMailed;
				SquareFootage = yhomebuyer.SquareFootage;
				Completed = yhomebuyer.Completed;
				InvCreated = yhomebuyer.InvCreated;
				Transferred = yhomebuyer.Transferred;
				ZENLAVOInvDate = yhomebuyer.ZENLAVOInvDate;
				FloorUpgSales = yhomebuyer.FloorUpgSales;
				FloorStdSales = yhomebuyer.FloorStdSales;
				FloorPrtcptn = yhomebuyer.FloorPrtcptn;
				OptUpgSales = yhomebuyer.OptUpgSales;
				OptStdSales = yhomebuyer.OptStdSales;
				OptPrtcptn = yhomebuyer.OptPrtcptn;
				OriginalInv = yhomebuyer.OriginalInv;
				OverageInv = yhomebuyer.OverageInv;
				Email = yhomebuyer.Email;
				DOE = yhomebuyer.DOE;
				CashDue = yhomebuyer.CashDue;
				ProjectOverviewName = yhomebuyer.ProjectOverviewName;
				CustomerName = yhomebuyer.CustomerName;
				Cancelled = yhomebuyer.Cancelled;
				HomeNote = yhomebuyer.HomeNote;
				MobileNote = yhomebuyer.MobileNote;
				FaxNote = yhomebuyer.FaxNote;
				Elevation = yhomebuyer.Elevation;
				OffsiteDCName = yhomebuyer.OffsiteDCName;
				OffsiteHBID = yhomebuyer.OffsiteHBID;
				OffsiteImportDate = yhomebuyer.OffsiteImportDate;
				OffsiteRevision = yhomebuyer.OffsiteRevision;
				ZENLAVOInvNum = yhomebuyer.ZENLAVOInvNum;
				CatSpecific = yhomebuyer.CatSpecific;
				Priority = yhomebuyer.Priority;
				ZENLAVOInvoices = yhomebuyer.ZENLAVOInvoices;
				DateEntered = yhomebuyer.DateEntered;
				FloorPlanFile = yhomebuyer.FloorPlanFile;
				UnsedString = yhomebuyer.UnsedString;
				Map = yhomebuyer.Map;
				Zone = yhomebuyer.Zone;
				ConstructionStage = yhomebuyer.ConstructionStage;
				CourierDate = yhomebuyer.CourierDate;
				OutOfTown = yhomebuyer.OutOfTown;
				ReadyForOE = yhomebuyer.ReadyForOE;
				// The audit properties are copied too, since their internal setters are reachable
				// inside the class. The argument's LastChangedDateTime then replaces this object's
				// in the WHERE clause of the next UPDATE, so the concurrency check tests the
				// argument's timestamp.
				InsertedBy = yhomebuyer.InsertedBy;
				InsertedDateTime = yhomebuyer.InsertedDateTime;
				LastChangedBy = yhomebuyer.LastChangedBy;
				LastChangedDateTime = yhomebuyer.LastChangedDateTime;
			}
			// Sits outside the null check, so it runs for every call, including one with a null
			// argument.
			AddOnInit(false);
		}

        #region Properties
        /// <summary>
        /// Only code in this assembly can set the key. Within this class it is written by the
        /// constructors, Init, the insert branch of Save, Delete and ResetFromCached, and
        /// ExistsInDatabase depends on whether it is 0.
        /// </summary>
        public int HomeBuyerID { get; internal set; } //Primary Key
        /// <summary>
        /// Public setters only change the working value. A value that differs from the matching
        /// private field is what Save treats as a change, and ResetFromCached restores the field's
        /// value.
        /// </summary>
        public int ProjectOverviewID { get; set; }
        public int ProjectID { get; set; }
        public int PlanID { get; set; }
        public string DesignConsultant { get; set; }
        public bool BAS { get; set; }
        public bool Bill { get; set; }
        public string Stage { get; set; }
        public bool Revision { get; set; }
        public string OrderStatus { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string NewStreet1 { get; set; }
        public string NewStreet2 { get; set; }
        public string NewCity { get; set; }
        public string NewState { get; set; }
        public string NewZip { get; set; }
        public string OtherPhone { get; set; }
        public string OtherPhoneNote { get; set; }
        public string FaxPhone { get; set; }
        public string HomePhone { get; set; }
        public string OfficePhone { get; set; }
        public string OfcExt { get; set; }
        public string MobilePhone { get; set; }
        public string Block { get; set; }
        public string Tract { get; set; }
        public string Phase { get; set; }
        public string Lot { get; set; }
        /// <summary>
        /// Date properties are sent by Save through SqlHelper.AddWithValue without an explicit SQL
        /// type or size, unlike the string properties.
        /// </summary>
        public Date SelectorFinalizedDate { get; set; }
        public Date EscrowCloseDate { get; set; }
        public Date BuilderCutOffDate { get; set; }
        public Date EstimatedDeliveryDate { get; set; }
        public string MPOPreNum { get; set; }
        public bool InLoan { get; set; }
        public string LoanType { get; set; }
        public string LenderName { get; set; }
        public bool PaidInFull { get; set; }
        public bool SurveyMailed { get; set; }
        public string SquareFootage { get; set; }
        public bool Completed { get; set; }
        public bool InvCreated { get; set; }
        public bool Transferred { get; set; }
        public Date ZENLAVOInvDate { get; set; }
        public double FloorUpgSales { get; set; }
        public double FloorStdSales { get; set; }
        public double FloorPrtcptn { get; set; }
        public double OptUpgSales { get; set; }
        public double OptStdSales { get; set; }
        public double OptPrtcptn { get; set; }
        public string OriginalInv { get; set; }
        public string OverageInv { get; set; }
        public string Email { get; set; }
        public bool DOE { get; set; }
        public bool CashDue { get; set; }
        public string ProjectOverviewName { get; set; }
        public string CustomerName { get; set; }
        public bool Cancelled { get; set; }
        public string HomeNote { get; set; }
        public string MobileNote { get; set; }
        public string FaxNote { get; set; }
        public string Elevation { get; set; }
        public string OffsiteDCName { get; set; }
        public int OffsiteHBID { get; set; }
        public Date OffsiteImportDate { get; set; }
        public bool OffsiteRevision { get; set; }
        public string ZENLAVOInvNum { get; set; }
        public bool CatSpecific { get; set; }
        public string Priority { get; set; }
        public bool ZENLAVOInvoices { get; set; }
        public Date DateEntered { get; set; }
        public string FloorPlanFile { get; set; }
        public string UnsedString { get; set; }
        public string Map { get; set; }
        public string Zone { get; set; }
        public string ConstructionStage { get; set; }
        public Date CourierDate { get; set; }
        public bool OutOfTown { get; set; }
        public bool ReadyForOE { get; set; }
        /// <summary>
        /// The audit properties are read-only outside the assembly, and Save never writes their
        /// columns. Their values come from Init, from the copy constructor, or from Merge.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A key of 0 is the only signal that the row is new. Delete resets the key to 0, so
        /// calling Save after a successful Delete inserts a new row.
        /// </summary>
        public override bool ExistsInDatabase { get { return this.HomeBuyerID != 0; } }
        /// <summary>
        /// Always the opposite of ExistsInDatabase, so an object with key 0 is an insert.
        /// </summary>
        public override bool IsInsert { get { return !this.ExistsInDatabase; } }
        /// <summary>
        /// Returns the key as text, so an unsaved object reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity { get { string ret = null; ret = this.HomeBuyerID.ToString(); return ret; } }
        /// <summary>
        /// Reports the table name constant for every instance, whatever the data.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }
        #endregion

        #region Methods

        /// <summary>
        /// Saves the model's data to the database.  If it is an Insert operation (no Primary Key),
        /// it sets the primary key to it's new value.  Returns an OperationResponseList of Database operations.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response list stays null until one of the branches creates it. The catch block
            // below handles the case where an exception comes first.
            OperationResponseList errors = null;
            IDataValidator validator = null;
            try
            {
                // The command comes from DbLogon.SqlCommand and is disposed when the using block
                // ends, including when an exception leaves it.
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The branch is chosen only by whether HomeBuyerID is non-zero. No query
                    // checks that the row actually exists.
                    if (this.ExistsInDatabase) //  UPDATE
                    {
                        errors = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the properties as
                        // PreSave leaves them.
                        PreSave(errors, skipValidation);
                        // When skipValidation is true, no validator is created and
                        // errors.Validation is never set for this save.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            errors.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A failure here skips the UPDATE, the Refresh and PostSave. The object
                        // keeps its edited properties and its old baseline.
                        if (!errors.IsError)
                        {
                            // first decides whether a comma goes before the next assignment;
                            // changed decides whether any SQL is sent at all.
                            bool first = true;
                            bool changed = false;
                            // If only FirstName and City differ from the baseline, the finished
                            // text becomes "UPDATE [dbo].[YHomeBuyer] SET
                            // [FirstName]=@FirstName,[City]=@City WHERE [HomeBuyerID]=@HomeBuyerID
                            // AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[YHomeBuyer] SET ";
                            // Each column block compares the working value with its last-saved
                            // field. Only when they differ does it add the assignment and a
                            // parameter named after the column.
                            if (ProjectOverviewID != _projectOverviewID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectOverviewID]=@ProjectOverviewID";
                                SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);
                                changed = true;
                                first = false;
                            }
                            if (ProjectID != _projectID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectID]=@ProjectID";
                                SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                                changed = true;
                                first = false;
                            }
                            if (PlanID != _planID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PlanID]=@PlanID";
                                SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                                changed = true;
                                first = false;
                            }
                            // C# compares strings with != by value. "Smith" against "Smith" adds
                            // nothing, while "" against null, or differences in case, count as
                            // changes.
                            if (DesignConsultant != _designConsultant)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DesignConsultant]=@DesignConsultant";
                                // Strings go through EvalSqlString and a VarChar parameter of the
                                // column's size.
                                SqlHelper.AddWithValue(cmd, "@DesignConsultant", System.Data.SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DesignConsultant));
                                changed = true;
                                first = false;
                            }
                            if (BAS != _bAS)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BAS]=@BAS";
                                SqlHelper.AddWithValue(cmd, "@BAS", BAS);
                                changed = true;
                                first = false;
                            }
                            if (Bill != _bill)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Bill]=@Bill";
                                SqlHelper.AddWithValue(cmd, "@Bill", Bill);
                                changed = true;
                                first = false;
                            }
                            if (Stage != _stage)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Stage]=@Stage";
                                SqlHelper.AddWithValue(cmd, "@Stage", System.Data.SqlDbType.VarChar, STAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Stage));
                                changed = true;
                                first = false;
                            }
                            if (Revision != _revision)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Revision]=@Revision";
                                SqlHelper.AddWithValue(cmd, "@Revision", Revision);
                                changed = true;
                                first = false;
                            }
                            if (OrderStatus != _orderStatus)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OrderStatus]=@OrderStatus";
                                SqlHelper.AddWithValue(cmd, "@OrderStatus", System.Data.SqlDbType.VarChar, ORDERSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrderStatus));
                                changed = true;
                                first = false;
                            }
                            if (FirstName != _firstName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
                                SqlHelper.AddWithValue(cmd, "@FirstName", System.Data.SqlDbType.VarChar, FIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FirstName));
                                changed = true;
                                first = false;
                            }
                            if (LastName != _lastName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
                                SqlHelper.AddWithValue(cmd, "@LastName", System.Data.SqlDbType.VarChar, LASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LastName));
                                changed = true;
                                first = false;
                            }
                            if (Street1 != _street1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Street1]=@Street1";
                                SqlHelper.AddWithValue(cmd, "@Street1", System.Data.SqlDbType.VarChar, STREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Street1));
                                changed = true;
                                first = false;
                            }
                            if (Street2 != _street2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Street2]=@Street2";
                                SqlHelper.AddWithValue(cmd, "@Street2", System.Data.SqlDbType.VarChar, STREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Street2));
                                changed = true;
                                first = false;
                            }
                            if (City != _city)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[City]=@City";
                                SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City));
                                changed = true;
                                first = false;
                            }
                            if (State != _state)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
                                changed = true;
                                first = false;
                            }
                            if (Zip != _zip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zip));
                                changed = true;
                                first = false;
                            }
                            if (NewStreet1 != _newStreet1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewStreet1]=@NewStreet1";
                                SqlHelper.AddWithValue(cmd, "@NewStreet1", System.Data.SqlDbType.VarChar, NEWSTREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewStreet1));
                                changed = true;
                                first = false;
                            }
                            if (NewStreet2 != _newStreet2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewStreet2]=@NewStreet2";
                                SqlHelper.AddWithValue(cmd, "@NewStreet2", System.Data.SqlDbType.VarChar, NEWSTREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewStreet2));
                                changed = true;
                                first = false;
                            }
                            if (NewCity != _newCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewCity]=@NewCity";
                                SqlHelper.AddWithValue(cmd, "@NewCity", System.Data.SqlDbType.VarChar, NEWCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewCity));
                                changed = true;
                                first = false;
                            }
                            if (NewState != _newState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewState]=@NewState";
                                SqlHelper.AddWithValue(cmd, "@NewState", System.Data.SqlDbType.VarChar, NEWSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewState));
                                changed = true;
                                first = false;
                            }
                            if (NewZip != _newZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewZip]=@NewZip";
                                SqlHelper.AddWithValue(cmd, "@NewZip", System.Data.SqlDbType.VarChar, NEWZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewZip));
                                changed = true;
                                first = false;
                            }
                            if (OtherPhone != _otherPhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OtherPhone]=@OtherPhone";
                                SqlHelper.AddWithValue(cmd, "@OtherPhone", System.Data.SqlDbType.VarChar, OTHERPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhone));
                                changed = true;
                                first = false;
                            }
                            if (OtherPhoneNote != _otherPhoneNote)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OtherPhoneNote]=@OtherPhoneNote";
                                SqlHelper.AddWithValue(cmd, "@OtherPhoneNote", System.Data.SqlDbType.VarChar, OTHERPHONENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhoneNote));
                                changed = true;
                                first = false;
                            }
                            if (FaxPhone != _faxPhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FaxPhone]=@FaxPhone";
                                SqlHelper.AddWithValue(cmd, "@FaxPhone", System.Data.SqlDbType.VarChar, FAXPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxPhone));
                                changed = true;
                                first = false;
                            }
                            if (HomePhone != _homePhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HomePhone]=@HomePhone";
                                SqlHelper.AddWithValue(cmd, "@HomePhone", System.Data.SqlDbType.VarChar, HOMEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.HomePhone));
                                changed = true;
                                first = false;
                            }
                            if (OfficePhone != _officePhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OfficePhone]=@OfficePhone";
                                SqlHelper.AddWithValue(cmd, "@OfficePhone", System.Data.SqlDbType.VarChar, OFFICEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OfficePhone));
                                changed = true;
                                first = false;
                            }
                            if (OfcExt != _ofcExt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OfcExt]=@OfcExt";
                                SqlHelper.AddWithValue(cmd, "@OfcExt", System.Data.SqlDbType.VarChar, OFCEXT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OfcExt));
                                changed = true;
                                first = false;
                            }
                            if (MobilePhone != _mobilePhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MobilePhone]=@MobilePhone";
                                SqlHelper.AddWithValue(cmd, "@MobilePhone", System.Data.SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhone));
                                changed = true;
                                first = false;
                            }
                            if (Block != _block)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Block]=@Block";
                                SqlHelper.AddWithValue(cmd, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Block));
                                changed = true;
                                first = false;
                            }
                            if (Tract != _tract)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Tract]=@Tract";
                                SqlHelper.AddWithValue(cmd, "@Tract", System.Data.SqlDbType.VarChar, TRACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tract));
                                changed = true;
                                first = false;
                            }
                            if (Phase != _phase)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Phase]=@Phase";
                                SqlHelper.AddWithValue(cmd, "@Phase", System.Data.SqlDbType.VarChar, PHASE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Phase));
                                changed = true;
                                first = false;
                            }
                            if (Lot != _lot)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Lot]=@Lot";
                                SqlHelper.AddWithValue(cmd, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Lot));
                                changed = true;
                                first = false;
                            }
                            // Date columns are compared with the Date type's != operator, and a
                            // changed value is passed without a type or size.
                            if (SelectorFinalizedDate != _selectorFinalizedDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelectorFinalizedDate]=@SelectorFinalizedDate";
                                SqlHelper.AddWithValue(cmd, "@SelectorFinalizedDate", SelectorFinalizedDate);
                                changed = true;
                                first = false;
                            }
                            if (EscrowCloseDate != _escrowCloseDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EscrowCloseDate]=@EscrowCloseDate";
                                SqlHelper.AddWithValue(cmd, "@EscrowCloseDate", EscrowCloseDate);
                                changed = true;
                                first = false;
                            }
                            if (BuilderCutOffDate != _builderCutOffDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BuilderCutOffDate]=@BuilderCutOffDate";
                                SqlHelper.AddWithValue(cmd, "@BuilderCutOffDate", BuilderCutOffDate);
                                changed = true;
                                first = false;
                            }
                            if (EstimatedDeliveryDate != _estimatedDeliveryDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstimatedDeliveryDate]=@EstimatedDeliveryDate";
                                SqlHelper.AddWithValue(cmd, "@EstimatedDeliveryDate", EstimatedDeliveryDate);
                                changed = true;
                                first = false;
                            }
                            if (MPOPreNum != _mPOPreNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MPOPreNum]=@MPOPreNum";
                                SqlHelper.AddWithValue(cmd, "@MPOPreNum", System.Data.SqlDbType.VarChar, MPOPRENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MPOPreNum));
                                changed = true;
                                first = false;
                            }
                            if (InLoan != _inLoan)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InLoan]=@InLoan";
                                SqlHelper.AddWithValue(cmd, "@InLoan", InLoan);
                                changed = true;
                                first = false;
                            }
                            if (LoanType != _loanType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LoanType]=@LoanType";
                                SqlHelper.AddWithValue(cmd, "@LoanType", System.Data.SqlDbType.VarChar, LOANTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LoanType));
                                changed = true;
                                first = false;
                            }
                            if (LenderName != _lenderName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LenderName]=@LenderName";
                                SqlHelper.AddWithValue(cmd, "@LenderName", System.Data.SqlDbType.VarChar, LENDERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LenderName));
                                changed = true;
                                first = false;
                            }
                            if (PaidInFull != _paidInFull)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PaidInFull]=@PaidInFull";
                                SqlHelper.AddWithValue(cmd, "@PaidInFull", PaidInFull);
                                changed = true;
                                first = false;
                            }
                            if (SurveyMailed != _surveyMailed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SurveyMailed]=@SurveyMailed";
                                SqlHelper.AddWithValue(cmd, "@SurveyMailed", SurveyMailed);
                                changed = true;
                                first = false;
                            }
                            if (SquareFootage != _squareFootage)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SquareFootage]=@SquareFootage";
                                SqlHelper.AddWithValue(cmd, "@SquareFootage", System.Data.SqlDbType.VarChar, SQUAREFOOTAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SquareFootage));
                                changed = true;
                                first = false;
                            }
                            if (Completed != _completed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(cmd, "@Completed", Completed);
                                changed = true;
                                first = false;
                            }
                            if (InvCreated != _invCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InvCreated]=@InvCreated";
                                SqlHelper.AddWithValue(cmd, "@InvCreated", InvCreated);
                                changed = true;
                                first = false;
                            }
                            if (Transferred != _transferred)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Transferred]=@Transferred";
                                SqlHelper.AddWithValue(cmd, "@Transferred", Transferred);
                                changed = true;
                                first = false;
                            }
                            if (ZENLAVOInvDate != _zenlaVoInvDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ZENLAVOInvDate]=@ZENLAVOInvDate";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOInvDate", ZENLAVOInvDate);
                                changed = true;
                                first = false;
                            }
                            // The comparison is exact. A value computed as 0.1 + 0.2 differs from
                            // a stored 0.3 in double arithmetic, so it is sent even though it
                            // would print the same.
                            if (FloorUpgSales != _floorUpgSales)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FloorUpgSales]=@FloorUpgSales";
                                SqlHelper.AddWithValue(cmd, "@FloorUpgSales", FloorUpgSales);
                                changed = true;
                                first = false;
                            }
                            if (FloorStdSales != _floorStdSales)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FloorStdSales]=@FloorStdSales";
                                SqlHelper.AddWithValue(cmd, "@FloorStdSales", FloorStdSales);
                                changed = true;
                                first = false;
                            }
                            if (FloorPrtcptn != _floorPrtcptn)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FloorPrtcptn]=@FloorPrtcptn";
                                SqlHelper.AddWithValue(cmd, "@FloorPrtcptn", FloorPrtcptn);
                                changed = true;
                                first = false;
                            }
                            if (OptUpgSales != _optUpgSales)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OptUpgSales]=@OptUpgSales";
                                SqlHelper.AddWithValue(cmd, "@OptUpgSales", OptUpgSales);
                                changed = true;
                                first = false;
                            }
                            if (OptStdSales != _optStdSales)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OptStdSales]=@OptStdSales";
                                SqlHelper.AddWithValue(cmd, "@OptStdSales", OptStdSales);
                                changed = true;
                                first = false;
                            }
                            if (OptPrtcptn != _optPrtcptn)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OptPrtcptn]=@OptPrtcptn";
                                SqlHelper.AddWithValue(cmd, "@OptPrtcptn", OptPrtcptn);
                                changed = true;
                                first = false;
                            }
                            if (OriginalInv != _originalInv)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OriginalInv]=@OriginalInv";
                                SqlHelper.AddWithValue(cmd, "@OriginalInv", System.Data.SqlDbType.VarChar, ORIGINALINV_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OriginalInv));
                                changed = true;
                                first = false;
                            }
                            if (OverageInv != _overageInv)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageInv]=@OverageInv";
                                SqlHelper.AddWithValue(cmd, "@OverageInv", System.Data.SqlDbType.VarChar, OVERAGEINV_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OverageInv));
                                changed = true;
                                first = false;
                            }
                            if (Email != _email)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Email]=@Email";
                                SqlHelper.AddWithValue(cmd, "@Email", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Email));
                                changed = true;
                                first = false;
                            }
                            if (DOE != _dOE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DOE]=@DOE";
                                SqlHelper.AddWithValue(cmd, "@DOE", DOE);
                                changed = true;
                                first = false;
                            }
                            if (CashDue != _cashDue)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CashDue]=@CashDue";
                                SqlHelper.AddWithValue(cmd, "@CashDue", CashDue);
                                changed = true;
                                first = false;
                            }
                            if (ProjectOverviewName != _projectOverviewName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectOverviewName]=@ProjectOverviewName";
                                SqlHelper.AddWithValue(cmd, "@ProjectOverviewName", System.Data.SqlDbType.VarChar, PROJECTOVERVIEWNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectOverviewName));
                                changed = true;
                                first = false;
                            }
                            if (CustomerName != _customerName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustomerName]=@CustomerName";
                                SqlHelper.AddWithValue(cmd, "@CustomerName", System.Data.SqlDbType.VarChar, CUSTOMERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerName));
                                changed = true;
                                first = false;
                            }
                            if (Cancelled != _cancelled)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cancelled]=@Cancelled";
                                SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled);
                                changed = true;
                                first = false;
                            }
                            if (HomeNote != _homeNote)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HomeNote]=@HomeNote";
                                SqlHelper.AddWithValue(cmd, "@HomeNote", System.Data.SqlDbType.VarChar, HOMENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.HomeNote));
                                changed = true;
                                first = false;
                            }
                            if (MobileNote != _mobileNote)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MobileNote]=@MobileNote";
                                SqlHelper.AddWithValue(cmd, "@MobileNote", System.Data.SqlDbType.VarChar, MOBILENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobileNote));
                                changed = true;
                                first = false;
                            }
                            if (FaxNote != _faxNote)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FaxNote]=@FaxNote";
                                SqlHelper.AddWithValue(cmd, "@FaxNote", System.Data.SqlDbType.VarChar, FAXNOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxNote));
                                changed = true;
                                first = false;
                            }
                            if (Elevation != _elevation)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Elevation]=@Elevation";
                                SqlHelper.AddWithValue(cmd, "@Elevation", System.Data.SqlDbType.VarChar, ELEVATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Elevation));
                                changed = true;
                                first = false;
                            }
                            if (OffsiteDCName != _offsiteDCName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OffsiteDCName]=@OffsiteDCName";
                                SqlHelper.AddWithValue(cmd, "@OffsiteDCName", System.Data.SqlDbType.VarChar, OFFSITEDCNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OffsiteDCName));
                                changed = true;
                                first = false;
                            }
                            if (OffsiteHBID != _offsiteHBID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OffsiteHBID]=@OffsiteHBID";
                                SqlHelper.AddWithValue(cmd, "@OffsiteHBID", OffsiteHBID);
                                changed = true;
                                first = false;
                            }
                            if (OffsiteImportDate != _offsiteImportDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OffsiteImportDate]=@OffsiteImportDate";
                                SqlHelper.AddWithValue(cmd, "@OffsiteImportDate", OffsiteImportDate);
                                changed = true;
                                first = false;
                            }
                            if (OffsiteRevision != _offsiteRevision)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OffsiteRevision]=@OffsiteRevision";
                                SqlHelper.AddWithValue(cmd, "@OffsiteRevision", OffsiteRevision);
                                changed = true;
                                first = false;
                            }
                            if (ZENLAVOInvNum != _zenlaVoInvNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ZENLAVOInvNum]=@ZENLAVOInvNum";
                                // This column's parameter size is the literal 8 rather than a size
                                // constant, and the insert branch uses the same literal.
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOInvNum", System.Data.SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, this.ZENLAVOInvNum));
                                changed = true;
                                first = false;
                            }
                            if (CatSpecific != _catSpecific)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CatSpecific]=@CatSpecific";
                                SqlHelper.AddWithValue(cmd, "@CatSpecific", CatSpecific);
                                changed = true;
                                first = false;
                            }
                            if (Priority != _priority)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Priority]=@Priority";
                                SqlHelper.AddWithValue(cmd, "@Priority", System.Data.SqlDbType.VarChar, PRIORITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Priority));
                                changed = true;
                                first = false;
                            }
                            if (ZENLAVOInvoices != _zenlaVoInvoices)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ZENLAVOInvoices]=@ZENLAVOInvoices";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOInvoices", ZENLAVOInvoices);
                                changed = true;
                                first = false;
                            }
                            if (DateEntered != _dateEntered)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateEntered]=@DateEntered";
                                SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
                                changed = true;
                                first = false;
                            }
                            if (FloorPlanFile != _floorPlanFile)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FloorPlanFile]=@FloorPlanFile";
                                SqlHelper.AddWithValue(cmd, "@FloorPlanFile", System.Data.SqlDbType.VarChar, FLOORPLANFILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FloorPlanFile));
                                changed = true;
                                first = false;
                            }
                            if (UnsedString != _unsedString)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UnsedString]=@UnsedString";
                                // This parameter is typed Char with length 1, and the insert
                                // branch uses the same type and length.
                                SqlHelper.AddWithValue(cmd, "@UnsedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnsedString));
                                changed = true;
                                first = false;
                            }
                            if (Map != _map)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Map]=@Map";
                                SqlHelper.AddWithValue(cmd, "@Map", System.Data.SqlDbType.VarChar, MAP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Map));
                                changed = true;
                                first = false;
                            }
                            if (Zone != _zone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Zone]=@Zone";
                                SqlHelper.AddWithValue(cmd, "@Zone", System.Data.SqlDbType.VarChar, ZONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zone));
                                changed = true;
                                first = false;
                            }
                            if (ConstructionStage != _constructionStage)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ConstructionStage]=@ConstructionStage";
                                SqlHelper.AddWithValue(cmd, "@ConstructionStage", System.Data.SqlDbType.VarChar, CONSTRUCTIONSTAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ConstructionStage));
                                changed = true;
                                first = false;
                            }
                            if (CourierDate != _courierDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CourierDate]=@CourierDate";
                                SqlHelper.AddWithValue(cmd, "@CourierDate", CourierDate);
                                changed = true;
                                first = false;
                            }
                            if (OutOfTown != _outOfTown)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OutOfTown]=@OutOfTown";
                                SqlHelper.AddWithValue(cmd, "@OutOfTown", OutOfTown);
                                changed = true;
                                first = false;
                            }
                            if (ReadyForOE != _readyForOE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReadyForOE]=@ReadyForOE";
                                SqlHelper.AddWithValue(cmd, "@ReadyForOE", ReadyForOE);
                                changed = true;
                                first = false;
                            }
                            // The space after the parameter name lets the AND clause below be
                            // added with no separator of its own.
                            cmd.CommandText += " WHERE [HomeBuyerID]=@HomeBuyerID ";
                            SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                            //Test whether or not the row was modified in the database since this data was read.
                            //This check only verifies that the date in LastChangedDateTime is the same.
                            //No attempt is made to verify that other data is the same or that none of the data
                            //has changed.
                            if (!LastChangedDateTime.HasValue)
                            {
                                // SQL's = never matches NULL, so a row whose timestamp was NULL
                                // when read can only be matched with IS NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // If another writer has changed the row's LastChangedDateTime
                                // since this object read it, the WHERE clause matches no rows.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, the incomplete SET text is never executed.
                            // No "Save" result is added and Refresh is skipped, but PostSave still
                            // runs.
                            if (changed)
                            {
                                // The outcome of the UPDATE is recorded under "Save", so callers
                                // read success or failure from the returned list rather than from
                                // an exception.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errors.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloading makes the last-saved fields match the row just
                                    // written, so an immediate second Save finds no changes and
                                    // uses the new LastChangedDateTime. The boolean that Refresh
                                    // returns is not checked.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not any SQL was sent, but only when
                            // validation and PreSave left no error.
                            PostSave(errors, skipValidation);
                        }
                    }
                    else // INSERT
                    {
                        // The insert branch follows the same order as the update: build the list,
                        // call PreSave, then validate unless skipped.
                        errors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(errors, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            errors.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!errors.IsError)
                        {
                            // The column list leaves out HomeBuyerID and the four audit columns.
                            // Each listed column has a parameter of the same name below, and
                            // SqlClient matches parameters by name, so the order of the
                            // AddWithValue calls does not matter.
                            cmd.CommandText = "INSERT INTO [dbo].[YHomeBuyer] ([ProjectOverviewID],[ProjectID],[PlanID],[DesignConsultant],[BAS],[Bill],[Stage],[Revision],[OrderStatus],[FirstName],[LastName],[Street1],[Street2],[City],[State],[Zip],[NewStreet1],[NewStreet2],[NewCity],[NewState],[NewZip],[OtherPhone],[OtherPhoneNote],[FaxPhone],[HomePhone],[OfficePhone],[OfcExt],[MobilePhone],[Block],[Tract],[Phase],[Lot],[SelectorFinalizedDate],[EscrowCloseDate],[BuilderCutOffDate],[EstimatedDeliveryDate],[MPOPreNum],[InLoan],[LoanType],[LenderName],[PaidInFull],[SurveyMailed],[SquareFootage],[Completed],[InvCreated],[Transferred],[ZENLAVOInvDate],[FloorUpgSales],[FloorStdSales],[FloorPrtcptn],[OptUpgSales],[OptStdSales],[OptPrtcptn],[OriginalInv],[OverageInv],[Email],[DOE],[CashDue],[ProjectOverviewName],[CustomerName],[Cancelled],[HomeNote],[MobileNote],[FaxNote],[Elevation],[OffsiteDCName],[OffsiteHBID],[OffsiteImportDate],[OffsiteRevision],[ZENLAVOInvNum],[CatSpecific],[Priority],[ZENLAVOInvoices],[DateEntered],[FloorPlanFile],[UnsedString],[Map],[Zone],[ConstructionStage],[CourierDate],[OutOfTown],[ReadyForOE]) VALUES (@ProjectOverviewID,@ProjectID,@PlanID,@DesignConsultant,@BAS,@Bill,@Stage,@Revision,@OrderStatus,@FirstName,@LastName,@Street1,@Street2,@City,@State,@Zip,@NewStreet1,@NewStreet2,@NewCity,@NewState,@NewZip,@OtherPhone,@OtherPhoneNote,@FaxPhone,@HomePhone,@OfficePhone,@OfcExt,@MobilePhone,@Block,@Tract,@Phase,@Lot,@SelectorFinalizedDate,@EscrowCloseDate,@BuilderCutOffDate,@EstimatedDeliveryDate,@MPOPreNum,@InLoan,@LoanType,@LenderName,@PaidInFull,@SurveyMailed,@SquareFootage,@Completed,@InvCreated,@Transferred,@ZENLAVOInvDate,@FloorUpgSales,@FloorStdSales,@FloorPrtcptn,@OptUpgSales,@OptStdSales,@OptPrtcptn,@OriginalInv,@OverageInv,@Email,@DOE,@CashDue,@ProjectOverviewName,@CustomerName,@Cancelled,@HomeNote,@MobileNote,@FaxNote,@Elevation,@OffsiteDCName,@OffsiteHBID,@OffsiteImportDate,@OffsiteRevision,@ZENLAVOInvNum,@CatSpecific,@Priority,@ZENLAVOInvoices,@DateEntered,@FloorPlanFile,@UnsedString,@Map,@Zone,@ConstructionStage,@CourierDate,@OutOfTown,@ReadyForOE)";
                            // Unlike the update, every writable column is sent, whatever the
                            // baseline holds. A new object therefore writes its defaults: 0, empty
                            // strings, false and null dates.
                            SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);
                            SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                            SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                            SqlHelper.AddWithValue(cmd, "@DesignConsultant", System.Data.SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DesignConsultant));
                            SqlHelper.AddWithValue(cmd, "@BAS", BAS);
                            SqlHelper.AddWithValue(cmd, "@Bill", Bill);
                            SqlHelper.AddWithValue(cmd, "@Stage", System.Data.SqlDbType.VarChar, STAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Stage));
                            SqlHelper.AddWithValue(cmd, "@Revision", Revision);
                            SqlHelper.AddWithValue(cmd, "@OrderStatus", System.Data.SqlDbType.VarChar, ORDERSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrderStatus));
                            SqlHelper.AddWithValue(cmd, "@FirstName", System.Data.SqlDbType.VarChar, FIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FirstName));
                            SqlHelper.AddWithValue(cmd, "@LastName", System.Data.SqlDbType.VarChar, LASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LastName));
                            SqlHelper.AddWithValue(cmd, "@Street1", System.Data.SqlDbType.VarChar, STREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Street1));
                            SqlHelper.AddWithValue(cmd, "@Street2", System.Data.SqlDbType.VarChar, STREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Street2));
                            SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City));
                            SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
                            SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zip));
                            SqlHelper.AddWithValue(cmd, "@NewStreet1", System.Data.SqlDbType.VarChar, NEWSTREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewStreet1));
                            SqlHelper.AddWithValue(cmd, "@NewStreet2", System.Data.SqlDbType.VarChar, NEWSTREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewStreet2));
                            SqlHelper.AddWithValue(cmd, "@NewCity", System.Data.SqlDbType.VarChar, NEWCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewCity));
                            SqlHelper.AddWithValue(cmd, "@NewState", System.Data.SqlDbType.VarChar, NEWSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewState));
                            SqlHelper.AddWithValue(cmd, "@NewZip", System.Data.SqlDbType.VarChar, NEWZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NewZip));
                            SqlHelper.AddWithValue(cmd, "@OtherPhone", System.Data.SqlDbType.VarChar, OTHERPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhone));
                            SqlHelper.AddWithValue(cmd, "@OtherPhoneNote", System.Data.SqlDbType.VarChar, OTHERPHONENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhoneNote));
                            SqlHelper.AddWithValue(cmd, "@FaxPhone", System.Data.SqlDbType.VarChar, FAXPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxPhone));
                            SqlHelper.AddWithValue(cmd, "@HomePhone", System.Data.SqlDbType.VarChar, HOMEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.HomePhone));
                            SqlHelper.AddWithValue(cmd, "@OfficePhone", System.Data.SqlDbType.VarChar, OFFICEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OfficePhone));
                            SqlHelper.AddWithValue(cmd, "@OfcExt", System.Data.SqlDbType.VarChar, OFCEXT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OfcExt));
                            SqlHelper.AddWithValue(cmd, "@MobilePhone", System.Data.SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhone));
                            SqlHelper.AddWithValue(cmd, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Block));
                            SqlHelper.AddWithValue(cmd, "@Tract", System.Data.SqlDbType.VarChar, TRACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tract));
                            SqlHelper.AddWithValue(cmd, "@Phase", System.Data.SqlDbType.VarChar, PHASE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Phase));
                            SqlHelper.AddWithValue(cmd, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Lot));
                            // Null Date values from a new object are passed here exactly as set,
                            // with no conversion in this method.
                            SqlHelper.AddWithValue(cmd, "@SelectorFinalizedDate", SelectorFinalizedDate);
                            SqlHelper.AddWithValue(cmd, "@EscrowCloseDate", EscrowCloseDate);
                            SqlHelper.AddWithValue(cmd, "@BuilderCutOffDate", BuilderCutOffDate);
                            SqlHelper.AddWithValue(cmd, "@EstimatedDeliveryDate", EstimatedDeliveryDate);
                            SqlHelper.AddWithValue(cmd, "@MPOPreNum", System.Data.SqlDbType.VarChar, MPOPRENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MPOPreNum));
                            SqlHelper.AddWithValue(cmd, "@InLoan", InLoan);
                            SqlHelper.AddWithValue(cmd, "@LoanType", System.Data.SqlDbType.VarChar, LOANTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LoanType));
                            SqlHelper.AddWithValue(cmd, "@LenderName", System.Data.SqlDbType.VarChar, LENDERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LenderName));
                            SqlHelper.AddWithValue(cmd, "@PaidInFull", PaidInFull);
                            SqlHelper.AddWithValue(cmd, "@SurveyMailed", SurveyMailed);
                            SqlHelper.AddWithValue(cmd, "@SquareFootage", System.Data.SqlDbType.VarChar, SQUAREFOOTAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SquareFootage));
                            SqlHelper.AddWithValue(cmd, "@Completed", Completed);
                            SqlHelper.AddWithValue(cmd, "@InvCreated", InvCreated);
                            SqlHelper.AddWithValue(cmd, "@Transferred", Transferred);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOInvDate", ZENLAVOInvDate);
                            SqlHelper.AddWithValue(cmd, "@FloorUpgSales", FloorUpgSales);
                            SqlHelper.AddWithValue(cmd, "@FloorStdSales", FloorStdSales);
                            SqlHelper.AddWithValue(cmd, "@FloorPrtcptn", FloorPrtcptn);
                            SqlHelper.AddWithValue(cmd, "@OptUpgSales", OptUpgSales);
                            SqlHelper.AddWithValue(cmd, "@OptStdSales", OptStdSales);
                            SqlHelper.AddWithValue(cmd, "@OptPrtcptn", OptPrtcptn);
                            SqlHelper.AddWithValue(cmd, "@OriginalInv", System.Data.SqlDbType.VarChar, ORIGINALINV_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OriginalInv));
                            SqlHelper.AddWithValue(cmd, "@OverageInv", System.Data.SqlDbType.VarChar, OVERAGEINV_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OverageInv));
                            SqlHelper.AddWithValue(cmd, "@Email", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Email));
                            SqlHelper.AddWithValue(cmd, "@DOE", DOE);
                            SqlHelper.AddWithValue(cmd, "@CashDue", CashDue);
                            SqlHelper.AddWithValue(cmd, "@ProjectOverviewName", System.Data.SqlDbType.VarChar, PROJECTOVERVIEWNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectOverviewName));
                            SqlHelper.AddWithValue(cmd, "@CustomerName", System.Data.SqlDbType.VarChar, CUSTOMERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerName));
                            SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled);
                            SqlHelper.AddWithValue(cmd, "@HomeNote", System.Data.SqlDbType.VarChar, HOMENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.HomeNote));
                            SqlHelper.AddWithValue(cmd, "@MobileNote", System.Data.SqlDbType.VarChar, MOBILENOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobileNote));
                            SqlHelper.AddWithValue(cmd, "@FaxNote", System.Data.SqlDbType.VarChar, FAXNOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxNote));
                            SqlHelper.AddWithValue(cmd, "@Elevation", System.Data.SqlDbType.VarChar, ELEVATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Elevation));
                            SqlHelper.AddWithValue(cmd, "@OffsiteDCName", System.Data.SqlDbType.VarChar, OFFSITEDCNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OffsiteDCName));
                            SqlHelper.AddWithValue(cmd, "@OffsiteHBID", OffsiteHBID);
                            SqlHelper.AddWithValue(cmd, "@OffsiteImportDate", OffsiteImportDate);
                            SqlHelper.AddWithValue(cmd, "@OffsiteRevision", OffsiteRevision);
                            // The parameter size is the literal 8, matching the update branch.
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOInvNum", System.Data.SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, this.ZENLAVOInvNum));
                            SqlHelper.AddWithValue(cmd, "@CatSpecific", CatSpecific);
                            SqlHelper.AddWithValue(cmd, "@Priority", System.Data.SqlDbType.VarChar, PRIORITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Priority));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOInvoices", ZENLAVOInvoices);
                            SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
                            SqlHelper.AddWithValue(cmd, "@FloorPlanFile", System.Data.SqlDbType.VarChar, FLOORPLANFILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FloorPlanFile));
                            // This parameter is a Char of length 1, matching the update branch.
                            SqlHelper.AddWithValue(cmd, "@UnsedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnsedString));
                            SqlHelper.AddWithValue(cmd, "@Map", System.Data.SqlDbType.VarChar, MAP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Map));
                            SqlHelper.AddWithValue(cmd, "@Zone", System.Data.SqlDbType.VarChar, ZONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zone));
                            SqlHelper.AddWithValue(cmd, "@ConstructionStage", System.Data.SqlDbType.VarChar, CONSTRUCTIONSTAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ConstructionStage));
                            SqlHelper.AddWithValue(cmd, "@CourierDate", CourierDate);
                            SqlHelper.AddWithValue(cmd, "@OutOfTown", OutOfTown);
                            SqlHelper.AddWithValue(cmd, "@ReadyForOE", ReadyForOE);
                            //Add the IdentityParameter at the end
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // The insert's outcome goes into the list under "Save", the same key
                            // the update path uses.
                            errors.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new identity must be stored before Refresh, because Refresh
                                // selects by HomeBuyerID. In the other order it would query key 0
                                // and leave the baseline and audit values from before the insert.
                                this.HomeBuyerID = response.Identity;
                                Refresh();
                            }
                            // As in the update path, PostSave runs only when PreSave and
                            // validation produced no error, and it runs after the insert result is
                            // recorded.
                            PostSave(errors, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and then recorded as a "Save" result, so Save itself
                // never throws.
                LOG.Error(e);
                // The list is still null if the failure came before either branch created it, for
                // example while obtaining the command. The operation type is then taken from
                // ExistsInDatabase as it stands at that moment.
                if (errors == null) errors = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                errors.AddResult("Save", e);
            }
            // The returned list is never null. Callers must check it for errors, since a failed
            // save also returns normally.
            return errors;
        }

        /// <summary>
        /// Refreshes the Data Model from the database and returns true if it was successful.
        /// </summary>
        public override bool Refresh()
        {
            // Stays false unless a row is found and Init finishes without throwing.
            bool success = false;
            try 
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [HomeBuyerID]=@HomeBuyerID";
                    // The query uses the current HomeBuyerID property, not the last-saved key. On
                    // an unsaved object it queries key 0.
                    SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, the method returns false and the object is left
                        // untouched. When a row is found, Init overwrites every property and
                        // baseline field, discarding unsaved edits.
                        if (rs.Read() )
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            } 
            catch (Exception e) 
            {
                // If Init throws partway, for example on a NULL string column, the columns read
                // before that point have already been overwritten, and the method returns false.
                LOG.Error(e);
                success = false;
            }
            return success;
        }
        
		/// <summary>
		/// Gets an instance from the database
		/// </summary>
		/// <returns>null if not found</returns>
		public static YHomeBuyer Get(int HomeBuyerID)
		{
			// Returns null both when no row has the key and when an exception occurred, so callers
			// cannot tell the two cases apart from the result.
			YHomeBuyer ret = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [HomeBuyerID]=@HomeBuyerID";
                    SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. HomeBuyerID is the primary key, so at most
                        // one row matches.
                        if (rs.Read() )
                        {
							// The reader constructor fills both the properties and the baseline
							// from the row, so the returned object starts with no pending changes.
							ret = new YHomeBuyer(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

		/// <summary>
		/// Gets list of instances from the database using IN
		/// </summary>
		/// <returns>empty List if nothing found</returns>
		public static List<YHomeBuyer> Get(List<int> HomeBuyerID)
		{
			// Starts as an empty list, so an input with no matching rows returns an empty list
			// rather than null.
			List<YHomeBuyer> ret = new List<YHomeBuyer>();
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The text stops at WHERE, so the condition on [HomeBuyerID] comes entirely
                    // from SqlHelper.AddSqlInClause, which receives the command, the "@Param"
                    // prefix, the column, the ids and two false flags.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[HomeBuyerID]", HomeBuyerID, false,false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The query has no ORDER BY, so rows come back in whatever order the
                        // server returns them, not the order of the input ids. An id with no row
                        // is simply missing from the result.
                        while (rs.Read() )
                        {
							ret.Add(new YHomeBuyer(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On an exception, any rows already read are dropped and an empty list is
                // returned, so a partial result is never returned.
                ret = new List<YHomeBuyer>();
            }
            return ret;
        }
		/// <summary>
		/// Resets the properties of this object to match the last saved value from the database.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every last-saved field back over its property, undoing edits and merges since
			// the last load or save. After a successful Delete, the key and audit values come back
			// cleared while the other columns keep their last loaded values.
			HomeBuyerID = _homeBuyerID;
			ProjectOverviewID = _projectOverviewID;
			ProjectID = _projectID;
			PlanID = _planID;
			DesignConsultant = _designConsultant;
			BAS = _bAS;
			Bill = _bill;
			Stage = _stage;
			Revision = _revision;
			OrderStatus = _orderStatus;
			FirstName = _firstName;
			LastName = _lastName;
			Street1 = _street1;
			Street2 = _street2;
			City = _city;
			State = _state;
			Zip = _zip;
			NewStreet1 = _newStreet1;
			NewStreet2 = _newStreet2;
			NewCity = _newCity;
			NewState = _newState;
			NewZip = _newZip;
			OtherPhone = _otherPhone;
			OtherPhoneNote = _otherPhoneNote;
			FaxPhone = _faxPhone;
			HomePhone = _homePhone;
			OfficePhone = _officePhone;
			OfcExt = _ofcExt;
			MobilePhone = _mobilePhone;
			Block = _block;
			Tract = _tract;
			Phase = _phase;
			Lot = _lot;
			SelectorFinalizedDate = _selectorFinalizedDate;
			EscrowCloseDate = _escrowCloseDate;
			BuilderCutOffDate = _builderCutOffDate;
			EstimatedDeliveryDate = _estimatedDeliveryDate;
			MPOPreNum = _mPOPreNum;
			InLoan = _inLoan;
			LoanType = _loanType;
			LenderName = _lenderName;
			PaidInFull = _paidInFull;
			SurveyMailed = _surveyMailed;
			SquareFootage = _squareFootage;
			Completed = _completed;
			InvCreated = _invCreated;
			Transferred = _transferred;
			ZENLAVOInvDate = _zenlaVoInvDate;
			FloorUpgSales = _floorUpgSales;
			FloorStdSales = _floorStdSales;
			FloorPrtcptn = _floorPrtcptn;
			OptUpgSales = _optUpgSales;
			OptStdSales = _optStdSales;
			OptPrtcptn = _optPrtcptn;
			OriginalInv = _originalInv;
			OverageInv = _overageInv;
			Email = _email;
			DOE = _dOE;
			CashDue = _cashDue;
			ProjectOverviewName = _projectOverviewName;
			CustomerName = _customerName;
			Cancelled = _cancelled;
			HomeNote = _homeNote;
			MobileNote = _mobileNote;
			FaxNote = _faxNote;
			Elevation = _elevation;
			OffsiteDCName = _offsiteDCName;
			OffsiteHBID = _offsiteHBID;
			OffsiteImportDate = _offsiteImportDate;
			OffsiteRevision = _offsiteRevision;
			ZENLAVOInvNum = _zenlaVoInvNum;
			CatSpecific = _catSpecific;
			Priority = _priority;
			ZENLAVOInvoices = _zenlaVoInvoices;
			DateEntered = _dateEntered;
			FloorPlanFile = _floorPlanFile;
			UnsedString = _unsedString;
			Map = _map;
			Zone = _zone;
			ConstructionStage = _constructionStage;
			CourierDate = _courierDate;
			OutOfTown = _outOfTown;
			ReadyForOE = _readyForOE;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			// Restoring the audit properties also restores the LastChangedDateTime that the next
			// UPDATE's concurrency check will test.
			LastChangedDateTime = _lastChangedDateTime;		
		}
		

		/// <summary>
		/// Deletes an instance from the database.  Returns an OperationResponseList with all Database operations.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The list is created before the try, so it is never null, even when the catch block
			// runs.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// When skipValidation is true, the delete goes ahead without creating a
					// validator.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					// A validation error skips the DELETE and PostDelete, and leaves the object
					// unchanged.
					if (!response.IsError)
					{
						// The row is matched by key alone. Unlike the update, no
						// LastChangedDateTime check is made, so the row is removed even if someone
						// else changed it after this object read it.
						cmd.CommandText = "DELETE FROM [dbo].[YHomeBuyer] WHERE [HomeBuyerID]=@HomeBuyerID";
						SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
						SqlResponse sqlresponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlresponse);
						// PostDelete is called before the SQL result is checked, so it runs after
						// both successful and failed deletes.
						PostDelete(response);
						if (!sqlresponse.IsError)
						{
							//Clear out fields since instance is still in memory
							HomeBuyerID = _homeBuyerID = 0;
							// Only the key and audit values are cleared. The other columns keep
							// their values and baselines, so the object now counts as new, and a
							// later Save inserts a fresh row with those values.
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				// The exception is recorded as a "Delete" result, so Delete never throws, and the
				// object's key is left as it was.
				LOG.Error(e);
				response.AddResult("Delete", e);
			}
			return response;
		}


		/// <summary>
		/// Converts current row to string format
		/// </summary>
		public override string ToString() { return "YHomeBuyer"; }
		/// <summary>
		/// Tests for equality between this object and another of same type
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality uses HomeBuyerID alone. Two unsaved instances, both with key 0, compare
			// equal whatever their other values. Because the key changes from 0 to the identity on
			// insert, the hash code changes too, so an object stored in a hash-based collection
			// before Save cannot be found there afterwards.
			return obj != null
					&& obj is YHomeBuyer
					&& ((YHomeBuyer)obj).HomeBuyerID == this.HomeBuyerID;
		}

		/// <summary>
		///  Hash code based on the Primary Key
		/// </summary>
		public override int GetHashCode() { return HomeBuyerID.GetHashCode(); }
		#endregion
    }
}
