using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// Structures AP 1099 print parameters
    /// </summary>
    [JsonObject]
    public class PrintParametersAP1099JsonModel
    {
        /// <summary>
        /// Year
        /// </summary>
        [JsonProperty]
        public int Year { get; set; }

        /// <summary>
        /// Employer Identification Number (no hyphens)
        /// </summary>
        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        /// <summary>
        /// Employer name
        /// </summary>
        [JsonProperty]
        public string EmployerName { get; set; } = string.Empty;

        /// <summary>
        /// Address Line 1
        /// </summary>
        [JsonProperty]
        public string EmployerAddress1 { get; set; } = string.Empty;

        /// <summary>
        /// Address Line 2
        /// </summary>
        [JsonProperty]
        public string EmployerAddress2 { get; set; } = string.Empty;

        /// <summary>
        /// City, State Zip
        /// </summary>
        [JsonProperty]
        public string EmployerCityStateZip { get; set; } = string.Empty;

        /// <summary>
        /// Contact person
        /// </summary>
        [JsonProperty]
        public string EmployerContactPerson { get; set; } = string.Empty;

        /// <summary>
        /// Telephone number
        /// </summary>
        [JsonProperty]
        public string EmployerTelephoneNumber { get; set; } = string.Empty;

        /// <summary>
        /// Telephone extension, if any
        /// </summary>
        [JsonProperty]
        public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;

        /// <summary>
        /// Fax number
        /// </summary>
        [JsonProperty]
        public string EmployerFaxNumber { get; set; } = string.Empty;

        /// <summary>
        /// Email address
        /// </summary>
        [JsonProperty]
        public string EmployerEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Whether to print boxes 5, 6, 10, and 11
        /// </summary>
        [JsonProperty]
        public bool IsPrintingGrossToState { get; set; }

        /// <summary>
        /// State abbreviation that the 1099-AP is intended for
        /// </summary>
        [JsonProperty]
        public string StateAbbreviation { get; set; } = string.Empty;

        /// <summary>
        /// Payer state Id number, can be found next to Checkbox 15 C (Out negatives by default,
        /// e.g. -41 for Kentucky)
        /// </summary>
        [JsonProperty]
        public string PayerStateID { get; set; } = string.Empty;

        /// <summary>
        /// Form print order
        /// </summary>
        [JsonProperty]
        [JsonConverter( typeof( ZenlavoEnumConverter ), TaxFormPrintOrder.Name )]
        public TaxFormPrintOrder TaxFormPrintOrder { get; set; }

        /// <summary>
        /// Output directory
        /// </summary>
        [JsonProperty]
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private PrintParametersAP1099JsonModel()
        {
            // These assignments repeat the property initializers and keep the JSON reader's
            // defaults in line with the converter's Name default.
            Year = 0;
            EIN = string.Empty;
            EmployerName = string.Empty;
            EmployerAddress1 = string.Empty;
            EmployerAddress2 = string.Empty;
            EmployerCityStateZip = string.Empty;
            EmployerContactPerson = string.Empty;
            EmployerTelephoneNumber = string.Empty;
            EmployerTelephoneNumberExtension = string.Empty;
            EmployerFaxNumber = string.Empty;
            EmployerEmailAddress = string.Empty;
            // Off by default, so state gross boxes print only when this is explicitly requested.
            IsPrintingGrossToState = false;
            StateAbbreviation = string.Empty;
            PayerStateID = string.Empty;
            TaxFormPrintOrder = TaxFormPrintOrder.Name;
            OutputDirectory = string.Empty;
        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="printParametersAP1099">Business Logic model object</param>
        public PrintParametersAP1099JsonModel( Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersAP1099 printParametersAP1099 ) : this()
        {
            // State fields are copied here but are lost when this model is turned into the 1099
            // model.
            Year = printParametersAP1099.Year;
            EIN = printParametersAP1099.EIN;
            EmployerName = printParametersAP1099.EmployerName;
            EmployerAddress1 = printParametersAP1099.EmployerAddress1;
            EmployerAddress2 = printParametersAP1099.EmployerAddress2;
            EmployerCityStateZip = printParametersAP1099.EmployerCityStateZip;
            EmployerContactPerson = printParametersAP1099.EmployerContactPerson;
            EmployerTelephoneNumber = printParametersAP1099.EmployerTelephoneNumber;
            EmployerTelephoneNumberExtension = printParametersAP1099.EmployerTelephoneNumberExtension;
            EmployerFaxNumber = printParametersAP1099.EmployerFaxNumber;
            EmployerEmailAddress = printParametersAP1099.EmployerEmailAddress;
            IsPrintingGrossToState = printParametersAP1099.IsPrintingGrossToState;
            StateAbbreviation = printParametersAP1099.StateAbbreviation;
            PayerStateID = printParametersAP1099.PayerStateID;
            TaxFormPrintOrder = printParametersAP1099.TaxFormPrintOrder;
            OutputDirectory = printParametersAP1099.OutputDirectory;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersAP1099 GenerateModel()
        {
            // A new business object is built each time; fields are copied one-to-one, so null or
            // empty strings pass through unchanged.
            Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersAP1099 printParametersAP1099 = new Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersAP1099();

            printParametersAP1099.Year = Year;
            printParametersAP1099.EIN = EIN;
            printParametersAP1099.EmployerName = EmployerName;
            printParametersAP1099.EmployerAddress1 = EmployerAddress1;
            printParametersAP1099.EmployerAddress2 = EmployerAddress2;
            printParametersAP1099.EmployerCityStateZip = EmployerCityStateZip;
            printParametersAP1099.EmployerContactPerson = EmployerContactPerson;
            printParametersAP1099.EmployerTelephoneNumber = EmployerTelephoneNumber;
            printParametersAP1099.EmployerTelephoneNumberExtension = EmployerTelephoneNumberExtension;
            printParametersAP1099.EmployerFaxNumber = EmployerFaxNumber;
            printParametersAP1099.EmployerEmailAddress = EmployerEmailAddress;
            printParametersAP1099.IsPrintingGrossToState = IsPrintingGrossToState;
            printParametersAP1099.StateAbbreviation = StateAbbreviation;
            printParametersAP1099.PayerStateID = PayerStateID;
            printParametersAP1099.TaxFormPrintOrder = TaxFormPrintOrder;
            printParametersAP1099.OutputDirectory = OutputDirectory;

            return printParametersAP1099;
        }
    }
}
