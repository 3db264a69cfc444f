/*
 * Carries the employer identity, contact details, output folder, tax year and print order used
 * when printing 1099 forms. Every string starts empty instead of null, while Year and
 * TaxFormSeqNum start at zero.
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParameters1099
    {
        public string EIN { get; set; } = string.Empty;

        public string SecondEIN { get; set; } = string.Empty;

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

        public int Year { get; set; }

        /// <summary>
        /// Holds the enum's default value until set.
        /// </summary>
        public TaxFormPrintOrder TaxFormPrintOrder { get; set; }

        public int TaxFormSeqNum { get; set; }
    }
}
