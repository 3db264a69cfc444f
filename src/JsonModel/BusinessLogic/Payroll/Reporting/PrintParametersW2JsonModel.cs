/*
 * Moves W-2 print settings between the PrintParametersW2 business object and JSON: tax year,
 * establishment number, payer and employer kinds, employer identity and contact details, print
 * order, output directory and a sequence number. The public constructor copies a PrintParametersW2
 * into this shape for Json.NET to serialize. On deserialization, Json.NET creates an instance
 * through the private constructor and then sets whichever keys the JSON holds. GenerateModel
 * copies the values back into a new PrintParametersW2. Each step copies property for property,
 * with no validation or conversion.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class PrintParametersW2JsonModel
    {
        [JsonProperty]
        public int Year { get; set; }

        [JsonProperty]
        public string EstablishmentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Json.NET passes NoneApply to the ZenlavoEnumConverter constructor. The private
        /// constructor sets the same value, so JSON without this key leaves KindOfPayer at
        /// NoneApply.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), W2KindOfPayer.NoneApply)]
        public W2KindOfPayer KindOfPayer { get; set; }

        /// <summary>
        /// Same pattern as KindOfPayer: NoneApply is both the converter argument and the value kept
        /// when the key is absent.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), W2KindOfEmployer.NoneApply)]
        public W2KindOfEmployer KindOfEmployer { get; set; }

        [JsonProperty]
        public bool ThirdPartySickPay { get; set; }

        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        [JsonProperty]
        public string OtherEIN { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerName { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerAddress1 { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerAddress2 { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerCityStateZip { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerContactPerson { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerTelephoneNumber { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerFaxNumber { get; set; } = string.Empty;

        [JsonProperty]
        public string EmployerEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Name is both the converter argument and the print order a deserialized object keeps when
        /// the JSON has no TaxFormPrintOrder key.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxFormPrintOrder.Name)]
        public TaxFormPrintOrder TaxFormPrintOrder { get; set; }

        [JsonProperty]
        public string OutputDirectory { get; set; } = string.Empty;

        [JsonProperty]
        public int TaxFormSeqNum { get; set; }


        /// <summary>
        /// Required by Json.NET
        /// </summary>
        [JsonConstructor]
        private PrintParametersW2JsonModel()
        {
            // These assignments are the defaults a deserialized object keeps for any missing key.
            // The string properties already get the same empty value from their initializers,
            // which run before this body, so the value assigned here is the one that takes effect.
            Year = 0;
            EstablishmentNumber = string.Empty;
            KindOfPayer = W2KindOfPayer.NoneApply;
            KindOfEmployer = W2KindOfEmployer.NoneApply;
            ThirdPartySickPay = false;
            EIN = string.Empty;
            OtherEIN = string.Empty;
            EmployerName = string.Empty;
            EmployerAddress1 = string.Empty;
            EmployerAddress2 = string.Empty;
            EmployerCityStateZip = string.Empty;
            EmployerContactPerson = string.Empty;
            EmployerTelephoneNumber = string.Empty;
            EmployerTelephoneNumberExtension = string.Empty;
            EmployerFaxNumber = string.Empty;
            EmployerEmailAddress = string.Empty;
            TaxFormPrintOrder = TaxFormPrintOrder.Name;
            OutputDirectory = string.Empty;
            TaxFormSeqNum = 0;
        }

        /// <summary>
        /// Runs the private constructor first through this(), then overwrites every property from
        /// the source, so none of the defaults survive. A null string in the source therefore
        /// becomes null here rather than empty.
        /// </summary>
        public PrintParametersW2JsonModel(PrintParametersW2 taxFormPrintParameters) : this()
        {
            Year = taxFormPrintParameters.Year;
            EstablishmentNumber = taxFormPrintParameters.EstablishmentNumber;
            KindOfPayer = taxFormPrintParameters.KindOfPayer;
            KindOfEmployer = taxFormPrintParameters.KindOfEmployer;
            ThirdPartySickPay = taxFormPrintParameters.ThirdPartySickPay;
            EIN = taxFormPrintParameters.EIN;
            OtherEIN = taxFormPrintParameters.OtherEIN;
            EmployerName = taxFormPrintParameters.EmployerName;
            EmployerAddress1 = taxFormPrintParameters.EmployerAddress1;
            EmployerAddress2 = taxFormPrintParameters.EmployerAddress2;
            EmployerCityStateZip = taxFormPrintParameters.EmployerCityStateZip;
            EmployerContactPerson = taxFormPrintParameters.EmployerContactPerson;
            EmployerTelephoneNumber = taxFormPrintParameters.EmployerTelephoneNumber;
            EmployerTelephoneNumberExtension = taxFormPrintParameters.EmployerTelephoneNumberExtension;
            EmployerFaxNumber = taxFormPrintParameters.EmployerFaxNumber;
            EmployerEmailAddress = taxFormPrintParameters.EmployerEmailAddress;
            TaxFormPrintOrder = taxFormPrintParameters.TaxFormPrintOrder;
            OutputDirectory = taxFormPrintParameters.OutputDirectory;
            TaxFormSeqNum = taxFormPrintParameters.TaxFormSeqNum;
        }

        /// <summary>
        /// Builds a fresh PrintParametersW2 from the current values with an object initializer.
        /// Nothing is checked on the way, so a Year of 0 or an empty EIN left over from the
        /// defaults reaches the business object unchanged.
        /// </summary>
        public PrintParametersW2 GenerateModel()
        {
            return new PrintParametersW2()
            {
                Year = Year,
                EstablishmentNumber = EstablishmentNumber,
                KindOfPayer = KindOfPayer,
                KindOfEmployer = KindOfEmployer,
                ThirdPartySickPay = ThirdPartySickPay,
                EIN = EIN,
                OtherEIN = OtherEIN,
                EmployerName = EmployerName,
                EmployerAddress1 = EmployerAddress1,
                EmployerAddress2 = EmployerAddress2,
                EmployerCityStateZip = EmployerCityStateZip,
                EmployerContactPerson = EmployerContactPerson,
                EmployerTelephoneNumber = EmployerTelephoneNumber,
                EmployerTelephoneNumberExtension = EmployerTelephoneNumberExtension,
                EmployerFaxNumber = EmployerFaxNumber,
                EmployerEmailAddress = EmployerEmailAddress,
                TaxFormPrintOrder = TaxFormPrintOrder,
                OutputDirectory = OutputDirectory,
                TaxFormSeqNum = TaxFormSeqNum
            };
        }
    }
}
