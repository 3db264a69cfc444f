/*
 * Carries the T5018 print settings between the payroll reporting object PrintParametersT5018 and
 * JSON text read and written by Newtonsoft.Json. The public constructor copies every setting out
 * of a PrintParametersT5018 so it can be serialized. After deserialization, GenerateModel builds a
 * new PrintParametersT5018 from the same settings. Json.NET builds instances through the private
 * constructor, which fills in defaults before the properties found in the JSON are set.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class PrintParametersT5018JsonModel
    {
        // Parameters
        [JsonProperty]
        public Zenlavo.Model.Types.Date PeriodEnding { get; set; }

        /// <summary>
        /// Each string starts empty, so a property absent from the JSON stays empty rather than
        /// null. An explicit JSON null still sets null under the default null handling.
        /// </summary>
        [JsonProperty]
        public string PayersAccountNumber { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersLegalName { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersTradeName { get; set; } = string.Empty;

        [JsonProperty]
        public string PayersAddress1 { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersAddress2 { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersCity { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersProvince { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersPostalCode { get; set; } = string.Empty;

        [JsonProperty]
        public Zenlavo.Model.Flags.T5018LanguageChoice LanguageChoice { get; set; }

        [JsonProperty]
        public string PayersContactPerson { get; set; } = string.Empty;
        [JsonProperty]
        public string PayersContactTelephone { get; set; } = string.Empty;
        /// <summary>
        /// The second argument is passed to the ZenlavoEnumConverter constructor. It matches the
        /// default assigned in the private constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter),
            Zenlavo.Model.Flags.TaxFormPrintOrder.Name)]
        public Zenlavo.Model.Flags.TaxFormPrintOrder TaxFormPrintOrder { get; set; }

        /// <summary>
        /// As with TaxFormPrintOrder, this converter argument equals the default assigned in the
        /// private constructor, so the two should be changed together.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.CanadaTaxFormPrintType.OneFormWithAccountNumber)]
        public Zenlavo.Model.Flags.CanadaTaxFormPrintType CanadaTaxFormPrintType { get; set; }

        [JsonProperty]
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to 0 and is copied unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public int TaxFormSeqNum { get; set; }

        // Constructor
        [JsonConstructor]
        private PrintParametersT5018JsonModel()
        {
            // Only Json.NET reaches this constructor, through the JsonConstructor attribute; other
            // code must use the copy constructor. Json.NET calls it first and then assigns only
            // the properties present in the JSON. For example, text holding just OutputDirectory
            // yields English, Name order and OneFormWithAccountNumber with empty payer fields.
            PeriodEnding = new Zenlavo.Model.Types.Date(System.DateTime.UtcNow);

            // Payer's information
            PayersAccountNumber = string.Empty;
            PayersLegalName = string.Empty;
            PayersTradeName = string.Empty;
            PayersAddress1 = string.Empty;
            PayersAddress2 = string.Empty;
            PayersCity = string.Empty;
            PayersProvince = string.Empty;
            PayersPostalCode = string.Empty;

            // Language Choice
            LanguageChoice = Zenlavo.Model.Flags.T5018LanguageChoice.English;

            // Contact information
            PayersContactPerson = string.Empty;
            PayersContactTelephone = string.Empty;

            // Printing
            TaxFormPrintOrder = Zenlavo.Model.Flags.TaxFormPrintOrder.Name;
            CanadaTaxFormPrintType = Zenlavo.Model.Flags.CanadaTaxFormPrintType.OneFormWithAccountNumber;


            // Output Directory
            OutputDirectory = string.Empty;

            // Sequence Number
            TaxFormSeqNum = 0;
        }

        /// <summary>
        /// Copies each setting from the given object one to one. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public PrintParametersT5018JsonModel(Zenlavo.BusinessLogic.Payroll.Reporting.PrintParametersT5018 printParametersT5018)
        {
            // Parameters
            PeriodEnding = printParametersT5018.PeriodEnding;

            PayersAccountNumber = printParametersT5018.PayersAccountNumber;
            PayersLegalName = printParametersT5018.PayersLegalName;
            PayersTradeName = printParametersT5018.PayersTradeName;

            PayersAddress1 = printParametersT5018.PayersAddress1;
            PayersAddress2 = printParametersT5018.PayersAddress2;
            PayersCity = printParametersT5018.PayersCity;
            PayersProvince = printParametersT5018.PayersProvince;
            PayersPostalCode = printParametersT5018.PayersPostalCode;

            LanguageChoice = printParametersT5018.LanguageChoice;

            PayersContactPerson = printParametersT5018.PayersContactPerson;
            PayersContactTelephone = printParametersT5018.PayersContactTelephone;

            TaxFormPrintOrder = printParametersT5018.TaxFormPrintOrder;
            CanadaTaxFormPrintType = printParametersT5018.CanadaTaxFormPrintType;

            OutputDirectory = printParametersT5018.OutputDirectory;

            TaxFormSeqNum = printParametersT5018.TaxFormSeqNum;

        }

        /// <summary>
        /// Reverses the copy constructor, building a new PrintParametersT5018 with an object
        /// initializer. A domain object passed through the copy constructor, serialization,
        /// deserialization and this method comes back with the same field values. This relies on
        /// PrintParametersT5018 exposing a parameterless constructor and settable properties.
        /// </summary>
        public PrintParametersT5018 GenerateModel()
        {
            return new PrintParametersT5018()
            {
                // Parameters
                PeriodEnding = PeriodEnding,

                PayersAccountNumber = PayersAccountNumber,
                PayersLegalName = PayersLegalName,
                PayersTradeName = PayersTradeName,

                PayersAddress1 = PayersAddress1,
                PayersAddress2 = PayersAddress2,
                PayersCity = PayersCity,
                PayersProvince = PayersProvince,
                PayersPostalCode = PayersPostalCode,

                LanguageChoice = LanguageChoice,

                PayersContactPerson = PayersContactPerson,
                PayersContactTelephone = PayersContactTelephone,

                TaxFormPrintOrder = TaxFormPrintOrder,
                CanadaTaxFormPrintType = CanadaTaxFormPrintType,

                OutputDirectory = OutputDirectory,

                TaxFormSeqNum = TaxFormSeqNum
            };
        }

    }
}
