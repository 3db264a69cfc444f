/*
 * Identifier qualifier kinds 0 to 5, with Unknown last at 6.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementIdI05 {
        Duns,
        SCAC,
        GLN,
        Phone,
        DunsPlusSuffix,
        MutuallyDefined,
        Unknown,
    }
}
