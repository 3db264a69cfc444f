/*
 * Holds the tax year, employer account and address details, proprietor SINs, employer CPP and EI
 * totals, remittances and print options used to print Canadian T4 forms. Strings start empty
 * rather than null.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParametersT4
    {
        public int Year { get; set; }
        public string EmployerAccountNumber { get; set; } = string.Empty;
        public string EmployerName { get; set; } = string.Empty;
        public string EmployerAddress1 { get; set; } = string.Empty;
        public string EmployerAddress2 { get; set; } = string.Empty;
        public string EmployerCity { get; set; } = string.Empty;
        public string EmployerState { get; set; } = string.Empty;
        public string EmployerZip { get; set; } = string.Empty;
        public string EmployerContactPerson { get; set; } = string.Empty;
        public string EmployerTelephoneNumber { get; set; } = string.Empty;
        public string EmployerTelephoneNumberExtension { get; set; } = string.Empty;
        public string EmployerFaxNumber { get; set; } = string.Empty;
        public string EmployerEmailAddress { get; set; } = string.Empty;
        /// <summary>
        /// Two separate proprietor SIN fields are kept, each empty until set.
        /// </summary>
        public string ProprietorSIN1 { get; set; } = string.Empty;
        public string ProprietorSIN2 { get; set; } = string.Empty;
        /// <summary>
        /// These amounts are doubles that start at 0, so an unset figure cannot be told apart from
        /// a real zero.
        /// </summary>
        public double EmployersCPPContributions { get; set; }
        public double EmployersEIPremiums { get; set; }
        public double Remittances { get; set; }
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Both enums and TaxFormSeqNum have no initializer and so start at their zero values.
        /// </summary>
        public Zenlavo.Model.Flags.TaxFormPrintOrder TaxFormPrintOrder { get; set; }
        public Zenlavo.Model.Flags.CanadaTaxFormPrintType CanadaTaxFormPrintType { get; set; }

        public int TaxFormSeqNum { get; set; }
    }
}
