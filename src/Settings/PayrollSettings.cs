/*
 * Reads, caches and saves payroll configuration for one user through the storage helpers of
 * AbstractSettings: Get and Set for named sections and keys, GetPosConfig and SetPosConfig for
 * numbered positions. Most properties load once into a nullable backing field, where null means
 * "read again on next access", and refresh that field only when the save call reports success.
 * Reset, which the constructor also calls, clears every cache at once. Several settings are packed
 * fixed-width or delimited strings, and the private methods at the end turn them into tax rate
 * objects, leave records, state account records, department lists and earnings exemptions, and
 * back again. TaxRateGroup brings the tax year, states and ten parsed rate lines together and adds
 * country-specific descriptions and limits.
 */
using NLog;
using Zenlavo.BusinessLogic.Payroll.General;
using Zenlavo.BusinessLogic.Payroll.OffTimeAccrual;
using Zenlavo.BusinessLogic.Payroll.TaxFormGeneration;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Settings {
    /// <summary>
    /// The class holds nothing but per-instance caches over the base class storage calls, so two
    /// instances for the same user can return different values until each is Reset or rereads after
    /// a save.
    /// </summary>
    public class PayrollSettings : AbstractSettings {
        /// <summary>
        /// Records the exceptions that the TaxYear property and ConvertDefaultDeptStringToList
        /// catch and then continue past.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayrollSettings).FullName);

        /// <summary>
        /// This is the preferred constructor
        /// </summary>
        /// <param name="username"></param>
        public PayrollSettings(string username)
            : base(username) {
            // Leaves every cache in the same state that a later Reset call produces, so the first
            // access to each property goes to the store.
            Reset();
        }

        ///<summary>Resets the cached values for all Payroll Settings.</summary>
        public override void Reset() {
            // Nulling a field is what makes its getter reload, and nothing is written to the
            // store. A newly added cached property needs its field cleared here too, or Reset
            // keeps returning its old value. Properties that cache nothing themselves, such as
            // StateAccountInformation, EarningsExemptions, the pay-cycle flags and the provider
            // dates, are refreshed only because the raw strings they parse are cleared here.
            _usingHRM = null;
            _autoRunHRGLDistribution = null;
            _bidProOptionsEMAILYourEMailAddress = null;
            _taxFormCompanyTaxIdNumber = null;
            _taxFormCompanyName = null;
            _taxFormAddress1 = null;
            _taxFormAddress2 = null;
            _taxFormCityStateZip = null;
            _taxFormEmployerContactPerson = null;
            _taxFormEmployerTelephoneNumber = null;
            _taxFormEmployerTelephoneNumberExtension = null;
            _taxFormEmployerFaxNumber = null;
            _taxFormEmployerEmailAddress = null;
            _taxFormEstablishmentNumber = null;
            _taxFormOtherEIN = null;
            _taxForm1099SSNumber = null;
            _taxFormFileDirectory = null;
            _electronicFiling1099Address = null;
            _electronicFiling1099City = null;
            _electronicFiling1099CombinedFederalStateFiling = null;
            _electronicFiling1099ContactEmail = null;
            _electronicFiling1099ContactName = null;
            _electronicFiling1099ContactPhone = null;
            _electronicFiling1099ContactPhoneExt = null;
            _electronicFiling1099OutputDirectory = null;
            _electronicFiling1099PayerNameControl = null;
            _electronicFiling1099State = null;
            _electronicFiling1099TransmitterControlCode = null;
            _electronicFiling1099TransmitterName1 = null;
            _electronicFiling1099TransmitterName2 = null;
            _electronicFiling1099TransmitterTaxId = null;
            _electronicFiling1099Zip = null;
            _electronicFiling1099ZipExt = null;
            _electronicFilingW2City = null;
            _electronicFilingW2CompanyName = null;
            _electronicFilingW2ContactEmail = null;
            _electronicFilingW2ContactFax = null;
            _electronicFilingW2ContactName = null;
            _electronicFilingW2ContactPhone = null;
            _electronicFilingW2ContactPhoneExt = null;
            _electronicFilingW2DeliveryAddress = null;
            _electronicFilingW2EIN = null;
            _electronicFilingW2OutputDirectory = null;
            _electronicFilingW2LocationAddress = null;
            _electronicFilingW2PIN = null;
            _electronicFilingW2State = null;
            _electronicFilingW2Zip = null;
            _electronicFilingW2ZipExt = null;
            _employerInfo = null;
            _electronicFilingNC3LegalName = null;
            _electronicFilingNC3Address = null;
            _electronicFilingNC3City = null;
            _electronicFilingNC3State = null;
            _electronicFilingNC3ZipCode = null;
            _electronicFilingNC3AccountNumber = null;
            _electronicFilingNC3SSN = null;
            _electronicFilingNC3OutputDirectory = null;
            _historyReportPerpetualGrandTotal = null;
            _historyReportPerpetualReport = null;
            _historyReportPreview = null;

            // Clearing the leave list makes the next read parse the stored line again for the
            // current country code.
            _updateLeaveParameters = null;

            // _payCycles is the string behind all five PreparationParameterIsProcessing flags, so
            // clearing it refreshes all of them.
            _payCycles = null;
            // The lock flag is cached like any other setting, so a lock taken or released
            // elsewhere is seen here only after this Reset.
            _isPreparePayLocked = null;
            _preparePayEmployeeType = null;

            _defaultDepartments = null;

            // The ten raw rate lines are cleared separately from the assembled TaxRateGroup below.
            // Each has its own cache.
            _percentageTaxRates = null;
            _newZealandESCT = null;
            _planStartMonth1095C = null;
            _providerPost2HRGroup = null;
            _isUsingProviderRatesMatrix = null;
            _isUsingTreasurySoftware = null;

            _printPayrollCompanyName = null;
            _printPayrollPerpetualGrandTotal = null;
            _printPayrollPrintCompanyName = null;
            _printPayrollPrintCompanyAddress = null;
            _printPayrollPrintPerpetual = null;

            // Clearing the group forces a full rebuild on next access, including the country
            // relabelling and the Medicare values.
            _taxRateGroup = null;
            // IsQuebecClient is derived from the tax rate group, so it has to be cleared together
            // with _taxRateGroup or it would keep an answer taken from the old group.
            _isQuebecClient = null;
            _state1 = null;
            _state2 = null;
            _stateAccount1 = null;
            _stateAccount2 = null;
            // _stateIdList and _earningsExemptions hold the raw strings, and the dictionary
            // properties parse them on every read.
            _stateIdList = null;
            _earningsExemptions = null;
            // _taxYear goes back to null here even if an earlier parse failure had set it to 0,
            // which gives the stored year a new attempt.
            _taxYear = null;

            _userDate1Label = null;
            _userDate2Label = null;
            _userDate3Label = null;
            _userDate4Label = null;
            _userDate5Label = null;

            _useWorkerNumber = null;

            // _nzaAccountCodes is only nulled here; no getter path loads it from the store.
            _nzaAccountCodes = null;
        }


        /// <summary>
        /// This setting gets '_usingHRM'
        /// There is no true way to set this
        /// </summary>
        public bool UsingHRM {
            // Counts the rows of PayHistMulti once per cache lifetime. The flag is true whenever
            // the count comes back as zero or more, so an empty table also gives true. It is false
            // only when ExecuteScalar yields a negative number, such as the -1 passed as its
            // second argument.
            get {
                if (_usingHRM == null) {
                    // The command comes from DbLogon, and the using block disposes of it right
                    // after the single scalar read.
                    using (SqlCommand cmd = DbLogon.SqlCommand) {
                        // The NOLOCK hint lets the count run without waiting on locks held by
                        // other transactions, at the price of possibly counting uncommitted rows.
                        cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[PayHistMulti] WITH(NOLOCK)";
                        _usingHRM = (SqlHelper.ExecuteScalar<int>(cmd, -1) >= 0);
                    }
                }

                // The branch above has assigned the field by this point, so the cast never meets
                // null.
                return (bool)_usingHRM;
            }
        }

        /// <summary>
        /// This setting gets IsQuebecClient
        /// </summary>
        public bool IsQuebecClient {
            // The first call may build the whole TaxRateGroup, with its system-configuration
            // reads, just to inspect one description. The result is then cached until Reset.
            get {
                if (_isQuebecClient == null) {
                    // The description comes from a 12-character column that keeps its padding, so
                    // Contains is used rather than an equality test. The group's first rate slot
                    // has to exist for this index to work.
                    if (TaxRateGroup.PercentageTaxRates[0].Description.Contains("QPP"))
                        _isQuebecClient = true;
                    else
                        _isQuebecClient = false;
                }

                return (bool)_isQuebecClient;
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormCompanyTaxIdNumber {
            // Reads FederalID from the Tax Form Printing section, removes every dash and then
            // trims. A stored "12-3456789" comes back as "123456789", and a missing key comes back
            // as the empty default.
            get {
                if (_taxFormCompanyTaxIdNumber == null) {
                    _taxFormCompanyTaxIdNumber = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "FederalID", "", false).Replace("-", "").Trim();
                }

                return _taxFormCompanyTaxIdNumber;
            }

            // Null is rejected before any write. The store receives the value exactly as passed,
            // and the cache holds that same text, so until Reset the getter returns it with any
            // dashes or outer spaces it had.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormCompanyTaxIdNumber.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "FederalID", value, false)) {
                    _taxFormCompanyTaxIdNumber = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormCompanyName {
            // Trimmed on read. A missing key reads as the empty string given as the default.
            get {
                if (_taxFormCompanyName == null) {
                    _taxFormCompanyName = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "CompanyName", "", false).Trim();
                }

                return _taxFormCompanyName;
            }

            // Written and cached untrimmed, unlike the getter, so outer spaces survive in the
            // cache until the next Reset reloads and trims.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormCompanyName.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "CompanyName", value, false)) {
                    _taxFormCompanyName = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormAddress1 {
            // Address1 and Address2 are separate keys in the same Tax Form Printing section and
            // are cached independently.
            get {
                if (_taxFormAddress1 == null) {
                    _taxFormAddress1 = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "Address1", "", false).Trim();
                }

                return _taxFormAddress1;
            }

            // A false return from Set leaves the previous cached value in place, and the caller
            // gets no error.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormAddress1.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "Address1", value, false)) {
                    _taxFormAddress1 = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormAddress2 {
            // Trimmed on read like the other Tax Form Printing values, so an address line made
            // only of spaces reads as empty.
            get {
                if (_taxFormAddress2 == null) {
                    _taxFormAddress2 = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "Address2", "", false).Trim();
                }

                return _taxFormAddress2;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormAddress2.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "Address2", value, false)) {
                    _taxFormAddress2 = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormCityStateZip {
            // One combined key holds city, state and postal code; this class does no splitting.
            get {
                if (_taxFormCityStateZip == null) {
                    _taxFormCityStateZip = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "CityStateZip", "", false).Trim();
                }

                return _taxFormCityStateZip;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormCityStateZip.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "CityStateZip", value, false)) {
                    _taxFormCityStateZip = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEmployerContactPerson {
            // Read and trimmed once, after which every get returns the cached text without
            // touching the store.
            get {
                if (_taxFormEmployerContactPerson == null) {
                    _taxFormEmployerContactPerson = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EmployerContactPerson", "", false).Trim();
                }

                return _taxFormEmployerContactPerson;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormEmployerContactPerson.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EmployerContactPerson", value, false)) {
                    _taxFormEmployerContactPerson = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEmployerTelephoneNumber {
            // Kept as free text with no digit or format check on either read or write.
            get {
                if (_taxFormEmployerTelephoneNumber == null) {
                    _taxFormEmployerTelephoneNumber = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EmployerTelephoneNumber", "", false).Trim();
                }

                return _taxFormEmployerTelephoneNumber;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormEmployerTelephoneNumber.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EmployerTelephoneNumber", value, false)) {
                    _taxFormEmployerTelephoneNumber = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEmployerTelephoneNumberExtension {
            // The property name and the store key differ: the value lives under
            // EmployerTelephoneExt, which matters when looking for the row in the store.
            get {
                if (_taxFormEmployerTelephoneNumberExtension == null) {
                    _taxFormEmployerTelephoneNumberExtension = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EmployerTelephoneExt", "", false).Trim();
                }

                return _taxFormEmployerTelephoneNumberExtension;
            }

            // Null throws ArgumentException. Any other string, including an empty one, is passed
            // to Set unchanged.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormEmployerTelephoneNumberExtension.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EmployerTelephoneExt", value, false)) {
                    _taxFormEmployerTelephoneNumberExtension = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEmployerFaxNumber {
            // Same trimmed-on-read, raw-on-write pattern as the telephone fields.
            get {
                if (_taxFormEmployerFaxNumber == null) {
                    _taxFormEmployerFaxNumber = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EmployerFaxNumber", "", false).Trim();
                }

                return _taxFormEmployerFaxNumber;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormEmployerFaxNumber.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EmployerFaxNumber", value, false)) {
                    _taxFormEmployerFaxNumber = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEmployerEmailAddress {
            get {
                if (_taxFormEmployerEmailAddress == null) {
                    _taxFormEmployerEmailAddress = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EmployerEmailAddress", "", false).Trim();
                }

                return _taxFormEmployerEmailAddress;
            }

            // Null throws; an empty string is accepted and saved, which clears the stored address.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "EmployerEmailAddress.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EmployerEmailAddress", value, false)) {
                    _taxFormEmployerEmailAddress = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormEstablishmentNumber {
            // Read from the EstablishmentNumber key and trimmed; an empty string means the key is
            // absent or blank.
            get {
                if (_taxFormEstablishmentNumber == null) {
                    _taxFormEstablishmentNumber = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "EstablishmentNumber", "", false).Trim();
                }

                return _taxFormEstablishmentNumber;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "EstablishmentNumber.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "EstablishmentNumber", value, false)) {
                    _taxFormEstablishmentNumber = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormOtherEIN {
            // Unlike TaxFormCompanyTaxIdNumber, dashes are kept here and only outer whitespace is
            // removed.
            get {
                if (_taxFormOtherEIN == null) {
                    _taxFormOtherEIN = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "OtherEIN", "", false).Trim();
                }

                return _taxFormOtherEIN;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormOtherEIN.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "OtherEIN", value, false)) {
                    _taxFormOtherEIN = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxForm1099SSNumber {
            // The store key begins with a digit, 1099SSNumber, and is read from the Tax Form
            // Printing section like its neighbours.
            get {
                if (_taxForm1099SSNumber == null) {
                    _taxForm1099SSNumber = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "1099SSNumber", "", false).Trim();
                }

                return _taxForm1099SSNumber;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxForm1099SSNumber.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "1099SSNumber", value, false)) {
                    _taxForm1099SSNumber = value;
                }
            }
        }

        /// <summary>
        /// Tax Form Printing Value.
        /// </summary>
        public string TaxFormFileDirectory {
            // The store key contains a space, "File Directory". The value is only trimmed, and no
            // path check is made.
            get {
                if (_taxFormFileDirectory == null) {
                    _taxFormFileDirectory = this.Get<string>(PAYROLL, TAX_FORM_PRINTING, "File Directory", "", false).Trim();
                }

                return _taxFormFileDirectory;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "TaxFormFileDirectory.Set");
                }

                if (this.Set(PAYROLL, TAX_FORM_PRINTING, "File Directory", value, false)) {
                    _taxFormFileDirectory = value;
                }
            }
        }

        /// <summary>
        /// This setting gets or sets TaxRateGroup.
        /// </summary>
        public TaxRateGroup TaxRateGroup {
            // Built once per cache lifetime. TaxRateGroup.Get supplies the object, and the steps
            // below overwrite its year, both states and accounts, and ten rate slots.
            get {
                if (_taxRateGroup == null) {
                    _taxRateGroup = TaxRateGroup.Get();
                    // These values come from the PayrollSettings held by
                    // DbLogon.SystemConfiguration, so the caches and store reads of that object
                    // are used rather than the fields of this instance.
                    SystemConfiguration sysConfig = DbLogon.SystemConfiguration;
                    _taxRateGroup.TaxYear = sysConfig.PayrollSettings.TaxYear;

                    _taxRateGroup.State1 = sysConfig.PayrollSettings.State1;
                    _taxRateGroup.StateAct1 = sysConfig.PayrollSettings.StateAccount1;
                    _taxRateGroup.State2 = sysConfig.PayrollSettings.State2;
                    _taxRateGroup.StateAct2 = sysConfig.PayrollSettings.StateAccount2;

                    string[] ratesPaystations = sysConfig.PayrollSettings.PercentageTaxRates;
                    // Exactly ten slots are filled. The PercentageTaxRates getter returns a
                    // ten-element array, and the group's array needs at least ten entries or the
                    // assignment throws.
                    for (int i = 0; i < 10; i++) {
                        _taxRateGroup.PercentageTaxRates[i] = ReadPercentageTaxRatesFromConfigLine(ratesPaystations[i]);
                    }

                    // For the United States the first three slots are relabelled whatever their
                    // stored descriptions say. The Medicare overage is fixed at a 200000 limit and
                    // a 0.009 rate, that is 0.9 percent.
                    if (sysConfig.CommonSettings.CountryCode == Country.UnitedStates) {
                        _taxRateGroup.PercentageTaxRates[0].Description = "FICA Tax";
                        _taxRateGroup.PercentageTaxRates[1].Description = "Medicare*";
                        _taxRateGroup.PercentageTaxRates[2].Description = "FUTA Tax";
                        _taxRateGroup.MedicareOverageLimit = 200000.0;
                        _taxRateGroup.MedicareOverageRate = 0.009;
                    } else if (sysConfig.CommonSettings.CountryCode == Country.Canada) {
                        // A third slot whose stored description is blank or only padding takes the
                        // account code and gross-to-use of the first slot before it is renamed
                        // below. A third slot that already has a description keeps its own values.
                        if (String.IsNullOrWhiteSpace(_taxRateGroup.PercentageTaxRates[2].Description)) {
                            _taxRateGroup.PercentageTaxRates[2].AccountCode = _taxRateGroup.PercentageTaxRates[0].AccountCode;
                            _taxRateGroup.PercentageTaxRates[2].GrossToUse = _taxRateGroup.PercentageTaxRates[0].GrossToUse;
                        }

                        // The descriptions are set after the copy, so the blank test above sees
                        // the stored text rather than CPP2. Countries other than the two handled
                        // here keep their stored descriptions.
                        _taxRateGroup.PercentageTaxRates[0].Description = "CPP";
                        _taxRateGroup.PercentageTaxRates[1].Description = "EI";
                        _taxRateGroup.PercentageTaxRates[2].Description = "CPP2";
                    }
                }

                return _taxRateGroup;
            }

            // Each part is saved through its own property, in this order. TaxYear goes first and
            // throws for a year outside its range, so an invalid year stops the whole save before
            // any state or rate changes. A later failure, such as a null state or a rate line that
            // cannot be saved, leaves the earlier parts written.
            set {
                this.TaxYear = value.TaxYear;
                this.State1 = value.State1;
                this.StateAccount1 = value.StateAct1;
                this.State2 = value.State2;
                this.StateAccount2 = value.StateAct2;

                // Each slot becomes a 58-character fixed-width line, and a null slot becomes the
                // default line with pay cycle Y.
                string[] taxConfigLines = new string[10];
                for (int i = 0; i < 10; i++)
                    taxConfigLines[i] = this.ConvertPercentageTaxToConfigLine(value.PercentageTaxRates[i]);

                this.PercentageTaxRates = taxConfigLines;
                // The cache is dropped rather than set to value, so the next get rebuilds from the
                // store and adds the country-specific descriptions and Medicare figures again.
                _taxRateGroup = null;
            }
        }

        /// <summary>
        /// This setting gets or sets PercentageTaxRates.
        /// </summary>
        public string[] PercentageTaxRates {
            // The keys are consecutive: slot i reads PosEqu.PercentageTaxRate1 + i, so slot 9 sits
            // nine positions after slot 0. A missing key reads as the empty string, which the
            // parser turns into a zeroed rate with pay cycle Y.
            get {
                if (_percentageTaxRates == null) {
                    _percentageTaxRates = new string[10];
                    for (int i = 0; i < 10; i++)
                        _percentageTaxRates[i] = this.GetPosConfig<string>(PosEqu.PercentageTaxRate1 + i, String.Empty, false);
                }

                return _percentageTaxRates;
            }

            // Exactly ten lines are required. They are saved in slot order, and the first failed
            // write throws; slots before it stay written and the cache keeps the previous array.
            // On success the cache holds the caller's array itself, so later edits to that array
            // show through this property without being saved.
            set {
                if (value == null || value.Length != 10) {
                    throw new ArgumentException("Invalid value supplied.", "PercentageTaxRates.Set");
                }

                for (int i = 0; i < 10; i++) {
                    if (!this.SetPosConfig(PosEqu.PercentageTaxRate1 + i, value[i], false)) {
                        throw new ArgumentException("Unable to save Percentage Tax Rates.", "PercentageTaxRates.Set");
                    }
                }

                _percentageTaxRates = value;
            }
        }

        /// <summary>
        /// This setting gets or sets PayrollSettings_State1.
        /// </summary>
        public string State1 {
            // Read untrimmed, but trimmed before it is written and cached, so a value saved here
            // never carries outer spaces.
            get {
                if (_state1 == null)
                    _state1 = this.GetPosConfig<string>(PosEqu.HR_State_1, String.Empty, false);
                return _state1;
            }

            // The value is trimmed twice, once for the store and once for the cache, so both hold
            // the same text.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "State1.Set");
                }

                if (this.SetPosConfig(PosEqu.HR_State_1, value.Trim(), false)) {
                    _state1 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PayrollSettings_State2.
        /// </summary>
        public string State2 {
            // The second state uses its own position key with the same trimming rules as State1.
            get {
                if (_state2 == null)
                    _state2 = this.GetPosConfig<string>(PosEqu.HR_State_2, String.Empty, false);
                return _state2;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "State2.Set");
                }

                if (this.SetPosConfig(PosEqu.HR_State_2, value.Trim(), false)) {
                    _state2 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PayrollSettings_StateAccount1.
        /// </summary>
        public string StateAccount1 {
            // The account number paired with State1. TaxRateGroup copies it into StateAct1.
            get {
                if (_stateAccount1 == null)
                    _stateAccount1 = this.GetPosConfig<string>(PosEqu.HR_State_Act_1, String.Empty, false);
                return _stateAccount1;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "StateAcount1.Set");
                }

                if (this.SetPosConfig(PosEqu.HR_State_Act_1, value.Trim(), false)) {
                    _stateAccount1 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PayrollSettings_StateAccount2.
        /// </summary>
        public string StateAccount2 {
            // The account number paired with State2, copied into StateAct2 when the tax rate group
            // is built.
            get {
                if (_stateAccount2 == null)
                    _stateAccount2 = this.GetPosConfig<string>(PosEqu.HR_State_Act_2, String.Empty, false);
                return _stateAccount2;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "StateAcount2.Set");
                }

                if (this.SetPosConfig(PosEqu.HR_State_Act_2, value.Trim(), false)) {
                    _stateAccount2 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets TaxYear.
        /// </summary>
        public int TaxYear {
            // The stored form is a decimal number such as "2024.0000", and
            // ReadTaxYearFromConfigLine turns it into 2024. A missing key reads as "0" and gives
            // 0. A parse failure is logged and also gives 0, so a missing year and a bad one look
            // the same to callers, and the 0 stays cached until Reset.
            get {
                if (_taxYear == null) {
                    try {
                        string line = GetPosConfig<string>(PosEqu.HR_TaxYear, "0", false);
                        _taxYear = ReadTaxYearFromConfigLine(line);
                    } catch (Exception exception) {
                        LOG.Error(exception);
                        _taxYear = 0;
                    }
                }

                return (int)_taxYear;
            }

            // Accepted years run from 2019 to one past the current calendar year on this machine's
            // clock; during 2025, for instance, 2019 to 2026 pass. Anything else throws before any
            // write.
            set {
                if (value < 2019 || value > DateTime.Now.Year + 1) { // Default validation
                    throw new ArgumentException("Invalid Tax Year supplied.", "PayrollSettings.TaxYear.Set");
                }

                // Formatting or save exceptions are logged and swallowed with the cache unchanged.
                // A false return from SetPosConfig has the same silent result.
                try {
                    string configLine = TaxYearToConfigLine(value);  // Default conversion
                    if (SetPosConfig(PosEqu.HR_TaxYear, configLine, false)) {
                        _taxYear = value;
                    }
                } catch (Exception exception) {
                    LOG.Error(exception);
                }
            }
        }

        /// <summary>
        /// This setting gets or sets UseWorkerNumber.
        /// </summary>
        public bool UseWorkerNumber {
            // Read as a bool through GetPosConfig, with false when the position is missing.
            get {
                if (_useWorkerNumber == null) {
                    _useWorkerNumber = this.GetPosConfig<bool>(PosEqu.UseWorkerNumber, false, false);
                }

                return (bool)_useWorkerNumber;
            }

            // Written as the string "1" or "0". The cache takes the bool only when the write
            // reports success.
            set {
                string configValue = value ? "1" : "0";
                if (this.SetPosConfig(PosEqu.UseWorkerNumber, configValue, false)) {
                    _useWorkerNumber = value;
                }
            }
        }

        /// <summary>
        /// New Zealand ESCT rate
        /// 5 digits numeric to designate ESCT rate, e.g. 10.5%
        /// </summary>
        public string NewZealandESCT {
            // The rate is kept as raw text. Neither read nor write checks that it is numeric; the
            // setter only rejects null and trims.
            get {
                if (_newZealandESCT == null) {
                    _newZealandESCT = GetPosConfig<string>(PosEqu.NewZealandESCT, String.Empty, false);
                }

                return _newZealandESCT;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "StateAcount2.Set");
                }

                if (SetPosConfig(PosEqu.NewZealandESCT, value.Trim(), false)) {
                    _newZealandESCT = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets ProviderPost2HRGroup.
        /// </summary>
        public string ProviderPost2HRGroup {
            // A 17-character record read by three derived properties: character 0 gives
            // IsPostingProviderRecords, characters 1 to 8 give PaidBeginDate, and characters 9 to
            // 16 give PaidEndDate.
            get {
                if (_providerPost2HRGroup == null)
                    _providerPost2HRGroup = this.GetPosConfig<string>(PosEqu.Provider2HR, String.Empty, false);
                return _providerPost2HRGroup;
            }

            // Length is checked after trimming, so a record whose first character is a space, or
            // whose last field ends in spaces, trims below 17 and is rejected. A value with a
            // blank leading flag therefore cannot be saved through this setter.
            set {
                if (value == null || value.Trim().Length != 17) {
                    throw new ArgumentException("Invalid value supplied.", "ProviderPost2HRGroup.Set");
                }

                if (this.SetPosConfig(PosEqu.Provider2HR, value.Trim(), false)) {
                    _providerPost2HRGroup = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets IsPostingProviderRecords.
        /// Pulled from ProviderPost2HRGroup.
        /// </summary>
        public bool IsPostingProviderRecords {
            // PadRight(17) keeps Substring from throwing when the stored text is shorter; an empty
            // setting becomes 17 spaces. The first character is converted with false passed as the
            // fallback value.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(ProviderPost2HRGroup.PadRight(17).Substring(0, 1), false);
            }
        }

        /// <summary>
        /// Indicates wheter or not we are using the provider rates matrix.
        /// </summary>
        public bool IsUsingProviderRatesMatrix {
            // Read from the Matrix key of the ProviderRates section as a bool.
            get {
                if (_isUsingProviderRatesMatrix == null)
                    _isUsingProviderRatesMatrix = this.Get<bool>(PAYROLL, PROVIDER_RATES, "Matrix", false, false);
                return (bool)_isUsingProviderRatesMatrix;
            }

            // Writes the string "1" or "0" rather than the bool, and caches only when Set reports
            // success.
            set {
                string configValue = value ? "1" : "0";
                if (this.Set(PAYROLL, PROVIDER_RATES, "Matrix", configValue, false)) {
                    _isUsingProviderRatesMatrix = value;
                }
            }
        }

        /// <summary>
        /// Indicates wheter or not we are using Treasury Software program.
        /// </summary>
        public bool IsUsingTreasurySoftware {
            // Shares the ProviderRates section with the matrix flag under its own key, with the
            // same "1"/"0" write form.
            get {
                if (_isUsingTreasurySoftware == null)
                    _isUsingTreasurySoftware = this.Get<bool>(PAYROLL, PROVIDER_RATES, "Use Treasury Software", false, false);
                return (bool)_isUsingTreasurySoftware;
            }

            set {
                string configValue = value ? "1" : "0";
                if (this.Set(PAYROLL, PROVIDER_RATES, "Use Treasury Software", configValue, false)) {
                    _isUsingTreasurySoftware = value;
                }
            }
        }

        /// <summary>
        /// This setting gets PaidBeginDate.
        /// Pulled from ProviderPost2HRGroup.
        /// </summary>
        public Date PaidBeginDate {
            // Takes characters 1 to 8 of the padded provider record and converts them, passing
            // Date.MinZenlavoDate as the fallback value. Nothing is cached; each call reads
            // ProviderPost2HRGroup again.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<Date>(ProviderPost2HRGroup.PadRight(17).Substring(1, 8), Date.MinZenlavoDate);
            }
        }

        /// <summary>
        /// This setting gets PaidEndDate.
        /// Pulled from ProviderPost2HRGroup.
        /// </summary>
        public Date PaidEndDate {
            // Takes characters 9 to 16, the last eight of the padded record, with the same
            // fallback as PaidBeginDate.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<Date>(ProviderPost2HRGroup.PadRight(17).Substring(9, 8), Date.MinZenlavoDate);
            }
        }

        /// <summary>
        /// This setting gets or sets StateIDList.
        /// </summary>
        private string StateIdList {
            // The private raw form of StateAccountInformation: a run of 20-character records. It
            // is read untrimmed because the trailing spaces belong to the fixed layout.
            get {
                if (_stateIdList == null) {
                    _stateIdList = this.Get<string>(PAYROLL, "State ID Queue", "StateIDQueue", "", false);
                }
                return _stateIdList;
            }

            // Written exactly as ConvertStateAccountInfoToConfigLine builds it. Trimming here
            // would shorten a final record that ends in "No " to 19 characters, and the reader
            // would then drop that record.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "StateIDList.Set");
                }

                if (this.Set(PAYROLL, "State ID Queue", "StateIDQueue", value, false)) {
                    _stateIdList = value;
                }
            }
        }

        /// <summary>
        /// This setting gets or sets StateAccountInformation.
        /// </summary>
        public Dictionary<string, StateAccountInfo> StateAccountInformation {
            // Parses the raw string on every get, so each call returns a new dictionary. Changes
            // to it are saved only when a dictionary is assigned back.
            get {
                return ReadStateAccountInfoFromConfigLine(StateIdList);
            }

            // Only the dictionary's values are written, in its enumeration order, and the keys are
            // ignored. On the next read each record is keyed by its own State field.
            set {
                if (value == null)
                    throw new ArgumentException("Invalid value supplied.", "StateAccountInformation.Set");
                StateIdList = ConvertStateAccountInfoToConfigLine(value.Values.ToList());
            }
        }

        /// <summary>
        /// For storing the compiled list.
        /// </summary>
        private string EarningsExemptionList {
            // The raw pipe-separated list of account codes, cached untrimmed from the Global
            // Parameters section.
            get {
                if (_earningsExemptions == null)
                    _earningsExemptions = Get<string>(PAYROLL, GLOBAL_PARAMETERS, "EarningsExemptions", "", false);

                return _earningsExemptions;
            }

            // Null throws. The cache is updated only when Set reports success.
            set {
                if (value == null)
                    throw new ArgumentException("Invalid value supplied.", "EarningsExemptionList.Set");
                if (Set(PAYROLL, GLOBAL_PARAMETERS, "EarningsExemptions", value, false))
                    _earningsExemptions = value;
            }
        }

        /// <summary>
        /// For access to the dictionary of earnings exemption objects.
        /// </summary>
        public Dictionary<string, EarningsExemptions> EarningsExemptions {
            // Rebuilds the dictionary on every get, which also calls ChtActs.GetAccountNames each
            // time to fill the descriptions.
            get { return ReadEarningsExemptionsFromConfigLine(EarningsExemptionList); }
            set { if (value == null)
                    throw new ArgumentException("Invalid value supplied.", "EarningsExemptions.Set");
                // Only account codes are saved. Descriptions are dropped and worked out again from
                // the account names on the next read.
                EarningsExemptionList = ConvertEarningsExemptionToConfigLine(value.Values.ToList());
            }
        }

        /// <summary>
        /// This setting gets or sets Department IDs that are to be selected by default in Prepare Payroll.
        /// </summary>
        public List<int> DefaultDepartments {
            // Stored as concatenated four-digit IDs, so "00120045" means departments 12 and 45. A
            // string that fails to parse yields an empty list, which is cached like a real result.
            get {
                if (_defaultDepartments == null) {
                    string departments = this.Get<string>(PAYROLL, PREPARATION_PARAMETERS, "Default Depts", string.Empty, false);
                    _defaultDepartments = ConvertDefaultDeptStringToList(departments);
                }

                return _defaultDepartments;
            }

            // Serialised before saving. The cache keeps the caller's list instance, so later
            // changes to that list show here without being written.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "DefaultDepartments.Set");
                }

                string valueString = ConvertDefaultDeptListToString(value);

                if (this.Set(PAYROLL, PREPARATION_PARAMETERS, "Default Depts", valueString, false)) {
                    _defaultDepartments = value;
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PreparePayEmployeeTypeAccess.
        /// </summary>
        public PreparePayEmployeeType PreparePayEmployeeTypeAccess {
            // A missing setting reads as PreparePayEmployeeType.NoAccess.
            get {
                if (_preparePayEmployeeType == null) {
                    _preparePayEmployeeType = this.Get<PreparePayEmployeeType>(PAYROLL, PAYROLL_USERS
                        , "Assign Payroll Users", PreparePayEmployeeType.NoAccess, false);
                }

                return (PreparePayEmployeeType)_preparePayEmployeeType;
            }

            // No null check is needed because the value is an enum, and the enum itself is handed
            // to Set.
            set {
                if (this.Set(PAYROLL, PAYROLL_USERS, "Assign Payroll Users", value, false))
                    _preparePayEmployeeType = value;
            }
        }

        /// <summary>
        /// This setting gets or sets PreparationParameterPayCycles.
        /// </summary>
        public string PreparationParameterPayCycles {
            // Five one-character flags, one per pay cycle, read by the five
            // PreparationParameterIsProcessing properties in the order weekly, bi-weekly,
            // semi-monthly, monthly, quarterly. When the key is missing, the "00000" default gives
            // each flag the character 0.
            get {
                if (_payCycles == null) {
                    _payCycles = this.Get<string>(PAYROLL, PREPARATION_PARAMETERS, "Pay Cycle", "00000", false);
                }

                return _payCycles;
            }

            // Length is checked after trimming. A value saved through here therefore always has
            // exactly five characters, and the flag properties rely on that when they slice by
            // position.
            set {
                if (value == null || value.Trim().Length != 5) {
                    throw new ArgumentException("Invalid value supplied.", "PreparationParameterPayCycles.Set");
                }

                if (this.Set(PAYROLL, PREPARATION_PARAMETERS, "Pay Cycle", value.Trim(), false)) {
                    _payCycles = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets whether or not Prepare Payroll process is locked (in use).
        /// </summary>
        public bool IsPreparePayLocked {
            // Unlike the other position settings, this one passes true as the last argument to
            // both GetPosConfig and SetPosConfig. The flag is cached after the first read like the
            // rest.
            get {
                if (_isPreparePayLocked == null) {
                    _isPreparePayLocked = this.GetPosConfig<bool>(PosEqu.PreparePayrollLock, false, true);
                }

                return (bool)_isPreparePayLocked;
            }

            // Written as the integer 1 or 0, not as a string.
            set {
                if (this.SetPosConfig(PosEqu.PreparePayrollLock, value == false ? 0 : 1, true)) {
                    _isPreparePayLocked = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether or not we are processing weekly payrolls.
        /// Pulled from PreparationParameterPayCycles.
        /// </summary>
        public bool PreparationParameterIsProcessingWeekly {
            // Character 0 of the pay-cycle string. No padding is applied here, so an empty stored
            // value makes Substring throw.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(this.PreparationParameterPayCycles.Substring(0, 1), false);
            }
        }

        /// <summary>
        /// Indicates whether or not we are processing bi-weekly payrolls.
        /// Pulled from PreparationParameterPayCycles.
        /// </summary>
        public bool PreparationParameterIsProcessingBiWeekly {
            // Character 1 of the five.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(this.PreparationParameterPayCycles.Substring(1, 1), false);
            }
        }

        /// <summary>
        /// Indicates whether or not we are processing semi-monthly payrolls.
        /// Pulled from PreparationParameterPayCycles.
        /// </summary>
        public bool PreparationParameterIsProcessingSemiMonthly {
            // Character 2 of the five.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(this.PreparationParameterPayCycles.Substring(2, 1), false);
            }
        }

        /// <summary>
        /// Indicates whether or not we are processing monthly payrolls.
        /// Pulled from PreparationParameterPayCycles.
        /// </summary>
        public bool PreparationParameterIsProcessingMonthly {
            // Character 3 of the five.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(this.PreparationParameterPayCycles.Substring(3, 1), false);
            }
        }

        /// <summary>
        /// Indicates whether or not we are processing quarterly payrolls.
        /// Pulled from PreparationParameterPayCycles.
        /// </summary>
        public bool PreparationParameterIsProcessingQuarterly {
            // Character 4, the last. A stored value of only four characters breaks this flag
            // alone.
            get {
                return Zenlavo.Utility.Utilities.ConvertType<bool>(this.PreparationParameterPayCycles.Substring(4, 1), false);
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 Legal Name
        /// </summary>
        public string ElectronicFilingNC3LegalName {
            get {
                // The NC3 values are cached as read, without trimming, while the setters trim
                // before writing. A value saved elsewhere with outer spaces keeps them here.
                if (_electronicFilingNC3LegalName == null) {
                    _electronicFilingNC3LegalName = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "LegalName", String.Empty, false);
                }

                return _electronicFilingNC3LegalName;
            }

            // Null throws, and otherwise the trimmed text is saved. The cache changes only when
            // Set succeeds.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetLegalName");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "LegalName", value.Trim(), false)) {
                    _electronicFilingNC3LegalName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 Address
        /// </summary>
        public string ElectronicFilingNC3Address {
            get {
                if (_electronicFilingNC3Address == null) {
                    // The Address, City and State keys also appear in the 1099 and W2 sections;
                    // the section constant passed to Get keeps them apart.
                    _electronicFilingNC3Address = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "Address", String.Empty, false);
                }

                return _electronicFilingNC3Address;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetAddress");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "Address", value.Trim(), false)) {
                    _electronicFilingNC3Address = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 City
        /// </summary>
        public string ElectronicFilingNC3City {
            get {
                if (_electronicFilingNC3City == null) {
                    _electronicFilingNC3City = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "City", String.Empty, false);
                }

                return _electronicFilingNC3City;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetCity");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "City", value.Trim(), false)) {
                    _electronicFilingNC3City = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 State
        /// </summary>
        public string ElectronicFilingNC3State {
            get {
                if (_electronicFilingNC3State == null) {
                    _electronicFilingNC3State = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "State", String.Empty, false);
                }

                return _electronicFilingNC3State;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetState");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "State", value.Trim(), false)) {
                    _electronicFilingNC3State = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 Zip Code
        /// </summary>
        public string ElectronicFilingNC3ZipCode {
            // Kept as free text; nothing splits it into the base code and an extension, unlike the
            // separate Zip and ZipExt keys of the 1099 and W2 sections.
            get {
                if (_electronicFilingNC3ZipCode == null) {
                    _electronicFilingNC3ZipCode = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "ZipCode", String.Empty, false);
                }

                return _electronicFilingNC3ZipCode;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetZipCode");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "ZipCode", value.Trim(), false)) {
                    _electronicFilingNC3ZipCode = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 Account Number
        /// </summary>
        public string ElectronicFilingNC3AccountNumber {
            // Read once and cached. A blank account number is returned as the empty default, not
            // as null.
            get {
                if (_electronicFilingNC3AccountNumber == null) {
                    _electronicFilingNC3AccountNumber = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "AccountNumber", String.Empty, false);
                }

                return _electronicFilingNC3AccountNumber;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetAccountNumber");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "AccountNumber", value.Trim(), false)) {
                    _electronicFilingNC3AccountNumber = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 SSN
        /// </summary>
        public string ElectronicFilingNC3SSN {
            // Handled like the other NC3 text fields, with no format check on read or write.
            get {
                if (_electronicFilingNC3SSN == null) {
                    _electronicFilingNC3SSN = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "SSN", String.Empty, false);
                }

                return _electronicFilingNC3SSN;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetSSN");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "SSN", value.Trim(), false)) {
                    _electronicFilingNC3SSN = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing NC3 Output Directory
        /// </summary>
        public string ElectronicFilingNC3OutputDirectory {
            // Stored under "Output Directory", the same key name the 1099 section uses, and told
            // apart from it by section.
            get {
                if (_electronicFilingNC3OutputDirectory == null) {
                    _electronicFilingNC3OutputDirectory = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_NC3, "Output Directory", String.Empty, false);
                }

                return _electronicFilingNC3OutputDirectory;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099.SetOutputDirectory");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_NC3, "Output Directory", value.Trim(), false)) {
                    _electronicFilingNC3OutputDirectory = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Address(3549).
        /// </summary>
        public string ElectronicFiling1099Address {
            get {
                if (_electronicFiling1099Address == null) {
                    // Read from the 1099 section and cached untrimmed. Only values saved through
                    // the setter are sure to be trimmed.
                    _electronicFiling1099Address = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Address", String.Empty, false);
                }

                return _electronicFiling1099Address;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099Address.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Address", value.Trim(), false)) {
                    _electronicFiling1099Address = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 City.
        /// </summary>
        public string ElectronicFiling1099City {
            get {
                if (_electronicFiling1099City == null) {
                    _electronicFiling1099City = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "City", String.Empty, false);
                }

                return _electronicFiling1099City;
            }

            // Trimmed before writing, and the same trimmed text goes into the cache so both agree.
            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099City.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "City", value.Trim(), false)) {
                    _electronicFiling1099City = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Combined Federal/State filing.
        /// </summary>
        public bool ElectronicFiling1099CombinedFederalState {
            // A bool setting; missing means false.
            get {
                if (_electronicFiling1099CombinedFederalStateFiling == null) {
                    _electronicFiling1099CombinedFederalStateFiling = this.Get<bool>(PAYROLL, ELECTRONIC_REPORTING_1099, "Combined Federal/State", false, false);
                }

                return (bool)_electronicFiling1099CombinedFederalStateFiling;
            }

            // Set receives the bool value itself, unlike the ProviderRates flags, which are
            // written as "1"/"0" strings.
            set {
                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Combined Federal/State", value, false)) {
                    _electronicFiling1099CombinedFederalStateFiling = value;
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Contact Email.
        /// </summary>
        public string ElectronicFiling1099ContactEmail {
            get {
                if (_electronicFiling1099ContactEmail == null) {
                    // Read from "Contact Email" in the 1099 section; the W2 section has its own
                    // key of the same name.
                    _electronicFiling1099ContactEmail = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Email", String.Empty, false);
                }

                return _electronicFiling1099ContactEmail;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099ContactEmail.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Email", value.Trim(), false)) {
                    _electronicFiling1099ContactEmail = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Contact Name.
        /// </summary>
        public string ElectronicFiling1099ContactName {
            get {
                if (_electronicFiling1099ContactName == null) {
                    // Cached after first read; later changes in the store are not seen until
                    // Reset.
                    _electronicFiling1099ContactName = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Name", String.Empty, false);
                }

                return _electronicFiling1099ContactName;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099ContactName.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Name", value.Trim(), false)) {
                    _electronicFiling1099ContactName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or set Electronic Filing 1099 Contact Phone
        /// </summary>
        public string ElectronicFiling1099ContactPhone {
            get {
                if (_electronicFiling1099ContactPhone == null) {
                    // The phone number and its extension are separate keys and are cached
                    // independently.
                    _electronicFiling1099ContactPhone = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Phone", String.Empty, false);
                }

                return _electronicFiling1099ContactPhone;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099ContactPhone.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Phone", value.Trim(), false)) {
                    _electronicFiling1099ContactPhone = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or set Electronic Filing 1099 Contact Phone Extension
        /// </summary>
        public string ElectronicFiling1099ContactPhoneExt {
            get {
                if (_electronicFiling1099ContactPhoneExt == null) {
                    _electronicFiling1099ContactPhoneExt = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Phone Ext", String.Empty, false);
                }

                return _electronicFiling1099ContactPhoneExt;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099ContactPhoneExt.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Contact Phone Ext", value.Trim(), false)) {
                    _electronicFiling1099ContactPhoneExt = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Output Directory
        /// </summary>
        public string ElectronicFiling1099OutputDirectory {
            get {
                if (_electronicFiling1099OutputDirectory == null) {
                    // A directory path stored as text; nothing here checks that it exists.
                    _electronicFiling1099OutputDirectory = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Output Directory", String.Empty, false);
                }

                return _electronicFiling1099OutputDirectory;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099OutputDirectory.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Output Directory", value.Trim(), false)) {
                    _electronicFiling1099OutputDirectory = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Payer Name Control
        /// </summary>
        public string ElectronicFiling1099PayerNameControl {
            get {
                if (_electronicFiling1099PayerNameControl == null) {
                    // Free text under "Payer Name Control", with no length or character check.
                    _electronicFiling1099PayerNameControl = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Payer Name Control", String.Empty, false);
                }

                return _electronicFiling1099PayerNameControl;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099PayerNameControl.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Payer Name Control", value.Trim(), false)) {
                    _electronicFiling1099PayerNameControl = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 State.
        /// </summary>
        public string ElectronicFiling1099State {
            get {
                if (_electronicFiling1099State == null) {
                    // Cached untrimmed on read, like the other 1099 text values.
                    _electronicFiling1099State = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "State", String.Empty, false);
                }

                return _electronicFiling1099State;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099State.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "State", value.Trim(), false)) {
                    _electronicFiling1099State = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Transmitter Control Code(3543).
        /// </summary>
        public string ElectronicFiling1099TransmitterControlCode {
            get {
                if (_electronicFiling1099TransmitterControlCode == null) {
                    // The store key is "Control Code", shorter than the property name.
                    _electronicFiling1099TransmitterControlCode = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Control Code", String.Empty, false);
                }

                return _electronicFiling1099TransmitterControlCode;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099TransmitterControlCode.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Control Code", value.Trim(), false)) {
                    _electronicFiling1099TransmitterControlCode = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Transmitter Name1(3547).
        /// </summary>
        public string ElectronicFiling1099TransmitterName1 {
            get {
                if (_electronicFiling1099TransmitterName1 == null) {
                    // The key includes the text "#1", and Transmitter Name #2 sits beside it as a
                    // second key.
                    _electronicFiling1099TransmitterName1 = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Transmitter Name #1", String.Empty, false);
                }

                return _electronicFiling1099TransmitterName1;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099TransmitterName1.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Transmitter Name #1", value.Trim(), false)) {
                    _electronicFiling1099TransmitterName1 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Transmitter Name2(35) .
        /// </summary>
        public string ElectronicFiling1099TransmitterName2 {
            get {
                if (_electronicFiling1099TransmitterName2 == null) {
                    _electronicFiling1099TransmitterName2 = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Transmitter Name #2", String.Empty, false);
                }

                return _electronicFiling1099TransmitterName2;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099TransmitterName2.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Transmitter Name #2", value.Trim(), false)) {
                    _electronicFiling1099TransmitterName2 = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Transmitter Tax Id (3542).
        /// </summary>
        public string ElectronicFiling1099TransmitterTaxId {
            get {
                if (_electronicFiling1099TransmitterTaxId == null) {
                    // The store key is "TIN", not the property name.
                    _electronicFiling1099TransmitterTaxId = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "TIN", String.Empty, false);
                }

                return _electronicFiling1099TransmitterTaxId;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099TransmitterTaxId.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "TIN", value.Trim(), false)) {
                    _electronicFiling1099TransmitterTaxId = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 Zip.
        /// </summary>
        public string ElectronicFiling1099Zip {
            get {
                if (_electronicFiling1099Zip == null) {
                    // Zip and ZipExt are separate keys that hold the base code and its extension.
                    _electronicFiling1099Zip = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "Zip", String.Empty, false);
                }

                return _electronicFiling1099Zip;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099Zip.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "Zip", value.Trim(), false)) {
                    _electronicFiling1099Zip = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing 1099 ZipExt.
        /// </summary>
        public string ElectronicFiling1099ZipExt {
            get {
                if (_electronicFiling1099ZipExt == null) {
                    // Read from "ZipExt" in the 1099 section and cached once.
                    _electronicFiling1099ZipExt = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_1099, "ZipExt", String.Empty, false);
                }

                return _electronicFiling1099ZipExt;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFiling1099TransmitterZipExt.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_1099, "ZipExt", value.Trim(), false)) {
                    _electronicFiling1099ZipExt = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 City.
        /// </summary>
        public string ElectronicFilingW2City {
            get {
                if (_electronicFilingW2City == null) {
                    // W2 values follow the same pattern: untrimmed cache on read, trimmed on
                    // write.
                    _electronicFilingW2City = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "City", String.Empty, false);
                }

                return _electronicFilingW2City;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2City.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "City", value.Trim(), false)) {
                    _electronicFilingW2City = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Employer CompanyName.
        /// </summary>
        public string ElectronicFilingW2CompanyName {
            get {
                if (_electronicFilingW2CompanyName == null) {
                    // The key "Company Name" also exists in the Print Payroll section; the W2
                    // section constant keeps them apart.
                    _electronicFilingW2CompanyName = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Company Name", String.Empty, false);
                }

                return _electronicFilingW2CompanyName;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2CompanyName.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Company Name", value.Trim(), false)) {
                    _electronicFilingW2CompanyName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Contact Email.
        /// </summary>
        public string ElectronicFilingW2ContactEmail {
            get {
                if (_electronicFilingW2ContactEmail == null) {
                    _electronicFilingW2ContactEmail = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Email", String.Empty, false);
                }

                return _electronicFilingW2ContactEmail;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ContactEmail.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Email", value.Trim(), false)) {
                    _electronicFilingW2ContactEmail = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Contact Fax.
        /// </summary>
        public string ElectronicFilingW2ContactFax {
            get {
                if (_electronicFilingW2ContactFax == null) {
                    // The W2 section has a fax key, which the 1099 section does not.
                    _electronicFilingW2ContactFax = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Fax", String.Empty, false);
                }

                return _electronicFilingW2ContactFax;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ContactFax.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Fax", value.Trim(), false)) {
                    _electronicFilingW2ContactFax = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Contact Name.
        /// </summary>
        public string ElectronicFilingW2ContactName {
            get {
                if (_electronicFilingW2ContactName == null) {
                    _electronicFilingW2ContactName = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Name", String.Empty, false);
                }

                return _electronicFilingW2ContactName;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ContactName.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Name", value.Trim(), false)) {
                    _electronicFilingW2ContactName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or set Electronic Filing W2 Contact Phone
        /// </summary>
        public string ElectronicFilingW2ContactPhone {
            get {
                if (_electronicFilingW2ContactPhone == null) {
                    _electronicFilingW2ContactPhone = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Phone", String.Empty, false);
                }

                return _electronicFilingW2ContactPhone;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ContactPhone.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Phone", value.Trim(), false)) {
                    _electronicFilingW2ContactPhone = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or set Electronic Filing W2 Contact Phone Extension
        /// </summary>
        public string ElectronicFilingW2ContactPhoneExt {
            get {
                if (_electronicFilingW2ContactPhoneExt == null) {
                    _electronicFilingW2ContactPhoneExt = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Phone Ext", String.Empty, false);
                }

                return _electronicFilingW2ContactPhoneExt;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ContactPhoneExt.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Contact Phone Ext", value.Trim(), false)) {
                    _electronicFilingW2ContactPhoneExt = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Delivery Address.
        /// </summary>
        public string ElectronicFilingW2DeliveryAddress {
            get {
                if (_electronicFilingW2DeliveryAddress == null) {
                    // Delivery Address and Location Address are two separate W2 keys with
                    // independent caches.
                    _electronicFilingW2DeliveryAddress = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Delivery Address", String.Empty, false);
                }

                return _electronicFilingW2DeliveryAddress;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2DeliveryAddress.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Delivery Address", value.Trim(), false)) {
                    _electronicFilingW2DeliveryAddress = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 EIN.
        /// </summary>
        public string ElectronicFilingW2EIN {
            get {
                if (_electronicFilingW2EIN == null) {
                    // No dash removal is done here, unlike TaxFormCompanyTaxIdNumber in the Tax
                    // Form Printing section.
                    _electronicFilingW2EIN = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "EIN", String.Empty, false);
                }

                return _electronicFilingW2EIN;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2EIN.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "EIN", value.Trim(), false)) {
                    _electronicFilingW2EIN = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Output Directory
        /// </summary>
        public string ElectronicFilingW2OutputDirectory {
            get {
                if (_electronicFilingW2OutputDirectory == null) {
                    // The property is named OutputDirectory, but the W2 key is "File Directory",
                    // which matches the Tax Form Printing key rather than the 1099 and NC3 "Output
                    // Directory".
                    _electronicFilingW2OutputDirectory = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "File Directory", String.Empty, false);
                }

                return _electronicFilingW2OutputDirectory;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2FileDirectory.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "File Directory", value.Trim(), false)) {
                    _electronicFilingW2OutputDirectory = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Location Address.
        /// </summary>
        public string ElectronicFilingW2LocationAddress {
            get {
                if (_electronicFilingW2LocationAddress == null) {
                    _electronicFilingW2LocationAddress = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Location Address", String.Empty, false);
                }

                return _electronicFilingW2LocationAddress;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2LocationAddress.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Location Address", value.Trim(), false)) {
                    _electronicFilingW2LocationAddress = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 PIN.
        /// </summary>
        public string ElectronicFilingW2PIN {
            get {
                if (_electronicFilingW2PIN == null) {
                    // Stored and returned as text, so leading zeros are kept.
                    _electronicFilingW2PIN = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "PIN", String.Empty, false);
                }

                return _electronicFilingW2PIN;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2PIN.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "PIN", value.Trim(), false)) {
                    _electronicFilingW2PIN = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 State.
        /// </summary>
        public string ElectronicFilingW2State {
            get {
                if (_electronicFilingW2State == null) {
                    _electronicFilingW2State = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "State", String.Empty, false);
                }

                return _electronicFilingW2State;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2State.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "State", value.Trim(), false)) {
                    _electronicFilingW2State = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 Zip.
        /// </summary>
        public string ElectronicFilingW2Zip {
            get {
                if (_electronicFilingW2Zip == null) {
                    _electronicFilingW2Zip = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "Zip", String.Empty, false);
                }

                return _electronicFilingW2Zip;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2Zip.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "Zip", value.Trim(), false)) {
                    _electronicFilingW2Zip = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets Electronic Filing W2 ZipExt.
        /// </summary>
        public string ElectronicFilingW2ZipExt {
            get {
                if (_electronicFilingW2ZipExt == null) {
                    _electronicFilingW2ZipExt = this.Get<string>(PAYROLL, ELECTRONIC_REPORTING_W2, "ZipExt", String.Empty, false);
                }

                return _electronicFilingW2ZipExt;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2ZipExt.Set");
                }

                if (this.Set(PAYROLL, ELECTRONIC_REPORTING_W2, "ZipExt", value.Trim(), false)) {
                    _electronicFilingW2ZipExt = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets User Date #1 Label.
        /// </summary>
        public string UserDate1Label {
            get {
                if (this._userDate1Label == null) {
                    // The five date labels share the User-Defined Date section and differ only in
                    // the trailing digit of the key.
                    _userDate1Label = this.Get<string>(PAYROLL, USER_DEFINED_DATES, "User Date 1", String.Empty, false);
                }

                return _userDate1Label;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2UserDate1.Set");
                }

                // The trimmed label is saved and cached. An empty label is accepted and clears the
                // stored one.
                if (this.Set(PAYROLL, USER_DEFINED_DATES, "User Date 1", value.Trim(), false)) {
                    _userDate1Label = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets User Date #2 Label.
        /// </summary>
        public string UserDate2Label {
            get {
                if (this._userDate2Label == null) {
                    _userDate2Label = this.Get<string>(PAYROLL, USER_DEFINED_DATES, "User Date 2", String.Empty, false);
                }

                return _userDate2Label;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2UserDate2.Set");
                }

                if (this.Set(PAYROLL, USER_DEFINED_DATES, "User Date 2", value.Trim(), false)) {
                    _userDate2Label = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets User Date #3 Label.
        /// </summary>
        public string UserDate3Label {
            get {
                if (this._userDate3Label == null) {
                    _userDate3Label = this.Get<string>(PAYROLL, USER_DEFINED_DATES, "User Date 3", String.Empty, false);
                }

                return _userDate3Label;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2UserDate3.Set");
                }

                if (this.Set(PAYROLL, USER_DEFINED_DATES, "User Date 3", value.Trim(), false)) {
                    _userDate3Label = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets User Defined Date #4 Label.
        /// </summary>
        public string UserDate4Label {
            get {
                if (this._userDate4Label == null) {
                    _userDate4Label = this.Get<string>(PAYROLL, USER_DEFINED_DATES, "User Date 4", String.Empty, false);
                }

                return _userDate4Label;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2UserDate4.Set");
                }

                if (this.Set(PAYROLL, USER_DEFINED_DATES, "User Date 4", value.Trim(), false)) {
                    _userDate4Label = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets User Date #5 Label.
        /// </summary>
        public string UserDate5Label {
            get {
                if (this._userDate5Label == null) {
                    _userDate5Label = this.Get<string>(PAYROLL, USER_DEFINED_DATES, "User Date 5", String.Empty, false);
                }

                return _userDate5Label;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "ElectronicFilingW2UserDate5.Set");
                }

                if (this.Set(PAYROLL, USER_DEFINED_DATES, "User Date 5", value.Trim(), false)) {
                    _userDate5Label = value.Trim();
                }
            }
        }

        /// <summary>
        /// AccrualYearStart
        /// </summary>
        public int UpdateLeaveParametersYear {
            // Write-only. It reads the stored leave line, replaces the year in each of its four
            // 100-character records through UpdatePayrollYearStart, and saves the result. An empty
            // stored line, or a year of 1980 or earlier, makes that call throw before anything is
            // written.
            set {
                Country country = DbLogon.SystemConfiguration.CommonSettings.CountryCode;
                string configLine = this.Get<string>(PAYROLL, LEAVE_PARAMETERS,
                    "Update Leave Parameters", String.Empty, false);

                configLine = UpdatePayrollYearStart(value, configLine);

                // The Set result is not checked, and the cache is cleared either way, so the next
                // read parses whatever the store now holds.
                this.Set(PAYROLL, LEAVE_PARAMETERS, "Update Leave Parameters", configLine, false);
                _updateLeaveParameters = null;
            }
        }

        /// <summary>
        /// This setting gets or sets Leave Parameters.
        /// </summary>
        public List<OffTimeAccrualParameters> LeaveParametersUpdateLeaveParameters {
            // Parsing depends on the country code, so the same stored line can give different
            // parameters in different countries. The parsed list is cached, and callers receive
            // that cached instance.
            get {
                if (this._updateLeaveParameters == null) {
                    Country country = DbLogon.SystemConfiguration.CommonSettings.CountryCode;
                    string configLine = this.Get<string>(PAYROLL, LEAVE_PARAMETERS,
                        "Update Leave Parameters", String.Empty, false);
                    _updateLeaveParameters = ReadOffTimeAccrualParametersFromConfigLine(country, configLine);
                }

                return _updateLeaveParameters;
            }

            // Serialising requires exactly four entries, one of each accrual type, and throws
            // otherwise before anything is written. On success the caller's list becomes the
            // cache.
            set {
                if (value == null)
                    throw new ArgumentException("Invalid value supplied.", "LeaveParametersUpdateLeaveParameters.Set");
                string configLine = ConvertOffTimeAccrualParametersToConfigLine(value);
                if (this.Set(PAYROLL, LEAVE_PARAMETERS, "Update Leave Parameters", configLine, false)) {
                    _updateLeaveParameters = value;
                }
            }
        }

        /// <summary>
        /// This setting gets or sets AutoRunHRGLDistribution.
        /// </summary>
        public string AutoRunHRGLDistribution {
            get {
                if (_autoRunHRGLDistribution == null) {
                    // The section and key are literal strings here, not the shared section
                    // constants.
                    _autoRunHRGLDistribution = this.Get<string>(PAYROLL, "Auto Run HR G/L", "G/L Distribution", String.Empty, false);
                }

                return _autoRunHRGLDistribution;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "AutoRunHRGLDistribution.Set");
                }

                if (this.Set(PAYROLL, "Auto Run HR G/L", "G/L Distribution", value.Trim(), false)) {
                    _autoRunHRGLDistribution = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets HistoryReportPerpetualGrandTotal.
        /// </summary>
        public string HistoryReportPerpetualGrandTotal {
            get {
                if (_historyReportPerpetualGrandTotal == null) {
                    // The History Report section holds three independent keys, each with its own
                    // cache.
                    _historyReportPerpetualGrandTotal = this.Get<string>(PAYROLL, "History Report", "Perpetual Grand Total", String.Empty, false);
                }

                return _historyReportPerpetualGrandTotal;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "HistoryReportPerpetualGrandTotal.Set");
                }

                if (this.Set(PAYROLL, "History Report", "Perpetual Grand Total", value.Trim(), false)) {
                    _historyReportPerpetualGrandTotal = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets HistoryReportPerpetualReport.
        /// </summary>
        public string HistoryReportPerpetualReport {
            get {
                if (_historyReportPerpetualReport == null) {
                    _historyReportPerpetualReport = this.Get<string>(PAYROLL, "History Report", "Perpetual Report", String.Empty, false);
                }

                return _historyReportPerpetualReport;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "HistoryReportPerpetualReport.Set");
                }

                if (this.Set(PAYROLL, "History Report", "Perpetual Report", value.Trim(), false)) {
                    _historyReportPerpetualReport = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets HistoryReportPreview.
        /// </summary>
        public string HistoryReportPreview {
            get {
                if (_historyReportPreview == null) {
                    _historyReportPreview = this.Get<string>(PAYROLL, "History Report", "Preview", String.Empty, false);
                }

                return _historyReportPreview;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "HistoryReportPreview.Set");
                }

                if (this.Set(PAYROLL, "History Report", "Preview", value.Trim(), false)) {
                    _historyReportPreview = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets BidProOptionsEMAIL Your E-Mail Address.
        /// </summary>
        public string BidProOptionsEMAILYourEMailAddress {
            get {
                if (_bidProOptionsEMAILYourEMailAddress == null) {
                    // A single e-mail address stored as free text in the BIDPRO_OPTIONS section.
                    _bidProOptionsEMAILYourEMailAddress = this.Get<string>(PAYROLL, BIDPRO_OPTIONS, "EMAIL-YourEMailAddress", String.Empty, false);
                }

                return _bidProOptionsEMAILYourEMailAddress;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "BidProOptionsEMAILYourEMailAddress.Set");
                }

                if (this.Set(PAYROLL, BIDPRO_OPTIONS, "EMAIL-YourEMailAddress", value.Trim(), false)) {
                    _bidProOptionsEMAILYourEMailAddress = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PrintPayrollCompanyName.
        /// </summary>
        public string PrintPayrollCompanyName {
            get {
                if (_printPayrollCompanyName == null) {
                    // The Print Payroll section holds five separate keys; all are plain strings,
                    // including the print flags.
                    _printPayrollCompanyName = this.Get<string>(PAYROLL, "Print Payroll", "Company Name", String.Empty, false);
                }

                return _printPayrollCompanyName;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PrintPayrollCompanyName.Set");
                }

                if (this.Set(PAYROLL, "Print Payroll", "Company Name", value.Trim(), false)) {
                    _printPayrollCompanyName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PrintPayrollPrintPerpetual
        /// </summary>
        public string PrintPayrollPrintPerpetual {
            get {
                if (_printPayrollPrintPerpetual == null) {
                    // Kept as a string rather than a bool, so callers decide how its stored text
                    // is interpreted.
                    _printPayrollPrintPerpetual = this.Get<string>(PAYROLL, "Print Payroll", "Print Perpetual", String.Empty, false);
                }

                return _printPayrollPrintPerpetual;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PrintPayrollPrintPerpetual.Set");
                }

                if (this.Set(PAYROLL, "Print Payroll", "Print Perpetual", value.Trim(), false)) {
                    _printPayrollPrintPerpetual = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PrintPayrollPerpetualGrandTotal
        /// </summary>
        public string PrintPayrollPerpetualGrandTotal {
            get {
                if (_printPayrollPerpetualGrandTotal == null) {
                    _printPayrollPerpetualGrandTotal = this.Get<string>(PAYROLL, "Print Payroll", "Perpetual Grand Total", String.Empty, false);
                }

                return _printPayrollPerpetualGrandTotal;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PrintPayrollPerpetualGrandTotal.Set");
                }

                if (this.Set(PAYROLL, "Print Payroll", "Perpetual Grand Total", value.Trim(), false)) {
                    _printPayrollPerpetualGrandTotal = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PrintPayrollPrintCompanyName
        /// </summary>
        public string PrintPayrollPrintCompanyName {
            get {
                if (_printPayrollPrintCompanyName == null) {
                    _printPayrollPrintCompanyName = this.Get<string>(PAYROLL, "Print Payroll", "Print Company Name", String.Empty, false);
                }

                return _printPayrollPrintCompanyName;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PrintPayrollPrintCompanyName.Set");
                }

                if (this.Set(PAYROLL, "Print Payroll", "Print Company Name", value.Trim(), false)) {
                    _printPayrollPrintCompanyName = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PrintPayrollPrintCompanyAddress.
        /// </summary>
        public string PrintPayrollPrintCompanyAddress {
            get {
                if (_printPayrollPrintCompanyAddress == null) {
                    _printPayrollPrintCompanyAddress = this.Get<string>(PAYROLL, "Print Payroll", "Print Company Address", String.Empty, false);
                }

                return _printPayrollPrintCompanyAddress;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PrintPayrollPrintCompanyAddress.Set");
                }

                if (this.Set(PAYROLL, "Print Payroll", "Print Company Address", value.Trim(), false)) {
                    _printPayrollPrintCompanyAddress = value.Trim();
                }
            }
        }

        /// <summary>
        /// This setting gets or sets PlanStartMonth1095.
        /// </summary>
        public string PlanStartMonth1095C {
            get {
                if (_planStartMonth1095C == null) {
                    // The month is stored as text in the "1095-C" section; no range check is done.
                    _planStartMonth1095C = this.Get<string>(PAYROLL, "1095-C", "Plan Start Month", String.Empty, false);
                }

                return _planStartMonth1095C;
            }

            set {
                if (value == null) {
                    throw new ArgumentException("Invalid value supplied.", "PlanStartMonth1095C.Set");
                }

                if (this.Set(PAYROLL, "1095-C", "Plan Start Month", value.Trim(), false)) {
                    _planStartMonth1095C = value.Trim();
                }
            }
        }

        public NewZealandAccountCodeMapping NZAAccountCodes {
            get {
                return _nzaAccountCodes;
            }

            set {
            }
        }

        #region zenlavo config parameters

        #region private config parameters

        /// <summary>
        /// Section names passed as the second argument to Get and Set. Changing one of these
        /// strings points every property in that section at different stored rows.
        /// </summary>
        private static string ELECTRONIC_REPORTING_1099 = "1099 Electronic Reporting";
        private static string ELECTRONIC_REPORTING_W2 = "W2 Electronic Reporting";
        private static string ELECTRONIC_REPORTING_NC3 = "NC3 Electronic Reporting";
        private static string PAYROLL_USERS = "Payroll Users";
        private static string PREPARATION_PARAMETERS = "Preparation Parameters";
        private static string PROVIDER_RATES = "ProviderRates";

        /// <summary>
        /// Tax Form Printing is the section for the TaxForm properties at the top of the class.
        /// </summary>
        private static string TAX_FORM_PRINTING = "Tax Form Printing";
        private static string TAX_FORM_GENERATION = "Tax Form Generation";

        /// <summary>
        /// The section shared by all five user date labels.
        /// </summary>
        private static string USER_DEFINED_DATES = "User-Defined Date";

        /// <summary>
        /// Holds the single leave line used by both leave properties.
        /// </summary>
        private static string LEAVE_PARAMETERS = "Leave Parameters";

        #endregion private config parameters

        /// <summary>
        /// private field for is processing hourly through manual adjustments
        /// </summary>
        private bool? _usingHRM = null;

        /// <summary>
        /// A derived flag, not stored: it is computed from the tax rate group and cleared by Reset
        /// so that it is recomputed.
        /// </summary>
        private bool? _isQuebecClient;

        /// <summary>
        /// This caches the G/L Distribution value of the AutoRunHRGLDistribution
        /// </summary>
        private string _autoRunHRGLDistribution;

        private string _bidProOptionsEMAILYourEMailAddress;
        
        /// <summary>
        /// Caches for the Tax Form Printing section. Each holds either the trimmed value read from
        /// the store or the text last saved through its setter.
        /// </summary>
        private string _taxFormCompanyTaxIdNumber;
        private string _taxFormCompanyName;
        private string _taxFormAddress1;
        private string _taxFormAddress2;
        private string _taxFormCityStateZip;
        private string _taxFormEmployerContactPerson;
        private string _taxFormEmployerTelephoneNumber;
        private string _taxFormEmployerTelephoneNumberExtension;
        private string _taxFormEmployerFaxNumber;
        private string _taxFormEmployerEmailAddress;
        private string _taxFormEstablishmentNumber;
        private string _taxFormOtherEIN;
        private string _taxForm1099SSNumber;
        private string _taxFormFileDirectory;
        /// <summary>
        /// Caches for the 1099 electronic reporting keys; the one bool among them is nullable so
        /// that null can mean "not read".
        /// </summary>
        private string _electronicFiling1099Address;
        private string _electronicFiling1099City;
        private Nullable<bool> _electronicFiling1099CombinedFederalStateFiling;
        private string _electronicFiling1099ContactEmail;
        private string _electronicFiling1099ContactName;
        private string _electronicFiling1099ContactPhone;
        private string _electronicFiling1099ContactPhoneExt;
        private string _electronicFiling1099OutputDirectory;
        private string _electronicFiling1099PayerNameControl;
        private string _electronicFiling1099State;
        private string _electronicFiling1099TransmitterControlCode;
        private string _electronicFiling1099TransmitterName1;
        private string _electronicFiling1099TransmitterName2;
        private string _electronicFiling1099TransmitterTaxId;
        private string _electronicFiling1099Zip;
        private string _electronicFiling1099ZipExt;
        private TaxFormEmployerInfo _employerInfo;
        /// <summary>
        /// Caches for the W2 electronic reporting keys.
        /// </summary>
        private string _electronicFilingW2City;
        private string _electronicFilingW2CompanyName;
        private string _electronicFilingW2ContactEmail;
        private string _electronicFilingW2ContactFax;
        private string _electronicFilingW2ContactName;
        private string _electronicFilingW2ContactPhone;
        private string _electronicFilingW2ContactPhoneExt;
        private string _electronicFilingW2DeliveryAddress;
        private string _electronicFilingW2EIN;
        private string _electronicFilingW2LocationAddress;
        private string _electronicFilingW2OutputDirectory;
        private string _electronicFilingW2PIN;
        private string _electronicFilingW2State;
        private string _electronicFilingW2Zip;
        private string _electronicFilingW2ZipExt;
        /// <summary>
        /// Caches for the NC3 electronic reporting keys.
        /// </summary>
        private string _electronicFilingNC3LegalName;
        private string _electronicFilingNC3Address;
        private string _electronicFilingNC3City;
        private string _electronicFilingNC3State;
        private string _electronicFilingNC3ZipCode;
        private string _electronicFilingNC3AccountNumber;
        private string _electronicFilingNC3SSN;
        private string _electronicFilingNC3OutputDirectory;

        private string _userDate1Label;
        private string _userDate2Label;
        private string _userDate3Label;
        private string _userDate4Label;
        private string _userDate5Label;

        /// <summary>
        /// The parsed leave records, cached until the year setter, the list setter or Reset clears
        /// them.
        /// </summary>
        private List<OffTimeAccrualParameters> _updateLeaveParameters;

        private string _printPayrollCompanyName;
        private string _printPayrollPerpetualGrandTotal;
        private string _printPayrollPrintCompanyName;
        private string _printPayrollPrintCompanyAddress;
        private string _printPayrollPrintPerpetual;

        private string _historyReportPerpetualGrandTotal;
        private string _historyReportPerpetualReport;
        private string _historyReportPreview;

        /// <summary>
        /// The five-character pay-cycle flag string.
        /// </summary>
        private string _payCycles;
        private Nullable<bool> _isPreparePayLocked;

        /// <summary>
        /// Nullable so that NoAccess, once read, can be told apart from "not yet read".
        /// </summary>
        private Nullable<PreparePayEmployeeType> _preparePayEmployeeType;

        private List<int> _defaultDepartments;

        /// <summary>
        /// Holds exactly ten raw rate lines once loaded or set.
        /// </summary>
        private string[] _percentageTaxRates;
        private string _newZealandESCT;
        private string _planStartMonth1095C;

        private string _providerPost2HRGroup;
        private Nullable<bool> _isUsingProviderRatesMatrix;
        private Nullable<bool> _isUsingTreasurySoftware;

        /// <summary>
        /// The assembled group, dropped whenever TaxRateGroup is set so that the next read rebuilds
        /// it.
        /// </summary>
        private TaxRateGroup _taxRateGroup;

        private string _state1;
        private string _state2;
        private string _stateAccount1;
        private string _stateAccount2;
        private string _stateIdList;
        private string _earningsExemptions;
        /// <summary>
        /// Holds 0 after a failed parse. That counts as loaded, so no retry happens until Reset.
        /// </summary>
        private Nullable<int> _taxYear;

        private Nullable<bool> _useWorkerNumber;

        private NewZealandAccountCodeMapping _nzaAccountCodes;

        #endregion

        #region Custom Methods

        /// <summary>
        /// Updates the config line with the year provided.
        /// Does NOT save the change to database.
        /// </summary>
        /// <param name="year"></param>
        /// <param name="configLine"></param>
        /// <returns></returns>
        private string UpdatePayrollYearStart(int year, string configLine)
        {
            // The line must be non-empty and the year above 1980; otherwise the method throws. A
            // non-empty line shorter than 307 characters makes Remove throw
            // ArgumentOutOfRangeException instead.
            if (!string.IsNullOrEmpty(configLine) && year > 1980)
            {
                // The "0000" format pads to four digits, so any year accepted here fills exactly
                // the four characters being replaced.
                string paddedYear = year.ToString("0000");
                // Each 100-character record carries its year at offset 3, so offsets 3, 103, 203
                // and 303 cover all four records. For 2026, characters 3 to 6, 103 to 106, 203 to
                // 206 and 303 to 306 all become "2026". Remove followed by Insert at the same
                // index keeps the line length unchanged.
                configLine = configLine.Remove(3, 4).Insert(3, paddedYear); // Always
                configLine = configLine.Remove(103, 4).Insert(103, paddedYear); // Leave
                configLine = configLine.Remove(203, 4).Insert(203, paddedYear); // Leave
                configLine = configLine.Remove(303, 4).Insert(303, paddedYear); // Leave
            }
            else
            {
                throw new ArgumentException("Please supply valid arguments.");
            }

            return configLine;
        }

        private int ReadTaxYearFromConfigLine(string configLine)
        {
            // Goes through double so that decimal text like "2024.0000" parses. Convert.ToInt32
            // then rounds to the nearest whole number with halves going to even, so 2024.0000
            // gives 2024.
            return Convert.ToInt32(Convert.ToDouble(configLine));
        }

        private string TaxYearToConfigLine(int taxYear)
        {
            // Produces four integer digits, a decimal separator and four zeros, so 2025 becomes
            // "2025.0000". The separator follows the current culture, as the parse above does, so
            // the pair read back what they write on the same machine settings.
            return taxYear.ToString("0000.0000");
        }

        private PercentageTaxRates ReadPercentageTaxRatesFromConfigLine(string configLine)
        {
            // The fields left unset by the non-empty branch keep the defaults of a new
            // PercentageTaxRates object.
            PercentageTaxRates percentageTaxRates = new PercentageTaxRates();

            // Fixed columns: description 0 to 11, account code 12 to 17, pay cycle 18,
            // gross-to-use 19, rate 20 to 29, limit 30 to 37, employer rate 38 to 47, employer
            // limit 48 to 55, sub-account 56 to 57, which makes 58 characters. A non-empty line
            // shorter than that throws from Substring.
            if (configLine.Length > 0)
            {
                // The description keeps its padding. The code that reads it uses Contains or
                // IsNullOrWhiteSpace rather than equality.
                percentageTaxRates.Description = configLine.Substring(0, 12);
                // Blank columns are skipped, so the object's own default stays in place instead of
                // a parse error being raised.
                if (!string.IsNullOrEmpty(configLine.Substring(12, 6).Trim()))
                    percentageTaxRates.AccountCode = configLine.Substring(12, 6);
                percentageTaxRates.PayCycle = configLine.Substring(18, 1);
                // The single gross-to-use character is parsed as a byte and cast to
                // PayrollGrossToUse, so a non-digit throws FormatException.
                if (!string.IsNullOrEmpty(configLine.Substring(19, 1).Trim()))
                    percentageTaxRates.GrossToUse = (PayrollGrossToUse)Convert.ToByte(configLine.Substring(19, 1));
                if (!string.IsNullOrEmpty(configLine.Substring(20, 10).Trim()))
                    percentageTaxRates.Rate = Convert.ToDouble(configLine.Substring(20, 10));
                if (!string.IsNullOrEmpty(configLine.Substring(30, 8).Trim()))
                    percentageTaxRates.Limit = Convert.ToDouble(configLine.Substring(30, 8));
                if (!string.IsNullOrEmpty(configLine.Substring(38, 10).Trim()))
                    percentageTaxRates.EmployerRate = Convert.ToDouble(configLine.Substring(38, 10));
                if (!string.IsNullOrEmpty(configLine.Substring(48, 8).Trim()))
                    percentageTaxRates.EmployerLimit = Convert.ToDouble(configLine.Substring(48, 8));
                // The sub-account occupies two characters, so it holds values 0 to 99.
                if (!string.IsNullOrEmpty(configLine.Substring(56, 2).Trim()))
                    percentageTaxRates.SubAccountCode = Convert.ToByte(configLine.Substring(56, 2));

                // Any pay cycle other than P, Y or H, including a blank, is turned into Y.
                if (percentageTaxRates.PayCycle != "P" && percentageTaxRates.PayCycle != "Y" && percentageTaxRates.PayCycle != "H")
                    percentageTaxRates.PayCycle = "Y";
            }
            else
            {
                // An empty line, which is what a missing key reads as, gives explicit zero values,
                // an empty description and pay cycle Y.
                percentageTaxRates.Description = string.Empty;
                percentageTaxRates.AccountCode = string.Empty;
                percentageTaxRates.PayCycle = "Y";
                percentageTaxRates.GrossToUse = PayrollGrossToUse.Gross;
                percentageTaxRates.Rate = 0.0;
                percentageTaxRates.Limit = 0.0;
                percentageTaxRates.EmployerRate = 0.0;
                percentageTaxRates.EmployerLimit = 0.0;
                percentageTaxRates.SubAccountCode = 0;
            }

            return percentageTaxRates;
        }

        private string ConvertPercentageTaxToConfigLine(IPercentageTaxRates percentageTaxRate)
        {
            // The builder repeats the reader's column widths. Alignment only pads, so a
            // description over 12 characters or a number wider than its column shifts every field
            // after it and breaks the reader's offsets.
            StringBuilder sb = new StringBuilder();
            if (percentageTaxRate != null)
            {
                // A negative width left-aligns the text fields with trailing spaces; the numeric
                // fields below use positive widths and are right-aligned.
                sb.AppendFormat("{0,-12}", percentageTaxRate.Description);
                sb.AppendFormat("{0, -6}", percentageTaxRate.AccountCode);
                sb.AppendFormat("{0, 1}", percentageTaxRate.PayCycle);
                // Gross-to-use is written through PayrollGrossToUseToString and must come out as
                // one character to fit column 19.
                sb.AppendFormat("{0, 1}", PayrollGrossToUseMethods.PayrollGrossToUseToString(percentageTaxRate.GrossToUse));
                // Six decimals in ten columns, so 0.0765 becomes "  0.076500".
                sb.AppendFormat("{0, 10:0.000000}", percentageTaxRate.Rate);
                // The limit is rounded to a whole number by Convert.ToInt32, with halves going to
                // even, so 168600.4 becomes "  168600". A value beyond the Int32 range throws
                // OverflowException.
                sb.AppendFormat("{0, 8:0}", Convert.ToInt32(percentageTaxRate.Limit));
                sb.AppendFormat("{0, 10:0.000000}", percentageTaxRate.EmployerRate);
                sb.AppendFormat("{0, 8:0}", Convert.ToInt32(percentageTaxRate.EmployerLimit));
                // Right-aligned in two columns, so 5 becomes " 5".
                sb.AppendFormat("{0, 2:0}", percentageTaxRate.SubAccountCode);
            }
            else
            {
                // A null rate writes a 58-character default: blank description and account code,
                // pay cycle Y, gross character 1, zero rates and limits, and sub-account 0.
                sb.Append("                  Y1  0.000000       0  0.000000       0 0");
            }

            return sb.ToString();
        }

        private List<OffTimeAccrualParameters> ReadOffTimeAccrualParametersFromConfigLine(Country country, string configLine)
        {
            // Both the parsing and the country-dependent layout are left to
            // OffTimeAccrualParameters.Get.
            return OffTimeAccrualParameters.Get(country, configLine);
        }

        /// <summary>
        /// This serializes the off time accrual parameters and returns a string.
        /// </summary>
        /// <param name="otaParameters">This should be the full list (4 => Sick, Vacation, Holiday, Other).</param>
        /// <returns></returns>
        private string ConvertOffTimeAccrualParametersToConfigLine(List<OffTimeAccrualParameters> otaParameters)
        {
            if (otaParameters == null) {
                throw new ArgumentNullException("otaParameters");
            }

            // Exactly four entries are required, so a duplicated type with one type missing still
            // has the right count and is caught only by the check further down.
            if (otaParameters.Count != 4) {
                throw new ArgumentException($"{otaParameters.Count} off time parameters were passed in.", "otaParameters");
            }

            StringBuilder settingStringBuilder = new StringBuilder(4096);

            OffTimeAccrualParameters sick = null;
            OffTimeAccrualParameters vacation = null;
            OffTimeAccrualParameters holiday = null;
            OffTimeAccrualParameters other = null;
            // Entries are matched by type. When two share a type the later one wins, which leaves
            // another type unassigned, and the null check below then fails.
            foreach (OffTimeAccrualParameters otaParam in otaParameters) {
                if (otaParam.Type == OffTimeAccrualType.Sick) {
                    sick = otaParam;
                }

                if (otaParam.Type == OffTimeAccrualType.Vacation) {
                    vacation = otaParam;
                }

                if (otaParam.Type == OffTimeAccrualType.Holiday) {
                    holiday = otaParam;
                }

                if (otaParam.Type == OffTimeAccrualType.Other) {
                    other = otaParam;
                }
            }

            // This throws a plain Exception rather than ArgumentException, so callers catching
            // only argument errors will miss it.
            if (sick == null || vacation == null || holiday == null || other == null) {
                throw new Exception("Not all off time parameters were supplied");
            }

            // Records are written in the fixed order sick, vacation, holiday, other, each
            // left-aligned in 100 characters, which is the spacing UpdatePayrollYearStart relies
            // on. A ToConfigLine result longer than 100 is not cut and moves the later records.
            settingStringBuilder.AppendFormat("{0, -100}", sick.ToConfigLine());
            settingStringBuilder.AppendFormat("{0, -100}", vacation.ToConfigLine());
            settingStringBuilder.AppendFormat("{0, -100}", holiday.ToConfigLine());
            settingStringBuilder.AppendFormat("{0, -100}", other.ToConfigLine());

            //Pad the rest with empty space (3696) = 4000 - (4 x 100)
            settingStringBuilder.AppendFormat("{0, 3696}", string.Empty);

            // With four records of at most 100 characters, the result is 400 + 3696 = 4096
            // characters, matching the builder's initial capacity.
            return settingStringBuilder.ToString();
        }

        private NewZealandAccountCodeMapping ReadNZAAccountCodesFromConfigLine(string configLine)
        {
            NewZealandAccountCodeMapping nzaAccountCodes = new NewZealandAccountCodeMapping();
            return nzaAccountCodes;
        }

        private string ConvertNZAAccountCodesToConfigLine(NewZealandAccountCodeMapping nzaAccountCodes)
        {
            string configLine = null;
            return configLine;
        }

        private List<int> ConvertDefaultDeptStringToList(string departments) {
            List<int> list = new List<int>();

            try {
                // Steps four characters at a time, so "00120045" gives 12 and then 45. A length
                // that is not a multiple of four makes Substring throw on the last step, and a
                // non-numeric chunk makes ToInt32 throw. Either way the whole list, not just the
                // bad entry, is replaced by an empty one after logging.
                for (int i = 0; i < departments.Length; i += 4) {
                    string dept = departments.Substring(i, 4);
                    list.Add(Convert.ToInt32(dept));
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                list = new List<int>();
            }

            return list;
        }

        private string ConvertDefaultDeptListToString(List<int> departments) {
            // Capacity is four characters per department, matching the D4 width of each entry.
            StringBuilder sb = new StringBuilder(departments.Count * 4);

            foreach (int dept in departments) {
                // D4 pads each ID to four digits, so 7 becomes "0007". IDs above 9999 or below
                // zero produce more than four characters and break the four-character split when
                // read back.
                sb.Append(dept.ToString("D4"));
            }

            return sb.ToString();
        }

        private Dictionary<string, StateAccountInfo> ReadStateAccountInfoFromConfigLine(string configLine) {
            Dictionary<string, StateAccountInfo> dict = new Dictionary<string, StateAccountInfo>();

            if (!String.IsNullOrEmpty(configLine)) {
                string stateAccount = string.Empty;
                StateAccountInfo sai = null;
                // Only whole 20-character records are read. A 45-character line gives records at 0
                // and 20 and drops its last 5 characters.
                for (int i = 0; i <= configLine.Length - 20; i += 20) {
                    stateAccount = configLine.Substring(i, 20);
                    // Records made only of spaces are skipped, so blank slots in the line produce
                    // no entries.
                    if (!string.IsNullOrWhiteSpace(stateAccount)) {
                        sai = new StateAccountInfo();
                        // Columns are state 0 to 1, account number 2 to 16 (trimmed) and the
                        // posting flag 17 to 19. Only "YES" in any letter case, after trimming,
                        // counts as true.
                        sai.State = stateAccount.Substring(0, 2);
                        sai.AccountNumber = stateAccount.Substring(2, 15).Trim();
                        sai.IsPosting1099 = (stateAccount.Substring(17, 3).Trim().ToUpper() == "YES") ? (true) : (false);

                        // A state that appears again keeps its first record, and the later ones
                        // are discarded.
                        if (!dict.ContainsKey(sai.State)) {
                            dict.Add(sai.State, sai);
                        }
                    }
                }
            }

            return dict;
        }

        private string ConvertStateAccountInfoToConfigLine(List<StateAccountInfo> stateAccounts) {
            string configLine = string.Empty;
            // This dictionary only tracks state codes already written, so a repeated state keeps
            // its first record, as the reader does. A null State throws from ContainsKey.
            Dictionary<string, string> stateDictionary = new Dictionary<string, string>();

            if (stateAccounts != null) {
                StringBuilder sb = new StringBuilder(stateAccounts.Count * 20);
                foreach (StateAccountInfo info in stateAccounts) {
                    if (!stateDictionary.ContainsKey(info.State)) {
                        stateDictionary.Add(info.State, string.Empty);
                        // The padding widths 2, 15 and 3 make each record 20 characters, and "No"
                        // becomes "No ". Padding never truncates, so a state over two characters
                        // or an account number over 15 shifts this record and every one after it.
                        sb.AppendFormat("{0,-2}", info.State);
                        sb.AppendFormat("{0, -15}", info.AccountNumber);
                        sb.AppendFormat("{0, -3}", (info.IsPosting1099) ? ("Yes") : ("No"));
                    }
                }

                configLine = sb.ToString();
            }

            return configLine;
        }

        private Dictionary<string, EarningsExemptions> ReadEarningsExemptionsFromConfigLine(string configLine) {
            Dictionary<string, EarningsExemptions> dict = new Dictionary<string, EarningsExemptions>();
            // Account names are fetched before the emptiness test, so the lookup runs even when
            // the list is empty.
            Dictionary<string, string> accountNames = ChtActs.GetAccountNames();

            if (!String.IsNullOrEmpty(configLine)) {
                // Codes are split on "|" and then trimmed. An empty segment, as in "A||B" or after
                // a trailing "|", gives an empty code that is kept as an entry.
                string[] accts = configLine.Split('|');

                EarningsExemptions easo = null;
                string accountCode;
                for (int i = 0; i < accts.Length; i++) {
                    accountCode = accts[i].Trim();
                    // A repeated code keeps its first entry.
                    if (!dict.ContainsKey(accountCode)) {
                        easo = new EarningsExemptions();
                        easo.AccountCode = accountCode;
                        // Codes missing from the account names get the UNKNOWN DESC description.
                        easo.Description = "UNKNOWN DESC";
                        if (accountNames.ContainsKey(accountCode))
                            easo.Description = accountNames[accountCode];
                        dict.Add(accountCode, easo);
                    }
                }
            }

            return dict;
        }

        private string ConvertEarningsExemptionToConfigLine(List<EarningsExemptions> exemptions) {
            string configLine = string.Empty;
            Dictionary<string, string> stateDictionary = new Dictionary<string, string>();
            List<EarningsExemptions> sortedList = new List<EarningsExemptions>();

            if (exemptions != null) {
                foreach (EarningsExemptions exem in exemptions) {
                    // Keeps the first exemption for each account code in input order; no sorting
                    // takes place. A null AccountCode throws from ContainsKey.
                    if (!stateDictionary.ContainsKey(exem.AccountCode)) {
                        stateDictionary.Add(exem.AccountCode, string.Empty);
                        sortedList.Add(exem);
                    }
                }

                // Codes are joined with "|" without trimming. A code that contains "|" would be
                // split in two when read back.
                configLine = string.Join("|", sortedList.Select(x => x.AccountCode));
            }

            return configLine;
        }

        #endregion Custom Methods
    }
}
