/*
 * Usage indicator Test (0) or Production (1), so an unset value reads as Test.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementIdI14 {
        Test,
        Production,
        Unknown
    }
}
