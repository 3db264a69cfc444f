/*
 * Unscheduled-line filter with values 0 to 3; All is the zero default.
 */
namespace Zenlavo.Model.Find.Order {
    public enum UnscheduledOption {
        All,
        AllLinesUnscheduled,
        MaterialLineUnscheduled,
        LaborLineUnscheduled
    }
}
