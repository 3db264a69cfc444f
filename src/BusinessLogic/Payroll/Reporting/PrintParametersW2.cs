/*
 * Holds the tax year, establishment number, employer EINs, address and contact details, payer and
 * employer kinds, and print options used to print W-2 forms. Strings start empty rather than null.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParametersW2
    {
        public int Year { get; set; }
        public string EstablishmentNumber { get; set; } = string.Empty;
        public string EIN { get; set; } = string.Empty;
        public string OtherEIN { get; set; } = string.Empty;
        public string EmployerName { get; set; } = string.Empty;
        public string EmployerAddress1 { get; set; } = string.Empty;
        public string EmployerAddress2 { get; set; } = string.Empty;
        public string EmployerCityStateZip { get; set; } = string.Empty;
        public string EmployerContactPerson { get; set; } = string.Empty;
        public string EmployerTelephoneNumber { get; set; } = string.Empty;
        public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;
        public string EmployerFaxNumber { get; set; } = string.Empty;
        public string EmployerEmailAddress { get; set; } = string.Empty;
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// The kind-of-payer and kind-of-employer enums start at their zero values if not set, and
        /// third-party sick pay defaults to false.
        /// </summary>
        public Zenlavo.Model.Flags.W2KindOfPayer KindOfPayer { get; set; }
        public Zenlavo.Model.Flags.W2KindOfEmployer KindOfEmployer { get; set; }
        public bool ThirdPartySickPay { get; set; } = false;

        public Zenlavo.Model.Flags.TaxFormPrintOrder TaxFormPrintOrder { get; set; }

        /// <summary>
        /// TaxFormSeqNum starts at 0 when not set.
        /// </summary>
        public int TaxFormSeqNum { get; set; }
    }
}
