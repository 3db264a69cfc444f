/*
 * Two-valued flag: No is 0 and Yes is 1.
 */
namespace Zenlavo.Model.Flags {
    public enum MeasureProductFlag {
        No,
        Yes
    }
}
