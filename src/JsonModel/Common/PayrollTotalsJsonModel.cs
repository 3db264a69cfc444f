/*
 * Carries one person's calculated payroll totals to and from JSON. Every property is private, so
 * the data leaves only through serialization or through GenerateModel. State withholding and
 * percentage tax rates are fixed ten-slot arrays, and each slot holds a
 * CalculatedPayrollTaxJsonModel or null. GenerateModel always builds a new PayrollTotals and does
 * no lookup.
 */
using Newtonsoft.Json;

using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PayrollTotalsJsonModel
    {

        /// <summary>
        /// Both arrays are created with ten slots, all null, so the constructor below can fill them
        /// by index.
        /// </summary>
        [JsonConstructor]
        private PayrollTotalsJsonModel()
        {
            this.PersonnelSeqNum = 0;
            this.GrossEarnings = 0;
            this.FederalWithholdingTax = 0;
            this.StateWithholdingTax = new CalculatedPayrollTaxJsonModel[10];
            this.TotalStateWithheldTax = 0;
            this.LocalWithheldTax = 0;
            this.PercentageTaxRates = new CalculatedPayrollTaxJsonModel[10];
            this.TotalDeductions = 0;
            this.NetEarnings = 0;
        }

        /// <summary>
        /// There is no null check, so a null payrollTotals throws NullReferenceException on the
        /// first property read. Both of its arrays must hold at least ten entries.
        /// </summary>
        public PayrollTotalsJsonModel(PayrollTotals payrollTotals) : this()
        {
            this.PersonnelSeqNum = payrollTotals.PersonnelSeqNum;
            this.GrossEarnings = payrollTotals.GrossEarnings;
            this.FederalWithholdingTax = payrollTotals.FederalWithholdingTax;

            // Slot positions are kept. For example, source entries only at 0 and 3 leave slots 0
            // and 3 wrapped and the other eight null. Entries past index 9 are not copied.
            for(var i = 0; i < 10; i++)
            {
                this.StateWithholdingTax[i] = null;

                var stateWithholdingTax = payrollTotals.StateWithholdingTax[i];
                if (stateWithholdingTax != null)
                {
                    this.StateWithholdingTax[i] = new CalculatedPayrollTaxJsonModel(stateWithholdingTax);
                }
            }

            this.TotalStateWithheldTax = payrollTotals.TotalStateWithheldTax;
            this.LocalWithheldTax = payrollTotals.LocalWithheldTax;

            // Same slot-for-slot copy for the percentage tax rates.
            for (var i = 0; i < 10; i++)
            {
                this.PercentageTaxRates[i] = null;

                var percentageTaxRate = payrollTotals.PercentageTaxRates[i];
                if (percentageTaxRate != null)
                {
                    this.PercentageTaxRates[i] = new CalculatedPayrollTaxJsonModel(percentageTaxRate);
                }
            }

            this.TotalDeductions = payrollTotals.TotalDeductions;
            this.NetEarnings = payrollTotals.NetEarnings;
        }

        /// <summary>
        /// These properties are private, but JsonProperty makes Json.NET write them out and set
        /// them from incoming JSON.
        /// </summary>
        [JsonProperty]
        private int PersonnelSeqNum { get; set; }
        [JsonProperty]
        private double GrossEarnings { get; set; }
        [JsonProperty]
        private double FederalWithholdingTax { get; set; }
        [JsonProperty]
        private CalculatedPayrollTaxJsonModel[] StateWithholdingTax { get; set; }
        [JsonProperty]
        private double TotalStateWithheldTax { get; set; }
        [JsonProperty]
        private double LocalWithheldTax { get; set; }
        [JsonProperty]
        private CalculatedPayrollTaxJsonModel[] PercentageTaxRates { get; set; }
        [JsonProperty]
        private double TotalDeductions { get; set; }
        [JsonProperty]
        private double NetEarnings { get; set; }

        /// <summary>
        /// Relies on a new PayrollTotals already holding arrays of at least ten slots. This
        /// object's arrays also need ten entries, however they were filled, or the loops index past
        /// their end.
        /// </summary>
        public PayrollTotals GenerateModel()
        {
            var model = new PayrollTotals();
            model.PersonnelSeqNum = this.PersonnelSeqNum;
            model.GrossEarnings = this.GrossEarnings;
            model.FederalWithholdingTax = this.FederalWithholdingTax;

            // A null slot stays null. Any other slot is converted back by its own GenerateModel,
            // and position i here always becomes position i in the model.
            for(var i = 0; i < 10; i++)
            {
                model.StateWithholdingTax[i] = null;

                var stateWithholdingTax = this.StateWithholdingTax[i];
                if (stateWithholdingTax != null)
                {
                    model.StateWithholdingTax[i] = stateWithholdingTax.GenerateModel();
                }
            }

            model.TotalStateWithheldTax = this.TotalStateWithheldTax;
            model.LocalWithheldTax = this.LocalWithheldTax;

            for (var i = 0; i < 10; i++)
            {
                model.PercentageTaxRates[i] = null;

                var percentageTaxRate = this.PercentageTaxRates[i];
                if (percentageTaxRate != null)
                {
                    model.PercentageTaxRates[i] = percentageTaxRate.GenerateModel();
                }
            }

            model.TotalDeductions = this.TotalDeductions;
            model.NetEarnings = this.NetEarnings;

            return model;
        }
    }
}
