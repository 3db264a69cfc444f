/*
 * Report kinds valued as distinct powers of two from 1 to 64, with None as 0; for example, Sales |
 * Bank gives 24.
 */
namespace Zenlavo.Model.Flags {
    public enum JournalPreliminaryCloseReportType {
        None = 0,
        Journal = 1,
        AccountReceivable = 2,
        CustomerDeposits = 4,
        Sales = 8,
        Bank = 16,
        Discount = 32,
        SalesTax = 64,
    }
}
