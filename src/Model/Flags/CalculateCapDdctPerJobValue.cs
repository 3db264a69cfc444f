/*
 * Capacity deduction modes; DeductEveryDay is 0, so it is the default even though it is listed
 * last.
 */
namespace Zenlavo.Model.Flags {
    public enum CalculateCapDdctPerJobValue {
        AutomaticallyCalculate = 1,
        ManuallyEnter = 2,
        DeductEveryDay = 0,
    }
}
