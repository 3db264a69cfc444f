/*
 * Maps one row of the JeHdrWin table to an object and writes it back with parameterized SQL. Each
 * column has a public property that callers edit and a private underscore snapshot of the value
 * last loaded from the database. Init fills both from a reader, and the update branch of Save
 * compares each pair to send only the columns that differ. A zero SeqNum means the row does not
 * exist yet, so Save inserts; otherwise it updates. After any successful write, Refresh reloads
 * the row so properties and snapshots agree again.
 */
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The override keyword marks Save, Delete, Refresh, PreSave, AddOnInit, GetDataValidator and
    /// the identity properties as replacing AbstractModel members. The interfaces are met by the
    /// members in the last regions. The lock keys come from EstNum and a three-digit SubNum, the
    /// comment key is SeqNum, and the attachment keys are EstNum and an unpadded SubNum.
    /// </summary>
    public class JeHdrWin : AbstractModel, ILockable, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// One logger is shared by every instance. Save, Refresh, Delete and both SeqNum-based Get
        /// overloads write the exceptions they catch here. Get(string, byte) catches its exception
        /// without writing anything.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The table name is spliced into every SELECT, INSERT, UPDATE and DELETE the class builds,
        /// and ToString and DefaultFriendlyName return it. BASE_QUERY also spells the table name
        /// out as the prefix of every selected column, so a rename has to change that text as well.
        /// </summary>
        public static readonly string TABLE = "JeHdrWin";
        /// <summary>
        /// Column names exposed as constants for other code. The SQL text in this class writes the
        /// names out literally instead of using these constants. A renamed column must therefore
        /// change here, in BASE_QUERY, in the INSERT column list and in its UPDATE block in Save.
        /// </summary>
        public static readonly string CN_EstNum = "EstNum";
        public static readonly string CN_SubNum = "SubNum";
        public static readonly string CN_EstDate = "EstDate";
        public static readonly string CN_CustName = "CustName";
        public static readonly string CN_CustAddr1 = "CustAddr1";
        public static readonly string CN_CustAddr2 = "CustAddr2";
        public static readonly string CN_CustCity = "CustCity";
        public static readonly string CN_CustState = "CustState";
        public static readonly string CN_CustZip = "CustZip";
        public static readonly string CN_CustCnty = "CustCnty";
        public static readonly string CN_ProjName = "ProjName";
        public static readonly string CN_ProjAddr1 = "ProjAddr1";
        public static readonly string CN_ProjAddr2 = "ProjAddr2";
        public static readonly string CN_ProjCity = "ProjCity";
        public static readonly string CN_ProjSt = "ProjSt";
        public static readonly string CN_ProjZip = "ProjZip";
        public static readonly string CN_ProjCnty = "ProjCnty";
        public static readonly string CN_Model = "Model";
        public static readonly string CN_Telephone = "Telephone";
        public static readonly string CN_SalesPer1 = "SalesPer1";
        public static readonly string CN_SalesPer2 = "SalesPer2";
        public static readonly string CN_JobNumber = "JobNumber";
        public static readonly string CN_Material = "Material";
        public static readonly string CN_InstService = "InstService";
        public static readonly string CN_SalesTax = "SalesTax";
        public static readonly string CN_EstTotal = "EstTotal";
        public static readonly string CN_EstGp = "EstGp";
        public static readonly string CN_GrsProfitPct1 = "GrsProfitPct1";
        public static readonly string CN_GrsProfitPct2 = "GrsProfitPct2";
        public static readonly string CN_GrsProfitPct3 = "GrsProfitPct3";
        public static readonly string CN_GrsProfitSelFlag = "GrsProfitSelFlag";
        public static readonly string CN_MiscCharge = "MiscCharge";
        public static readonly string CN_MiscTax = "MiscTax";
        public static readonly string CN_ChangeFlag = "ChangeFlag";
        public static readonly string CN_Template = "Template";
        public static readonly string CN_HeaSeqNum = "HeaSeqNum";
        public static readonly string CN_DateExp = "DateExp";
        public static readonly string CN_EstCost = "EstCost";
        public static readonly string CN_EstStartDate = "EstStartDate";
        public static readonly string CN_EstCompDate = "EstCompDate";
        public static readonly string CN_JobSuper = "JobSuper";
        public static readonly string CN_SuperPhone = "SuperPhone";
        public static readonly string CN_Locked = "Locked";
        public static readonly string CN_TemplateNum = "TemplateNum";
        public static readonly string CN_TemplateSubNum = "TemplateSubNum";
        public static readonly string CN_Date_Entered = "Date_Entered";
        public static readonly string CN_Cust_Fax = "Cust_Fax";
        public static readonly string CN_Cust_Email_Address = "Cust_Email_Address";
        public static readonly string CN_Cust_Tax_Exempt = "Cust_Tax_Exempt";
        public static readonly string CN_Cust_SeqNumber = "Cust_SeqNumber";
        public static readonly string CN_Cust_Terms = "Cust_Terms";
        public static readonly string CN_Cust_Tax_Status = "Cust_Tax_Status";
        public static readonly string CN_Cust_Disc_Rate = "Cust_Disc_Rate";
        public static readonly string CN_Cust_Disc_Amt = "Cust_Disc_Amt";
        public static readonly string CN_Job_Telephone1 = "Job_Telephone1";
        public static readonly string CN_Job_Fax = "Job_Fax";
        public static readonly string CN_Job_Email_Address = "Job_Email_Address";
        public static readonly string CN_CustShipSeqNum = "CustShipSeqNum";
        public static readonly string CN_Job_Super_Fax = "Job_Super_Fax";
        public static readonly string CN_Job_Super_Email_Address = "Job_Super_Email_Address";
        public static readonly string CN_Job_Type = "Job_Type";
        public static readonly string CN_MeasureDate = "MeasureDate";
        public static readonly string CN_LongPONum = "LongPONum";
        public static readonly string CN_Is_Being_Tracked = "Is_Being_Tracked";
        public static readonly string CN_Number_Times_Exported = "Number_Times_Exported";
        public static readonly string CN_Estimate_Sequence_Number = "Estimate_Sequence_Number";
        public static readonly string CN_PostedByProgram = "PostedByProgram";
        public static readonly string CN_User1 = "User1";
        public static readonly string CN_User2 = "User2";
        public static readonly string CN_Version_Number = "Version_Number";
        public static readonly string CN_OverageName = "OverageName";
        public static readonly string CN_OverageAddr1 = "OverageAddr1";
        public static readonly string CN_OverageAddr2 = "OverageAddr2";
        public static readonly string CN_OverageCity = "OverageCity";
        public static readonly string CN_OverageState = "OverageState";
        public static readonly string CN_OverageZip = "OverageZip";
        public static readonly string CN_OverageCounty = "OverageCounty";
        public static readonly string CN_Terms = "Terms";
        public static readonly string CN_Reserved = "Reserved";
        public static readonly string CN_OverheadMarginPercent = "OverheadMarginPercent";
        public static readonly string CN_OverheadMargin = "OverheadMargin";
        public static readonly string CN_OverheadMarginType = "OverheadMarginType";
        public static readonly string CN_Store_Loc = "Store_Loc";
        /// <summary>
        /// SeqNum is the identity key. It is left out of the INSERT column list and assigned from
        /// the identity the insert returns. It is the only column in the WHERE clauses of Refresh,
        /// Get(int), Get(List&lt;int&gt;) and Delete.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CutsAllowed = "CutsAllowed";
        public static readonly string CN_OverheadFixed = "OverheadFixed";
        public static readonly string CN_OverheadPercent = "OverheadPercent";
        public static readonly string CN_CustTelephone2 = "CustTelephone2";
        public static readonly string CN_WebPublished = "WebPublished";
        public static readonly string CN_MiscGSTIncl = "MiscGSTIncl";
        public static readonly string CN_EstTotalGSTIncl = "EstTotalGSTIncl";
        public static readonly string CN_LMSID = "LMSID";
        /// <summary>
        /// These four audit columns are read by Init but never appear in the INSERT or UPDATE text.
        /// Their values reach the object only from the database, through Refresh or one of the Get
        /// methods.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_OverheadByLine = "OverheadByLine";
        public static readonly string CN_AdSource = "AdSource";
        public static readonly string CN_OrderType = "OrderType";
        public static readonly string CN_ServiceType = "ServiceType";
        public static readonly string CN_ContractType = "ContractType";
        public static readonly string CN_ApplyCARecycleFee = "ApplyCARecycleFee";
        public static readonly string CN_CARecycleFee = "CARecycleFee";
        public static readonly string CN_APILock = "APILock";
        public static readonly string CN_CustOvrgSeqNum = "CustOvrgSeqNum";
        public static readonly string CN_HoldTypeSeqNum = "HoldTypeSeqNum";
        public static readonly string CN_CommSplitPerc = "CommSplitPerc";
        public static readonly string CN_Occupied = "Occupied";
        public static readonly string CN_TaxInclusive = "TaxInclusive";
        public static readonly string CN_TaxCertSeqNum = "TaxCertSeqNum";


        /// <summary>
        /// Column widths in characters, passed as the lengths of the string parameters in Save. If
        /// a column is widened in the table, change the constant.
        /// </summary>
        public static readonly int ESTNUM_SIZE = 8;
        public static readonly int ESTDATE_SIZE = 9;
        public static readonly int CUSTNAME_SIZE = 80;
        public static readonly int CUSTADDR1_SIZE = 30;
        public static readonly int CUSTADDR2_SIZE = 30;
        public static readonly int CUSTCITY_SIZE = 30;
        public static readonly int CUSTSTATE_SIZE = 5;
        public static readonly int CUSTZIP_SIZE = 10;
        public static readonly int CUSTCNTY_SIZE = 30;
        public static readonly int PROJNAME_SIZE = 80;
        public static readonly int PROJADDR1_SIZE = 30;
        public static readonly int PROJADDR2_SIZE = 30;
        public static readonly int PROJCITY_SIZE = 30;
        public static readonly int PROJST_SIZE = 3;
        public static readonly int PROJZIP_SIZE = 10;
        public static readonly int PROJCNTY_SIZE = 30;
        public static readonly int MODEL_SIZE = 30;
        public static readonly int TELEPHONE_SIZE = 12;
        public static readonly int SALESPER1_SIZE = 25;
        public static readonly int SALESPER2_SIZE = 25;
        public static readonly int JOBNUMBER_SIZE = 30;
        public static readonly int DATEEXP_SIZE = 9;
        public static readonly int ESTSTARTDATE_SIZE = 9;
        public static readonly int ESTCOMPDATE_SIZE = 9;
        public static readonly int SUPERPHONE_SIZE = 12;
        public static readonly int TEMPLATENUM_SIZE = 8;
        public static readonly int DATE_ENTERED_SIZE = 9;
        public static readonly int CUST_FAX_SIZE = 12;
        public static readonly int CUST_EMAIL_ADDRESS_SIZE = 100;
        public static readonly int CUST_TERMS_SIZE = 10;
        public static readonly int JOB_TELEPHONE1_SIZE = 12;
        public static readonly int JOB_FAX_SIZE = 12;
        public static readonly int JOB_EMAIL_ADDRESS_SIZE = 100;
        public static readonly int JOB_SUPER_FAX_SIZE = 12;
        public static readonly int JOB_SUPER_EMAIL_ADDRESS_SIZE = 100;
        public static readonly int MEASUREDATE_SIZE = 9;
        public static readonly int LONGPONUM_SIZE = 30;
        public static readonly int USER1_SIZE = 30;
        public static readonly int USER2_SIZE = 30;
        public static readonly int VERSION_NUMBER_SIZE = 19;
        public static readonly int OVERAGENAME_SIZE = 80;
        public static readonly int OVERAGEADDR1_SIZE = 30;
        public static readonly int OVERAGEADDR2_SIZE = 30;
        public static readonly int OVERAGECITY_SIZE = 30;
        public static readonly int OVERAGESTATE_SIZE = 5;
        public static readonly int OVERAGEZIP_SIZE = 10;
        public static readonly int OVERAGECOUNTY_SIZE = 30;
        public static readonly int TERMS_SIZE = 10;
        public static readonly int CUSTTELEPHONE2_SIZE = 12;
        public static readonly int LMSID_SIZE = 18;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Five string columns have no constant here: JobSuper, Cust_Tax_Status, PostedByProgram,
        /// Reserved and OverheadMarginType. Save sends them as fixed-width Char with sizes written
        /// directly in the call (25, 1, 5, 501 and 1). Each of those widths appears in both the
        /// insert and the update branch, so a change must be made twice.
        /// </summary>
        public static readonly int APILOCK_SIZE = 161;

        /// <summary>
        /// Snapshot fields: each one holds its property's value as last read from the database or
        /// set by a constructor. Save's update branch compares property with snapshot to choose the
        /// SET columns. ResetFromCached copies the snapshots back over the properties. Snapshots
        /// are written only by the constructors, Init and Delete, never by a property setter.
        /// </summary>
        private string _estNum;
        /// <summary>
        /// A byte, so SubNum ranges from 0 to 255. LockValue2 pads it to three digits and
        /// AttachmentParam2 does not.
        /// </summary>
        private byte _subNum;
        /// <summary>
        /// Date columns use the project's Date type, not DateTime, and start as null in a new
        /// object. Only the audit timestamps use DateTime?.
        /// </summary>
        private Zenlavo.Model.Types.Date _estDate;
        private string _custName;
        private string _custAddr1;
        private string _custAddr2;
        private string _custCity;
        private string _custState;
        private string _custZip;
        private string _custCnty;
        private string _projName;
        private string _projAddr1;
        private string _projAddr2;
        private string _projCity;
        private string _projSt;
        private string _projZip;
        private string _projCnty;
        private string _model;
        private string _telephone;
        private string _salesPer1;
        private string _salesPer2;
        private string _jobNumber;
        private double _material;
        private double _instService;
        private double _salesTax;
        private double _estTotal;
        private double _estGp;
        private double _grsProfitPct1;
        private double _grsProfitPct2;
        private double _grsProfitPct3;
        /// <summary>
        /// Chooses among GrsProfitPct1, GrsProfitPct2 and GrsProfitPct3. The default constructor
        /// starts it at 1, and PreSave sets any value outside 1 to 3 back to 1 before each save.
        /// </summary>
        private byte _grsProfitSelFlag;
        private double _miscCharge;
        private double _miscTax;
        /// <summary>
        /// Every bool snapshot mirrors a column that Init reads with GetByte and converts with
        /// ConvertType&lt;bool&gt;, falling back to false.
        /// </summary>
        private bool _changeFlag;
        private bool _template;
        private int _heaSeqNum;
        /// <summary>
        /// Unlike the other dates, DateExp is stored as the text of an integer. Init parses that
        /// text into an int and builds the Date with DateFromInt. Save writes the reverse form
        /// produced by ToClarionInt.
        /// </summary>
        private Zenlavo.Model.Types.Date _dateExp;
        private double _estCost;
        private Zenlavo.Model.Types.Date _estStartDate;
        private Zenlavo.Model.Types.Date _estCompDate;
        private string _jobSuper;
        private string _superPhone;
        private bool _locked;
        private string _templateNum;
        private byte _templateSubNum;
        private Zenlavo.Model.Types.Date _date_Entered;
        private string _cust_Fax;
        private string _cust_Email_Address;
        private bool _cust_Tax_Exempt;
        private int _cust_SeqNumber;
        private string _cust_Terms;
        private string _cust_Tax_Status;
        private double _cust_Disc_Rate;
        private double _cust_Disc_Amt;
        private string _job_Telephone1;
        private string _job_Fax;
        private string _job_Email_Address;
        private int _custShipSeqNum;
        private string _job_Super_Fax;
        private string _job_Super_Email_Address;
        private int _job_Type;
        private Zenlavo.Model.Types.Date _measureDate;
        private string _longPONum;
        private bool _is_Being_Tracked;
        private int _number_Times_Exported;
        private int _estimate_Sequence_Number;
        private string _postedByProgram;
        private string _user1;
        private string _user2;
        private string _version_Number;
        private string _overageName;
        private string _overageAddr1;
        private string _overageAddr2;
        private string _overageCity;
        private string _overageState;
        private string _overageZip;
        private string _overageCounty;
        private string _terms;
        private string _reserved;
        /// <summary>
        /// Together with OverheadMarginType, TaxInclusive and the two audit timestamps, these are
        /// the only columns read through SqlHelper's nullable getters. For every other column Init
        /// uses typed SqlDataReader getters such as GetString and GetDouble, and those throw
        /// SqlNullValueException when the stored value is NULL.
        /// </summary>
        private double? _overheadMarginPercent;
        private double? _overheadMargin;
        private string _overheadMarginType;
        private int _store_Loc;
        /// <summary>
        /// Snapshot of the identity key. The copy constructor fills it only when clearPrimaryKey is
        /// false, and Delete zeroes it together with the property after a successful delete.
        /// </summary>
        private int _seqNum;
        private int _cutsAllowed;
        private bool _overheadFixed;
        private double _overheadPercent;
        private string _custTelephone2;
        private bool _webPublished;
        private double _miscGSTIncl;
        private double _estTotalGSTIncl;
        private string _lMSID;
        private string _insertedBy;
        /// <summary>
        /// The audit timestamps are nullable DateTime values. LastChangedDateTime feeds the WHERE
        /// clause of the update, where null turns into an IS NULL test.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool _overheadByLine;
        private int _adSource;
        private int _orderType;
        private int _serviceType;
        private int _contractType;
        private bool _applyCARecycleFee;
        private double _cARecycleFee;
        private string _aPILock;
        private int _custOvrgSeqNum;
        private int _holdTypeSeqNum;
        private double _commSplitPerc;
        private byte _occupied;
        /// <summary>
        /// Starts as null in the default constructor. When a row is loaded, the nullable tiny-int
        /// value is passed through ConvertType&lt;bool&gt; with false as the fallback.
        /// </summary>
        private bool? _taxInclusive;
        private int _taxCertSeqNum;
    
        #region "Initialization" 

        /// <summary>
        /// Sets every property and its snapshot to the same empty value (empty string, zero, false
        /// or null), so a fresh object carries no pending changes. AddOnInit(true) then applies
        /// configuration defaults to a few properties. SeqNum is 0, so ExistsInDatabase is false
        /// and the first Save inserts.
        /// </summary>
        public JeHdrWin()
        {
            // The chained assignment sets the property first and then stores that same value in
            // the snapshot, so the two start equal.
            this._estNum = EstNum = "";
            this._subNum = SubNum = (byte)0;
            this._estDate = EstDate = null;
            this._custName = CustName = "";
            this._custAddr1 = CustAddr1 = "";
            this._custAddr2 = CustAddr2 = "";
            this._custCity = CustCity = "";
            this._custState = CustState = "";
            this._custZip = CustZip = "";
            this._custCnty = CustCnty = "";
            this._projName = ProjName = "";
            this._projAddr1 = ProjAddr1 = "";
            this._projAddr2 = ProjAddr2 = "";
            this._projCity = ProjCity = "";
            this._projSt = ProjSt = "";
            this._projZip = ProjZip = "";
            this._projCnty = ProjCnty = "";
            this._model = this.Model = "";
            this._telephone = Telephone = "";
            this._salesPer1 = SalesPer1 = "";
            this._salesPer2 = SalesPer2 = "";
            this._jobNumber = JobNumber = "";
            this._material = Material = 0.0;
            this._instService = InstService = 0.0;
            this._salesTax = SalesTax = 0.0;
            this._estTotal = EstTotal = 0.0;
            this._estGp = EstGp = 0.0;
            this._grsProfitPct1 = GrsProfitPct1 = 0.0;
            this._grsProfitPct2 = GrsProfitPct2 = 0.0;
            this._grsProfitPct3 = GrsProfitPct3 = 0.0;
            this._grsProfitSelFlag = GrsProfitSelFlag = (byte)0;
            this._miscCharge = MiscCharge = 0.0;
            this._miscTax = MiscTax = 0.0;
            this._changeFlag = ChangeFlag = false;
            this._template = Template = false;
            this._heaSeqNum = HeaSeqNum = 0;
            this._dateExp = DateExp = null;
            this._estCost = EstCost = 0.0;
            this._estStartDate = EstStartDate = null;
            this._estCompDate = EstCompDate = null;
            this._jobSuper = JobSuper = "";
            this._superPhone = SuperPhone = "";
            this._locked = Locked = false;
            this._templateNum = TemplateNum = "";
            this._templateSubNum = TemplateSubNum = (byte)0;
            this._date_Entered = Date_Entered = null;
            this._cust_Fax = Cust_Fax = "";
            this._cust_Email_Address = Cust_Email_Address = "";
            this._cust_Tax_Exempt = Cust_Tax_Exempt = false;
            this._cust_SeqNumber = Cust_SeqNumber = 0;
            this._cust_Terms = Cust_Terms = "";
            this._cust_Tax_Status = Cust_Tax_Status = "";
            this._cust_Disc_Rate = Cust_Disc_Rate = 0.0;
            this._cust_Disc_Amt = Cust_Disc_Amt = 0.0;
            this._job_Telephone1 = Job_Telephone1 = "";
            this._job_Fax = Job_Fax = "";
            this._job_Email_Address = Job_Email_Address = "";
            this._custShipSeqNum = CustShipSeqNum = 0;
            this._job_Super_Fax = Job_Super_Fax = "";
            this._job_Super_Email_Address = Job_Super_Email_Address = "";
            this._job_Type = Job_Type = 0;
            this._measureDate = MeasureDate = null;
            this._longPONum = LongPONum = "";
            this._is_Being_Tracked = Is_Being_Tracked = false;
            this._number_Times_Exported = Number_Times_Exported = 0;
            this._estimate_Sequence_Number = Estimate_Sequence_Number = 0;
            this._postedByProgram = PostedByProgram = "";
            this._user1 = User1 = "";
            this._user2 = User2 = "";
            this._version_Number = Version_Number = "";
            this._overageName = OverageName = "";
            this._overageAddr1 = OverageAddr1 = "";
            this._overageAddr2 = OverageAddr2 = "";
            this._overageCity = OverageCity = "";
            this._overageState = OverageState = "";
            this._overageZip = OverageZip = "";
            this._overageCounty = OverageCounty = "";
            this._terms = Terms = "";
            this._reserved = Reserved = "";
            // The overhead margin values start as null rather than zero, matching their nullable
            // columns. OverheadMarginType also starts as null, while every other string starts as
            // an empty string.
            this._overheadMarginPercent = OverheadMarginPercent = null;
            this._overheadMargin = OverheadMargin = null;
            this._overheadMarginType = OverheadMarginType = null;
            this._store_Loc = Store_Loc = 0;
            this._seqNum = SeqNum = 0;
            this._cutsAllowed = CutsAllowed = 0;
            this._overheadFixed = OverheadFixed = false;
            this._overheadPercent = OverheadPercent = 0.0;
            this._custTelephone2 = CustTelephone2 = "";
            this._webPublished = WebPublished = false;
            this._miscGSTIncl = MiscGSTIncl = 0.0;
            this._estTotalGSTIncl = EstTotalGSTIncl = 0.0;
            this._lMSID = LMSID = "";
            this._insertedBy = InsertedBy = "";
            this._insertedDateTime = InsertedDateTime = null;
            this._lastChangedBy = LastChangedBy = "";
            this._lastChangedDateTime = LastChangedDateTime = null;
            this._overheadByLine = OverheadByLine = false;
            this._adSource = AdSource = 0;
            this._orderType = OrderType = 0;
            this._serviceType = ServiceType = 0;
            this._contractType = ContractType = 0;
            this._applyCARecycleFee = ApplyCARecycleFee = false;
            this._cARecycleFee = CARecycleFee = 0.0;
            this._aPILock = APILock = "";
            this._custOvrgSeqNum = CustOvrgSeqNum = 0;
            this._holdTypeSeqNum = HoldTypeSeqNum = 0;
            this._commSplitPerc = CommSplitPerc = 0.0;
            this._occupied = Occupied = (byte)0;
            this._taxInclusive = TaxInclusive = null;
            this._taxCertSeqNum = TaxCertSeqNum = 0;
            // Runs after the snapshots are set, so the profit defaults it assigns exist only on
            // the properties. An insert sends every column, so those defaults still reach the
            // table. Every other constructor chains to this one, so this call also runs before
            // their own copying, which then overwrites these defaults.
            AddOnInit(true);
        }
      
        /// <summary>
        /// Copies the source's current property values into both property and snapshot, so the copy
        /// starts with no pending changes of its own. With clearPrimaryKey left true, SeqNum stays
        /// 0 and Save inserts a new row. Passing false keeps the source's SeqNum, so Save updates
        /// the same row and sends only edits made after the copy. A null source leaves the defaults
        /// from this() in place and skips AddOnInit(false).
        /// </summary>
        public JeHdrWin(JeHdrWin jehdrwin, bool clearPrimaryKey = true)
            : this()
        {
            if (jehdrwin != null)
            {
                EstNum = _estNum = jehdrwin.EstNum;
                SubNum = _subNum = jehdrwin.SubNum;
                EstDate = _estDate = jehdrwin.EstDate;
                CustName = _custName = jehdrwin.CustName;
                CustAddr1 = _custAddr1 = jehdrwin.CustAddr1;
                CustAddr2 = _custAddr2 = jehdrwin.CustAddr2;
                CustCity = _custCity = jehdrwin.CustCity;
                CustState = _custState = jehdrwin.CustState;
                CustZip = _custZip = jehdrwin.CustZip;
                CustCnty = _custCnty = jehdrwin.CustCnty;
                ProjName = _projName = jehdrwin.ProjName;
                ProjAddr1 = _projAddr1 = jehdrwin.ProjAddr1;
                ProjAddr2 = _projAddr2 = jehdrwin.ProjAddr2;
                ProjCity = _projCity = jehdrwin.ProjCity;
                ProjSt = _projSt = jehdrwin.ProjSt;
                ProjZip = _projZip = jehdrwin.ProjZip;
                ProjCnty = _projCnty = jehdrwin.ProjCnty;
                this.Model = _model = jehdrwin.Model;
                Telephone = _telephone = jehdrwin.Telephone;
                SalesPer1 = _salesPer1 = jehdrwin.SalesPer1;
                SalesPer2 = _salesPer2 = jehdrwin.SalesPer2;
                JobNumber = _jobNumber = jehdrwin.JobNumber;
                Material = _material = jehdrwin.Material;
                InstService = _instService = jehdrwin.InstService;
                SalesTax = _salesTax = jehdrwin.SalesTax;
                EstTotal = _estTotal = jehdrwin.EstTotal;
                EstGp = _estGp = jehdrwin.EstGp;
                GrsProfitPct1 = _grsProfitPct1 = jehdrwin.GrsProfitPct1;
                GrsProfitPct2 = _grsProfitPct2 = jehdrwin.GrsProfitPct2;
                GrsProfitPct3 = _grsProfitPct3 = jehdrwin.GrsProfitPct3;
                GrsProfitSelFlag = _grsProfitSelFlag = jehdrwin.GrsProfitSelFlag;
                MiscCharge = _miscCharge = jehdrwin.MiscCharge;
                MiscTax = _miscTax = jehdrwin.MiscTax;
                ChangeFlag = _changeFlag = jehdrwin.ChangeFlag;
                Template = _template = jehdrwin.Template;
                HeaSeqNum = _heaSeqNum = jehdrwin.HeaSeqNum;
                DateExp = _dateExp = jehdrwin.DateExp;
                EstCost = _estCost = jehdrwin.EstCost;
                EstStartDate = _estStartDate = jehdrwin.EstStartDate;
                EstCompDate = _estCompDate = jehdrwin.EstCompDate;
                JobSuper = _jobSuper = jehdrwin.JobSuper;
                SuperPhone = _superPhone = jehdrwin.SuperPhone;
                Locked = _locked = jehdrwin.Locked;
                TemplateNum = _templateNum = jehdrwin.TemplateNum;
                TemplateSubNum = _templateSubNum = jehdrwin.TemplateSubNum;
                Date_Entered = _date_Entered = jehdrwin.Date_Entered;
                Cust_Fax = _cust_Fax = jehdrwin.Cust_Fax;
                Cust_Email_Address = _cust_Email_Address = jehdrwin.Cust_Email_Address;
                Cust_Tax_Exempt = _cust_Tax_Exempt = jehdrwin.Cust_Tax_Exempt;
                Cust_SeqNumber = _cust_SeqNumber = jehdrwin.Cust_SeqNumber;
                Cust_Terms = _cust_Terms = jehdrwin.Cust_Terms;
                Cust_Tax_Status = _cust_Tax_Status = jehdrwin.Cust_Tax_Status;
                Cust_Disc_Rate = _cust_Disc_Rate = jehdrwin.Cust_Disc_Rate;
                Cust_Disc_Amt = _cust_Disc_Amt = jehdrwin.Cust_Disc_Amt;
                Job_Telephone1 = _job_Telephone1 = jehdrwin.Job_Telephone1;
                Job_Fax = _job_Fax = jehdrwin.Job_Fax;
                Job_Email_Address = _job_Email_Address = jehdrwin.Job_Email_Address;
                CustShipSeqNum = _custShipSeqNum = jehdrwin.CustShipSeqNum;
                Job_Super_Fax = _job_Super_Fax = jehdrwin.Job_Super_Fax;
                Job_Super_Email_Address = _job_Super_Email_Address = jehdrwin.Job_Super_Email_Address;
                Job_Type = _job_Type = jehdrwin.Job_Type;
                MeasureDate = _measureDate = jehdrwin.MeasureDate;
                LongPONum = _longPONum = jehdrwin.LongPONum;
                Is_Being_Tracked = _is_Being_Tracked = jehdrwin.Is_Being_Tracked;
                Number_Times_Exported = _number_Times_Exported = jehdrwin.Number_Times_Exported;
                Estimate_Sequence_Number = _estimate_Sequence_Number = jehdrwin.Estimate_Sequence_Number;
                PostedByProgram = _postedByProgram = jehdrwin.PostedByProgram;
                User1 = _user1 = jehdrwin.User1;
                User2 = _user2 = jehdrwin.User2;
                Version_Number = _version_Number = jehdrwin.Version_Number;
                OverageName = _overageName = jehdrwin.OverageName;
                OverageAddr1 = _overageAddr1 = jehdrwin.OverageAddr1;
                OverageAddr2 = _overageAddr2 = jehdrwin.OverageAddr2;
                OverageCity = _overageCity = jehdrwin.OverageCity;
                OverageState = _overageState = jehdrwin.OverageState;
                OverageZip = _overageZip = jehdrwin.OverageZip;
                OverageCounty = _overageCounty = jehdrwin.OverageCounty;
                Terms = _terms = jehdrwin.Terms;
                Reserved = _reserved = jehdrwin.Reserved;
                OverheadMarginPercent = _overheadMarginPercent = jehdrwin.OverheadMarginPercent;
                OverheadMargin = _overheadMargin = jehdrwin.OverheadMargin;
                OverheadMarginType = _overheadMarginType = jehdrwin.OverheadMarginType;
                Store_Loc = _store_Loc = jehdrwin.Store_Loc;
                // Only the key is conditional. Every other column, EstNum and SubNum included, is
                // copied as is. A copy saved as a new row therefore carries its source's EstNum
                // and SubNum unless the caller changes them first.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = jehdrwin.SeqNum;
                }
                CutsAllowed = _cutsAllowed = jehdrwin.CutsAllowed;
                OverheadFixed = _overheadFixed = jehdrwin.OverheadFixed;
                OverheadPercent = _overheadPercent = jehdrwin.OverheadPercent;
                CustTelephone2 = _custTelephone2 = jehdrwin.CustTelephone2;
                WebPublished = _webPublished = jehdrwin.WebPublished;
                MiscGSTIncl = _miscGSTIncl = jehdrwin.MiscGSTIncl;
                EstTotalGSTIncl = _estTotalGSTIncl = jehdrwin.EstTotalGSTIncl;
                LMSID = _lMSID = jehdrwin.LMSID;
                // Audit values are copied even when the key is cleared. An insert never sends
                // them, and the Refresh after a successful insert replaces them with the stored
                // row's values.
                InsertedBy = _insertedBy = jehdrwin.InsertedBy;
                InsertedDateTime = _insertedDateTime = jehdrwin.InsertedDateTime;
                LastChangedBy = _lastChangedBy = jehdrwin.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = jehdrwin.LastChangedDateTime;
                OverheadByLine = _overheadByLine = jehdrwin.OverheadByLine;
                this.AdSource = _adSource = jehdrwin.AdSource;
                this.OrderType = _orderType = jehdrwin.OrderType;
                this.ServiceType = _serviceType = jehdrwin.ServiceType;
                this.ContractType = _contractType = jehdrwin.ContractType;
                ApplyCARecycleFee = _applyCARecycleFee = jehdrwin.ApplyCARecycleFee;
                CARecycleFee = _cARecycleFee = jehdrwin.CARecycleFee;
                APILock = _aPILock = jehdrwin.APILock;
                CustOvrgSeqNum = _custOvrgSeqNum = jehdrwin.CustOvrgSeqNum;
                HoldTypeSeqNum = _holdTypeSeqNum = jehdrwin.HoldTypeSeqNum;
                CommSplitPerc = _commSplitPerc = jehdrwin.CommSplitPerc;
                Occupied = _occupied = jehdrwin.Occupied;
                TaxInclusive = _taxInclusive = jehdrwin.TaxInclusive;
                TaxCertSeqNum = _taxCertSeqNum = jehdrwin.TaxCertSeqNum;
                // Applies the non-default adjustments after copying. It changes only the property,
                // so a blank Cust_Tax_Status copied from the source becomes "E" while its snapshot
                // stays blank. The next update then writes "E".
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The Get overloads call this once for each row BASE_QUERY returns, and the reader must
        /// already sit on that row after Read. Init fills properties and snapshots, then
        /// AddOnInit(false) runs. When Init yields a blank Cust_Tax_Status, the property becomes
        /// "E" while the snapshot stays blank, so that column is pending for the next update.
        /// </summary>
        internal JeHdrWin(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, so these indices must follow BASE_QUERY's column order
        /// exactly: 0 is EstNum, 83 is SeqNum and 109 is TaxCertSeqNum. Adding or moving a column
        /// in the SELECT list shifts every later index. Both property and snapshot are written,
        /// which is why a freshly loaded object has no pending changes. It is also why Refresh
        /// discards any unsaved edits.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Most string columns go through Utilities.EvalStringIgnoreTab. If any typed getter
            // meets a NULL and throws, the columns before it are already overwritten. The
            // exception then passes to the caller's catch with the object partly filled.
            EstNum = _estNum = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            SubNum = _subNum = rs.GetByte(1);
            // EstDate and the dates at ordinals 38, 39, 45 and 61 are stored as strings and parsed
            // with Date.DateFromString. DateExp at ordinal 36 follows a different path.
            EstDate = _estDate = Types.Date.DateFromString(rs.GetString(2));
            CustName = _custName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            CustAddr1 = _custAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            CustAddr2 = _custAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            CustCity = _custCity = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            CustState = _custState = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            CustZip = _custZip = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            CustCnty = _custCnty = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            ProjName = _projName = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            ProjAddr1 = _projAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            ProjAddr2 = _projAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ProjCity = _projCity = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ProjSt = _projSt = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ProjZip = _projZip = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            ProjCnty = _projCnty = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.Model = _model = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Telephone = _telephone = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            SalesPer1 = _salesPer1 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            SalesPer2 = _salesPer2 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Material = _material = rs.GetDouble(22);
            InstService = _instService = rs.GetDouble(23);
            SalesTax = _salesTax = rs.GetDouble(24);
            EstTotal = _estTotal = rs.GetDouble(25);
            EstGp = _estGp = rs.GetDouble(26);
            GrsProfitPct1 = _grsProfitPct1 = rs.GetDouble(27);
            GrsProfitPct2 = _grsProfitPct2 = rs.GetDouble(28);
            GrsProfitPct3 = _grsProfitPct3 = rs.GetDouble(29);
            GrsProfitSelFlag = _grsProfitSelFlag = rs.GetByte(30);
            MiscCharge = _miscCharge = rs.GetDouble(31);
            MiscTax = _miscTax = rs.GetDouble(32);
            // Flag columns are read as a byte and converted to bool with false as the fallback.
            // The same pattern is used at ordinals 34, 42, 48, 63, 85, 88, 96 and 101.
            ChangeFlag = _changeFlag = Utilities.ConvertType<bool>(rs.GetByte(33), false);
            Template = _template = Utilities.ConvertType<bool>(rs.GetByte(34), false);
            HeaSeqNum = _heaSeqNum = rs.GetInt32(35);
            // The stored text becomes an int through ConvertType, with 0 when it cannot be
            // converted, and that int is passed to DateFromInt with true. Save sends
            // DateExp.ToClarionInt() as text, so the two directions have to stay matched.
            DateExp = _dateExp = Types.Date.DateFromInt(Utilities.ConvertType<int>(rs.GetString(36), 0), true);
            EstCost = _estCost = rs.GetDouble(37);
            EstStartDate = _estStartDate = Types.Date.DateFromString(rs.GetString(38));
            EstCompDate = _estCompDate = Types.Date.DateFromString(rs.GetString(39));
            JobSuper = _jobSuper = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            SuperPhone = _superPhone = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            Locked = _locked = Utilities.ConvertType<bool>(rs.GetByte(42), false);
            TemplateNum = _templateNum = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            TemplateSubNum = _templateSubNum = rs.GetByte(44);
            Date_Entered = _date_Entered = Types.Date.DateFromString(rs.GetString(45));
            Cust_Fax = _cust_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            Cust_Email_Address = _cust_Email_Address = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            Cust_Tax_Exempt = _cust_Tax_Exempt = Utilities.ConvertType<bool>(rs.GetByte(48), false);
            Cust_SeqNumber = _cust_SeqNumber = rs.GetInt32(49);
            Cust_Terms = _cust_Terms = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            Cust_Tax_Status = _cust_Tax_Status = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            Cust_Disc_Rate = _cust_Disc_Rate = rs.GetDouble(52);
            Cust_Disc_Amt = _cust_Disc_Amt = rs.GetDouble(53);
            Job_Telephone1 = _job_Telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            Job_Fax = _job_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            Job_Email_Address = _job_Email_Address = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            CustShipSeqNum = _custShipSeqNum = rs.GetInt32(57);
            Job_Super_Fax = _job_Super_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            Job_Super_Email_Address = _job_Super_Email_Address = Utilities.EvalStringIgnoreTab(rs.GetString(59));
            Job_Type = _job_Type = rs.GetInt32(60);
            MeasureDate = _measureDate = Types.Date.DateFromString(rs.GetString(61));
            LongPONum = _longPONum = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            Is_Being_Tracked = _is_Being_Tracked = Utilities.ConvertType<bool>(rs.GetByte(63), false);
            Number_Times_Exported = _number_Times_Exported = rs.GetInt32(64);
            Estimate_Sequence_Number = _estimate_Sequence_Number = rs.GetInt32(65);
            PostedByProgram = _postedByProgram = Utilities.EvalStringIgnoreTab(rs.GetString(66));
            User1 = _user1 = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            User2 = _user2 = Utilities.EvalStringIgnoreTab(rs.GetString(68));
            Version_Number = _version_Number = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            OverageName = _overageName = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            OverageAddr1 = _overageAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(71));
            OverageAddr2 = _overageAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(72));
            OverageCity = _overageCity = Utilities.EvalStringIgnoreTab(rs.GetString(73));
            OverageState = _overageState = Utilities.EvalStringIgnoreTab(rs.GetString(74));
            OverageZip = _overageZip = Utilities.EvalStringIgnoreTab(rs.GetString(75));
            OverageCounty = _overageCounty = Utilities.EvalStringIgnoreTab(rs.GetString(76));
            Terms = _terms = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            Reserved = _reserved = Utilities.EvalStringIgnoreTab(rs.GetString(78));
            // These three ordinals use SqlHelper's nullable readers, so a NULL comes back as null
            // instead of throwing. Ordinals 93 and 95 do the same for the audit timestamps.
            OverheadMarginPercent = _overheadMarginPercent = SqlHelper.GetNullableDouble(rs, 79);
            OverheadMargin = _overheadMargin = SqlHelper.GetNullableDouble(rs, 80);
            OverheadMarginType = _overheadMarginType = SqlHelper.GetNullableString(rs, 81);
            Store_Loc = _store_Loc = rs.GetInt32(82);
            // The key sits at ordinal 83, in the middle of the list, because BASE_QUERY selects it
            // right after Store_Loc.
            SeqNum = _seqNum = rs.GetInt32(83);
            CutsAllowed = _cutsAllowed = rs.GetInt32(84);
            OverheadFixed = _overheadFixed = Utilities.ConvertType<bool>(rs.GetByte(85), false);
            OverheadPercent = _overheadPercent = rs.GetDouble(86);
            CustTelephone2 = _custTelephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(87));
            WebPublished = _webPublished = Utilities.ConvertType<bool>(rs.GetByte(88), false);
            MiscGSTIncl = _miscGSTIncl = rs.GetDouble(89);
            EstTotalGSTIncl = _estTotalGSTIncl = rs.GetDouble(90);
            LMSID = _lMSID = Utilities.EvalStringIgnoreTab(rs.GetString(91));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(92));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 93);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(94));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 95);
            OverheadByLine = _overheadByLine = Utilities.ConvertType<bool>(rs.GetByte(96), false);
            this.AdSource = _adSource = rs.GetInt32(97);
            this.OrderType = _orderType = rs.GetInt32(98);
            this.ServiceType = _serviceType = rs.GetInt32(99);
            this.ContractType = _contractType = rs.GetInt32(100);
            ApplyCARecycleFee = _applyCARecycleFee = Utilities.ConvertType<bool>(rs.GetByte(101), false);
            CARecycleFee = _cARecycleFee = rs.GetDouble(102);
            APILock = _aPILock = Utilities.EvalStringIgnoreTab(rs.GetString(103));
            CustOvrgSeqNum = _custOvrgSeqNum = rs.GetInt32(104);
            HoldTypeSeqNum = _holdTypeSeqNum = rs.GetInt32(105);
            CommSplitPerc = _commSplitPerc = rs.GetDouble(106);
            Occupied = _occupied = rs.GetByte(107);
            // The nullable tiny-int reader feeds ConvertType<bool> with false as the fallback, and
            // the result is stored in the bool? property.
            TaxInclusive = _taxInclusive = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 108), false);
            TaxCertSeqNum = _taxCertSeqNum = rs.GetInt32(109);
        }

        /// <summary>
        /// Copies another object's property values onto this object's properties but leaves every
        /// snapshot alone. Each merged value that differs from what was loaded becomes a pending
        /// change for the next update. SeqNum is the one column not copied, so the target row stays
        /// the same. LastChangedDateTime is copied, and Save uses it in the update's WHERE clause.
        /// AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(JeHdrWin jehdrwin)
        {
            if (jehdrwin != null)
            {
                EstNum = jehdrwin.EstNum;
                SubNum = jehdrwin.SubNum;
                EstDate = jehdrwin.EstDate;
                CustName = jehdrwin.CustName;
                CustAddr1 = jehdrwin.CustAddr1;
                CustAddr2 = jehdrwin.CustAddr2;
                CustCity = jehdrwin.CustCity;
                CustState = jehdrwin.CustState;
                CustZip = jehdrwin.CustZip;
                CustCnty = jehdrwin.CustCnty;
                ProjName = jehdrwin.ProjName;
                ProjAddr1 = jehdrwin.ProjAddr1;
                ProjAddr2 = jehdrwin.ProjAddr2;
                ProjCity = jehdrwin.ProjCity;
                ProjSt = jehdrwin.ProjSt;
                ProjZip = jehdrwin.ProjZip;
                ProjCnty = jehdrwin.ProjCnty;
                this.Model = jehdrwin.Model;
                Telephone = jehdrwin.Telephone;
                SalesPer1 = jehdrwin.SalesPer1;
                SalesPer2 = jehdrwin.SalesPer2;
                JobNumber = jehdrwin.JobNumber;
                Material = jehdrwin.Material;
                InstService = jehdrwin.InstService;
                SalesTax = jehdrwin.SalesTax;
                EstTotal = jehdrwin.EstTotal;
                EstGp = jehdrwin.EstGp;
                GrsProfitPct1 = jehdrwin.GrsProfitPct1;
                GrsProfitPct2 = jehdrwin.GrsProfitPct2;
                GrsProfitPct3 = jehdrwin.GrsProfitPct3;
                GrsProfitSelFlag = jehdrwin.GrsProfitSelFlag;
                MiscCharge = jehdrwin.MiscCharge;
                MiscTax = jehdrwin.MiscTax;
                ChangeFlag = jehdrwin.ChangeFlag;
                Template = jehdrwin.Template;
                HeaSeqNum = jehdrwin.HeaSeqNum;
                DateExp = jehdrwin.DateExp;
                EstCost = jehdrwin.EstCost;
                EstStartDate = jehdrwin.EstStartDate;
                EstCompDate = jehdrwin.EstCompDate;
                JobSuper = jehdrwin.JobSuper;
                SuperPhone = jehdrwin.SuperPhone;
                Locked = jehdrwin.Locked;
                TemplateNum = jehdrwin.TemplateNum;
                TemplateSubNum = jehdrwin.TemplateSubNum;
                Date_Entered = jehdrwin.Date_Entered;
                Cust_Fax = jehdrwin.Cust_Fax;
                Cust_Email_Address = jehdrwin.Cust_Email_Address;
                Cust_Tax_Exempt = jehdrwin.Cust_Tax_Exempt;
                Cust_SeqNumber = jehdrwin.Cust_SeqNumber;
                Cust_Terms = jehdrwin.Cust_Terms;
                Cust_Tax_Status = jehdrwin.Cust_Tax_Status;
                Cust_Disc_Rate = jehdrwin.Cust_Disc_Rate;
                Cust_Disc_Amt = jehdrwin.Cust_Disc_Amt;
                Job_Telephone1 = jehdrwin.Job_Telephone1;
                Job_Fax = jehdrwin.Job_Fax;
                Job_Email_Address = jehdrwin.Job_Email_Address;
                CustShipSeqNum = jehdrwin.CustShipSeqNum;
                Job_Super_Fax = jehdrwin.Job_Super_Fax;
                Job_Super_Email_Address = jehdrwin.Job_Super_Email_Address;
                Job_Type = jehdrwin.Job_Type;
                MeasureDate = jehdrwin.MeasureDate;
                LongPONum = jehdrwin.LongPONum;
                Is_Being_Tracked = jehdrwin.Is_Being_Tracked;
                Number_Times_Exported = jehdrwin.Number_Times_Exported;
                Estimate_Sequence_Number = jehdrwin.Estimate_Sequence_Number;
                PostedByProgram = jehdrwin.PostedByProgram;
                User1 = jehdrwin.User1;
                User2 = jehdrwin.User2;
                Version_Number = jehdrwin.Version_Number;
                OverageName = jehdrwin.OverageName;
                OverageAddr1 = jehdrwin.OverageAddr1;
                OverageAddr2 = jehdrwin.OverageAddr2;
                OverageCity = jehdrwin.OverageCity;
                OverageState = jehdrwin.OverageState;
                OverageZip = jehdrwin.OverageZip;
                OverageCounty = jehdrwin.OverageCounty;
                Terms = jehdrwin.Terms;
                Reserved = jehdrwin.Reserved;
                OverheadMarginPercent = jehdrwin.OverheadMarginPercent;
                OverheadMargin = jehdrwin.OverheadMargin;
                OverheadMarginType = jehdrwin.OverheadMarginType;
                Store_Loc = jehdrwin.Store_Loc;
                CutsAllowed = jehdrwin.CutsAllowed;
                OverheadFixed = jehdrwin.OverheadFixed;
                OverheadPercent = jehdrwin.OverheadPercent;
                CustTelephone2 = jehdrwin.CustTelephone2;
                WebPublished = jehdrwin.WebPublished;
                MiscGSTIncl = jehdrwin.MiscGSTIncl;
                EstTotalGSTIncl = jehdrwin.EstTotalGSTIncl;
                LMSID = jehdrwin.LMSID;
                InsertedBy = jehdrwin.InsertedBy;
                InsertedDateTime = jehdrwin.InsertedDateTime;
                LastChangedBy = jehdrwin.LastChangedBy;
                LastChangedDateTime = jehdrwin.LastChangedDateTime;
                OverheadByLine = jehdrwin.OverheadByLine;
                this.AdSource = jehdrwin.AdSource;
                this.OrderType = jehdrwin.OrderType;
                this.ServiceType = jehdrwin.ServiceType;
                this.ContractType = jehdrwin.ContractType;
                ApplyCARecycleFee = jehdrwin.ApplyCARecycleFee;
                CARecycleFee = jehdrwin.CARecycleFee;
                APILock = jehdrwin.APILock;
                CustOvrgSeqNum = jehdrwin.CustOvrgSeqNum;
                HoldTypeSeqNum = jehdrwin.HoldTypeSeqNum;
                CommSplitPerc = jehdrwin.CommSplitPerc;
                Occupied = jehdrwin.Occupied;
                TaxInclusive = jehdrwin.TaxInclusive;
                TaxCertSeqNum = jehdrwin.TaxCertSeqNum;
            }
            AddOnInit(false);
        }

        #endregion

        #region "Members" 

        /// <summary>
        /// Current, editable values. Each auto-property pairs with the underscore field of the same
        /// name, and assigning one has no other effect. A change is noticed only when Save compares
        /// the property with its snapshot.
        /// </summary>
        public string EstNum { get; set; }
        
        /// <summary>
        /// Combined with EstNum, identifies an estimate for Get(string, byte), for locking and for
        /// attachments.
        /// </summary>
        public byte SubNum { get; set; }
        
        public Zenlavo.Model.Types.Date EstDate { get; set; }
        
        public string CustName { get; set; }
        
        public string CustAddr1 { get; set; }
        
        public string CustAddr2 { get; set; }
        
        public string CustCity { get; set; }
        
        public string CustState { get; set; }
        
        public string CustZip { get; set; }
        
        public string CustCnty { get; set; }
        
        public string ProjName { get; set; }
        
        public string ProjAddr1 { get; set; }
        
        public string ProjAddr2 { get; set; }
        
        public string ProjCity { get; set; }
        
        public string ProjSt { get; set; }
        
        public string ProjZip { get; set; }
        
        public string ProjCnty { get; set; }
        
        public string Model { get; set; }
        
        public string Telephone { get; set; }
        
        public string SalesPer1 { get; set; }
        
        public string SalesPer2 { get; set; }
        
        public string JobNumber { get; set; }
        
        public double Material { get; set; }
        
        public double InstService { get; set; }
        
        public double SalesTax { get; set; }
        
        public double EstTotal { get; set; }
        
        public double EstGp { get; set; }
        
        public double GrsProfitPct1 { get; set; }
        
        public double GrsProfitPct2 { get; set; }
        
        public double GrsProfitPct3 { get; set; }
        
        /// <summary>
        /// Values outside 1 to 3 survive until the next Save, where PreSave replaces them.
        /// </summary>
        public byte GrsProfitSelFlag { get; set; }
        
        public double MiscCharge { get; set; }
        
        public double MiscTax { get; set; }
        
        public bool ChangeFlag { get; set; }
        
        public bool Template { get; set; }
        
        public int HeaSeqNum { get; set; }
        
        public Zenlavo.Model.Types.Date DateExp { get; set; }
        
        public double EstCost { get; set; }
        
        public Zenlavo.Model.Types.Date EstStartDate { get; set; }
        
        public Zenlavo.Model.Types.Date EstCompDate { get; set; }
        
        public string JobSuper { get; set; }
        
        public string SuperPhone { get; set; }
        
        public bool Locked { get; set; }
        
        public string TemplateNum { get; set; }
        
        public byte TemplateSubNum { get; set; }
        
        public Zenlavo.Model.Types.Date Date_Entered { get; set; }
        
        public string Cust_Fax { get; set; }
        
        public string Cust_Email_Address { get; set; }
        
        public bool Cust_Tax_Exempt { get; set; }
        
        public int Cust_SeqNumber { get; set; }
        
        public string Cust_Terms { get; set; }
        
        public string Cust_Tax_Status { get; set; }
        
        public double Cust_Disc_Rate { get; set; }
        
        public double Cust_Disc_Amt { get; set; }
        
        public string Job_Telephone1 { get; set; }
        
        public string Job_Fax { get; set; }
        
        public string Job_Email_Address { get; set; }
        
        public int CustShipSeqNum { get; set; }
        
        public string Job_Super_Fax { get; set; }
        
        public string Job_Super_Email_Address { get; set; }
        
        public int Job_Type { get; set; }
        
        public Zenlavo.Model.Types.Date MeasureDate { get; set; }
        
        public string LongPONum { get; set; }
        
        public bool Is_Being_Tracked { get; set; }
        
        public int Number_Times_Exported { get; set; }
        
        public int Estimate_Sequence_Number { get; set; }
        
        public string PostedByProgram { get; set; }
        
        public string User1 { get; set; }
        
        public string User2 { get; set; }
        
        public string Version_Number { get; set; }
        
        public string OverageName { get; set; }
        
        public string OverageAddr1 { get; set; }
        
        public string OverageAddr2 { get; set; }
        
        public string OverageCity { get; set; }
        
        public string OverageState { get; set; }
        
        public string OverageZip { get; set; }
        
        public string OverageCounty { get; set; }
        
        public string Terms { get; set; }
        
        /// <summary>
        /// Sent as a fixed 501-character Char column on both insert and update.
        /// </summary>
        public string Reserved { get; set; }
        
        public double? OverheadMarginPercent { get; set; }
        
        public double? OverheadMargin { get; set; }
        
        public string OverheadMarginType { get; set; }
        
        public int Store_Loc { get; set; }
        
        /// <summary>
        /// Identity key, settable only inside the assembly. Save assigns it from the insert
        /// identity, Delete clears it and ResetFromCached restores it. It decides insert versus
        /// update, equality and the hash code.
        /// </summary>
        public int SeqNum { get; internal set; }
		public int CutsAllowed { get; set; }
        
        public bool OverheadFixed { get; set; }
        
        public double OverheadPercent { get; set; }
        
        public string CustTelephone2 { get; set; }
        
        public bool WebPublished { get; set; }
        
        public double MiscGSTIncl { get; set; }
        
        public double EstTotalGSTIncl { get; set; }
        
        public string LMSID { get; set; }
        
        /// <summary>
        /// The four audit properties have internal setters and are never sent by Save. After a
        /// save, their values come from the Refresh that follows a successful write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        
        public DateTime? InsertedDateTime { get; internal set; }
        
        public string LastChangedBy { get; internal set; }
        
        public DateTime? LastChangedDateTime { get; internal set; }
        
        public bool OverheadByLine { get; set; }
        
        public int AdSource { get; set; }
        
        public int OrderType { get; set; }
        
        public int ServiceType { get; set; }
        
        public int ContractType { get; set; }
        
        public bool ApplyCARecycleFee { get; set; }
        
        public double CARecycleFee { get; set; }
        
        public string APILock { get; set; }
        
        public int CustOvrgSeqNum { get; set; }
        
        public int HoldTypeSeqNum { get; set; }
        
        public double CommSplitPerc { get; set; }
        
        /// <summary>
        /// Raw byte value. OccupiedFlag converts it to and from the Occupied type through
        /// OccupiedHelper.
        /// </summary>
        public byte Occupied { get; set; }
        
        /// <summary>
        /// Compared with its snapshot as a bool?, so a change between null and a value counts as a
        /// change just like a change between true and false.
        /// </summary>
        public bool? TaxInclusive { get; set; }
        
        public int TaxCertSeqNum { get; set; }
        
        
        #endregion

        #region "Public Features" 

        /// <summary>
        /// Zero is the only value treated as unsaved. An object built with the default constructor,
        /// or copied with clearPrimaryKey true, always takes the insert path. A nonzero SeqNum that
        /// names no stored row sends Save down the update path, whose WHERE clause then matches
        /// nothing.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0;  } }
        
        public override bool IsInsert { get { return !ExistsInDatabase;  } }

        /// <summary>
        /// Returns "0" for an object that has not been inserted yet.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns an OperationResponseList describing the outcome instead of throwing: any
        /// exception is logged and added to that list. Insert and update follow the same order:
        /// PreSave, then validation unless skipped, then SQL only if the list holds no error, then
        /// Refresh after a successful write, then PostSave. Callers should inspect the returned
        /// list, because the object itself shows a failure only through an unchanged SeqNum on
        /// insert.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false )
        {
            // Stays null until a branch creates the list. The catch block checks this so it can
            // build a list when the failure came first.
            OperationResponseList responseList = null;
            IDataValidator validatior = null;
			
            try
            {
                // The command from DbLogon.SqlCommand is disposed when this using block ends, on
                // the success path and when an exception leaves it.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen once, before PreSave and validation, so neither of them
                    // can turn an update into an insert.
                    if (ExistsInDatabase)
                    {
                        bool first;
                        bool saveData;
                        // update
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator already sees
                        // GrsProfitSelFlag clamped to 1 through 3.
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                             // A new validator is built for each save and validates the Update
                             // operation. Its result is stored on the response list, where the
                             // IsError check below decides whether any SQL is built.
                             validatior = GetDataValidator();
                             responseList.Validation = validatior.Validate(ModelOperation.Update);
                        }

                        // A validation error stops the update here. No SQL is built, and PostSave
                        // is skipped as well because it sits inside this block.
                        if (!responseList.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // saveData records whether any column changed. Example: if only
                            // CustCity and Material differ from their snapshots, the text becomes
                            // UPDATE [dbo].[JeHdrWin] SET
                            // [CustCity]=@CustCity,[Material]=@Material. The WHERE clause is added
                            // after the last block.
                            first = true;
                            saveData = false;
                            cmd.CommandText = "UPDATE [dbo].["+TABLE+"] SET ";

                            // Each block compares a property with its snapshot. For strings, !=
                            // compares text, so assigning identical text again sends nothing.
                            // String columns go out as VarChar, sized by their constant, with the
                            // value passed through EvalSqlString.
                            if (EstNum != _estNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstNum]=@EstNum";
                                SqlHelper.AddWithValue(cmd, "@EstNum", System.Data.SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true, EstNum));
                                saveData = true;
                                first = false;
                            }
                            
                            // Numeric and flag columns go to SqlHelper.AddWithValue without an
                            // explicit type or size.
                            if (SubNum != _subNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SubNum]=@SubNum";
                                SqlHelper.AddWithValue(cmd, "@SubNum", SubNum);
                                saveData = true;
                                first = false;
                            }
                            
                            // Dates are compared with the Date type's != operator. The Date object
                            // itself is passed to SqlHelper.AddWithValue, unlike DateExp, which is
                            // converted first.
                            if (EstDate != _estDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstDate]=@EstDate";
                                SqlHelper.AddWithValue(cmd, "@EstDate", EstDate);
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustName != _custName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustName]=@CustName";
                                SqlHelper.AddWithValue(cmd, "@CustName", System.Data.SqlDbType.VarChar, CUSTNAME_SIZE, EvalSqlString(false, true, CustName));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustAddr1 != _custAddr1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustAddr1]=@CustAddr1";
                                SqlHelper.AddWithValue(cmd, "@CustAddr1", System.Data.SqlDbType.VarChar, CUSTADDR1_SIZE, EvalSqlString(false, true, CustAddr1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustAddr2 != _custAddr2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustAddr2]=@CustAddr2";
                                SqlHelper.AddWithValue(cmd, "@CustAddr2", System.Data.SqlDbType.VarChar, CUSTADDR2_SIZE, EvalSqlString(false, true, CustAddr2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustCity != _custCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustCity]=@CustCity";
                                SqlHelper.AddWithValue(cmd, "@CustCity", System.Data.SqlDbType.VarChar, CUSTCITY_SIZE, EvalSqlString(false, true, CustCity));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustState != _custState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustState]=@CustState";
                                SqlHelper.AddWithValue(cmd, "@CustState", System.Data.SqlDbType.VarChar, CUSTSTATE_SIZE, EvalSqlString(false, true, CustState));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustZip != _custZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustZip]=@CustZip";
                                SqlHelper.AddWithValue(cmd, "@CustZip", System.Data.SqlDbType.VarChar, CUSTZIP_SIZE, EvalSqlString(false, true, CustZip));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustCnty != _custCnty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustCnty]=@CustCnty";
                                SqlHelper.AddWithValue(cmd, "@CustCnty", System.Data.SqlDbType.VarChar, CUSTCNTY_SIZE, EvalSqlString(false, true, CustCnty));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjName != _projName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjName]=@ProjName";
                                SqlHelper.AddWithValue(cmd, "@ProjName", System.Data.SqlDbType.VarChar, PROJNAME_SIZE, EvalSqlString(false, true, ProjName));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjAddr1 != _projAddr1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjAddr1]=@ProjAddr1";
                                SqlHelper.AddWithValue(cmd, "@ProjAddr1", System.Data.SqlDbType.VarChar, PROJADDR1_SIZE, EvalSqlString(false, true, ProjAddr1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjAddr2 != _projAddr2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjAddr2]=@ProjAddr2";
                                SqlHelper.AddWithValue(cmd, "@ProjAddr2", System.Data.SqlDbType.VarChar, PROJADDR2_SIZE, EvalSqlString(false, true, ProjAddr2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjCity != _projCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjCity]=@ProjCity";
                                SqlHelper.AddWithValue(cmd, "@ProjCity", System.Data.SqlDbType.VarChar, PROJCITY_SIZE, EvalSqlString(false, true, ProjCity));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjSt != _projSt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjSt]=@ProjSt";
                                SqlHelper.AddWithValue(cmd, "@ProjSt", System.Data.SqlDbType.VarChar, PROJST_SIZE, EvalSqlString(false, true, ProjSt));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjZip != _projZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjZip]=@ProjZip";
                                SqlHelper.AddWithValue(cmd, "@ProjZip", System.Data.SqlDbType.VarChar, PROJZIP_SIZE, EvalSqlString(false, true, ProjZip));
                                saveData = true;
                                first = false;
                            }
                            
                            if (ProjCnty != _projCnty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProjCnty]=@ProjCnty";
                                SqlHelper.AddWithValue(cmd, "@ProjCnty", System.Data.SqlDbType.VarChar, PROJCNTY_SIZE, EvalSqlString(false, true, ProjCnty));
                                saveData = true;
                                first = false;
                            }
                            
                            if (this.Model != _model)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Model]=@Model";
                                SqlHelper.AddWithValue(cmd, "@Model", System.Data.SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, this.Model));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Telephone != _telephone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Telephone]=@Telephone";
                                SqlHelper.AddWithValue(cmd, "@Telephone", System.Data.SqlDbType.VarChar, TELEPHONE_SIZE, EvalSqlString(false, true, Telephone));
                                saveData = true;
                                first = false;
                            }
                            
                            if (SalesPer1 != _salesPer1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalesPer1]=@SalesPer1";
                                SqlHelper.AddWithValue(cmd, "@SalesPer1", System.Data.SqlDbType.VarChar, SALESPER1_SIZE, EvalSqlString(false, true, SalesPer1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (SalesPer2 != _salesPer2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalesPer2]=@SalesPer2";
                                SqlHelper.AddWithValue(cmd, "@SalesPer2", System.Data.SqlDbType.VarChar, SALESPER2_SIZE, EvalSqlString(false, true, SalesPer2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (JobNumber != _jobNumber)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobNumber]=@JobNumber";
                                SqlHelper.AddWithValue(cmd, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
                                saveData = true;
                                first = false;
                            }
                            
                            // Doubles are compared exactly, so any difference at all adds the
                            // column, even one in the last digit after arithmetic.
                            if (Material != _material)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Material]=@Material";
                                SqlHelper.AddWithValue(cmd, "@Material", Material);
                                saveData = true;
                                first = false;
                            }
                            
                            if (InstService != _instService)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InstService]=@InstService";
                                SqlHelper.AddWithValue(cmd, "@InstService", InstService);
                                saveData = true;
                                first = false;
                            }
                            
                            if (SalesTax != _salesTax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalesTax]=@SalesTax";
                                SqlHelper.AddWithValue(cmd, "@SalesTax", SalesTax);
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstTotal != _estTotal)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstTotal]=@EstTotal";
                                SqlHelper.AddWithValue(cmd, "@EstTotal", EstTotal);
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstGp != _estGp)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstGp]=@EstGp";
                                SqlHelper.AddWithValue(cmd, "@EstGp", EstGp);
                                saveData = true;
                                first = false;
                            }
                            
                            if (GrsProfitPct1 != _grsProfitPct1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GrsProfitPct1]=@GrsProfitPct1";
                                SqlHelper.AddWithValue(cmd, "@GrsProfitPct1", GrsProfitPct1);
                                saveData = true;
                                first = false;
                            }
                            
                            if (GrsProfitPct2 != _grsProfitPct2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GrsProfitPct2]=@GrsProfitPct2";
                                SqlHelper.AddWithValue(cmd, "@GrsProfitPct2", GrsProfitPct2);
                                saveData = true;
                                first = false;
                            }
                            
                            if (GrsProfitPct3 != _grsProfitPct3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GrsProfitPct3]=@GrsProfitPct3";
                                SqlHelper.AddWithValue(cmd, "@GrsProfitPct3", GrsProfitPct3);
                                saveData = true;
                                first = false;
                            }
                            
                            if (GrsProfitSelFlag != _grsProfitSelFlag)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GrsProfitSelFlag]=@GrsProfitSelFlag";
                                SqlHelper.AddWithValue(cmd, "@GrsProfitSelFlag", GrsProfitSelFlag);
                                saveData = true;
                                first = false;
                            }
                            
                            if (MiscCharge != _miscCharge)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MiscCharge]=@MiscCharge";
                                SqlHelper.AddWithValue(cmd, "@MiscCharge", MiscCharge);
                                saveData = true;
                                first = false;
                            }
                            
                            if (MiscTax != _miscTax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MiscTax]=@MiscTax";
                                SqlHelper.AddWithValue(cmd, "@MiscTax", MiscTax);
                                saveData = true;
                                first = false;
                            }
                            
                            // Bool properties are passed straight to SqlHelper. Init reads the
                            // same columns back as bytes.
                            if (ChangeFlag != _changeFlag)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ChangeFlag]=@ChangeFlag";
                                SqlHelper.AddWithValue(cmd, "@ChangeFlag", ChangeFlag);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Template != _template)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Template]=@Template";
                                SqlHelper.AddWithValue(cmd, "@Template", Template);
                                saveData = true;
                                first = false;
                            }
                            
                            if (HeaSeqNum != _heaSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HeaSeqNum]=@HeaSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaSeqNum", HeaSeqNum);
                                saveData = true;
                                first = false;
                            }
                            
                            // A null DateExp is passed as null. Otherwise it is converted with
                            // ToClarionInt and sent as that integer's text, the same form Init
                            // parses when reading it back.
                            if (DateExp != _dateExp)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateExp]=@DateExp";
                                if (DateExp == null)
                                {
                                    SqlHelper.AddWithValue(cmd, "@DateExp", DateExp);
                                }
                                else
                                {
                                    SqlHelper.AddWithValue(cmd, "@DateExp", DateExp.ToClarionInt().ToString());
                                }
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstCost != _estCost)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstCost]=@EstCost";
                                SqlHelper.AddWithValue(cmd, "@EstCost", EstCost);
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstStartDate != _estStartDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstStartDate]=@EstStartDate";
                                SqlHelper.AddWithValue(cmd, "@EstStartDate", EstStartDate);
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstCompDate != _estCompDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstCompDate]=@EstCompDate";
                                SqlHelper.AddWithValue(cmd, "@EstCompDate", EstCompDate);
                                saveData = true;
                                first = false;
                            }
                            
                            if (JobSuper != _jobSuper)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobSuper]=@JobSuper";
                                // JobSuper has no size constant and is sent as a 25-character
                                // Char. The insert branch repeats this width.
                                SqlHelper.AddWithValue(cmd, "@JobSuper", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, JobSuper));
                                saveData = true;
                                first = false;
                            }
                            
                            if (SuperPhone != _superPhone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SuperPhone]=@SuperPhone";
                                SqlHelper.AddWithValue(cmd, "@SuperPhone", System.Data.SqlDbType.VarChar, SUPERPHONE_SIZE, EvalSqlString(false, true, SuperPhone));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Locked != _locked)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Locked]=@Locked";
                                SqlHelper.AddWithValue(cmd, "@Locked", Locked);
                                saveData = true;
                                first = false;
                            }
                            
                            if (TemplateNum != _templateNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TemplateNum]=@TemplateNum";
                                SqlHelper.AddWithValue(cmd, "@TemplateNum", System.Data.SqlDbType.VarChar, TEMPLATENUM_SIZE, EvalSqlString(false, true, TemplateNum));
                                saveData = true;
                                first = false;
                            }
                            
                            if (TemplateSubNum != _templateSubNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TemplateSubNum]=@TemplateSubNum";
                                SqlHelper.AddWithValue(cmd, "@TemplateSubNum", TemplateSubNum);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Date_Entered != _date_Entered)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Date_Entered]=@Date_Entered";
                                SqlHelper.AddWithValue(cmd, "@Date_Entered", Date_Entered);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Fax != _cust_Fax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Fax]=@Cust_Fax";
                                SqlHelper.AddWithValue(cmd, "@Cust_Fax", System.Data.SqlDbType.VarChar, CUST_FAX_SIZE, EvalSqlString(false, true, Cust_Fax));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Email_Address != _cust_Email_Address)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Email_Address]=@Cust_Email_Address";
                                SqlHelper.AddWithValue(cmd, "@Cust_Email_Address", System.Data.SqlDbType.VarChar, CUST_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Cust_Email_Address));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Tax_Exempt != _cust_Tax_Exempt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Tax_Exempt]=@Cust_Tax_Exempt";
                                SqlHelper.AddWithValue(cmd, "@Cust_Tax_Exempt", Cust_Tax_Exempt);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_SeqNumber != _cust_SeqNumber)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_SeqNumber]=@Cust_SeqNumber";
                                SqlHelper.AddWithValue(cmd, "@Cust_SeqNumber", Cust_SeqNumber);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Terms != _cust_Terms)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Terms]=@Cust_Terms";
                                SqlHelper.AddWithValue(cmd, "@Cust_Terms", System.Data.SqlDbType.VarChar, CUST_TERMS_SIZE, EvalSqlString(false, true, Cust_Terms));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Tax_Status != _cust_Tax_Status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Tax_Status]=@Cust_Tax_Status";
                                // A one-character Char column. AddOnInit fills the property with
                                // "E" when it is blank on any non-default construction path.
                                SqlHelper.AddWithValue(cmd, "@Cust_Tax_Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Cust_Tax_Status));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Disc_Rate != _cust_Disc_Rate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Disc_Rate]=@Cust_Disc_Rate";
                                SqlHelper.AddWithValue(cmd, "@Cust_Disc_Rate", Cust_Disc_Rate);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Cust_Disc_Amt != _cust_Disc_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Disc_Amt]=@Cust_Disc_Amt";
                                SqlHelper.AddWithValue(cmd, "@Cust_Disc_Amt", Cust_Disc_Amt);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Telephone1 != _job_Telephone1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Telephone1]=@Job_Telephone1";
                                SqlHelper.AddWithValue(cmd, "@Job_Telephone1", System.Data.SqlDbType.VarChar, JOB_TELEPHONE1_SIZE, EvalSqlString(false, true, Job_Telephone1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Fax != _job_Fax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Fax]=@Job_Fax";
                                SqlHelper.AddWithValue(cmd, "@Job_Fax", System.Data.SqlDbType.VarChar, JOB_FAX_SIZE, EvalSqlString(false, true, Job_Fax));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Email_Address != _job_Email_Address)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Email_Address]=@Job_Email_Address";
                                SqlHelper.AddWithValue(cmd, "@Job_Email_Address", System.Data.SqlDbType.VarChar, JOB_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Job_Email_Address));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustShipSeqNum != _custShipSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustShipSeqNum]=@CustShipSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustShipSeqNum", CustShipSeqNum);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Super_Fax != _job_Super_Fax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Super_Fax]=@Job_Super_Fax";
                                SqlHelper.AddWithValue(cmd, "@Job_Super_Fax", System.Data.SqlDbType.VarChar, JOB_SUPER_FAX_SIZE, EvalSqlString(false, true, Job_Super_Fax));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Super_Email_Address != _job_Super_Email_Address)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Super_Email_Address]=@Job_Super_Email_Address";
                                SqlHelper.AddWithValue(cmd, "@Job_Super_Email_Address", System.Data.SqlDbType.VarChar, JOB_SUPER_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Job_Super_Email_Address));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Job_Type != _job_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Job_Type]=@Job_Type";
                                SqlHelper.AddWithValue(cmd, "@Job_Type", Job_Type);
                                saveData = true;
                                first = false;
                            }
                            
                            if (MeasureDate != _measureDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MeasureDate]=@MeasureDate";
                                SqlHelper.AddWithValue(cmd, "@MeasureDate", MeasureDate);
                                saveData = true;
                                first = false;
                            }
                            
                            if (LongPONum != _longPONum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LongPONum]=@LongPONum";
                                SqlHelper.AddWithValue(cmd, "@LongPONum", System.Data.SqlDbType.VarChar, LONGPONUM_SIZE, EvalSqlString(false, true, LongPONum));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Is_Being_Tracked != _is_Being_Tracked)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Is_Being_Tracked]=@Is_Being_Tracked";
                                SqlHelper.AddWithValue(cmd, "@Is_Being_Tracked", Is_Being_Tracked);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Number_Times_Exported != _number_Times_Exported)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Number_Times_Exported]=@Number_Times_Exported";
                                SqlHelper.AddWithValue(cmd, "@Number_Times_Exported", Number_Times_Exported);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Estimate_Sequence_Number != _estimate_Sequence_Number)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Estimate_Sequence_Number]=@Estimate_Sequence_Number";
                                SqlHelper.AddWithValue(cmd, "@Estimate_Sequence_Number", Estimate_Sequence_Number);
                                saveData = true;
                                first = false;
                            }
                            
                            if (PostedByProgram != _postedByProgram)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PostedByProgram]=@PostedByProgram";
                                // PostedByProgram is sent as a fixed 5-character Char in both
                                // branches.
                                SqlHelper.AddWithValue(cmd, "@PostedByProgram", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, PostedByProgram));
                                saveData = true;
                                first = false;
                            }
                            
                            if (User1 != _user1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[User1]=@User1";
                                SqlHelper.AddWithValue(cmd, "@User1", System.Data.SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false, true, User1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (User2 != _user2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[User2]=@User2";
                                SqlHelper.AddWithValue(cmd, "@User2", System.Data.SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false, true, User2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Version_Number != _version_Number)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Version_Number]=@Version_Number";
                                SqlHelper.AddWithValue(cmd, "@Version_Number", System.Data.SqlDbType.VarChar, VERSION_NUMBER_SIZE, EvalSqlString(false, true, Version_Number));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageName != _overageName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageName]=@OverageName";
                                SqlHelper.AddWithValue(cmd, "@OverageName", System.Data.SqlDbType.VarChar, OVERAGENAME_SIZE, EvalSqlString(false, true, OverageName));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageAddr1 != _overageAddr1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageAddr1]=@OverageAddr1";
                                SqlHelper.AddWithValue(cmd, "@OverageAddr1", System.Data.SqlDbType.VarChar, OVERAGEADDR1_SIZE, EvalSqlString(false, true, OverageAddr1));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageAddr2 != _overageAddr2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageAddr2]=@OverageAddr2";
                                SqlHelper.AddWithValue(cmd, "@OverageAddr2", System.Data.SqlDbType.VarChar, OVERAGEADDR2_SIZE, EvalSqlString(false, true, OverageAddr2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageCity != _overageCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageCity]=@OverageCity";
                                SqlHelper.AddWithValue(cmd, "@OverageCity", System.Data.SqlDbType.VarChar, OVERAGECITY_SIZE, EvalSqlString(false, true, OverageCity));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageState != _overageState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageState]=@OverageState";
                                SqlHelper.AddWithValue(cmd, "@OverageState", System.Data.SqlDbType.VarChar, OVERAGESTATE_SIZE, EvalSqlString(false, true, OverageState));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageZip != _overageZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageZip]=@OverageZip";
                                SqlHelper.AddWithValue(cmd, "@OverageZip", System.Data.SqlDbType.VarChar, OVERAGEZIP_SIZE, EvalSqlString(false, true, OverageZip));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverageCounty != _overageCounty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverageCounty]=@OverageCounty";
                                SqlHelper.AddWithValue(cmd, "@OverageCounty", System.Data.SqlDbType.VarChar, OVERAGECOUNTY_SIZE, EvalSqlString(false, true, OverageCounty));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Terms != _terms)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Terms]=@Terms";
                                SqlHelper.AddWithValue(cmd, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Reserved != _reserved)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Reserved]=@Reserved";
                                SqlHelper.AddWithValue(cmd, "@Reserved", System.Data.SqlDbType.Char, 501, EvalSqlString(false, true, Reserved));
                                saveData = true;
                                first = false;
                            }

                            // Comparison of double? values is lifted: null against null counts as
                            // equal, while null against 5.0, or 5.0 against null, counts as a
                            // change. Clearing a margin to null is therefore sent as an update.
                            if (OverheadMarginPercent != _overheadMarginPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadMarginPercent]=@OverheadMarginPercent";
                                SqlHelper.AddWithValue(cmd, "@OverheadMarginPercent", OverheadMarginPercent);
                                saveData = true;
                                first = false;
                            }
                            if (OverheadMargin != _overheadMargin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadMargin]=@OverheadMargin";
                                SqlHelper.AddWithValue(cmd, "@OverheadMargin", OverheadMargin);
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverheadMarginType != _overheadMarginType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadMarginType]=@OverheadMarginType";
                                // The only string passed with true as the first EvalSqlString
                                // argument. It is also the only string column Init reads with
                                // GetNullableString.
                                SqlHelper.AddWithValue(cmd, "@OverheadMarginType", System.Data.SqlDbType.Char, 1, EvalSqlString(true, true, OverheadMarginType));
                                saveData = true;
                                first = false;
                            }
                            
                            if (Store_Loc != _store_Loc)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                                saveData = true;
                                first = false;
                            }
							
                            // No block exists for SeqNum or the audit columns. SeqNum appears only
                            // in the WHERE clause, and the audit columns are never written by this
                            // method.
                            if (CutsAllowed != _cutsAllowed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CutsAllowed]=@CutsAllowed";
                                SqlHelper.AddWithValue(cmd, "@CutsAllowed", CutsAllowed);
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverheadFixed != _overheadFixed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadFixed]=@OverheadFixed";
                                SqlHelper.AddWithValue(cmd, "@OverheadFixed", OverheadFixed);
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverheadPercent != _overheadPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadPercent]=@OverheadPercent";
                                SqlHelper.AddWithValue(cmd, "@OverheadPercent", OverheadPercent);
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustTelephone2 != _custTelephone2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustTelephone2]=@CustTelephone2";
                                SqlHelper.AddWithValue(cmd, "@CustTelephone2", System.Data.SqlDbType.VarChar, CUSTTELEPHONE2_SIZE, EvalSqlString(false, true, CustTelephone2));
                                saveData = true;
                                first = false;
                            }
                            
                            if (WebPublished != _webPublished)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WebPublished]=@WebPublished";
                                SqlHelper.AddWithValue(cmd, "@WebPublished", WebPublished);
                                saveData = true;
                                first = false;
                            }
                            
                            if (MiscGSTIncl != _miscGSTIncl)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MiscGSTIncl]=@MiscGSTIncl";
                                SqlHelper.AddWithValue(cmd, "@MiscGSTIncl", MiscGSTIncl);
                                saveData = true;
                                first = false;
                            }
                            
                            if (EstTotalGSTIncl != _estTotalGSTIncl)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstTotalGSTIncl]=@EstTotalGSTIncl";
                                SqlHelper.AddWithValue(cmd, "@EstTotalGSTIncl", EstTotalGSTIncl);
                                saveData = true;
                                first = false;
                            }
                            
                            if (LMSID != _lMSID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LMSID]=@LMSID";
                                SqlHelper.AddWithValue(cmd, "@LMSID", System.Data.SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));
                                saveData = true;
                                first = false;
                            }
                            
                            if (OverheadByLine != _overheadByLine)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OverheadByLine]=@OverheadByLine";
                                SqlHelper.AddWithValue(cmd, "@OverheadByLine", OverheadByLine);
                                saveData = true;
                                first = false;
                            }
                            
                            if (AdSource != _adSource)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AdSource]=@AdSource";
                                SqlHelper.AddWithValue(cmd, "@AdSource", this.AdSource);
                                saveData = true;
                                first = false;
                            }
                            
                            if (OrderType != _orderType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OrderType]=@OrderType";
                                SqlHelper.AddWithValue(cmd, "@OrderType", this.OrderType);
                                saveData = true;
                                first = false;
                            }
                            
                            if (ServiceType != _serviceType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ServiceType]=@ServiceType";
                                SqlHelper.AddWithValue(cmd, "@ServiceType", this.ServiceType);
                                saveData = true;
                                first = false;
                            }
                            
                            if (ContractType != _contractType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractType]=@ContractType";
                                SqlHelper.AddWithValue(cmd, "@ContractType", this.ContractType);
                                saveData = true;
                                first = false;
                            }
                            
                            if (ApplyCARecycleFee != _applyCARecycleFee)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ApplyCARecycleFee]=@ApplyCARecycleFee";
                                SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", ApplyCARecycleFee);
                                saveData = true;
                                first = false;
                            }
                            
                            if (CARecycleFee != _cARecycleFee)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CARecycleFee]=@CARecycleFee";
                                SqlHelper.AddWithValue(cmd, "@CARecycleFee", CARecycleFee);
                                saveData = true;
                                first = false;
                            }
                            
                            if (APILock != _aPILock)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[APILock]=@APILock";
                                SqlHelper.AddWithValue(cmd, "@APILock", System.Data.SqlDbType.VarChar, APILOCK_SIZE, EvalSqlString(false, true, APILock));
                                saveData = true;
                                first = false;
                            }
                            
                            if (CustOvrgSeqNum != _custOvrgSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CustOvrgSeqNum]=@CustOvrgSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustOvrgSeqNum", CustOvrgSeqNum);
                                saveData = true;
                                first = false;
                            }
                            
                            if (HoldTypeSeqNum != _holdTypeSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HoldTypeSeqNum]=@HoldTypeSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", HoldTypeSeqNum);
                                saveData = true;
                                first = false;
                            }
                            
                            if (CommSplitPerc != _commSplitPerc)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CommSplitPerc]=@CommSplitPerc";
                                SqlHelper.AddWithValue(cmd, "@CommSplitPerc", CommSplitPerc);
                                saveData = true;
                                first = false;
                            }
                            
                            if (Occupied != _occupied)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Occupied]=@Occupied";
                                SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);
                                saveData = true;
                                first = false;
                            }

                            // Uses the same lifted comparison as the nullable doubles, so moving
                            // from null to false is a change.
                            if (TaxInclusive != _taxInclusive)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TaxInclusive]=@TaxInclusive";
                                SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
                                saveData = true;
                                first = false;
                            }
                            
                            if (TaxCertSeqNum != _taxCertSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TaxCertSeqNum]=@TaxCertSeqNum";
                                SqlHelper.AddWithValue(cmd, "@TaxCertSeqNum", TaxCertSeqNum);
                                saveData = true;
                                first = false;
                            }
                            
                            
                            // The row is addressed by SeqNum and, just below, by the
                            // LastChangedDateTime the object was loaded with. If the stored
                            // timestamp differs from that loaded value, the UPDATE matches no row.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            
                            
                            // A null timestamp needs IS NULL, because in SQL an equality test
                            // against NULL never matches. The parameter is added only when there
                            // is a value to compare.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }


                            // When nothing changed, the built text with its empty SET list is
                            // never executed. No Refresh happens and PostSave still runs.
                            if (saveData)
                            {
                                // The result is recorded under the key Save. Only success triggers
                                // Refresh, which rereads the row by SeqNum and resets every
                                // snapshot and audit value to what is stored. Refresh's boolean
                                // return value is not checked here.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        // insert
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert path mirrors the update: PreSave first, then validation for
                        // the Insert operation unless skipValidation is set.
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validatior = GetDataValidator();
                            responseList.Validation = validatior.Validate(ModelOperation.Insert);
                        }

                        // Any error on the list stops the insert here. Nothing is written and
                        // PostSave is skipped.
                        if (!responseList.IsError)
                        {
                            // The column list names 105 columns: every selected column except
                            // SeqNum and the four audit columns. VALUES must follow the column
                            // list's order. The parameters below may be added in any order because
                            // SqlClient matches them by name.
                            cmd.CommandText = @"INSERT INTO [dbo].["+TABLE+"] ([EstNum],[SubNum],[EstDate],[CustName],[CustAddr1],[CustAddr2],[CustCity],[CustState],[CustZip],[CustCnty],[ProjName],[ProjAddr1],[ProjAddr2],[ProjCity],[ProjSt],[ProjZip],[ProjCnty],[Model],[Telephone],[SalesPer1],[SalesPer2],[JobNumber],[Material],[InstService],[SalesTax],[EstTotal],[EstGp],[GrsProfitPct1],[GrsProfitPct2],[GrsProfitPct3],[GrsProfitSelFlag],[MiscCharge],[MiscTax],[ChangeFlag],[Template],[HeaSeqNum],[DateExp],[EstCost],[EstStartDate],[EstCompDate],[JobSuper],[SuperPhone],[Locked],[TemplateNum],[TemplateSubNum],[Date_Entered],[Cust_Fax],[Cust_Email_Address],[Cust_Tax_Exempt],[Cust_SeqNumber],[Cust_Terms],[Cust_Tax_Status],[Cust_Disc_Rate],[Cust_Disc_Amt],[Job_Telephone1],[Job_Fax],[Job_Email_Address],[CustShipSeqNum],[Job_Super_Fax],[Job_Super_Email_Address],[Job_Type],[MeasureDate],[LongPONum],[Is_Being_Tracked],[Number_Times_Exported],[Estimate_Sequence_Number],[PostedByProgram],[User1],[User2],[Version_Number],[OverageName],[OverageAddr1],[OverageAddr2],[OverageCity],[OverageState],[OverageZip],[OverageCounty],[Terms],[Reserved],[OverheadMarginPercent],[OverheadMargin],[OverheadMarginType],[Store_Loc],[CutsAllowed],[OverheadFixed],[OverheadPercent],[CustTelephone2],[WebPublished],[MiscGSTIncl],[EstTotalGSTIncl],[LMSID],[OverheadByLine],[AdSource],[OrderType],[ServiceType],[ContractType],[ApplyCARecycleFee],[CARecycleFee],[APILock],[CustOvrgSeqNum],[HoldTypeSeqNum],[CommSplitPerc],[Occupied],[TaxInclusive],[TaxCertSeqNum]) VALUES (@EstNum,@SubNum,@EstDate,@CustName,@CustAddr1,@CustAddr2,@CustCity,@CustState,@CustZip,@CustCnty,@ProjName,@ProjAddr1,@ProjAddr2,@ProjCity,@ProjSt,@ProjZip,@ProjCnty,@Model,@Telephone,@SalesPer1,@SalesPer2,@JobNumber,@Material,@InstService,@SalesTax,@EstTotal,@EstGp,@GrsProfitPct1,@GrsProfitPct2,@GrsProfitPct3,@GrsProfitSelFlag,@MiscCharge,@MiscTax,@ChangeFlag,@Template,@HeaSeqNum,@DateExp,@EstCost,@EstStartDate,@EstCompDate,@JobSuper,@SuperPhone,@Locked,@TemplateNum,@TemplateSubNum,@Date_Entered,@Cust_Fax,@Cust_Email_Address,@Cust_Tax_Exempt,@Cust_SeqNumber,@Cust_Terms,@Cust_Tax_Status,@Cust_Disc_Rate,@Cust_Disc_Amt,@Job_Telephone1,@Job_Fax,@Job_Email_Address,@CustShipSeqNum,@Job_Super_Fax,@Job_Super_Email_Address,@Job_Type,@MeasureDate,@LongPONum,@Is_Being_Tracked,@Number_Times_Exported,@Estimate_Sequence_Number,@PostedByProgram,@User1,@User2,@Version_Number,@OverageName,@OverageAddr1,@OverageAddr2,@OverageCity,@OverageState,@OverageZip,@OverageCounty,@Terms,@Reserved,@OverheadMarginPercent,@OverheadMargin,@OverheadMarginType,@Store_Loc,@CutsAllowed,@OverheadFixed,@OverheadPercent,@CustTelephone2,@WebPublished,@MiscGSTIncl,@EstTotalGSTIncl,@LMSID,@OverheadByLine,@AdSource,@OrderType,@ServiceType,@ContractType,@ApplyCARecycleFee,@CARecycleFee,@APILock,@CustOvrgSeqNum,@HoldTypeSeqNum,@CommSplitPerc,@Occupied,@TaxInclusive,@TaxCertSeqNum)";
                            // The insert writes every column whether or not it changed. The profit
                            // defaults from AddOnInit(true) reach the table even though their
                            // snapshots still hold zero.
                            SqlHelper.AddWithValue(cmd, "@EstNum", System.Data.SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true, EstNum));
                            SqlHelper.AddWithValue(cmd, "@SubNum", SubNum);
                            SqlHelper.AddWithValue(cmd, "@EstDate", EstDate);
                            SqlHelper.AddWithValue(cmd, "@CustName", System.Data.SqlDbType.VarChar, CUSTNAME_SIZE, EvalSqlString(false, true, CustName));
                            SqlHelper.AddWithValue(cmd, "@CustAddr1", System.Data.SqlDbType.VarChar, CUSTADDR1_SIZE, EvalSqlString(false, true, CustAddr1));
                            SqlHelper.AddWithValue(cmd, "@CustAddr2", System.Data.SqlDbType.VarChar, CUSTADDR2_SIZE, EvalSqlString(false, true, CustAddr2));
                            SqlHelper.AddWithValue(cmd, "@CustCity", System.Data.SqlDbType.VarChar, CUSTCITY_SIZE, EvalSqlString(false, true, CustCity));
                            SqlHelper.AddWithValue(cmd, "@CustState", System.Data.SqlDbType.VarChar, CUSTSTATE_SIZE, EvalSqlString(false, true, CustState));
                            SqlHelper.AddWithValue(cmd, "@CustZip", System.Data.SqlDbType.VarChar, CUSTZIP_SIZE, EvalSqlString(false, true, CustZip));
                            SqlHelper.AddWithValue(cmd, "@CustCnty", System.Data.SqlDbType.VarChar, CUSTCNTY_SIZE, EvalSqlString(false, true, CustCnty));
                            SqlHelper.AddWithValue(cmd, "@ProjName", System.Data.SqlDbType.VarChar, PROJNAME_SIZE, EvalSqlString(false, true, ProjName));
                            SqlHelper.AddWithValue(cmd, "@ProjAddr1", System.Data.SqlDbType.VarChar, PROJADDR1_SIZE, EvalSqlString(false, true, ProjAddr1));
                            SqlHelper.AddWithValue(cmd, "@ProjAddr2", System.Data.SqlDbType.VarChar, PROJADDR2_SIZE, EvalSqlString(false, true, ProjAddr2));
                            SqlHelper.AddWithValue(cmd, "@ProjCity", System.Data.SqlDbType.VarChar, PROJCITY_SIZE, EvalSqlString(false, true, ProjCity));
                            SqlHelper.AddWithValue(cmd, "@ProjSt", System.Data.SqlDbType.VarChar, PROJST_SIZE, EvalSqlString(false, true, ProjSt));
                            SqlHelper.AddWithValue(cmd, "@ProjZip", System.Data.SqlDbType.VarChar, PROJZIP_SIZE, EvalSqlString(false, true, ProjZip));
                            SqlHelper.AddWithValue(cmd, "@ProjCnty", System.Data.SqlDbType.VarChar, PROJCNTY_SIZE, EvalSqlString(false, true, ProjCnty));
                            SqlHelper.AddWithValue(cmd, "@Model", System.Data.SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, Model));
                            SqlHelper.AddWithValue(cmd, "@Telephone", System.Data.SqlDbType.VarChar, TELEPHONE_SIZE, EvalSqlString(false, true, Telephone));
                            SqlHelper.AddWithValue(cmd, "@SalesPer1", System.Data.SqlDbType.VarChar, SALESPER1_SIZE, EvalSqlString(false, true, SalesPer1));
                            SqlHelper.AddWithValue(cmd, "@SalesPer2", System.Data.SqlDbType.VarChar, SALESPER2_SIZE, EvalSqlString(false, true, SalesPer2));
                            SqlHelper.AddWithValue(cmd, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
                            SqlHelper.AddWithValue(cmd, "@Material", Material);
                            SqlHelper.AddWithValue(cmd, "@InstService", InstService);
                            SqlHelper.AddWithValue(cmd, "@SalesTax", SalesTax);
                            SqlHelper.AddWithValue(cmd, "@EstTotal", EstTotal);
                            SqlHelper.AddWithValue(cmd, "@EstGp", EstGp);
                            SqlHelper.AddWithValue(cmd, "@GrsProfitPct1", GrsProfitPct1);
                            SqlHelper.AddWithValue(cmd, "@GrsProfitPct2", GrsProfitPct2);
                            SqlHelper.AddWithValue(cmd, "@GrsProfitPct3", GrsProfitPct3);
                            SqlHelper.AddWithValue(cmd, "@GrsProfitSelFlag", GrsProfitSelFlag);
                            SqlHelper.AddWithValue(cmd, "@MiscCharge", MiscCharge);
                            SqlHelper.AddWithValue(cmd, "@MiscTax", MiscTax);
                            SqlHelper.AddWithValue(cmd, "@ChangeFlag", ChangeFlag);
                            SqlHelper.AddWithValue(cmd, "@Template", Template);
                            SqlHelper.AddWithValue(cmd, "@HeaSeqNum", HeaSeqNum);

                            // Same two-way handling of DateExp as in the update branch: null is
                            // passed as is, and a value becomes the text of ToClarionInt.
                            if (DateExp == null)
                            {
                                SqlHelper.AddWithValue(cmd, "@DateExp", DateExp);
                            }
                            else
                            {
                                SqlHelper.AddWithValue(cmd, "@DateExp", DateExp.ToClarionInt().ToString());
                            }

                            SqlHelper.AddWithValue(cmd, "@EstCost", EstCost);
                            SqlHelper.AddWithValue(cmd, "@EstStartDate", EstStartDate);
                            SqlHelper.AddWithValue(cmd, "@EstCompDate", EstCompDate);
                            SqlHelper.AddWithValue(cmd, "@JobSuper", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, JobSuper));
                            SqlHelper.AddWithValue(cmd, "@SuperPhone", System.Data.SqlDbType.VarChar, SUPERPHONE_SIZE, EvalSqlString(false, true, SuperPhone));
                            SqlHelper.AddWithValue(cmd, "@Locked", Locked);
                            SqlHelper.AddWithValue(cmd, "@TemplateNum", System.Data.SqlDbType.VarChar, TEMPLATENUM_SIZE, EvalSqlString(false, true, TemplateNum));
                            SqlHelper.AddWithValue(cmd, "@TemplateSubNum", TemplateSubNum);
                            SqlHelper.AddWithValue(cmd, "@Date_Entered", Date_Entered);
                            SqlHelper.AddWithValue(cmd, "@Cust_Fax", System.Data.SqlDbType.VarChar, CUST_FAX_SIZE, EvalSqlString(false, true, Cust_Fax));
                            SqlHelper.AddWithValue(cmd, "@Cust_Email_Address", System.Data.SqlDbType.VarChar, CUST_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Cust_Email_Address));
                            SqlHelper.AddWithValue(cmd, "@Cust_Tax_Exempt", Cust_Tax_Exempt);
                            SqlHelper.AddWithValue(cmd, "@Cust_SeqNumber", Cust_SeqNumber);
                            SqlHelper.AddWithValue(cmd, "@Cust_Terms", System.Data.SqlDbType.VarChar, CUST_TERMS_SIZE, EvalSqlString(false, true, Cust_Terms));
                            SqlHelper.AddWithValue(cmd, "@Cust_Tax_Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Cust_Tax_Status));
                            SqlHelper.AddWithValue(cmd, "@Cust_Disc_Rate", Cust_Disc_Rate);
                            SqlHelper.AddWithValue(cmd, "@Cust_Disc_Amt", Cust_Disc_Amt);
                            SqlHelper.AddWithValue(cmd, "@Job_Telephone1", System.Data.SqlDbType.VarChar, JOB_TELEPHONE1_SIZE, EvalSqlString(false, true, Job_Telephone1));
                            SqlHelper.AddWithValue(cmd, "@Job_Fax", System.Data.SqlDbType.VarChar, JOB_FAX_SIZE, EvalSqlString(false, true, Job_Fax));
                            SqlHelper.AddWithValue(cmd, "@Job_Email_Address", System.Data.SqlDbType.VarChar, JOB_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Job_Email_Address));
                            SqlHelper.AddWithValue(cmd, "@CustShipSeqNum", CustShipSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Job_Super_Fax", System.Data.SqlDbType.VarChar, JOB_SUPER_FAX_SIZE, EvalSqlString(false, true, Job_Super_Fax));
                            SqlHelper.AddWithValue(cmd, "@Job_Super_Email_Address", System.Data.SqlDbType.VarChar, JOB_SUPER_EMAIL_ADDRESS_SIZE, EvalSqlString(false, true, Job_Super_Email_Address));
                            SqlHelper.AddWithValue(cmd, "@Job_Type", Job_Type);
                            SqlHelper.AddWithValue(cmd, "@MeasureDate", MeasureDate);
                            SqlHelper.AddWithValue(cmd, "@LongPONum", System.Data.SqlDbType.VarChar, LONGPONUM_SIZE, EvalSqlString(false, true, LongPONum));
                            SqlHelper.AddWithValue(cmd, "@Is_Being_Tracked", Is_Being_Tracked);
                            SqlHelper.AddWithValue(cmd, "@Number_Times_Exported", Number_Times_Exported);
                            SqlHelper.AddWithValue(cmd, "@Estimate_Sequence_Number", Estimate_Sequence_Number);
                            SqlHelper.AddWithValue(cmd, "@PostedByProgram", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, PostedByProgram));
                            SqlHelper.AddWithValue(cmd, "@User1", System.Data.SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false, true, User1));
                            SqlHelper.AddWithValue(cmd, "@User2", System.Data.SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false, true, User2));
                            SqlHelper.AddWithValue(cmd, "@Version_Number", System.Data.SqlDbType.VarChar, VERSION_NUMBER_SIZE, EvalSqlString(false, true, Version_Number));
                            SqlHelper.AddWithValue(cmd, "@OverageName", System.Data.SqlDbType.VarChar, OVERAGENAME_SIZE, EvalSqlString(false, true, OverageName));
                            SqlHelper.AddWithValue(cmd, "@OverageAddr1", System.Data.SqlDbType.VarChar, OVERAGEADDR1_SIZE, EvalSqlString(false, true, OverageAddr1));
                            SqlHelper.AddWithValue(cmd, "@OverageAddr2", System.Data.SqlDbType.VarChar, OVERAGEADDR2_SIZE, EvalSqlString(false, true, OverageAddr2));
                            SqlHelper.AddWithValue(cmd, "@OverageCity", System.Data.SqlDbType.VarChar, OVERAGECITY_SIZE, EvalSqlString(false, true, OverageCity));
                            SqlHelper.AddWithValue(cmd, "@OverageState", System.Data.SqlDbType.VarChar, OVERAGESTATE_SIZE, EvalSqlString(false, true, OverageState));
                            SqlHelper.AddWithValue(cmd, "@OverageZip", System.Data.SqlDbType.VarChar, OVERAGEZIP_SIZE, EvalSqlString(false, true, OverageZip));
                            SqlHelper.AddWithValue(cmd, "@OverageCounty", System.Data.SqlDbType.VarChar, OVERAGECOUNTY_SIZE, EvalSqlString(false, true, OverageCounty));
                            SqlHelper.AddWithValue(cmd, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));
                            SqlHelper.AddWithValue(cmd, "@Reserved", System.Data.SqlDbType.Char, 501, EvalSqlString(false, true, Reserved));
                            SqlHelper.AddWithValue(cmd, "@OverheadMarginPercent", OverheadMarginPercent);
                            SqlHelper.AddWithValue(cmd, "@OverheadMargin", OverheadMargin);
                            SqlHelper.AddWithValue(cmd, "@OverheadMarginType", System.Data.SqlDbType.Char, 1, EvalSqlString(true, true, OverheadMarginType));
                            SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                            SqlHelper.AddWithValue(cmd, "@CutsAllowed", CutsAllowed);
                            SqlHelper.AddWithValue(cmd, "@OverheadFixed", OverheadFixed);
                            SqlHelper.AddWithValue(cmd, "@OverheadPercent", OverheadPercent);
                            SqlHelper.AddWithValue(cmd, "@CustTelephone2", System.Data.SqlDbType.VarChar, CUSTTELEPHONE2_SIZE, EvalSqlString(false, true, CustTelephone2));
                            SqlHelper.AddWithValue(cmd, "@WebPublished", WebPublished);
                            SqlHelper.AddWithValue(cmd, "@MiscGSTIncl", MiscGSTIncl);
                            SqlHelper.AddWithValue(cmd, "@EstTotalGSTIncl", EstTotalGSTIncl);
                            SqlHelper.AddWithValue(cmd, "@LMSID", System.Data.SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));
                            SqlHelper.AddWithValue(cmd, "@OverheadByLine", OverheadByLine);
                            SqlHelper.AddWithValue(cmd, "@AdSource", this.AdSource);
                            SqlHelper.AddWithValue(cmd, "@OrderType", this.OrderType);
                            SqlHelper.AddWithValue(cmd, "@ServiceType", this.ServiceType);
                            SqlHelper.AddWithValue(cmd, "@ContractType", this.ContractType);
                            SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", ApplyCARecycleFee);
                            SqlHelper.AddWithValue(cmd, "@CARecycleFee", CARecycleFee);
                            SqlHelper.AddWithValue(cmd, "@APILock", System.Data.SqlDbType.VarChar, APILOCK_SIZE, EvalSqlString(false, true, APILock));
                            SqlHelper.AddWithValue(cmd, "@CustOvrgSeqNum", CustOvrgSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", HoldTypeSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CommSplitPerc", CommSplitPerc);
                            SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);
                            SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
                            SqlHelper.AddWithValue(cmd, "@TaxCertSeqNum", TaxCertSeqNum);
                            
                            // On success the new row's identity becomes SeqNum, which makes
                            // ExistsInDatabase true. Refresh then loads the stored row so
                            // snapshots and audit columns match the table. If the insert fails,
                            // SeqNum stays 0 and a later Save attempts another insert.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // responseList can still be null only if the exception came before a branch
                // created it, for example from DbLogon.SqlCommand. In that case the recorded
                // operation is chosen from ExistsInDatabase.
                LOG.Error(e);
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", e);
            }
            return responseList;
        }
        
        /// <summary>
        /// Rereads the row whose key is the current SeqNum and overwrites both properties and
        /// snapshots through Init, discarding unsaved edits. If no row matches, it returns false
        /// and leaves the object untouched. An exception is logged and also gives false, though
        /// Init may have filled some columns first. AddOnInit is not called, so a blank
        /// Cust_Tax_Status stays blank after a refresh.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; SeqNum is the key, so a single match is
                        // expected.
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns a new object for the row, or null when no row matches. Any exception is logged
        /// and also yields null, so a missing row and a failure look the same to the caller.
        /// </summary>
        public static JeHdrWin Get(int SeqNum)
        {
            JeHdrWin targetObject = null;
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            targetObject = new JeHdrWin(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                targetObject = null;
            }

            return targetObject;
        }
        
        /// <summary>
        /// Builds one SELECT whose WHERE clause is completed by SqlHelper.AddSqlInClause for
        /// [SeqNum] and the given keys. There is no ORDER BY, so rows come back in whatever order
        /// the database returns them, not the list's order. A key without a row is simply absent
        /// from the result.
        /// </summary>
        public static List<JeHdrWin> Get(List<int> SeqNum)
        {
            List<JeHdrWin> result = new List<JeHdrWin>();
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                
                    cmd.CommandText = BASE_QUERY + @"WHERE ";

                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
                    

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new JeHdrWin(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Any exception throws away rows already read and returns an empty list, so a
                // partial result is never returned.
                result = new List<JeHdrWin>();
            }
            return result;
        }
        #endregion
        
        #region "Private Features" 
        
        /// <summary>
        /// The column order here defines the ordinals Init reads, 0 through 109. WITH(NOLOCK) is
        /// the READUNCOMMITTED table hint, so reads take no shared locks and can see changes that
        /// other transactions have not committed. The trailing space lets callers append a WHERE
        /// clause directly.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [JeHdrWin].[EstNum],[JeHdrWin].[SubNum],[JeHdrWin].[EstDate],[JeHdrWin].[CustName],[JeHdrWin].[CustAddr1],[JeHdrWin].[CustAddr2],[JeHdrWin].[CustCity],[JeHdrWin].[CustState],[JeHdrWin].[CustZip],[JeHdrWin].[CustCnty],[JeHdrWin].[ProjName],[JeHdrWin].[ProjAddr1],[JeHdrWin].[ProjAddr2],[JeHdrWin].[ProjCity],[JeHdrWin].[ProjSt],[JeHdrWin].[ProjZip],[JeHdrWin].[ProjCnty],[JeHdrWin].[Model],[JeHdrWin].[Telephone],[JeHdrWin].[SalesPer1],[JeHdrWin].[SalesPer2],[JeHdrWin].[JobNumber],[JeHdrWin].[Material],[JeHdrWin].[InstService],[JeHdrWin].[SalesTax],[JeHdrWin].[EstTotal],[JeHdrWin].[EstGp],[JeHdrWin].[GrsProfitPct1],[JeHdrWin].[GrsProfitPct2],[JeHdrWin].[GrsProfitPct3],[JeHdrWin].[GrsProfitSelFlag],[JeHdrWin].[MiscCharge],[JeHdrWin].[MiscTax],[JeHdrWin].[ChangeFlag],[JeHdrWin].[Template],[JeHdrWin].[HeaSeqNum],[JeHdrWin].[DateExp],[JeHdrWin].[EstCost],[JeHdrWin].[EstStartDate],[JeHdrWin].[EstCompDate],[JeHdrWin].[JobSuper],[JeHdrWin].[SuperPhone],[JeHdrWin].[Locked],[JeHdrWin].[TemplateNum],[JeHdrWin].[TemplateSubNum],[JeHdrWin].[Date_Entered],[JeHdrWin].[Cust_Fax],[JeHdrWin].[Cust_Email_Address],[JeHdrWin].[Cust_Tax_Exempt],[JeHdrWin].[Cust_SeqNumber],[JeHdrWin].[Cust_Terms],[JeHdrWin].[Cust_Tax_Status],[JeHdrWin].[Cust_Disc_Rate],[JeHdrWin].[Cust_Disc_Amt],[JeHdrWin].[Job_Telephone1],[JeHdrWin].[Job_Fax],[JeHdrWin].[Job_Email_Address],[JeHdrWin].[CustShipSeqNum],[JeHdrWin].[Job_Super_Fax],[JeHdrWin].[Job_Super_Email_Address],[JeHdrWin].[Job_Type],[JeHdrWin].[MeasureDate],[JeHdrWin].[LongPONum],[JeHdrWin].[Is_Being_Tracked],[JeHdrWin].[Number_Times_Exported],[JeHdrWin].[Estimate_Sequence_Number],[JeHdrWin].[PostedByProgram],[JeHdrWin].[User1],[JeHdrWin].[User2],[JeHdrWin].[Version_Number],[JeHdrWin].[OverageName],[JeHdrWin].[OverageAddr1],[JeHdrWin].[OverageAddr2],[JeHdrWin].[OverageCity],[JeHdrWin].[OverageState],[JeHdrWin].[OverageZip],[JeHdrWin].[OverageCounty],[JeHdrWin].[Terms],[JeHdrWin].[Reserved],[JeHdrWin].[OverheadMarginPercent],[JeHdrWin].[OverheadMargin],[JeHdrWin].[OverheadMarginType],[JeHdrWin].[Store_Loc],[JeHdrWin].[SeqNum],[JeHdrWin].[CutsAllowed],[JeHdrWin].[OverheadFixed],[JeHdrWin].[OverheadPercent],[JeHdrWin].[CustTelephone2],[JeHdrWin].[WebPublished],[JeHdrWin].[MiscGSTIncl],[JeHdrWin].[EstTotalGSTIncl],[JeHdrWin].[LMSID],[JeHdrWin].[InsertedBy],[JeHdrWin].[InsertedDateTime],[JeHdrWin].[LastChangedBy],[JeHdrWin].[LastChangedDateTime],[JeHdrWin].[OverheadByLine],[JeHdrWin].[AdSource],[JeHdrWin].[OrderType],[JeHdrWin].[ServiceType],[JeHdrWin].[ContractType],[JeHdrWin].[ApplyCARecycleFee],[JeHdrWin].[CARecycleFee],[JeHdrWin].[APILock],[JeHdrWin].[CustOvrgSeqNum],[JeHdrWin].[HoldTypeSeqNum],[JeHdrWin].[CommSplitPerc],[JeHdrWin].[Occupied],[JeHdrWin].[TaxInclusive],[JeHdrWin].[TaxCertSeqNum] FROM [dbo].["+TABLE+@"] WITH(NOLOCK) ";

        
        /// <summary>
        /// Undoes edits made since the last load or successful save by copying each snapshot back
        /// over its property, SeqNum and the audit columns included. Save's update branch then has
        /// nothing to send. The database is not reread. For a default-constructed object this
        /// restores the empty values, so the profit defaults become 0 and PreSave later sets the
        /// selector back to 1.
        /// </summary>
        public void ResetFromCached()
        {
            EstNum = _estNum;
            SubNum = _subNum;
            EstDate = _estDate;
            CustName = _custName;
            CustAddr1 = _custAddr1;
            CustAddr2 = _custAddr2;
            CustCity = _custCity;
            CustState = _custState;
            CustZip = _custZip;
            CustCnty = _custCnty;
            ProjName = _projName;
            ProjAddr1 = _projAddr1;
            ProjAddr2 = _projAddr2;
            ProjCity = _projCity;
            ProjSt = _projSt;
            ProjZip = _projZip;
            ProjCnty = _projCnty;
            this.Model = _model;
            Telephone = _telephone;
            SalesPer1 = _salesPer1;
            SalesPer2 = _salesPer2;
            JobNumber = _jobNumber;
            Material = _material;
            InstService = _instService;
            SalesTax = _salesTax;
            EstTotal = _estTotal;
            EstGp = _estGp;
            GrsProfitPct1 = _grsProfitPct1;
            GrsProfitPct2 = _grsProfitPct2;
            GrsProfitPct3 = _grsProfitPct3;
            GrsProfitSelFlag = _grsProfitSelFlag;
            MiscCharge = _miscCharge;
            MiscTax = _miscTax;
            ChangeFlag = _changeFlag;
            Template = _template;
            HeaSeqNum = _heaSeqNum;
            DateExp = _dateExp;
            EstCost = _estCost;
            EstStartDate = _estStartDate;
            EstCompDate = _estCompDate;
            JobSuper = _jobSuper;
            SuperPhone = _superPhone;
            Locked = _locked;
            TemplateNum = _templateNum;
            TemplateSubNum = _templateSubNum;
            Date_Entered = _date_Entered;
            Cust_Fax = _cust_Fax;
            Cust_Email_Address = _cust_Email_Address;
            Cust_Tax_Exempt = _cust_Tax_Exempt;
            Cust_SeqNumber = _cust_SeqNumber;
            Cust_Terms = _cust_Terms;
            Cust_Tax_Status = _cust_Tax_Status;
            Cust_Disc_Rate = _cust_Disc_Rate;
            Cust_Disc_Amt = _cust_Disc_Amt;
            Job_Telephone1 = _job_Telephone1;
            Job_Fax = _job_Fax;
            Job_Email_Address = _job_Email_Address;
            CustShipSeqNum = _custShipSeqNum;
            Job_Super_Fax = _job_Super_Fax;
            Job_Super_Email_Address = _job_Super_Email_Address;
            Job_Type = _job_Type;
            MeasureDate = _measureDate;
            LongPONum = _longPONum;
            Is_Being_Tracked = _is_Being_Tracked;
            Number_Times_Exported = _number_Times_Exported;
            Estimate_Sequence_Number = _estimate_Sequence_Number;
            PostedByProgram = _postedByProgram;
            User1 = _user1;
            User2 = _user2;
            Version_Number = _version_Number;
            OverageName = _overageName;
            OverageAddr1 = _overageAddr1;
            OverageAddr2 = _overageAddr2;
            OverageCity = _overageCity;
            OverageState = _overageState;
            OverageZip = _overageZip;
            OverageCounty = _overageCounty;
            Terms = _terms;
            Reserved = _reserved;
            OverheadMarginPercent = _overheadMarginPercent;
            OverheadMargin = _overheadMargin;
            OverheadMarginType = _overheadMarginType;
            Store_Loc = _store_Loc;
            SeqNum = _seqNum;
            CutsAllowed = _cutsAllowed;
            OverheadFixed = _overheadFixed;
            OverheadPercent = _overheadPercent;
            CustTelephone2 = _custTelephone2;
            WebPublished = _webPublished;
            MiscGSTIncl = _miscGSTIncl;
            EstTotalGSTIncl = _estTotalGSTIncl;
            LMSID = _lMSID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            OverheadByLine = _overheadByLine;
            this.AdSource = _adSource;
            this.OrderType = _orderType;
            this.ServiceType = _serviceType;
            this.ContractType = _contractType;
            ApplyCARecycleFee = _applyCARecycleFee;
            CARecycleFee = _cARecycleFee;
            APILock = _aPILock;
            CustOvrgSeqNum = _custOvrgSeqNum;
            HoldTypeSeqNum = _holdTypeSeqNum;
            CommSplitPerc = _commSplitPerc;
            Occupied = _occupied;
            TaxInclusive = _taxInclusive;
            TaxCertSeqNum = _taxCertSeqNum;
        }

        /// <summary>
        /// Validates unless skipped, deletes the row by SeqNum, and records the result under the
        /// key Delete. On success the key and audit columns are cleared on both property and
        /// snapshot, so the object reads as unsaved. A later Save would then insert its remaining
        /// values as a new row with a new SeqNum. The other snapshots keep their values.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false )
        {
            // The list is created before the try, so the catch block can always add to it without
            // a null check.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validatior = null;
            
			
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					// The validator runs for the Delete operation. Any error it reports stops the
					// delete before the command text is set.
					if (!skipValidation)
					{
						 validatior = GetDataValidator();
						 responseList.Validation = validatior.Validate(ModelOperation.Delete);
					}
					
					if (!responseList.IsError)
					{				
						// SeqNum is the only condition; this statement does not check
						// LastChangedDateTime.
						cmd.CommandText = "DELETE FROM [dbo].["+TABLE+@"] WHERE [SeqNum]=@SeqNum";
						
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", result);
						// PostDelete runs as soon as the result is recorded, whether or not the
						// delete succeeded. The key is cleared only after it returns.
						PostDelete(responseList);
						if (!result.IsError)
						{
							
							SeqNum = _seqNum = default(int);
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
                // An exception during validation or execution is logged and added under the key
                // Delete. In that case SeqNum keeps its value.
                LOG.Error(e);
                responseList.AddResult("Delete", e);
            }
            return responseList;
        }
        
        /// <summary>
        /// Returns the table name for every instance, not a per-row identity.
        /// DefaultFriendlyIdentity gives the key.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }
        
        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other columns
        /// hold. Any two unsaved objects, both with SeqNum 0, therefore compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is JeHdrWin && ((JeHdrWin)obj).SeqNum == SeqNum;
        }
        
        public override int GetHashCode()
        {
            // The hash follows SeqNum, so it changes when an insert assigns the key. An unsaved
            // object put into a hash-based collection is stored under the hash of 0, not under its
            // new key's hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Called with true from the default constructor and with false from the copy, reader and
        /// Merge paths. Both branches change properties only, never snapshots. The true branch
        /// reads DbLogon.SystemConfiguration, so building any JeHdrWin, which always passes through
        /// the default constructor, needs that configuration to be reachable.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            if (isDefaultConstructor)
            {
                // Set fields according to the default constructor. 
                GrsProfitSelFlag = 1; // use grosspropercent1 by default.
                // The three rates come from BidProSettings when the object is built. Later changes
                // to the configuration do not affect an existing object.
                GrsProfitPct1 = DbLogon.SystemConfiguration.BidProSettings.GrossProfitPercentRate1;
                GrsProfitPct2 = DbLogon.SystemConfiguration.BidProSettings.GrossProfitPercentRate2;
                GrsProfitPct3 = DbLogon.SystemConfiguration.BidProSettings.GrossProfitPercentRate3;
            }
            else
            {
                // Set fields according to all other constructors.
                if (string.IsNullOrWhiteSpace(Cust_Tax_Status))
                {
                    // Applies only when the value is null, empty or whitespace. For example, "T"
                    // stays "T" while " " becomes "E".
                    Cust_Tax_Status = "E"; // exempt
                }
            }
        }

        /// <summary>
        /// Save and Delete call this only when skipValidation is false, and they get a new
        /// JeHdrWinValidator for this object each time.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new JeHdrWinValidator(this);
        }

        /// <summary>
        /// Clamps the selector before validation and before any SQL is built: 0 or 4 becomes 1,
        /// while 2 and 3 are kept. On an update a corrected value differs from its snapshot, so it
        /// is written.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (GrsProfitSelFlag < 1 || GrsProfitSelFlag > 3)
            {
                GrsProfitSelFlag = 1;
            }
        }
