/*
 * Maps one row of the Installer table to an object and back, and builds new rows from order and
 * schedule data. Every column has a public property and a private cached copy that holds the last
 * loaded or saved value. Save inserts when SeqNum is 0; otherwise it writes only the properties
 * that differ from their cached copies, and Refresh then reloads both from the row. The static
 * getters append a WHERE clause to BASE_QUERY and build one object per reader row. The
 * CreateProviderRecord overloads fill a new record from order, crew, personnel or supplier data,
 * then save it, save related rows and post journal entries inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Newtonsoft.Json;

using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Derives from AbstractModel. Save and Delete call its hooks PreSave, PostSave, PostDelete and
    /// GetDataValidator, and every constructor calls AddOnInit. The members that AbstractModel
    /// requires (ExistsInDatabase, IsInsert, the friendly names, Save, Refresh and Delete) are
    /// overridden further down, next to the static lookups and the provider-record builders.
    /// </summary>
    public class Installer : AbstractModel
    {
        #region constants

        /// <summary>
        /// Every catch block in this class writes its exception here and then turns the failure
        /// into a return value: a response entry, null, false, 0 or an empty result. Callers
        /// therefore learn of a failure only from the log and from what comes back. The
        /// one-argument GetCount is the exception, because it swallows errors without logging them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Installer).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName. The SQL strings in this class write the table name
        /// out literally and do not read this field. Renaming the table therefore means editing
        /// BASE_QUERY, both Save statements, Delete and the GetCount query as well.
        /// </summary>
        public static readonly string TABLE = "Installer";
        /// <summary>
        /// Column-name constants. The SQL in this class spells each column out literally, so a
        /// renamed or added column must be changed here and also in BASE_QUERY, Init, both Save
        /// statements and any query that filters on it.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Del_Date = "Del_Date";
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        public static readonly string CN_Pay_Type = "Pay_Type";
        public static readonly string CN_Inv_Date = "Inv_Date";
        public static readonly string CN_Install_Date = "Install_Date";
        public static readonly string CN_WorkOrderNum = "WorkOrderNum";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_RegHours = "RegHours";
        public static readonly string CN_OvrHours = "OvrHours";
        public static readonly string CN_DoubHours = "DoubHours";
        public static readonly string CN_MiscEarn = "MiscEarn";
        public static readonly string CN_Pay_Cycle = "Pay_Cycle";
        public static readonly string CN_Rate = "Rate";
        public static readonly string CN_Date_Paid = "Date_Paid";
        public static readonly string CN_HR_PayDate = "HR_PayDate";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_StyleNum = "StyleNum";
        public static readonly string CN_Store_Loc = "Store_Loc";
        public static readonly string CN_WorkerNumber = "WorkerNumber";
        public static readonly string CN_SpecialPeriod = "SpecialPeriod";
        public static readonly string CN_DoNotPay = "DoNotPay";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_CertPayroll = "CertPayroll";
        public static readonly string CN_CertRate = "CertRate";
        public static readonly string CN_CertRegHours = "CertRegHours";
        public static readonly string CN_CertOvrHours = "CertOvrHours";
        public static readonly string CN_CertDoubHours = "CertDoubHours";
        public static readonly string CN_CertTotal = "CertTotal";
        public static readonly string CN_DoNotAccrue = "DoNotAccrue";
        public static readonly string CN_IsReferral = "IsReferral";
        public static readonly string CN_HR_ChkNum = "HR_ChkNum";
        public static readonly string CN_SkillSeqNum = "SkillSeqNum";
        public static readonly string CN_ProvRateSeqNum = "ProvRateSeqNum";
        public static readonly string CN_Base = "Base";
        public static readonly string CN_Fringe = "Fringe";
        public static readonly string CN_Misc = "Misc";
        public static readonly string CN_Deduction = "Deduction";
        public static readonly string CN_OTRate = "OTRate";
        public static readonly string CN_DTRate = "DTRate";
        public static readonly string CN_QtyInstalled = "QtyInstalled";
        public static readonly string CN_CertProvRateSeqNum = "CertProvRateSeqNum";
        public static readonly string CN_CertBase = "CertBase";
        public static readonly string CN_CertFringe = "CertFringe";
        public static readonly string CN_CertOTRate = "CertOTRate";
        public static readonly string CN_CertDTRate = "CertDTRate";
        public static readonly string CN_CalculateByPieceWork = "CalculateByPieceWork";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_ProviderInvNum = "ProviderInvNum";
        public static readonly string CN_ProviderInvDate = "ProviderInvDate";

        /// <summary>
        /// Lengths passed as VarChar parameter sizes in Save. For example, Inv_Num is sent as
        /// VarChar(8) and StyleNum as VarChar(48). Pay_Type and Pay_Cycle have no constant: Save
        /// sends them as Char(1) with a literal length of 1, which matches single-letter codes such
        /// as H, W or P.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int DEL_DATE_SIZE = 9;
        public static readonly int FIRSTNAME_SIZE = 80;
        public static readonly int LASTNAME_SIZE = 80;
        public static readonly int INV_DATE_SIZE = 9;
        public static readonly int INSTALL_DATE_SIZE = 9;
        public static readonly int WORKORDERNUM_SIZE = 8;
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int DATE_PAID_SIZE = 9;
        public static readonly int HR_PAYDATE_SIZE = 9;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int STYLENUM_SIZE = 48;
        public static readonly int HR_CHKNUM_SIZE = 6;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int PROVIDERINVNUM_SIZE = 20;
        public static readonly int PROVIDERINVDATE_SIZE = 8;

        /// <summary>
        /// The column order here fixes the ordinals that Init reads: SeqNum is 0, Inv_Num is 1, and
        /// so on up to ProviderInvDate at 54. A column added, removed or moved here must be matched
        /// in Init. WITH(NOLOCK) lets these reads skip shared locks, so they can see rows that are
        /// not yet committed. The text ends in a space and has no WHERE, so each caller appends its
        /// own condition.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Installer].[SeqNum],[Installer].[Inv_Num],[Installer].[Del_Date],[Installer].[FirstName],[Installer].[LastName],[Installer].[Pay_Type],[Installer].[Inv_Date],[Installer].[Install_Date],[Installer].[WorkOrderNum],[Installer].[Pr_Code],[Installer].[RegHours],[Installer].[OvrHours],[Installer].[DoubHours],[Installer].[MiscEarn],[Installer].[Pay_Cycle],[Installer].[Rate],[Installer].[Date_Paid],[Installer].[HR_PayDate],[Installer].[Style],[Installer].[StyleNum],[Installer].[Store_Loc],[Installer].[WorkerNumber],[Installer].[SpecialPeriod],[Installer].[DoNotPay],[Installer].[Load],[Installer].[CertPayroll],[Installer].[CertRate],[Installer].[CertRegHours],[Installer].[CertOvrHours],[Installer].[CertDoubHours],[Installer].[CertTotal],[Installer].[DoNotAccrue],[Installer].[IsReferral],[Installer].[HR_ChkNum],[Installer].[SkillSeqNum],[Installer].[ProvRateSeqNum],[Installer].[Base],[Installer].[Fringe],[Installer].[Misc],[Installer].[Deduction],[Installer].[OTRate],[Installer].[DTRate],[Installer].[QtyInstalled],[Installer].[CertProvRateSeqNum],[Installer].[CertBase],[Installer].[CertFringe],[Installer].[CertOTRate],[Installer].[CertDTRate],[Installer].[CalculateByPieceWork],[Installer].[InsertedBy],[Installer].[InsertedDateTime],[Installer].[LastChangedBy],[Installer].[LastChangedDateTime],[Installer].[ProviderInvNum],[Installer].[ProviderInvDate] FROM [dbo].[Installer] WITH(NOLOCK) ";

        #endregion

        #region cached values

        /// <summary>
        /// Values as last loaded from or written to the database, or the constructor defaults for a
        /// new object. Save's update branch compares each property with its field here to choose
        /// the columns it sends, and ResetFromCached copies them back. Only the constructors, Init
        /// and Delete write to these fields, so assigning a property never changes them.
        /// </summary>
        private int _seqNum;
        private string _inv_Num;
        private Date _del_Date;
        private string _firstName;
        private string _lastName;
        private string _pay_Type;
        private Date _inv_Date;
        private Date _install_Date;
        private string _workOrderNum;
        private string _pr_Code;
        private double _regHours;
        private double _ovrHours;
        private double _doubHours;
        private double _miscEarn;
        private string _pay_Cycle;
        private double _rate;
        private Date _date_Paid;
        private Date _hR_PayDate;
        private string _style;
        private string _styleNum;
        private int _store_Loc;
        private int _workerNumber;
        private bool _specialPeriod;
        private byte _doNotPay;
        private double _load;
        private bool _certPayroll;
        private double _certRate;
        private double _certRegHours;
        private double _certOvrHours;
        private double _certDoubHours;
        private double _certTotal;
        private bool _doNotAccrue;
        private bool _isReferral;
        private string _hR_ChkNum;
        private int _skillSeqNum;
        private int _provRateSeqNum;
        private double _base;
        private double _fringe;
        private double _misc;
        private double _deduction;
        private double _oTRate;
        private double _dTRate;
        private double _qtyInstalled;
        private int _certProvRateSeqNum;
        private double _certBase;
        private double _certFringe;
        private double _certOTRate;
        private double _certDTRate;
        private bool _calculateByPieceWork;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// The two audit timestamps are nullable because Init reads them through
        /// SqlHelper.GetNullableDate. The value of LastChangedDateTime also chooses the form of the
        /// concurrency condition in Save's update.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        private string _providerInvNum;
        private Date _providerInvDate;

        #endregion

        #region initializers

        /// <summary>
        /// Construct a new Installer with a default state.
        /// </summary>
        public Installer()
            : base()
        {
            // Each line sets a property and its cached field to the same value, so a new object
            // starts with no pending changes. A SeqNum of 0 marks the object as not yet in the
            // database, which makes its first Save an insert. Dates start null, strings empty, and
            // numbers and flags zero or false.
            this.SeqNum = _seqNum = 0;
            Inv_Num = _inv_Num = "";
            Del_Date = _del_Date = null;
            FirstName = _firstName = "";
            LastName = _lastName = "";
            Pay_Type = _pay_Type = "";
            Inv_Date = _inv_Date = null;
            Install_Date = _install_Date = null;
            WorkOrderNum = _workOrderNum = "";
            Pr_Code = _pr_Code = "";
            RegHours = _regHours = 0.0;
            OvrHours = _ovrHours = 0.0;
            DoubHours = _doubHours = 0.0;
            MiscEarn = _miscEarn = 0.0;
            Pay_Cycle = _pay_Cycle = "";
            Rate = _rate = 0.0;
            Date_Paid = _date_Paid = null;
            HR_PayDate = _hR_PayDate = null;
            Style = _style = "";
            StyleNum = _styleNum = "";
            Store_Loc = _store_Loc = 0;
            WorkerNumber = _workerNumber = 0;
            SpecialPeriod = _specialPeriod = false;
            DoNotPay = _doNotPay = (byte)0;
            Load = _load = 0.0;
            CertPayroll = _certPayroll = false;
            CertRate = _certRate = 0.0;
            CertRegHours = _certRegHours = 0.0;
            CertOvrHours = _certOvrHours = 0.0;
            CertDoubHours = _certDoubHours = 0.0;
            CertTotal = _certTotal = 0.0;
            DoNotAccrue = _doNotAccrue = false;
            IsReferral = _isReferral = false;
            HR_ChkNum = _hR_ChkNum = "";
            SkillSeqNum = _skillSeqNum = 0;
            ProvRateSeqNum = _provRateSeqNum = 0;
            Base = _base = 0.0;
            Fringe = _fringe = 0.0;
            Misc = _misc = 0.0;
            Deduction = _deduction = 0.0;
            OTRate = _oTRate = 0.0;
            DTRate = _dTRate = 0.0;
            QtyInstalled = _qtyInstalled = 0.0;
            CertProvRateSeqNum = _certProvRateSeqNum = 0;
            CertBase = _certBase = 0.0;
            CertFringe = _certFringe = 0.0;
            CertOTRate = _certOTRate = 0.0;
            CertDTRate = _certDTRate = 0.0;
            CalculateByPieceWork = _calculateByPieceWork = false;
            InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            ProviderInvNum = _providerInvNum = "";
            ProviderInvDate = _providerInvDate = null;
            // Only this constructor passes true. The copy and reader constructors chain through
            // here and then call AddOnInit again with false, so on those paths the hook runs
            // twice.
            AddOnInit(true);
        }

        /// <summary>
        /// Construct a new Installer.
        /// </summary>
        /// <param name="installer">Installer object to copy</param>
        public Installer(Installer installer, bool clearPrimaryKey = true)
            : this()
        {
            // A null source keeps the defaults set by this(). It is also the only path that skips
            // the second AddOnInit call.
            if (installer != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                // inserts a new row. Passing false keeps the source's key. Because the cache is
                // filled with the same values as the properties, an immediate Save of that copy
                // finds no changed columns and sends no UPDATE.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = installer.SeqNum;
                }
                Inv_Num = _inv_Num = installer.Inv_Num;
                Del_Date = _del_Date = installer.Del_Date;
                FirstName = _firstName = installer.FirstName;
                LastName = _lastName = installer.LastName;
                Pay_Type = _pay_Type = installer.Pay_Type;
                Inv_Date = _inv_Date = installer.Inv_Date;
                Install_Date = _install_Date = installer.Install_Date;
                WorkOrderNum = _workOrderNum = installer.WorkOrderNum;
                Pr_Code = _pr_Code = installer.Pr_Code;
                RegHours = _regHours = installer.RegHours;
                OvrHours = _ovrHours = installer.OvrHours;
                DoubHours = _doubHours = installer.DoubHours;
                MiscEarn = _miscEarn = installer.MiscEarn;
                Pay_Cycle = _pay_Cycle = installer.Pay_Cycle;
                Rate = _rate = installer.Rate;
                Date_Paid = _date_Paid = installer.Date_Paid;
                HR_PayDate = _hR_PayDate = installer.HR_PayDate;
                Style = _style = installer.Style;
                StyleNum = _styleNum = installer.StyleNum;
                Store_Loc = _store_Loc = installer.Store_Loc;
                WorkerNumber = _workerNumber = installer.WorkerNumber;
                SpecialPeriod = _specialPeriod = installer.SpecialPeriod;
                DoNotPay = _doNotPay = installer.DoNotPay;
                Load = _load = installer.Load;
                CertPayroll = _certPayroll = installer.CertPayroll;
                CertRate = _certRate = installer.CertRate;
                CertRegHours = _certRegHours = installer.CertRegHours;
                CertOvrHours = _certOvrHours = installer.CertOvrHours;
                CertDoubHours = _certDoubHours = installer.CertDoubHours;
                CertTotal = _certTotal = installer.CertTotal;
                DoNotAccrue = _doNotAccrue = installer.DoNotAccrue;
                IsReferral = _isReferral = installer.IsReferral;
                HR_ChkNum = _hR_ChkNum = installer.HR_ChkNum;
                SkillSeqNum = _skillSeqNum = installer.SkillSeqNum;
                ProvRateSeqNum = _provRateSeqNum = installer.ProvRateSeqNum;
                Base = _base = installer.Base;
                Fringe = _fringe = installer.Fringe;
                Misc = _misc = installer.Misc;
                Deduction = _deduction = installer.Deduction;
                OTRate = _oTRate = installer.OTRate;
                DTRate = _dTRate = installer.DTRate;
                QtyInstalled = _qtyInstalled = installer.QtyInstalled;
                CertProvRateSeqNum = _certProvRateSeqNum = installer.CertProvRateSeqNum;
                CertBase = _certBase = installer.CertBase;
                CertFringe = _certFringe = installer.CertFringe;
                CertOTRate = _certOTRate = installer.CertOTRate;
                CertDTRate = _certDTRate = installer.CertDTRate;
                CalculateByPieceWork = _calculateByPieceWork = installer.CalculateByPieceWork;
                // The audit values are copied even when the key is cleared. The insert does not
                // send them, and after a successful insert Refresh replaces them with whatever the
                // new row holds.
                InsertedBy = _insertedBy = installer.InsertedBy;
                InsertedDateTime = _insertedDateTime = installer.InsertedDateTime;
                LastChangedBy = _lastChangedBy = installer.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = installer.LastChangedDateTime;
                ProviderInvNum = _providerInvNum = installer.ProviderInvNum;
                ProviderInvDate = _providerInvDate = installer.ProviderInvDate;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Construct a new Installer while filling it with the contents of the SqlDataReader's current row.
        /// </summary>
        /// <param name="rs">SqlDataReader containing an Installer model</param>
        internal Installer(SqlDataReader rs)
            : this()
        {
            // The reader must already be on a row, which callers ensure by calling Read first, and
            // its columns must follow BASE_QUERY order. Init fills both the properties and the
            // cache, so the new object has no pending changes.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current row into the properties and cached fields by ordinal, leaving the
        /// object with no pending changes. Text and date columns are read with GetString, which
        /// throws when a column is NULL, so those columns must hold values. Only ordinals 50 and 52
        /// go through GetNullableDate. Text passes through EvalStringIgnoreTab, and dates are
        /// parsed from strings by Date.DateFromString.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            Inv_Num = _inv_Num = rs.GetString(1).EvalStringIgnoreTab();
            Del_Date = _del_Date = Date.DateFromString(rs.GetString(2));
            FirstName = _firstName = rs.GetString(3).EvalStringIgnoreTab();
            LastName = _lastName = rs.GetString(4).EvalStringIgnoreTab();
            Pay_Type = _pay_Type = rs.GetString(5).EvalStringIgnoreTab();
            Inv_Date = _inv_Date = Date.DateFromString(rs.GetString(6));
            Install_Date = _install_Date = Date.DateFromString(rs.GetString(7));
            WorkOrderNum = _workOrderNum = rs.GetString(8).EvalStringIgnoreTab();
            Pr_Code = _pr_Code = rs.GetString(9).EvalStringIgnoreTab();
            RegHours = _regHours = rs.GetDouble(10);
            OvrHours = _ovrHours = rs.GetDouble(11);
            DoubHours = _doubHours = rs.GetDouble(12);
            MiscEarn = _miscEarn = rs.GetDouble(13);
            Pay_Cycle = _pay_Cycle = rs.GetString(14).EvalStringIgnoreTab();
            Rate = _rate = rs.GetDouble(15);
            Date_Paid = _date_Paid = Date.DateFromString(rs.GetString(16));
            HR_PayDate = _hR_PayDate = Date.DateFromString(rs.GetString(17));
            Style = _style = rs.GetString(18).EvalStringIgnoreTab();
            StyleNum = _styleNum = rs.GetString(19).EvalStringIgnoreTab();
            Store_Loc = _store_Loc = rs.GetInt32(20);
            WorkerNumber = _workerNumber = rs.GetInt32(21);
            // These flag columns are read as bytes and converted to bool, with false passed as the
            // fallback. DoNotPay stays a raw byte. IsReferral is read with GetInt32, so its column
            // is an integer type, unlike the other flags.
            SpecialPeriod = _specialPeriod = rs.GetByte(22).ConvertType<bool>(false);
            DoNotPay = _doNotPay = rs.GetByte(23);
            Load = _load = rs.GetDouble(24);
            CertPayroll = _certPayroll = rs.GetByte(25).ConvertType<bool>(false);
            CertRate = _certRate = rs.GetDouble(26);
            CertRegHours = _certRegHours = rs.GetDouble(27);
            CertOvrHours = _certOvrHours = rs.GetDouble(28);
            CertDoubHours = _certDoubHours = rs.GetDouble(29);
            CertTotal = _certTotal = rs.GetDouble(30);
            DoNotAccrue = _doNotAccrue = rs.GetByte(31).ConvertType<bool>(false);
            IsReferral = _isReferral = rs.GetInt32(32).ConvertType<bool>(false);
            HR_ChkNum = _hR_ChkNum = rs.GetString(33).EvalStringIgnoreTab();
            SkillSeqNum = _skillSeqNum = rs.GetInt32(34);
            ProvRateSeqNum = _provRateSeqNum = rs.GetInt32(35);
            Base = _base = rs.GetDouble(36);
            Fringe = _fringe = rs.GetDouble(37);
            Misc = _misc = rs.GetDouble(38);
            Deduction = _deduction = rs.GetDouble(39);
            OTRate = _oTRate = rs.GetDouble(40);
            DTRate = _dTRate = rs.GetDouble(41);
            QtyInstalled = _qtyInstalled = rs.GetDouble(42);
            CertProvRateSeqNum = _certProvRateSeqNum = rs.GetInt32(43);
            CertBase = _certBase = rs.GetDouble(44);
            CertFringe = _certFringe = rs.GetDouble(45);
            CertOTRate = _certOTRate = rs.GetDouble(46);
            CertDTRate = _certDTRate = rs.GetDouble(47);
            CalculateByPieceWork = _calculateByPieceWork = rs.GetByte(48).ConvertType<bool>(false);
            InsertedBy = _insertedBy = rs.GetString(49).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 50);
            LastChangedBy = _lastChangedBy = rs.GetString(51).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 52);
            ProviderInvNum = _providerInvNum = rs.GetString(53).EvalStringIgnoreTab();
            ProviderInvDate = _providerInvDate = Date.DateFromString(rs.GetString(54));
        }

        /// <summary>
        /// Set all members to the values of the passed Installer object.
        /// </summary>
        /// <param name="installer">Installer object to merge</param>
        public void Merge(Installer installer)
        {
            // Only the properties change. The cached fields and SeqNum do not, so the object keeps
            // its identity, and a later Save writes every merged value that differs from what was
            // loaded. The internal-set audit properties are copied too, although Save never sends
            // them.
            if (installer != null)
            {
                Inv_Num = installer.Inv_Num;
                Del_Date = installer.Del_Date;
                FirstName = installer.FirstName;
                LastName = installer.LastName;
                Pay_Type = installer.Pay_Type;
                Inv_Date = installer.Inv_Date;
                Install_Date = installer.Install_Date;
                WorkOrderNum = installer.WorkOrderNum;
                Pr_Code = installer.Pr_Code;
                RegHours = installer.RegHours;
                OvrHours = installer.OvrHours;
                DoubHours = installer.DoubHours;
                MiscEarn = installer.MiscEarn;
                Pay_Cycle = installer.Pay_Cycle;
                Rate = installer.Rate;
                Date_Paid = installer.Date_Paid;
                HR_PayDate = installer.HR_PayDate;
                Style = installer.Style;
                StyleNum = installer.StyleNum;
                Store_Loc = installer.Store_Loc;
                WorkerNumber = installer.WorkerNumber;
                SpecialPeriod = installer.SpecialPeriod;
                DoNotPay = installer.DoNotPay;
                Load = installer.Load;
                CertPayroll = installer.CertPayroll;
                CertRate = installer.CertRate;
                CertRegHours = installer.CertRegHours;
                CertOvrHours = installer.CertOvrHours;
                CertDoubHours = installer.CertDoubHours;
                CertTotal = installer.CertTotal;
                DoNotAccrue = installer.DoNotAccrue;
                IsReferral = installer.IsReferral;
                HR_ChkNum = installer.HR_ChkNum;
                SkillSeqNum = installer.SkillSeqNum;
                ProvRateSeqNum = installer.ProvRateSeqNum;
                Base = installer.Base;
                Fringe = installer.Fringe;
                Misc = installer.Misc;
                Deduction = installer.Deduction;
                OTRate = installer.OTRate;
                DTRate = installer.DTRate;
                QtyInstalled = installer.QtyInstalled;
                CertProvRateSeqNum = installer.CertProvRateSeqNum;
                CertBase = installer.CertBase;
                CertFringe = installer.CertFringe;
                CertOTRate = installer.CertOTRate;
                CertDTRate = installer.CertDTRate;
                CalculateByPieceWork = installer.CalculateByPieceWork;
                InsertedBy = installer.InsertedBy;
                InsertedDateTime = installer.InsertedDateTime;
                LastChangedBy = installer.LastChangedBy;
                LastChangedDateTime = installer.LastChangedDateTime;
                ProviderInvNum = installer.ProviderInvNum;
                ProviderInvDate = installer.ProviderInvDate;
            }
            // Runs even when the argument is null, unlike the copy constructor, which skips its
            // second AddOnInit call on null.
            AddOnInit(false);
        }

        #endregion

        #region primitive properties

        /// <summary>
        /// Identity key; 0 means no row yet. Only code in this assembly can set it. Within this
        /// class it is written by Init, by Save after an insert, by Delete and by ResetFromCached.
        /// ExistsInDatabase, Equals and GetHashCode all depend on it.
        /// </summary>
        [JsonProperty()]
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Order num (see CustLine.cs for details)
        /// </summary>
        [JsonProperty()]
        public string Inv_Num { get; set; }
        /// <summary>
        /// JsonIgnore leaves this date out of Json.NET serialization and deserialization, as with
        /// Inv_Date, Date_Paid and HR_PayDate. Install_Date and ProviderInvDate are marked
        /// JsonProperty and are included.
        /// </summary>
        [JsonIgnore()]
        public Date Del_Date { get; set; }
        /// <summary>
        /// first name match personnel record
        /// </summary>
        [JsonProperty()]
        public string FirstName { get; set; }
        /// <summary>
        /// Last name matches personnel Record
        /// </summary>
        [JsonProperty()]
        public string LastName { get; set; }
        /// <summary>
        /// (H)our or (W)eekly or (P)iece work
        /// </summary>
        [JsonProperty()]
        public string Pay_Type { get; set; }
        [JsonIgnore()]
        public Date Inv_Date { get; set; }
        /// <summary>
        /// Day the service is planned to be performed
        /// </summary>
        [JsonProperty()]
        public Date Install_Date { get; set; }
        [JsonProperty()]
        public string WorkOrderNum { get; set; }
        [JsonProperty()]
        public string Pr_Code { get; set; }
        /// <summary>
        /// daily hours worked if "H" in pay type
        /// </summary>
        [JsonProperty()]
        public double RegHours { get; set; }
        /// <summary>
        /// overtime worked if "H" in pay type
        /// </summary>
        [JsonProperty()]
        public double OvrHours { get; set; }
        /// <summary>
        /// doubletime worked if "H" in pay type
        /// </summary>
        [JsonProperty()]
        public double DoubHours { get; set; }
        [JsonProperty()]
        public double MiscEarn { get; set; }
        [JsonProperty()]
        public string Pay_Cycle { get; set; }
        [JsonProperty()]
        public double Rate { get; set; }
        [JsonIgnore()]
        public Date Date_Paid { get; set; }
        [JsonIgnore()]
        public Date HR_PayDate { get; set; }
        [JsonProperty()]
        public string Style { get; set; }
        [JsonProperty()]
        public string StyleNum { get; set; }
        [JsonProperty()]
        public int Store_Loc { get; set; }
        /// <summary>
        /// ID that matches ID in Personnel file
        /// </summary>
        [JsonProperty()]
        public int WorkerNumber { get; set; }
        /// <summary>
        /// Set to True if hours worked are outside of the normal business day. Midnight through 7am.
        /// </summary>
        [JsonProperty()]
        public bool SpecialPeriod { get; set; }
        /// <summary>
        /// Is this provider record going to be paid out. Set in the Personnel file
        /// </summary>
        [JsonProperty()]
        public byte DoNotPay { get; set; }
        /// <summary>
        /// Load Amount from order. Only used if "RateProvRecs" set to "Subcontractor Only" and Employee Record "Pay Type" is set to "Subcontractor" or ("RateProvRecs" is set to "Always")
        /// </summary>
        [JsonProperty()]
        public double Load { get; set; }
        [JsonProperty()]
        public bool CertPayroll { get; set; }
        /// <summary>
        /// Certified Rate. Only Used if "Certified Payroll" Type is "Use Rates Below" and the equivalent Cert. Code is not "00"
        /// </summary>
        [JsonProperty()]
        public double CertRate { get; set; }
        /// <summary>
        /// Hours worked. Only Used if "Certified Payroll" Type is "Use Hours Below"
        /// </summary>
        [JsonProperty()]
        public double CertRegHours { get; set; }
        /// <summary>
        /// Overtime hours worked. Only Used if "Certified Payroll" Type is "Use Hours Below"
        /// </summary>
        [JsonProperty()]
        public double CertOvrHours { get; set; }
        /// <summary>
        /// Double time hours worked. Only Used if "Certified Payroll" Type is "Use Hours Below"
        /// </summary>
        [JsonProperty()]
        public double CertDoubHours { get; set; }
        [JsonProperty()]
        public double CertTotal { get; set; }
        [JsonProperty()]
        public bool DoNotAccrue { get; set; }
        [JsonProperty()]
        public bool IsReferral { get; set; }
        [JsonProperty()]
        public string HR_ChkNum { get; set; }
        [JsonProperty()]
        public int SkillSeqNum { get; set; }
        [JsonProperty()]
        public int ProvRateSeqNum { get; set; }
        /// <summary>
        /// Base rate for Certified Payroll
        /// </summary>
        [JsonProperty()]
        public double Base { get; set; }
        /// <summary>
        /// Fringe rate for Certified Payroll
        /// </summary>
        [JsonProperty()]
        public double Fringe { get; set; }
        /// <summary>
        /// Misc rate for Certified Payroll. If Zero do not print.
        /// </summary>
        [JsonProperty()]
        public double Misc { get; set; }
        [JsonProperty()]
        public double Deduction { get; set; }
        /// <summary>
        /// Overtime rate for Certified Payroll
        /// </summary>
        [JsonProperty()]
        public double OTRate { get; set; }
        /// <summary>
        /// Doubletime rate for Certified Payroll
        /// </summary>
        [JsonProperty()]
        public double DTRate { get; set; }
        /// <summary>
        /// Quantity of units installed. Only used if Employee "Pay Type" is set to "Piece Work" or "Subcontractor". Copied from order line record or Schedule Pro.
        /// </summary>
        [JsonProperty()]
        public double QtyInstalled { get; set; }
        [JsonProperty()]
        public int CertProvRateSeqNum { get; set; }
        /// <summary>
        /// Base rate for Certified Payroll where the Cert. Code is not "00" and payroll type is set to "Use Cert. Rates Below". Stored in the XINSTALLER file with the order.
        /// </summary>
        [JsonProperty()]
        public double CertBase { get; set; }
        /// <summary>
        /// Fringe rate for Certified Payroll where the Cert. Code is not "00" and payroll type is set to "Use Cert. Rates Below". Stored in the XINSTALLER file with the order.
        /// </summary>
        [JsonProperty()]
        public double CertFringe { get; set; }
        /// <summary>
        /// Overtime rate for Certified Payroll where the Cert. Code is not "00" and payroll type is set to "Use Cert. Rates Below". Stored in the XINSTALLER file with the order.
        /// </summary>
        [JsonProperty()]
        public double CertOTRate { get; set; }
        /// <summary>
        /// Doubletime rate for Certified Payroll where the Cert. Code is not "00" and payroll type is set to "Use Cert. Rates Below". Stored in the XINSTALLER file with the order.
        /// </summary>
        [JsonProperty()]
        public double CertDTRate { get; set; }
        [JsonProperty()]
        public bool CalculateByPieceWork { get; set; }
        /// <summary>
        /// The four audit properties have internal setters and appear in neither the insert nor the
        /// update column list. Their values come only from rows read by Init, for example through
        /// Refresh after a successful save.
        /// </summary>
        [JsonProperty()]
        public string InsertedBy { get; internal set; }
        [JsonProperty()]
        public DateTime? InsertedDateTime { get; internal set; }
        [JsonProperty()]
        public string LastChangedBy { get; internal set; }
        [JsonProperty()]
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Provider Invoice Number. Used by Schedulle Pro when integrated with an AP system
        /// </summary>
        [JsonProperty()]
        public string ProviderInvNum { get; set; }
        /// <summary>
        /// Provider Invoice Date. Used by Schedulle Pro when integrated with an AP system
        /// </summary>
        [JsonProperty()]
        public Date ProviderInvDate { get; set; }

        #endregion

        #region properties

        /// <summary>
        /// Decided by the key alone. A nonzero SeqNum counts as existing even if no row with that
        /// key is found, and 0 counts as new whatever the other values are.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (SeqNum != 0); }
        }

        /// <summary>
        /// True for a new object and again after a successful Delete, because Delete resets SeqNum
        /// to 0. Save uses it to choose between INSERT and UPDATE.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Concatenating with an empty string turns the key into text, for example "0" for
                // an unsaved record or "1234" after an insert that received identity 1234.
                return "" + SeqNum;
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        #endregion

        #region required interface implementations

        /// <summary>
        /// Chooses insert or update from IsInsert, then runs PreSave, validation unless
        /// skipValidation is true, the SQL and PostSave, in that order, collecting every result in
        /// one OperationResponseList. If PreSave or validation leaves an error in the list, nothing
        /// is written and PostSave does not run. Exceptions are logged and added to the list
        /// instead of being thrown, so callers must check IsError on the result.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList _response = null;
            IDataValidator _validator = null;
            try
            {
                // Each Save takes its own command from DbLogon.SqlCommand and disposes it when the
                // using block ends.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (IsInsert)
                    {
                        #region insert command text
                        _response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(_response, skipValidation);
                        if (!skipValidation)
                        {
                            _validator = GetDataValidator();
                            _response.Validation = _validator.Validate(ModelOperation.Insert);
                        }
                        // At this point IsError reflects only what PreSave and validation added.
                        // With skipValidation set and nothing added by PreSave, the insert always
                        // runs.
                        if (!_response.IsError)
                        {
                            // SeqNum is left out because the database assigns it as the identity,
                            // and the four audit columns are left out as well. Every name in the
                            // VALUES list needs a matching parameter below, so a new column must
                            // be added in three places: the column list, the VALUES list and an
                            // AddWithValue call.
                            command.CommandText = "INSERT INTO [dbo].[Installer] ([Inv_Num],[Del_Date],[FirstName],[LastName],[Pay_Type],[Inv_Date],[Install_Date],[WorkOrderNum],[Pr_Code],[RegHours],[OvrHours],[DoubHours],[MiscEarn],[Pay_Cycle],[Rate],[Date_Paid],[HR_PayDate],[Style],[StyleNum],[Store_Loc],[WorkerNumber],[SpecialPeriod],[DoNotPay],[Load],[CertPayroll],[CertRate],[CertRegHours],[CertOvrHours],[CertDoubHours],[CertTotal],[DoNotAccrue],[IsReferral],[HR_ChkNum],[SkillSeqNum],[ProvRateSeqNum],[Base],[Fringe],[Misc],[Deduction],[OTRate],[DTRate],[QtyInstalled],[CertProvRateSeqNum],[CertBase],[CertFringe],[CertOTRate],[CertDTRate],[CalculateByPieceWork],[ProviderInvNum],[ProviderInvDate]) VALUES (@Inv_Num,@Del_Date,@FirstName,@LastName,@Pay_Type,@Inv_Date,@Install_Date,@WorkOrderNum,@Pr_Code,@RegHours,@OvrHours,@DoubHours,@MiscEarn,@Pay_Cycle,@Rate,@Date_Paid,@HR_PayDate,@Style,@StyleNum,@Store_Loc,@WorkerNumber,@SpecialPeriod,@DoNotPay,@Load,@CertPayroll,@CertRate,@CertRegHours,@CertOvrHours,@CertDoubHours,@CertTotal,@DoNotAccrue,@IsReferral,@HR_ChkNum,@SkillSeqNum,@ProvRateSeqNum,@Base,@Fringe,@Misc,@Deduction,@OTRate,@DTRate,@QtyInstalled,@CertProvRateSeqNum,@CertBase,@CertFringe,@CertOTRate,@CertDTRate,@CalculateByPieceWork,@ProviderInvNum,@ProviderInvDate)";

                            SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
                            SqlHelper.AddWithValue(command, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(command, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(command, "@Pay_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Pay_Type));
                            SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
                            SqlHelper.AddWithValue(command, "@Install_Date", Install_Date);
                            SqlHelper.AddWithValue(command, "@WorkOrderNum", SqlDbType.VarChar, WORKORDERNUM_SIZE, EvalSqlString(false, true, WorkOrderNum));
                            SqlHelper.AddWithValue(command, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(command, "@RegHours", RegHours);
                            SqlHelper.AddWithValue(command, "@OvrHours", OvrHours);
                            SqlHelper.AddWithValue(command, "@DoubHours", DoubHours);
                            SqlHelper.AddWithValue(command, "@MiscEarn", MiscEarn);
                            SqlHelper.AddWithValue(command, "@Pay_Cycle", SqlDbType.Char, 1, EvalSqlString(false, true, Pay_Cycle));
                            SqlHelper.AddWithValue(command, "@Rate", Rate);
                            SqlHelper.AddWithValue(command, "@Date_Paid", Date_Paid);
                            SqlHelper.AddWithValue(command, "@HR_PayDate", HR_PayDate);
                            SqlHelper.AddWithValue(command, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(command, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum));
                            SqlHelper.AddWithValue(command, "@Store_Loc", Store_Loc);
                            SqlHelper.AddWithValue(command, "@WorkerNumber", WorkerNumber);
                            SqlHelper.AddWithValue(command, "@SpecialPeriod", SpecialPeriod);
                            SqlHelper.AddWithValue(command, "@DoNotPay", DoNotPay);
                            SqlHelper.AddWithValue(command, "@Load", Load);
                            SqlHelper.AddWithValue(command, "@CertPayroll", CertPayroll);
                            SqlHelper.AddWithValue(command, "@CertRate", CertRate);
                            SqlHelper.AddWithValue(command, "@CertRegHours", CertRegHours);
                            SqlHelper.AddWithValue(command, "@CertOvrHours", CertOvrHours);
                            SqlHelper.AddWithValue(command, "@CertDoubHours", CertDoubHours);
                            SqlHelper.AddWithValue(command, "@CertTotal", CertTotal);
                            SqlHelper.AddWithValue(command, "@DoNotAccrue", DoNotAccrue);
                            SqlHelper.AddWithValue(command, "@IsReferral", IsReferral);
                            SqlHelper.AddWithValue(command, "@HR_ChkNum", SqlDbType.VarChar, HR_CHKNUM_SIZE, EvalSqlString(false, true, HR_ChkNum));
                            SqlHelper.AddWithValue(command, "@SkillSeqNum", SkillSeqNum);
                            SqlHelper.AddWithValue(command, "@ProvRateSeqNum", ProvRateSeqNum);
                            SqlHelper.AddWithValue(command, "@Base", Base);
                            SqlHelper.AddWithValue(command, "@Fringe", Fringe);
                            SqlHelper.AddWithValue(command, "@Misc", Misc);
                            SqlHelper.AddWithValue(command, "@Deduction", Deduction);
                            SqlHelper.AddWithValue(command, "@OTRate", OTRate);
                            SqlHelper.AddWithValue(command, "@DTRate", DTRate);
                            SqlHelper.AddWithValue(command, "@QtyInstalled", QtyInstalled);
                            SqlHelper.AddWithValue(command, "@CertProvRateSeqNum", CertProvRateSeqNum);
                            SqlHelper.AddWithValue(command, "@CertBase", CertBase);
                            SqlHelper.AddWithValue(command, "@CertFringe", CertFringe);
                            SqlHelper.AddWithValue(command, "@CertOTRate", CertOTRate);
                            SqlHelper.AddWithValue(command, "@CertDTRate", CertDTRate);
                            SqlHelper.AddWithValue(command, "@CalculateByPieceWork", CalculateByPieceWork);
                            SqlHelper.AddWithValue(command, "@ProviderInvNum", SqlDbType.VarChar, PROVIDERINVNUM_SIZE, EvalSqlString(false, true, ProviderInvNum));
                            SqlHelper.AddWithValue(command, "@ProviderInvDate", ProviderInvDate);
                            SqlResponse _result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            _response.AddResult("Save", _result);
                            // The helper returns the generated identity, which becomes SeqNum, so
                            // the object now counts as existing. Refresh then reloads the row, so
                            // the cache and the audit values match the database and a following
                            // Save becomes an update with no pending changes.
                            if (!_result.IsError) { SeqNum = _result.Identity; Refresh(); }
                            // Runs whether or not the insert succeeded; a failed insert is already
                            // recorded in the response.
                            PostSave(_response, skipValidation);
                        }
                        #endregion
                    }
                    else
                    {
                        #region update command text
                        _response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(_response, skipValidation);
                        if (!skipValidation)
                        {
                            _validator = GetDataValidator();
                            _response.Validation = _validator.Validate(ModelOperation.Update);
                        }
                        if (!_response.IsError)
                        {
                            // Only columns that differ from the cached values loaded from the
                            // database are written. first stays true until the first column, so
                            // no leading comma is added.
                            bool first = true, didWork = false;

                            // Each changed column appends "[Col]=@Col" and adds its parameter. For
                            // example, if only RegHours and Rate changed, the text becomes UPDATE
                            // [dbo].[Installer] SET [RegHours]=@RegHours,[Rate]=@Rate WHERE
                            // [SeqNum]=@SeqNum, followed by the timestamp condition.
                            command.CommandText = "UPDATE [dbo].[Installer] SET ";
                            // The == operator on C# strings compares content, so assigning the
                            // same text again does not put the column into the update. Changing a
                            // string from "" to null, or from null to "", does count as a change.
                            if (Inv_Num != _inv_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                didWork = true; first = false;
                            }
                            if (Del_Date != _del_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Del_Date]=@Del_Date";
                                SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
                                didWork = true; first = false;
                            }
                            if (FirstName != _firstName)
                            {
                                command.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
                                SqlHelper.AddWithValue(command, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                                didWork = true; first = false;
                            }
                            if (LastName != _lastName)
                            {
                                command.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
                                SqlHelper.AddWithValue(command, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                                didWork = true; first = false;
                            }
                            if (Pay_Type != _pay_Type)
                            {
                                command.CommandText += (first ? "" : ",") + "[Pay_Type]=@Pay_Type";
                                SqlHelper.AddWithValue(command, "@Pay_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Pay_Type));
                                didWork = true; first = false;
                            }
                            if (Inv_Date != _inv_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Date]=@Inv_Date";
                                SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
                                didWork = true; first = false;
                            }
                            if (Install_Date != _install_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Install_Date]=@Install_Date";
                                SqlHelper.AddWithValue(command, "@Install_Date", Install_Date);
                                didWork = true; first = false;
                            }
                            if (WorkOrderNum != _workOrderNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[WorkOrderNum]=@WorkOrderNum";
                                SqlHelper.AddWithValue(command, "@WorkOrderNum", SqlDbType.VarChar, WORKORDERNUM_SIZE, EvalSqlString(false, true, WorkOrderNum));
                                didWork = true; first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                command.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(command, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                                didWork = true; first = false;
                            }
                            // Doubles are compared exactly, so any difference, however small,
                            // sends the column. Assigning a value computed to the same number in a
                            // different way can still differ in the last bits.
                            if (RegHours != _regHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[RegHours]=@RegHours";
                                SqlHelper.AddWithValue(command, "@RegHours", RegHours);
                                didWork = true; first = false;
                            }
                            if (OvrHours != _ovrHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[OvrHours]=@OvrHours";
                                SqlHelper.AddWithValue(command, "@OvrHours", OvrHours);
                                didWork = true; first = false;
                            }
                            if (DoubHours != _doubHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[DoubHours]=@DoubHours";
                                SqlHelper.AddWithValue(command, "@DoubHours", DoubHours);
                                didWork = true; first = false;
                            }
                            if (MiscEarn != _miscEarn)
                            {
                                command.CommandText += (first ? "" : ",") + "[MiscEarn]=@MiscEarn";
                                SqlHelper.AddWithValue(command, "@MiscEarn", MiscEarn);
                                didWork = true; first = false;
                            }
                            if (Pay_Cycle != _pay_Cycle)
                            {
                                command.CommandText += (first ? "" : ",") + "[Pay_Cycle]=@Pay_Cycle";
                                SqlHelper.AddWithValue(command, "@Pay_Cycle", SqlDbType.Char, 1, EvalSqlString(false, true, Pay_Cycle));
                                didWork = true; first = false;
                            }
                            if (Rate != _rate)
                            {
                                command.CommandText += (first ? "" : ",") + "[Rate]=@Rate";
                                SqlHelper.AddWithValue(command, "@Rate", Rate);
                                didWork = true; first = false;
                            }
                            if (Date_Paid != _date_Paid)
                            {
                                command.CommandText += (first ? "" : ",") + "[Date_Paid]=@Date_Paid";
                                SqlHelper.AddWithValue(command, "@Date_Paid", Date_Paid);
                                didWork = true; first = false;
                            }
                            if (HR_PayDate != _hR_PayDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[HR_PayDate]=@HR_PayDate";
                                SqlHelper.AddWithValue(command, "@HR_PayDate", HR_PayDate);
                                didWork = true; first = false;
                            }
                            if (Style != _style)
                            {
                                command.CommandText += (first ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(command, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                                didWork = true; first = false;
                            }
                            if (StyleNum != _styleNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[StyleNum]=@StyleNum";
                                SqlHelper.AddWithValue(command, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum));
                                didWork = true; first = false;
                            }
                            if (Store_Loc != _store_Loc)
                            {
                                command.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                SqlHelper.AddWithValue(command, "@Store_Loc", Store_Loc);
                                didWork = true; first = false;
                            }
                            if (WorkerNumber != _workerNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[WorkerNumber]=@WorkerNumber";
                                SqlHelper.AddWithValue(command, "@WorkerNumber", WorkerNumber);
                                didWork = true; first = false;
                            }
                            if (SpecialPeriod != _specialPeriod)
                            {
                                command.CommandText += (first ? "" : ",") + "[SpecialPeriod]=@SpecialPeriod";
                                SqlHelper.AddWithValue(command, "@SpecialPeriod", SpecialPeriod);
                                didWork = true; first = false;
                            }
                            if (DoNotPay != _doNotPay)
                            {
                                command.CommandText += (first ? "" : ",") + "[DoNotPay]=@DoNotPay";
                                SqlHelper.AddWithValue(command, "@DoNotPay", DoNotPay);
                                didWork = true; first = false;
                            }
                            if (Load != _load)
                            {
                                command.CommandText += (first ? "" : ",") + "[Load]=@Load";
                                SqlHelper.AddWithValue(command, "@Load", Load);
                                didWork = true; first = false;
                            }
                            if (CertPayroll != _certPayroll)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertPayroll]=@CertPayroll";
                                SqlHelper.AddWithValue(command, "@CertPayroll", CertPayroll);
                                didWork = true; first = false;
                            }
                            if (CertRate != _certRate)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertRate]=@CertRate";
                                SqlHelper.AddWithValue(command, "@CertRate", CertRate);
                                didWork = true; first = false;
                            }
                            if (CertRegHours != _certRegHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertRegHours]=@CertRegHours";
                                SqlHelper.AddWithValue(command, "@CertRegHours", CertRegHours);
                                didWork = true; first = false;
                            }
                            if (CertOvrHours != _certOvrHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertOvrHours]=@CertOvrHours";
                                SqlHelper.AddWithValue(command, "@CertOvrHours", CertOvrHours);
                                didWork = true; first = false;
                            }
                            if (CertDoubHours != _certDoubHours)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertDoubHours]=@CertDoubHours";
                                SqlHelper.AddWithValue(command, "@CertDoubHours", CertDoubHours);
                                didWork = true; first = false;
                            }
                            if (CertTotal != _certTotal)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertTotal]=@CertTotal";
                                SqlHelper.AddWithValue(command, "@CertTotal", CertTotal);
                                didWork = true; first = false;
                            }
                            if (DoNotAccrue != _doNotAccrue)
                            {
                                command.CommandText += (first ? "" : ",") + "[DoNotAccrue]=@DoNotAccrue";
                                SqlHelper.AddWithValue(command, "@DoNotAccrue", DoNotAccrue);
                                didWork = true; first = false;
                            }
                            if (IsReferral != _isReferral)
                            {
                                command.CommandText += (first ? "" : ",") + "[IsReferral]=@IsReferral";
                                SqlHelper.AddWithValue(command, "@IsReferral", IsReferral);
                                didWork = true; first = false;
                            }
                            if (HR_ChkNum != _hR_ChkNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[HR_ChkNum]=@HR_ChkNum";
                                SqlHelper.AddWithValue(command, "@HR_ChkNum", SqlDbType.VarChar, HR_CHKNUM_SIZE, EvalSqlString(false, true, HR_ChkNum));
                                didWork = true; first = false;
                            }
                            if (SkillSeqNum != _skillSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[SkillSeqNum]=@SkillSeqNum";
                                SqlHelper.AddWithValue(command, "@SkillSeqNum", SkillSeqNum);
                                didWork = true; first = false;
                            }
                            if (ProvRateSeqNum != _provRateSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProvRateSeqNum]=@ProvRateSeqNum";
                                SqlHelper.AddWithValue(command, "@ProvRateSeqNum", ProvRateSeqNum);
                                didWork = true; first = false;
                            }
                            if (Base != _base)
                            {
                                command.CommandText += (first ? "" : ",") + "[Base]=@Base";
                                SqlHelper.AddWithValue(command, "@Base", Base);
                                didWork = true; first = false;
                            }
                            if (Fringe != _fringe)
                            {
                                command.CommandText += (first ? "" : ",") + "[Fringe]=@Fringe";
                                SqlHelper.AddWithValue(command, "@Fringe", Fringe);
                                didWork = true; first = false;
                            }
                            if (Misc != _misc)
                            {
                                command.CommandText += (first ? "" : ",") + "[Misc]=@Misc";
                                SqlHelper.AddWithValue(command, "@Misc", Misc);
                                didWork = true; first = false;
                            }
                            if (Deduction != _deduction)
                            {
                                command.CommandText += (first ? "" : ",") + "[Deduction]=@Deduction";
                                SqlHelper.AddWithValue(command, "@Deduction", Deduction);
                                didWork = true; first = false;
                            }
                            if (OTRate != _oTRate)
                            {
                                command.CommandText += (first ? "" : ",") + "[OTRate]=@OTRate";
                                SqlHelper.AddWithValue(command, "@OTRate", OTRate);
                                didWork = true; first = false;
                            }
                            if (DTRate != _dTRate)
                            {
                                command.CommandText += (first ? "" : ",") + "[DTRate]=@DTRate";
                                SqlHelper.AddWithValue(command, "@DTRate", DTRate);
                                didWork = true; first = false;
                            }
                            if (QtyInstalled != _qtyInstalled)
                            {
                                command.CommandText += (first ? "" : ",") + "[QtyInstalled]=@QtyInstalled";
                                SqlHelper.AddWithValue(command, "@QtyInstalled", QtyInstalled);
                                didWork = true; first = false;
                            }
                            if (CertProvRateSeqNum != _certProvRateSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertProvRateSeqNum]=@CertProvRateSeqNum";
                                SqlHelper.AddWithValue(command, "@CertProvRateSeqNum", CertProvRateSeqNum);
                                didWork = true; first = false;
                            }
                            if (CertBase != _certBase)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertBase]=@CertBase";
                                SqlHelper.AddWithValue(command, "@CertBase", CertBase);
                                didWork = true; first = false;
                            }
                            if (CertFringe != _certFringe)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertFringe]=@CertFringe";
                                SqlHelper.AddWithValue(command, "@CertFringe", CertFringe);
                                didWork = true; first = false;
                            }
                            if (CertOTRate != _certOTRate)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertOTRate]=@CertOTRate";
                                SqlHelper.AddWithValue(command, "@CertOTRate", CertOTRate);
                                didWork = true; first = false;
                            }
                            if (CertDTRate != _certDTRate)
                            {
                                command.CommandText += (first ? "" : ",") + "[CertDTRate]=@CertDTRate";
                                SqlHelper.AddWithValue(command, "@CertDTRate", CertDTRate);
                                didWork = true; first = false;
                            }
                            if (CalculateByPieceWork != _calculateByPieceWork)
                            {
                                command.CommandText += (first ? "" : ",") + "[CalculateByPieceWork]=@CalculateByPieceWork";
                                SqlHelper.AddWithValue(command, "@CalculateByPieceWork", CalculateByPieceWork);
                                didWork = true; first = false;
                            }
                            if (ProviderInvNum != _providerInvNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProviderInvNum]=@ProviderInvNum";
                                SqlHelper.AddWithValue(command, "@ProviderInvNum", SqlDbType.VarChar, PROVIDERINVNUM_SIZE, EvalSqlString(false, true, ProviderInvNum));
                                didWork = true; first = false;
                            }
                            if (ProviderInvDate != _providerInvDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProviderInvDate]=@ProviderInvDate";
                                SqlHelper.AddWithValue(command, "@ProviderInvDate", ProviderInvDate);
                                didWork = true; first = false;
                            }
                            // The WHERE text is appended even when no column changed. The
                            // statement is executed only when didWork is true.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // Concurrency guard: the row matches only while its
                            // LastChangedDateTime still equals the value this object holds. A null
                            // value is matched with IS NULL, because = NULL never matches in SQL.
                            // If the stored value has changed since this object was loaded, the
                            // WHERE clause selects no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no SQL runs and no "Save" result is added.
                            // PostSave below still runs, so callers get a response that has no
                            // error.
                            if (didWork)
                            {
                                SqlResponse _result = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                _response.AddResult("Save", _result);
                                // Refreshing after success reloads the row: it picks up the
                                // current audit values, including the new LastChangedDateTime that
                                // the next update must match, and it resets the cache so the next
                                // comparison starts from the saved state.
                                if (!_result.IsError) { Refresh(); }
                            }
                            PostSave(_response, skipValidation);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If an exception comes before _response is created, a list is created here to
                // carry it.
                if (_response == null) _response = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
                // The exception is recorded as a "Save" result, so the caller sees it through
                // IsError rather than as a thrown exception.
                _response.AddResult("Save", ex);
            }

            return _response;
        }

        /// <summary>
        /// Reloads by the current SeqNum and, when a row is found, overwrites both properties and
        /// cache through Init, which discards any unsaved edits. Returns false when no row has that
        /// key, or when the query throws; in the no-row case the object is left as it was.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            #region reset model from database
                            Init(reader);
                            result = true;
                            #endregion
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns null both when no row has the key and when the query fails. The failure is only
        /// logged, so callers cannot tell the two cases apart from the return value.
        /// </summary>
        public static Installer Get(int SeqNum)
        {
            Installer item = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            item = new Installer(reader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            return item;
        }

        public static List<Installer> Get(List<int> SeqNum)
        {
            List<Installer> list = new List<Installer>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new Installer(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                list = new List<Installer>();
            }
            return list;
        }

        /// <summary>
        /// Discards pending edits by copying every cached field back, including SeqNum and the
        /// audit values. The object returns to its last loaded or saved state, or to the
        /// constructor defaults if it was never read or saved. It does not touch the database.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Inv_Num = _inv_Num;
            Del_Date = _del_Date;
            FirstName = _firstName;
            LastName = _lastName;
            Pay_Type = _pay_Type;
            Inv_Date = _inv_Date;
            Install_Date = _install_Date;
            WorkOrderNum = _workOrderNum;
            Pr_Code = _pr_Code;
            RegHours = _regHours;
            OvrHours = _ovrHours;
            DoubHours = _doubHours;
            MiscEarn = _miscEarn;
            Pay_Cycle = _pay_Cycle;
            Rate = _rate;
            Date_Paid = _date_Paid;
            HR_PayDate = _hR_PayDate;
            Style = _style;
            StyleNum = _styleNum;
            Store_Loc = _store_Loc;
            WorkerNumber = _workerNumber;
            SpecialPeriod = _specialPeriod;
            DoNotPay = _doNotPay;
            Load = _load;
            CertPayroll = _certPayroll;
            CertRate = _certRate;
            CertRegHours = _certRegHours;
            CertOvrHours = _certOvrHours;
            CertDoubHours = _certDoubHours;
            CertTotal = _certTotal;
            DoNotAccrue = _doNotAccrue;
            IsReferral = _isReferral;
            HR_ChkNum = _hR_ChkNum;
            SkillSeqNum = _skillSeqNum;
            ProvRateSeqNum = _provRateSeqNum;
            Base = _base;
            Fringe = _fringe;
            Misc = _misc;
            Deduction = _deduction;
            OTRate = _oTRate;
            DTRate = _dTRate;
            QtyInstalled = _qtyInstalled;
            CertProvRateSeqNum = _certProvRateSeqNum;
            CertBase = _certBase;
            CertFringe = _certFringe;
            CertOTRate = _certOTRate;
            CertDTRate = _certDTRate;
            CalculateByPieceWork = _calculateByPieceWork;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            ProviderInvNum = _providerInvNum;
            ProviderInvDate = _providerInvDate;
        }

        /// <summary>
        /// Validation, unless skipped, runs before any SQL; if it reports an error, nothing is
        /// deleted. Unlike Save, Delete has no pre-hook, and PostDelete runs after the DELETE
        /// whether or not the DELETE succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList _response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator _validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        _validator = GetDataValidator();
                        _response.Validation = _validator.Validate(ModelOperation.Delete);
                    }
                    if (!_response.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[Installer] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        SqlResponse _result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        _response.AddResult("Delete", _result);
                        PostDelete(_response);
                        // On success only the key and the audit values are cleared, in both the
                        // properties and the cache. Every other value stays, so saving the same
                        // object afterwards inserts the data again as a new row with a new SeqNum.
                        if (!_result.IsError) { SeqNum = _seqNum = 0; InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null; LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null; }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                _response.AddResult("Delete", ex);
            }
            return _response;
        }

        /// <summary>
        /// Returns only the fixed type name, without the key. DefaultFriendlyIdentity gives the key
        /// as text.
        /// </summary>
        public override string ToString()
        {
            return "Installer";
        }

        public override bool Equals(object obj)
        {
            // Equality depends on the key alone. Two objects for the same row are equal whatever
            // their other values, and any two unsaved objects, both with SeqNum 0, are equal to
            // each other.
            return obj == null ? false : obj is Installer ? ((Installer)obj).SeqNum == SeqNum : false;
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so equal objects hash alike. SeqNum
            // changes on insert and on delete, so an object's hash changes at those points; this
            // matters if the object is held in a hash set or used as a dictionary key while it is
            // saved or deleted.
            return SeqNum.GetHashCode();
        }

        #endregion

        #region derived properties

        /// <summary>
        /// 'Pay_Type' flag wrapper
        /// </summary>
        [JsonProperty()]
        public EmployeePayType Pay_TypeFlag
        {
            // Reading and writing both go through the Pay_Type string, so setting the flag counts
            // as a change to Pay_Type when Save builds its update.
            set { Pay_Type = value.EmployeePayTypeToString(); }
            get { return Pay_Type.StringToEmployeePayType(); }
        }

        /// <summary>
        /// 'Pay_Type' flag wrapped display value
        /// </summary>
        [JsonProperty()]
        public string Pay_TypeString { get { return Pay_TypeFlag.EmployeePayTypeDisplayString(); } }

        /// <summary>
        /// 'Pay_Cycle' flag wrapper
        /// </summary>
        [JsonProperty()]
        public PayCycle Pay_CycleFlag
        {
            // Like Pay_TypeFlag, this stores into the underlying string, so the single-character
            // Pay_Cycle column is what Save compares and writes.
            set { Pay_Cycle = value.PayCycleToString(); }
            get { return Pay_Cycle.StringToPayCycle(); }
        }

        #endregion

        #region GetInstallersForOrder

        /// <summary>
        /// Rows come back in SeqNum order. The list is not cleared on failure: an exception partway
        /// through reading returns the rows read so far, and an exception before any read returns
        /// an empty list. An order with no records also returns an empty list.
        /// </summary>
        public static List<Installer> GetInstallersForOrder(string inInv_Num)
        {
            List<Installer> list = new List<Installer>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " Where Inv_Num = @P1 Order By SeqNum";
                    SqlHelper.AddWithValue(command, "@P1", inInv_Num);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new Installer(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return list;
        }

        /// <summary>
        /// Compares the argument with the [Rate] column. When several rows match, each new object
        /// replaces the previous one, so the last row read is returned. No match returns null,
        /// while a failed query returns a new default Installer, so callers must handle both null
        /// and an unsaved object.
        /// </summary>
        public static Installer GetForPayable(int inRateSeqNum)
        {
            Installer item = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [Rate] = @Rate";
                    SqlHelper.AddWithValue(command, "@Rate", inRateSeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            item = new Installer(reader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = new Installer();
            }
            return item;
        }

        /// <summary>
        /// Matches rows where both the pay date and the check number match. The same rules as
        /// GetForPayable apply: the last row read wins, no match gives null, and a failure gives a
        /// new default Installer.
        /// </summary>
        public static Installer GetForCheck(string checkNumber, Date checkDate)
        {
            Installer item = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " WHERE [HR_PayDate]=@PayDate AND [HR_ChkNum]=@ChkNum";
                    SqlHelper.AddWithValue(command, "@PayDate", checkDate);
                    SqlHelper.AddWithValue(command, "@ChkNum", checkNumber);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            item = new Installer(reader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = new Installer();
            }

            return item;
        }

        #endregion

        #region GetCount

        /// <summary>
        /// Wraps the command overload with a new command. Any exception, including a connection
        /// failure, is swallowed without logging and returns false, which callers cannot tell apart
        /// from "no reference found".
        /// </summary>
        public static bool GetCount(int seqnum)
        {
            bool found = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    found = Installer.GetCount(command, seqnum);
                }
            }
            catch (Exception) { }
            return found;
        }

        /// <summary>
        /// Clears the parameters of the command passed in and replaces its text, so any earlier
        /// query on that command is lost. Returns true when at least one Installer row refers to
        /// seqnum through either ProvRateSeqNum or CertProvRateSeqNum. Unlike the wrapper, this
        /// overload lets exceptions propagate to the caller.
        /// </summary>
        public static bool GetCount(SqlCommand command, int seqnum)
        {
            bool result = false;
            command.Parameters.Clear();
            command.CommandText = " SELECT COUNT(*) FROM Installer WHERE [ProvRateSeqNum] = @P1 OR [CertProvRateSeqNum] = @P2 ";
            SqlHelper.AddWithValue(command, "@P1", seqnum);
            SqlHelper.AddWithValue(command, "@P2", seqnum);
            using (SqlDataReader reader = SqlHelper.ExecuteReader(command))
            {
                if (reader.Read() && reader.GetInt32(0) > 0)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Counts Personnel rows with the given pay date that are linked through PersonnelMulti and
        /// PersonnelDept to the given user name, and where at least one of the ten earnings
        /// descriptions contains "-PROV". Because of the joins, one person can be counted once for
        /// each matching department link. Returns 0 on error as well as when nothing matches.
        /// </summary>
        public static int GetCount(Date paydate, string username)
        {
            int result = 0;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = " SELECT COUNT(*)  FROM  dbo.Personnel A  JOIN  PersonnelMulti B ON (A.SeqNum = B.PerSeqNum)  JOIN  PersonnelDept C ON (B.DeptSeqNum = C.SeqNum)  where  (C.username = @termname  AND A.PayDate = @paydate) AND ( A.EarningsDesc1 like '%-PROV%' OR  A.EarningsDesc2 like '%-PROV%' OR  A.EarningsDesc3 like '%-PROV%' OR  A.EarningsDesc4 like '%-PROV%' OR  A.EarningsDesc5 like '%-PROV%' OR  A.EarningsDesc6 like '%-PROV%' OR  A.EarningsDesc7 like '%-PROV%' OR  A.EarningsDesc8 like '%-PROV%' OR  A.EarningsDesc9 like '%-PROV%' OR  A.EarningsDesc10 like '%-PROV%')";
                    SqlHelper.AddWithValue(command, "@paydate", paydate);
                    SqlHelper.AddWithValue(command, "@termname", username);
                    result = SqlHelper.ExecuteScalar<int>(command, 0);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = 0;
            }
            return result;
        }

        #endregion

        #region ICommentSource implementation
        /// <summary>
        /// Exposes the key under the name the comment-source interface uses; it is 0 for an unsaved
        /// record.
        /// </summary>
        public int CommentRecordSeqNum { get { return SeqNum; } }
        #endregion

        #region create Provider records

        /// <summary>
        /// Builds from an order line alone. The shared private builder then looks up the single
        /// scheduled line for that order and line number, and fails if there is not exactly one.
        /// </summary>
        public static Tuple<OperationResponseList, Installer> CreateProviderRecord(CustLine inOrderLine)
        {
            return CreateProviderRecord(new Tuple<CustLine, ScheduleProLine>(inOrderLine, null));
        }

        /// <summary>
        /// Builds from a scheduled line. The shared private builder then loads the order header and
        /// order line that the scheduled line names.
        /// </summary>
        public static Tuple<OperationResponseList, Installer> CreateProviderRecord(ScheduleProLine inSPLine)
        {
            return CreateProviderRecord(new Tuple<CustLine, ScheduleProLine>(null, inSPLine));
        }

        /// <summary>
        /// Builds each line separately, and each call opens its own transaction, so a failure on
        /// one line does not roll back the others. Results come back in input order, one tuple per
        /// line, each holding that line's response and its record or null.
        /// </summary>
        public static List<Tuple<OperationResponseList, Installer>> CreateProviderRecord(List<CustLine> inOrderLines)
        {
            List<Tuple<OperationResponseList, Installer>> _lstReturn = new List<Tuple<OperationResponseList, Installer>>();

            foreach (CustLine _line in inOrderLines)
            {
                var _record = new Tuple<CustLine, ScheduleProLine>(_line, null);
                _lstReturn.Add(CreateProviderRecord(_record));
            }

            return _lstReturn;
        }

        public static List<Tuple<OperationResponseList, Installer>> CreateProviderRecord(List<ScheduleProLine> inSPLines)
        {
            List<Tuple<OperationResponseList, Installer>> _lstReturn = new List<Tuple<OperationResponseList, Installer>>();

            foreach (ScheduleProLine _line in inSPLines)
            {
                var _record = new Tuple<CustLine, ScheduleProLine>(null, _line);
                _lstReturn.Add(CreateProviderRecord(_record));
            }

            return _lstReturn;
        }

        /// <summary>
        /// Builds a provider record directly from an order line plus a caller-supplied rate and
        /// hours, without a scheduled line or crew. The provider is a Personnel record, or a
        /// Supplier record when inProviderIsSupplier is true, looked up by inProviderSeqNum. Lookup
        /// problems are collected instead of stopping at the first, so the response can list
        /// several. While any problem is present nothing is saved and the returned Installer is
        /// null.
        /// </summary>
        public static Tuple<OperationResponseList, Installer> CreateProviderRecord(string inOrderNumber, int inLineNumber, Date inInstallDate,
                                                                                   double inRate, int inProviderSeqNum, bool inProviderIsSupplier,
                                                                                   double inRegularHours, double inOvertimeHours, double inDoubleTimeHours)
        {
            // Created for an insert with validation on. Each problem found below is added here,
            // and IsError on this list decides whether the record is built and whether the
            // transaction commits.
            OperationResponseList _objResponse = new OperationResponseList(ModelOperation.Insert, false, "Installer");
            Installer _objReturnProvRec = null;
            Personnel _objEmployee = null;
            Supplier _objSupplier = null;
            CustLine _objCustLine = null;
            Header _objOrderHeader = null;

            _objCustLine = CustLine.Get(inOrderNumber, inLineNumber);
            if (_objCustLine != null)
            { _objOrderHeader = Header.Get(inOrderNumber, _objCustLine.InvoiceType); }

            // If the order line is missing, the header is never looked up, so either failure
            // produces this same message.
            if (_objOrderHeader == null || _objCustLine == null)
            { _objResponse.AddResult("CreateProviderRecord", "Error finding Order"); }

            if (!_objResponse.IsError)
            {
                // An order whose header already has a delivered date is refused.
                if (_objOrderHeader.Del_Date != null)
                { _objResponse.AddResult("CreateProviderRecord", "Order Delivered Date is not null"); }
            }

            // The provider lookup runs even when the order lookup failed, so both errors can
            // appear together.
            if (!inProviderIsSupplier)
            {
                _objEmployee = Personnel.Get(inProviderSeqNum);
                if (_objEmployee == null)
                {
                    _objResponse.AddResult("CreateProviderRecord", "Error finding Personnel record");
                }
            }
            else
            {
                _objSupplier = Supplier.Get(inProviderSeqNum);
                if (_objSupplier == null)
                {
                    _objResponse.AddResult("CreateProviderRecord", "Error finding Supplier record");
                }
            }

            if (!_objResponse.IsError)
            {
                // From here on, the record is filled in memory only; nothing is written until the
                // transaction block below.
                _objReturnProvRec = new Installer();
                _objReturnProvRec.Store_Loc = _objOrderHeader.Store;
                _objReturnProvRec.Inv_Num = _objOrderHeader.Inv_Num;
                _objReturnProvRec.Inv_Date = _objOrderHeader.Inv_Date;
                // When Switch1 is on, every record gets "00". Otherwise the order line's code is
                // used, and a blank or whitespace code also becomes "00". The code later becomes
                // the journal sub-account.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.Switch1 == true)
                { _objReturnProvRec.Pr_Code = "00"; }
                else
                {
                    if (string.IsNullOrWhiteSpace(_objCustLine.Pr_Code) || _objCustLine.Pr_Code == "00")
                    { _objReturnProvRec.Pr_Code = "00"; }
                    else
                    { _objReturnProvRec.Pr_Code = _objCustLine.Pr_Code; }
                }

                // The configured setting chooses what goes into WorkOrderNum. Any other value
                // leaves it empty, including ReferenceNumber, which only the scheduled-line
                // builder handles.
                switch (DbLogon.SystemConfiguration.ScheduleProSettings.InsWOField)
                {
                    case InsWOFieldValue.ServiceDescription:
                        _objReturnProvRec.WorkOrderNum = _objCustLine.Style;
                        break;
                    case InsWOFieldValue.OrderNumber:
                        _objReturnProvRec.WorkOrderNum = _objOrderHeader.Inv_Num;
                        break;
                    case InsWOFieldValue.JobNumber:
                        _objReturnProvRec.WorkOrderNum = _objOrderHeader.JobNumber;
                        break;
                    default:
                        _objReturnProvRec.WorkOrderNum = "";
                        break;
                }

                _objReturnProvRec.Install_Date = inInstallDate;
                // The quantity comes from the order line and is the multiplier for the non-hourly
                // cost below.
                _objReturnProvRec.QtyInstalled = _objCustLine.Qty;

                // A zero argument leaves that hour count at its default of 0. Hours matter for
                // cost only when the provider is paid hourly.
                if (inRegularHours != 0)
                { _objReturnProvRec.RegHours = inRegularHours; }

                if (inOvertimeHours != 0)
                { _objReturnProvRec.OvrHours = inOvertimeHours; }

                if (inDoubleTimeHours != 0)
                { _objReturnProvRec.DoubHours = inDoubleTimeHours; }

                // Load is copied only when LoadProvRecs is on; otherwise it stays 0, which also
                // keeps it out of the subcontractor rate below.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.LoadProvRecs == true)
                {
                    _objReturnProvRec.Load = _objCustLine.Load;
                }

                // These status changes are made on the order line in memory and saved with it
                // later. Cut always stamps today as CutDate, while Delivered sets CutDate only
                // when it is null.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs == CutProvRecsValue.Cut)
                {
                    _objCustLine.StatusFlag = OrderLineStatus.Cut;
                    _objCustLine.CutDate = Date.Now;
                }
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs == CutProvRecsValue.Delivered)
                {
                    _objCustLine.StatusFlag = OrderLineStatus.Delivered;
                    if (_objCustLine.CutDate == null)
                    {
                        _objCustLine.CutDate = Date.Now;
                    }
                }

                // The rate starts as the order line's Grs_Cost. The steps below may replace it in
                // this order: the subcontractor adjustment, the employee hourly rate, the Always
                // setting, and finally inRate. Example: Grs_Cost 12.50 and Load 2.00 for a
                // subcontractor, with RateProvRecs set to neither option, give Rate 14.50 and Load
                // 0. Always would then set it to 0, and a nonzero inRate of 15 would still win.
                _objReturnProvRec.Rate = _objCustLine.Grs_Cost;
                _objReturnProvRec.Style = _objCustLine.Style;
                _objReturnProvRec.StyleNum = _objCustLine.Roll_Item_Num;

                // Employee branch: worker ID, names, pay type, pay cycle and the pay and accrual
                // flags all come from Personnel.
                if (_objEmployee != null)
                {
                    _objReturnProvRec.WorkerNumber = _objEmployee.WorkerID;
                    _objReturnProvRec.FirstName = _objEmployee.FirstName;
                    _objReturnProvRec.LastName = _objEmployee.LastName;
                    _objReturnProvRec.Pay_TypeFlag = _objEmployee.PayTypeEnum;
                    _objReturnProvRec.Pay_CycleFlag = _objEmployee.PayCycleEnum;
                    _objReturnProvRec.DoNotPay = _objEmployee.DoNotPay;
                    _objReturnProvRec.DoNotAccrue = _objEmployee.DoNotAccrue;

                    // For subcontractor employees, SubcontractorsOnly drops both rate and load.
                    // Any other setting folds the load into the rate. In both cases Load ends at
                    // 0.
                    if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Subcontractor)
                    {
                        if (DbLogon.SystemConfiguration.ScheduleProSettings.RateProvRecs == RateProvRecsValue.SubcontractorsOnly)
                        {
                            _objReturnProvRec.Rate = 0;
                            _objReturnProvRec.Load = 0;
                        }
                        else
                        {
                            _objReturnProvRec.Rate = _objReturnProvRec.Rate + _objReturnProvRec.Load;
                            _objReturnProvRec.Load = 0;
                        }
                    }

                    // Hourly employees are paid their own hourly rate from Personnel, which
                    // replaces Grs_Cost.
                    if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Hourly)
                    {
                        _objReturnProvRec.Rate = _objEmployee.Hour_Rate;
                    }
                }
                else if (_objSupplier != null)
                {
                    _objReturnProvRec.FirstName = "";
                    _objReturnProvRec.LastName = _objSupplier.Description;
                    _objReturnProvRec.Pay_TypeFlag = EmployeePayType.Subcontractor;
                    _objReturnProvRec.Pay_CycleFlag = PayCycle.Weekly;
                    _objReturnProvRec.DoNotPay = _objSupplier.DoNotPay;
                    _objReturnProvRec.DoNotAccrue = _objSupplier.DoNotAccrue;
                }
                else
                {
                    _objReturnProvRec.FirstName = "";
                    _objReturnProvRec.LastName = "";
                    _objReturnProvRec.Pay_TypeFlag = EmployeePayType.Subcontractor;
                    _objReturnProvRec.Pay_CycleFlag = PayCycle.Weekly;
                }

                // Always clears the rate after all earlier choices, so under this setting only a
                // nonzero inRate can give the record a rate.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.RateProvRecs == RateProvRecsValue.Always)
                {
                    _objReturnProvRec.Rate = 0;
                }

                if (inRate != 0)
                {
                    _objReturnProvRec.Rate = inRate;
                }

                // The cost is computed only as the journal amount; it is not stored on the record.
                double _dblCost = 0.0;

                if (_objReturnProvRec.Rate != 0.0)
                {
                    // Hourly pay: overtime is 1.5 times and double time 2 times the rate, and each
                    // part is rounded to cents before adding. Example: rate 20 with 8 regular, 2
                    // overtime and 1 double-time hours gives 160.00 + 60.00 + 40.00 = 260.00.
                    // Other pay types use rate times QtyInstalled, for example 14.50 × 10 =
                    // 145.00. A zero rate gives a zero cost.
                    if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Hourly)
                    {
                        _objReturnProvRec.OTRate = _objReturnProvRec.Rate * 1.5;
                        _objReturnProvRec.DTRate = _objReturnProvRec.Rate * 2;
                        _dblCost = MathHelper.Round(_objReturnProvRec.Rate * _objReturnProvRec.RegHours, 2);
                        if (_objReturnProvRec.OvrHours != 0.0)
                        {
                            _dblCost = _dblCost + MathHelper.Round(_objReturnProvRec.OTRate * _objReturnProvRec.OvrHours, 2);
                        }
                        if (_objReturnProvRec.DoubHours != 0.0)
                        {
                            _dblCost = _dblCost + MathHelper.Round(_objReturnProvRec.DTRate * _objReturnProvRec.DoubHours, 2);
                        }
                    }
                    else
                    {
                        _dblCost = MathHelper.Round(_objReturnProvRec.Rate * _objReturnProvRec.QtyInstalled, 2);
                    }
                }
                else
                {
                    _dblCost = 0.0;
                }

                // A null install date becomes today. So does any date on or before the accounting
                // JournalDate, so the record and its journal entries, which take this date, are
                // always dated after JournalDate.
                if (_objReturnProvRec.Install_Date == null)
                {
                    _objReturnProvRec.Install_Date = Date.Now;
                }

                if (_objReturnProvRec.Install_Date <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                {
                    _objReturnProvRec.Install_Date = Date.Now;
                }

                // A transaction is begun on this command before the saves. It is committed only
                // when the collected response holds no error; otherwise it is rolled back.
                using (SqlCommand _objSQLCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(_objSQLCommand);
                    // Saved with validation on. Its results, including any validation failure,
                    // join the response, and on success the object now carries its new SeqNum.
                    _objResponse.AddResults(_objReturnProvRec.Save());

                    // The order line is saved only when CutProvRecs is not No, which covers the
                    // cases in which its status may have been changed above.
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs != CutProvRecsValue.No)
                    {
                        _objResponse.AddResults(_objCustLine.Save());
                    }

                    // Journal entries are posted only for records that accrue, and only when the
                    // order header's ERRM flag is set. The amount is the cost computed above.
                    if (_objReturnProvRec.DoNotAccrue == false)
                    {
                        if (_objOrderHeader.ERRM == true)
                        {
                            _objResponse.AddResults(Installer.PostJournal(_objReturnProvRec, _objOrderHeader.Inv_Num, _objOrderHeader.Store, _objOrderHeader.JobNumber, _dblCost));
                        }
                    }

                    // If the commit itself throws, the error is logged, added to the response and
                    // followed by a rollback, so the caller sees the failure in the returned
                    // tuple.
                    try
                    {
                        if (!_objResponse.IsError)
                        {
                            DbLogon.Commit(_objSQLCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(_objSQLCommand);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        _objResponse.AddResult("CreateProviderRecord", ex);
                        DbLogon.RollBack(_objSQLCommand);
                    }
                }

            }

            // The record is returned even when the transaction was rolled back, so the response,
            // not the object, shows whether the record was stored.
            return new Tuple<OperationResponseList, Installer>(_objResponse, _objReturnProvRec);
        }

        /// <summary>
        /// Shared builder for order-line and scheduled-line input. Exactly one tuple item is
        /// expected. Given an order line, the scheduled line is found by order and line number;
        /// given a scheduled line, the order header and line are loaded. The crew on the scheduled
        /// line then decides the provider, and configuration decides the date, quantity, hours and
        /// rate. As in the nine-argument overload, problems are collected, and nothing is saved
        /// while any is present.
        /// </summary>
        private static Tuple<OperationResponseList, Installer> CreateProviderRecord(Tuple<CustLine, ScheduleProLine> inLines)
        {
            OperationResponseList _objResult = new OperationResponseList(ModelOperation.Insert, false, "Installer");
            Installer _objReturnProvRec = null;
            Header _objOrderHeader = null;
            CustLine _objOrderCustLine = null;
            ScheduleProJob _objScheduleJobHeader = null;
            ScheduleProLine _objScheduleLine = null;
            ScheduleProCrew _objScheduleCrew = null;
            Personnel _objEmployee = null;
            Supplier _objSupplier = null;
            ProvRates _objRate = null;
            bool _blnPostingProviderHours = false;
            bool _blnMergeHours = false;
            bool _blnPostActualFields = false;
            bool _blnCombineProvRecs = false;
            double _dblCost = 0.0;

            if (inLines.Item1 != null && inLines.Item2 == null)
            {
                _objOrderCustLine = inLines.Item1;
                _objOrderHeader = Header.Get(_objOrderCustLine.Inv_Num, Flags.InvoiceTypeMethods.GetInvoiceType(_objOrderCustLine.Inv_Type));

                List<ScheduleProLine> _lstLines = ScheduleProLine.Get(_objOrderCustLine.Inv_Num, _objOrderCustLine.Line_Num);
                // Order-line input needs exactly one scheduled line for that order and line
                // number. Zero lines and several lines both give the same error.
                if (_lstLines.Count == 1)
                {
                    _objScheduleLine = _lstLines[0];
                    // The job header is loaded by the scheduled line's job ID. Its Store becomes
                    // Store_Loc, and it supplies the reference and job numbers used for
                    // WorkOrderNum.
                    _objScheduleJobHeader = new ScheduleProJob(_objScheduleLine.JobID);
                }
                else
                {
                    _objResult.AddResult("CreateProviderRecord", "Could not find Scheduled line");
                }
            }

            if (inLines.Item1 == null && inLines.Item2 != null)
            {
                _objScheduleLine = inLines.Item2;
                _objScheduleJobHeader = new ScheduleProJob(_objScheduleLine.JobID);
                _objOrderHeader = Zenlavo.Model.Common.Header.Get(_objScheduleLine.OrderNumber, Flags.InvoiceTypeMethods.GetInvoiceType(_objScheduleLine.OrderType));
                _objOrderCustLine = Zenlavo.Model.Common.CustLine.Get(_objScheduleLine.OrderNumber, _objScheduleLine.LineNumber);
                // For scheduled-line input, the header and order-line lookups are reported
                // separately, so both messages can appear together.
                if (_objOrderHeader == null)
                { _objResult.AddResult("CreateProviderRecord", "Could not find Order"); }
                if (_objOrderCustLine == null)
                { _objResult.AddResult("CreateProviderRecord", "Could not find Order line"); }
            }

            // If both tuple items or neither were set, no scheduled line exists. The message is
            // added only when nothing has failed yet, so a failed order-line search is not
            // reported twice.
            if (_objScheduleLine == null)
            {
                if (!_objResult.IsError)
                { _objResult.AddResult("CreateProviderRecord", "Could not find Scheduled line"); }
            }
            else if (string.IsNullOrWhiteSpace(_objScheduleLine.CrewName))
            {
                // A blank or whitespace CrewName leaves no way to choose a provider, so the record
                // cannot be built.
                _objResult.AddResult("CreateProviderRecord", "Scheduled line does not have a Crew assigned");
            }
            else
            {
                _objScheduleCrew = ScheduleProCrew.Get(_objScheduleLine.CrewName);
                if (_objScheduleCrew != null)
                {
                    // A Supplier value of 0 selects a Personnel record through PerSeqNum. Any
                    // other value selects a Supplier record through SupSeqNum, although the branch
                    // that fills the record treats only 1 as a supplier.
                    if (_objScheduleCrew.Supplier == 0) //0=Employee, 1=Supplier
                    {
                        _objEmployee = Personnel.Get(_objScheduleCrew.PerSeqNum);
                        if (_objEmployee == null)
                        {
                            _objResult.AddResult("CreateProviderRecord", "Error finding Personnel record for Crew assigned to Scheduled line");
                        }
                    }
                    else
                    {
                        _objSupplier = Supplier.Get(_objScheduleCrew.SupSeqNum);
                        if (_objSupplier == null)
                        {
                            _objResult.AddResult("CreateProviderRecord", "Error finding Supplier record for Crew assigned to Scheduled line");
                        }
                    }
                }
                else
                {
                    _objResult.AddResult("CreateProviderRecord", "Error finding Crew assigned to Scheduled line");
                }
            }

            if (!_objResult.IsError)
            {
                // Checked last, so a delivered order is reported only when everything else was
                // found.
                if (_objOrderHeader.Del_Date != null)
                { _objResult.AddResult("CreateProviderRecord", "Order Delivered Date is not null"); }
            }

            if (!_objResult.IsError)
            {
                _objReturnProvRec = new Installer();
                // Here the store comes from the job header, whereas the nine-argument overload
                // takes it from the order header.
                _objReturnProvRec.Store_Loc = _objScheduleJobHeader.Store;
                _objReturnProvRec.Inv_Num = _objOrderHeader.Inv_Num;
                _objReturnProvRec.Inv_Date = _objOrderHeader.Inv_Date;
                if (DbLogon.SystemConfiguration.ScheduleProSettings.Switch1 == true)
                { _objReturnProvRec.Pr_Code = "00"; }
                else
                {
                    // Applies the same "00" rule as the nine-argument overload, but takes the code
                    // from the scheduled line's ProductCode.
                    if (string.IsNullOrWhiteSpace(_objScheduleLine.ProductCode) || _objScheduleLine.ProductCode == "00")
                    { _objReturnProvRec.Pr_Code = "00"; }
                    else
                    { _objReturnProvRec.Pr_Code = _objScheduleLine.ProductCode; }
                }

                // Unlike the nine-argument overload, this switch handles ReferenceNumber, and it
                // takes both the reference and the job number from the job header.
                switch (DbLogon.SystemConfiguration.ScheduleProSettings.InsWOField)
                {
                    case InsWOFieldValue.ServiceDescription:
                        _objReturnProvRec.WorkOrderNum = _objScheduleLine.Style;
                        break;
                    case InsWOFieldValue.OrderNumber:
                        _objReturnProvRec.WorkOrderNum = _objOrderHeader.Inv_Num;
                        break;
                    case InsWOFieldValue.ReferenceNumber:
                        _objReturnProvRec.WorkOrderNum = _objScheduleJobHeader.Reference;
                        break;
                    case InsWOFieldValue.JobNumber:
                        _objReturnProvRec.WorkOrderNum = _objScheduleJobHeader.JobNumber;
                        break;
                    default:
                        _objReturnProvRec.WorkOrderNum = "";
                        break;
                }

                // At most one of the two hour flags ends up set. FromMobile copies the line's own
                // Hours. Always computes hours from start and end times. HourlyOnly computes them
                // only for hourly employees, never for suppliers. Any other setting posts no
                // hours, so RegHours stays 0.
                switch (DbLogon.SystemConfiguration.ScheduleProSettings.PostProviderHours)
                {
                    case PostProviderHoursValue.FromMobile:
                        _blnMergeHours = true;
                        _blnPostingProviderHours = false;
                        break;
                    case PostProviderHoursValue.Always:
                        _blnMergeHours = false;
                        _blnPostingProviderHours = true;
                        break;
                    case PostProviderHoursValue.HourlyOnly:
                        _blnMergeHours = false;
                        if (_objEmployee != null && _objEmployee.PayTypeEnum == EmployeePayType.Hourly)
                        {
                            _blnPostingProviderHours = true;
                        }
                        else
                        {
                            _blnPostingProviderHours = false;
                        }
                        break;
                    default:
                        _blnMergeHours = false;
                        _blnPostingProviderHours = false;
                        break;
                }

                // ActualFields switches the date, quantity and computed hours to the actual
                // values; otherwise the scheduled values are used.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.InsDate == InsDateValue.ActualFields) { _blnPostActualFields = true; }
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CombineProvRecs == true) { _blnCombineProvRecs = true; }

                _objReturnProvRec.Install_Date = _blnPostActualFields ? _objScheduleLine.ActualInstallDate : _objScheduleLine.ScheduledInstallDate;
                // With CombineProvRecs on, quantity and computed hours are summed over all job
                // detail rows that share this line's job, line number, material type, crew and
                // style, instead of being taken from this line alone.
                _objReturnProvRec.QtyInstalled = CalcQtyInstalled(_objScheduleLine, _blnPostActualFields, _blnCombineProvRecs);
                if (_blnPostingProviderHours)
                {
                    _objReturnProvRec.RegHours = CalcHours(_objScheduleLine, _blnPostActualFields, _blnCombineProvRecs);
                }
                if (_blnMergeHours)
                {
                    _objReturnProvRec.RegHours = _objScheduleLine.Hours;
                }

                // As in the nine-argument overload, Load is copied only when LoadProvRecs is on,
                // and it feeds the subcontractor rate adjustment below.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.LoadProvRecs == true)
                {
                    _objReturnProvRec.Load = _objOrderCustLine.Load;
                }

                // Same order-line status rules as the nine-argument overload: Cut always sets
                // CutDate to today, and Delivered only fills a missing CutDate.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs == CutProvRecsValue.Cut)
                {
                    _objOrderCustLine.StatusFlag = OrderLineStatus.Cut;
                    _objOrderCustLine.CutDate = Date.Now;
                }
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs == CutProvRecsValue.Delivered)
                {
                    _objOrderCustLine.StatusFlag = OrderLineStatus.Delivered;
                    if (_objOrderCustLine.CutDate == null)
                    {
                        _objOrderCustLine.CutDate = Date.Now;
                    }
                }

                // The rate passes through the same order of overrides as in the nine-argument
                // overload, except that there is no caller rate to apply last.
                _objReturnProvRec.Rate = _objOrderCustLine.Grs_Cost;
                _objReturnProvRec.Style = _objOrderCustLine.Style;
                _objReturnProvRec.StyleNum = _objOrderCustLine.Roll_Item_Num;

                // A branch needs both the crew's Supplier value and the matching lookup result.
                // Any other combination falls through to the blank subcontractor default below.
                if (_objScheduleCrew.Supplier == 0 && _objEmployee != null) //0=Employee, 1=Supplier
                {
                    _objReturnProvRec.WorkerNumber = _objEmployee.WorkerID;
                    _objReturnProvRec.FirstName = _objEmployee.FirstName;
                    _objReturnProvRec.LastName = _objEmployee.LastName;
                    _objReturnProvRec.Pay_TypeFlag = _objEmployee.PayTypeEnum;
                    _objReturnProvRec.Pay_CycleFlag = _objEmployee.PayCycleEnum;
                    _objReturnProvRec.DoNotPay = _objEmployee.DoNotPay;
                    _objReturnProvRec.DoNotAccrue = _objEmployee.DoNotAccrue;

                    if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Subcontractor)
                    {
                        if (DbLogon.SystemConfiguration.ScheduleProSettings.RateProvRecs == RateProvRecsValue.SubcontractorsOnly)
                        {
                            _objReturnProvRec.Rate = 0;
                            _objReturnProvRec.Load = 0;
                        }
                        else
                        {
                            // Example: Grs_Cost 12.50 plus Load 2.00 gives Rate 14.50, with Load
                            // then set to 0.
                            _objReturnProvRec.Rate += _objReturnProvRec.Load;
                            _objReturnProvRec.Load = 0;
                        }
                    }

                    if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Hourly)
                    {
                        _objReturnProvRec.Rate = _objEmployee.Hour_Rate;
                    }
                }
                else if (_objScheduleCrew.Supplier == 1 && _objSupplier != null) //0=Employee, 1=Supplier
                {
                    _objReturnProvRec.FirstName = "";
                    _objReturnProvRec.LastName = _objSupplier.Description;
                    _objReturnProvRec.Pay_TypeFlag = EmployeePayType.Subcontractor;
                    _objReturnProvRec.Pay_CycleFlag = PayCycle.Weekly;
                    _objReturnProvRec.DoNotPay = _objSupplier.DoNotPay;
                    _objReturnProvRec.DoNotAccrue = _objSupplier.DoNotAccrue;
                }
                else
                {
                    // Reached when the crew's Supplier value is neither 0 nor 1 but its supplier
                    // was found, such as 2. The record gets blank names and weekly subcontractor
                    // terms, and DoNotPay and DoNotAccrue stay at their defaults, so journal
                    // posting is not suppressed.
                    _objReturnProvRec.FirstName = "";
                    _objReturnProvRec.LastName = "";
                    _objReturnProvRec.Pay_TypeFlag = EmployeePayType.Subcontractor;
                    _objReturnProvRec.Pay_CycleFlag = PayCycle.Weekly;
                }

                if (DbLogon.SystemConfiguration.ScheduleProSettings.RateProvRecs == RateProvRecsValue.Always)
                {
                    // Here nothing later can replace the rate, so under Always the record is saved
                    // with rate 0 and the journal cost below is 0.
                    _objReturnProvRec.Rate = 0;
                }

                // A nonzero provider-rate key on the line copies the rate table's Base, Fringe,
                // Misc and Deduction, and stores its OT and DT multipliers in OTRate and DTRate. A
                // key with no matching rate leaves all of these at 0 and ProvRateSeqNum unset.
                if (_objScheduleLine.ProviderRateSeqNum != 0)
                {
                    _objRate = ProvRates.Get(_objScheduleLine.ProviderRateSeqNum);
                    if (_objRate != null)
                    {
                        _objReturnProvRec.ProvRateSeqNum = _objScheduleLine.ProviderRateSeqNum;
                        _objReturnProvRec.Base = _objRate.Base;
                        _objReturnProvRec.Fringe = _objRate.Fringe;
                        _objReturnProvRec.Misc = _objRate.Misc;
                        _objReturnProvRec.Deduction = _objRate.Deduction;
                        _objReturnProvRec.OTRate = _objRate.OTMult;
                        _objReturnProvRec.DTRate = _objRate.DTMult;
                    }
                }

                if (_objReturnProvRec.Pay_TypeFlag == EmployeePayType.Hourly)
                {
                    // The hourly cost uses regular hours only; OvrHours and DoubHours are never
                    // set on this path. Example: rate 18 with 7.5 hours gives 135.00. Other pay
                    // types use rate times quantity.
                    _dblCost = MathHelper.Round(_objReturnProvRec.Rate * _objReturnProvRec.RegHours, 2);
                }
                else
                {
                    _dblCost = MathHelper.Round(_objReturnProvRec.Rate * _objReturnProvRec.QtyInstalled, 2);
                }

                if (_objReturnProvRec.Install_Date == null)
                {
                    // Same date rule as the nine-argument overload: a null date, or one on or
                    // before JournalDate, becomes today.
                    _objReturnProvRec.Install_Date = Date.Now;
                }

                if (_objReturnProvRec.Install_Date <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                {
                    _objReturnProvRec.Install_Date = Date.Now;
                }

                using (SqlCommand _objSQLCommand = DbLogon.SqlCommand)
                {
                    // One transaction decides the outcome for all of the following: the new
                    // record, the order line when CutProvRecs is not No, the scheduled line, the
                    // combined job rows when combining, and the journal. An error anywhere in the
                    // collected response leads to a rollback instead of a commit.
                    DbLogon.BeginTransation(_objSQLCommand);
                    _objResult.AddResults(_objReturnProvRec.Save());

                    if (DbLogon.SystemConfiguration.ScheduleProSettings.CutProvRecs != CutProvRecsValue.No)
                    {
                        _objResult.AddResults(_objOrderCustLine.Save());
                    }

                    // The flag is set in memory first, so that the save that follows writes it.
                    _objScheduleLine.ProviderRecordCreated = true;
                    _objResult.AddResults(_objScheduleLine.Save(true));

                    if (_blnCombineProvRecs == true)
                    {
                        // Receives the transaction's command, so the flag update on the combined
                        // rows runs on it.
                        _objResult.AddResults(Installer.UpdateCombinedJobLines(_objScheduleLine, _objSQLCommand));
                    }

                    if (_objReturnProvRec.DoNotAccrue == false)
                    {
                        if (_objOrderHeader.ERRM == true)
                        {
                            _objResult.AddResults(Installer.PostJournal(_objReturnProvRec, _objOrderHeader.Inv_Num, _objOrderHeader.Store, _objOrderHeader.JobNumber, _dblCost));
                        }
                    }

                    try
                    {
                        if (!_objResult.IsError)
                        {
                            DbLogon.Commit(_objSQLCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(_objSQLCommand);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        _objResult.AddResult("CreateProviderRecord", ex);
                        DbLogon.RollBack(_objSQLCommand);
                    }
                }
            }

            return new Tuple<OperationResponseList, Installer>(_objResult, _objReturnProvRec);
        }

        /// <summary>
        /// Returns the line's own actual or scheduled units. When combining, it returns the SQL SUM
        /// of the same column over the matching XJOBDTL rows instead. Only the column name, chosen
        /// from two fixed strings, goes into the SQL text; every compared value is passed as a
        /// parameter. Any failure returns 0.
        /// </summary>
        private static double CalcQtyInstalled(Zenlavo.Model.Composite.ScheduleProLine inLine, bool inActual, bool inCombine)
        {
            double _dtlReturn = 0;
            string _strToUse = inActual ? "[ActualUnits]" : "[ScheduledUnits]";

            if (!inCombine)
            {
                _dtlReturn = inActual ? inLine.ActualUnits : inLine.ScheduledUnits;
            }
            else
            {
                try
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = "SELECT Sum(" + _strToUse + ") FROM dbo.[XJOBDTL] " +
                                                  "WHERE [JobID] = @JobID " +
                                                  "AND [Line_Num] = @LineNum " +
                                                  "AND [MaterialType] = @MaterialType " +
                                                  "AND [CrewName] = @CrewName " +
                                                  "AND [Style] = @Style";
                        SqlHelper.AddWithValue(command, "@JobID", inLine.JobID);
                        SqlHelper.AddWithValue(command, "@LineNum", inLine.LineNumber);
                        SqlHelper.AddWithValue(command, "@MaterialType", inLine.MaterialType);
                        SqlHelper.AddWithValue(command, "@CrewName", inLine.CrewName);
                        SqlHelper.AddWithValue(command, "@Style", inLine.Style);

                        // The scalar is turned into text and converted to double, with 0 passed as
                        // the fallback.
                        _dtlReturn = Utilities.ConvertType<double>(command.ExecuteScalar().ToString(), 0);
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    _dtlReturn = 0;
                }
            }

            return _dtlReturn;
        }

        /// <summary>
        /// Times are in centiseconds, which is 100 per second and 360000 per hour. A span of
        /// 3240000 (9 hours) or more is reduced by 360000 (1 hour) before converting to hours.
        /// Example: 8:00 to 17:30 is 2880000 to 6300000, a span of 3420000; minus 360000 leaves
        /// 3060000, which is 8.5 hours. A span of exactly 8 hours stays 8.
        /// </summary>
        private static double CalcHours(Zenlavo.Model.Composite.ScheduleProLine inLine, bool inActual, bool inCombine)
        {
            double _dtlReturn = 0;
            int _intReturn = 0;
            string _strToUse = inActual ? "[ActualStartTime], [ActualEndTime]" : "[ScheduledStartTime], [ScheduledEndTime]";

            if (!inCombine)
            {
                // Without combining, the result is the chosen end time minus the chosen start
                // time. An end earlier than the start yields a negative value.
                _intReturn = inActual ? inLine.ActualEndTime.ToCentiseconds() - inLine.ActualStartTime.ToCentiseconds() : inLine.ScheduledEndTime.ToCentiseconds() - inLine.ScheduledStartTime.ToCentiseconds();
                if (_intReturn >= 3240000)
                {
                    _intReturn = _intReturn - 360000;
                }
                // Dividing by 100.0 first makes the arithmetic floating point, so fractions of an
                // hour are kept; for example 90000 becomes 0.25.
                _dtlReturn = _intReturn / 100.0 / 60 / 60;
            }
            else
            {
                try
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = "SELECT " + _strToUse + " FROM dbo.[XJOBDTL] " +
                                              "WHERE [JobID] = @JobID " +
                                              "AND [Line_Num] = @LineNum " +
                                              "AND [MaterialType] = @MaterialType " +
                                              "AND [CrewName] = @CrewName " +
                                              "AND [Style] = @Style";

                        SqlHelper.AddWithValue(command, "@JobID", inLine.JobID);
                        SqlHelper.AddWithValue(command, "@LineNum", inLine.LineNumber);
                        SqlHelper.AddWithValue(command, "@MaterialType", inLine.MaterialType);
                        SqlHelper.AddWithValue(command, "@CrewName", inLine.CrewName);
                        SqlHelper.AddWithValue(command, "@Style", inLine.Style);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // When combining, each row's times are read as strings at ordinal
                                // 0 (start) and ordinal 1 (end), converted to int with 0 as the
                                // fallback, and the 9-hour rule is applied per row before summing.
                                // Two rows of 5 hours each give 10 hours with no reduction, while
                                // a single 10-hour row gives 9.
                                _intReturn = Utilities.ConvertType<int>(reader.GetString(1), 0) - Utilities.ConvertType<int>(reader.GetString(0), 0);
                                if (_intReturn >= 3240000)
                                {
                                    _intReturn = _intReturn - 360000;
                                }
                                _dtlReturn = _dtlReturn + _intReturn / 100.0 / 60 / 60;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    // A failure on any row discards the whole sum and returns 0.
                    _dtlReturn = 0;
                }
            }

            return _dtlReturn;
        }

        /// <summary>
        /// Sets InsRecCreated to 1 on every XJOBDTL row that shares the line's job, line number,
        /// material type, crew and style, the same rows that CalcQtyInstalled and CalcHours sum.
        /// The number of affected rows is not checked; only an exception is reported, as an error
        /// result.
        /// </summary>
        private static OperationResponseList UpdateCombinedJobLines(Zenlavo.Model.Composite.ScheduleProLine inLine, SqlCommand inSqlCommand)
        {
            OperationResponseList _objResult = new OperationResponseList(ModelOperation.Update, false, "XJOBDTL");
            try
            {
                // A command passed in is used so that the update runs in the caller's transaction,
                // and a new command is made only when null is passed. Because the command sits in
                // a using block, whichever command is used is disposed when this method returns.
                using (SqlCommand command = inSqlCommand ?? DbLogon.SqlCommand)
                {
                    command.CommandText = "Update dbo.[XJOBDTL] SET [InsRecCreated] = 1 " +
                                            "WHERE [JobID] = @JobID " +
                                            "AND [Line_Num] = @LineNum " +
                                            "AND [MaterialType] = @MaterialType " +
                                            "AND [CrewName] = @CrewName " +
                                            "AND [Style] = @Style";

                    SqlHelper.AddWithValue(command, "@JobID", inLine.JobID);
                    SqlHelper.AddWithValue(command, "@LineNum", inLine.LineNumber);
                    SqlHelper.AddWithValue(command, "@MaterialType", inLine.MaterialType);
                    SqlHelper.AddWithValue(command, "@CrewName", inLine.CrewName);
                    SqlHelper.AddWithValue(command, "@Style", inLine.Style);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                _objResult.AddResult("UpdateCombinedJobLines", e);
            }
            return _objResult;
        }

        /// <summary>
        /// Builds a balanced pair, a WIL debit and an ACL credit for the same amount, adds both to
        /// one batch and posts them together. The batch's response is returned unchanged for the
        /// caller to merge.
        /// </summary>
        private static OperationResponseList PostJournal(Installer inProviderRecord, string inInvNum, int inStore, string inJobNumber, double inTotalEarnings)
        {
            OperationResponseList _objResult = new OperationResponseList(ModelOperation.Insert, false, "JournalBatchPostings");
            JournalBatchPostings _objBatch = new JournalBatchPostings();

            Journal _objJournalWIL = new Journal();
            Journal _objJournalACL = new Journal();

            _objJournalWIL.Act_Code = "WIL";
            _objJournalWIL.Trans_TypeFlag = JournalTranactionType.Debit;
            // The product code becomes the sub-account as a short; for example "00" gives 0, and
            // text that does not convert also gives 0.
            _objJournalWIL.Sub_Act = Utilities.ConvertType<short>(inProviderRecord.Pr_Code, 0);
            _objJournalWIL.Trans_Amt = inTotalEarnings;
            _objJournalWIL.Description = "Order: " + inInvNum;
            _objJournalWIL.Comment = "Provider";
            // Dated by the install date, which both callers have already moved past JournalDate.
            _objJournalWIL.Trans_Date = inProviderRecord.Install_Date;
            _objJournalWIL.Store_Loc = inStore;
            _objJournalWIL.OEInv_Num = inInvNum;
            // The provider text is "Last,First" when both names are present; for example, X and Y
            // give "X,Y". A supplier, whose FirstName is empty, gives only the description.
            if (!string.IsNullOrWhiteSpace(inProviderRecord.LastName) && !string.IsNullOrWhiteSpace(inProviderRecord.FirstName))
            {
                _objJournalWIL.Provider = inProviderRecord.LastName + "," + inProviderRecord.FirstName;
            }
            else
            {
                _objJournalWIL.Provider = inProviderRecord.LastName + inProviderRecord.FirstName;
            }
            _objJournalWIL.JobNumber = inJobNumber;
            _objBatch.Add(_objJournalWIL);

            // The credit starts as a copy of the debit, so it carries the same amount, date,
            // store, order, job and provider; only the account code and the direction change.
            _objJournalACL = new Journal(_objJournalWIL, true);
            _objJournalACL.Act_Code = "ACL";
            _objJournalACL.Trans_TypeFlag = JournalTranactionType.Credit;
            _objBatch.Add(_objJournalACL);

            return _objBatch.Post();
        }

        public static void CalcInstallerEarnings()
        {
        }

        #endregion
    }
}
