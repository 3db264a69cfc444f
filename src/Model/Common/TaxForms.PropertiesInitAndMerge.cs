/*
 * Maps one tax-form database row onto a TaxForms object and copies edited values from one TaxForms
 * instance to another. Init reads a SqlDataReader that is on a row, using fixed column ordinals 0
 * through 143. It writes each value both into a public property and into a matching private field,
 * so the two sets start out equal. Merge copies every public property except SeqNum from another
 * instance, then calls AddOnInit(false) whether or not anything was copied. SeqNum alone decides
 * persistence state: zero makes ExistsInDatabase false and IsInsert true, and any other value
 * reverses both.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Locking;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class TaxForms : AbstractModel, ILockable
    {
        /// <summary>
        /// Private fields hold each column value as Init read it. Init assigns them together with
        /// the matching property, but Merge writes only the properties, so a Merge leaves these
        /// fields at the values Init loaded.
        /// </summary>
        private int _seqNum;
        private int _personnelSeqNum;
        /// <summary>
        /// Text columns; Init stores each one after passing the reader value through
        /// Utilities.EvalStringIgnoreTab.
        /// </summary>
        private String _formType;
        private String _firstname;
        private String _lastname;
        private String _sS_Number;
        private String _tax_Type;
        private String _address1;
        private String _address2;
        private String _city;
        private String _state;
        private String _zip;
        private String _sta_Name1;
        private String _sta_Name2;
        private String _stateID1;
        private String _stateID2;
        /// <summary>
        /// Amounts are held as Double and read with GetDouble, so the matching columns must be SQL
        /// float. SqlDataReader's typed getters do not convert, and any other column type makes
        /// GetDouble throw an InvalidCastException.
        /// </summary>
        private Double _sta_Gross1;
        private Double _sta_Gross2;
        private Double _sWH_Tax1;
        private Double _sWH_Tax2;
        private Double _gross_Amt;
        private Double _fWH_Tax;
        private Double _fICA_Gross;
        private Double _fICA_Tax;
        private Double _medicare_Gross;
        private Double _medicare_Tax;
        private Double _fICA_Tips;
        private Double _allocated_Tips;
        private Double _adv_EIC;
        private Double _dep_Care_Bene;
        private Double _nonQual_Plans;
        private Double _box12A;
        private Double _box12B;
        private Double _box12C;
        private Double _box12D;
        private Double _box12E;
        private Double _box12F;
        private Double _box12G;
        private Double _box12H;
        private Double _box12I;
        private Double _box12J;
        private Double _box12K;
        private Double _box12L;
        private Double _box12M;
        private Double _box12N;
        private Double _box12P;
        private Double _box12Q;
        private Double _box12R;
        private Double _box12S;
        private Double _box12T;
        private Double _box12U;
        private Double _box12V;
        private Double _box12W;
        private Double _box12Y;
        private Double _box12Z;
        private Double _box12AA;
        private Double _box12BB;
        private Double _box12CC;
        private Double _box12DD;
        private Double _box12EE;
        private Double _box12FF;
        private Double _box12GG;
        private Double _box12HH;
        /// <summary>
        /// Flags that the row stores as bytes and that Init turns into Boolean through
        /// Utilities.ConvertType, with false passed as the second argument.
        /// </summary>
        private Boolean _statutoryEmployee;
        private Boolean _retirementPlan;
        private Boolean _thirdPartySickPay;
        private String _other;
        private Double _lWH_Tax1;
        private Double _lWH_Tax2;
        private Double _local_Gross1;
        private Double _local_Gross2;
        private String _locality1;
        private String _locality2;
        /// <summary>
        /// Backing fields for the 1099 group carry two leading underscores because their properties
        /// already start with one.
        /// </summary>
        private String __1099ActNumber;
        private String __1099TypeTIN;
        private String __10992ndTIN;
        private Double __1099Rents;
        private Double __1099Royalties;
        private Double __1099OtherIncome;
        private Double __1099FWH_Tax;
        private Double __1099FishingBoat;
        private Double __1099MedicalPayments;
        private Double __1099NonemployeeComp;
        private Double __1099SubstPayments;
        private String __1099DirectSales;
        private Double __1099CropInsurance;
        private Double __1099ForeignTaxPaid;
        private String __1099ForeignCountry;
        private Double __1099GoldenParachute;
        private Double __1099AttorneyProceeds;
        private Double __1099409ADeferrals;
        private Double __1099NonQualDeferIncome;
        private String __1099FATCA;
        private String _province;
        private Boolean _cPP_Exempt;
        private Boolean _eI_Exempt;
        private Boolean _pPIP_Exempt;
        private String _employmentCode;
        private Double _employementIncome;
        private Double _incomeTax;
        private Double _cPP;
        private Double _eI_Gross;
        private Double _qPP;
        private Double _cPP_Gross;
        private Double _eI;
        private Double _unionDues;
        private Double _rPP_Contributions;
        private Double _charitableDonations;
        private Double _pensionAdjustment;
        private String _rPP_No;
        private Double _pPIP_Premiums;
        private Double _pPIP_Gross;
        /// <summary>
        /// Raw Byte values read with GetByte. Unlike the flag columns, they stay numbers and are
        /// never converted to Boolean.
        /// </summary>
        private Byte _boxNo1;
        private Byte _boxNo2;
        private Byte _boxNo3;
        private Byte _boxNo4;
        private Byte _boxNo5;
        private Byte _boxNo6;
        private Double _miscAmount1;
        private Double _miscAmount2;
        private Double _miscAmount3;
        private Double _miscAmount4;
        private Double _miscAmount5;
        private Double _miscAmount6;
        /// <summary>
        /// PeriodEnding is kept as text rather than a DateTime, and Init reads it with GetString at
        /// ordinal 124 like the other strings.
        /// </summary>
        private String _periodEnding;
        private Double _paymentsT1015;
        private String _actNoT5018;
        private Double _totalWithheld;
        private Double _grossPayments;
        private Double _cDEP_Payments;
        private Double _fringeBenefits;
        private Double _employerSuper;
        private Double _totalAllowances;
        private Double _lumpSum_A;
        private String _type_A;
        private Double _lumpSum_B;
        private Double _lumpSum_D;
        private Double _lumpSum_E;
        /// <summary>
        /// Audit values are the only ones Init reads through SqlHelper instead of the reader's
        /// typed getters. The two DateTime fields are declared nullable.
        /// </summary>
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// These two fields belong with other groups but are read last, at ordinals 142 and 143,
        /// after the audit columns.
        /// </summary>
        private Double __1099FishResale;
        private Int32 _employerOfferedDentalBenefits;

        /// <summary>
        /// SeqNum has an internal setter, so only code in this assembly can change the row key. Its
        /// value alone decides ExistsInDatabase and IsInsert below.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PersonnelSeqNum { get; set; }
        public String FormType { get; set; }
        public String Firstname { get; set; }
        public String Lastname { get; set; }
        public String SS_Number { get; set; }
        public String Tax_Type { get; set; }
        public String Address1 { get; set; }
        public String Address2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String Zip { get; set; }
        public String Sta_Name1 { get; set; }
        public String Sta_Name2 { get; set; }
        public String StateID1 { get; set; }
        public String StateID2 { get; set; }
        public Double Sta_Gross1 { get; set; }
        public Double Sta_Gross2 { get; set; }
        public Double SWH_Tax1 { get; set; }
        public Double SWH_Tax2 { get; set; }
        public Double Gross_Amt { get; set; }
        public Double FWH_Tax { get; set; }
        public Double FICA_Gross { get; set; }
        public Double FICA_Tax { get; set; }
        public Double Medicare_Gross { get; set; }
        public Double Medicare_Tax { get; set; }
        public Double FICA_Tips { get; set; }
        public Double Allocated_Tips { get; set; }
        public Double Adv_EIC { get; set; }
        public Double Dep_Care_Bene { get; set; }
        public Double NonQual_Plans { get; set; }
        public Double Box12A { get; set; }
        public Double Box12B { get; set; }
        public Double Box12C { get; set; }
        public Double Box12D { get; set; }
        public Double Box12E { get; set; }
        public Double Box12F { get; set; }
        public Double Box12G { get; set; }
        public Double Box12H { get; set; }
        public Double Box12I { get; set; }
        public Double Box12J { get; set; }
        public Double Box12K { get; set; }
        public Double Box12L { get; set; }
        public Double Box12M { get; set; }
        public Double Box12N { get; set; }
        public Double Box12P { get; set; }
        public Double Box12Q { get; set; }
        public Double Box12R { get; set; }
        public Double Box12S { get; set; }
        public Double Box12T { get; set; }
        public Double Box12U { get; set; }
        public Double Box12V { get; set; }
        public Double Box12W { get; set; }
        public Double Box12Y { get; set; }
        public Double Box12Z { get; set; }
        public Double Box12AA { get; set; }
        public Double Box12BB { get; set; }
        public Double Box12CC { get; set; }
        public Double Box12DD { get; set; }
        public Double Box12EE { get; set; }
        public Double Box12FF { get; set; }
        public Double Box12GG { get; set; }
        public Double Box12HH { get; set; }
        public Boolean StatutoryEmployee { get; set; }
        public Boolean RetirementPlan { get; set; }
        public Boolean ThirdPartySickPay { get; set; }
        public String Other { get; set; }
        public Double LWH_Tax1 { get; set; }
        public Double LWH_Tax2 { get; set; }
        public Double Local_Gross1 { get; set; }
        public Double Local_Gross2 { get; set; }
        public String Locality1 { get; set; }
        public String Locality2 { get; set; }
        /// <summary>
        /// The 1099 properties begin with an underscore because a C# identifier cannot start with a
        /// digit. Anything that matches on property names sees that underscore as part of the name.
        /// </summary>
        public String _1099ActNumber { get; set; }
        public String _1099TypeTIN { get; set; }
        public String _10992ndTIN { get; set; }
        public Double _1099Rents { get; set; }
        public Double _1099Royalties { get; set; }
        public Double _1099OtherIncome { get; set; }
        public Double _1099FWH_Tax { get; set; }
        public Double _1099FishingBoat { get; set; }
        public Double _1099MedicalPayments { get; set; }
        public Double _1099NonemployeeComp { get; set; }
        public Double _1099SubstPayments { get; set; }
        public String _1099DirectSales { get; set; }
        public Double _1099CropInsurance { get; set; }
        public Double _1099ForeignTaxPaid { get; set; }
        public String _1099ForeignCountry { get; set; }
        public Double _1099GoldenParachute { get; set; }
        public Double _1099AttorneyProceeds { get; set; }
        public Double _1099409ADeferrals { get; set; }
        public Double _1099NonQualDeferIncome { get; set; }
        public String _1099FATCA { get; set; }
        public String Province { get; set; }
        public Boolean CPP_Exempt { get; set; }
        public Boolean EI_Exempt { get; set; }
        public Boolean PPIP_Exempt { get; set; }
        public String EmploymentCode { get; set; }
        public Double EmployementIncome { get; set; }
        public Double IncomeTax { get; set; }
        public Double CPP { get; set; }
        public Double EI_Gross { get; set; }
        public Double QPP { get; set; }
        public Double CPP_Gross { get; set; }
        public Double EI { get; set; }
        public Double UnionDues { get; set; }
        public Double RPP_Contributions { get; set; }
        public Double CharitableDonations { get; set; }
        public Double PensionAdjustment { get; set; }
        public String RPP_No { get; set; }
        public Double PPIP_Premiums { get; set; }
        public Double PPIP_Gross { get; set; }
        public Byte BoxNo1 { get; set; }
        public Byte BoxNo2 { get; set; }
        public Byte BoxNo3 { get; set; }
        public Byte BoxNo4 { get; set; }
        public Byte BoxNo5 { get; set; }
        public Byte BoxNo6 { get; set; }
        public Double MiscAmount1 { get; set; }
        public Double MiscAmount2 { get; set; }
        public Double MiscAmount3 { get; set; }
        public Double MiscAmount4 { get; set; }
        public Double MiscAmount5 { get; set; }
        public Double MiscAmount6 { get; set; }
        public String PeriodEnding { get; set; }
        public Double PaymentsT1015 { get; set; }
        public String ActNoT5018 { get; set; }
        public Double TotalWithheld { get; set; }
        public Double GrossPayments { get; set; }
        public Double CDEP_Payments { get; set; }
        public Double FringeBenefits { get; set; }
        public Double EmployerSuper { get; set; }
        public Double TotalAllowances { get; set; }
        public Double LumpSum_A { get; set; }
        public String Type_A { get; set; }
        public Double LumpSum_B { get; set; }
        public Double LumpSum_D { get; set; }
        public Double LumpSum_E { get; set; }
        /// <summary>
        /// The audit properties have internal setters, so code outside the assembly can read who
        /// inserted or changed the row and when, but cannot set these values.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public Double _1099FishResale { get; set; }
        public Int32 EmployerOfferedDentalBenefits { get; set; }
        /// <summary>
        /// Fills this object from the current row of rs, which must already be on a row through
        /// Read. Every ordinal is hard-coded, so the query feeding this reader must return exactly
        /// these columns in this order. Adding or reordering a column shifts every later index,
        /// which either throws a cast exception or loads a value into the wrong property. The typed
        /// getters GetInt32, GetString, GetDouble and GetByte throw on a database NULL, so every
        /// column they read must be non-null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Chained assignment runs right to left: the reader value goes into the field first,
            // and the same value then goes to the property. For example, a row with 57 in column 0
            // gives _seqNum 57 and SeqNum 57, so ExistsInDatabase becomes true.
            SeqNum = _seqNum = rs.GetInt32(0);
            PersonnelSeqNum = _personnelSeqNum = rs.GetInt32(1);
            // GetString runs before Utilities.EvalStringIgnoreTab, so a NULL in any string column
            // throws inside the reader before the helper ever sees it.
            FormType = _formType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Firstname = _firstname = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Lastname = _lastname = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            SS_Number = _sS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Tax_Type = _tax_Type = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Sta_Name1 = _sta_Name1 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Sta_Name2 = _sta_Name2 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            StateID1 = _stateID1 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            StateID2 = _stateID2 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            // From ordinal 16, the state, federal and box 12 amounts fill one unbroken block up to
            // ordinal 62. The box 12 letters skip O and X, so Box12N is 44, Box12P is 45, Box12W
            // is 52 and Box12Y is 53.
            Sta_Gross1 = _sta_Gross1 = rs.GetDouble(16);
            Sta_Gross2 = _sta_Gross2 = rs.GetDouble(17);
            SWH_Tax1 = _sWH_Tax1 = rs.GetDouble(18);
            SWH_Tax2 = _sWH_Tax2 = rs.GetDouble(19);
            Gross_Amt = _gross_Amt = rs.GetDouble(20);
            FWH_Tax = _fWH_Tax = rs.GetDouble(21);
            FICA_Gross = _fICA_Gross = rs.GetDouble(22);
            FICA_Tax = _fICA_Tax = rs.GetDouble(23);
            Medicare_Gross = _medicare_Gross = rs.GetDouble(24);
            Medicare_Tax = _medicare_Tax = rs.GetDouble(25);
            FICA_Tips = _fICA_Tips = rs.GetDouble(26);
            Allocated_Tips = _allocated_Tips = rs.GetDouble(27);
            Adv_EIC = _adv_EIC = rs.GetDouble(28);
            Dep_Care_Bene = _dep_Care_Bene = rs.GetDouble(29);
            NonQual_Plans = _nonQual_Plans = rs.GetDouble(30);
            Box12A = _box12A = rs.GetDouble(31);
            Box12B = _box12B = rs.GetDouble(32);
            Box12C = _box12C = rs.GetDouble(33);
            Box12D = _box12D = rs.GetDouble(34);
            Box12E = _box12E = rs.GetDouble(35);
            Box12F = _box12F = rs.GetDouble(36);
            Box12G = _box12G = rs.GetDouble(37);
            Box12H = _box12H = rs.GetDouble(38);
            Box12I = _box12I = rs.GetDouble(39);
            Box12J = _box12J = rs.GetDouble(40);
            Box12K = _box12K = rs.GetDouble(41);
            Box12L = _box12L = rs.GetDouble(42);
            Box12M = _box12M = rs.GetDouble(43);
            Box12N = _box12N = rs.GetDouble(44);
            Box12P = _box12P = rs.GetDouble(45);
            Box12Q = _box12Q = rs.GetDouble(46);
            Box12R = _box12R = rs.GetDouble(47);
            Box12S = _box12S = rs.GetDouble(48);
            Box12T = _box12T = rs.GetDouble(49);
            Box12U = _box12U = rs.GetDouble(50);
            Box12V = _box12V = rs.GetDouble(51);
            Box12W = _box12W = rs.GetDouble(52);
            Box12Y = _box12Y = rs.GetDouble(53);
            Box12Z = _box12Z = rs.GetDouble(54);
            Box12AA = _box12AA = rs.GetDouble(55);
            Box12BB = _box12BB = rs.GetDouble(56);
            Box12CC = _box12CC = rs.GetDouble(57);
            Box12DD = _box12DD = rs.GetDouble(58);
            Box12EE = _box12EE = rs.GetDouble(59);
            Box12FF = _box12FF = rs.GetDouble(60);
            Box12GG = _box12GG = rs.GetDouble(61);
            Box12HH = _box12HH = rs.GetDouble(62);
            // Columns 63 to 65 are read with GetByte, so they must be tinyint. A bit column is not
            // converted by the reader and would throw before ConvertType runs.
            StatutoryEmployee = _statutoryEmployee = Utilities.ConvertType<Boolean>(rs.GetByte(63), false);
            RetirementPlan = _retirementPlan = Utilities.ConvertType<Boolean>(rs.GetByte(64), false);
            ThirdPartySickPay = _thirdPartySickPay = Utilities.ConvertType<Boolean>(rs.GetByte(65), false);
            Other = _other = Utilities.EvalStringIgnoreTab(rs.GetString(66));
            LWH_Tax1 = _lWH_Tax1 = rs.GetDouble(67);
            LWH_Tax2 = _lWH_Tax2 = rs.GetDouble(68);
            Local_Gross1 = _local_Gross1 = rs.GetDouble(69);
            Local_Gross2 = _local_Gross2 = rs.GetDouble(70);
            Locality1 = _locality1 = Utilities.EvalStringIgnoreTab(rs.GetString(71));
            Locality2 = _locality2 = Utilities.EvalStringIgnoreTab(rs.GetString(72));
            // Ordinals 73 to 92 fill the 1099 group, which mixes strings and doubles. The getter
            // used at each index must match that column's type: 73 to 75, 84, 87 and 92 are
            // strings and the rest are doubles.
            _1099ActNumber = __1099ActNumber = Utilities.EvalStringIgnoreTab(rs.GetString(73));
            _1099TypeTIN = __1099TypeTIN = Utilities.EvalStringIgnoreTab(rs.GetString(74));
            _10992ndTIN = __10992ndTIN = Utilities.EvalStringIgnoreTab(rs.GetString(75));
            _1099Rents = __1099Rents = rs.GetDouble(76);
            _1099Royalties = __1099Royalties = rs.GetDouble(77);
            _1099OtherIncome = __1099OtherIncome = rs.GetDouble(78);
            _1099FWH_Tax = __1099FWH_Tax = rs.GetDouble(79);
            _1099FishingBoat = __1099FishingBoat = rs.GetDouble(80);
            _1099MedicalPayments = __1099MedicalPayments = rs.GetDouble(81);
            _1099NonemployeeComp = __1099NonemployeeComp = rs.GetDouble(82);
            _1099SubstPayments = __1099SubstPayments = rs.GetDouble(83);
            _1099DirectSales = __1099DirectSales = Utilities.EvalStringIgnoreTab(rs.GetString(84));
            _1099CropInsurance = __1099CropInsurance = rs.GetDouble(85);
            _1099ForeignTaxPaid = __1099ForeignTaxPaid = rs.GetDouble(86);
            _1099ForeignCountry = __1099ForeignCountry = Utilities.EvalStringIgnoreTab(rs.GetString(87));
            _1099GoldenParachute = __1099GoldenParachute = rs.GetDouble(88);
            _1099AttorneyProceeds = __1099AttorneyProceeds = rs.GetDouble(89);
            _1099409ADeferrals = __1099409ADeferrals = rs.GetDouble(90);
            _1099NonQualDeferIncome = __1099NonQualDeferIncome = rs.GetDouble(91);
            _1099FATCA = __1099FATCA = Utilities.EvalStringIgnoreTab(rs.GetString(92));
            // Province at ordinal 93 starts the next group, followed by three byte flags at 94 to
            // 96 that go through the same Boolean conversion as 63 to 65.
            Province = _province = Utilities.EvalStringIgnoreTab(rs.GetString(93));
            CPP_Exempt = _cPP_Exempt = Utilities.ConvertType<Boolean>(rs.GetByte(94), false);
            EI_Exempt = _eI_Exempt = Utilities.ConvertType<Boolean>(rs.GetByte(95), false);
            PPIP_Exempt = _pPIP_Exempt = Utilities.ConvertType<Boolean>(rs.GetByte(96), false);
            EmploymentCode = _employmentCode = Utilities.EvalStringIgnoreTab(rs.GetString(97));
            EmployementIncome = _employementIncome = rs.GetDouble(98);
            IncomeTax = _incomeTax = rs.GetDouble(99);
            CPP = _cPP = rs.GetDouble(100);
            EI_Gross = _eI_Gross = rs.GetDouble(101);
            QPP = _qPP = rs.GetDouble(102);
            CPP_Gross = _cPP_Gross = rs.GetDouble(103);
            EI = _eI = rs.GetDouble(104);
            UnionDues = _unionDues = rs.GetDouble(105);
            RPP_Contributions = _rPP_Contributions = rs.GetDouble(106);
            CharitableDonations = _charitableDonations = rs.GetDouble(107);
            PensionAdjustment = _pensionAdjustment = rs.GetDouble(108);
            RPP_No = _rPP_No = Utilities.EvalStringIgnoreTab(rs.GetString(109));
            PPIP_Premiums = _pPIP_Premiums = rs.GetDouble(110);
            PPIP_Gross = _pPIP_Gross = rs.GetDouble(111);
            // Ordinals 112 to 117 are read with GetByte and stored as plain bytes, so these
            // columns must be tinyint even though they are never treated as flags.
            BoxNo1 = _boxNo1 = rs.GetByte(112);
            BoxNo2 = _boxNo2 = rs.GetByte(113);
            BoxNo3 = _boxNo3 = rs.GetByte(114);
            BoxNo4 = _boxNo4 = rs.GetByte(115);
            BoxNo5 = _boxNo5 = rs.GetByte(116);
            BoxNo6 = _boxNo6 = rs.GetByte(117);
            MiscAmount1 = _miscAmount1 = rs.GetDouble(118);
            MiscAmount2 = _miscAmount2 = rs.GetDouble(119);
            MiscAmount3 = _miscAmount3 = rs.GetDouble(120);
            MiscAmount4 = _miscAmount4 = rs.GetDouble(121);
            MiscAmount5 = _miscAmount5 = rs.GetDouble(122);
            MiscAmount6 = _miscAmount6 = rs.GetDouble(123);
            PeriodEnding = _periodEnding = Utilities.EvalStringIgnoreTab(rs.GetString(124));
            PaymentsT1015 = _paymentsT1015 = rs.GetDouble(125);
            ActNoT5018 = _actNoT5018 = Utilities.EvalStringIgnoreTab(rs.GetString(126));
            TotalWithheld = _totalWithheld = rs.GetDouble(127);
            GrossPayments = _grossPayments = rs.GetDouble(128);
            CDEP_Payments = _cDEP_Payments = rs.GetDouble(129);
            FringeBenefits = _fringeBenefits = rs.GetDouble(130);
            EmployerSuper = _employerSuper = rs.GetDouble(131);
            TotalAllowances = _totalAllowances = rs.GetDouble(132);
            LumpSum_A = _lumpSum_A = rs.GetDouble(133);
            Type_A = _type_A = Utilities.EvalStringIgnoreTab(rs.GetString(134));
            LumpSum_B = _lumpSum_B = rs.GetDouble(135);
            LumpSum_D = _lumpSum_D = rs.GetDouble(136);
            LumpSum_E = _lumpSum_E = rs.GetDouble(137);
            // Ordinals 138 to 141 are the only columns read through SqlHelper instead of the
            // reader's typed getters. They fill the two audit strings and the two nullable
            // DateTime values.
            InsertedBy = _insertedBy = SqlHelper.GetNullableString(rs, 138);
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 139);
            LastChangedBy = _lastChangedBy = SqlHelper.GetNullableString(rs, 140);
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 141);
            // Columns 142 and 143 come after the audit columns. A query that placed them next to
            // the other 1099 or benefit columns would shift every ordinal after them.
            _1099FishResale = __1099FishResale = rs.GetDouble(142);
            // EmployerOfferedDentalBenefits is read with GetInt32, so column 143 must be an int,
            // not a tinyint like the flag columns.
            EmployerOfferedDentalBenefits = _employerOfferedDentalBenefits = rs.GetInt32(143);
        }
        /// <summary>
        /// Copies values from taxforms into this object's public properties one by one, then calls
        /// AddOnInit(false). SeqNum is never copied, so the target keeps its own identity. For
        /// example, merging a loaded form with SeqNum 57 into a new one with SeqNum 0 leaves SeqNum
        /// at 0, so ExistsInDatabase stays false and IsInsert stays true. Only properties are
        /// written, so the private fields set by Init keep the target's loaded values.
        /// </summary>
        public void Merge(TaxForms taxforms)
        {
            // A null argument skips all copying but does not return early, so AddOnInit(false)
            // below still runs.
            if(taxforms != null)
            {
                // Assignments follow the same order as the Init columns, minus SeqNum. A new
                // property needs a line here as well as an ordinal in Init, otherwise Merge leaves
                // it at its previous value.
                PersonnelSeqNum = taxforms.PersonnelSeqNum;
                FormType = taxforms.FormType;
                Firstname = taxforms.Firstname;
                Lastname = taxforms.Lastname;
                SS_Number = taxforms.SS_Number;
                Tax_Type = taxforms.Tax_Type;
                Address1 = taxforms.Address1;
                Address2 = taxforms.Address2;
                City = taxforms.City;
                State = taxforms.State;
                Zip = taxforms.Zip;
                Sta_Name1 = taxforms.Sta_Name1;
                Sta_Name2 = taxforms.Sta_Name2;
                StateID1 = taxforms.StateID1;
                StateID2 = taxforms.StateID2;
                Sta_Gross1 = taxforms.Sta_Gross1;
                Sta_Gross2 = taxforms.Sta_Gross2;
                SWH_Tax1 = taxforms.SWH_Tax1;
                SWH_Tax2 = taxforms.SWH_Tax2;
                Gross_Amt = taxforms.Gross_Amt;
                FWH_Tax = taxforms.FWH_Tax;
                FICA_Gross = taxforms.FICA_Gross;
                FICA_Tax = taxforms.FICA_Tax;
                Medicare_Gross = taxforms.Medicare_Gross;
                Medicare_Tax = taxforms.Medicare_Tax;
                FICA_Tips = taxforms.FICA_Tips;
                Allocated_Tips = taxforms.Allocated_Tips;
                Adv_EIC = taxforms.Adv_EIC;
                Dep_Care_Bene = taxforms.Dep_Care_Bene;
                NonQual_Plans = taxforms.NonQual_Plans;
                Box12A = taxforms.Box12A;
                Box12B = taxforms.Box12B;
                Box12C = taxforms.Box12C;
                Box12D = taxforms.Box12D;
                Box12E = taxforms.Box12E;
                Box12F = taxforms.Box12F;
                Box12G = taxforms.Box12G;
                Box12H = taxforms.Box12H;
                Box12I = taxforms.Box12I;
                Box12J = taxforms.Box12J;
                Box12K = taxforms.Box12K;
                Box12L = taxforms.Box12L;
                Box12M = taxforms.Box12M;
                Box12N = taxforms.Box12N;
                Box12P = taxforms.Box12P;
                Box12Q = taxforms.Box12Q;
                Box12R = taxforms.Box12R;
                Box12S = taxforms.Box12S;
                Box12T = taxforms.Box12T;
                Box12U = taxforms.Box12U;
                Box12V = taxforms.Box12V;
                Box12W = taxforms.Box12W;
                Box12Y = taxforms.Box12Y;
                Box12Z = taxforms.Box12Z;
                Box12AA = taxforms.Box12AA;
                Box12BB = taxforms.Box12BB;
                Box12CC = taxforms.Box12CC;
                Box12DD = taxforms.Box12DD;
                Box12EE = taxforms.Box12EE;
                Box12FF = taxforms.Box12FF;
                Box12GG = taxforms.Box12GG;
                Box12HH = taxforms.Box12HH;
                StatutoryEmployee = taxforms.StatutoryEmployee;
                RetirementPlan = taxforms.RetirementPlan;
                ThirdPartySickPay = taxforms.ThirdPartySickPay;
                Other = taxforms.Other;
                LWH_Tax1 = taxforms.LWH_Tax1;
                LWH_Tax2 = taxforms.LWH_Tax2;
                Local_Gross1 = taxforms.Local_Gross1;
                Local_Gross2 = taxforms.Local_Gross2;
                Locality1 = taxforms.Locality1;
                Locality2 = taxforms.Locality2;
                _1099ActNumber = taxforms._1099ActNumber;
                _1099TypeTIN = taxforms._1099TypeTIN;
                _10992ndTIN = taxforms._10992ndTIN;
                _1099Rents = taxforms._1099Rents;
                _1099Royalties = taxforms._1099Royalties;
                _1099OtherIncome = taxforms._1099OtherIncome;
                _1099FWH_Tax = taxforms._1099FWH_Tax;
                _1099FishingBoat = taxforms._1099FishingBoat;
                _1099MedicalPayments = taxforms._1099MedicalPayments;
                _1099NonemployeeComp = taxforms._1099NonemployeeComp;
                _1099SubstPayments = taxforms._1099SubstPayments;
                _1099DirectSales = taxforms._1099DirectSales;
                _1099CropInsurance = taxforms._1099CropInsurance;
                _1099ForeignTaxPaid = taxforms._1099ForeignTaxPaid;
                _1099ForeignCountry = taxforms._1099ForeignCountry;
                _1099GoldenParachute = taxforms._1099GoldenParachute;
                _1099AttorneyProceeds = taxforms._1099AttorneyProceeds;
                _1099409ADeferrals = taxforms._1099409ADeferrals;
                _1099NonQualDeferIncome = taxforms._1099NonQualDeferIncome;
                _1099FATCA = taxforms._1099FATCA;
                Province = taxforms.Province;
                CPP_Exempt = taxforms.CPP_Exempt;
                EI_Exempt = taxforms.EI_Exempt;
                PPIP_Exempt = taxforms.PPIP_Exempt;
                EmploymentCode = taxforms.EmploymentCode;
                EmployementIncome = taxforms.EmployementIncome;
                IncomeTax = taxforms.IncomeTax;
                CPP = taxforms.CPP;
                EI_Gross = taxforms.EI_Gross;
                QPP = taxforms.QPP;
                CPP_Gross = taxforms.CPP_Gross;
                EI = taxforms.EI;
                UnionDues = taxforms.UnionDues;
                RPP_Contributions = taxforms.RPP_Contributions;
                CharitableDonations = taxforms.CharitableDonations;
                PensionAdjustment = taxforms.PensionAdjustment;
                RPP_No = taxforms.RPP_No;
                PPIP_Premiums = taxforms.PPIP_Premiums;
                PPIP_Gross = taxforms.PPIP_Gross;
                BoxNo1 = taxforms.BoxNo1;
                BoxNo2 = taxforms.BoxNo2;
                BoxNo3 = taxforms.BoxNo3;
                BoxNo4 = taxforms.BoxNo4;
                BoxNo5 = taxforms.BoxNo5;
                BoxNo6 = taxforms.BoxNo6;
                MiscAmount1 = taxforms.MiscAmount1;
                MiscAmount2 = taxforms.MiscAmount2;
                MiscAmount3 = taxforms.MiscAmount3;
                MiscAmount4 = taxforms.MiscAmount4;
                MiscAmount5 = taxforms.MiscAmount5;
                MiscAmount6 = taxforms.MiscAmount6;
                PeriodEnding = taxforms.PeriodEnding;
                PaymentsT1015 = taxforms.PaymentsT1015;
                ActNoT5018 = taxforms.ActNoT5018;
                TotalWithheld = taxforms.TotalWithheld;
                GrossPayments = taxforms.GrossPayments;
                CDEP_Payments = taxforms.CDEP_Payments;
                FringeBenefits = taxforms.FringeBenefits;
                EmployerSuper = taxforms.EmployerSuper;
                TotalAllowances = taxforms.TotalAllowances;
                LumpSum_A = taxforms.LumpSum_A;
                Type_A = taxforms.Type_A;
                LumpSum_B = taxforms.LumpSum_B;
                LumpSum_D = taxforms.LumpSum_D;
                LumpSum_E = taxforms.LumpSum_E;
                // The audit values are copied even though their setters are internal, because
                // Merge runs inside the class. After a Merge, the target reports the source's
                // inserter and change stamps.
                InsertedBy = taxforms.InsertedBy;
                InsertedDateTime = taxforms.InsertedDateTime;
                LastChangedBy = taxforms.LastChangedBy;
                LastChangedDateTime = taxforms.LastChangedDateTime;
                _1099FishResale = taxforms._1099FishResale;
                EmployerOfferedDentalBenefits = taxforms.EmployerOfferedDentalBenefits;
            }
            // Runs after all the copying, so AddOnInit sees the merged property values.
            AddOnInit(false);
        }
        /// <summary>
        /// Merge does not copy SeqNum and its setter is internal. So within this class, only Init
        /// or another assembly-internal assignment can turn this from false to true.
        /// </summary>
        public override Boolean ExistsInDatabase { get { return SeqNum != 0; } }
        /// <summary>
        /// IsInsert is the plain negation of ExistsInDatabase, so the two overrides always disagree
        /// with each other and never report the same state.
        /// </summary>
        public override Boolean IsInsert { get { return !ExistsInDatabase; } }
        /// <summary>
        /// Users see the row key as text for identity, so an object that was never loaded or saved
        /// reports "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        /// <summary>
        /// Every instance returns the same TABLE value as its name, unlike DefaultFriendlyIdentity,
        /// which varies with each row's SeqNum.
        /// </summary>
        public override String DefaultFriendlyName { get { return TABLE; } }
    }
}
