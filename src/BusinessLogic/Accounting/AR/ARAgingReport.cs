/*
 * Option enums for accounts receivable reports: the sort order of the collections report and which
 * invoices the detail report covers.
 */
namespace Zenlavo.BusinessLogic.Accounting.AR
{
    public enum ARCollectionsReportSort
    {
        InvoiceNumber,
        BillDate,
        OrderDate,
    }

    public enum ARDetailReportOption
    {
        BilledInvoicesWithBalances,
        UnBilledInvoices,
        InvoicesBilledWithBalancesAndUnbilled,
        AllAccountActivity,
        AllBilledInvoices,
    }

}
