/*
 * Filter: JobcostOnly (0), AdjustmentsOnly (1) or Both (2).
 */
namespace Zenlavo.Model.Flags {
    public enum JobcostAdjustmentsFlag {
        JobcostOnly,
        AdjustmentsOnly,
        Both
    }
}
