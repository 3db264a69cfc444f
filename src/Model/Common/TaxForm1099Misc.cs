/*
 * Maps one row of the TaxForm1099Misc table, a recipient's identity and address, filing flags,
 * money amounts and two state sections, to an object with load, save, reload and delete. Init is
 * the only reader of a row: it fills each public property and its private snapshot copy by
 * ordinal, in the column order BASE_QUERY fixes. Save inserts all 34 writable columns for a new
 * object, or updates just the columns whose property differs from its snapshot, guarded by the
 * stored LastChangedDateTime; either way Refresh then reruns Init. SeqNum is the key behind
 * insert-versus-update, Equals and GetHashCode.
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
    /// Model for one stored 1099-MISC statement.
    /// </summary>
    public class TaxForm1099Misc : AbstractModel
    {
        /// <summary>
        /// Logger for this class; the exceptions caught in Save, Refresh, Delete and Query are
        /// written here and not rethrown.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxForm1099Misc).FullName);

        /// <summary>
        /// Table name, returned as DefaultFriendlyName; the SQL text below writes the table name
        /// literally and does not use this field.
        /// </summary>
        public static readonly string TABLE = "TaxForm1099Misc";
        /// <summary>
        /// Column-name constants for outside callers. The SQL below spells every column name
        /// literally, so renaming a column means changing both these constants and the SQL strings.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_RecipientsTaxId = "RecipientsTaxId";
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
        /// These three flags, IsFATCAFiling, Is2ndTIN and IsSalesMoreThan5000, are bool in memory
        /// but are read from the row as bytes in Init.
        /// </summary>
        public static readonly string CN_IsFATCAFiling = "IsFATCAFiling";
        public static readonly string CN_Is2ndTIN = "Is2ndTIN";
        public static readonly string CN_AccountNumber = "AccountNumber";
        /// <summary>
        /// Money columns are held as double in memory and read with GetDouble.
        /// </summary>
        public static readonly string CN_Rents = "Rents";
        public static readonly string CN_Royalties = "Royalties";
        public static readonly string CN_OtherIncome = "OtherIncome";
        public static readonly string CN_FederalIncomeTaxWithheld = "FederalIncomeTaxWithheld";
        public static readonly string CN_FishingBoat = "FishingBoat";
        public static readonly string CN_MedicalPayments = "MedicalPayments";
        public static readonly string CN_IsSalesMoreThan5000 = "IsSalesMoreThan5000";
        public static readonly string CN_SubstitutePayments = "SubstitutePayments";
        public static readonly string CN_CropInsurance = "CropInsurance";
        public static readonly string CN_AttorneyProceeds = "AttorneyProceeds";
        public static readonly string CN_Deferrals409A = "Deferrals409A";
        public static readonly string CN_GoldenParachute = "GoldenParachute";
        public static readonly string CN_NonQualifiedDeferredCompensation = "NonQualifiedDeferredCompensation";
        /// <summary>
        /// Two parallel state sections, each with an abbreviation, an ID number, wages and income
        /// tax. Save compares and writes each of the eight values on its own, so one section can
        /// change without the other.
        /// </summary>
        public static readonly string CN_State1Abbreviation = "State1Abbreviation";
        public static readonly string CN_State1EmployerIdNumber = "State1EmployerIdNumber";
        public static readonly string CN_State1Wages = "State1Wages";
        public static readonly string CN_State1IncomeTax = "State1IncomeTax";
        public static readonly string CN_State2Abbreviation = "State2Abbreviation";
        public static readonly string CN_State2EmployerIdNumber = "State2EmployerIdNumber";
        public static readonly string CN_State2Wages = "State2Wages";
        public static readonly string CN_State2IncomeTax = "State2IncomeTax";
        /// <summary>
        /// The audit columns are read by Init but appear in neither the INSERT nor the UPDATE, so
        /// this class never writes them.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed with the VarChar parameters when the matching string column is written;
        /// for example, Address1 is sent as a VarChar parameter of length 30.
        /// </summary>
        public static readonly int RECIPIENTSTAXID_SIZE = 50;
        public static readonly int FIRSTNAME_SIZE = 50;
        public static readonly int LASTNAME_SIZE = 50;
        public static readonly int SUFFIX_SIZE = 50;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int ZIPEXT_SIZE = 10;
        public static readonly int ACCOUNTNUMBER_SIZE = 50;
        public static readonly int STATE1ABBREVIATION_SIZE = 5;
        public static readonly int STATE1EMPLOYERIDNUMBER_SIZE = 5;
        public static readonly int STATE2ABBREVIATION_SIZE = 5;
        public static readonly int STATE2EMPLOYERIDNUMBER_SIZE = 5;
        /// <summary>
        /// The audit lengths are not used by any write in this class.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of every column as last read by Init, or the constructor defaults. Save
        /// compares each writable property with its snapshot to build the UPDATE, so a snapshot
        /// should only be set where the stored row is known.
        /// </summary>
        private int _seqNum;
        private string _recipientsTaxId;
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
        /// The bool snapshots are compared with != like the rest, so flipping a flag and flipping
        /// it back before Save counts as no change.
        /// </summary>
        private bool _isFATCAFiling;
        private bool _is2ndTIN;
        private string _accountNumber;
        /// <summary>
        /// The amount snapshots are compared exactly as doubles. Setting Rents back to the value it
        /// was loaded with is no change, while any difference, however small, adds Rents to the
        /// UPDATE.
        /// </summary>
        private double _rents;
        private double _royalties;
        private double _otherIncome;
        private double _federalIncomeTaxWithheld;
        private double _fishingBoat;
        private double _medicalPayments;
        private bool _isSalesMoreThan5000;
        private double _substitutePayments;
        private double _cropInsurance;
        private double _attorneyProceeds;
        private double _deferrals409A;
        private double _goldenParachute;
        private double _nonQualifiedDeferredCompensation;
        private string _state1Abbreviation;
        private string _state1EmployerIdNumber;
        private double _state1Wages;
        private double _state1IncomeTax;
        private string _state2Abbreviation;
        private string _state2EmployerIdNumber;
        private double _state2Wages;
        private double _state2IncomeTax;
        /// <summary>
        /// The audit snapshots are set only by Init and cleared by Delete; Save never compares
        /// them.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Each property and its snapshot get the same default, so a new object has no pending
        /// difference. SeqNum 0 marks it as not yet stored.
        /// </summary>
        public TaxForm1099Misc()
        {
            SeqNum = _seqNum = 0;
            RecipientsTaxId = _recipientsTaxId = "";
            FirstName = _firstName = "";
            LastName = _lastName = "";
            Suffix = _suffix = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            ZipExt = _zipExt = "";
            // Flags start false and amounts start at 0, so saving an untouched new object inserts
            // false and zero in those columns and empty strings in the text columns.
            IsFATCAFiling = _isFATCAFiling = false;
            Is2ndTIN = _is2ndTIN = false;
            AccountNumber = _accountNumber = "";
            Rents = _rents = 0;
            Royalties = _royalties = 0;
            OtherIncome = _otherIncome = 0;
            FederalIncomeTaxWithheld = _federalIncomeTaxWithheld = 0;
            FishingBoat = _fishingBoat = 0;
            MedicalPayments = _medicalPayments = 0;
            IsSalesMoreThan5000 = _isSalesMoreThan5000 = false;
            SubstitutePayments = _substitutePayments = 0;
            CropInsurance = _cropInsurance = 0;
            AttorneyProceeds = _attorneyProceeds = 0;
            Deferrals409A = _deferrals409A = 0;
            GoldenParachute = _goldenParachute = 0;
            NonQualifiedDeferredCompensation = _nonQualifiedDeferredCompensation = 0;
            State1Abbreviation = _state1Abbreviation = "";
            State1EmployerIdNumber = _state1EmployerIdNumber = "";
            State1Wages = _state1Wages = 0;
            State1IncomeTax = _state1IncomeTax = 0;
            State2Abbreviation = _state2Abbreviation = "";
            State2EmployerIdNumber = _state2EmployerIdNumber = "";
            State2Wages = _state2Wages = 0;
            State2IncomeTax = _state2IncomeTax = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs for every object, including those built from a reader, since that constructor
            // chains to this one first.
            AddOnInit(true);
        }

        /// <summary>
        /// The chained constructor applies defaults and AddOnInit(true), then Init overwrites them
        /// from the row, and then AddOnInit(false) runs. The reader must already be positioned on a
        /// row by a successful Read.
        /// </summary>
        internal TaxForm1099Misc(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 through 38, which must match the column order of BASE_QUERY one for
        /// one; inserting a column into the SELECT shifts every later ordinal here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            // GetString throws on a database NULL, so each text column must hold a non-null value
            // for the row to load. In Query or Refresh, that exception is caught and logged.
            RecipientsTaxId = _recipientsTaxId = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Suffix = _suffix = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            ZipExt = _zipExt = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            // The flag is read with GetByte and turned into a bool by Utilities.ConvertType.
            // GetByte also throws on a database NULL.
            IsFATCAFiling = _isFATCAFiling = Utilities.ConvertType<bool>(rs.GetByte(11), false);
            Is2ndTIN = _is2ndTIN = Utilities.ConvertType<bool>(rs.GetByte(12), false);
            AccountNumber = _accountNumber = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            // GetDouble does no conversion, so each amount column must come back from the query as
            // a double-precision value, or the read throws.
            Rents = _rents = rs.GetDouble(14);
            Royalties = _royalties = rs.GetDouble(15);
            OtherIncome = _otherIncome = rs.GetDouble(16);
            FederalIncomeTaxWithheld = _federalIncomeTaxWithheld = rs.GetDouble(17);
            FishingBoat = _fishingBoat = rs.GetDouble(18);
            MedicalPayments = _medicalPayments = rs.GetDouble(19);
            IsSalesMoreThan5000 = _isSalesMoreThan5000 = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            SubstitutePayments = _substitutePayments = rs.GetDouble(21);
            CropInsurance = _cropInsurance = rs.GetDouble(22);
            AttorneyProceeds = _attorneyProceeds = rs.GetDouble(23);
            Deferrals409A = _deferrals409A = rs.GetDouble(24);
            GoldenParachute = _goldenParachute = rs.GetDouble(25);
            NonQualifiedDeferredCompensation = _nonQualifiedDeferredCompensation = rs.GetDouble(26);
            // The state sections occupy ordinals 27 to 30 and 31 to 34, in the same order as the
            // insert column list in Save.
            State1Abbreviation = _state1Abbreviation = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            State1EmployerIdNumber = _state1EmployerIdNumber = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            State1Wages = _state1Wages = rs.GetDouble(29);
            State1IncomeTax = _state1IncomeTax = rs.GetDouble(30);
            State2Abbreviation = _state2Abbreviation = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            State2EmployerIdNumber = _state2EmployerIdNumber = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            State2Wages = _state2Wages = rs.GetDouble(33);
            State2IncomeTax = _state2IncomeTax = rs.GetDouble(34);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            // The dates may be null and become null DateTime? values; LastChangedDateTime read
            // here is the value Save later uses to guard its UPDATE.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 36);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 38);
        }

        /// <summary>
        /// Set by Init, by Save from the identity after an insert, and reset to 0 by a successful
        /// Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Public setters change only the in-memory value; nothing is stored until Save, and a
        /// changed value is written only if it differs from its snapshot.
        /// </summary>
        public string RecipientsTaxId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string ZipExt { get; set; }
        public bool IsFATCAFiling { get; set; }
        public bool Is2ndTIN { get; set; }
        public string AccountNumber { get; set; }
        public double Rents { get; set; }
        public double Royalties { get; set; }
        public double OtherIncome { get; set; }
        public double FederalIncomeTaxWithheld { get; set; }
        public double FishingBoat { get; set; }
        public double MedicalPayments { get; set; }
        public bool IsSalesMoreThan5000 { get; set; }
        public double SubstitutePayments { get; set; }
        public double CropInsurance { get; set; }
        public double AttorneyProceeds { get; set; }
        public double Deferrals409A { get; set; }
        public double GoldenParachute { get; set; }
        public double NonQualifiedDeferredCompensation { get; set; }
        public string State1Abbreviation { get; set; }
        public string State1EmployerIdNumber { get; set; }
        public double State1Wages { get; set; }
        public double State1IncomeTax { get; set; }
        public string State2Abbreviation { get; set; }
        public string State2EmployerIdNumber { get; set; }
        public double State2Wages { get; set; }
        public double State2IncomeTax { get; set; }
        /// <summary>
        /// The audit values have internal setters; outside this assembly they are read-only, and
        /// within this class they change only through Init and Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero means not stored. For example, a new object reports false, so Save inserts; after
        /// the insert sets SeqNum from the identity, this reports true.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, for example "1234" for SeqNum 1234, or "0" before the first insert.
            get { return SeqNum + ""; }
        }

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
            // The operation is fixed here from ExistsInDatabase before anything else runs, and
            // validation below checks that same operation.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs with ores before validation. If ores reports an error after
                    // either step, no SQL runs and PostSave is not called.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Example: if only City and Rents changed, set becomes
                            // ",[City]=@City,[Rents]=@Rents", and Substring(1) below drops the
                            // leading comma. Each clause adds its parameter at the same time, so
                            // the SQL text and the parameters stay paired.
                            string set = "";
                            // String != compares by value and is case-sensitive, so changing "ny"
                            // to "NY" counts as a change; a null property against an empty
                            // snapshot also counts.
                            if (RecipientsTaxId != _recipientsTaxId) { set += ",[RecipientsTaxId]=@RecipientsTaxId"; SqlHelper.AddWithValue(cmd, "@RecipientsTaxId", SqlDbType.VarChar, RECIPIENTSTAXID_SIZE, EvalSqlString(false, true, RecipientsTaxId)); }
                            if (FirstName != _firstName) { set += ",[FirstName]=@FirstName"; SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName)); }
                            if (LastName != _lastName) { set += ",[LastName]=@LastName"; SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName)); }
                            if (Suffix != _suffix) { set += ",[Suffix]=@Suffix"; SqlHelper.AddWithValue(cmd, "@Suffix", SqlDbType.VarChar, SUFFIX_SIZE, EvalSqlString(false, true, Suffix)); }
                            if (Address1 != _address1) { set += ",[Address1]=@Address1"; SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1)); }
                            if (Address2 != _address2) { set += ",[Address2]=@Address2"; SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2)); }
                            if (City != _city) { set += ",[City]=@City"; SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City)); }
                            if (State != _state) { set += ",[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State)); }
                            if (Zip != _zip) { set += ",[Zip]=@Zip"; SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip)); }
                            if (ZipExt != _zipExt) { set += ",[ZipExt]=@ZipExt"; SqlHelper.AddWithValue(cmd, "@ZipExt", SqlDbType.VarChar, ZIPEXT_SIZE, EvalSqlString(false, true, ZipExt)); }
                            // Flags are added without an explicit SqlDbType, unlike the strings,
                            // so their parameter type comes from the bool value.
                            if (IsFATCAFiling != _isFATCAFiling) { set += ",[IsFATCAFiling]=@IsFATCAFiling"; SqlHelper.AddWithValue(cmd, "@IsFATCAFiling", IsFATCAFiling); }
                            if (Is2ndTIN != _is2ndTIN) { set += ",[Is2ndTIN]=@Is2ndTIN"; SqlHelper.AddWithValue(cmd, "@Is2ndTIN", Is2ndTIN); }
                            if (AccountNumber != _accountNumber) { set += ",[AccountNumber]=@AccountNumber"; SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, AccountNumber)); }
                            // Amounts are also added without a type or size; the parameter takes
                            // its type from the double value.
                            if (Rents != _rents) { set += ",[Rents]=@Rents"; SqlHelper.AddWithValue(cmd, "@Rents", Rents); }
                            if (Royalties != _royalties) { set += ",[Royalties]=@Royalties"; SqlHelper.AddWithValue(cmd, "@Royalties", Royalties); }
                            if (OtherIncome != _otherIncome) { set += ",[OtherIncome]=@OtherIncome"; SqlHelper.AddWithValue(cmd, "@OtherIncome", OtherIncome); }
                            if (FederalIncomeTaxWithheld != _federalIncomeTaxWithheld) { set += ",[FederalIncomeTaxWithheld]=@FederalIncomeTaxWithheld"; SqlHelper.AddWithValue(cmd, "@FederalIncomeTaxWithheld", FederalIncomeTaxWithheld); }
                            if (FishingBoat != _fishingBoat) { set += ",[FishingBoat]=@FishingBoat"; SqlHelper.AddWithValue(cmd, "@FishingBoat", FishingBoat); }
                            if (MedicalPayments != _medicalPayments) { set += ",[MedicalPayments]=@MedicalPayments"; SqlHelper.AddWithValue(cmd, "@MedicalPayments", MedicalPayments); }
                            if (IsSalesMoreThan5000 != _isSalesMoreThan5000) { set += ",[IsSalesMoreThan5000]=@IsSalesMoreThan5000"; SqlHelper.AddWithValue(cmd, "@IsSalesMoreThan5000", IsSalesMoreThan5000); }
                            if (SubstitutePayments != _substitutePayments) { set += ",[SubstitutePayments]=@SubstitutePayments"; SqlHelper.AddWithValue(cmd, "@SubstitutePayments", SubstitutePayments); }
                            if (CropInsurance != _cropInsurance) { set += ",[CropInsurance]=@CropInsurance"; SqlHelper.AddWithValue(cmd, "@CropInsurance", CropInsurance); }
                            if (AttorneyProceeds != _attorneyProceeds) { set += ",[AttorneyProceeds]=@AttorneyProceeds"; SqlHelper.AddWithValue(cmd, "@AttorneyProceeds", AttorneyProceeds); }
                            if (Deferrals409A != _deferrals409A) { set += ",[Deferrals409A]=@Deferrals409A"; SqlHelper.AddWithValue(cmd, "@Deferrals409A", Deferrals409A); }
                            if (GoldenParachute != _goldenParachute) { set += ",[GoldenParachute]=@GoldenParachute"; SqlHelper.AddWithValue(cmd, "@GoldenParachute", GoldenParachute); }
                            if (NonQualifiedDeferredCompensation != _nonQualifiedDeferredCompensation) { set += ",[NonQualifiedDeferredCompensation]=@NonQualifiedDeferredCompensation"; SqlHelper.AddWithValue(cmd, "@NonQualifiedDeferredCompensation", NonQualifiedDeferredCompensation); }
                            // The state strings use the same VarChar path as the address fields,
                            // each with its own size constant.
                            if (State1Abbreviation != _state1Abbreviation) { set += ",[State1Abbreviation]=@State1Abbreviation"; SqlHelper.AddWithValue(cmd, "@State1Abbreviation", SqlDbType.VarChar, STATE1ABBREVIATION_SIZE, EvalSqlString(false, true, State1Abbreviation)); }
                            if (State1EmployerIdNumber != _state1EmployerIdNumber) { set += ",[State1EmployerIdNumber]=@State1EmployerIdNumber"; SqlHelper.AddWithValue(cmd, "@State1EmployerIdNumber", SqlDbType.VarChar, STATE1EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State1EmployerIdNumber)); }
                            if (State1Wages != _state1Wages) { set += ",[State1Wages]=@State1Wages"; SqlHelper.AddWithValue(cmd, "@State1Wages", State1Wages); }
                            if (State1IncomeTax != _state1IncomeTax) { set += ",[State1IncomeTax]=@State1IncomeTax"; SqlHelper.AddWithValue(cmd, "@State1IncomeTax", State1IncomeTax); }
                            if (State2Abbreviation != _state2Abbreviation) { set += ",[State2Abbreviation]=@State2Abbreviation"; SqlHelper.AddWithValue(cmd, "@State2Abbreviation", SqlDbType.VarChar, STATE2ABBREVIATION_SIZE, EvalSqlString(false, true, State2Abbreviation)); }
                            if (State2EmployerIdNumber != _state2EmployerIdNumber) { set += ",[State2EmployerIdNumber]=@State2EmployerIdNumber"; SqlHelper.AddWithValue(cmd, "@State2EmployerIdNumber", SqlDbType.VarChar, STATE2EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State2EmployerIdNumber)); }
                            if (State2Wages != _state2Wages) { set += ",[State2Wages]=@State2Wages"; SqlHelper.AddWithValue(cmd, "@State2Wages", State2Wages); }
                            if (State2IncomeTax != _state2IncomeTax) { set += ",[State2IncomeTax]=@State2IncomeTax"; SqlHelper.AddWithValue(cmd, "@State2IncomeTax", State2IncomeTax); }
                            // If no property differs from its snapshot, set stays empty, no
                            // command runs and res stays null. Save then skips Refresh and adds no
                            // result, but still calls PostSave.
                            if (set.Length > 0)
                            {
                                // The row must match both its key and the LastChangedDateTime read
                                // at load. IS NULL is needed for a row that has never been
                                // stamped, because an equality test against NULL matches no row
                                // under the default ANSI_NULLS setting.
                                cmd.CommandText = "UPDATE [dbo].[TaxForm1099Misc] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // SqlClient binds parameters by name, so adding @SeqNum after the
                                // SET parameters does not affect the statement.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // If the stored LastChangedDateTime no longer equals the loaded
                                // one, the WHERE clause matches no row and nothing is written.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The column list and the VALUES list must keep the same order, 34
                            // entries each, matching ordinals 1 to 34 of BASE_QUERY. SeqNum and
                            // the four audit columns are left out, so their stored values come
                            // from the database, and the Refresh below reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[TaxForm1099Misc] ([RecipientsTaxId],[FirstName],[LastName],[Suffix],[Address1],[Address2],[City],[State],[Zip],[ZipExt],[IsFATCAFiling],[Is2ndTIN],[AccountNumber],[Rents],[Royalties],[OtherIncome],[FederalIncomeTaxWithheld],[FishingBoat],[MedicalPayments],[IsSalesMoreThan5000],[SubstitutePayments],[CropInsurance],[AttorneyProceeds],[Deferrals409A],[GoldenParachute],[NonQualifiedDeferredCompensation],[State1Abbreviation],[State1EmployerIdNumber],[State1Wages],[State1IncomeTax],[State2Abbreviation],[State2EmployerIdNumber],[State2Wages],[State2IncomeTax]) VALUES (@RecipientsTaxId,@FirstName,@LastName,@Suffix,@Address1,@Address2,@City,@State,@Zip,@ZipExt,@IsFATCAFiling,@Is2ndTIN,@AccountNumber,@Rents,@Royalties,@OtherIncome,@FederalIncomeTaxWithheld,@FishingBoat,@MedicalPayments,@IsSalesMoreThan5000,@SubstitutePayments,@CropInsurance,@AttorneyProceeds,@Deferrals409A,@GoldenParachute,@NonQualifiedDeferredCompensation,@State1Abbreviation,@State1EmployerIdNumber,@State1Wages,@State1IncomeTax,@State2Abbreviation,@State2EmployerIdNumber,@State2Wages,@State2IncomeTax)";
                            // An insert writes every column from the current properties, whatever
                            // the snapshots hold; the snapshots only matter for updates.
                            SqlHelper.AddWithValue(cmd, "@RecipientsTaxId", SqlDbType.VarChar, RECIPIENTSTAXID_SIZE, EvalSqlString(false, true, RecipientsTaxId));
                            SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(cmd, "@Suffix", SqlDbType.VarChar, SUFFIX_SIZE, EvalSqlString(false, true, Suffix));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@ZipExt", SqlDbType.VarChar, ZIPEXT_SIZE, EvalSqlString(false, true, ZipExt));
                            // The two flags go in with the type of the bool value, as in the
                            // update path.
                            SqlHelper.AddWithValue(cmd, "@IsFATCAFiling", IsFATCAFiling);
                            SqlHelper.AddWithValue(cmd, "@Is2ndTIN", Is2ndTIN);
                            SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, AccountNumber));
                            // All twelve general amounts follow, added by name; their order here
                            // does not have to follow the SQL text.
                            SqlHelper.AddWithValue(cmd, "@Rents", Rents);
                            SqlHelper.AddWithValue(cmd, "@Royalties", Royalties);
                            SqlHelper.AddWithValue(cmd, "@OtherIncome", OtherIncome);
                            SqlHelper.AddWithValue(cmd, "@FederalIncomeTaxWithheld", FederalIncomeTaxWithheld);
                            SqlHelper.AddWithValue(cmd, "@FishingBoat", FishingBoat);
                            SqlHelper.AddWithValue(cmd, "@MedicalPayments", MedicalPayments);
                            SqlHelper.AddWithValue(cmd, "@IsSalesMoreThan5000", IsSalesMoreThan5000);
                            SqlHelper.AddWithValue(cmd, "@SubstitutePayments", SubstitutePayments);
                            SqlHelper.AddWithValue(cmd, "@CropInsurance", CropInsurance);
                            SqlHelper.AddWithValue(cmd, "@AttorneyProceeds", AttorneyProceeds);
                            SqlHelper.AddWithValue(cmd, "@Deferrals409A", Deferrals409A);
                            SqlHelper.AddWithValue(cmd, "@GoldenParachute", GoldenParachute);
                            SqlHelper.AddWithValue(cmd, "@NonQualifiedDeferredCompensation", NonQualifiedDeferredCompensation);
                            // State section 1 is written in full, even when its values are still
                            // empty or zero.
                            SqlHelper.AddWithValue(cmd, "@State1Abbreviation", SqlDbType.VarChar, STATE1ABBREVIATION_SIZE, EvalSqlString(false, true, State1Abbreviation));
                            SqlHelper.AddWithValue(cmd, "@State1EmployerIdNumber", SqlDbType.VarChar, STATE1EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State1EmployerIdNumber));
                            SqlHelper.AddWithValue(cmd, "@State1Wages", State1Wages);
                            SqlHelper.AddWithValue(cmd, "@State1IncomeTax", State1IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@State2Abbreviation", SqlDbType.VarChar, STATE2ABBREVIATION_SIZE, EvalSqlString(false, true, State2Abbreviation));
                            SqlHelper.AddWithValue(cmd, "@State2EmployerIdNumber", SqlDbType.VarChar, STATE2EMPLOYERIDNUMBER_SIZE, EvalSqlString(false, true, State2EmployerIdNumber));
                            SqlHelper.AddWithValue(cmd, "@State2Wages", State2Wages);
                            SqlHelper.AddWithValue(cmd, "@State2IncomeTax", State2IncomeTax);
                            // The helper returns the identity of the new row in res.Identity when
                            // it succeeds.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key here lets the Refresh below find the new row;
                                // every later Save then takes the update path.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloads through Init so that properties, snapshots and the
                                // database-filled columns all reflect the stored row. The bool
                                // result is ignored, so a failed reload leaves res as the recorded
                                // outcome.
                                Refresh();
                            }
                        }
                        // Runs after any successful, failed or skipped write, but only when
                        // neither PreSave nor validation reported an error.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try, including one from PreSave, PostSave or the
                // helpers, is logged and recorded in ores, and ores is still returned.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Reloads by the current SeqNum; WHERE can be appended directly because
                    // BASE_QUERY ends with a space.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, the method returns false and every property and
                        // snapshot keeps its value.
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
                // A failure is logged and reported only through the false return value.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static TaxForm1099Misc Get(int seqNum)
        {
            // Passes seqNum as the single positional value, which Query binds as @P0.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<TaxForm1099Misc> Query(string sql, params object[] values)
        {
            List<TaxForm1099Misc> list = new List<TaxForm1099Misc>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // The values bind by position: for example, values {12, "NY"} become @P0 = 12
                    // and @P1 = "NY".
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, and so through Init
                            // and both AddOnInit calls.
                            list.Add(new TaxForm1099Misc(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The list is created outside the try, so rows read before an exception are still
                // returned alongside the logged error.
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation runs for the Delete operation; an error stops the DELETE
                    // statement from running.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[TaxForm1099Misc] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // The statement uses only the key, with no LastChangedDateTime guard, so
                        // it removes the row even if it changed after it was loaded.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the error check, so it also sees a failed delete
                        // in ores.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are cleared. Every form value and
                            // its snapshot stay as they were, and a later Save inserts them all as
                            // a new row.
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
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // A fixed text with no key, so every instance prints the same string.
            return "TaxForm1099Misc";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares only the keys, as boxed ints through static object.Equals; two forms with
            // SeqNum 5 are equal even when their names and amounts differ.
            return obj is TaxForm1099Misc && Equals(((TaxForm1099Misc)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since equal keys give equal hashes. The hash changes when
            // Save assigns a key or Delete clears it, so an object should not sit in a hash-based
            // collection across those calls.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[TaxForm1099Misc].[SeqNum]," + //0
            "[TaxForm1099Misc].[RecipientsTaxId]," + //1
            "[TaxForm1099Misc].[FirstName]," + //2
            "[TaxForm1099Misc].[LastName]," + //3
            "[TaxForm1099Misc].[Suffix]," + //4
            "[TaxForm1099Misc].[Address1]," + //5
            "[TaxForm1099Misc].[Address2]," + //6
            "[TaxForm1099Misc].[City]," + //7
            "[TaxForm1099Misc].[State]," + //8
            "[TaxForm1099Misc].[Zip]," + //9
            "[TaxForm1099Misc].[ZipExt]," + //10
            "[TaxForm1099Misc].[IsFATCAFiling]," + //11
            "[TaxForm1099Misc].[Is2ndTIN]," + //12
            "[TaxForm1099Misc].[AccountNumber]," + //13
            "[TaxForm1099Misc].[Rents]," + //14
            "[TaxForm1099Misc].[Royalties]," + //15
            "[TaxForm1099Misc].[OtherIncome]," + //16
            "[TaxForm1099Misc].[FederalIncomeTaxWithheld]," + //17
            "[TaxForm1099Misc].[FishingBoat]," + //18
            "[TaxForm1099Misc].[MedicalPayments]," + //19
            "[TaxForm1099Misc].[IsSalesMoreThan5000]," + //20
            "[TaxForm1099Misc].[SubstitutePayments]," + //21
            "[TaxForm1099Misc].[CropInsurance]," + //22
            "[TaxForm1099Misc].[AttorneyProceeds]," + //23
            "[TaxForm1099Misc].[Deferrals409A]," + //24
            "[TaxForm1099Misc].[GoldenParachute]," + //25
            "[TaxForm1099Misc].[NonQualifiedDeferredCompensation]," + //26
            "[TaxForm1099Misc].[State1Abbreviation]," + //27
            "[TaxForm1099Misc].[State1EmployerIdNumber]," + //28
            "[TaxForm1099Misc].[State1Wages]," + //29
            "[TaxForm1099Misc].[State1IncomeTax]," + //30
            "[TaxForm1099Misc].[State2Abbreviation]," + //31
            "[TaxForm1099Misc].[State2EmployerIdNumber]," + //32
            "[TaxForm1099Misc].[State2Wages]," + //33
            "[TaxForm1099Misc].[State2IncomeTax]," + //34
            "[TaxForm1099Misc].[InsertedBy]," + //35
            "[TaxForm1099Misc].[InsertedDateTime]," + //36
            "[TaxForm1099Misc].[LastChangedBy]," + //37
            "[TaxForm1099Misc].[LastChangedDateTime] " + //38
            "FROM [dbo].[TaxForm1099Misc] WITH(NOLOCK) ";
    }
}
