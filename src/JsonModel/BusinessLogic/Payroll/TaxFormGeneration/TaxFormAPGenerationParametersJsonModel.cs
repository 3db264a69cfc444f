using Newtonsoft.Json;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// Tax Form Generation Settings for AP Reports
    /// </summary>
    [JsonObject]
    public class TaxFormAPGenerationParametersJsonModel
    {
        /// <summary>
        /// Begin date to report on
        /// </summary>
        [JsonProperty]
        public Date BeginDate { get; set; } = new Date();

        /// <summary>
        /// End date to report on
        /// </summary>
        [JsonProperty]
        public Date EndDate { get; set; } = new Date();

        /// <summary>
        /// Minimum 1099 gross to report on
        /// </summary>
        [JsonProperty]
        public double Minimum1099Gross { get; set; }

        /// <summary>
        /// Are tax IDs required?
        /// </summary>
        [JsonProperty]
        public bool IsTaxIdRequired { get; set; } = true;

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private TaxFormAPGenerationParametersJsonModel()
        {

        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="apParameters">Business Logic model object</param>
        public TaxFormAPGenerationParametersJsonModel( Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormAPGenerationParameters apParameters ) : this()
        {
            // Date values are assigned directly rather than rebuilt.
            this.BeginDate = apParameters.BeginDate;
            this.EndDate = apParameters.EndDate;
            this.Minimum1099Gross = apParameters.Minimum1099Gross;
            this.IsTaxIdRequired = apParameters.IsTaxIdRequired;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormAPGenerationParameters GenerateModel()
        {
            // Starts from the object returned by Get() instead of a new instance, so any member
            // not set below keeps the value Get() supplied.
            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormAPGenerationParameters apParameters = Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormAPGenerationParameters.Get();

            apParameters.BeginDate = this.BeginDate;
            apParameters.EndDate = this.EndDate;
            apParameters.Minimum1099Gross = this.Minimum1099Gross;
            // A JSON body that omits IsTaxIdRequired leaves it at its default of true.
            apParameters.IsTaxIdRequired = this.IsTaxIdRequired;

            return apParameters;
        }
    }
}
