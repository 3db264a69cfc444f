/*
 * Maps one row of the VProjectOverview database object to a model with one property per column,
 * and loads, inserts, updates and deletes that row through SqlCommand objects taken from DbLogon.
 * Every property has a private twin field holding the value last loaded. Init, reached from the
 * reader constructor and from Refresh, sets both; Save compares them so its UPDATE sends only
 * changed columns. A ProjectOverviewID of 0 marks an unsaved object, so Save inserts it, takes the
 * identity the database returns and reloads the row. Updates are guarded by the row's
 * LastChangedDateTime, and ResetFromCached rolls the properties back to the twin fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Overrides the model life cycle members ExistsInDatabase, IsInsert, the friendly identity and
    /// name, Save, Refresh and Delete. It calls PreSave, PostSave, PostDelete, GetDataValidator and
    /// AddOnInit at fixed points in that life cycle, and each call is described where it happens.
    /// </summary>
    public class VProjectOverview : AbstractModel
    {

        #region Constants

        /// <summary>
        /// Logger named after the full type name. Every catch block in this class writes its
        /// exception here before turning it into a false, null, empty-list or error-response
        /// result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VProjectOverview).FullName);

        /// <summary>
        /// Name of the database object, returned as DefaultFriendlyName. The SQL text below writes
        /// [dbo].[VProjectOverview] out literally, so a rename must touch this constant and those
        /// strings together.
        /// </summary>
        public static readonly String TABLE = "VProjectOverview";
        /// <summary>
        /// Column names, one per property, spelled like the bracketed names in BASE_QUERY and in
        /// the UPDATE, INSERT and DELETE text further down. The SQL strings carry their own copies
        /// of the names, so renaming a column means editing these constants and those literals
        /// together.
        /// </summary>
        public static readonly String CN_ProjectOverviewID = "ProjectOverviewID";
        public static readonly String CN_ZENLAVOStorLoc = "ZENLAVOStorLoc";
        public static readonly String CN_Salesperson = "Salesperson";
        public static readonly String CN_ProjectManager = "ProjectManager";
        public static readonly String CN_PrimaryCustomerID = "PrimaryCustomerID";
        public static readonly String CN_CustomerContact = "CustomerContact";
        public static readonly String CN_ProjectName = "ProjectName";
        public static readonly String CN_Status = "Status";
        public static readonly String CN_ProjectType = "ProjectType";
        public static readonly String CN_NextContactDate = "NextContactDate";
        public static readonly String CN_ProjectStartDate = "ProjectStartDate";
        public static readonly String CN_BidDueDate = "BidDueDate";
        public static readonly String CN_Zone = "Zone";
        public static readonly String CN_SiteStreet1 = "SiteStreet1";
        public static readonly String CN_SiteStreet2 = "SiteStreet2";
        public static readonly String CN_SiteCity = "SiteCity";
        public static readonly String CN_SiteState = "SiteState";
        public static readonly String CN_SiteZip = "SiteZip";
        public static readonly String CN_SitePhone = "SitePhone";
        public static readonly String CN_SiteMobile = "SiteMobile";
        public static readonly String CN_SiteFax = "SiteFax";
        public static readonly String CN_Units = "Units";
        public static readonly String CN_Models = "Models";
        public static readonly String CN_OnSiteDC = "OnSiteDC";
        public static readonly String CN_Nextel = "Nextel";
        public static readonly String CN_JobCity = "JobCity";
        public static readonly String CN_JobCounty = "JobCounty";
        public static readonly String CN_JobZipCode = "JobZipCode";
        public static readonly String CN_TaxMethod = "TaxMethod";
        public static readonly String CN_SalesTaxMethod = "SalesTaxMethod";
        public static readonly String CN_SalesTaxPercent = "SalesTaxPercent";
        public static readonly String CN_UseTaxPercent = "UseTaxPercent";
        public static readonly String CN_JobTypeID = "JobTypeID";
        public static readonly String CN_OELabor = "OELabor";
        public static readonly String CN_OtherContact = "OtherContact";
        public static readonly String CN_OtherContactTitle = "OtherContactTitle";
        public static readonly String CN_OE1CA = "OE1CA";
        public static readonly String CN_OECreateNotes = "OECreateNotes";
        public static readonly String CN_UnusedString = "UnusedString";
        public static readonly String CN_Map = "Map";
        public static readonly String CN_HBMSRPath = "HBMSRPath";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_BCOReplaceP = "BCOReplaceP";

        /// <summary>
        /// Column widths in characters. Save passes them as the VarChar parameter sizes.
        /// </summary>
        public static readonly int SALESPERSON_SIZE = 75;
        public static readonly int PROJECTMANAGER_SIZE = 75;
        public static readonly int CUSTOMERCONTACT_SIZE = 75;
        public static readonly int PROJECTNAME_SIZE = 50;
        public static readonly int STATUS_SIZE = 50;
        public static readonly int PROJECTTYPE_SIZE = 50;
        public static readonly int NEXTCONTACTDATE_SIZE = 9;
        public static readonly int PROJECTSTARTDATE_SIZE = 9;
        public static readonly int BIDDUEDATE_SIZE = 9;
        public static readonly int ZONE_SIZE = 10;
        public static readonly int SITESTREET1_SIZE = 50;
        public static readonly int SITESTREET2_SIZE = 50;
        public static readonly int SITECITY_SIZE = 50;
        public static readonly int SITESTATE_SIZE = 5;
        public static readonly int SITEZIP_SIZE = 10;
        public static readonly int SITEPHONE_SIZE = 12;
        public static readonly int SITEMOBILE_SIZE = 12;
        public static readonly int SITEFAX_SIZE = 12;
        public static readonly int UNITS_SIZE = 10;
        public static readonly int MODELS_SIZE = 5;
        public static readonly int NEXTEL_SIZE = 10;
        public static readonly int JOBCITY_SIZE = 31;
        public static readonly int JOBCOUNTY_SIZE = 16;
        public static readonly int JOBZIPCODE_SIZE = 11;
        public static readonly int OTHERCONTACT_SIZE = 50;
        public static readonly int OTHERCONTACTTITLE_SIZE = 50;
        public static readonly int MAP_SIZE = 20;
        public static readonly int HBMSRPATH_SIZE = 500;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// SELECT list of all 46 columns in a fixed order. Init reads them back by ordinal, from 0
        /// for ProjectOverviewID to 45 for BCOReplaceP, so adding, removing or moving a column here
        /// means renumbering Init. The text ends in a space so callers can append a WHERE clause
        /// directly. WITH(NOLOCK) is the SQL Server table hint that reads without shared locks, so
        /// returned rows can reflect changes other transactions have not committed.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [VProjectOverview].[ProjectOverviewID],[VProjectOverview].[ZENLAVOStorLoc],[VProjectOverview].[Salesperson],[VProjectOverview].[ProjectManager],[VProjectOverview].[PrimaryCustomerID],[VProjectOverview].[CustomerContact],[VProjectOverview].[ProjectName],[VProjectOverview].[Status],[VProjectOverview].[ProjectType],[VProjectOverview].[NextContactDate],[VProjectOverview].[ProjectStartDate],[VProjectOverview].[BidDueDate],[VProjectOverview].[Zone],[VProjectOverview].[SiteStreet1],[VProjectOverview].[SiteStreet2],[VProjectOverview].[SiteCity],[VProjectOverview].[SiteState],[VProjectOverview].[SiteZip],[VProjectOverview].[SitePhone],[VProjectOverview].[SiteMobile],[VProjectOverview].[SiteFax],[VProjectOverview].[Units],[VProjectOverview].[Models],[VProjectOverview].[OnSiteDC],[VProjectOverview].[Nextel],[VProjectOverview].[JobCity],[VProjectOverview].[JobCounty],[VProjectOverview].[JobZipCode],[VProjectOverview].[TaxMethod],[VProjectOverview].[SalesTaxMethod],[VProjectOverview].[SalesTaxPercent],[VProjectOverview].[UseTaxPercent],[VProjectOverview].[JobTypeID],[VProjectOverview].[OELabor],[VProjectOverview].[OtherContact],[VProjectOverview].[OtherContactTitle],[VProjectOverview].[OE1CA],[VProjectOverview].[OECreateNotes],[VProjectOverview].[UnusedString],[VProjectOverview].[Map],[VProjectOverview].[HBMSRPath],[VProjectOverview].[InsertedBy],[VProjectOverview].[InsertedDateTime],[VProjectOverview].[LastChangedBy],[VProjectOverview].[LastChangedDateTime],[VProjectOverview].[BCOReplaceP] FROM [dbo].[VProjectOverview] WITH(NOLOCK) ";
        #endregion

        #region Fields

        /// <summary>
        /// Snapshot fields: each holds the value of its property as last set by a constructor or
        /// loaded by Init. Save's update branch writes a column only when the property differs from
        /// its snapshot, and ResetFromCached copies snapshots back into the properties. Changing a
        /// property alone therefore marks it dirty. Code that must not create a pending change has
        /// to set both, as the constructors and Init do.
        /// </summary>
        private int _projectOverviewID;
        private int _zenlaVoStorLoc;
        private String _salesperson;
        private String _projectManager;
        private int _primaryCustomerID;
        private String _customerContact;
        private String _projectName;
        private String _status;
        private String _projectType;
        /// <summary>
        /// The three Date snapshots start as null and are filled by Date.DateFromString from string
        /// columns. Save compares them with the Date type's != operator.
        /// </summary>
        private Date _nextContactDate;
        private Date _projectStartDate;
        private Date _bidDueDate;
        private String _zone;
        private String _siteStreet1;
        private String _siteStreet2;
        private String _siteCity;
        private String _siteState;
        private String _siteZip;
        private String _sitePhone;
        private String _siteMobile;
        private String _siteFax;
        private String _units;
        private String _models;
        private bool _onSiteDC;
        private String _nextel;
        private String _jobCity;
        private String _jobCounty;
        private String _jobZipCode;
        private bool _taxMethod;
        private String _salesTaxMethod;
        private double _salesTaxPercent;
        private double _useTaxPercent;
        private int _jobTypeID;
        private bool _oELabor;
        private String _otherContact;
        private String _otherContactTitle;
        private bool _oE1CA;
        private bool _oECreateNotes;
        private String _unusedString;
        private String _map;
        private String _hBMSRPath;
        private String _insertedBy;
        /// <summary>
        /// The two audit timestamps are nullable and are filled through SqlHelper.GetNullableDate.
        /// The LastChangedDateTime property also decides the concurrency test in Save's WHERE
        /// clause.
        /// </summary>
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool _bCOReplaceP;
        #endregion

        #region Constructor

        /// <summary>
        /// Gives every property and its snapshot the same default, so a fresh object has no pending
        /// changes. With ProjectOverviewID 0 it counts as not yet in the database, so its first
        /// Save inserts.
        /// </summary>
        public VProjectOverview() : base()
        {
            // Zero is the "not saved" marker that ExistsInDatabase tests, so this model only
            // treats a row as existing when its key is non-zero.
            ProjectOverviewID = _projectOverviewID = 0; //int
            ZENLAVOStorLoc = _zenlaVoStorLoc = 0; //int
            Salesperson = _salesperson = ""; //String
            ProjectManager = _projectManager = ""; //String
            PrimaryCustomerID = _primaryCustomerID = 0; //int
            CustomerContact = _customerContact = ""; //String
            ProjectName = _projectName = ""; //String
            Status = _status = ""; //String
            ProjectType = _projectType = ""; //String
            // Dates default to null rather than to a value, and the two audit timestamps below do
            // too. A null LastChangedDateTime makes Save's update test that column with IS NULL.
            NextContactDate = _nextContactDate = null; //Date
            ProjectStartDate = _projectStartDate = null; //Date
            BidDueDate = _bidDueDate = null; //Date
            Zone = _zone = ""; //String
            SiteStreet1 = _siteStreet1 = ""; //String
            SiteStreet2 = _siteStreet2 = ""; //String
            SiteCity = _siteCity = ""; //String
            SiteState = _siteState = ""; //String
            SiteZip = _siteZip = ""; //String
            SitePhone = _sitePhone = ""; //String
            SiteMobile = _siteMobile = ""; //String
            SiteFax = _siteFax = ""; //String
            Units = _units = ""; //String
            Models = _models = ""; //String
            OnSiteDC = _onSiteDC = false; //bool
            Nextel = _nextel = ""; //String
            JobCity = _jobCity = ""; //String
            JobCounty = _jobCounty = ""; //String
            JobZipCode = _jobZipCode = ""; //String
            TaxMethod = _taxMethod = false; //bool
            SalesTaxMethod = _salesTaxMethod = ""; //String
            SalesTaxPercent = _salesTaxPercent = 0D; //double
            UseTaxPercent = _useTaxPercent = 0D; //double
            JobTypeID = _jobTypeID = 0; //int
            OELabor = _oELabor = false; //bool
            OtherContact = _otherContact = ""; //String
            OtherContactTitle = _otherContactTitle = ""; //String
            OE1CA = _oE1CA = false; //bool
            OECreateNotes = _oECreateNotes = false; //bool
            UnusedString = _unusedString = ""; //String
            Map = _map = ""; //String
            HBMSRPath = _hBMSRPath = ""; //String
            InsertedBy = _insertedBy = ""; //String
            InsertedDateTime = _insertedDateTime = null; //DateTime
            LastChangedBy = _lastChangedBy = ""; //String
            LastChangedDateTime = _lastChangedDateTime = null; //DateTime
            BCOReplaceP = _bCOReplaceP = false; //bool

            // Runs after every default is in place. The copy and reader constructors chain here
            // first, so for them AddOnInit is called twice: with true from this constructor, then
            // with false once their own values are loaded. The copy constructor skips the second
            // call when its source is null.
            AddOnInit(true);
        }

        /// <summary>
        /// Builds a copy of another instance and writes the source's current property values into
        /// both the properties and the snapshots. Edits pending on the source are therefore not
        /// pending on the copy. With clearPrimaryKey true, the default, the ID stays 0 and Save
        /// inserts a new row. With false the copy keeps the ID, and its Save updates that row,
        /// sending only columns edited after the copy was made.
        /// </summary>
        public VProjectOverview(VProjectOverview vprojectoverview,
            bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the default-constructed state in place, and AddOnInit is then
            // called only once, with true.
            if (vprojectoverview != null)
            {
                // The key is the only value whose copying depends on the flag; every other value
                // is copied in both cases.
                if (!clearPrimaryKey)
                {
                    ProjectOverviewID = _projectOverviewID = vprojectoverview.ProjectOverviewID;
                }

                ZENLAVOStorLoc = _zenlaVoStorLoc = vprojectoverview.ZENLAVOStorLoc;
                Salesperson = _salesperson = vprojectoverview.Salesperson;
                ProjectManager = _projectManager = vprojectoverview.ProjectManager;
                PrimaryCustomerID = _primaryCustomerID = vprojectoverview.PrimaryCustomerID;
                CustomerContact = _customerContact = vprojectoverview.CustomerContact;
                ProjectName = _projectName = vprojectoverview.ProjectName;
                Status = _status = vprojectoverview.Status;
                ProjectType = _projectType = vprojectoverview.ProjectType;
                NextContactDate = _nextContactDate = vprojectoverview.NextContactDate;
                ProjectStartDate = _projectStartDate = vprojectoverview.ProjectStartDate;
                BidDueDate = _bidDueDate = vprojectoverview.BidDueDate;
                Zone = _zone = vprojectoverview.Zone;
                SiteStreet1 = _siteStreet1 = vprojectoverview.SiteStreet1;
                SiteStreet2 = _siteStreet2 = vprojectoverview.SiteStreet2;
                SiteCity = _siteCity = vprojectoverview.SiteCity;
                SiteState = _siteState = vprojectoverview.SiteState;
                SiteZip = _siteZip = vprojectoverview.SiteZip;
                SitePhone = _sitePhone = vprojectoverview.SitePhone;
                SiteMobile = _siteMobile = vprojectoverview.SiteMobile;
                SiteFax = _siteFax = vprojectoverview.SiteFax;
                Units = _units = vprojectoverview.Units;
                Models = _models = vprojectoverview.Models;
                OnSiteDC = _onSiteDC = vprojectoverview.OnSiteDC;
                Nextel = _nextel = vprojectoverview.Nextel;
                JobCity = _jobCity = vprojectoverview.JobCity;
                JobCounty = _jobCounty = vprojectoverview.JobCounty;
                JobZipCode = _jobZipCode = vprojectoverview.JobZipCode;
                TaxMethod = _taxMethod = vprojectoverview.TaxMethod;
                SalesTaxMethod = _salesTaxMethod = vprojectoverview.SalesTaxMethod;
                SalesTaxPercent = _salesTaxPercent = vprojectoverview.SalesTaxPercent;
                UseTaxPercent = _useTaxPercent = vprojectoverview.UseTaxPercent;
                JobTypeID = _jobTypeID = vprojectoverview.JobTypeID;
                OELabor = _oELabor = vprojectoverview.OELabor;
                OtherContact = _otherContact = vprojectoverview.OtherContact;
                OtherContactTitle = _otherContactTitle = vprojectoverview.OtherContactTitle;
                OE1CA = _oE1CA = vprojectoverview.OE1CA;
                OECreateNotes = _oECreateNotes = vprojectoverview.OECreateNotes;
                UnusedString = _unusedString = vprojectoverview.UnusedString;
                Map = _map = vprojectoverview.Map;
                HBMSRPath = _hBMSRPath = vprojectoverview.HBMSRPath;
                // The audit values are copied even when the key is cleared. Save never writes
                // them, and after an insert Refresh replaces them with what the database returns.
                InsertedBy = _insertedBy = vprojectoverview.InsertedBy;
                InsertedDateTime = _insertedDateTime = vprojectoverview.InsertedDateTime;
                LastChangedBy = _lastChangedBy = vprojectoverview.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = vprojectoverview.LastChangedDateTime;
                BCOReplaceP = _bCOReplaceP = vprojectoverview.BCOReplaceP;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the row the reader is currently on, so callers must have called
        /// Read and got true first, as both Get methods do. Init fills properties and snapshots, so
        /// a loaded object starts with no pending changes.
        /// </summary>
        internal VProjectOverview(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into each property and its snapshot, reading by ordinal in
        /// BASE_QUERY's column order. The reader constructor and Refresh share it, so a reload
        /// overwrites every pending edit and leaves the snapshots equal to the row. The typed
        /// getters GetInt32, GetString, GetByte and GetDouble throw on database NULL, so every
        /// column read with them must come back non-null. Such an exception goes to the catch block
        /// of Refresh or Get.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key. Reading it also resets _projectOverviewID, so the snapshot of
            // a newly inserted ID is set here when Refresh runs after an insert.
            ProjectOverviewID = _projectOverviewID = rs.GetInt32(0); //int
            ZENLAVOStorLoc = _zenlaVoStorLoc = rs.GetInt32(1); //int
            // Strings pass through Utilities.EvalStringIgnoreTab, and the result goes into both
            // property and snapshot. Later change detection therefore compares edits against that
            // processed value, not against the raw column text.
            Salesperson = _salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ProjectManager = _projectManager = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PrimaryCustomerID = _primaryCustomerID = rs.GetInt32(4); //int
            CustomerContact = _customerContact = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ProjectName = _projectName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ProjectType = _projectType = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // The three date columns are read as strings and handed to Date.DateFromString, which
            // matches the 9-character sizes declared for them.
            NextContactDate = _nextContactDate = Date.DateFromString(rs.GetString(9));
            ProjectStartDate = _projectStartDate = Date.DateFromString(rs.GetString(10));
            BidDueDate = _bidDueDate = Date.DateFromString(rs.GetString(11));
            Zone = _zone = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            SiteStreet1 = _siteStreet1 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            SiteStreet2 = _siteStreet2 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            SiteCity = _siteCity = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            SiteState = _siteState = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            SiteZip = _siteZip = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            SitePhone = _sitePhone = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            SiteMobile = _siteMobile = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            SiteFax = _siteFax = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Models = _models = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            // Flag columns are read with GetByte, which needs a tinyint column, and turned into
            // bool by Utilities.ConvertType with false as its second argument. TaxMethod, OELabor,
            // OE1CA, OECreateNotes and BCOReplaceP are read the same way.
            OnSiteDC = _onSiteDC = Utilities.ConvertType(rs.GetByte(23), false); //bool
            Nextel = _nextel = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            JobCity = _jobCity = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            JobCounty = _jobCounty = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            JobZipCode = _jobZipCode = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            TaxMethod = _taxMethod = Utilities.ConvertType(rs.GetByte(28), false); //bool
            SalesTaxMethod = _salesTaxMethod = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            // GetDouble succeeds only for a SQL float column, so both percent columns must keep
            // that type.
            SalesTaxPercent = _salesTaxPercent = rs.GetDouble(30); //double
            UseTaxPercent = _useTaxPercent = rs.GetDouble(31); //double
            JobTypeID = _jobTypeID = rs.GetInt32(32); //int
            OELabor = _oELabor = Utilities.ConvertType(rs.GetByte(33), false); //bool
            OtherContact = _otherContact = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            OtherContactTitle = _otherContactTitle = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            OE1CA = _oE1CA = Utilities.ConvertType(rs.GetByte(36), false); //bool
            OECreateNotes = _oECreateNotes = Utilities.ConvertType(rs.GetByte(37), false); //bool
            UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            Map = _map = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            HBMSRPath = _hBMSRPath = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            // Only the two audit timestamps go through SqlHelper.GetNullableDate into DateTime?
            // properties. Their ordinals, 42 and 44, alternate with the audit name strings at 41
            // and 43.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 42);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 44);
            BCOReplaceP = _bCOReplaceP = Utilities.ConvertType(rs.GetByte(45), false); //bool
        }
        #endregion

        #region Merge

        /// <summary>
        /// Copies every value except ProjectOverviewID from another instance into this one's
        /// properties only. Snapshots are left alone, so each copied value that differs from this
        /// object's loaded state becomes a pending change. The next Save writes those changes to
        /// this object's own row, not to the source's.
        /// </summary>
        public void Merge(VProjectOverview vprojectoverview)
        {

            // A null argument copies nothing, but AddOnInit(false) below still runs.
            if (vprojectoverview != null)
            {
                ZENLAVOStorLoc = vprojectoverview.ZENLAVOStorLoc;
                Salesperson = vprojectoverview.Salesperson;
                ProjectManager = vprojectoverview.ProjectManager;
                PrimaryCustomerID = vprojectoverview.PrimaryCustomerID;
                CustomerContact = vprojectoverview.CustomerContact;
                ProjectName = vprojectoverview.ProjectName;
                Status = vprojectoverview.Status;
                ProjectType = vprojectoverview.ProjectType;
                NextContactDate = vprojectoverview.NextContactDate;
                ProjectStartDate = vprojectoverview.ProjectStartDate;
                BidDueDate = vprojectoverview.BidDueDate;
                Zone = vprojectoverview.Zone;
                SiteStreet1 = vprojectoverview.SiteStreet1;
                SiteStreet2 = vprojectoverview.SiteStreet2;
                SiteCity = vprojectoverview.SiteCity;
                SiteState = vprojectoverview.SiteState;
                SiteZip = vprojectoverview.SiteZip;
                SitePhone = vprojectoverview.SitePhone;
                SiteMobile = vprojectoverview.SiteMobile;
                SiteFax = vprojectoverview.SiteFax;
                Units = vprojectoverview.Units;
                Models = vprojectoverview.Models;
                OnSiteDC = vprojectoverview.OnSiteDC;
                Nextel = vprojectoverview.Nextel;
                JobCity = vprojectoverview.JobCity;
                JobCounty = vprojectoverview.JobCounty;
                JobZipCode = vprojectoverview.JobZipCode;
                TaxMethod = vprojectoverview.TaxMethod;
                SalesTaxMethod = vprojectoverview.SalesTaxMethod;
                SalesTaxPercent = vprojectoverview.SalesTaxPercent;
                UseTaxPercent = vprojectoverview.UseTaxPercent;
                JobTypeID = vprojectoverview.JobTypeID;
                OELabor = vprojectoverview.OELabor;
                OtherContact = vprojectoverview.OtherContact;
                OtherContactTitle = vprojectoverview.OtherContactTitle;
                OE1CA = vprojectoverview.OE1CA;
                OECreateNotes = vprojectoverview.OECreateNotes;
                UnusedString = vprojectoverview.UnusedString;
                Map = vprojectoverview.Map;
                HBMSRPath = vprojectoverview.HBMSRPath;
                // The audit properties are copied too. Save never writes them, but
                // LastChangedDateTime feeds the update's WHERE clause, so after a merge the
                // concurrency test uses the other instance's timestamp instead of this one's.
                InsertedBy = vprojectoverview.InsertedBy;
                InsertedDateTime = vprojectoverview.InsertedDateTime;
                LastChangedBy = vprojectoverview.LastChangedBy;
                LastChangedDateTime = vprojectoverview.LastChangedDateTime;
                BCOReplaceP = vprojectoverview.BCOReplaceP;
            }

            AddOnInit(false);
        }

        #endregion

        #region Properties

        #region ProjectOverviewID

        /// <summary>
        /// Set only from inside the assembly: by the constructors, Init, ResetFromCached, the
        /// insert branch of Save and Delete. Whether it is zero selects insert or update in Save,
        /// and it alone drives Equals and GetHashCode.
        /// </summary>
        public int ProjectOverviewID
        {
            get; internal set;
        }
        #endregion

        #region ZENLAVOStorLoc

        /// <summary>
        /// Plain auto-properties hold the current, possibly edited values, and the matching
        /// underscore field holds the loaded value that Save compares against. The same pairing
        /// applies to every property below.
        /// </summary>
        public int ZENLAVOStorLoc
        {
            get; set;
        }
        #endregion

        #region Salesperson

        public String Salesperson
        {
            get; set;
        }
        #endregion

        #region ProjectManager

        public String ProjectManager
        {
            get; set;
        }
        #endregion

        #region PrimaryCustomerID

        public int PrimaryCustomerID
        {
            get; set;
        }
        #endregion

        #region CustomerContact

        public String CustomerContact
        {
            get; set;
        }
        #endregion

        #region ProjectName

        public String ProjectName
        {
            get; set;
        }
        #endregion

        #region Status

        public String Status
        {
            get; set;
        }
        #endregion

        #region ProjectType

        public String ProjectType
        {
            get; set;
        }
        #endregion

        #region NextContactDate

        /// <summary>
        /// Uses the Date type rather than DateTime. Save compares it to its snapshot with != and
        /// binds it without an explicit SqlDbType.
        /// </summary>
        public Date NextContactDate
        {
            get; set;
        }
        #endregion

        #region ProjectStartDate

        public Date ProjectStartDate
        {
            get; set;
        }
        #endregion

        #region BidDueDate

        public Date BidDueDate
        {
            get; set;
        }
        #endregion

        #region Zone

        public String Zone
        {
            get; set;
        }
        #endregion

        #region SiteStreet1

        public String SiteStreet1
        {
            get; set;
        }
        #endregion

        #region SiteStreet2

        public String SiteStreet2
        {
            get; set;
        }
        #endregion

        #region SiteCity

        public String SiteCity
        {
            get; set;
        }
        #endregion

        #region SiteState

        public String SiteState
        {
            get; set;
        }
        #endregion

        #region SiteZip

        public String SiteZip
        {
            get; set;
        }
        #endregion

        #region SitePhone

        public String SitePhone
        {
            get; set;
        }
        #endregion

        #region SiteMobile

        public String SiteMobile
        {
            get; set;
        }
        #endregion

        #region SiteFax

        public String SiteFax
        {
            get; set;
        }
        #endregion

        #region Units

        public String Units
        {
            get; set;
        }
        #endregion

        #region Models

        public String Models
        {
            get; set;
        }
        #endregion

        #region OnSiteDC

        public bool OnSiteDC
        {
            get; set;
        }
        #endregion

        #region Nextel

        public String Nextel
        {
            get; set;
        }
        #endregion

        #region JobCity

        public String JobCity
        {
            get; set;
        }
        #endregion

        #region JobCounty

        public String JobCounty
        {
            get; set;
        }
        #endregion

        #region JobZipCode

        public String JobZipCode
        {
            get; set;
        }
        #endregion

        #region TaxMethod

        public bool TaxMethod
        {
            get; set;
        }
        #endregion

        #region SalesTaxMethod

        public String SalesTaxMethod
        {
            get; set;
        }
        #endregion

        #region SalesTaxPercent

        /// <summary>
        /// Save compares this to its snapshot with an exact !=, so any difference in the double,
        /// however small, puts the column into the update.
        /// </summary>
        public double SalesTaxPercent
        {
            get; set;
        }
        #endregion

        #region UseTaxPercent

        public double UseTaxPercent
        {
            get; set;
        }
        #endregion

        #region JobTypeID

        public int JobTypeID
        {
            get; set;
        }
        #endregion

        #region OELabor

        public bool OELabor
        {
            get; set;
        }
        #endregion

        #region OtherContact

        public String OtherContact
        {
            get; set;
        }
        #endregion

        #region OtherContactTitle

        public String OtherContactTitle
        {
            get; set;
        }
        #endregion

        #region OE1CA

        public bool OE1CA
        {
            get; set;
        }
        #endregion

        #region OECreateNotes

        public bool OECreateNotes
        {
            get; set;
        }
        #endregion

        #region UnusedString

        public String UnusedString
        {
            get; set;
        }
        #endregion

        #region Map

        public String Map
        {
            get; set;
        }
        #endregion

        #region HBMSRPath

        public String HBMSRPath
        {
            get; set;
        }
        #endregion

        #region InsertedBy

        /// <summary>
        /// The four audit properties have internal setters and never appear in Save's SET or INSERT
        /// lists. Their values reach this object only through the constructors, Init, Merge,
        /// ResetFromCached and the reset after Delete.
        /// </summary>
        public String InsertedBy
        {
            get; internal set;
        }
        #endregion

        #region InsertedDateTime

        public DateTime? InsertedDateTime
        {
            get; internal set;
        }
        #endregion

        #region LastChangedBy

        public String LastChangedBy
        {
            get; internal set;
        }
        #endregion

        #region LastChangedDateTime

        /// <summary>
        /// Save uses this as its concurrency guard: the UPDATE matches the row only while the
        /// column still holds this property's value.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get; internal set;
        }
        #endregion

        #region BCOReplaceP

        public bool BCOReplaceP
        {
            get; set;
        }
        #endregion

        #endregion

        #region Model methods

        /// <summary>
        /// An object counts as stored as soon as its ID is non-zero. No query is made, so the
        /// answer depends only on the in-memory key until Delete here resets it.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return ProjectOverviewID != 0;
            }
        }

        /// <summary>
        /// Always the negation of ExistsInDatabase, so it is true exactly when ProjectOverviewID is
        /// 0.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Returns the ID as text. A new record yields "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return ProjectOverviewID.ToString();
            }
        }
        /// <summary>
        /// Returns the TABLE constant, which is the same text ToString returns.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Writes this object to the database and reports the outcome in an OperationResponseList
        /// instead of throwing. A non-zero ID takes the UPDATE branch and zero takes the INSERT
        /// branch. Each branch runs PreSave, then validation unless skipValidation is set, then the
        /// SQL only if the response holds no error yet. After a successful write, Refresh reloads
        /// the row so properties and snapshots agree again. Exceptions are logged and added to the
        /// response.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it. If the failure came first, the catch block
            // builds one.
            OperationResponseList response = null;

            IDataValidator validator = null;

            try
            {

                // Each call takes a command from DbLogon.SqlCommand and disposes it when the using
                // block ends, so parameters bound here belong to this call only.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // The branch is chosen once, from the ID. An insert that succeeds sets the ID,
                    // but the rest of this call still follows the insert path.
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave receives the response before validation runs, so it runs even
                        // when validation later fails.
                        PreSave(response, skipValidation);

                        // Validation here uses ModelOperation.Update, and the other branch uses
                        // Insert. Its result is stored on the response, and the next check reads
                        // response.IsError to decide whether any SQL runs.
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {

                            // first decides whether a comma goes before the next assignment, and
                            // actuallyUpdate records whether any column changed. Columns are
                            // tested in field order, not in edit order. Example: after a Get,
                            // changing only Status and Zone yields SET
                            // [Status]=@Status,[Zone]=@Zone, with a comma only before the second.
                            // For strings, numbers and flags, setting a property back to its
                            // loaded value leaves it out again, because the test compares values.
                            bool first = true;
                            bool actuallyUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[VProjectOverview] SET ";



                            // Each block below follows one pattern: compare the property with its
                            // snapshot, append one assignment and bind one parameter of the same
                            // name. Adding a column means adding a block here, a parameter in the
                            // INSERT branch, a column in BASE_QUERY and an ordinal in Init.
                            if (ZENLAVOStorLoc != _zenlaVoStorLoc)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ZENLAVOStorLoc]=@ZENLAVOStorLoc";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOStorLoc", ZENLAVOStorLoc);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Salesperson != _salesperson)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Salesperson]=@Salesperson";
                                // EvalSqlString(false, true, ...) prepares the value
                                // before it is bound.
                                SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesperson));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (ProjectManager != _projectManager)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectManager]=@ProjectManager";
                                SqlHelper.AddWithValue(cmd, "@ProjectManager", SqlDbType.VarChar, PROJECTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectManager));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (PrimaryCustomerID != _primaryCustomerID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PrimaryCustomerID]=@PrimaryCustomerID";
                                SqlHelper.AddWithValue(cmd, "@PrimaryCustomerID", PrimaryCustomerID);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (CustomerContact != _customerContact)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustomerContact]=@CustomerContact";
                                SqlHelper.AddWithValue(cmd, "@CustomerContact", SqlDbType.VarChar, CUSTOMERCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, CustomerContact));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (ProjectName != _projectName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectName]=@ProjectName";
                                SqlHelper.AddWithValue(cmd, "@ProjectName", SqlDbType.VarChar, PROJECTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectName));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Status != _status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Status));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (ProjectType != _projectType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectType]=@ProjectType";
                                SqlHelper.AddWithValue(cmd, "@ProjectType", SqlDbType.VarChar, PROJECTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectType));
                                actuallyUpdate = true;
                                first = false;
                            }
                            // Dates are compared with the Date type's != and bound through the
                            // untyped AddWithValue overload, so choosing the SQL type is left to
                            // SqlHelper.
                            if (NextContactDate != _nextContactDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NextContactDate]=@NextContactDate";
                                SqlHelper.AddWithValue(cmd, "@NextContactDate", NextContactDate);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (ProjectStartDate != _projectStartDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjectStartDate]=@ProjectStartDate";
                                SqlHelper.AddWithValue(cmd, "@ProjectStartDate", ProjectStartDate);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (BidDueDate != _bidDueDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BidDueDate]=@BidDueDate";
                                SqlHelper.AddWithValue(cmd, "@BidDueDate", BidDueDate);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Zone != _zone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Zone]=@Zone";
                                SqlHelper.AddWithValue(cmd, "@Zone", SqlDbType.VarChar, ZONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zone));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteStreet1 != _siteStreet1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteStreet1]=@SiteStreet1";
                                SqlHelper.AddWithValue(cmd, "@SiteStreet1", SqlDbType.VarChar, SITESTREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteStreet1));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteStreet2 != _siteStreet2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteStreet2]=@SiteStreet2";
                                SqlHelper.AddWithValue(cmd, "@SiteStreet2", SqlDbType.VarChar, SITESTREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteStreet2));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteCity != _siteCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteCity]=@SiteCity";
                                SqlHelper.AddWithValue(cmd, "@SiteCity", SqlDbType.VarChar, SITECITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteCity));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteState != _siteState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteState]=@SiteState";
                                SqlHelper.AddWithValue(cmd, "@SiteState", SqlDbType.VarChar, SITESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteState));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteZip != _siteZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteZip]=@SiteZip";
                                SqlHelper.AddWithValue(cmd, "@SiteZip", SqlDbType.VarChar, SITEZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteZip));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SitePhone != _sitePhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SitePhone]=@SitePhone";
                                SqlHelper.AddWithValue(cmd, "@SitePhone", SqlDbType.VarChar, SITEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SitePhone));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteMobile != _siteMobile)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteMobile]=@SiteMobile";
                                SqlHelper.AddWithValue(cmd, "@SiteMobile", SqlDbType.VarChar, SITEMOBILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteMobile));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SiteFax != _siteFax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SiteFax]=@SiteFax";
                                SqlHelper.AddWithValue(cmd, "@SiteFax", SqlDbType.VarChar, SITEFAX_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteFax));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Units != _units)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Models != _models)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Models]=@Models";
                                SqlHelper.AddWithValue(cmd, "@Models", SqlDbType.VarChar, MODELS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Models));
                                actuallyUpdate = true;
                                first = false;
                            }
                            // Flags are bound as C# bool through the untyped overload. On the way
                            // back, Init reads the same column with GetByte.
                            if (OnSiteDC != _onSiteDC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OnSiteDC]=@OnSiteDC";
                                SqlHelper.AddWithValue(cmd, "@OnSiteDC", OnSiteDC);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Nextel != _nextel)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Nextel]=@Nextel";
                                SqlHelper.AddWithValue(cmd, "@Nextel", SqlDbType.VarChar, NEXTEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Nextel));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (JobCity != _jobCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobCity]=@JobCity";
                                SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobCity));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (JobCounty != _jobCounty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobCounty]=@JobCounty";
                                SqlHelper.AddWithValue(cmd, "@JobCounty", SqlDbType.VarChar, JOBCOUNTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobCounty));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (JobZipCode != _jobZipCode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobZipCode]=@JobZipCode";
                                SqlHelper.AddWithValue(cmd, "@JobZipCode", SqlDbType.VarChar, JOBZIPCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobZipCode));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (TaxMethod != _taxMethod)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TaxMethod]=@TaxMethod";
                                SqlHelper.AddWithValue(cmd, "@TaxMethod", TaxMethod);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SalesTaxMethod != _salesTaxMethod)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalesTaxMethod]=@SalesTaxMethod";
                                // SalesTaxMethod has no size constant. It is bound as Char with
                                // length 1, as UnusedString is further down.
                                SqlHelper.AddWithValue(cmd, "@SalesTaxMethod", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, SalesTaxMethod));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (SalesTaxPercent != _salesTaxPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalesTaxPercent]=@SalesTaxPercent";
                                SqlHelper.AddWithValue(cmd, "@SalesTaxPercent", SalesTaxPercent);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (UseTaxPercent != _useTaxPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UseTaxPercent]=@UseTaxPercent";
                                SqlHelper.AddWithValue(cmd, "@UseTaxPercent", UseTaxPercent);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (JobTypeID != _jobTypeID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobTypeID]=@JobTypeID";
                                SqlHelper.AddWithValue(cmd, "@JobTypeID", JobTypeID);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (OELabor != _oELabor)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OELabor]=@OELabor";
                                SqlHelper.AddWithValue(cmd, "@OELabor", OELabor);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (OtherContact != _otherContact)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OtherContact]=@OtherContact";
                                SqlHelper.AddWithValue(cmd, "@OtherContact", SqlDbType.VarChar, OTHERCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherContact));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (OtherContactTitle != _otherContactTitle)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OtherContactTitle]=@OtherContactTitle";
                                SqlHelper.AddWithValue(cmd, "@OtherContactTitle", SqlDbType.VarChar, OTHERCONTACTTITLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherContactTitle));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (OE1CA != _oE1CA)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OE1CA]=@OE1CA";
                                SqlHelper.AddWithValue(cmd, "@OE1CA", OE1CA);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (OECreateNotes != _oECreateNotes)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OECreateNotes]=@OECreateNotes";
                                SqlHelper.AddWithValue(cmd, "@OECreateNotes", OECreateNotes);
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (UnusedString != _unusedString)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
                                SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, UnusedString));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (Map != _map)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Map]=@Map";
                                SqlHelper.AddWithValue(cmd, "@Map", SqlDbType.VarChar, MAP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Map));
                                actuallyUpdate = true;
                                first = false;
                            }
                            if (HBMSRPath != _hBMSRPath)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HBMSRPath]=@HBMSRPath";
                                SqlHelper.AddWithValue(cmd, "@HBMSRPath", SqlDbType.VarChar, HBMSRPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, HBMSRPath));
                                actuallyUpdate = true;
                                first = false;
                            }
                            // BCOReplaceP is the last writable column. ProjectOverviewID and the
                            // four audit columns have no block, so edits to them never reach the
                            // database through Save.
                            if (BCOReplaceP != _bCOReplaceP)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BCOReplaceP]=@BCOReplaceP";
                                SqlHelper.AddWithValue(cmd, "@BCOReplaceP", BCOReplaceP);
                                actuallyUpdate = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no column changed. In that
                            // case the text is never executed, because actuallyUpdate stays false.
                            cmd.CommandText += " WHERE [ProjectOverviewID]=@ProjectOverviewID ";
                            SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);

                            // Optimistic concurrency: the UPDATE hits the row only if
                            // LastChangedDateTime still equals this object's value. A null value
                            // needs IS NULL, because in SQL a comparison with NULL through = is
                            // never true. If another writer has changed the column since this
                            // object loaded it, the statement matches no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column nothing is executed, no "Save" result is
                            // added and Refresh is skipped, but PostSave still runs.
                            if (actuallyUpdate)
                            {
                                // ExecuteUpdateWithErrorReporting receives the command and the
                                // number 1. Its SqlResponse is added to the response under the key
                                // "Save".
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading rewrites every property and snapshot from the row.
                                    // A second Save with no edits then sends nothing, and
                                    // LastChangedDateTime takes whatever value the row now holds
                                    // for the next concurrency test. Refresh's bool result is not
                                    // used here; if it finds no row, the values stay as they were.
                                    Refresh();
                                }
                            }


                            // PostSave runs whenever the response held no error before the SQL
                            // step, including after a failed SQL result.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert branch: the same PreSave, validation and error gate as the
                        // update, with ModelOperation.Insert.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {


                            // Every writable column goes in, 41 of them, whatever their values.
                            // ProjectOverviewID is left for the database to assign, and the four
                            // audit columns are not listed. The bindings below must keep exactly
                            // one AddWithValue for each @name in this text.
                            cmd.CommandText = "INSERT INTO [dbo].[VProjectOverview] ([ZENLAVOStorLoc],[Salesperson],[ProjectManager],[PrimaryCustomerID],[CustomerContact],[ProjectName],[Status],[ProjectType],[NextContactDate],[ProjectStartDate],[BidDueDate],[Zone],[SiteStreet1],[SiteStreet2],[SiteCity],[SiteState],[SiteZip],[SitePhone],[SiteMobile],[SiteFax],[Units],[Models],[OnSiteDC],[Nextel],[JobCity],[JobCounty],[JobZipCode],[TaxMethod],[SalesTaxMethod],[SalesTaxPercent],[UseTaxPercent],[JobTypeID],[OELabor],[OtherContact],[OtherContactTitle],[OE1CA],[OECreateNotes],[UnusedString],[Map],[HBMSRPath],[BCOReplaceP]) VALUES (@ZENLAVOStorLoc,@Salesperson,@ProjectManager,@PrimaryCustomerID,@CustomerContact,@ProjectName,@Status,@ProjectType,@NextContactDate,@ProjectStartDate,@BidDueDate,@Zone,@SiteStreet1,@SiteStreet2,@SiteCity,@SiteState,@SiteZip,@SitePhone,@SiteMobile,@SiteFax,@Units,@Models,@OnSiteDC,@Nextel,@JobCity,@JobCounty,@JobZipCode,@TaxMethod,@SalesTaxMethod,@SalesTaxPercent,@UseTaxPercent,@JobTypeID,@OELabor,@OtherContact,@OtherContactTitle,@OE1CA,@OECreateNotes,@UnusedString,@Map,@HBMSRPath,@BCOReplaceP)";
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOStorLoc", ZENLAVOStorLoc);
                            SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesperson));
                            SqlHelper.AddWithValue(cmd, "@ProjectManager", SqlDbType.VarChar, PROJECTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectManager));
                            SqlHelper.AddWithValue(cmd, "@PrimaryCustomerID", PrimaryCustomerID);
                            SqlHelper.AddWithValue(cmd, "@CustomerContact", SqlDbType.VarChar, CUSTOMERCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, CustomerContact));
                            SqlHelper.AddWithValue(cmd, "@ProjectName", SqlDbType.VarChar, PROJECTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectName));
                            SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Status));
                            SqlHelper.AddWithValue(cmd, "@ProjectType", SqlDbType.VarChar, PROJECTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProjectType));
                            // The three dates are bound without a SqlDbType, as in the update
                            // branch.
                            SqlHelper.AddWithValue(cmd, "@NextContactDate", NextContactDate);
                            SqlHelper.AddWithValue(cmd, "@ProjectStartDate", ProjectStartDate);
                            SqlHelper.AddWithValue(cmd, "@BidDueDate", BidDueDate);
                            SqlHelper.AddWithValue(cmd, "@Zone", SqlDbType.VarChar, ZONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zone));
                            SqlHelper.AddWithValue(cmd, "@SiteStreet1", SqlDbType.VarChar, SITESTREET1_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteStreet1));
                            SqlHelper.AddWithValue(cmd, "@SiteStreet2", SqlDbType.VarChar, SITESTREET2_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteStreet2));
                            SqlHelper.AddWithValue(cmd, "@SiteCity", SqlDbType.VarChar, SITECITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteCity));
                            SqlHelper.AddWithValue(cmd, "@SiteState", SqlDbType.VarChar, SITESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteState));
                            SqlHelper.AddWithValue(cmd, "@SiteZip", SqlDbType.VarChar, SITEZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteZip));
                            SqlHelper.AddWithValue(cmd, "@SitePhone", SqlDbType.VarChar, SITEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SitePhone));
                            SqlHelper.AddWithValue(cmd, "@SiteMobile", SqlDbType.VarChar, SITEMOBILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteMobile));
                            SqlHelper.AddWithValue(cmd, "@SiteFax", SqlDbType.VarChar, SITEFAX_SIZE, AbstractBaseModel.EvalSqlString(false, true, SiteFax));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@Models", SqlDbType.VarChar, MODELS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Models));
                            SqlHelper.AddWithValue(cmd, "@OnSiteDC", OnSiteDC);
                            SqlHelper.AddWithValue(cmd, "@Nextel", SqlDbType.VarChar, NEXTEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Nextel));
                            SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobCity));
                            SqlHelper.AddWithValue(cmd, "@JobCounty", SqlDbType.VarChar, JOBCOUNTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobCounty));
                            SqlHelper.AddWithValue(cmd, "@JobZipCode", SqlDbType.VarChar, JOBZIPCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobZipCode));
                            SqlHelper.AddWithValue(cmd, "@TaxMethod", TaxMethod);
                            SqlHelper.AddWithValue(cmd, "@SalesTaxMethod", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, SalesTaxMethod));
                            SqlHelper.AddWithValue(cmd, "@SalesTaxPercent", SalesTaxPercent);
                            SqlHelper.AddWithValue(cmd, "@UseTaxPercent", UseTaxPercent);
                            SqlHelper.AddWithValue(cmd, "@JobTypeID", JobTypeID);
                            SqlHelper.AddWithValue(cmd, "@OELabor", OELabor);
                            SqlHelper.AddWithValue(cmd, "@OtherContact", SqlDbType.VarChar, OTHERCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherContact));
                            SqlHelper.AddWithValue(cmd, "@OtherContactTitle", SqlDbType.VarChar, OTHERCONTACTTITLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherContactTitle));
                            SqlHelper.AddWithValue(cmd, "@OE1CA", OE1CA);
                            SqlHelper.AddWithValue(cmd, "@OECreateNotes", OECreateNotes);
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, UnusedString));
                            SqlHelper.AddWithValue(cmd, "@Map", SqlDbType.VarChar, MAP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Map));
                            SqlHelper.AddWithValue(cmd, "@HBMSRPath", SqlDbType.VarChar, HBMSRPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, HBMSRPath));
                            SqlHelper.AddWithValue(cmd, "@BCOReplaceP", BCOReplaceP);
                            // ExecuteInsertWithIdentityWithErrorReporting returns a SqlResponse
                            // whose Identity is read below as the new key once the insert
                            // succeeds.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // The ID must be set before Refresh, because Refresh selects by
                                // ProjectOverviewID. After this line ExistsInDatabase is true, so
                                // the next Save updates. Refresh then loads the audit columns and
                                // replaces all snapshots, so the object looks freshly loaded.
                                ProjectOverviewID = result.Identity; ;
                                Refresh();
                            }

                            // As in the update branch, PostSave follows the SQL step whether or
                            // not it succeeded.
                            PostSave(response, skipValidation);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception thrown inside the try, for example by command creation or SQL
                // execution, ends up here instead of reaching the caller.
                LOG.Error(e);
                // A failure before either branch built the response leaves it null. One is created
                // here, with Update or Insert chosen from the ID at this moment, so the caller
                // always gets a response.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;

        }

        /// <summary>
        /// Reloads this object's row by ProjectOverviewID and returns whether it was found. On
        /// success Init overwrites every property and snapshot, discarding unsaved edits. When no
        /// row matches, as for an unsaved object with ID 0 unless a row with that key exists, the
        /// object is left untouched and false is returned. Any exception is logged and also yields
        /// false.
        /// </summary>
        public override bool Refresh()
        {
            bool exists = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause is appended directly, and
                    // the read carries the NOLOCK hint with it.
                    cmd.CommandText = VProjectOverview.BASE_QUERY
                                        + "WHERE [ProjectOverviewID]=@ProjectOverviewID";
                    SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row read is used, and any further rows are ignored.
                        if (rs.Read())
                        {
                            Init(rs);
                            exists = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure yields false. If Init threw partway through the row, the properties
                // it had already set keep their new values.
                LOG.Error(e);
                exists = false;
            }
            return exists;

        }


        /// <summary>
        /// Loads a single row by key. It returns null both when no row matches and when an
        /// exception occurs, so the result alone does not tell the two apart; the log holds the
        /// exception.
        /// </summary>
        public static VProjectOverview Get(int ProjectOverviewID)
        {
            VProjectOverview obj = null;
            try
            {


                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Same lookup as Refresh, but it builds a new object instead of overwriting an
                    // existing one.
                    cmd.CommandText = VProjectOverview.BASE_QUERY
                                        + "WHERE [ProjectOverviewID]=@ProjectOverviewID";
                    SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and AddOnInit, so the returned
                            // object starts with no pending changes.
                            obj = new VProjectOverview(rs);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                obj = null;
            }
            return obj;
        }


        /// <summary>
        /// Loads every row whose ProjectOverviewID is in the given list. Without an ORDER BY, SQL
        /// Server returns rows in no guaranteed order, so the result need not follow the input
        /// order. Keys with no row are simply absent.
        /// </summary>
        public static List<VProjectOverview> Get(List<int> ProjectOverviewID)
        {

            List<VProjectOverview> returnList = new List<VProjectOverview>();
            try
            {


                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = VProjectOverview.BASE_QUERY
                                        + "WHERE ";
                    // The command text ends in WHERE, and SqlHelper.AddSqlInClause is given
                    // "@Param", the column name and the ID list to complete the condition and bind
                    // its values. The two false arguments are passed as they stand.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[ProjectOverviewID]", ProjectOverviewID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Each row becomes a separate instance through the reader constructor.
                        while (rs.Read())
                        {
                            returnList.Add(new VProjectOverview(rs));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On an exception, any rows read so far are dropped and an empty list is returned,
                // the same result as when nothing matches.
                returnList = new List<VProjectOverview>();
            }
            return returnList;
        }

        /// <summary>
        /// Discards unsaved edits by copying every snapshot back into its property, with no
        /// database call. Afterwards Save's update branch finds nothing changed. Example: load a
        /// row, change ProjectName, call this, and ProjectName again holds the loaded text. A key
        /// set through the property alone is undone too, because ProjectOverviewID is restored from
        /// its snapshot.
        /// </summary>
        public void ResetFromCached()
        {

            ProjectOverviewID = _projectOverviewID;
            ZENLAVOStorLoc = _zenlaVoStorLoc;
            Salesperson = _salesperson;
            ProjectManager = _projectManager;
            PrimaryCustomerID = _primaryCustomerID;
            CustomerContact = _customerContact;
            ProjectName = _projectName;
            Status = _status;
            ProjectType = _projectType;
            NextContactDate = _nextContactDate;
            ProjectStartDate = _projectStartDate;
            BidDueDate = _bidDueDate;
            Zone = _zone;
            SiteStreet1 = _siteStreet1;
            SiteStreet2 = _siteStreet2;
            SiteCity = _siteCity;
            SiteState = _siteState;
            SiteZip = _siteZip;
            SitePhone = _sitePhone;
            SiteMobile = _siteMobile;
            SiteFax = _siteFax;
            Units = _units;
            Models = _models;
            OnSiteDC = _onSiteDC;
            Nextel = _nextel;
            JobCity = _jobCity;
            JobCounty = _jobCounty;
            JobZipCode = _jobZipCode;
            TaxMethod = _taxMethod;
            SalesTaxMethod = _salesTaxMethod;
            SalesTaxPercent = _salesTaxPercent;
            UseTaxPercent = _useTaxPercent;
            JobTypeID = _jobTypeID;
            OELabor = _oELabor;
            OtherContact = _otherContact;
            OtherContactTitle = _otherContactTitle;
            OE1CA = _oE1CA;
            OECreateNotes = _oECreateNotes;
            UnusedString = _unusedString;
            Map = _map;
            HBMSRPath = _hBMSRPath;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            BCOReplaceP = _bCOReplaceP;
        }

        /// <summary>
        /// Deletes this object's row by key after validation with ModelOperation.Delete, unless
        /// validation is skipped. Unlike Save, there is no PreSave call before the SQL and no
        /// concurrency test on LastChangedDateTime. On success the key and audit values are cleared
        /// but the other properties keep their values. A following Save therefore takes the insert
        /// branch and writes them as a new row with a new ID.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created up front, so the catch block can always add to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {

                        // Only the key goes into the WHERE clause.
                        cmd.CommandText = "DELETE FROM [dbo].[VProjectOverview] WHERE [ProjectOverviewID]=@ProjectOverviewID";
                        SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);

                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", result);
                        // PostDelete runs after the SQL whether it succeeded or not, and before
                        // the reset below, so it still sees the old ID and audit values.
                        PostDelete(response);
                        if (!result.IsError)
                        {
                            // Properties and snapshots are cleared together, which puts the object
                            // back in the unsaved state: ExistsInDatabase turns false, and Equals
                            // and GetHashCode now use 0.
                            ProjectOverviewID = _projectOverviewID = 0;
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
                // The exception is logged and added under "Delete". If it came before the reset,
                // the ID stays as it was.
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;

        }


        /// <summary>
        /// Returns fixed text rather than any field value, so all instances print the same.
        /// </summary>
        public override String ToString()
        {
            return "VProjectOverview";
        }

        /// <summary>
        /// Identity is the key alone. Any two instances with the same ProjectOverviewID, subclasses
        /// included, are equal whatever their other values, and all unsaved instances, whose ID is
        /// 0, are equal to each other.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null &&
                obj is VProjectOverview &&
                ((VProjectOverview)obj).ProjectOverviewID == ProjectOverviewID;
        }

        /// <summary>
        /// Hashes only the key, to match Equals. Save's insert and Delete both change the key, so
        /// an instance used as a key in a hashed collection gets a different hash after those
        /// calls.
        /// </summary>
        public override int GetHashCode()
        {
            return ProjectOverviewID.GetHashCode();
        }
        #endregion

    }
}
