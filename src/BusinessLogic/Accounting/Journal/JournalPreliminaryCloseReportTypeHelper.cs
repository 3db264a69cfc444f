using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    /// <summary>
    /// Maps each preliminary close report flag to the journal row type it lists.
    /// </summary>
    public static class JournalPreliminaryCloseReportTypeHelper
    {
        /// <summary>
        /// None, and any combination of flags, gives Unknown.
        /// </summary>
        public static JournalInformationRowType GetRowType(JournalPreliminaryCloseReportType inValue)
        {
            switch (inValue)
            {
                case JournalPreliminaryCloseReportType.Journal:
                    return JournalInformationRowType.Journal;
                case JournalPreliminaryCloseReportType.AccountReceivable:
                    return JournalInformationRowType.AccountsReceivable;
                case JournalPreliminaryCloseReportType.CustomerDeposits:
                    return JournalInformationRowType.CustomerDeposit;
                case JournalPreliminaryCloseReportType.Sales:
                    return JournalInformationRowType.Sales;
                case JournalPreliminaryCloseReportType.Bank:
                    return JournalInformationRowType.Bank;
                case JournalPreliminaryCloseReportType.Discount:
                    return JournalInformationRowType.Discount;
                case JournalPreliminaryCloseReportType.SalesTax:
                    return JournalInformationRowType.Tax;
                default:
                    return JournalInformationRowType.Unknown;
            }
        }
    }
}
