/*
 * Holds the year, payer identity, contact details, state identifiers and output choices used to
 * print 1099 forms. All strings start empty rather than null.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParametersAP1099
    {
        public int Year { get; set; }
        public string EIN { get; set; } = string.Empty;
        public string EmployerName { get; set; } = string.Empty;
        public string EmployerAddress1 { get; set; } = string.Empty;
        public string EmployerAddress2 { get; set; } = string.Empty;
        public string EmployerCityStateZip { get; set; } = string.Empty;
        public string EmployerContactPerson { get; set; } = string.Empty;
        public string EmployerTelephoneNumber { get; set; } = string.Empty;
        public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;
        public string EmployerFaxNumber { get; set; } = string.Empty;
        public string EmployerEmailAddress { get; set; } = string.Empty;
        public string StateAbbreviation { get; set; } = string.Empty;
        public string PayerStateID { get; set; } = string.Empty;
        public string OutputDirectory { get; set; } = string.Empty;
        public bool IsPrintingGrossToState { get; set; } = false;

        /// <summary>
        /// Has no initializer, so the print order is the enum's zero value until set; Year likewise
        /// starts at 0.
        /// </summary>
        public Zenlavo.Model.Flags.TaxFormPrintOrder TaxFormPrintOrder { get; set; }
    }
}
