/*
 * Maps each preliminary close report section to its journal row type through a fixed switch, one
 * case per section, so a section added to the enum but not listed here yields Unknown.
 */
namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// The journal information row type that each preliminary close report section lists.
    /// </summary>
    public static class JournalPreliminaryCloseReportTypeHelper
    {
        public static JournalInformationRowType GetRowType(JournalPreliminaryCloseReportType reportType)
        {
            switch (reportType)
            {
                case JournalPreliminaryCloseReportType.Journal: return JournalInformationRowType.Journal;
                case JournalPreliminaryCloseReportType.AccountReceivable: return JournalInformationRowType.AccountsReceivable;
                case JournalPreliminaryCloseReportType.CustomerDeposits: return JournalInformationRowType.CustomerDeposit;
                case JournalPreliminaryCloseReportType.Sales: return JournalInformationRowType.Sales;
                case JournalPreliminaryCloseReportType.Bank: return JournalInformationRowType.Bank;
                case JournalPreliminaryCloseReportType.Discount: return JournalInformationRowType.Discount;
                // The section and row type names differ here and for receivables and deposits, so
                // the pairs are listed case by case rather than matched by name.
                case JournalPreliminaryCloseReportType.SalesTax: return JournalInformationRowType.Tax;
                // Also reached by Unknown itself and by any integer cast to the enum outside its
                // named values.
                default: return JournalInformationRowType.Unknown;
            }
        }
    }
}
