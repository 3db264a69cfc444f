/*
 * Converts one employee record between the EmployeeInfo model and a flat Newtonsoft.Json shape, in
 * both directions. The public constructor copies an EmployeeInfo into the properties and wraps
 * each state withholding, personal deduction and perpetual entry, the local withholding and the
 * year-to-date totals in their own JSON models. Deserialization goes through the private
 * constructor, which seeds defaults; Json.NET then overwrites only the properties present in the
 * text. GenerateModel loads the stored record by SeqNum, or starts a new one, and writes the
 * properties back onto it. On the way back it upper-cases names, addresses and descriptions and
 * rebuilds each nested list through its items' own GenerateModel.
 */
namespace Zenlavo.JsonModel.Composite
{
    using NLog;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using Common;
    using Converters;
    using Zenlavo.Model.Composite;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;

    /// <summary>
    /// JsonObject with no arguments uses opt-out member serialization, so every public property is
    /// read and written. That includes Notes and YTDTotals, which carry no JsonProperty attribute.
    /// </summary>
    [JsonObject]
    public class EmployeeInfoJsonModel
    {
        /// <summary>
        /// A failure during conversion is logged here. The constructor does not rethrow it;
        /// GenerateModel passes it on to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EmployeeInfoJsonModel).FullName);

        /// <summary>
        /// SeqNum is the key GenerateModel passes to EmployeeInfo.Get, so it decides which stored
        /// record the incoming values are written onto.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int WorkerId { get; set; }
        [JsonProperty]
        public string SSN { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public string BusinessName { get; set; }
        [JsonProperty]
        public string Address1 { get; set; }
        [JsonProperty]
        public string Address2 { get; set; }
        [JsonProperty]
        public string City { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public string Zip { get; set; }
        [JsonProperty]
        public Int16 FederalDependents { get; set; }
        /// <summary>
        /// Json.NET passes the second attribute argument to the ZenlavoEnumConverter constructor,
        /// so each enum property hands the converter its own value. Here it is the same
        /// Marital.Single that the private constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Marital.Single)]
        public Marital Marital { get; set; }
        [JsonProperty]
        public string Telephone { get; set; }
        [JsonProperty]
        public string MobileTelephone { get; set; }
        /// <summary>
        /// The converter argument Gender.Unspecified matches the value the private constructor
        /// gives Sex.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Gender.Unspecified)]
        public Gender Sex { get; set; }
        [JsonProperty]
        public string DriverLicenseNumber { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public bool IsEmailingStub { get; set; }
        /// <summary>
        /// The percent and rate values are copied unchanged in both directions; no scaling or
        /// rounding happens here.
        /// </summary>
        [JsonProperty]
        public double CommissionPercent { get; set; }
        [JsonProperty]
        public double EquipmentRentalPercent { get; set; }
        [JsonProperty]
        public double HourRate { get; set; }
        [JsonProperty]
        public string CompensationCode { get; set; }
        [JsonProperty]
        public bool TaxOnPayToDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayCycle.Weekly)]
        public PayCycle PayCycle { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeePayType.Unknown)]
        public EmployeePayType PayType { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeeTaxType.Employee)]
        public EmployeeTaxType TaxType { get; set; }
        [JsonProperty]
        public int DepartmentSeqNum { get; set; }
        [JsonProperty]
        public int EthnicitySeqNum { get; set; }
        [JsonProperty]
        public int JobCategorySeqNum { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollPayStatus.OkToPay)]
        public PayrollPayStatus PayStatus { get; set; }
        [JsonProperty]
        public bool DoNotAccrue { get; set; }
        [JsonProperty]
        public bool IsActive { get; set; }
        [JsonProperty]
        public bool IsScheduler { get; set; }
        [JsonProperty]
        public bool IsProvider { get; set; }
        [JsonProperty]
        public bool IsCleaning { get; set; }
        [JsonProperty]
        public bool IsUnion { get; set; }
        [JsonProperty]
        public bool IsApprentice { get; set; }
        [JsonProperty]
        public bool IsAnnualizingFederalTax { get; set; }
        [JsonProperty]
        public bool IsPostingProviderThroughHR { get; set; }
        [JsonProperty]
        public bool IsAutoPay { get; set; }
        [JsonProperty]
        public bool IsUsing2020W4 { get; set; }
        [JsonProperty]
        public bool W4Step2C { get; set; }
        [JsonProperty]
        public double W4OtherIncome { get; set; }
        [JsonProperty]
        public double W4Deductions { get; set; }
        [JsonProperty]
        public double W4ClaimDependents { get; set; }
        /// <summary>
        /// Every Date property goes through ZenlavoDateConverter and starts as null in the private
        /// constructor. GenerateModel copies a null date straight onto the record, clearing
        /// whatever date was stored there.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastPayDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BirthDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastPayRaiseDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date HireDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TerminationDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate1 { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate2 { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate3 { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate4 { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate5 { get; set; }
        [JsonProperty]
        public double SickTime { get; set; }
        [JsonProperty]
        public double VacationTime { get; set; }
        [JsonProperty]
        public double HolidayTime { get; set; }
        [JsonProperty]
        public double OtherLeaveTime { get; set; }
        [JsonProperty]
        public bool CanAutoUpdatePTO { get; set; }
        [JsonProperty]
        public int LeaveYear { get; set; }
        /// <summary>
        /// GenerateModel turns each of these lists into model objects in the same order, through
        /// each item's GenerateModel. LocalWithholding is a single object rather than a list.
        /// </summary>
        [JsonProperty]
        public List<PersonnelStateJsonModel> StateWithholdings { get; set; }
        [JsonProperty]
        public PersonnelLocalJsonModel LocalWithholding { get; set; }
        [JsonProperty]
        public List<DeductionsJsonModel> PersonalDeductions { get; set; }
        [JsonProperty]
        public List<PerpetualJsonModel> PerpetualDeductions { get; set; }

        [JsonProperty]
        public string ContractorLicenseDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicenseBeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicenseEndDate { get; set; }
        [JsonProperty]
        public string SpecialtyLicenseDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicenseBeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicenseEndDate { get; set; }
        [JsonProperty]
        public string SelfInsuranceDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsuranceBeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsuranceEndDate { get; set; }
        [JsonProperty]
        public string WorkerCompensationDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkerCompensationBeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkerCompensationEndDate { get; set; }

        /// <summary>
        /// Notes carries the HTML text of the record's PersonnelNotes. It lacks JsonProperty but is
        /// still serialized because of the opt-out rule on the class.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// YTDTotals is filled only by the public constructor and is never read by GenerateModel.
        /// Totals sent back by a client therefore never reach the returned EmployeeInfo.
        /// </summary>
        public YearToDatePayrollTotalsJsonModel YTDTotals { get; set; }

        /// <summary>
        /// These two flags are read only by GenerateModel, which copies them onto the record. The
        /// public constructor never sets them, so JSON built from an EmployeeInfo always carries
        /// false for both.
        /// </summary>
        [JsonProperty]
        public bool UpdatePayHistory { get; set; }
        [JsonProperty]
        public bool UpdatePerpetual { get; set; }

        /// <summary>
        /// The twelve audit values below are copied in both directions. A value a client sends
        /// replaces the stored one when GenerateModel runs.
        /// </summary>
        [JsonProperty]
        public DateTime? PersonnelInsertedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelInsertedBy { get; set; }
        [JsonProperty]
        public DateTime? PersonnelLastChangedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelLastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? PersonnelMultiInsertedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelMultiInsertedBy { get; set; }
        [JsonProperty]
        public DateTime? PersonnelMultiLastChangedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelMultiLastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? PersonnelDateInsertedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelDateInsertedBy { get; set; }
        [JsonProperty]
        public DateTime? PersonnelDateLastChangedDateTime { get; set; }
        [JsonProperty]
        public string PersonnelDateLastChangedBy { get; set; }

        /**
          * CONSTRUCTOR
          * 
          **/
        [JsonConstructor]
        private EmployeeInfoJsonModel()
        {

            // Json.NET calls this constructor through JsonConstructor even though it is private,
            // then sets only the properties present in the JSON; every other property keeps the
            // value set here. For example, JSON without "City" leaves City as "", and
            // GenerateModel then upper-cases that empty string and writes it over the stored city.
            SeqNum = 0;
            WorkerId = 0;
            SSN = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            BusinessName = string.Empty;
            Address1 = string.Empty;
            Address2 = string.Empty;
            City = string.Empty;
            State = string.Empty;
            Zip = string.Empty;
            FederalDependents = 0;
            Marital = Marital.Single;
            Telephone = string.Empty;
            MobileTelephone = string.Empty;
            Sex = Gender.Unspecified;
            DriverLicenseNumber = string.Empty;
            Email = string.Empty;
            IsEmailingStub = false;
            CommissionPercent = 0;
            EquipmentRentalPercent = 0;
            HourRate = 0;
            CompensationCode = string.Empty;
            TaxOnPayToDate = false;
            PayCycle = PayCycle.Weekly;
            // A worker whose JSON omits PayType is written back as Hourly.
            PayType = EmployeePayType.Hourly;
            TaxType = EmployeeTaxType.Employee;
            DepartmentSeqNum = 0;
            EthnicitySeqNum = 0;
            JobCategorySeqNum = 0;
            PayStatus = PayrollPayStatus.OkToPay;
            DoNotAccrue = false;
            // IsActive starts false, so JSON that omits it marks the stored worker inactive when
            // GenerateModel runs.
            IsActive = false;
            IsScheduler = false;
            IsProvider = false;
            IsCleaning = false;
            IsUnion = false;
            IsApprentice = false;
            IsAnnualizingFederalTax = false;
            IsPostingProviderThroughHR = false;
            IsAutoPay = false;
            IsUsing2020W4 = false;
            W4Step2C = false;
            W4OtherIncome = 0;
            W4Deductions = 0;
            W4ClaimDependents = 0;
            LastPayDate = null;
            BirthDate = null;
            LastPayRaiseDate = null;
            HireDate = null;
            TerminationDate = null;
            UserDate1 = null;
            UserDate2 = null;
            UserDate3 = null;
            UserDate4 = null;
            UserDate5 = null;
            SickTime = 0;
            VacationTime = 0;
            HolidayTime = 0;
            OtherLeaveTime = 0;
            CanAutoUpdatePTO = false;
            LeaveYear = 0;
            // The lists start empty rather than null. An omitted list therefore reaches
            // GenerateModel as an empty list and clears the record's entries. Only an explicit
            // JSON null reaches its loop as null.
            StateWithholdings = new List<PersonnelStateJsonModel>();
            // LocalWithholding starts null, unlike the lists. If incoming JSON omits it,
            // GenerateModel keeps the record's existing LocalWithholding.
            LocalWithholding = null;
            PersonalDeductions = new List<DeductionsJsonModel>();
            PerpetualDeductions = new List<PerpetualJsonModel>();
            ContractorLicenseDescription = string.Empty;
            ContractorLicenseBeginDate = null;
            ContractorLicenseEndDate = null;
            SpecialtyLicenseDescription = string.Empty;
            SpecialtyLicenseBeginDate = null;
            SpecialtyLicenseEndDate = null;
            SelfInsuranceDescription = string.Empty;
            SelfInsuranceBeginDate = null;
            SelfInsuranceEndDate = null;
            WorkerCompensationDescription = string.Empty;
            WorkerCompensationBeginDate = null;
            WorkerCompensationEndDate = null;
            // Notes starts null. If the JSON omits it, GenerateModel sets a stored worker's notes
            // HTML to null.
            YTDTotals = null;
            Notes = null;
            UpdatePayHistory = false;
            UpdatePerpetual = false;

            // Timestamps start null and names start as "", so audit fields the JSON omits
            // overwrite the stored values with these blanks.
            PersonnelInsertedDateTime = null; 
            PersonnelInsertedBy = string.Empty; 
            PersonnelLastChangedDateTime = null; 
            PersonnelLastChangedBy = string.Empty; 
            PersonnelMultiInsertedDateTime = null; 
            PersonnelMultiInsertedBy = string.Empty; 
            PersonnelMultiLastChangedDateTime = null; 
            PersonnelMultiLastChangedBy = string.Empty; 
            PersonnelDateInsertedDateTime = null; 
            PersonnelDateInsertedBy = string.Empty; 
            PersonnelDateLastChangedDateTime = null; 
            PersonnelDateLastChangedBy = string.Empty; 
	        
        }

        /// <summary>
        /// The call to this() runs first, so every property already has its default before copying
        /// starts. If a step throws, the properties assigned so far keep the employee's values and
        /// the rest keep their defaults. For example, a null PersonnelNotes fails at the Notes
        /// line: the lists and licence fields are already copied, but Notes stays null and the
        /// audit fields stay null or "". A null employee fails at the first read and leaves every
        /// default in place.
        /// </summary>
        public EmployeeInfoJsonModel(EmployeeInfo employee) : this()
        {

            try
            {
                this.SeqNum = employee.SeqNum;
                this.WorkerId = employee.WorkerId;
                this.SSN = employee.SSN;
                this.FirstName = employee.FirstName;
                this.LastName = employee.LastName;
                this.BusinessName = employee.BusinessName;
                this.Address1 = employee.Address1;
                this.Address2 = employee.Address2;
                this.City = employee.City;
                this.State = employee.State;
                this.Zip = employee.Zip;
                this.FederalDependents = employee.FederalDependents;
                this.Marital = employee.Marital;
                this.IsActive = employee.IsActive;
                // The telephone numbers go through JsonHelper.TelephoneToJson rather than being
                // copied as they are. GenerateModel sends them back through
                // JsonHelper.TelephoneFromJson.
                this.Telephone = JsonHelper.TelephoneToJson(employee.Telephone);
                this.MobileTelephone = JsonHelper.TelephoneToJson(employee.MobileTelephone);
                this.Sex = employee.Sex;
                this.DriverLicenseNumber = employee.DriverLicenseNumber;
                this.Email = employee.Email;
                this.IsEmailingStub = employee.IsEmailingStub;
                this.CommissionPercent = employee.CommissionPercent;
                this.EquipmentRentalPercent = employee.EquipmentRentalPercent;
                this.HourRate = employee.HourRate;
                this.CompensationCode = employee.CompensationCode;
                this.TaxOnPayToDate = employee.TaxOnPayToDate;
                this.PayCycle = employee.PayCycle;
                this.PayType = employee.PayType;
                this.TaxType = employee.TaxType;
                this.DepartmentSeqNum = employee.DepartmentSeqNum;
                this.EthnicitySeqNum = employee.EthnicitySeqNum;
                this.JobCategorySeqNum = employee.JobCategorySeqNum;
                this.PayStatus = employee.PayStatus;
                this.DoNotAccrue = employee.DoNotAccrue;
                this.IsActive = employee.IsActive;
                this.IsScheduler = employee.IsScheduler;
                this.IsProvider = employee.IsProvider;
                this.IsCleaning = employee.IsCleaning;
                this.IsUnion = employee.IsUnion;
                this.IsApprentice = employee.IsApprentice;
                this.IsAnnualizingFederalTax = employee.TaxOnPayToDate;
                this.IsPostingProviderThroughHR = employee.IsPostingProviderThroughHR;
                this.IsAutoPay = employee.IsAutoPay;
                this.IsUsing2020W4 = employee.IsUsing2020W4;
                this.W4Step2C=employee.W4Step2C;
                this.W4OtherIncome = employee.W4OtherIncome;
                this.W4Deductions = employee.W4Deductions;
                this.W4ClaimDependents = employee.W4ClaimDependents;
                this.LastPayDate = employee.LastPayDate;
                this.BirthDate = employee.BirthDate;
                this.LastPayRaiseDate = employee.LastPayRaiseDate;
                this.HireDate = employee.HireDate;
                this.TerminationDate = employee.TerminationDate;
                this.UserDate1 = employee.UserDate1;
                this.UserDate2 = employee.UserDate2;
                this.UserDate3 = employee.UserDate3;
                this.UserDate4 = employee.UserDate4;
                this.UserDate5 = employee.UserDate5;
                this.SickTime = employee.SickTime;
                this.VacationTime = employee.VacationTime;
                this.HolidayTime = employee.HolidayTime;
                this.OtherLeaveTime = employee.OtherLeaveTime;
                this.CanAutoUpdatePTO = employee.CanAutoUpdatePTO;
                this.LeaveYear = employee.LeaveYear;

                // A new list replaces the empty one made by this(), and each model entry is
                // wrapped in its own JSON model in the same order. If the employee's list is null,
                // the foreach throws and every later property keeps its default.
                this.StateWithholdings = new List<PersonnelStateJsonModel>();
                foreach (var item in employee.StateWithholdings)
                {
                    this.StateWithholdings.Add(new PersonnelStateJsonModel(item));
                }

                // A LocalWithholding is built whenever this line is reached, unlike the null the
                // private constructor leaves. JSON made here therefore carries one, and sending it
                // back through GenerateModel replaces the stored local withholding.
                this.LocalWithholding = new PersonnelLocalJsonModel(employee.LocalWithholding);

                // The personal and perpetual deductions are converted the same way as the state
                // withholdings: one JSON model per entry, in order.
                this.PersonalDeductions = new List<DeductionsJsonModel>();
                foreach (var item in employee.PersonalDeductions)
                {
                    this.PersonalDeductions.Add(new DeductionsJsonModel(item));
                }

                this.PerpetualDeductions = new List<PerpetualJsonModel>();
                foreach (var item in employee.PerpetualDeductions)
                {
                    this.PerpetualDeductions.Add(new PerpetualJsonModel(item));
                }
                this.ContractorLicenseDescription = employee.ContractorLicenseDescription;
                this.ContractorLicenseBeginDate = employee.ContractorLicenseBeginDate;
                this.ContractorLicenseEndDate = employee.ContractorLicenseEndDate;
                this.SpecialtyLicenseDescription = employee.SpecialtyLicenseDescription;
                this.SpecialtyLicenseBeginDate = employee.SpecialtyLicenseBeginDate;
                this.SpecialtyLicenseEndDate = employee.SpecialtyLicenseEndDate;
                this.SelfInsuranceDescription = employee.SelfInsuranceDescription;
                this.SelfInsuranceBeginDate = employee.SelfInsuranceBeginDate;
                this.SelfInsuranceEndDate = employee.SelfInsuranceEndDate;
                this.WorkerCompensationDescription = employee.WorkerCompensationDescription;
                this.WorkerCompensationBeginDate = employee.WorkerCompensationBeginDate;
                this.WorkerCompensationEndDate = employee.WorkerCompensationEndDate;
                // The totals are wrapped for output only, since GenerateModel does not read
                // YTDTotals.
                this.YTDTotals = new YearToDatePayrollTotalsJsonModel(employee.YearToDatePayrollTotals);

                // Only the HTML of the notes object is kept, and this line reads through
                // PersonnelNotes without a null check.
                this.Notes = employee.PersonnelNotes.Html;

                // The audit stamps are copied as stored, so the JSON reports when and by whom the
                // record and its related rows were inserted or changed.
                this.PersonnelInsertedDateTime = employee.PersonnelInsertedDateTime;
                this.PersonnelInsertedBy = employee.PersonnelInsertedBy;
                this.PersonnelLastChangedDateTime = employee.PersonnelLastChangedDateTime;
                this.PersonnelLastChangedBy = employee.PersonnelLastChangedBy;
                this.PersonnelMultiInsertedDateTime = employee.PersonnelMultiInsertedDateTime;
                this.PersonnelMultiInsertedBy = employee.PersonnelMultiInsertedBy;
                this.PersonnelMultiLastChangedDateTime = employee.PersonnelMultiLastChangedDateTime;
                this.PersonnelMultiLastChangedBy = employee.PersonnelMultiLastChangedBy;
                this.PersonnelDateInsertedDateTime = employee.PersonnelDateInsertedDateTime;
                this.PersonnelDateInsertedBy = employee.PersonnelDateInsertedBy;
                this.PersonnelDateLastChangedDateTime = employee.PersonnelDateLastChangedDateTime;
                this.PersonnelDateLastChangedBy = employee.PersonnelDateLastChangedBy;
            }
            catch (Exception e)
            {
                LOG.Error(e);

            }
        }

        /**
          * METHODS
          * 
          **/
        public EmployeeInfo GenerateModel()
        {
            // The result is built by updating the object Get returns, not a copy, so the caller
            // receives that instance with the JSON values applied. When Get returns null, a new
            // EmployeeInfo is used, and its SeqNum is set from this object on the next lines.
            EmployeeInfo employee = EmployeeInfo.Get(this.SeqNum);

            if (employee == null)
            {
                employee = new EmployeeInfo();
            }

            // Any failure below is logged and passed on to the caller. Assignments made before
            // the failure have already been applied to the instance loaded above.
            try
            {
                // For a loaded record this writes back the same SeqNum used to find it; for a new
                // record it is the only place the key is set.
                employee.SeqNum = this.SeqNum;
                employee.WorkerId = this.WorkerId;
                // SSN, driver licence number, email and compensation code are copied as sent,
                // without the upper-casing applied to names and addresses.
                employee.SSN = this.SSN;
                // ToUpper uses the current culture and throws on null. A JSON null in any
                // upper-cased field is passed on as an error. Example: "FirstName": null.
                // BusinessName is the exception: Personnel keeps it null for a worker with no
                // business name, so a null stays null.
                employee.FirstName = this.FirstName.ToUpper();
                employee.LastName = this.LastName.ToUpper();
                // Upper-casing, for example, turns "Main St" into "MAIN ST".
                employee.BusinessName = this.BusinessName?.ToUpper();
                employee.Address1 = this.Address1.ToUpper();
                employee.Address2 = this.Address2.ToUpper();
                employee.City = this.City.ToUpper();
                employee.State = this.State.ToUpper();
                employee.Zip = this.Zip.ToUpper();
                employee.FederalDependents = this.FederalDependents;
                employee.Marital = this.Marital;
                // TelephoneFromJson converts the JSON form of each number back into the model's
                // form, pairing with TelephoneToJson in the public constructor.
                employee.Telephone = JsonHelper.TelephoneFromJson(this.Telephone);
                employee.MobileTelephone = JsonHelper.TelephoneFromJson(this.MobileTelephone);
                employee.Sex = this.Sex;
                employee.DriverLicenseNumber = this.DriverLicenseNumber;
                employee.Email = this.Email;
                employee.IsEmailingStub = this.IsEmailingStub;
                employee.CommissionPercent = this.CommissionPercent;
                employee.EquipmentRentalPercent = this.EquipmentRentalPercent;
                employee.HourRate = this.HourRate;
                employee.CompensationCode = this.CompensationCode;
                employee.TaxOnPayToDate = this.TaxOnPayToDate;
                employee.PayCycle = this.PayCycle;
                employee.PayType = this.PayType;
                employee.TaxType = this.TaxType;
                employee.DepartmentSeqNum = this.DepartmentSeqNum;
                employee.EthnicitySeqNum = this.EthnicitySeqNum;
                employee.JobCategorySeqNum = this.JobCategorySeqNum;
                // Enum values arrive already converted by ZenlavoEnumConverter, so they are
                // assigned directly.
                employee.PayStatus = this.PayStatus;
                employee.DoNotAccrue = this.DoNotAccrue;
                employee.IsActive = this.IsActive;
                employee.IsScheduler = this.IsScheduler;
                employee.IsProvider = this.IsProvider;
                employee.IsCleaning = this.IsCleaning;
                employee.IsUnion = this.IsUnion;
                employee.IsApprentice = this.IsApprentice;
                employee.TaxOnPayToDate = this.IsAnnualizingFederalTax;
                employee.IsPostingProviderThroughHR = this.IsPostingProviderThroughHR;
                employee.IsAutoPay = this.IsAutoPay;
                employee.IsUsing2020W4 = this.IsUsing2020W4;
                employee.W4Step2C=this.W4Step2C;
                employee.W4OtherIncome = this.W4OtherIncome;
                employee.W4Deductions = this.W4Deductions;
                employee.W4ClaimDependents = this.W4ClaimDependents;
                // A null Date from the JSON clears the stored date; there is no merging with the
                // existing value.
                employee.LastPayDate = this.LastPayDate;
                employee.BirthDate = this.BirthDate;
                employee.LastPayRaiseDate = this.LastPayRaiseDate;
                employee.HireDate = this.HireDate;
                employee.TerminationDate = this.TerminationDate;
                employee.UserDate1 = this.UserDate1;
                employee.UserDate2 = this.UserDate2;
                employee.UserDate3 = this.UserDate3;
                employee.UserDate4 = this.UserDate4;
                employee.UserDate5 = this.UserDate5;
                employee.SickTime = this.SickTime;
                employee.VacationTime = this.VacationTime;
                employee.HolidayTime = this.HolidayTime;
                employee.OtherLeaveTime = this.OtherLeaveTime;
                employee.CanAutoUpdatePTO = this.CanAutoUpdatePTO;
                employee.LeaveYear = this.LeaveYear;
                // Each list is replaced wholesale, not merged. Entries the client left out are
                // gone from the returned record, and a null list in the JSON is passed on as an
                // error.
                employee.StateWithholdings = new List<Zenlavo.Model.Common.PersonnelState>();
                // Each JSON entry becomes one model entry through its own GenerateModel, in array
                // order. For example, if the JSON holds two state entries and three are stored,
                // the returned record ends with exactly those two.
                foreach (var item in this.StateWithholdings)
                {
                    employee.StateWithholdings.Add(item.GenerateModel());
                }
                // Skipped when LocalWithholding is null, for example when the JSON omitted it.
                // The record then keeps its existing LocalWithholding.
                if (this.LocalWithholding != null)
                {
                    employee.LocalWithholding = this.LocalWithholding.GenerateModel();
                }
                // As with the state withholdings, an empty JSON array leaves the record with no
                // personal deductions.
                employee.PersonalDeductions = new List<Zenlavo.Model.Common.Deductions>();
                foreach (var item in this.PersonalDeductions)
                {
                    employee.PersonalDeductions.Add(item.GenerateModel());
                }
                // Perpetual deductions are rebuilt the same way, from the JSON entries only.
                employee.PerpetualDeductions = new List<Zenlavo.Model.Common.Perpetual>();
                foreach (var item in this.PerpetualDeductions)
                {
                    employee.PerpetualDeductions.Add(item.GenerateModel());
                }
                // Only the licence and insurance descriptions are upper-cased. Their begin and end
                // dates are copied unchanged, so a null date clears the stored one.
                employee.ContractorLicenseDescription = this.ContractorLicenseDescription.ToUpper();
                employee.ContractorLicenseBeginDate = this.ContractorLicenseBeginDate;
                employee.ContractorLicenseEndDate = this.ContractorLicenseEndDate;
                employee.SpecialtyLicenseDescription = this.SpecialtyLicenseDescription.ToUpper();
                employee.SpecialtyLicenseBeginDate = this.SpecialtyLicenseBeginDate;
                employee.SpecialtyLicenseEndDate = this.SpecialtyLicenseEndDate;
                employee.SelfInsuranceDescription = this.SelfInsuranceDescription.ToUpper();
                employee.SelfInsuranceBeginDate = this.SelfInsuranceBeginDate;
                employee.SelfInsuranceEndDate = this.SelfInsuranceEndDate;
                employee.WorkerCompensationDescription = this.WorkerCompensationDescription.ToUpper();
                employee.WorkerCompensationBeginDate = this.WorkerCompensationBeginDate;
                employee.WorkerCompensationEndDate = this.WorkerCompensationEndDate;

                // Skipped for a new worker, whose record has no PersonnelNotes until it is stored
                // under a seqnum; a stored worker's notes are replaced.
                if (employee.PersonnelNotes != null)
                {
                    employee.PersonnelNotes.Html = this.Notes;
                }

                // The audit values come from the JSON as sent. Any the client omitted arrive as
                // the constructor's null or "" and replace the stored values.
                employee.PersonnelInsertedDateTime = this.PersonnelInsertedDateTime;
                employee.PersonnelInsertedBy = this.PersonnelInsertedBy;
                employee.PersonnelLastChangedDateTime = this.PersonnelLastChangedDateTime;
                employee.PersonnelLastChangedBy = this.PersonnelLastChangedBy;
                employee.PersonnelMultiInsertedDateTime = this.PersonnelMultiInsertedDateTime;
                employee.PersonnelMultiInsertedBy = this.PersonnelMultiInsertedBy;
                employee.PersonnelMultiLastChangedDateTime = this.PersonnelMultiLastChangedDateTime;
                employee.PersonnelMultiLastChangedBy = this.PersonnelMultiLastChangedBy;
                employee.PersonnelDateInsertedDateTime = this.PersonnelDateInsertedDateTime;
                employee.PersonnelDateInsertedBy = this.PersonnelDateInsertedBy;
                employee.PersonnelDateLastChangedDateTime = this.PersonnelDateLastChangedDateTime;
                employee.PersonnelDateLastChangedBy = this.PersonnelDateLastChangedBy;
                // The update flags are copied last. Any earlier failure is passed on before they
                // are set.
                employee.UpdatePayHistory = this.UpdatePayHistory;
                employee.UpdatePerpetual = this.UpdatePerpetual;
            }
            catch (Exception e)
            {
                LOG.Error(e);

                // Passed on, so a blank EmployeeInfo.Get() record is no longer returned in place
                // of the incoming values.
                throw;
            }

            // Returns the instance from Get, or the new one, with every value applied; this point
            // is reached only when no step above threw.
            return employee;
        }
    }
}
