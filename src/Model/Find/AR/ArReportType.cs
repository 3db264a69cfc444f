/*
 * Names accounts-receivable report kinds; implicit values run 0 to 4, then InvoicedButNotDelivered
 * is 6 and AllDeliveredInvoices is 9.
 */
namespace Zenlavo.Model.Find.AR {
    public enum ArReportType {
        Unknown,
        DeliveredInvoicesWithBalance,
        UnDeliveredInvoices,
        DeliveredInvoicesWithBalanceAndUnDeliveredInvoices,
        AllAccountActivity,
        InvoicedButNotDelivered = 6,
        AllDeliveredInvoices = 9
    }
}
