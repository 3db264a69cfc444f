using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// Structures payroll ACA 1095C print parameters
    /// </summary>
    [JsonObject]
    public class PrintParametersACA1095CJsonModel
    {
        /// <summary>
        /// Employer name
        /// </summary>
        [JsonProperty]
        public string EmployerName { get; set; } = string.Empty;

        /// <summary>
        /// Employer EIN
        /// </summary>
        [JsonProperty]
        public string EmployerEIN { get; set; } = string.Empty;

        /// <summary>
        /// Employer Address
        /// </summary>
        [JsonProperty]
        public string EmployerAddress { get; set; } = string.Empty;

        /// <summary>
        /// Employer city
        /// </summary>
        [JsonProperty]
        public string EmployerCity { get; set; } = string.Empty;

        /// <summary>
        /// Employer state
        /// </summary>
        [JsonProperty]
        public string EmployerState { get; set; } = string.Empty;

        /// <summary>
        /// Employer zip
        /// </summary>
        [JsonProperty]
        public string EmployerZip { get; set; } = string.Empty;

        /// <summary>
        /// Employer zip addon
        /// </summary>
        [JsonProperty]
        public string EmployerZipAddon { get; set; } = string.Empty;

        /// <summary>
        /// Employer contact phone
        /// </summary>
        [JsonProperty]
        public string EmployerContactPhone { get; set; } = string.Empty;

        /// <summary>
        /// Output Directory
        /// </summary>
        [JsonProperty]
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private PrintParametersACA1095CJsonModel()
        {
            // These assignments repeat the property initializers, so the defaults hold even if an
            // initializer is removed.
            EmployerName = string.Empty;
            EmployerEIN = string.Empty;
            EmployerAddress = string.Empty;
            EmployerCity = string.Empty;
            EmployerState = string.Empty;
            EmployerZip = string.Empty;
            EmployerZipAddon = string.Empty;
            EmployerContactPhone = string.Empty;
            OutputDirectory = string.Empty;
        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="printParametersACA1095C">Business Logic model object</param>
        public PrintParametersACA1095CJsonModel( Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersACA1095C printParametersACA1095C )
        {
            // This constructor does not chain to the private one, so defaults come only from the
            // property initializers; null source values are copied as they are.
            EmployerName = printParametersACA1095C.EmployerName;
            EmployerEIN = printParametersACA1095C.EmployerEIN;
            EmployerAddress = printParametersACA1095C.EmployerAddress;
            EmployerCity = printParametersACA1095C.EmployerCity;
            EmployerState = printParametersACA1095C.EmployerState;
            EmployerZip = printParametersACA1095C.EmployerZip;
            EmployerZipAddon = printParametersACA1095C.EmployerZipAddon;
            EmployerContactPhone = printParametersACA1095C.EmployerContactPhone;
            OutputDirectory = printParametersACA1095C.OutputDirectory;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersACA1095C GenerateModel()
        {
            // A new business object is built each time; every field is copied one-to-one without
            // validation.
            Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersACA1095C printParametersACA1095C = new Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersACA1095C();

            printParametersACA1095C.EmployerName = EmployerName;
            printParametersACA1095C.EmployerEIN = EmployerEIN;
            printParametersACA1095C.EmployerAddress = EmployerAddress;
            printParametersACA1095C.EmployerCity = EmployerCity;
            printParametersACA1095C.EmployerState = EmployerState;
            printParametersACA1095C.EmployerZip = EmployerZip;
            printParametersACA1095C.EmployerZipAddon = EmployerZipAddon;
            printParametersACA1095C.EmployerContactPhone = EmployerContactPhone;
            printParametersACA1095C.OutputDirectory = OutputDirectory;

            return printParametersACA1095C;
        }
    }
}
