/*
 * Search filter with three values: All (0, the default), EFTOnly (1) or NonEFTOnly (2).
 */
namespace Zenlavo.Model.Find {
    public enum FlagType {
        All,
        EFTOnly,
        NonEFTOnly
    }
}
