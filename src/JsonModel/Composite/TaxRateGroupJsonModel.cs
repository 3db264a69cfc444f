/*
 * Converts a tax rate group (year, two state settings, ten percentage-rate slots and Medicare
 * overage values) between ITaxRateGroup and JSON. The public constructor copies from the interface
 * and wraps each non-null slot in a PercentageTaxRatesJsonModel. GenerateModel obtains an instance
 * from TaxRateGroup.Get, overwrites its fields and converts each slot back with the slot model's
 * GenerateModel. Empty slots stay null in both directions, and equality and hashing use TaxYear
 * alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a JSON model of the Zenlavo.Model.Composite.TaxRateGroup class</summary>
    [JsonObject]
    public class TaxRateGroupJsonModel
    {
        /// <summary>
        /// The ten-element array matches the loop bound in both conversions. Deserialized JSON
        /// replaces it with whatever array the JSON holds.
        /// </summary>
        [JsonConstructor]
        private TaxRateGroupJsonModel()
        {
            this.TaxYear = 0;
            this.State1 = string.Empty;
            this.StateAct1 = string.Empty;
            this.State2 = string.Empty;
            this.StateAct2 = string.Empty;
            this.PercentageTaxRates = new PercentageTaxRatesJsonModel[10];
            this.MedicareOverageLimit = 0;
            this.MedicareOverageRate = 0;
        }

        public TaxRateGroupJsonModel(ITaxRateGroup taxRateGroup)
            : this()
        {
            this.TaxYear = taxRateGroup.TaxYear;
            this.State1 = taxRateGroup.State1;
            this.StateAct1 = taxRateGroup.StateAct1;
            this.State2 = taxRateGroup.State2;
            this.StateAct2 = taxRateGroup.StateAct2;
            // Each of the ten slots is reset to null and filled only when the source slot is
            // non-null. For example, a source with rates in slots 0 and 3 gives a model whose
            // other eight slots are null. The source's PercentageTaxRates must have at least ten
            // entries.
            for (int index = 0; index < 10; ++index)
            {
                this.PercentageTaxRates[index] = null;
                IPercentageTaxRates percentageTaxRates = taxRateGroup.PercentageTaxRates[index];
                if (percentageTaxRates != null)
                    this.PercentageTaxRates[index] = new PercentageTaxRatesJsonModel(percentageTaxRates);
            }
            this.MedicareOverageLimit = taxRateGroup.MedicareOverageLimit;
            this.MedicareOverageRate = taxRateGroup.MedicareOverageRate;
        }

        [JsonProperty]
        public int TaxYear { get; set; }

        [JsonProperty]
        public string State1 { get; set; }

        [JsonProperty]
        public string StateAct1 { get; set; }

        [JsonProperty]
        public string State2 { get; set; }

        [JsonProperty]
        public string StateAct2 { get; set; }

        [JsonProperty]
        public PercentageTaxRatesJsonModel[] PercentageTaxRates { get; set; }

        [JsonProperty]
        public double MedicareOverageLimit { get; set; }

        [JsonProperty]
        public double MedicareOverageRate { get; set; }

        public TaxRateGroup GenerateModel()
        {
            // TaxRateGroup.Get supplies the instance to overwrite. Every field listed below is
            // replaced, and slots whose model entry is null are cleared to null.
            var taxRateGroup = TaxRateGroup.Get();
            taxRateGroup.TaxYear = this.TaxYear;
            taxRateGroup.State1 = this.State1;
            taxRateGroup.StateAct1 = this.StateAct1;
            taxRateGroup.State2 = this.State2;
            taxRateGroup.StateAct2 = this.StateAct2;
            // Reads ten entries from PercentageTaxRates, so JSON that supplies a shorter array or
            // none makes this loop throw.
            for (int index = 0; index < 10; ++index)
            {
                taxRateGroup.PercentageTaxRates[index] = null;
                PercentageTaxRatesJsonModel percentageTaxRate = this.PercentageTaxRates[index];
                if (percentageTaxRate != null)
                    taxRateGroup.PercentageTaxRates[index] = percentageTaxRate.GenerateModel();
            }
            taxRateGroup.MedicareOverageLimit = this.MedicareOverageLimit;
            taxRateGroup.MedicareOverageRate = this.MedicareOverageRate;
            return taxRateGroup;
        }

        public override string ToString()
        {
            return "TaxRateGroup";
        }

        /// <summary>
        /// Models for the same TaxYear compare equal regardless of their rates or states.
        /// </summary>
        public override bool Equals(object obj)
        {
            return null != obj && obj is TaxRateGroupJsonModel && ((TaxRateGroupJsonModel)obj).TaxYear == this.TaxYear;
        }

        public override int GetHashCode()
        {
            return this.TaxYear.GetHashCode();
        }
    }
}
