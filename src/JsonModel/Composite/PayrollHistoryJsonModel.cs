/*
 * Carries one payroll history record between the PayrollHistory model and JSON. Json.NET builds
 * instances through the private constructor, which gives every property an empty or zero default
 * before the JSON values are applied. The public constructor chains to it, copies each field from
 * a PayrollHistory, and converts the ten earnings entries and ten miscellaneous deduction entries
 * into their own JSON models. GenerateModel goes the other way by looking up the stored record by
 * SeqNum through GetModel. Date properties and most enum properties pass through the Zenlavo
 * converters named in their attributes.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PayrollHistoryJsonModel
    {
        /// <summary>
        /// Used by Json.NET, so any property missing from the JSON keeps the value set here:
        /// numbers are zero, strings are empty and the collection properties are null. The four
        /// audit timestamps start at the local DateTime.Now, so a deserialized record without them
        /// carries the moment it was deserialized rather than null.
        /// </summary>
        [JsonConstructor]
        private PayrollHistoryJsonModel()
        {
            SeqNum = 0;
            PersonnelSeqNum = 0;
            SupplierSeqNum = 0;
            EthnicitySeqNum = 0;
            JobCategorySeqNum = 0;
            FirstName = string.Empty;
            LastName = string.Empty;
            SSN = string.Empty;
            TaxType = EmployeeTaxType.Employee;
            // PayDate starts as null rather than a sentinel date, so a record without a pay date
            // serializes it as null through ZenlavoDateConverter.
            PayDate = null;
            CheckNumber = string.Empty;
            PayType = EmployeePayType.Unknown;
            PayCycle = PayCycle.Weekly;
            // The collections stay null here and only the public constructor allocates them, so a
            // record read from JSON without these keys has null arrays.
            Earnings = null;
            MiscDeductions = null;
            PercentageTaxRateAmounts = null;
            PercentageTaxRateAccountCodes = null;
            PercentageTaxRateSubAccountCodes = null;
            HourlyRate = 0;
            GrossAmount = 0;
            FederalGross = 0;
            FicaGross = 0;
            TotalStateGross = 0;
            LocalGross = 0;
            FWHTax = 0;
            TotalSWHTax = 0;
            LWHTax = 0;
            LWHAccountCode = string.Empty;
            NetAmount = 0;
            NetAccountCode = string.Empty;
            CompensationCode = string.Empty;
            CompensationAmount = 0;
            Description = string.Empty;
            SalaryHours = 0;
            SickTime = 0;
            VacationTime = 0;
            HolidayTime = 0;
            OtherLeave = 0;
            IsUnion = false;
            StateGross1 = 0;
            StateGross2 = 0;
            SWHTax1 = 0;
            SWHTax2 = 0;
            BatchNumber = 0;
            ContributionPercent = 0;
            EmployerContribution = 0;
            EmployerVoluntary = 0;
            ESCTRate = 0;
            ESCTTax = 0;
            SavingsAmount = 0;
            PayHistoryInsertedBY = string.Empty;
            PayHistoryInsertedDateTime = DateTime.Now;
            PayHistoryLastChangedBy = string.Empty;
            PayHistoryLastChangedDateTime = DateTime.Now;
            DepartmentSeqNum = 0;
            MiscNetDeduction = null;
            PayHistoryMultiInsertedBY = string.Empty;
            PayHistoryMultiInsertedDateTime = DateTime.Now;
            PayHistoryMultiLastChangedBy = string.Empty;
            PayHistoryMultiLastChangedDateTime = DateTime.Now;
        }

        /// <summary>
        /// Copies a PayrollHistory field by field after the private constructor has set the
        /// defaults. payrollHistory must not be null, because its members are read directly with no
        /// check.
        /// </summary>
        public PayrollHistoryJsonModel(PayrollHistory payrollHistory) : this()
        {
            this.SeqNum = payrollHistory.SeqNum;
            this.PersonnelSeqNum = payrollHistory.PersonnelSeqNum;
            this.SupplierSeqNum = payrollHistory.SupplierSeqNum;
            this.EthnicitySeqNum = payrollHistory.EthnicitySeqNum;
            this.JobCategorySeqNum = payrollHistory.JobCategorySeqNum;
            this.FirstName = payrollHistory.FirstName;
            this.LastName = payrollHistory.LastName;
            this.SSN = payrollHistory.SSN;
            this.TaxType = payrollHistory.TaxType;
            this.PayDate = payrollHistory.PayDate;
            this.CheckNumber = payrollHistory.CheckNumber;
            this.PayType = payrollHistory.PayType;
            this.PayCycle = payrollHistory.PayCycle;
            // Ten slots for earnings, deductions and tax-rate entries. The loop below fills
            // indexes 0 through 9 and depends on this size.
            this.Earnings = new EarningsJsonModel[10];
            this.MiscDeductions = new MiscDeductionJsonModel[10];
            this.PercentageTaxRateAmounts = new double[10];
            this.PercentageTaxRateAccountCodes = new string[10];
            this.PercentageTaxRateSubAccountCodes = new byte[10];
            this.MiscNetDeduction = new byte[10];
            // GetEarnings and GetMiscDeductions must each return at least ten entries, or the loop
            // throws IndexOutOfRangeException at the first index past the returned length. Entries
            // past index 9 are not copied.
            Zenlavo.Model.Common.Earnings[] earning = payrollHistory.GetEarnings();
            Zenlavo.Model.Common.MiscDeduction[] miscDed = payrollHistory.GetMiscDeductions();
            for (int i = 0; i < 10; i++)
            {
                // Each slot gets a new wrapper built from the entry at the same index, so the JSON
                // arrays keep the model's slot order.
                this.Earnings[i] = new EarningsJsonModel(earning[i]);
                this.MiscDeductions[i] = new MiscDeductionJsonModel(miscDed[i]);
            }
            // These four properties are then set to the arrays that the model's getters return,
            // which replaces the ten-slot arrays allocated above. Their length therefore follows
            // the model rather than the fixed size.
            this.PercentageTaxRateAmounts = payrollHistory.GetPercentageTaxRateAmounts();
            this.PercentageTaxRateAccountCodes = payrollHistory.GetPercentageTaxRateAccountCodes();
            this.PercentageTaxRateSubAccountCodes = payrollHistory.GetPercentageTaxRateSubAccountCodes();
            this.MiscNetDeduction = payrollHistory.GetMiscellaneousNetDeduction();
            this.HourlyRate = payrollHistory.HourlyRate;
            this.GrossAmount = payrollHistory.GrossAmount;
            this.FederalGross = payrollHistory.FederalGross;
            this.FicaGross = payrollHistory.FicaGross;
            this.TotalStateGross = payrollHistory.TotalStateGross;
            this.LocalGross = payrollHistory.LocalGross;
            this.FWHTax = payrollHistory.FWHTax;
            this.TotalSWHTax = payrollHistory.TotalSWHTax;
            this.LWHTax = payrollHistory.LWHTax;
            this.LWHAccountCode = payrollHistory.LWHAccountCode;
            this.NetAmount = payrollHistory.NetAmount;
            this.NetAccountCode = payrollHistory.NetAccountCode;
            this.CompensationCode = payrollHistory.CompensationCode;
            this.CompensationAmount = payrollHistory.CompensationAmount;
            this.Description = payrollHistory.Description;
            this.SalaryHours = payrollHistory.SalaryHours;
            this.SickTime = payrollHistory.SickTime;
            this.VacationTime = payrollHistory.VacationTime;
            this.HolidayTime = payrollHistory.HolidayTime;
            this.OtherLeave = payrollHistory.OtherLeave;
            this.IsUnion = payrollHistory.IsUnion;
            this.StateGross1 = payrollHistory.StateGross1;
            this.StateGross2 = payrollHistory.StateGross2;
            this.SWHTax1 = payrollHistory.SWHTax1;
            this.SWHTax2 = payrollHistory.SWHTax2;
            this.BatchNumber = payrollHistory.BatchNumber;
            this.ContributionPercent = payrollHistory.ContributionPercent;
            this.EmployerContribution = payrollHistory.EmployerContribution;
            this.EmployerVoluntary = payrollHistory.EmployerVoluntary;
            this.ESCTRate = payrollHistory.ESCTRate;
            this.ESCTTax = payrollHistory.ESCTTax;
            this.SavingsAmount = payrollHistory.SavingsAmount;
            // The audit names and timestamps come from the model and overwrite the DateTime.Now
            // defaults set by the private constructor.
            this.PayHistoryInsertedBY = payrollHistory.PayHistoryInsertedBY;
            this.PayHistoryInsertedDateTime = payrollHistory.PayHistoryInsertedDateTime;
            this.PayHistoryLastChangedBy = payrollHistory.PayHistoryLastChangedBy;
            this.PayHistoryLastChangedDateTime = payrollHistory.PayHistoryLastChangedDateTime;
            this.DepartmentSeqNum = payrollHistory.DepartmentSeqNum;
            this.PayHistoryMultiInsertedBY = payrollHistory.PayHistoryMultiInsertedBY;
            this.PayHistoryMultiInsertedDateTime = payrollHistory.PayHistoryMultiInsertedDateTime;
            this.PayHistoryMultiLastChangedBy = payrollHistory.PayHistoryMultiLastChangedBy;
            this.PayHistoryMultiLastChangedDateTime = payrollHistory.PayHistoryMultiLastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PersonnelSeqNum { get; set; }

        [JsonProperty]
        public int SupplierSeqNum { get; set; }

        [JsonProperty]
        public int EthnicitySeqNum { get; set; }

        [JsonProperty]
        public int JobCategorySeqNum { get; set; }

        [JsonProperty]
        public string FirstName { get; set; }

        [JsonProperty]
        public string LastName { get; set; }

        [JsonProperty]
        public string SSN { get; set; }

        /// <summary>
        /// Json.NET passes the second JsonConverter argument to the ZenlavoEnumConverter
        /// constructor, so each enum property supplies its own value this way.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeeTaxType.Employee)]
        public EmployeeTaxType TaxType { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PayDate { get; set; }

        [JsonProperty]
        public string CheckNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeePayType.Unknown)]
        public EmployeePayType PayType { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayCycle.Unknown)]
        public PayCycle PayCycle { get; set; }

        /// <summary>
        /// Holds ten entries when built from a model, and null when deserialized from JSON that
        /// lacks the key.
        /// </summary>
        [JsonProperty]
        public EarningsJsonModel[] Earnings { get; set; }

        [JsonProperty]
        public MiscDeductionJsonModel[] MiscDeductions { get; set; } //'10'

        [JsonProperty]
        public double[/*10*/] PercentageTaxRateAmounts { get; set; }

        [JsonProperty]
        public string[/*10*/] PercentageTaxRateAccountCodes { get; set; }

        /// <summary>
        /// Json.NET writes a byte array as a base64 string, not as a JSON array of numbers.
        /// MiscNetDeduction is written the same way.
        /// </summary>
        [JsonProperty]
        public byte[/*10*/] PercentageTaxRateSubAccountCodes { get; set; }

        [JsonProperty]
        public double HourlyRate { get; set; }

        [JsonProperty]
        public double GrossAmount { get; set; }

        [JsonProperty]
        public double FederalGross { get; set; }

        [JsonProperty]
        public double FicaGross { get; set; }

        [JsonProperty]
        public double TotalStateGross { get; set; }

        [JsonProperty]
        public double LocalGross { get; set; }

        [JsonProperty]
        public double FWHTax { get; set; }

        [JsonProperty]
        public double TotalSWHTax { get; set; }

        [JsonProperty]
        public double LWHTax { get; set; }

        [JsonProperty]
        public string LWHAccountCode { get; set; }

        [JsonProperty]
        public double NetAmount { get; set; }

        [JsonProperty]
        public string NetAccountCode { get; set; }

        [JsonProperty]
        public string CompensationCode { get; set; }

        [JsonProperty]
        public double CompensationAmount { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public double SalaryHours { get; set; }

        [JsonProperty]
        public double SickTime { get; set; }

        [JsonProperty]
        public double VacationTime { get; set; }

        [JsonProperty]
        public double HolidayTime { get; set; }

        [JsonProperty]
        public double OtherLeave { get; set; }

        [JsonProperty]
        public bool IsUnion { get; set; }

        [JsonProperty]
        public double StateGross1 { get; set; }

        [JsonProperty]
        public double StateGross2 { get; set; }

        [JsonProperty]
        public double SWHTax1 { get; set; }

        [JsonProperty]
        public double SWHTax2 { get; set; }

        [JsonProperty]
        public int BatchNumber { get; set; }

        [JsonProperty]
        public double ContributionPercent { get; set; }

        [JsonProperty]
        public double EmployerContribution { get; set; }

        [JsonProperty]
        public double EmployerVoluntary { get; set; }

        [JsonProperty]
        public double ESCTRate { get; set; }

        [JsonProperty]
        public double ESCTTax { get; set; }

        [JsonProperty]
        public double SavingsAmount { get; set; }


        [JsonProperty]
        public string PayHistoryInsertedBY { get; set; }

        /// <summary>
        /// Nullable, so the JSON may carry null here even though both constructors assign a value.
        /// </summary>
        [JsonProperty]
        public DateTime? PayHistoryInsertedDateTime { get; set; }

        [JsonProperty]
        public string PayHistoryLastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? PayHistoryLastChangedDateTime { get; set; }

        [JsonProperty]
        public int DepartmentSeqNum { get; set; }

        /// <summary>
        /// Neither constructor sets this property, so it stays null unless the JSON being
        /// deserialized supplies it.
        /// </summary>
        [JsonProperty]
        public StateSpecificPayrollTaxJsonModel[] StateSpecificPayrollTaxes { get; set; }

        [JsonProperty]
        public byte[] MiscNetDeduction { get; set; }

        [JsonProperty]
        public string PayHistoryMultiInsertedBY { get; set; }

        [JsonProperty]
        public DateTime? PayHistoryMultiInsertedDateTime { get; set; }

        [JsonProperty]
        public string PayHistoryMultiLastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? PayHistoryMultiLastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up the stored record by SeqNum and returns it with false as the second tuple item.
        /// When no record is found, it falls back to the parameterless PayrollHistory.Get() and
        /// returns that with true. For example, a SeqNum with no stored record yields
        /// (PayrollHistory.Get(), true).
        /// </summary>
        protected Tuple<object, bool> GetModel()
        {
            var payrollHistory = PayrollHistory.Get(this.SeqNum);
            if (payrollHistory == null)
            {
                return new Tuple<object, bool>(PayrollHistory.Get(), true);
            }

            return new Tuple<object, bool>(payrollHistory, false);
        }

        /// <summary>
        /// Returns the first item of GetModel's result cast to PayrollHistory and discards the flag
        /// that tells a found record from the fallback.
        /// </summary>
        public PayrollHistory GenerateModel()
        {
            PayrollHistory model = null;
            var tuple = GetModel();
            model = (PayrollHistory)tuple.Item1;

            return model;
        }
    }
}
