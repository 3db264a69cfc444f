using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// This is the model that holds an exempted account code from general guideline check
    /// </summary>
    [JsonObject]
    public class EarningsExemptionsJsonModel
    {
        /// <summary>
        /// Holds the GL Account
        /// </summary>
        [JsonProperty]
        public string AccountCode { get; set; } = string.Empty;

        /// <summary>
        /// Holds the GL Account Description
        /// </summary>
        [JsonProperty]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private EarningsExemptionsJsonModel()
        {

        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="earningsExemptions">Business Logic model object</param>
        public EarningsExemptionsJsonModel( Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions earningsExemptions ) : this()
        {
            // Values are copied as they are, with no trimming or null replacement, so a null from
            // the business object overrides the empty-string default.
            AccountCode = earningsExemptions.AccountCode;
            Description = earningsExemptions.Description;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions GenerateModel()
        {
            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions earningsExemptions = new Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions();

            // AccountCode becomes the dictionary key when the parameters model is rebuilt, so it
            // should be unique among exemptions.
            earningsExemptions.AccountCode = AccountCode;
            earningsExemptions.Description = Description;

            return earningsExemptions;
        }
    }
}
