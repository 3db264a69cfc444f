using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// Structures payroll 1099 print parameters
    /// </summary>
    [JsonObject]
    public class PrintParameters1099JsonModel
    {
        /// <summary>
        /// Year
        /// </summary>
        [JsonProperty]
        public int Year { get; set; }

        /// <summary>
        /// Employer Identification Number of primary location (no hyphens)
        /// </summary>
        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        /// <summary>
        /// Employer Identification Number of secondary location (no hyphens)
        /// </summary>
        [JsonProperty]
        public string SecondEIN { get; set; } = string.Empty;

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
        /// Tax Form SeqNum
        /// </summary>
        [JsonProperty]
        public int TaxFormSeqNum { get; set; }

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private PrintParameters1099JsonModel()
        {
            Year = 0;
            EIN = string.Empty;
            SecondEIN = string.Empty;
            EmployerName = string.Empty;
            EmployerAddress1 = string.Empty;
            EmployerAddress2 = string.Empty;
            EmployerCityStateZip = string.Empty;
            EmployerContactPerson = string.Empty;
            EmployerTelephoneNumber = string.Empty;
            EmployerTelephoneNumberExtension = string.Empty;
            EmployerFaxNumber = string.Empty;
            EmployerEmailAddress = string.Empty;
            // Name is the same value the enum converter attribute receives, so a missing or
            // unreadable print order and a fresh object agree.
            TaxFormPrintOrder = TaxFormPrintOrder.Name;
            OutputDirectory = string.Empty;
            TaxFormSeqNum = 0;
        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="printParameters1099">Business Logic model object</param>
        public PrintParameters1099JsonModel( Zenlavo.BusinessLogic.Payroll.Reporting.PrintParameters1099 printParameters1099 ) : this()
        {
            // Every field, including SecondEIN and TaxFormSeqNum, is copied here, unlike the AP
            // conversion below.
            Year = printParameters1099.Year;
            EIN = printParameters1099.EIN;
            SecondEIN = printParameters1099.SecondEIN;
            EmployerName = printParameters1099.EmployerName;
            EmployerAddress1 = printParameters1099.EmployerAddress1;
            EmployerAddress2 = printParameters1099.EmployerAddress2;
            EmployerCityStateZip = printParameters1099.EmployerCityStateZip;
            EmployerContactPerson = printParameters1099.EmployerContactPerson;
            EmployerTelephoneNumber = printParameters1099.EmployerTelephoneNumber;
            EmployerTelephoneNumberExtension = printParameters1099.EmployerTelephoneNumberExtension;
            EmployerFaxNumber = printParameters1099.EmployerFaxNumber;
            EmployerEmailAddress = printParameters1099.EmployerEmailAddress;
            TaxFormPrintOrder = printParameters1099.TaxFormPrintOrder;
            OutputDirectory = printParameters1099.OutputDirectory;
            TaxFormSeqNum = printParameters1099.TaxFormSeqNum;
        }

        /// <summary>
        /// Convert from the 1099-AP json model to the 1099-MISC json model
        /// </summary>
        /// <param name="ap1099JsonModel">1099-AP json model</param>
        public PrintParameters1099JsonModel( PrintParametersAP1099JsonModel ap1099JsonModel ) : this()
        {
            // The AP model has no SecondEIN or TaxFormSeqNum, so those stay at the empty string
            // and zero set by the private constructor. Its state-specific fields are not carried
            // over.
            Year = ap1099JsonModel.Year;
            EIN = ap1099JsonModel.EIN;
            EmployerName = ap1099JsonModel.EmployerName;
            EmployerAddress1 = ap1099JsonModel.EmployerAddress1;
            EmployerAddress2 = ap1099JsonModel.EmployerAddress2;
            EmployerCityStateZip = ap1099JsonModel.EmployerCityStateZip;
            EmployerContactPerson = ap1099JsonModel.EmployerContactPerson;
            EmployerTelephoneNumber = ap1099JsonModel.EmployerTelephoneNumber;
            EmployerTelephoneNumberExtension = ap1099JsonModel.EmployerTelephoneNumberExtension;
            EmployerFaxNumber = ap1099JsonModel.EmployerFaxNumber;
            EmployerEmailAddress = ap1099JsonModel.EmployerEmailAddress;
            TaxFormPrintOrder = ap1099JsonModel.TaxFormPrintOrder;
            OutputDirectory = ap1099JsonModel.OutputDirectory;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.Reporting.PrintParameters1099 GenerateModel()
        {
            // A new business object is built each time; nothing is read from stored settings.
            Zenlavo.BusinessLogic.Payroll.Reporting.PrintParameters1099 printParameters1099 = new Zenlavo.BusinessLogic.Payroll.Reporting.PrintParameters1099();

            printParameters1099.Year = Year;
            printParameters1099.EIN = EIN;
            printParameters1099.SecondEIN = SecondEIN;
            printParameters1099.EmployerName = EmployerName;
            printParameters1099.EmployerAddress1 = EmployerAddress1;
            printParameters1099.EmployerAddress2 = EmployerAddress2;
            printParameters1099.EmployerCityStateZip = EmployerCityStateZip;
            printParameters1099.EmployerContactPerson = EmployerContactPerson;
            printParameters1099.EmployerTelephoneNumber = EmployerTelephoneNumber;
            printParameters1099.EmployerTelephoneNumberExtension = EmployerTelephoneNumberExtension;
            printParameters1099.EmployerFaxNumber = EmployerFaxNumber;
            printParameters1099.EmployerEmailAddress = EmployerEmailAddress;
            printParameters1099.TaxFormPrintOrder = TaxFormPrintOrder;
            printParameters1099.OutputDirectory = OutputDirectory;
            printParameters1099.TaxFormSeqNum = TaxFormSeqNum;

            return printParameters1099;
        }
    }
}