#endregion
        
        #region "ILockable and ICommentRecSeq Implementation" 
        
        /// <summary>
        /// Lock identity for this record: the Estimate lock type, with EstNum as the first value
        /// and the padded SubNum as the second.
        /// </summary>
        public LockType LockType
        {
            get { return LockType.Estimate; }
        }
        
        public object LockValue1
        {
            get { return EstNum; }
        }
        
        /// <summary>
        /// Zero-padded to three digits: SubNum 7 gives "007" and 12 gives "012". AttachmentParam2
        /// formats the same 7 as "7".
        /// </summary>
        public object LockValue2
        {
            get { return SubNum.ToString("D3"); }
        }
        
        /// <summary>
        /// Always null; the lock key uses only two values.
        /// </summary>
        public object LockValue3
        {
            get { return null; }
        }
        
        /// <summary>
        /// Comments are keyed by the row's SeqNum, so an unsaved object reports 0 here.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get { return SeqNum; }
        }

        /// <summary>
        /// Attachments for this record use the JeHeadPictures group, keyed by the parameters below.
        /// </summary>
        public PictureGroups AttachmentPictureGroup { get { return PictureGroups.JeHeadPictures; } }

        /// <summary>
        /// Constant true; no field is inspected.
        /// </summary>
        public bool HasValidParams { get { return true; } }

        public string AttachmentParam1 { get { return EstNum; } }

        /// <summary>
        /// Plain decimal text without padding, unlike LockValue2.
        /// </summary>
        public string AttachmentParam2 { get { return SubNum.ToString(); } }

        public string AttachmentParam3 { get { return null; } }
        #endregion

        #region "Helper Features"

        /// <summary>
        /// Typed view of the Occupied byte, converted in both directions by OccupiedHelper.Get.
        /// Setting it changes Occupied, which Save detects against its snapshot like any other
        /// column.
        /// </summary>
        public Occupied OccupiedFlag
        {
            get { return OccupiedHelper.Get(Occupied); }
            set { Occupied = OccupiedHelper.Get(value); }
        }

        #endregion

        #region "Static Methods" 

        /// <summary>
        /// Looks up an estimate by EstNum and SubNum and returns a new object for the first
        /// matching row, or null when none matches. An exception is caught and also yields null,
        /// and nothing is logged, unlike the SeqNum lookups.
        /// </summary>
        public static JeHdrWin Get(string estimateNumber, byte subNumber)
        {
            JeHdrWin result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [EstNum]=@EstNum AND [SubNum]=@SubNum";
                    // EstNum goes to SqlHelper.AddWithValue without the VarChar type and
                    // ESTNUM_SIZE that Save uses for the same column.
                    SqlHelper.AddWithValue(cmd, "@EstNum", estimateNumber);
                    SqlHelper.AddWithValue(cmd, "@SubNum", subNumber);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // If several rows share EstNum and SubNum, only the first one the reader
                        // returns is used. BASE_QUERY has no ORDER BY, so which row that is
                        // depends on the database.
                        if (rs.Read())
                        {
                            result = new JeHdrWin(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }
        #endregion
    }
}
