/*
 * Maps one row of the dbo.VProject table onto an object, and reads, inserts, updates and deletes
 * that row through SqlCommand objects taken from DbLogon. Each column has a public property for
 * the working value and a private cache field for the value last loaded. Constructors and Init set
 * both, while callers change only the properties. Save compares each property with its cache
 * field, so an update writes only changed columns and filters on ProjectID and
 * LastChangedDateTime. After a successful write, Refresh re-reads the row through Init so property
 * and cache agree again. A ProjectID of zero marks an object that Save will insert.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Supplies AbstractModel's abstract members: the existence test, friendly identity and name,
    /// Save, Refresh and Delete. PreSave, PostSave, PostDelete, GetDataValidator and AddOnInit are
    /// inherited hooks that this class calls at fixed points in those operations.
    /// </summary>
    public class VProject : AbstractModel
    {
        #region Logger
        /// <summary>
        /// Shared by every instance. Save, Refresh, both Get overloads and Delete catch exceptions,
        /// pass them here with Error, and then return a failure value, so a failure shows up in the
        /// log and not as a thrown exception.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Common.VProject).FullName);
        #endregion

        #region Constants

        /// <summary>
        /// Table name, returned by DefaultFriendlyName. The SQL text in this class spells the table
        /// out as [dbo].[VProject] instead of reading this constant, so renaming the table means
        /// editing both.
        /// </summary>
        public static readonly string TABLE = "VProject";

        /// <summary>
        /// One constant per column, in the same order as BASE_QUERY's select list: ProjectID is
        /// ordinal 0, and LastChangedDateTime, the 67th, is ordinal 66. The SQL strings in this
        /// class write the names literally, so these constants and those strings must be kept in
        /// step by hand.
        /// </summary>
        public static readonly string CN_ProjectID = "ProjectID";
        public static readonly string CN_ProjectOverviewID = "ProjectOverviewID";
        public static readonly string CN_ProjectName = "ProjectName";
        public static readonly string CN_VersionName = "VersionName";
        public static readonly string CN_VersionNumber = "VersionNumber";
        public static readonly string CN_Stage = "Stage";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_DateContract = "DateContract";
        public static readonly string CN_SelectorPricing = "SelectorPricing";
        public static readonly string CN_ProductDescrip1 = "ProductDescrip1";
        public static readonly string CN_ProductDescrip2 = "ProductDescrip2";
        public static readonly string CN_ProductDescrip3 = "ProductDescrip3";
        public static readonly string CN_ProductDescrip4 = "ProductDescrip4";
        public static readonly string CN_ProductDescrip5 = "ProductDescrip5";
        public static readonly string CN_ProductDescrip6 = "ProductDescrip6";
        public static readonly string CN_SACPrtcptn = "SACPrtcptn";
        public static readonly string CN_SACDF = "SACDF";
        public static readonly string CN_Transition = "Transition";
        public static readonly string CN_TUOtherTrim1 = "TUOtherTrim1";
        public static readonly string CN_TUOtherTrim2 = "TUOtherTrim2";
        public static readonly string CN_TUOtherTrim3 = "TUOtherTrim3";
        public static readonly string CN_TUOtherTrim4 = "TUOtherTrim4";
        public static readonly string CN_TUOtherTrim5 = "TUOtherTrim5";
        public static readonly string CN_TUOtherTrim6 = "TUOtherTrim6";
        public static readonly string CN_TUOtherTrim7 = "TUOtherTrim7";
        public static readonly string CN_TUOtherTrim8 = "TUOtherTrim8";
        public static readonly string CN_TUOtherTrim9 = "TUOtherTrim9";
        public static readonly string CN_TUOtherTrim10 = "TUOtherTrim10";
        public static readonly string CN_TUOtherUnder1 = "TUOtherUnder1";
        public static readonly string CN_TUOtherUnder2 = "TUOtherUnder2";
        public static readonly string CN_TUOtherUnder3 = "TUOtherUnder3";
        public static readonly string CN_TUOtherUnder4 = "TUOtherUnder4";
        public static readonly string CN_TUOtherUnder5 = "TUOtherUnder5";
        public static readonly string CN_DisclaimerProposal = "DisclaimerProposal";
        public static readonly string CN_DisclaimerSelector = "DisclaimerSelector";
        public static readonly string CN_Transfer = "Transfer";
        public static readonly string CN_DisclaimerWindows = "DisclaimerWindows";
        public static readonly string CN_Participation = "Participation";
        public static readonly string CN_ProductDescrip7 = "ProductDescrip7";
        public static readonly string CN_ProductDescrip8 = "ProductDescrip8";
        public static readonly string CN_AllColors = "AllColors";
        public static readonly string CN_SACGP = "SACGP";
        public static readonly string CN_UnusedString = "UnusedString";
        public static readonly string CN_SACOEPrtcptn = "SACOEPrtcptn";
        public static readonly string CN_SACOEPrtcptnRFMSID = "SACOEPrtcptnRFMSID";
        public static readonly string CN_SACOEPrtcptnProduct = "SACOEPrtcptnProduct";
        public static readonly string CN_OptPropText1 = "OptPropText1";
        public static readonly string CN_OptPropText2 = "OptPropText2";
        public static readonly string CN_OptPropText3 = "OptPropText3";
        public static readonly string CN_OptPropText4 = "OptPropText4";
        public static readonly string CN_OptPropText5 = "OptPropText5";
        public static readonly string CN_OptPropText6 = "OptPropText6";
        public static readonly string CN_OptPropText7 = "OptPropText7";
        public static readonly string CN_OptPropText8 = "OptPropText8";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_Archived = "Archived";
        public static readonly string CN_CutToSquare = "CutToSquare";
        public static readonly string CN_ReuseWaste = "ReuseWaste";
        public static readonly string CN_ReuseWhere = "ReuseWhere";
        public static readonly string CN_RoundBldrStds = "RoundBldrStds";
        public static readonly string CN_RoundBuyer = "RoundBuyer";
        public static readonly string CN_RoundType = "RoundType";
        public static readonly string CN_AddtlWinCostPerHouse = "AddtlWinCostPerHouse";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum text lengths, passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int PROJECTNAME_SIZE = 50;
        public static readonly int VERSIONNAME_SIZE = 50;
        public static readonly int STAGE_SIZE = 25;
        public static readonly int DATECREATED_SIZE = 9;
        public static readonly int DATECONTRACT_SIZE = 9;
        public static readonly int PRODUCTDESCRIP1_SIZE = 100;
        public static readonly int PRODUCTDESCRIP2_SIZE = 100;
        public static readonly int PRODUCTDESCRIP3_SIZE = 100;
        public static readonly int PRODUCTDESCRIP4_SIZE = 100;
        public static readonly int PRODUCTDESCRIP5_SIZE = 100;
        public static readonly int PRODUCTDESCRIP6_SIZE = 100;
        public static readonly int TUOTHERTRIM1_SIZE = 30;
        public static readonly int TUOTHERTRIM2_SIZE = 30;
        public static readonly int TUOTHERTRIM3_SIZE = 30;
        public static readonly int TUOTHERTRIM4_SIZE = 30;
        public static readonly int TUOTHERTRIM5_SIZE = 30;
        public static readonly int TUOTHERTRIM6_SIZE = 30;
        public static readonly int TUOTHERTRIM7_SIZE = 30;
        public static readonly int TUOTHERTRIM8_SIZE = 30;
        public static readonly int TUOTHERTRIM9_SIZE = 30;
        public static readonly int TUOTHERTRIM10_SIZE = 30;
        public static readonly int TUOTHERUNDER1_SIZE = 30;
        public static readonly int TUOTHERUNDER2_SIZE = 30;
        public static readonly int TUOTHERUNDER3_SIZE = 30;
        public static readonly int TUOTHERUNDER4_SIZE = 30;
        public static readonly int TUOTHERUNDER5_SIZE = 30;
        public static readonly int DISCLAIMERPROPOSAL_SIZE = 499;
        public static readonly int DISCLAIMERSELECTOR_SIZE = 499;
        public static readonly int DISCLAIMERWINDOWS_SIZE = 499;
        public static readonly int PRODUCTDESCRIP7_SIZE = 100;
        public static readonly int PRODUCTDESCRIP8_SIZE = 100;
        public static readonly int SACOEPRTCPTNPRODUCT_SIZE = 80;
        public static readonly int OPTPROPTEXT1_SIZE = 100;
        public static readonly int OPTPROPTEXT2_SIZE = 100;
        public static readonly int OPTPROPTEXT3_SIZE = 100;
        public static readonly int OPTPROPTEXT4_SIZE = 100;
        public static readonly int OPTPROPTEXT5_SIZE = 100;
        public static readonly int OPTPROPTEXT6_SIZE = 100;
        public static readonly int OPTPROPTEXT7_SIZE = 100;
        public static readonly int OPTPROPTEXT8_SIZE = 100;
        public static readonly int REUSEWASTE_SIZE = 10;
        public static readonly int REUSEWHERE_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Query

        /// <summary>
        /// Select list shared by Refresh and both Get overloads. Callers append a WHERE clause,
        /// which is why the string ends with a space. Init reads the columns by ordinal, so this
        /// order is a contract: inserting or moving a column shifts every later index, and Init
        /// would then read the wrong column or throw on a type mismatch. WITH(NOLOCK) lets SQL
        /// Server read without taking shared locks, so a read can see uncommitted changes from
        /// other transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [VProject].[ProjectID],[VProject].[ProjectOverviewID],[VProject].[ProjectName],[VProject].[VersionName],[VProject].[VersionNumber],[VProject].[Stage],[VProject].[DateCreated],[VProject].[DateContract],[VProject].[SelectorPricing],[VProject].[ProductDescrip1],[VProject].[ProductDescrip2],[VProject].[ProductDescrip3],[VProject].[ProductDescrip4],[VProject].[ProductDescrip5],[VProject].[ProductDescrip6],[VProject].[SACPrtcptn],[VProject].[SACDF],[VProject].[Transition],[VProject].[TUOtherTrim1],[VProject].[TUOtherTrim2],[VProject].[TUOtherTrim3],[VProject].[TUOtherTrim4],[VProject].[TUOtherTrim5],[VProject].[TUOtherTrim6],[VProject].[TUOtherTrim7],[VProject].[TUOtherTrim8],[VProject].[TUOtherTrim9],[VProject].[TUOtherTrim10],[VProject].[TUOtherUnder1],[VProject].[TUOtherUnder2],[VProject].[TUOtherUnder3],[VProject].[TUOtherUnder4],[VProject].[TUOtherUnder5],[VProject].[DisclaimerProposal],[VProject].[DisclaimerSelector],[VProject].[Transfer],[VProject].[DisclaimerWindows],[VProject].[Participation],[VProject].[ProductDescrip7],[VProject].[ProductDescrip8],[VProject].[AllColors],[VProject].[SACGP],[VProject].[UnusedString],[VProject].[SACOEPrtcptn],[VProject].[SACOEPrtcptnRFMSID],[VProject].[SACOEPrtcptnProduct],[VProject].[OptPropText1],[VProject].[OptPropText2],[VProject].[OptPropText3],[VProject].[OptPropText4],[VProject].[OptPropText5],[VProject].[OptPropText6],[VProject].[OptPropText7],[VProject].[OptPropText8],[VProject].[Completed],[VProject].[Archived],[VProject].[CutToSquare],[VProject].[ReuseWaste],[VProject].[ReuseWhere],[VProject].[RoundBldrStds],[VProject].[RoundBuyer],[VProject].[RoundType],[VProject].[AddtlWinCostPerHouse],[VProject].[InsertedBy],[VProject].[InsertedDateTime],[VProject].[LastChangedBy],[VProject].[LastChangedDateTime] FROM [dbo].[VProject] WITH(NOLOCK) ";
        #endregion

        #region Cache Variables

        /// <summary>
        /// Holds the values last loaded from the database, one field per column. Only the
        /// constructors, Init, and Delete (for the key and audit fields) assign them; the
        /// auto-property setters never do. Save's update path writes a column only when its
        /// property differs from the matching field here. ResetFromCached copies these fields back
        /// over the properties.
        /// </summary>
        private int _projectID;
        private int _projectOverviewID;
        private string _projectName;
        private string _versionName;
        private bool _versionNumber;
        private string _stage;
        private Zenlavo.Model.Types.Date _dateCreated;
        private Zenlavo.Model.Types.Date _dateContract;
        private bool _selectorPricing;
        private string _productDescrip1;
        private string _productDescrip2;
        private string _productDescrip3;
        private string _productDescrip4;
        private string _productDescrip5;
        private string _productDescrip6;
        private double _sACPrtcptn;
        private double _sACDF;
        private double _transition;
        private string _tUOtherTrim1;
        private string _tUOtherTrim2;
        private string _tUOtherTrim3;
        private string _tUOtherTrim4;
        private string _tUOtherTrim5;
        private string _tUOtherTrim6;
        private string _tUOtherTrim7;
        private string _tUOtherTrim8;
        private string _tUOtherTrim9;
        private string _tUOtherTrim10;
        private string _tUOtherUnder1;
        private string _tUOtherUnder2;
        private string _tUOtherUnder3;
        private string _tUOtherUnder4;
        private string _tUOtherUnder5;
        private string _disclaimerProposal;
        private string _disclaimerSelector;
        private bool _transfer;
        private string _disclaimerWindows;
        private bool _participation;
        private string _productDescrip7;
        private string _productDescrip8;
        private bool _allColors;
        private double _sACGP;
        private string _unusedString;
        private bool _sACOEPrtcptn;
        private int _sACOEPrtcptnRFMSID;
        private string _sACOEPrtcptnProduct;
        private string _optPropText1;
        private string _optPropText2;
        private string _optPropText3;
        private string _optPropText4;
        private string _optPropText5;
        private string _optPropText6;
        private string _optPropText7;
        private string _optPropText8;
        private bool _completed;
        private bool _archived;
        private bool _cutToSquare;
        private string _reuseWaste;
        private string _reuseWhere;
        private bool _roundBldrStds;
        private bool _roundBuyer;
        private bool _roundType;
        private double _addtlWinCostPerHouse;
        private string _insertedBy;
        /// <summary>
        /// Nullable because Init reads the audit timestamps through GetNullableDate. Save's
        /// concurrency filter uses the LastChangedDateTime property, not this field, to choose
        /// between IS NULL and an equality test.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Construction

        /// <summary>
        /// Builds an unsaved object: ProjectID 0, text columns empty, numbers 0, flags false, and
        /// dates and audit timestamps null. Each line sets the property and its cache field to the
        /// same value, so a new object has no differences for change detection to find. With
        /// ProjectID 0, Save inserts every column regardless.
        /// </summary>
        public VProject()
            : base()
        {
            // PK
            this.ProjectID = this._projectID = 0;

            // Model Attributes
            this.ProjectOverviewID = this._projectOverviewID = 0;
            this.ProjectName = this._projectName = "";
            this.VersionName = this._versionName = "";
            this.VersionNumber = this._versionNumber = false;
            this.Stage = this._stage = "";
            this.DateCreated = this._dateCreated = null;
            this.DateContract = this._dateContract = null;
            this.SelectorPricing = this._selectorPricing = false;
            this.ProductDescrip1 = this._productDescrip1 = "";
            this.ProductDescrip2 = this._productDescrip2 = "";
            this.ProductDescrip3 = this._productDescrip3 = "";
            this.ProductDescrip4 = this._productDescrip4 = "";
            this.ProductDescrip5 = this._productDescrip5 = "";
            this.ProductDescrip6 = this._productDescrip6 = "";
            this.SACPrtcptn = this._sACPrtcptn = 0;
            this.SACDF = this._sACDF = 0;
            this.Transition = this._transition = 0;
            this.TUOtherTrim1 = this._tUOtherTrim1 = "";
            this.TUOtherTrim2 = this._tUOtherTrim2 = "";
            this.TUOtherTrim3 = this._tUOtherTrim3 = "";
            this.TUOtherTrim4 = this._tUOtherTrim4 = "";
            this.TUOtherTrim5 = this._tUOtherTrim5 = "";
            this.TUOtherTrim6 = this._tUOtherTrim6 = "";
            this.TUOtherTrim7 = this._tUOtherTrim7 = "";
            this.TUOtherTrim8 = this._tUOtherTrim8 = "";
            this.TUOtherTrim9 = this._tUOtherTrim9 = "";
            this.TUOtherTrim10 = this._tUOtherTrim10 = "";
            this.TUOtherUnder1 = this._tUOtherUnder1 = "";
            this.TUOtherUnder2 = this._tUOtherUnder2 = "";
            this.TUOtherUnder3 = this._tUOtherUnder3 = "";
            this.TUOtherUnder4 = this._tUOtherUnder4 = "";
            this.TUOtherUnder5 = this._tUOtherUnder5 = "";
            this.DisclaimerProposal = this._disclaimerProposal = "";
            this.DisclaimerSelector = this._disclaimerSelector = "";
            this.Transfer = this._transfer = false;
            this.DisclaimerWindows = this._disclaimerWindows = "";
            this.Participation = this._participation = false;
            this.ProductDescrip7 = this._productDescrip7 = "";
            this.ProductDescrip8 = this._productDescrip8 = "";
            this.AllColors = this._allColors = false;
            this.SACGP = this._sACGP = 0;
            this.UnusedString = this._unusedString = "";
            this.SACOEPrtcptn = this._sACOEPrtcptn = false;
            this.SACOEPrtcptnRFMSID = this._sACOEPrtcptnRFMSID = 0;
            this.SACOEPrtcptnProduct = this._sACOEPrtcptnProduct = "";
            this.OptPropText1 = this._optPropText1 = "";
            this.OptPropText2 = this._optPropText2 = "";
            this.OptPropText3 = this._optPropText3 = "";
            this.OptPropText4 = this._optPropText4 = "";
            this.OptPropText5 = this._optPropText5 = "";
            this.OptPropText6 = this._optPropText6 = "";
            this.OptPropText7 = this._optPropText7 = "";
            this.OptPropText8 = this._optPropText8 = "";
            this.Completed = this._completed = false;
            this.Archived = this._archived = false;
            this.CutToSquare = this._cutToSquare = false;
            this.ReuseWaste = this._reuseWaste = "";
            this.ReuseWhere = this._reuseWhere = "";
            this.RoundBldrStds = this._roundBldrStds = false;
            this.RoundBuyer = this._roundBuyer = false;
            this.RoundType = this._roundType = false;
            this.AddtlWinCostPerHouse = this._addtlWinCostPerHouse = 0;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;

            // Called last, so the hook sees fully defaulted values. Only this constructor passes
            // true. The copy and reader constructors chain to this one and then call
            // AddOnInit(false), so for them the hook runs twice, first with true and then with
            // false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance. Both the properties and the cache fields take the source's
        /// current property values, not its cache. Edits the source has not saved therefore become
        /// the copy's baseline and are not seen as changes by a later update. With a null source
        /// the result equals a default object.
        /// </summary>
        public VProject(VProject vproject, bool clearPrimaryKey = true)
            : this()
        {
            if(vproject != null)
            {
                // Leaving clearPrimaryKey at true keeps ProjectID at 0, so the copy's Save inserts
                // a new row. Passing false gives the copy the source's key, so its Save updates
                // that same row.
                if(!clearPrimaryKey)
                {
                    this.ProjectID = this._projectID = vproject.ProjectID;
                }
                this.ProjectOverviewID = this._projectOverviewID = vproject.ProjectOverviewID;
                this.ProjectName = this._projectName = vproject.ProjectName;
                this.VersionName = this._versionName = vproject.VersionName;
                this.VersionNumber = this._versionNumber = vproject.VersionNumber;
                this.Stage = this._stage = vproject.Stage;
                this.DateCreated = this._dateCreated = vproject.DateCreated;
                this.DateContract = this._dateContract = vproject.DateContract;
                this.SelectorPricing = this._selectorPricing = vproject.SelectorPricing;
                this.ProductDescrip1 = this._productDescrip1 = vproject.ProductDescrip1;
                this.ProductDescrip2 = this._productDescrip2 = vproject.ProductDescrip2;
                this.ProductDescrip3 = this._productDescrip3 = vproject.ProductDescrip3;
                this.ProductDescrip4 = this._productDescrip4 = vproject.ProductDescrip4;
                this.ProductDescrip5 = this._productDescrip5 = vproject.ProductDescrip5;
                this.ProductDescrip6 = this._productDescrip6 = vproject.ProductDescrip6;
                this.SACPrtcptn = this._sACPrtcptn = vproject.SACPrtcptn;
                this.SACDF = this._sACDF = vproject.SACDF;
                this.Transition = this._transition = vproject.Transition;
                this.TUOtherTrim1 = this._tUOtherTrim1 = vproject.TUOtherTrim1;
                this.TUOtherTrim2 = this._tUOtherTrim2 = vproject.TUOtherTrim2;
                this.TUOtherTrim3 = this._tUOtherTrim3 = vproject.TUOtherTrim3;
                this.TUOtherTrim4 = this._tUOtherTrim4 = vproject.TUOtherTrim4;
                this.TUOtherTrim5 = this._tUOtherTrim5 = vproject.TUOtherTrim5;
                this.TUOtherTrim6 = this._tUOtherTrim6 = vproject.TUOtherTrim6;
                this.TUOtherTrim7 = this._tUOtherTrim7 = vproject.TUOtherTrim7;
                this.TUOtherTrim8 = this._tUOtherTrim8 = vproject.TUOtherTrim8;
                this.TUOtherTrim9 = this._tUOtherTrim9 = vproject.TUOtherTrim9;
                this.TUOtherTrim10 = this._tUOtherTrim10 = vproject.TUOtherTrim10;
                this.TUOtherUnder1 = this._tUOtherUnder1 = vproject.TUOtherUnder1;
                this.TUOtherUnder2 = this._tUOtherUnder2 = vproject.TUOtherUnder2;
                this.TUOtherUnder3 = this._tUOtherUnder3 = vproject.TUOtherUnder3;
                this.TUOtherUnder4 = this._tUOtherUnder4 = vproject.TUOtherUnder4;
                this.TUOtherUnder5 = this._tUOtherUnder5 = vproject.TUOtherUnder5;
                this.DisclaimerProposal = this._disclaimerProposal = vproject.DisclaimerProposal;
                this.DisclaimerSelector = this._disclaimerSelector = vproject.DisclaimerSelector;
                this.Transfer = this._transfer = vproject.Transfer;
                this.DisclaimerWindows = this._disclaimerWindows = vproject.DisclaimerWindows;
                this.Participation = this._participation = vproject.Participation;
                this.ProductDescrip7 = this._productDescrip7 = vproject.ProductDescrip7;
                this.ProductDescrip8 = this._productDescrip8 = vproject.ProductDescrip8;
                this.AllColors = this._allColors = vproject.AllColors;
                this.SACGP = this._sACGP = vproject.SACGP;
                this.UnusedString = this._unusedString = vproject.UnusedString;
                this.SACOEPrtcptn = this._sACOEPrtcptn = vproject.SACOEPrtcptn;
                this.SACOEPrtcptnRFMSID = this._sACOEPrtcptnRFMSID = vproject.SACOEPrtcptnRFMSID;
                this.SACOEPrtcptnProduct = this._sACOEPrtcptnProduct = vproject.SACOEPrtcptnProduct;
                this.OptPropText1 = this._optPropText1 = vproject.OptPropText1;
                this.OptPropText2 = this._optPropText2 = vproject.OptPropText2;
                this.OptPropText3 = this._optPropText3 = vproject.OptPropText3;
                this.OptPropText4 = this._optPropText4 = vproject.OptPropText4;
                this.OptPropText5 = this._optPropText5 = vproject.OptPropText5;
                this.OptPropText6 = this._optPropText6 = vproject.OptPropText6;
                this.OptPropText7 = this._optPropText7 = vproject.OptPropText7;
                this.OptPropText8 = this._optPropText8 = vproject.OptPropText8;
                this.Completed = this._completed = vproject.Completed;
                this.Archived = this._archived = vproject.Archived;
                this.CutToSquare = this._cutToSquare = vproject.CutToSquare;
                this.ReuseWaste = this._reuseWaste = vproject.ReuseWaste;
                this.ReuseWhere = this._reuseWhere = vproject.ReuseWhere;
                this.RoundBldrStds = this._roundBldrStds = vproject.RoundBldrStds;
                this.RoundBuyer = this._roundBuyer = vproject.RoundBuyer;
                this.RoundType = this._roundType = vproject.RoundType;
                this.AddtlWinCostPerHouse = this._addtlWinCostPerHouse = vproject.AddtlWinCostPerHouse;
                // Audit values are copied too, including LastChangedDateTime. When the key is
                // kept, that timestamp becomes the copy's concurrency value, so the copy's update
                // matches only while the row still carries the timestamp the source held.
                this.InsertedBy = this._insertedBy = vproject.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = vproject.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = vproject.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = vproject.LastChangedDateTime;

                // Runs only for a non-null source. The AddOnInit(true) from the chained default
                // constructor has already run by this point.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads to build an instance from the reader's current row. The
        /// caller must already have positioned the reader with Read, and its columns must follow
        /// BASE_QUERY.
        /// </summary>
        internal VProject(SqlDataReader rs)
            : this()
        {
            // Overwrites all 67 defaults set by this() with the row's values, in both properties
            // and caches.
            Init(rs);

            // ADDITIONAL
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into each property and its cache field, reading strictly
        /// by ordinal: index 0 is ProjectID, and colIndex then walks 1 through 66 in BASE_QUERY
        /// order. Because the caches are overwritten as well, any unsaved edit on the object is
        /// lost, and Save afterwards finds no changes. GetString, GetInt32, GetByte and GetDouble
        /// throw on a database NULL; only the two timestamp columns go through a helper,
        /// GetNullableDate, that returns a nullable value.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // PK
            this.ProjectID = this._projectID = rs.GetInt32(0);

            // Model Attributes
            int colIndex = 1;
            // colIndex++ hands out the current ordinal and then moves on, so each line consumes
            // exactly one column. Trace: ProjectOverviewID reads ordinal 1, ProjectName 2,
            // VersionName 3, VersionNumber 4 and Stage 5. Adding or dropping one line here without
            // changing BASE_QUERY shifts every later read by one.
            this.ProjectOverviewID = this._projectOverviewID = rs.GetInt32(colIndex++);
            // Every string column below goes through EvalStringIgnoreTab before it is stored.
            // Whatever that call does to a value, the cache holds the processed form, and Save
            // compares edits against that form.
            this.ProjectName = this._projectName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.VersionName = this._versionName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            // Flag columns are read with GetByte, so the stored type must be one GetByte accepts.
            // ConvertType<bool> turns the byte into the bool property, with false as its second
            // argument. The same pattern repeats for each of the twelve bool columns.
            this.VersionNumber = this._versionNumber = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.Stage = this._stage = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            // Both date columns are stored as text and read with GetString. DateFromString then
            // parses them into the project's own Date type, not DateTime.
            this.DateCreated = this._dateCreated = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(colIndex++));
            this.DateContract = this._dateContract = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(colIndex++));
            this.SelectorPricing = this._selectorPricing = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.ProductDescrip1 = this._productDescrip1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip2 = this._productDescrip2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip3 = this._productDescrip3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip4 = this._productDescrip4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip5 = this._productDescrip5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip6 = this._productDescrip6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            // The five fractional columns (SACPrtcptn, SACDF, Transition, SACGP and
            // AddtlWinCostPerHouse) are read with GetDouble, which requires SQL float. Save later
            // compares them with exact inequality.
            this.SACPrtcptn = this._sACPrtcptn = rs.GetDouble(colIndex++);
            this.SACDF = this._sACDF = rs.GetDouble(colIndex++);
            this.Transition = this._transition = rs.GetDouble(colIndex++);
            this.TUOtherTrim1 = this._tUOtherTrim1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim2 = this._tUOtherTrim2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim3 = this._tUOtherTrim3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim4 = this._tUOtherTrim4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim5 = this._tUOtherTrim5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim6 = this._tUOtherTrim6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim7 = this._tUOtherTrim7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim8 = this._tUOtherTrim8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim9 = this._tUOtherTrim9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherTrim10 = this._tUOtherTrim10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherUnder1 = this._tUOtherUnder1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherUnder2 = this._tUOtherUnder2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherUnder3 = this._tUOtherUnder3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherUnder4 = this._tUOtherUnder4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.TUOtherUnder5 = this._tUOtherUnder5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.DisclaimerProposal = this._disclaimerProposal = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.DisclaimerSelector = this._disclaimerSelector = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.Transfer = this._transfer = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.DisclaimerWindows = this._disclaimerWindows = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.Participation = this._participation = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.ProductDescrip7 = this._productDescrip7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ProductDescrip8 = this._productDescrip8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.AllColors = this._allColors = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.SACGP = this._sACGP = rs.GetDouble(colIndex++);
            this.UnusedString = this._unusedString = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.SACOEPrtcptn = this._sACOEPrtcptn = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            // One of the three int columns read with GetInt32, together with ProjectID and
            // ProjectOverviewID.
            this.SACOEPrtcptnRFMSID = this._sACOEPrtcptnRFMSID = rs.GetInt32(colIndex++);
            this.SACOEPrtcptnProduct = this._sACOEPrtcptnProduct = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText1 = this._optPropText1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText2 = this._optPropText2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText3 = this._optPropText3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText4 = this._optPropText4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText5 = this._optPropText5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText6 = this._optPropText6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText7 = this._optPropText7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.OptPropText8 = this._optPropText8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.Completed = this._completed = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.Archived = this._archived = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.CutToSquare = this._cutToSquare = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.ReuseWaste = this._reuseWaste = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.ReuseWhere = this._reuseWhere = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            this.RoundBldrStds = this._roundBldrStds = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.RoundBuyer = this._roundBuyer = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.RoundType = this._roundType = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(colIndex++), false);
            this.AddtlWinCostPerHouse = this._addtlWinCostPerHouse = rs.GetDouble(colIndex++);
            this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            // Audit timestamps come back through SqlHelper.GetNullableDate into DateTime? fields.
            // Save never writes any of the four audit columns, so the values read here are how
            // they reach the object.
            this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, colIndex++);
            this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(colIndex++));
            // The final ordinal read is 66. With 67 columns in BASE_QUERY, every column of the row
            // is consumed exactly once.
            this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, colIndex++);
        }

        /// <summary>
        /// Copies another instance's property values over this object's properties, leaving
        /// ProjectID and every cache field untouched. Because the caches still hold the old loaded
        /// values, each copied value that differs becomes a pending change, and a following Save on
        /// a stored row writes those columns.
        /// </summary>
        public void Merge(VProject vproject)
        {
            if(vproject != null)
            {
                // Instance properties
                this.ProjectOverviewID = vproject.ProjectOverviewID;
                this.ProjectName = vproject.ProjectName;
                this.VersionName = vproject.VersionName;
                this.VersionNumber = vproject.VersionNumber;
                this.Stage = vproject.Stage;
                this.DateCreated = vproject.DateCreated;
                this.DateContract = vproject.DateContract;
                this.SelectorPricing = vproject.SelectorPricing;
                this.ProductDescrip1 = vproject.ProductDescrip1;
                this.ProductDescrip2 = vproject.ProductDescrip2;
                this.ProductDescrip3 = vproject.ProductDescrip3;
                this.ProductDescrip4 = vproject.ProductDescrip4;
                this.ProductDescrip5 = vproject.ProductDescrip5;
                this.ProductDescrip6 = vproject.ProductDescrip6;
                this.SACPrtcptn = vproject.SACPrtcptn;
                this.SACDF = vproject.SACDF;
                this.Transition = vproject.Transition;
                this.TUOtherTrim1 = vproject.TUOtherTrim1;
                this.TUOtherTrim2 = vproject.TUOtherTrim2;
                this.TUOtherTrim3 = vproject.TUOtherTrim3;
                this.TUOtherTrim4 = vproject.TUOtherTrim4;
                this.TUOtherTrim5 = vproject.TUOtherTrim5;
                this.TUOtherTrim6 = vproject.TUOtherTrim6;
                this.TUOtherTrim7 = vproject.TUOtherTrim7;
                this.TUOtherTrim8 = vproject.TUOtherTrim8;
                this.TUOtherTrim9 = vproject.TUOtherTrim9;
                this.TUOtherTrim10 = vproject.TUOtherTrim10;
                this.TUOtherUnder1 = vproject.TUOtherUnder1;
                this.TUOtherUnder2 = vproject.TUOtherUnder2;
                this.TUOtherUnder3 = vproject.TUOtherUnder3;
                this.TUOtherUnder4 = vproject.TUOtherUnder4;
                this.TUOtherUnder5 = vproject.TUOtherUnder5;
                this.DisclaimerProposal = vproject.DisclaimerProposal;
                this.DisclaimerSelector = vproject.DisclaimerSelector;
                this.Transfer = vproject.Transfer;
                this.DisclaimerWindows = vproject.DisclaimerWindows;
                this.Participation = vproject.Participation;
                this.ProductDescrip7 = vproject.ProductDescrip7;
                this.ProductDescrip8 = vproject.ProductDescrip8;
                this.AllColors = vproject.AllColors;
                this.SACGP = vproject.SACGP;
                this.UnusedString = vproject.UnusedString;
                this.SACOEPrtcptn = vproject.SACOEPrtcptn;
                this.SACOEPrtcptnRFMSID = vproject.SACOEPrtcptnRFMSID;
                this.SACOEPrtcptnProduct = vproject.SACOEPrtcptnProduct;
                this.OptPropText1 = vproject.OptPropText1;
                this.OptPropText2 = vproject.OptPropText2;
                this.OptPropText3 = vproject.OptPropText3;
                this.OptPropText4 = vproject.OptPropText4;
                this.OptPropText5 = vproject.OptPropText5;
                this.OptPropText6 = vproject.OptPropText6;
                this.OptPropText7 = vproject.OptPropText7;
                this.OptPropText8 = vproject.OptPropText8;
                this.Completed = vproject.Completed;
                this.Archived = vproject.Archived;
                this.CutToSquare = vproject.CutToSquare;
                this.ReuseWaste = vproject.ReuseWaste;
                this.ReuseWhere = vproject.ReuseWhere;
                this.RoundBldrStds = vproject.RoundBldrStds;
                this.RoundBuyer = vproject.RoundBuyer;
                this.RoundType = vproject.RoundType;
                this.AddtlWinCostPerHouse = vproject.AddtlWinCostPerHouse;
                // The audit properties are copied as well. LastChangedDateTime feeds Save's
                // concurrency filter, so after a merge the update matches the row only if the row
                // still has the timestamp the source carried.
                this.InsertedBy = vproject.InsertedBy;
                this.InsertedDateTime = vproject.InsertedDateTime;
                this.LastChangedBy = vproject.LastChangedBy;
                this.LastChangedDateTime = vproject.LastChangedDateTime;
            }

            // Sits outside the null check, so this hook runs even when nothing was merged.
            AddOnInit(false);
        }

        #endregion

        #region Public Properties
        #region Primary Key

        /// <summary>
        /// Key of the row; 0 means not yet stored (see ExistsInDatabase). The setter is internal.
        /// Within this class the key is set by the constructors, Init, the insert path of Save from
        /// the returned identity, Delete (back to 0) and ResetFromCached.
        /// </summary>
        public int ProjectID { get; internal set; }
        #endregion

        /// <summary>
        /// Working values that callers edit freely. No setter validates or records anything; change
        /// detection happens only in Save, by comparing these values with the cache fields.
        /// </summary>
        public int ProjectOverviewID { get; set; }
        public string ProjectName { get; set; }
        public string VersionName { get; set; }
        public bool VersionNumber { get; set; }
        public string Stage { get; set; }
        /// <summary>
        /// Reference-typed, so null is allowed and is the constructor default.
        /// </summary>
        public Zenlavo.Model.Types.Date DateCreated { get; set; }
        public Zenlavo.Model.Types.Date DateContract { get; set; }
        public bool SelectorPricing { get; set; }
        public string ProductDescrip1 { get; set; }
        public string ProductDescrip2 { get; set; }
        public string ProductDescrip3 { get; set; }
        public string ProductDescrip4 { get; set; }
        public string ProductDescrip5 { get; set; }
        public string ProductDescrip6 { get; set; }
        public double SACPrtcptn { get; set; }
        public double SACDF { get; set; }
        public double Transition { get; set; }
        public string TUOtherTrim1 { get; set; }
        public string TUOtherTrim2 { get; set; }
        public string TUOtherTrim3 { get; set; }
        public string TUOtherTrim4 { get; set; }
        public string TUOtherTrim5 { get; set; }
        public string TUOtherTrim6 { get; set; }
        public string TUOtherTrim7 { get; set; }
        public string TUOtherTrim8 { get; set; }
        public string TUOtherTrim9 { get; set; }
        public string TUOtherTrim10 { get; set; }
        public string TUOtherUnder1 { get; set; }
        public string TUOtherUnder2 { get; set; }
        public string TUOtherUnder3 { get; set; }
        public string TUOtherUnder4 { get; set; }
        public string TUOtherUnder5 { get; set; }
        public string DisclaimerProposal { get; set; }
        public string DisclaimerSelector { get; set; }
        public bool Transfer { get; set; }
        public string DisclaimerWindows { get; set; }
        public bool Participation { get; set; }
        public string ProductDescrip7 { get; set; }
        public string ProductDescrip8 { get; set; }
        public bool AllColors { get; set; }
        public double SACGP { get; set; }
        public string UnusedString { get; set; }
        public bool SACOEPrtcptn { get; set; }
        public int SACOEPrtcptnRFMSID { get; set; }
        public string SACOEPrtcptnProduct { get; set; }
        public string OptPropText1 { get; set; }
        public string OptPropText2 { get; set; }
        public string OptPropText3 { get; set; }
        public string OptPropText4 { get; set; }
        public string OptPropText5 { get; set; }
        public string OptPropText6 { get; set; }
        public string OptPropText7 { get; set; }
        public string OptPropText8 { get; set; }
        public bool Completed { get; set; }
        public bool Archived { get; set; }
        public bool CutToSquare { get; set; }
        public string ReuseWaste { get; set; }
        public string ReuseWhere { get; set; }
        public bool RoundBldrStds { get; set; }
        public bool RoundBuyer { get; set; }
        public bool RoundType { get; set; }
        public double AddtlWinCostPerHouse { get; set; }
        #region Auditing

        /// <summary>
        /// Audit values are read-only outside the assembly. This class fills them from the database
        /// through Init and clears them in Delete, and Save never sends them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #endregion

        #region Abstract Members

        /// <summary>
        /// An object counts as stored purely by having a nonzero key; nothing checks the database.
        /// An object whose row was removed elsewhere still reports true, and its next update
        /// matches no row.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.ProjectID != 0; }
        }

        /// <summary>
        /// The inverse of ExistsInDatabase. Save uses the same test to choose between INSERT and
        /// UPDATE.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !(ExistsInDatabase);
            }
        }

        /// <summary>
        /// Returns the key as text, for example 42 for ProjectID 42 and 0 for an unsaved object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.ProjectID.ToString();
            }
        }

        /// <summary>
        /// Returns the TABLE constant, VProject.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion

        #region Required Members
        /// <summary>
        /// Writes the object and returns an OperationResponseList describing the outcome;
        /// exceptions are caught and added to that list, not thrown. Both branches start the same
        /// way: create the list, call PreSave, validate unless skipValidation is true, and stop if
        /// the list reports an error. The update branch sends only changed columns, and the insert
        /// branch sends all 62 editable columns and takes the new identity. A successful write ends
        /// with Refresh, and PostSave runs whenever the write step was reached.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList oResponseList = null;
            IDataValidator validator = null;

            try
            {
                // One command serves the whole save. The using block disposes it on every path,
                // including when an exception jumps to the catch below.
                using (var _command = DbLogon.SqlCommand)
                {
                    // A nonzero ProjectID leads to UPDATE; zero leads to INSERT.
                    if(ExistsInDatabase)
                    {
                        oResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // IsError is tested after both PreSave and validation, so an error either
                        // one places in oResponseList prevents the UPDATE.
                        PreSave(oResponseList, skipValidation);
                        // When skipValidation is true, no validator is created or run, and only
                        // PreSave can block the write.
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            oResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // An error here skips the whole UPDATE and also PostSave.
                        if(!oResponseList.IsError)
                        {
                            // first starts true, which here means no column has been written
                            // yet. The first changed column gets no separator and sets it false,
                            // so every later column is prefixed with a comma. With two changes
                            // this gives "SET [Stage]=@Stage,[Completed]=@Completed".
                            bool first = true;
                            // Stays false when every property equals its cache field. The WHERE
                            // clause and its parameters are still built below, but the command is
                            // not executed.
                            bool hasChanges = false;
                            // The SET text is built piece by piece. Each changed column adds its
                            // assignment and the matching parameter in the same block, so text and
                            // parameters stay aligned as long as every block keeps both.
                            _command.CommandText = "UPDATE [dbo].[VProject] SET ";
                            // Ints, bools and doubles are compared by value, and strings by string
                            // equality, so assigning the same text again does not count as a
                            // change.
                            if(ProjectOverviewID != _projectOverviewID)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProjectOverviewID]=@ProjectOverviewID";
                                SqlHelper.AddWithValue(_command, "@ProjectOverviewID", this.ProjectOverviewID);
                                hasChanges = true;
                                first = false;
                            }
                            if(ProjectName != _projectName)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProjectName]=@ProjectName";
                                // String parameters are typed VarChar with the column's size
                                // constant, and the value passes through
                                // AbstractBaseModel.EvalSqlString(false, true, ...) first. The
                                // insert branch uses the identical call for each column, so both
                                // paths send text the same way.
                                SqlHelper.AddWithValue(_command, "@ProjectName", System.Data.SqlDbType.VarChar, PROJECTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectName));
                                hasChanges = true;
                                first = false;
                            }
                            if(VersionName != _versionName)
                            {
                                _command.CommandText += (first ? "" : ",") + "[VersionName]=@VersionName";
                                SqlHelper.AddWithValue(_command, "@VersionName", System.Data.SqlDbType.VarChar, VERSIONNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.VersionName));
                                hasChanges = true;
                                first = false;
                            }
                            if(VersionNumber != _versionNumber)
                            {
                                _command.CommandText += (first ? "" : ",") + "[VersionNumber]=@VersionNumber";
                                SqlHelper.AddWithValue(_command, "@VersionNumber", this.VersionNumber);
                                hasChanges = true;
                                first = false;
                            }
                            if(Stage != _stage)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Stage]=@Stage";
                                SqlHelper.AddWithValue(_command, "@Stage", System.Data.SqlDbType.VarChar, STAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Stage));
                                hasChanges = true;
                                first = false;
                            }
                            // Dates are compared with the != operator of Zenlavo.Model.Types.Date.
                            // Whether two equal dates held in different objects count as a change
                            // depends on how that type defines the operator. The parameter is
                            // added without an explicit SQL type.
                            if(DateCreated != _dateCreated)
                            {
                                _command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(_command, "@DateCreated", this.DateCreated);
                                hasChanges = true;
                                first = false;
                            }
                            if(DateContract != _dateContract)
                            {
                                _command.CommandText += (first ? "" : ",") + "[DateContract]=@DateContract";
                                SqlHelper.AddWithValue(_command, "@DateContract", this.DateContract);
                                hasChanges = true;
                                first = false;
                            }
                            if(SelectorPricing != _selectorPricing)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SelectorPricing]=@SelectorPricing";
                                SqlHelper.AddWithValue(_command, "@SelectorPricing", this.SelectorPricing);
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip1 != _productDescrip1)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip1]=@ProductDescrip1";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip1", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip1));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip2 != _productDescrip2)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip2]=@ProductDescrip2";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip2", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip2));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip3 != _productDescrip3)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip3]=@ProductDescrip3";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip3", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip3));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip4 != _productDescrip4)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip4]=@ProductDescrip4";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip4", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip4));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip5 != _productDescrip5)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip5]=@ProductDescrip5";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip5", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip5));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip6 != _productDescrip6)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip6]=@ProductDescrip6";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip6", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip6));
                                hasChanges = true;
                                first = false;
                            }
                            // Exact floating-point comparison: a property computed as 0.1 + 0.2
                            // differs from a cached 0.3 and would be written. A value left as
                            // loaded compares equal and is not written.
                            if(SACPrtcptn != _sACPrtcptn)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACPrtcptn]=@SACPrtcptn";
                                SqlHelper.AddWithValue(_command, "@SACPrtcptn", this.SACPrtcptn);
                                hasChanges = true;
                                first = false;
                            }
                            if(SACDF != _sACDF)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACDF]=@SACDF";
                                SqlHelper.AddWithValue(_command, "@SACDF", this.SACDF);
                                hasChanges = true;
                                first = false;
                            }
                            if(Transition != _transition)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Transition]=@Transition";
                                SqlHelper.AddWithValue(_command, "@Transition", this.Transition);
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim1 != _tUOtherTrim1)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim1]=@TUOtherTrim1";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim1", System.Data.SqlDbType.VarChar, TUOTHERTRIM1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim1));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim2 != _tUOtherTrim2)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim2]=@TUOtherTrim2";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim2", System.Data.SqlDbType.VarChar, TUOTHERTRIM2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim2));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim3 != _tUOtherTrim3)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim3]=@TUOtherTrim3";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim3", System.Data.SqlDbType.VarChar, TUOTHERTRIM3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim3));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim4 != _tUOtherTrim4)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim4]=@TUOtherTrim4";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim4", System.Data.SqlDbType.VarChar, TUOTHERTRIM4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim4));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim5 != _tUOtherTrim5)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim5]=@TUOtherTrim5";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim5", System.Data.SqlDbType.VarChar, TUOTHERTRIM5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim5));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim6 != _tUOtherTrim6)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim6]=@TUOtherTrim6";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim6", System.Data.SqlDbType.VarChar, TUOTHERTRIM6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim6));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim7 != _tUOtherTrim7)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim7]=@TUOtherTrim7";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim7", System.Data.SqlDbType.VarChar, TUOTHERTRIM7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim7));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim8 != _tUOtherTrim8)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim8]=@TUOtherTrim8";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim8", System.Data.SqlDbType.VarChar, TUOTHERTRIM8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim8));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim9 != _tUOtherTrim9)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim9]=@TUOtherTrim9";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim9", System.Data.SqlDbType.VarChar, TUOTHERTRIM9_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim9));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherTrim10 != _tUOtherTrim10)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherTrim10]=@TUOtherTrim10";
                                SqlHelper.AddWithValue(_command, "@TUOtherTrim10", System.Data.SqlDbType.VarChar, TUOTHERTRIM10_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim10));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherUnder1 != _tUOtherUnder1)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherUnder1]=@TUOtherUnder1";
                                SqlHelper.AddWithValue(_command, "@TUOtherUnder1", System.Data.SqlDbType.VarChar, TUOTHERUNDER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder1));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherUnder2 != _tUOtherUnder2)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherUnder2]=@TUOtherUnder2";
                                SqlHelper.AddWithValue(_command, "@TUOtherUnder2", System.Data.SqlDbType.VarChar, TUOTHERUNDER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder2));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherUnder3 != _tUOtherUnder3)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherUnder3]=@TUOtherUnder3";
                                SqlHelper.AddWithValue(_command, "@TUOtherUnder3", System.Data.SqlDbType.VarChar, TUOTHERUNDER3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder3));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherUnder4 != _tUOtherUnder4)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherUnder4]=@TUOtherUnder4";
                                SqlHelper.AddWithValue(_command, "@TUOtherUnder4", System.Data.SqlDbType.VarChar, TUOTHERUNDER4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder4));
                                hasChanges = true;
                                first = false;
                            }
                            if(TUOtherUnder5 != _tUOtherUnder5)
                            {
                                _command.CommandText += (first ? "" : ",") + "[TUOtherUnder5]=@TUOtherUnder5";
                                SqlHelper.AddWithValue(_command, "@TUOtherUnder5", System.Data.SqlDbType.VarChar, TUOTHERUNDER5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder5));
                                hasChanges = true;
                                first = false;
                            }
                            if(DisclaimerProposal != _disclaimerProposal)
                            {
                                _command.CommandText += (first ? "" : ",") + "[DisclaimerProposal]=@DisclaimerProposal";
                                SqlHelper.AddWithValue(_command, "@DisclaimerProposal", System.Data.SqlDbType.VarChar, DISCLAIMERPROPOSAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerProposal));
                                hasChanges = true;
                                first = false;
                            }
                            if(DisclaimerSelector != _disclaimerSelector)
                            {
                                _command.CommandText += (first ? "" : ",") + "[DisclaimerSelector]=@DisclaimerSelector";
                                SqlHelper.AddWithValue(_command, "@DisclaimerSelector", System.Data.SqlDbType.VarChar, DISCLAIMERSELECTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerSelector));
                                hasChanges = true;
                                first = false;
                            }
                            if(Transfer != _transfer)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Transfer]=@Transfer";
                                SqlHelper.AddWithValue(_command, "@Transfer", this.Transfer);
                                hasChanges = true;
                                first = false;
                            }
                            if(DisclaimerWindows != _disclaimerWindows)
                            {
                                _command.CommandText += (first ? "" : ",") + "[DisclaimerWindows]=@DisclaimerWindows";
                                SqlHelper.AddWithValue(_command, "@DisclaimerWindows", System.Data.SqlDbType.VarChar, DISCLAIMERWINDOWS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerWindows));
                                hasChanges = true;
                                first = false;
                            }
                            if(Participation != _participation)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Participation]=@Participation";
                                SqlHelper.AddWithValue(_command, "@Participation", this.Participation);
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip7 != _productDescrip7)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip7]=@ProductDescrip7";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip7", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip7));
                                hasChanges = true;
                                first = false;
                            }
                            if(ProductDescrip8 != _productDescrip8)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ProductDescrip8]=@ProductDescrip8";
                                SqlHelper.AddWithValue(_command, "@ProductDescrip8", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip8));
                                hasChanges = true;
                                first = false;
                            }
                            if(AllColors != _allColors)
                            {
                                _command.CommandText += (first ? "" : ",") + "[AllColors]=@AllColors";
                                SqlHelper.AddWithValue(_command, "@AllColors", this.AllColors);
                                hasChanges = true;
                                first = false;
                            }
                            if(SACGP != _sACGP)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACGP]=@SACGP";
                                SqlHelper.AddWithValue(_command, "@SACGP", this.SACGP);
                                hasChanges = true;
                                first = false;
                            }
                            if(UnusedString != _unusedString)
                            {
                                _command.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
                                // UnusedString is the one text column sent as Char with a literal
                                // length of 1, not VarChar with a size constant. The insert branch
                                // does the same.
                                SqlHelper.AddWithValue(_command, "@UnusedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
                                hasChanges = true;
                                first = false;
                            }
                            if(SACOEPrtcptn != _sACOEPrtcptn)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACOEPrtcptn]=@SACOEPrtcptn";
                                SqlHelper.AddWithValue(_command, "@SACOEPrtcptn", this.SACOEPrtcptn);
                                hasChanges = true;
                                first = false;
                            }
                            if(SACOEPrtcptnRFMSID != _sACOEPrtcptnRFMSID)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACOEPrtcptnRFMSID]=@SACOEPrtcptnRFMSID";
                                SqlHelper.AddWithValue(_command, "@SACOEPrtcptnRFMSID", this.SACOEPrtcptnRFMSID);
                                hasChanges = true;
                                first = false;
                            }
                            if(SACOEPrtcptnProduct != _sACOEPrtcptnProduct)
                            {
                                _command.CommandText += (first ? "" : ",") + "[SACOEPrtcptnProduct]=@SACOEPrtcptnProduct";
                                SqlHelper.AddWithValue(_command, "@SACOEPrtcptnProduct", System.Data.SqlDbType.VarChar, SACOEPRTCPTNPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SACOEPrtcptnProduct));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText1 != _optPropText1)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText1]=@OptPropText1";
                                SqlHelper.AddWithValue(_command, "@OptPropText1", System.Data.SqlDbType.VarChar, OPTPROPTEXT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText1));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText2 != _optPropText2)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText2]=@OptPropText2";
                                SqlHelper.AddWithValue(_command, "@OptPropText2", System.Data.SqlDbType.VarChar, OPTPROPTEXT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText2));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText3 != _optPropText3)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText3]=@OptPropText3";
                                SqlHelper.AddWithValue(_command, "@OptPropText3", System.Data.SqlDbType.VarChar, OPTPROPTEXT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText3));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText4 != _optPropText4)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText4]=@OptPropText4";
                                SqlHelper.AddWithValue(_command, "@OptPropText4", System.Data.SqlDbType.VarChar, OPTPROPTEXT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText4));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText5 != _optPropText5)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText5]=@OptPropText5";
                                SqlHelper.AddWithValue(_command, "@OptPropText5", System.Data.SqlDbType.VarChar, OPTPROPTEXT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText5));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText6 != _optPropText6)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText6]=@OptPropText6";
                                SqlHelper.AddWithValue(_command, "@OptPropText6", System.Data.SqlDbType.VarChar, OPTPROPTEXT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText6));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText7 != _optPropText7)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText7]=@OptPropText7";
                                SqlHelper.AddWithValue(_command, "@OptPropText7", System.Data.SqlDbType.VarChar, OPTPROPTEXT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText7));
                                hasChanges = true;
                                first = false;
                            }
                            if(OptPropText8 != _optPropText8)
                            {
                                _command.CommandText += (first ? "" : ",") + "[OptPropText8]=@OptPropText8";
                                SqlHelper.AddWithValue(_command, "@OptPropText8", System.Data.SqlDbType.VarChar, OPTPROPTEXT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText8));
                                hasChanges = true;
                                first = false;
                            }
                            if(Completed != _completed)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(_command, "@Completed", this.Completed);
                                hasChanges = true;
                                first = false;
                            }
                            if(Archived != _archived)
                            {
                                _command.CommandText += (first ? "" : ",") + "[Archived]=@Archived";
                                SqlHelper.AddWithValue(_command, "@Archived", this.Archived);
                                hasChanges = true;
                                first = false;
                            }
                            if(CutToSquare != _cutToSquare)
                            {
                                _command.CommandText += (first ? "" : ",") + "[CutToSquare]=@CutToSquare";
                                SqlHelper.AddWithValue(_command, "@CutToSquare", this.CutToSquare);
                                hasChanges = true;
                                first = false;
                            }
                            if(ReuseWaste != _reuseWaste)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ReuseWaste]=@ReuseWaste";
                                SqlHelper.AddWithValue(_command, "@ReuseWaste", System.Data.SqlDbType.VarChar, REUSEWASTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ReuseWaste));
                                hasChanges = true;
                                first = false;
                            }
                            if(ReuseWhere != _reuseWhere)
                            {
                                _command.CommandText += (first ? "" : ",") + "[ReuseWhere]=@ReuseWhere";
                                SqlHelper.AddWithValue(_command, "@ReuseWhere", System.Data.SqlDbType.VarChar, REUSEWHERE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ReuseWhere));
                                hasChanges = true;
                                first = false;
                            }
                            if(RoundBldrStds != _roundBldrStds)
                            {
                                _command.CommandText += (first ? "" : ",") + "[RoundBldrStds]=@RoundBldrStds";
                                SqlHelper.AddWithValue(_command, "@RoundBldrStds", this.RoundBldrStds);
                                hasChanges = true;
                                first = false;
                            }
                            if(RoundBuyer != _roundBuyer)
                            {
                                _command.CommandText += (first ? "" : ",") + "[RoundBuyer]=@RoundBuyer";
                                SqlHelper.AddWithValue(_command, "@RoundBuyer", this.RoundBuyer);
                                hasChanges = true;
                                first = false;
                            }
                            if(RoundType != _roundType)
                            {
                                _command.CommandText += (first ? "" : ",") + "[RoundType]=@RoundType";
                                SqlHelper.AddWithValue(_command, "@RoundType", this.RoundType);
                                hasChanges = true;
                                first = false;
                            }
                            if(AddtlWinCostPerHouse != _addtlWinCostPerHouse)
                            {
                                _command.CommandText += (first ? "" : ",") + "[AddtlWinCostPerHouse]=@AddtlWinCostPerHouse";
                                SqlHelper.AddWithValue(_command, "@AddtlWinCostPerHouse", this.AddtlWinCostPerHouse);
                                hasChanges = true;
                                first = false;
                            }
                            // The key filter is appended after all SET pieces. Trace with Stage
                            // and Completed changed and LastChangedDateTime set: UPDATE
                            // [dbo].[VProject] SET [Stage]=@Stage,[Completed]=@Completed WHERE
                            // [ProjectID]=@ProjectID AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            _command.CommandText += " WHERE [ProjectID]=@ProjectID ";
                            SqlHelper.AddWithValue(_command, "@ProjectID", this.ProjectID);
                            // Optimistic concurrency: the update matches the row only if its
                            // LastChangedDateTime still equals the value in this object's
                            // LastChangedDateTime property, or is NULL when the property has none.
                            // If another writer has changed that column since, no row matches.
                            // SQL's = never matches NULL, which is why a missing value uses IS
                            // NULL instead.
                            if(!this.LastChangedDateTime.HasValue)
                            {
                                _command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                _command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(_command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // Without changes, the built command is disposed unexecuted. No Save
                            // result is added to the list, and Refresh is not called.
                            if(hasChanges)
                            {
                                // ExecuteUpdateWithErrorReporting receives 1 as its second
                                // argument, and SqlHelper decides what it reports as an error. The
                                // response is added under the key Save in either case.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(_command, 1);
                                oResponseList.AddResult("Save", response);

                                // Only a successful update reloads the row. That replaces both
                                // properties and caches with the stored values and picks up the
                                // LastChangedDateTime the next update will filter on. On error the
                                // edits stay pending: properties keep their new values and caches
                                // keep the old ones, so a retry sends the same columns. The return
                                // value of Refresh is not examined.
                                if(!response.IsError)
                                    this.Refresh();
                            }
                            // Runs after the write attempt whether it succeeded, failed or was
                            // skipped for lack of changes. It does not run when PreSave or
                            // validation recorded an error.
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch opens the same way as the update branch: a new list
                        // marked Insert, PreSave, then optional validation with
                        // ModelOperation.Insert.
                        oResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(oResponseList, skipValidation);
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            oResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if(!oResponseList.IsError)
                        {
                            // Names the 62 editable columns. ProjectID is not listed because the
                            // database returns it as the identity, and the four audit columns are
                            // not listed either, so this class supplies no values for them.
                            _command.CommandText = "INSERT INTO [dbo].[VProject] ([ProjectOverviewID],[ProjectName],[VersionName],[VersionNumber],[Stage],[DateCreated],[DateContract],[SelectorPricing],[ProductDescrip1],[ProductDescrip2],[ProductDescrip3],[ProductDescrip4],[ProductDescrip5],[ProductDescrip6],[SACPrtcptn],[SACDF],[Transition],[TUOtherTrim1],[TUOtherTrim2],[TUOtherTrim3],[TUOtherTrim4],[TUOtherTrim5],[TUOtherTrim6],[TUOtherTrim7],[TUOtherTrim8],[TUOtherTrim9],[TUOtherTrim10],[TUOtherUnder1],[TUOtherUnder2],[TUOtherUnder3],[TUOtherUnder4],[TUOtherUnder5],[DisclaimerProposal],[DisclaimerSelector],[Transfer],[DisclaimerWindows],[Participation],[ProductDescrip7],[ProductDescrip8],[AllColors],[SACGP],[UnusedString],[SACOEPrtcptn],[SACOEPrtcptnRFMSID],[SACOEPrtcptnProduct],[OptPropText1],[OptPropText2],[OptPropText3],[OptPropText4],[OptPropText5],[OptPropText6],[OptPropText7],[OptPropText8],[Completed],[Archived],[CutToSquare],[ReuseWaste],[ReuseWhere],[RoundBldrStds],[RoundBuyer],[RoundType],[AddtlWinCostPerHouse]) VALUES (@ProjectOverviewID,@ProjectName,@VersionName,@VersionNumber,@Stage,@DateCreated,@DateContract,@SelectorPricing,@ProductDescrip1,@ProductDescrip2,@ProductDescrip3,@ProductDescrip4,@ProductDescrip5,@ProductDescrip6,@SACPrtcptn,@SACDF,@Transition,@TUOtherTrim1,@TUOtherTrim2,@TUOtherTrim3,@TUOtherTrim4,@TUOtherTrim5,@TUOtherTrim6,@TUOtherTrim7,@TUOtherTrim8,@TUOtherTrim9,@TUOtherTrim10,@TUOtherUnder1,@TUOtherUnder2,@TUOtherUnder3,@TUOtherUnder4,@TUOtherUnder5,@DisclaimerProposal,@DisclaimerSelector,@Transfer,@DisclaimerWindows,@Participation,@ProductDescrip7,@ProductDescrip8,@AllColors,@SACGP,@UnusedString,@SACOEPrtcptn,@SACOEPrtcptnRFMSID,@SACOEPrtcptnProduct,@OptPropText1,@OptPropText2,@OptPropText3,@OptPropText4,@OptPropText5,@OptPropText6,@OptPropText7,@OptPropText8,@Completed,@Archived,@CutToSquare,@ReuseWaste,@ReuseWhere,@RoundBldrStds,@RoundBuyer,@RoundType,@AddtlWinCostPerHouse)";
                            // Parameters are added in the same order as the column list, but
                            // SqlCommand binds them by name, so the order only aids reading. Every
                            // column is sent, changed or not, with the same typing as in the
                            // update branch.
                            SqlHelper.AddWithValue(_command, "@ProjectOverviewID", this.ProjectOverviewID);
                            SqlHelper.AddWithValue(_command, "@ProjectName", System.Data.SqlDbType.VarChar, PROJECTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectName));
                            SqlHelper.AddWithValue(_command, "@VersionName", System.Data.SqlDbType.VarChar, VERSIONNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.VersionName));
                            SqlHelper.AddWithValue(_command, "@VersionNumber", this.VersionNumber);
                            SqlHelper.AddWithValue(_command, "@Stage", System.Data.SqlDbType.VarChar, STAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Stage));
                            SqlHelper.AddWithValue(_command, "@DateCreated", this.DateCreated);
                            SqlHelper.AddWithValue(_command, "@DateContract", this.DateContract);
                            SqlHelper.AddWithValue(_command, "@SelectorPricing", this.SelectorPricing);
                            SqlHelper.AddWithValue(_command, "@ProductDescrip1", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip1));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip2", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip2));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip3", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip3));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip4", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip4));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip5", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip5));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip6", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip6));
                            SqlHelper.AddWithValue(_command, "@SACPrtcptn", this.SACPrtcptn);
                            SqlHelper.AddWithValue(_command, "@SACDF", this.SACDF);
                            SqlHelper.AddWithValue(_command, "@Transition", this.Transition);
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim1", System.Data.SqlDbType.VarChar, TUOTHERTRIM1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim1));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim2", System.Data.SqlDbType.VarChar, TUOTHERTRIM2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim2));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim3", System.Data.SqlDbType.VarChar, TUOTHERTRIM3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim3));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim4", System.Data.SqlDbType.VarChar, TUOTHERTRIM4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim4));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim5", System.Data.SqlDbType.VarChar, TUOTHERTRIM5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim5));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim6", System.Data.SqlDbType.VarChar, TUOTHERTRIM6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim6));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim7", System.Data.SqlDbType.VarChar, TUOTHERTRIM7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim7));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim8", System.Data.SqlDbType.VarChar, TUOTHERTRIM8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim8));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim9", System.Data.SqlDbType.VarChar, TUOTHERTRIM9_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim9));
                            SqlHelper.AddWithValue(_command, "@TUOtherTrim10", System.Data.SqlDbType.VarChar, TUOTHERTRIM10_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherTrim10));
                            SqlHelper.AddWithValue(_command, "@TUOtherUnder1", System.Data.SqlDbType.VarChar, TUOTHERUNDER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder1));
                            SqlHelper.AddWithValue(_command, "@TUOtherUnder2", System.Data.SqlDbType.VarChar, TUOTHERUNDER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder2));
                            SqlHelper.AddWithValue(_command, "@TUOtherUnder3", System.Data.SqlDbType.VarChar, TUOTHERUNDER3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder3));
                            SqlHelper.AddWithValue(_command, "@TUOtherUnder4", System.Data.SqlDbType.VarChar, TUOTHERUNDER4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder4));
                            SqlHelper.AddWithValue(_command, "@TUOtherUnder5", System.Data.SqlDbType.VarChar, TUOTHERUNDER5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TUOtherUnder5));
                            SqlHelper.AddWithValue(_command, "@DisclaimerProposal", System.Data.SqlDbType.VarChar, DISCLAIMERPROPOSAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerProposal));
                            SqlHelper.AddWithValue(_command, "@DisclaimerSelector", System.Data.SqlDbType.VarChar, DISCLAIMERSELECTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerSelector));
                            SqlHelper.AddWithValue(_command, "@Transfer", this.Transfer);
                            SqlHelper.AddWithValue(_command, "@DisclaimerWindows", System.Data.SqlDbType.VarChar, DISCLAIMERWINDOWS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisclaimerWindows));
                            SqlHelper.AddWithValue(_command, "@Participation", this.Participation);
                            SqlHelper.AddWithValue(_command, "@ProductDescrip7", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip7));
                            SqlHelper.AddWithValue(_command, "@ProductDescrip8", System.Data.SqlDbType.VarChar, PRODUCTDESCRIP8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProductDescrip8));
                            SqlHelper.AddWithValue(_command, "@AllColors", this.AllColors);
                            SqlHelper.AddWithValue(_command, "@SACGP", this.SACGP);
                            SqlHelper.AddWithValue(_command, "@UnusedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
                            SqlHelper.AddWithValue(_command, "@SACOEPrtcptn", this.SACOEPrtcptn);
                            SqlHelper.AddWithValue(_command, "@SACOEPrtcptnRFMSID", this.SACOEPrtcptnRFMSID);
                            SqlHelper.AddWithValue(_command, "@SACOEPrtcptnProduct", System.Data.SqlDbType.VarChar, SACOEPRTCPTNPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SACOEPrtcptnProduct));
                            SqlHelper.AddWithValue(_command, "@OptPropText1", System.Data.SqlDbType.VarChar, OPTPROPTEXT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText1));
                            SqlHelper.AddWithValue(_command, "@OptPropText2", System.Data.SqlDbType.VarChar, OPTPROPTEXT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText2));
                            SqlHelper.AddWithValue(_command, "@OptPropText3", System.Data.SqlDbType.VarChar, OPTPROPTEXT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText3));
                            SqlHelper.AddWithValue(_command, "@OptPropText4", System.Data.SqlDbType.VarChar, OPTPROPTEXT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText4));
                            SqlHelper.AddWithValue(_command, "@OptPropText5", System.Data.SqlDbType.VarChar, OPTPROPTEXT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText5));
                            SqlHelper.AddWithValue(_command, "@OptPropText6", System.Data.SqlDbType.VarChar, OPTPROPTEXT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText6));
                            SqlHelper.AddWithValue(_command, "@OptPropText7", System.Data.SqlDbType.VarChar, OPTPROPTEXT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText7));
                            SqlHelper.AddWithValue(_command, "@OptPropText8", System.Data.SqlDbType.VarChar, OPTPROPTEXT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OptPropText8));
                            SqlHelper.AddWithValue(_command, "@Completed", this.Completed);
                            SqlHelper.AddWithValue(_command, "@Archived", this.Archived);
                            SqlHelper.AddWithValue(_command, "@CutToSquare", this.CutToSquare);
                            SqlHelper.AddWithValue(_command, "@ReuseWaste", System.Data.SqlDbType.VarChar, REUSEWASTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ReuseWaste));
                            SqlHelper.AddWithValue(_command, "@ReuseWhere", System.Data.SqlDbType.VarChar, REUSEWHERE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ReuseWhere));
                            SqlHelper.AddWithValue(_command, "@RoundBldrStds", this.RoundBldrStds);
                            SqlHelper.AddWithValue(_command, "@RoundBuyer", this.RoundBuyer);
                            SqlHelper.AddWithValue(_command, "@RoundType", this.RoundType);
                            SqlHelper.AddWithValue(_command, "@AddtlWinCostPerHouse", this.AddtlWinCostPerHouse);
                            // Runs the INSERT and carries the new row's identity back in
                            // response.Identity.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(_command);
                            oResponseList.AddResult("Save", response);

                            if(!response.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // ProjectID. In the reverse order it would look up ProjectID 0.
                                this.ProjectID = response.Identity;

                                // Fills the audit columns and all caches from the stored row, so
                                // the object now behaves as a loaded one. ExistsInDatabase is
                                // true, and a further Save with no edits finds nothing to update.
                                this.Refresh();
                            }

                            // As on the update branch, PostSave runs after any write attempt,
                            // including one the database rejected.
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // An exception from command setup, PreSave, validation, execution or PostSave
                // lands here. It is logged and added to the list, so callers must inspect the
                // result instead of catching.
                LOG.Error(ex);
                // The list is null only if the exception came before either branch created it; the
                // operation label is then chosen from the current key.
                if(oResponseList == null) oResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                oResponseList.AddResult("Save", ex);
            }

            // Never null: every path builds the list either in a branch or in the catch.
            return oResponseList;
        }

        /// <summary>
        /// Reloads this object's row by ProjectID through Init, overwriting properties and caches
        /// alike, so unsaved edits are discarded. Returns true only when a row was found and read.
        /// A missing row leaves the object untouched and returns false. An exception is logged and
        /// also yields false, possibly after Init has overwritten some fields.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (var _command = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the appended WHERE joins cleanly. For an
                    // unsaved object this looks up ProjectID 0.
                    _command.CommandText = BASE_QUERY + "WHERE [ProjectID]=@ProjectID";
                    SqlHelper.AddWithValue(_command, "@ProjectID", this.ProjectID);
                    using (var rs = _command.ExecuteReader())
                    {
                        // Only the first row is read. ProjectID is the key, so at most one row is
                        // expected.
                        if(rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                refreshed = false;
            }

            return refreshed;
        }

        /// <summary>
        /// Loads one project by key. Returns null both when no row has that key and when an
        /// exception occurs (which is logged), so a null result alone does not tell the caller
        /// which happened.
        /// </summary>
        public static VProject Get(int ProjectID)
        {
            VProject vproject = null;

            try
            {
                using (var _command = DbLogon.SqlCommand)
                {
                    _command.CommandText = BASE_QUERY + "WHERE [ProjectID]=@ProjectID";
                    SqlHelper.AddWithValue(_command, "@ProjectID", ProjectID);
                    using (var rs = _command.ExecuteReader())
                    {
                        if(rs.Read())
                        {
                            // The reader constructor runs the default constructor, Init and
                            // AddOnInit(false), leaving properties and caches equal.
                            vproject = new VProject(rs);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                vproject = null;
            }

            return vproject;
        }

        /// <summary>
        /// Loads all projects whose keys are in the list. No ORDER BY is added, so rows come back
        /// in the order the database returns them, not in the list's order.
        /// </summary>
        public static List<VProject> Get(List<int> ProjectID)
        {
            List<VProject> projects = new List<VProject>();
            try
            {
                using (var _command = DbLogon.SqlCommand)
                {
                    _command.CommandText = BASE_QUERY + "WHERE ";
                    // Receives the command, the @Param name prefix, the [ProjectID] column and the
                    // key list, and supplies the condition text and its parameters after WHERE.
                    SqlHelper.AddSqlInClause(_command, "@Param", "[ProjectID]", ProjectID);
                    using (var rs = _command.ExecuteReader())
                    {
                        // Each row becomes a new instance built through the reader constructor.
                        while(rs.Read())
                        {
                            projects.Add(new VProject(rs));
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Replaces the list instead of returning it, so a failure partway through yields
                // no projects at all, even ones already read.
                LOG.Error(ex);
                projects = new List<VProject>();
            }

            return projects;
        }

        /// <summary>
        /// Discards unsaved edits by copying every cache field, including ProjectID and the audit
        /// values, back over its property. Afterwards Save's update branch finds no changes. The
        /// database is not consulted; Refresh is the method that re-reads it.
        /// </summary>
        public void ResetFromCached()
        {
            this.ProjectID = _projectID;
            this.ProjectOverviewID = _projectOverviewID;
            this.ProjectName = _projectName;
            this.VersionName = _versionName;
            this.VersionNumber = _versionNumber;
            this.Stage = _stage;
            this.DateCreated = _dateCreated;
            this.DateContract = _dateContract;
            this.SelectorPricing = _selectorPricing;
            this.ProductDescrip1 = _productDescrip1;
            this.ProductDescrip2 = _productDescrip2;
            this.ProductDescrip3 = _productDescrip3;
            this.ProductDescrip4 = _productDescrip4;
            this.ProductDescrip5 = _productDescrip5;
            this.ProductDescrip6 = _productDescrip6;
            this.SACPrtcptn = _sACPrtcptn;
            this.SACDF = _sACDF;
            this.Transition = _transition;
            this.TUOtherTrim1 = _tUOtherTrim1;
            this.TUOtherTrim2 = _tUOtherTrim2;
            this.TUOtherTrim3 = _tUOtherTrim3;
            this.TUOtherTrim4 = _tUOtherTrim4;
            this.TUOtherTrim5 = _tUOtherTrim5;
            this.TUOtherTrim6 = _tUOtherTrim6;
            this.TUOtherTrim7 = _tUOtherTrim7;
            this.TUOtherTrim8 = _tUOtherTrim8;
            this.TUOtherTrim9 = _tUOtherTrim9;
            this.TUOtherTrim10 = _tUOtherTrim10;
            this.TUOtherUnder1 = _tUOtherUnder1;
            this.TUOtherUnder2 = _tUOtherUnder2;
            this.TUOtherUnder3 = _tUOtherUnder3;
            this.TUOtherUnder4 = _tUOtherUnder4;
            this.TUOtherUnder5 = _tUOtherUnder5;
            this.DisclaimerProposal = _disclaimerProposal;
            this.DisclaimerSelector = _disclaimerSelector;
            this.Transfer = _transfer;
            this.DisclaimerWindows = _disclaimerWindows;
            this.Participation = _participation;
            this.ProductDescrip7 = _productDescrip7;
            this.ProductDescrip8 = _productDescrip8;
            this.AllColors = _allColors;
            this.SACGP = _sACGP;
            this.UnusedString = _unusedString;
            this.SACOEPrtcptn = _sACOEPrtcptn;
            this.SACOEPrtcptnRFMSID = _sACOEPrtcptnRFMSID;
            this.SACOEPrtcptnProduct = _sACOEPrtcptnProduct;
            this.OptPropText1 = _optPropText1;
            this.OptPropText2 = _optPropText2;
            this.OptPropText3 = _optPropText3;
            this.OptPropText4 = _optPropText4;
            this.OptPropText5 = _optPropText5;
            this.OptPropText6 = _optPropText6;
            this.OptPropText7 = _optPropText7;
            this.OptPropText8 = _optPropText8;
            this.Completed = _completed;
            this.Archived = _archived;
            this.CutToSquare = _cutToSquare;
            this.ReuseWaste = _reuseWaste;
            this.ReuseWhere = _reuseWhere;
            this.RoundBldrStds = _roundBldrStds;
            this.RoundBuyer = _roundBuyer;
            this.RoundType = _roundType;
            this.AddtlWinCostPerHouse = _addtlWinCostPerHouse;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;

        }

        /// <summary>
        /// Deletes this object's row by ProjectID and returns a list describing the result;
        /// exceptions are logged and added, not thrown. Unlike Save, there is no PreSave step. On
        /// success the key and audit values are cleared while the other properties and caches stay,
        /// so the object then counts as unsaved and a later Save would insert its remaining values
        /// as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, so the catch can always add to it.
            OperationResponseList oResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (var _command = DbLogon.SqlCommand)
                {
                    // Validation runs with ModelOperation.Delete unless skipValidation is true; a
                    // reported error stops the DELETE.
                    if(!skipValidation)
                    {
                        validator = GetDataValidator();
                        oResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if(!oResponseList.IsError)
                    {
                        // Filters on the key alone, with no LastChangedDateTime check as in Save's
                        // update.
                        _command.CommandText = "DELETE FROM [dbo].[VProject] WHERE [ProjectID]=@ProjectID";
                        SqlHelper.AddWithValue(_command, "@ProjectID", this.ProjectID);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(_command);
                        oResponseList.AddResult("Delete", response);

                        // Called before the response is checked, so PostDelete runs on database
                        // errors as well as on success.
                        PostDelete(oResponseList);

                        if(!response.IsError)
                        {
                            // Key and audit values are reset in both property and cache, matching
                            // a freshly constructed object for those fields. ExistsInDatabase then
                            // becomes false.
                            this.ProjectID = this._projectID = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // An exception skips the reset above, so the object keeps its key.
                LOG.Error(ex);
                oResponseList.AddResult("Delete", ex);
            }

            return oResponseList;
        }

        #endregion

        #region Standard Members
        /// <summary>
        /// Returns the fixed text VProject regardless of the data. DefaultFriendlyIdentity gives
        /// the key instead.
        /// </summary>
        public override string ToString()
        {
            return "VProject";
        }

        /// <summary>
        /// Equality is by key alone: two objects with the same ProjectID are equal even if every
        /// other field differs, and any two unsaved objects are equal because both hold 0. The is
        /// test also admits subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VProject && ((VProject)obj).ProjectID == this.ProjectID;
        }

        /// <summary>
        /// Consistent with Equals, since both use only ProjectID. The hash changes when Save
        /// assigns an identity or Delete resets the key to 0, so an instance placed in a hash-based
        /// collection before either step is filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProjectID.GetHashCode();
        }
        #endregion
    }
}
