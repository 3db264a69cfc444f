/*
 * Converts T4 print parameters between the PrintParametersT4 business object and a
 * JSON-serializable form. The public constructor copies every member from a PrintParametersT4, and
 * Json.NET uses the private constructor when reading JSON. GenerateModel builds a fresh
 * PrintParametersT4 from the current values, so a round trip carries the same twenty-two members
 * both ways. The two enum members go through ZenlavoEnumConverter; all others use Json.NET's
 * default handling, with JSON keys equal to member names. A new member must be added to the
 * private constructor, the copying constructor and GenerateModel, or its value is dropped on the
 * side that was left out.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class PrintParametersT4JsonModel
    {
        [JsonProperty] public int Year { get; set; }
        [JsonProperty] public string EmployerAccountNumber { get; set; } = string.Empty;
        [JsonProperty] public string EmployerName { get; set; } = string.Empty;
        [JsonProperty] public string EmployerAddress1 { get; set; } = string.Empty;
        [JsonProperty] public string EmployerAddress2 { get; set; } = string.Empty;
        [JsonProperty] public string EmployerCity { get; set; } = string.Empty;
        [JsonProperty] public string EmployerState { get; set; } = string.Empty;
        [JsonProperty] public string EmployerZip { get; set; } = string.Empty;
        [JsonProperty] public string EmployerContactPerson { get; set; } = string.Empty;
        [JsonProperty] public string EmployerTelephoneNumber { get; set; } = string.Empty;
        [JsonProperty] public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;
        [JsonProperty] public string EmployerFaxNumber { get; set; } = string.Empty;
        [JsonProperty] public string EmployerEmailAddress { get; set; } = string.Empty;
        /// <summary>
        /// Json.NET passes the second attribute argument, TaxFormPrintOrder.Name, to the
        /// ZenlavoEnumConverter constructor. It is the same value that the private constructor
        /// assigns as the default.
        /// </summary>
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxFormPrintOrder.Name)]
        [JsonProperty] public TaxFormPrintOrder TaxFormPrintOrder { get; set; }
        [JsonProperty] public double EmployersCPPContributions { get; set; }
        [JsonProperty] public double EmployersEIPremiums { get; set; }
        [JsonProperty] public double Remittances { get; set; }
        [JsonProperty] public string ProprietorSIN1 { get; set; } = string.Empty;
        [JsonProperty] public string ProprietorSIN2 { get; set; } = string.Empty;
        /// <summary>
        /// As above, the converter receives CanadaTaxFormPrintType.OneFormWithAccountNumber, which
        /// matches the default set in the private constructor.
        /// </summary>
        [JsonConverter(typeof(ZenlavoEnumConverter), CanadaTaxFormPrintType.OneFormWithAccountNumber)]
        [JsonProperty] public CanadaTaxFormPrintType CanadaTaxFormPrintType { get; set; }
        [JsonProperty] public string OutputDirectory { get; set; } = string.Empty;
        [JsonProperty] public int TaxFormSeqNum { get; set; }

        [JsonConstructor]
        private PrintParametersT4JsonModel()
        {
            // Sets every member explicitly, repeating the string initializers. The two enum values
            // set here are what JSON without those keys deserializes to, and the public
            // constructor runs this body before overwriting everything.
            Year=0;
            EmployerAccountNumber=string.Empty;
            EmployerName=string.Empty;
            EmployerAddress1=string.Empty;
            EmployerAddress2=string.Empty;
            EmployerCity=string.Empty;
            EmployerState=string.Empty;
            EmployerZip=string.Empty;
            EmployerContactPerson=string.Empty;
            EmployerTelephoneNumber=string.Empty;
            EmployerTelephoneNumberExtension=string.Empty;
            EmployerFaxNumber=string.Empty;
            EmployerEmailAddress=string.Empty;
            EmployersCPPContributions=0;
            EmployersEIPremiums=0;
            Remittances=0;
            ProprietorSIN1=string.Empty;
            ProprietorSIN2=string.Empty;
            TaxFormPrintOrder=TaxFormPrintOrder.Name;
            CanadaTaxFormPrintType=CanadaTaxFormPrintType.OneFormWithAccountNumber;
            OutputDirectory=string.Empty;
            TaxFormSeqNum=0;
        }

        /// <summary>
        /// Chains to the private constructor so that defaults are set first, then copies all
        /// twenty-two members, so none of those defaults survive. A null argument throws
        /// NullReferenceException at the first member access, and a null string on the source
        /// replaces the empty default.
        /// </summary>
        public PrintParametersT4JsonModel(PrintParametersT4 printParametersT4):this()
        {
            Year=printParametersT4.Year;
            EmployerAccountNumber=printParametersT4.EmployerAccountNumber;
            EmployerName=printParametersT4.EmployerName;
            EmployerAddress1=printParametersT4.EmployerAddress1;
            EmployerAddress2=printParametersT4.EmployerAddress2;
            EmployerCity=printParametersT4.EmployerCity;
            EmployerState=printParametersT4.EmployerState;
            EmployerZip=printParametersT4.EmployerZip;
            EmployerContactPerson=printParametersT4.EmployerContactPerson;
            EmployerTelephoneNumber=printParametersT4.EmployerTelephoneNumber;
            EmployerTelephoneNumberExtension=printParametersT4.EmployerTelephoneNumberExtension;
            EmployerFaxNumber=printParametersT4.EmployerFaxNumber;
            EmployerEmailAddress=printParametersT4.EmployerEmailAddress;
            EmployersCPPContributions=printParametersT4.EmployersCPPContributions;
            EmployersEIPremiums=printParametersT4.EmployersEIPremiums;
            Remittances=printParametersT4.Remittances;
            ProprietorSIN1=printParametersT4.ProprietorSIN1;
            ProprietorSIN2=printParametersT4.ProprietorSIN2;
            TaxFormPrintOrder=printParametersT4.TaxFormPrintOrder;
            CanadaTaxFormPrintType=printParametersT4.CanadaTaxFormPrintType;
            OutputDirectory=printParametersT4.OutputDirectory;
            TaxFormSeqNum=printParametersT4.TaxFormSeqNum;
        }

        /// <summary>
        /// Each call returns a new PrintParametersT4 built with an object initializer, so later
        /// changes to this JSON model do not reach an object already returned. String values are
        /// shared by reference with that object.
        /// </summary>
        public PrintParametersT4 GenerateModel() =>
            new PrintParametersT4
            {
                Year = Year,
                EmployerAccountNumber = EmployerAccountNumber,
                EmployerName = EmployerName,
                EmployerAddress1 = EmployerAddress1,
                EmployerAddress2 = EmployerAddress2,
                EmployerCity = EmployerCity,
                EmployerState = EmployerState,
                EmployerZip = EmployerZip,
                EmployerContactPerson = EmployerContactPerson,
                EmployerTelephoneNumber = EmployerTelephoneNumber,
                EmployerTelephoneNumberExtension = EmployerTelephoneNumberExtension,
                EmployerFaxNumber = EmployerFaxNumber,
                EmployerEmailAddress = EmployerEmailAddress,
                TaxFormPrintOrder = TaxFormPrintOrder,
                EmployersCPPContributions = EmployersCPPContributions,
                EmployersEIPremiums = EmployersEIPremiums,
                Remittances = Remittances,
                ProprietorSIN1 = ProprietorSIN1,
                ProprietorSIN2 = ProprietorSIN2,
                CanadaTaxFormPrintType = CanadaTaxFormPrintType,
                OutputDirectory = OutputDirectory,
                TaxFormSeqNum = TaxFormSeqNum
            };
    }
}
