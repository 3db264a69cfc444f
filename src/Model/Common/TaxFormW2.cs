/*
 * Maps rows of the TaxFormW2 table to objects and writes them back through commands taken from
 * DbLogon. Reads run BASE_QUERY and pass each row to Init, which fills 51 values by ordinal into
 * public properties and matching private snapshot fields. Save sends only the properties that
 * differ from their snapshots in an UPDATE that also requires the stored LastChangedDateTime to
 * equal the one loaded; an unsaved object (SeqNum 0) is instead INSERTed with all 46 editable
 * columns and receives the identity as its key. After a successful write the row is reloaded
 * through Refresh, and Delete clears the key so the object counts as unsaved again. Database and
 * validation errors come back in an OperationResponseList or a false/null result rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one stored W-2 wage and tax statement.
    /// </summary>
    public class TaxFormW2 : AbstractModel
    {
        /// <summary>
        /// Per-class logger; the catch blocks of Save, Refresh, Query and Delete all write their
        /// exceptions to it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxFormW2).FullName);

        /// <summary>
        /// Used as DefaultFriendlyName; the SQL strings hard-code the table name separately.
        /// </summary>
        public static readonly string TABLE = "TaxFormW2";
        /// <summary>
        /// Column-name constants, one per column in BASE_QUERY; the SQL text spells the same names
        /// literally, so renaming a column means editing both.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_EmployeeTaxId = "EmployeeTaxId";
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        public static readonly string CN_Suffix = "Suffix";
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_ZipExt = "ZipExt";
        /// <summary>
        /// Federal amount columns, all doubles read by GetDouble and written as untyped parameters.
        /// </summary>
        public static readonly string CN_WagesTipsOtherCompensation = "WagesTipsOtherCompensation";
        public static readonly string CN_FederalIncomeTaxWithheld = "FederalIncomeTaxWithheld";
        public static readonly string CN_SocialSecurityWages = "SocialSecurityWages";
        public static readonly string CN_SocialSecurityTaxWithheld = "SocialSecurityTaxWithheld";
        public static readonly string CN_MedicareWagesAndTips = "MedicareWagesAndTips";
        public static readonly string CN_MedicareTaxWithheld = "MedicareTaxWithheld";
        public static readonly string CN_SocialSecurityTips = "SocialSecurityTips";
        public static readonly string CN_AllocatedTips = "AllocatedTips";
        public static readonly string CN_DependentCareBenefits = "DependentCareBenefits";
        public static readonly string CN_NonQualifiedPlans = "NonQualifiedPlans";
        /// <summary>
        /// Four code/amount pairs, A through D; each code and each amount is compared separately in
        /// Save, so changing only a code sends just that code column.
        /// </summary>
        public static readonly string CN_Box12ACode = "Box12ACode";
        public static readonly string CN_Box12AAmount = "Box12AAmount";
        public static readonly string CN_Box12BCode = "Box12BCode";
        public static readonly string CN_Box12BAmount = "Box12BAmount";
        public static readonly string CN_Box12CCode = "Box12CCode";
        public static readonly string CN_Box12CAmount = "Box12CAmount";
        public static readonly string CN_Box12DCode = "Box12DCode";
        public static readonly string CN_Box12DAmount = "Box12DAmount";
        /// <summary>
        /// Three flag columns, read from bytes and written as bools.
        /// </summary>
        public static readonly string CN_IsStatutoryEmployee = "IsStatutoryEmployee";
        public static readonly string CN_IsRetirementPlan = "IsRetirementPlan";
        public static readonly string CN_IsThirdPartySickPay = "IsThirdPartySickPay";
        public static readonly string CN_Other = "Other";
        public static readonly string CN_State1Abbreviation = "State1Abbreviation";
        public static readonly string CN_State1EmployerIdNumber = "State1EmployerIdNumber";
        public static readonly string CN_State1Wages = "State1Wages";
        public static readonly string CN_State1IncomeTax = "State1IncomeTax";
        public static readonly string CN_State2Abbreviation = "State2Abbreviation";
        public static readonly string CN_State2EmployerIdNumber = "State2EmployerIdNumber";
        public static readonly string CN_State2Wages = "State2Wages";
        public static readonly string CN_State2IncomeTax = "State2IncomeTax";
        /// <summary>
        /// Locality groups list wages, tax and then the name, unlike the state groups, which put
        /// the abbreviation and id first; BASE_QUERY and Init follow this same order.
        /// </summary>
        public static readonly string CN_Locality1Wages = "Locality1Wages";
        public static readonly string CN_Locality1IncomeTax = "Locality1IncomeTax";
        public static readonly string CN_Locality1 = "Locality1";
        public static readonly string CN_Locality2Wages = "Locality2Wages";
        public static readonly string CN_Locality2IncomeTax = "Locality2IncomeTax";
        public static readonly string CN_Locality2 = "Locality2";
        /// <summary>
        /// Audit columns; Save never writes them, so their values come only from reads.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths given to each VarChar parameter in Save; each must stay in step with the width
        /// of the matching table column.
        /// </summary>
        public static readonly int EMPLOYEETAXID_SIZE = 50;
        public static readonly int FIRSTNAME_SIZE = 50;
        public static readonly int LASTNAME_SIZE = 50;
        public static readonly int SUFFIX_SIZE = 50;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int ZIPEXT_SIZE = 10;
        /// <summary>
        /// The Box 12 codes and Other share the same parameter length.
        /// </summary>
        public static readonly int BOX12ACODE_SIZE = 50;
        public static readonly int BOX12BCODE_SIZE = 50;
        public static readonly int BOX12CCODE_SIZE = 50;
        public static readonly int BOX12DCODE_SIZE = 50;
        public static readonly int OTHER_SIZE = 50;
        public static readonly int STATE1ABBREVIATION_SIZE = 5;
        public static readonly int STATE1EMPLOYERIDNUMBER_SIZE = 5;
        public static readonly int STATE2ABBREVIATION_SIZE = 5;
        public static readonly int STATE2EMPLOYERIDNUMBER_SIZE = 5;
        /// <summary>
        /// Locality names use the same length as the other longer text columns.
        /// </summary>
        public static readonly int LOCALITY1_SIZE = 50;
        public static readonly int LOCALITY2_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot fields: each holds the value as last loaded or reset, and Save compares each
        /// property against its snapshot to decide what an update sends; only the constructor, Init
        /// and Delete assign them.
        /// </summary>
        private int _seqNum;
        private string _employeeTaxId;
        private string _firstName;
        private string _lastName;
        private string _suffix;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private string _zipExt;
        /// <summary>
        /// Amounts are doubles compared with exact != in Save, so any difference at all, however
        /// small, counts as a change.
        /// </summary>
        private double _wagesTipsOtherCompensation;
        private double _federalIncomeTaxWithheld;
        private double _socialSecurityWages;
        private double _socialSecurityTaxWithheld;
        private double _medicareWagesAndTips;
        private double _medicareTaxWithheld;
        private double _socialSecurityTips;
        private double _allocatedTips;
        private double _dependentCareBenefits;
        private double _nonQualifiedPlans;
        /// <summary>
        /// Each code is a string snapshot paired with a double amount snapshot; the two halves of a
        /// pair are tracked independently.
        /// </summary>
        private string _box12ACode;
        private double _box12AAmount;
        private string _box12BCode;
        private double _box12BAmount;
        private string _box12CCode;
        private double _box12CAmount;
        private string _box12DCode;
        private double _box12DAmount;
        /// <summary>
        /// Stored as bytes in the table; Init converts each byte to bool.
        /// </summary>
        private bool _isStatutoryEmployee;
        private bool _isRetirementPlan;
        private bool _isThirdPartySickPay;
        private string _other;
        private string _state1Abbreviation;
        private string _state1EmployerIdNumber;
        private double _state1Wages;
        private double _state1IncomeTax;
        private string _state2Abbreviation;
        private string _state2EmployerIdNumber;
        private double _state2Wages;
        private double _state2IncomeTax;
        /// <summary>
        /// Snapshots of the two locality groups, in the wages, tax, name order used throughout the
        /// class.
        /// </summary>
        private double _locality1Wages;
        private double _locality1IncomeTax;
        private string _locality1;
        private double _locality2Wages;
        private double _locality2IncomeTax;
        private string _locality2;
        /// <summary>
        /// Audit snapshots; Delete clears them along with the key, and Init overwrites them on
        /// every load.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Save's timestamp check reads the LastChangedDateTime property rather than this field;
        /// they stay equal unless internal code changes the property directly.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Gives every property and its snapshot the same empty or zero value, so a fresh object
        /// has no pending changes and SeqNum 0 marks it unsaved; AddOnInit(true) is called only
        /// after all of them are set.
        /// </summary>
        public TaxFormW2()
        {
            SeqNum = _seqNum = 0;
            EmployeeTaxId = _employeeTaxId = "";
            FirstName = _firstName = "";
            LastName = _lastName = "";
            Suffix = _suffix = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            ZipExt = _zipExt = "";
            WagesTipsOtherCompensation = _wagesTipsOtherCompensation = 0;
            FederalIncomeTaxWithheld = _federalIncomeTaxWithheld = 0;
            SocialSecurityWages = _socialSecurityWages = 0;
            SocialSecurityTaxWithheld = _socialSecurityTaxWithheld = 0;
            MedicareWagesAndTips = _medicareWagesAndTips = 0;
            MedicareTaxWithheld = _medicareTaxWithheld = 0;
            SocialSecurityTips = _socialSecurityTips = 0;
            AllocatedTips = _allocatedTips = 0;
            DependentCareBenefits = _dependentCareBenefits = 0;
            NonQualifiedPlans = _nonQualifiedPlans = 0;
            Box12ACode = _box12ACode = "";
            Box12AAmount = _box12AAmount = 0;
            Box12BCode = _box12BCode = "";
            Box12BAmount = _box12BAmount = 0;
            Box12CCode = _box12CCode = "";
            Box12CAmount = _box12CAmount = 0;
            Box12DCode = _box12DCode = "";
            Box12DAmount = _box12DAmount = 0;
            IsStatutoryEmployee = _isStatutoryEmployee = false;
            IsRetirementPlan = _isRetirementPlan = false;
            IsThirdPartySickPay = _isThirdPartySickPay = false;
            Other = _other = "";
            State1Abbreviation = _state1Abbreviation = "";
            State1EmployerIdNumber = _state1EmployerIdNumber = "";
            State1Wages = _state1Wages = 0;
            State1IncomeTax = _state1IncomeTax = 0;
            State2Abbreviation = _state2Abbreviation = "";
            State2EmployerIdNumber = _state2EmployerIdNumber = "";
            State2Wages = _state2Wages = 0;
            State2IncomeTax = _state2IncomeTax = 0;
            Locality1Wages = _locality1Wages = 0;
            Locality1IncomeTax = _locality1IncomeTax = 0;
            Locality1 = _locality1 = "";
            Locality2Wages = _locality2Wages = 0;
            Locality2IncomeTax = _locality2IncomeTax = 0;
            Locality2 = _locality2 = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit is called last so it sees the fully defaulted object.
            AddOnInit(true);
        }

        /// <summary>
        /// this() runs first, with its defaults and AddOnInit(true); Init then replaces every value
        /// from the reader's current row and AddOnInit(false) runs after it, so objects built from
        /// a reader get both calls. The reader must already be positioned on a row.
        /// </summary>
        internal TaxFormW2(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Sets each property and its snapshot from the same value, so Save finds no changes right
        /// after a load or Refresh; the ordinals 0 to 50 must follow BASE_QUERY column for column.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The key is read with GetInt32, so column 0 must be a non-null int.
            SeqNum = _seqNum = rs.GetInt32(0);
            // GetString throws on a database NULL, so every text column read this way must hold a
            // value for the row to load at all.
            EmployeeTaxId = _employeeTaxId = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Suffix = _suffix = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            ZipExt = _zipExt = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            // GetDouble needs a float column and also throws on NULL, so every amount column must
            // be filled.
            WagesTipsOtherCompensation = _wagesTipsOtherCompensation = rs.GetDouble(11);
            FederalIncomeTaxWithheld = _federalIncomeTaxWithheld = rs.GetDouble(12);
            SocialSecurityWages = _socialSecurityWages = rs.GetDouble(13);
            SocialSecurityTaxWithheld = _socialSecurityTaxWithheld = rs.GetDouble(14);
            MedicareWagesAndTips = _medicareWagesAndTips = rs.GetDouble(15);
            MedicareTaxWithheld = _medicareTaxWithheld = rs.GetDouble(16);
            SocialSecurityTips = _socialSecurityTips = rs.GetDouble(17);
            AllocatedTips = _allocatedTips = rs.GetDouble(18);
            DependentCareBenefits = _dependentCareBenefits = rs.GetDouble(19);
            NonQualifiedPlans = _nonQualifiedPlans = rs.GetDouble(20);
            // Codes and amounts alternate here, 21 to 28, in the same order BASE_QUERY lists them.
            Box12ACode = _box12ACode = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Box12AAmount = _box12AAmount = rs.GetDouble(22);
            Box12BCode = _box12BCode = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Box12BAmount = _box12BAmount = rs.GetDouble(24);
            Box12CCode = _box12CCode = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Box12CAmount = _box12CAmount = rs.GetDouble(26);
            Box12DCode = _box12DCode = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Box12DAmount = _box12DAmount = rs.GetDouble(28);
            // GetByte needs each flag column to come back as a byte; the value is then converted
            // to bool through Utilities.ConvertType.
            IsStatutoryEmployee = _isStatutoryEmployee = Utilities.ConvertType<bool>(rs.GetByte(29), false);
            IsRetirementPlan = _isRetirementPlan = Utilities.ConvertType<bool>(rs.GetByte(30), false);
            IsThirdPartySickPay = _isThirdPartySickPay = Utilities.ConvertType<bool>(rs.GetByte(31), false);
            Other = _other = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            State1Abbreviation = _state1Abbreviation = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            State1EmployerIdNumber = _state1EmployerIdNumber = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            State1Wages = _state1Wages = rs.GetDouble(35);
            State1IncomeTax = _state1IncomeTax = rs.GetDouble(36);
            State2Abbreviation = _state2Abbreviation = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            State2EmployerIdNumber = _state2EmployerIdNumber = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            State2Wages = _state2Wages = rs.GetDouble(39);
            State2IncomeTax = _state2IncomeTax = rs.GetDouble(40);
            // Ordinals 41 to 46 read wages, tax and name for each locality, matching the column
            // order in BASE_QUERY.
            Locality1Wages = _locality1Wages = rs.GetDouble(41);
            Locality1IncomeTax = _locality1IncomeTax = rs.GetDouble(42);
            Locality1 = _locality1 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            Locality2Wages = _locality2Wages = rs.GetDouble(44);
            Locality2IncomeTax = _locality2IncomeTax = rs.GetDouble(45);
            Locality2 = _locality2 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            // The timestamps are the only columns here that may be NULL; GetNullableDate returns
            // null for them.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 48);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 50);
        }

        /// <summary>
        /// Settable only inside this assembly; 0 means no stored row, and only Save's insert
        /// branch, Delete and Init change it in this class.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Editable values; any change made here shows up in Save when it compares the property
        /// with its snapshot.
        /// </summary>
        public string EmployeeTaxId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string ZipExt { get; set; }
        public double WagesTipsOtherCompensation { get; set; }
        public double FederalIncomeTaxWithheld { get; set; }
        public double SocialSecurityWages { get; set; }
        public double SocialSecurityTaxWithheld { get; set; }
        public double MedicareWagesAndTips { get; set; }
        public double MedicareTaxWithheld { get; set; }
        public double SocialSecurityTips { get; set; }
        public double AllocatedTips { get; set; }
        public double DependentCareBenefits { get; set; }
        public double NonQualifiedPlans { get; set; }
        /// <summary>
        /// Each code is paired with the amount that follows it.
        /// </summary>
        public string Box12ACode { get; set; }
        public double Box12AAmount { get; set; }
        public string Box12BCode { get; set; }
        public double Box12BAmount { get; set; }
        public string Box12CCode { get; set; }
        public double Box12CAmount { get; set; }
        public string Box12DCode { get; set; }
        public double Box12DAmount { get; set; }
        /// <summary>
        /// Plain bool properties; Save sends them as bool parameters even though Init reads them as
        /// bytes.
        /// </summary>
        public bool IsStatutoryEmployee { get; set; }
        public bool IsRetirementPlan { get; set; }
        public bool IsThirdPartySickPay { get; set; }
        public string Other { get; set; }
        public string State1Abbreviation { get; set; }
        public string State1EmployerIdNumber { get; set; }
        public double State1Wages { get; set; }
        public double State1IncomeTax { get; set; }
        public string State2Abbreviation { get; set; }
        public string State2EmployerIdNumber { get; set; }
        public double State2Wages { get; set; }
        public double State2IncomeTax { get; set; }
        /// <summary>
        /// Locality properties; a name and its amounts are compared and sent independently.
        /// </summary>
        public double Locality1Wages { get; set; }
        public double Locality1IncomeTax { get; set; }
        public string Locality1 { get; set; }
        public double Locality2Wages { get; set; }
        public double Locality2IncomeTax { get; set; }
        public string Locality2 { get; set; }
        /// <summary>
        /// Internal setters, and Save sends none of these; they change only through Init or the
        /// reset in Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Based on the key alone, with no query: a key of 0 reads as not stored, any other value
        /// as stored.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// The inverse of ExistsInDatabase, so it is true exactly when SeqNum is 0.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key rendered as text; "0" for an unsaved object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        /// <summary>
        /// The table name constant.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response is tagged Update or Insert from the state before the write; an insert
            // that sets SeqNum is still reported as an Insert.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // A single command carries every parameter added below and is disposed when the
                // block ends, including on an exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and before any SQL is built, so both see the
                    // object as PreSave leaves it.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Skipped entirely when skipValidation is true.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When IsError is set, by PreSave or validation, nothing is written and
                    // PostSave is not called.
                    if (!ores.IsError)
                    {
                        // Remains null when an update has nothing to write, which the code below
                        // uses to skip recording and reloading.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Collects ",[Column]=@Column" for each changed column, plus its
                            // parameter; Substring(1) later drops the first comma. Example:
                            // changing only SocialSecurityWages and Box12BCode gives
                            // ",[SocialSecurityWages]=@SocialSecurityWages,[Box12BCode]=@Box12BCode".
                            string set = "";
                            // String != compares contents, so a value edited and then set back to
                            // what was loaded is not sent, while null differs from a loaded "" and
                            // is sent.
                            if (EmployeeTaxId != _employeeTaxId) { set += ",[EmployeeTaxId]=@EmployeeTaxId"; SqlHelper.AddWithValue(cmd, "@EmployeeTaxId", SqlDbType.VarChar, EMPLOYEETAXID_SIZE, EvalSqlString(false, true, EmployeeTaxId)); }
                            if (FirstName != _firstName) { set += ",[FirstName]=@FirstName"; SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName)); }
                            if (LastName != _lastName) { set += ",[LastName]=@LastName"; SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName)); }
                            if (Suffix != _suffix) { set += ",[Suffix]=@Suffix"; SqlHelper.AddWithValue(cmd, "@Suffix", SqlDbType.VarChar, SUFFIX_SIZE, EvalSqlString(false, true, Suffix)); }
                            if (Address1 != _address1) { set += ",[Address1]=@Address1"; SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1)); }
                            if (Address2 != _address2) { set += ",[Address2]=@Address2"; SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2)); }
                            if (City != _city) { set += ",[City]=@City"; SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City)); }
                            if (State != _state) { set += ",[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State)); }
                            if (Zip != _zip) { set += ",[Zip]=@Zip"; SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip)); }
                            if (ZipExt != _zipExt) { set += ",[ZipExt]=@ZipExt"; SqlHelper.AddWithValue(cmd, "@ZipExt", SqlDbType.VarChar, ZIPEXT_SIZE, EvalSqlString(false, true, ZipExt)); }
                            // Amount parameters go through the untyped overload, without an
                            // explicit SQL type or size.
                            if (WagesTipsOtherCompensation != _wagesTipsOtherCompensation) { set += ",[WagesTipsOtherCompensation]=@WagesTipsOtherCompensation"; SqlHelper.AddWithValue(cmd, "@WagesTipsOtherCompensation", WagesTipsOtherCompensation); }
                            if (FederalIncomeTaxWithheld != _federalIncomeTaxWithheld) { set += ",[FederalIncomeTaxWithheld]=@FederalIncomeTaxWithheld"; SqlHelper.AddWithValue(cmd, "@FederalIncomeTaxWithheld", FederalIncomeTaxWithheld); }
                            if (SocialSecurityWages != _socialSecurityWages) { set += ",[SocialSecurityWages]=@SocialSecurityWages"; SqlHelper.AddWithValue(cmd, "@SocialSecurityWages", SocialSecurityWages); }
                            if (SocialSecurityTaxWithheld != _socialSecurityTaxWithheld) { set += ",[SocialSecurityTaxWithheld]=@SocialSecurityTaxWithheld"; SqlHelper.AddWithValue(cmd, "@SocialSecurityTaxWithheld", SocialSecurityTaxWithheld); }
                            if (MedicareWagesAndTips != _medicareWagesAndTips) { set += ",[MedicareWagesAndTips]=@MedicareWagesAndTips"; SqlHelper.AddWithValue(cmd, "@MedicareWagesAndTips", MedicareWagesAndTips); }
                            if (MedicareTaxWithheld != _medicareTaxWithheld) { set += ",[MedicareTaxWithheld]=@MedicareTaxWithheld"; SqlHelper.AddWithValue(cmd, "@MedicareTaxWithheld", MedicareTaxWithheld); }
                            if (SocialSecurityTips != _socialSecurityTips) { set += ",[SocialSecurityTips]=@SocialSecurityTips"; SqlHelper.AddWithValue(cmd, "@SocialSecurityTips", SocialSecurityTips); }
                            if (AllocatedTips != _allocatedTips) { set += ",[AllocatedTips]=@AllocatedTips"; SqlHelper.AddWithValue(cmd, "@AllocatedTips", AllocatedTips); }
                            if (DependentCareBenefits != _dependentCareBenefits) { set += ",[DependentCareBenefits]=@DependentCareBenefits"; SqlHelper.AddWithValue(cmd, "@DependentCareBenefits", DependentCareBenefits); }
                            if (NonQualifiedPlans != _nonQualifiedPlans) { set += ",[NonQualifiedPlans]=@NonQualifiedPlans"; SqlHelper.AddWithValue(cmd, "@NonQualifiedPlans", NonQualifiedPlans); }
                            // The code half of pair A; its amount is checked separately on the
                            // next line.
                            if (Box12ACode != _box12ACode) { set += ",[Box12ACode]=@Box12ACode"; SqlHelper.AddWithValue(cmd, "@Box12ACode", SqlDbType.VarChar, BOX12ACODE_SIZE, EvalSqlString(false, true, Box12ACode)); }
                            if (Box12AAmount != _box12AAmount) { set += ",[Box12AAmount]=@Box12AAmount"; SqlHelper.AddWithValue(cmd, "@Box12AAmount", Box12AAmount); }
                            if (Box12BCode != _box12BCode) { set += ",[Box12BCode]=@Box12BCode"; SqlHelper.AddWithValue(cmd, "@Box12BCode", SqlDbType.VarChar, BOX12BCODE_SIZE, EvalSqlString(false, true, Box12BCode)); }
                            if (Box12BAmount != _box12BAmount) { set += ",[Box12BAmount]=@Box12BAmount"; SqlHelper.AddWithValue(cmd, "@Box12BAmount", Box12BAmount); }
                            if (Box12CCode != _box12CCode) { set += ",[Box12CCode]=@Box12CCode"; SqlHelper.AddWithValue(cmd, "@Box12CCode", SqlDbType.VarChar, BOX12CCODE_SIZE, EvalSqlString(false, true, Box12CCode)); }
                            if (Box12CAmount != _box12CAmount) { set += ",[Box12CAmount]=@Box12CAmount"; SqlHelper.AddWithValue(cmd, "@Box12CAmount", Box12CAmount); }
                            if (Box12DCode != _box12DCode) { set += ",[Box12DCode]=@Box12DCode"; SqlHelper.AddWithValue(cmd, "@Box12DCode", SqlDbType.VarChar, BOX12DCODE_SIZE, EvalSqlString(false, true, Box12DCode)); }
                            if (Box12DAmount != _box12DAmount) { set += ",[Box12DAmount]=@Box12DAmount"; SqlHelper.AddWithValue(cmd, "@Box12DAmount", Box12DAmount); }
                            // Flags are compared as bools against the converted snapshots.
                            if (IsStatutoryEmployee != _isStatutoryEmployee) { set += ",[IsStatutoryEmployee]=@IsStatutoryEmployee"; SqlHelper.AddWithValue(cmd, "@IsStatutoryEmployee", IsStatutoryEmployee); }
                            if (IsRetirementPlan != _isRetirementPlan) { set += ",[IsRetirementPlan]=@IsRetirementPlan"; SqlHelper.AddWithValue(cmd, "@IsRetirementPlan", IsRetirementPlan); }
                            if (IsThirdPartySickPay != _isThirdPartySickPay) { set += ",[IsThirdPartySickPay]=@IsThirdPartySickPay"; SqlHelper.AddWithValue(cmd, "@IsThirdPartySickPay", IsThirdPartySickPay); }
                            // Other is a VarChar column like the codes and uses the same parameter
                            // length.
                            if (Other != _other) { set += ",[Other]=@Other"; SqlHelper.AddWithValue(cmd, "@Other", SqlDbType.VarChar, OTHER_SIZE, EvalSqlString(false, true, Other)); }
                            if (State1Abbreviation != _state1Abbreviation) { set += ",[State1Abbreviation]=@State1Abbreviation"; SqlHelper.AddWithValue(cmd, "@State1Abbreviation", SqlDbType.VarChar, STATE1ABBREVIATION_SIZE, EvalSqlString(false, true, State1Abbreviation)); }
                            if (State1EmployerIdNumber != _state1EmployerIdNumber) { set += ",[State1EmployerIdNumber]=@State1EmployerIdNumber"; SqlHelper.AddWithValue(cmd, "@State1EmployerIdNumber", SqlDbType.VarChar, STATE1EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State1EmployerIdNumber)); }
                            if (State1Wages != _state1Wages) { set += ",[State1Wages]=@State1Wages"; SqlHelper.AddWithValue(cmd, "@State1Wages", State1Wages); }
                            if (State1IncomeTax != _state1IncomeTax) { set += ",[State1IncomeTax]=@State1IncomeTax"; SqlHelper.AddWithValue(cmd, "@State1IncomeTax", State1IncomeTax); }
                            if (State2Abbreviation != _state2Abbreviation) { set += ",[State2Abbreviation]=@State2Abbreviation"; SqlHelper.AddWithValue(cmd, "@State2Abbreviation", SqlDbType.VarChar, STATE2ABBREVIATION_SIZE, EvalSqlString(false, true, State2Abbreviation)); }
                            if (State2EmployerIdNumber != _state2EmployerIdNumber) { set += ",[State2EmployerIdNumber]=@State2EmployerIdNumber"; SqlHelper.AddWithValue(cmd, "@State2EmployerIdNumber", SqlDbType.VarChar, STATE2EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State2EmployerIdNumber)); }
                            if (State2Wages != _state2Wages) { set += ",[State2Wages]=@State2Wages"; SqlHelper.AddWithValue(cmd, "@State2Wages", State2Wages); }
                            if (State2IncomeTax != _state2IncomeTax) { set += ",[State2IncomeTax]=@State2IncomeTax"; SqlHelper.AddWithValue(cmd, "@State2IncomeTax", State2IncomeTax); }
                            // Locality amounts and names follow the same compare-then-append
                            // pattern as every other column.
                            if (Locality1Wages != _locality1Wages) { set += ",[Locality1Wages]=@Locality1Wages"; SqlHelper.AddWithValue(cmd, "@Locality1Wages", Locality1Wages); }
                            if (Locality1IncomeTax != _locality1IncomeTax) { set += ",[Locality1IncomeTax]=@Locality1IncomeTax"; SqlHelper.AddWithValue(cmd, "@Locality1IncomeTax", Locality1IncomeTax); }
                            if (Locality1 != _locality1) { set += ",[Locality1]=@Locality1"; SqlHelper.AddWithValue(cmd, "@Locality1", SqlDbType.VarChar, LOCALITY1_SIZE, EvalSqlString(false, true, Locality1)); }
                            if (Locality2Wages != _locality2Wages) { set += ",[Locality2Wages]=@Locality2Wages"; SqlHelper.AddWithValue(cmd, "@Locality2Wages", Locality2Wages); }
                            if (Locality2IncomeTax != _locality2IncomeTax) { set += ",[Locality2IncomeTax]=@Locality2IncomeTax"; SqlHelper.AddWithValue(cmd, "@Locality2IncomeTax", Locality2IncomeTax); }
                            if (Locality2 != _locality2) { set += ",[Locality2]=@Locality2"; SqlHelper.AddWithValue(cmd, "@Locality2", SqlDbType.VarChar, LOCALITY2_SIZE, EvalSqlString(false, true, Locality2)); }
                            // With no differing property there is no UPDATE and res stays null.
                            if (set.Length > 0)
                            {
                                // For a loaded timestamp the guard reads
                                // "[LastChangedDateTime]=@LastChangedDateTime"; when the loaded
                                // value was null it reads "IS NULL", because "= NULL" never
                                // matches a row in SQL. A row changed in storage after this object
                                // loaded it no longer matches either form.
                                cmd.CommandText = "UPDATE [dbo].[TaxFormW2] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // Added after the SET parameters; no column parameter uses this
                                // name.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The timestamp parameter exists only when the WHERE clause refers
                                // to it.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The result is inspected through res.IsError below rather than
                                // from an exception.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Lists the 46 editable columns; SeqNum comes back as the new
                            // identity, and the audit columns, which are not sent, reach the
                            // object through the Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[TaxFormW2] ([EmployeeTaxId],[FirstName],[LastName],[Suffix],[Address1],[Address2],[City],[State],[Zip],[ZipExt],[WagesTipsOtherCompensation],[FederalIncomeTaxWithheld],[SocialSecurityWages],[SocialSecurityTaxWithheld],[MedicareWagesAndTips],[MedicareTaxWithheld],[SocialSecurityTips],[AllocatedTips],[DependentCareBenefits],[NonQualifiedPlans],[Box12ACode],[Box12AAmount],[Box12BCode],[Box12BAmount],[Box12CCode],[Box12CAmount],[Box12DCode],[Box12DAmount],[IsStatutoryEmployee],[IsRetirementPlan],[IsThirdPartySickPay],[Other],[State1Abbreviation],[State1EmployerIdNumber],[State1Wages],[State1IncomeTax],[State2Abbreviation],[State2EmployerIdNumber],[State2Wages],[State2IncomeTax],[Locality1Wages],[Locality1IncomeTax],[Locality1],[Locality2Wages],[Locality2IncomeTax],[Locality2]) VALUES (@EmployeeTaxId,@FirstName,@LastName,@Suffix,@Address1,@Address2,@City,@State,@Zip,@ZipExt,@WagesTipsOtherCompensation,@FederalIncomeTaxWithheld,@SocialSecurityWages,@SocialSecurityTaxWithheld,@MedicareWagesAndTips,@MedicareTaxWithheld,@SocialSecurityTips,@AllocatedTips,@DependentCareBenefits,@NonQualifiedPlans,@Box12ACode,@Box12AAmount,@Box12BCode,@Box12BAmount,@Box12CCode,@Box12CAmount,@Box12DCode,@Box12DAmount,@IsStatutoryEmployee,@IsRetirementPlan,@IsThirdPartySickPay,@Other,@State1Abbreviation,@State1EmployerIdNumber,@State1Wages,@State1IncomeTax,@State2Abbreviation,@State2EmployerIdNumber,@State2Wages,@State2IncomeTax,@Locality1Wages,@Locality1IncomeTax,@Locality1,@Locality2Wages,@Locality2IncomeTax,@Locality2)";
                            // Every property is sent on insert, changed or not, in the same order
                            // as the column list.
                            SqlHelper.AddWithValue(cmd, "@EmployeeTaxId", SqlDbType.VarChar, EMPLOYEETAXID_SIZE, EvalSqlString(false, true, EmployeeTaxId));
                            SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(cmd, "@Suffix", SqlDbType.VarChar, SUFFIX_SIZE, EvalSqlString(false, true, Suffix));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@ZipExt", SqlDbType.VarChar, ZIPEXT_SIZE, EvalSqlString(false, true, ZipExt));
                            // Amounts and flags go through the untyped overload, as in the update
                            // branch.
                            SqlHelper.AddWithValue(cmd, "@WagesTipsOtherCompensation", WagesTipsOtherCompensation);
                            SqlHelper.AddWithValue(cmd, "@FederalIncomeTaxWithheld", FederalIncomeTaxWithheld);
                            SqlHelper.AddWithValue(cmd, "@SocialSecurityWages", SocialSecurityWages);
                            SqlHelper.AddWithValue(cmd, "@SocialSecurityTaxWithheld", SocialSecurityTaxWithheld);
                            SqlHelper.AddWithValue(cmd, "@MedicareWagesAndTips", MedicareWagesAndTips);
                            SqlHelper.AddWithValue(cmd, "@MedicareTaxWithheld", MedicareTaxWithheld);
                            SqlHelper.AddWithValue(cmd, "@SocialSecurityTips", SocialSecurityTips);
                            SqlHelper.AddWithValue(cmd, "@AllocatedTips", AllocatedTips);
                            SqlHelper.AddWithValue(cmd, "@DependentCareBenefits", DependentCareBenefits);
                            SqlHelper.AddWithValue(cmd, "@NonQualifiedPlans", NonQualifiedPlans);
                            SqlHelper.AddWithValue(cmd, "@Box12ACode", SqlDbType.VarChar, BOX12ACODE_SIZE, EvalSqlString(false, true, Box12ACode));
                            SqlHelper.AddWithValue(cmd, "@Box12AAmount", Box12AAmount);
                            SqlHelper.AddWithValue(cmd, "@Box12BCode", SqlDbType.VarChar, BOX12BCODE_SIZE, EvalSqlString(false, true, Box12BCode));
                            SqlHelper.AddWithValue(cmd, "@Box12BAmount", Box12BAmount);
                            SqlHelper.AddWithValue(cmd, "@Box12CCode", SqlDbType.VarChar, BOX12CCODE_SIZE, EvalSqlString(false, true, Box12CCode));
                            SqlHelper.AddWithValue(cmd, "@Box12CAmount", Box12CAmount);
                            SqlHelper.AddWithValue(cmd, "@Box12DCode", SqlDbType.VarChar, BOX12DCODE_SIZE, EvalSqlString(false, true, Box12DCode));
                            SqlHelper.AddWithValue(cmd, "@Box12DAmount", Box12DAmount);
                            SqlHelper.AddWithValue(cmd, "@IsStatutoryEmployee", IsStatutoryEmployee);
                            SqlHelper.AddWithValue(cmd, "@IsRetirementPlan", IsRetirementPlan);
                            SqlHelper.AddWithValue(cmd, "@IsThirdPartySickPay", IsThirdPartySickPay);
                            SqlHelper.AddWithValue(cmd, "@Other", SqlDbType.VarChar, OTHER_SIZE, EvalSqlString(false, true, Other));
                            SqlHelper.AddWithValue(cmd, "@State1Abbreviation", SqlDbType.VarChar, STATE1ABBREVIATION_SIZE, EvalSqlString(false, true, State1Abbreviation));
                            SqlHelper.AddWithValue(cmd, "@State1EmployerIdNumber", SqlDbType.VarChar, STATE1EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State1EmployerIdNumber));
                            SqlHelper.AddWithValue(cmd, "@State1Wages", State1Wages);
                            SqlHelper.AddWithValue(cmd, "@State1IncomeTax", State1IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@State2Abbreviation", SqlDbType.VarChar, STATE2ABBREVIATION_SIZE, EvalSqlString(false, true, State2Abbreviation));
                            SqlHelper.AddWithValue(cmd, "@State2EmployerIdNumber", SqlDbType.VarChar, STATE2EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State2EmployerIdNumber));
                            SqlHelper.AddWithValue(cmd, "@State2Wages", State2Wages);
                            SqlHelper.AddWithValue(cmd, "@State2IncomeTax", State2IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@Locality1Wages", Locality1Wages);
                            SqlHelper.AddWithValue(cmd, "@Locality1IncomeTax", Locality1IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@Locality1", SqlDbType.VarChar, LOCALITY1_SIZE, EvalSqlString(false, true, Locality1));
                            SqlHelper.AddWithValue(cmd, "@Locality2Wages", Locality2Wages);
                            SqlHelper.AddWithValue(cmd, "@Locality2IncomeTax", Locality2IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@Locality2", SqlDbType.VarChar, LOCALITY2_SIZE, EvalSqlString(false, true, Locality2));
                            // Returns the identity of the new row in res.Identity when it
                            // succeeds.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Must happen before Refresh, which finds the row by SeqNum; when
                                // the insert fails SeqNum stays 0, so the object remains unsaved
                                // and a retry inserts again.
                                SeqNum = res.Identity;
                            }
                        }
                        // Null only when an update had nothing to send; then no result is recorded
                        // and no reload runs, though PostSave still does.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading resets properties and snapshots together and brings
                                // back the stored LastChangedDateTime, so the next update's guard
                                // compares against the current value. The bool result is ignored;
                                // if the reload fails the snapshots keep the values from before
                                // the save.
                                Refresh();
                            }
                        }
                        // Runs whenever validation passed, even if the write reported an error or
                        // was skipped for lack of changes.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, validation or SQL are logged and recorded under "Save";
                // the caller gets the response, not an exception.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Rereads the row for the current key and returns true only if a row was read; with SeqNum
        /// 0, a deleted row or a logged exception it returns false and changes nothing.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends with a space, so the WHERE clause appends directly;
                    // since it reads WITH(NOLOCK), the reload may see uncommitted data from
                    // another transaction.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    // The reader is closed by the using block before the command is disposed.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // A single Read, so only the first matching row is loaded.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the false return is the caller's sole signal of failure.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static TaxFormW2 Get(int seqNum)
        {
            // Binds seqNum as @P0 and returns the first object, or null when Query gives an empty
            // list.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<TaxFormW2> Query(string sql, params object[] values)
        {
            // Built up row by row; an exception during reading leaves the rows already read in the
            // list that is returned.
            List<TaxFormW2> list = new List<TaxFormW2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Binds values by position, so Query(sql, 5) sets @P0 to 5; the SQL text must
                    // use @P0, @P1 and so on.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row passes through the reader constructor, so every object
                            // starts with no pending changes.
                            list.Add(new TaxFormW2(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validates with ModelOperation.Delete unless skipped; there is no pre-delete hook, and
        /// PostDelete runs after the result is recorded, error or not, and before the local reset.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                // Skipped entirely when skipValidation is true.
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Matches the key alone, without the LastChangedDateTime guard that Save
                        // uses, so the row is removed even if it changed after this object loaded
                        // it.
                        cmd.CommandText = "DELETE FROM [dbo].[TaxFormW2] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete sees the key and audit values still set, since the reset
                        // below comes afterwards.
                        PostDelete(ores);
                        // Data properties and their snapshots keep their values, so a later Save
                        // inserts a copy of them under a new key.
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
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
                // Logged and recorded under "Delete"; the response is returned rather than the
                // exception thrown.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Always the fixed class name, with no key, so the result cannot distinguish two objects.
        /// </summary>
        public override string ToString()
        {
            return "TaxFormW2";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the boxed int keys by value.
            return obj is TaxFormW2 && Equals(((TaxFormW2)obj).SeqNum, SeqNum);
        }

        /// <summary>
        /// Hash follows SeqNum, so it changes when an insert assigns the key or Delete resets it;
        /// an object placed in a HashSet or used as a Dictionary key beforehand is then no longer
        /// found.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[TaxFormW2].[SeqNum]," + //0
            "[TaxFormW2].[EmployeeTaxId]," + //1
            "[TaxFormW2].[FirstName]," + //2
            "[TaxFormW2].[LastName]," + //3
            "[TaxFormW2].[Suffix]," + //4
            "[TaxFormW2].[Address1]," + //5
            "[TaxFormW2].[Address2]," + //6
            "[TaxFormW2].[City]," + //7
            "[TaxFormW2].[State]," + //8
            "[TaxFormW2].[Zip]," + //9
            "[TaxFormW2].[ZipExt]," + //10
            "[TaxFormW2].[WagesTipsOtherCompensation]," + //11
            "[TaxFormW2].[FederalIncomeTaxWithheld]," + //12
            "[TaxFormW2].[SocialSecurityWages]," + //13
            "[TaxFormW2].[SocialSecurityTaxWithheld]," + //14
            "[TaxFormW2].[MedicareWagesAndTips]," + //15
            "[TaxFormW2].[MedicareTaxWithheld]," + //16
            "[TaxFormW2].[SocialSecurityTips]," + //17
            "[TaxFormW2].[AllocatedTips]," + //18
            "[TaxFormW2].[DependentCareBenefits]," + //19
            "[TaxFormW2].[NonQualifiedPlans]," + //20
            "[TaxFormW2].[Box12ACode]," + //21
            "[TaxFormW2].[Box12AAmount]," + //22
            "[TaxFormW2].[Box12BCode]," + //23
            "[TaxFormW2].[Box12BAmount]," + //24
            "[TaxFormW2].[Box12CCode]," + //25
            "[TaxFormW2].[Box12CAmount]," + //26
            "[TaxFormW2].[Box12DCode]," + //27
            "[TaxFormW2].[Box12DAmount]," + //28
            "[TaxFormW2].[IsStatutoryEmployee]," + //29
            "[TaxFormW2].[IsRetirementPlan]," + //30
            "[TaxFormW2].[IsThirdPartySickPay]," + //31
            "[TaxFormW2].[Other]," + //32
            "[TaxFormW2].[State1Abbreviation]," + //33
            "[TaxFormW2].[State1EmployerIdNumber]," + //34
            "[TaxFormW2].[State1Wages]," + //35
            "[TaxFormW2].[State1IncomeTax]," + //36
            "[TaxFormW2].[State2Abbreviation]," + //37
            "[TaxFormW2].[State2EmployerIdNumber]," + //38
            "[TaxFormW2].[State2Wages]," + //39
            "[TaxFormW2].[State2IncomeTax]," + //40
            "[TaxFormW2].[Locality1Wages]," + //41
            "[TaxFormW2].[Locality1IncomeTax]," + //42
            "[TaxFormW2].[Locality1]," + //43
            "[TaxFormW2].[Locality2Wages]," + //44
            "[TaxFormW2].[Locality2IncomeTax]," + //45
            "[TaxFormW2].[Locality2]," + //46
            "[TaxFormW2].[InsertedBy]," + //47
            "[TaxFormW2].[InsertedDateTime]," + //48
            "[TaxFormW2].[LastChangedBy]," + //49
            "[TaxFormW2].[LastChangedDateTime] " + //50
            "FROM [dbo].[TaxFormW2] WITH(NOLOCK) ";
    }
}
