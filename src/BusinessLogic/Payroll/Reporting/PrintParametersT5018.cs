/*
 * Holds the period end, payer identity, address and contact details, language and print options
 * used to print Canadian T5018 forms. Strings start empty.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParametersT5018
    {
        /// <summary>
        /// Date is a reference type here, so PeriodEnding is null until a caller sets it.
        /// </summary>
        public Zenlavo.Model.Types.Date PeriodEnding { get; set; }
        public string PayersAccountNumber { get; set; } = string.Empty;
        public string PayersLegalName { get; set; } = string.Empty;
        public string PayersTradeName { get; set; } = string.Empty;
        public string PayersAddress1 { get; set; } = string.Empty;
        public string PayersAddress2 { get; set; } = string.Empty;
        public string PayersCity { get; set; } = string.Empty;
        public string PayersProvince { get; set; } = string.Empty;
        public string PayersPostalCode { get; set; } = string.Empty;
        public string PayersContactPerson { get; set; } = string.Empty;
        public string PayersContactTelephone { get; set; } = string.Empty;
        public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// The three enums and TaxFormSeqNum start at their zero values when not set.
        /// </summary>
        public Zenlavo.Model.Flags.T5018LanguageChoice LanguageChoice { get; set; }
        public Zenlavo.Model.Flags.TaxFormPrintOrder TaxFormPrintOrder { get; set; }
        public Zenlavo.Model.Flags.CanadaTaxFormPrintType CanadaTaxFormPrintType { get; set; }

        public int TaxFormSeqNum { get; set; }
    }
}
