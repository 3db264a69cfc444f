/*
 * Maps an annualized tax rates search filter, made of a description and a state code, to and from
 * JSON. The find-taking constructor fills it for output, and GetModel builds a new find from its
 * values.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find.Payroll;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class AnnualizedTaxRatesFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonConstructor]
        private AnnualizedTaxRatesFindJsonModel()
        {
            Description = null;
            StateCode = null;
        }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string StateCode { get; set; }

        public AnnualizedTaxRatesFindJsonModel(AnnualizedTaxRatesFind inFind)
        : this()
        {
            // With a null find both strings stay null from the private constructor.
            if (inFind != null)
            {
                Description = inFind.Description;
                StateCode = inFind.StateCode;
            }
        }

        public AnnualizedTaxRatesFind GetModel()
        {
            return new AnnualizedTaxRatesFind
            {
                Description = Description,
                StateCode = StateCode,
            };
        }
    }
}
