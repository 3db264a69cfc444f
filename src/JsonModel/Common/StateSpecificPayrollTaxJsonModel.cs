/*
 * Carries one state's payroll gross amount and tax for JSON, copied unchanged from a
 * StateSpecificPayrollTax.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StateSpecificPayrollTaxJsonModel
    {
        [JsonConstructor]
        private StateSpecificPayrollTaxJsonModel()
        {
            State = string.Empty;
            Gross = 0;
            Tax = 0;
        }

        /// <summary>
        /// The source is read without a null check, so it must not be null.
        /// </summary>
        public StateSpecificPayrollTaxJsonModel(StateSpecificPayrollTax stateSpecificTax) : this() 
        {
            State = stateSpecificTax.State;
            Gross = stateSpecificTax.Gross;
            Tax = stateSpecificTax.Tax;
        }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public double Gross { get; set; }

        [JsonProperty]
        public double Tax { get; set; }
    }
}
