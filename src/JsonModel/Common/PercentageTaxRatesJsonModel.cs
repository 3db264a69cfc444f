/*
 * Carries one percentage tax rate record between the payroll model and JSON. The public
 * constructor copies every value from an IPercentageTaxRates, and GenerateModel copies them all
 * back into a new Model.Common.PercentageTaxRates. Newtonsoft uses the private constructor when
 * reading JSON. Identity is SeqNum alone: Equals and GetHashCode look at nothing else, so two
 * records with different rates but the same SeqNum count as equal.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PercentageTaxRatesJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this when deserializing and then sets only the properties present in
        /// the JSON, so anything missing keeps the default set here. For example, a body holding
        /// only Rate 5 yields empty Type and TaxState, GrossToUse Gross and Exemptions None.
        /// </summary>
        [JsonConstructor]
        private PercentageTaxRatesJsonModel()
        {
            SeqNum = 0;
            PersonnelSeqNum = 0;
            Type = String.Empty;
            Description = String.Empty;
            AccountCode = String.Empty;
            SubAccountCode = 0;
            PayCycle = String.Empty;
            GrossToUse = PayrollGrossToUse.Gross;
            Rate = 0.00;
            Limit = 0.00;
            EmployerRate = 0.00;
            EmployerLimit = 0.00;
            MaxDeduction = 0.00;
            LockMaxDeduction = false;
            LockDeducted = false;
            TaxState = String.Empty;
            Exemptions = PayrollExemptions.None;
            StateExempt = String.Empty;
            Perpetual = false;
        }

        public PercentageTaxRatesJsonModel(IPercentageTaxRates percentageTaxRates) : this()
        {
            // Because this() runs first, a null argument still gives a fully defaulted object,
            // with empty strings rather than nulls.
            if (percentageTaxRates != null)
            {
                SeqNum = percentageTaxRates.SeqNum;
                PersonnelSeqNum = percentageTaxRates.PersonnelSeqNum;
                Type = percentageTaxRates.Type;
                Description = percentageTaxRates.Description;
                AccountCode = percentageTaxRates.AccountCode;
                SubAccountCode = percentageTaxRates.SubAccountCode;
                PayCycle = percentageTaxRates.PayCycle;
                GrossToUse = percentageTaxRates.GrossToUse;
                Rate = percentageTaxRates.Rate;
                Limit = percentageTaxRates.Limit;
                EmployerRate = percentageTaxRates.EmployerRate;
                EmployerLimit = percentageTaxRates.EmployerLimit;
                MaxDeduction = percentageTaxRates.MaxDeduction;
                LockMaxDeduction = percentageTaxRates.LockMaxDeduction;
                LockDeducted = percentageTaxRates.LockDeducted;
                TaxState = percentageTaxRates.TaxState;
                Exemptions = percentageTaxRates.Exemptions;
                StateExempt = percentageTaxRates.StateExempt;
                Perpetual = percentageTaxRates.Perpetual;
            }
        }

        /// <summary>
        /// The setter is internal, so code outside this assembly cannot change SeqNum. Newtonsoft
        /// can still fill it from JSON because the property is marked JsonProperty.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public int PersonnelSeqNum { get; set; }

        [JsonProperty]
        public string Type { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public short SubAccountCode { get; set; }

        [JsonProperty]
        public string PayCycle { get; set; }

        /// <summary>
        /// The second attribute argument, Gross, is passed to the converter's constructor and
        /// matches the default chosen in the private constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollGrossToUse.Gross)]
        public PayrollGrossToUse GrossToUse { get; set; }

        [JsonProperty]
        public double Rate { get; set; }

        [JsonProperty]
        public double Limit { get; set; }

        [JsonProperty]
        public double EmployerRate { get; set; }

        [JsonProperty]
        public double EmployerLimit { get; set; }

        [JsonProperty]
        public double MaxDeduction { get; set; }

        [JsonProperty]
        public bool LockMaxDeduction { get; set; }

        [JsonProperty]
        public bool LockDeducted { get; set; }

        [JsonProperty]
        public string TaxState { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollExemptions.None)]
        public PayrollExemptions Exemptions { get; set; }

        [JsonProperty]
        public string StateExempt { get; set; }

        [JsonProperty]
        public bool Perpetual { get; set; }

        /// <summary>
        /// Always builds a new model instance rather than fetching an existing one, and copies each
        /// property one to one, so the result carries whatever SeqNum the JSON held.
        /// </summary>
        public Model.Common.PercentageTaxRates GenerateModel()
        {
            return new Model.Common.PercentageTaxRates()
            {
                SeqNum = SeqNum,
                PersonnelSeqNum = PersonnelSeqNum,
                Type = Type,
                Description = Description,
                AccountCode = AccountCode,
                SubAccountCode = SubAccountCode,
                PayCycle = PayCycle,
                GrossToUse = GrossToUse,
                Rate = Rate,
                Limit = Limit,
                EmployerRate = EmployerRate,
                EmployerLimit = EmployerLimit,
                MaxDeduction = MaxDeduction,
                LockMaxDeduction = LockMaxDeduction,
                LockDeducted = LockDeducted,
                TaxState = TaxState,
                Exemptions = Exemptions,
                StateExempt = StateExempt,
                Perpetual = Perpetual
            };
        }

        public override string ToString()
        {
            return "PercentageTaxRates";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so two freshly defaulted objects both have SeqNum 0 and
        /// compare equal. GetHashCode below uses the same key, which keeps hashed collections
        /// consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is PercentageTaxRatesJsonModel &&
                   ((PercentageTaxRatesJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }
}
