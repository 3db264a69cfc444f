/*
 * Payable report modes 0 to 3; FlaggedPayablesOnly is 2 here but 3 in PayableFindType, so casting
 * between the two does not match.
 */
namespace Zenlavo.Model.Find {
    public enum PayableReportFindType {
        BySupplier,
        PayablesDue,
        FlaggedPayablesOnly,
        Refresh
    }
}
