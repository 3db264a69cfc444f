/*
 * Report run modes: Print (0), PrintAndPost (1) or PrintHistory (2).
 */
namespace Zenlavo.Model.Flags {
    public enum MonthEndTaxReportType {
        Print,
        PrintAndPost,
        PrintHistory,
    }
}
