/*
 * Deduction categories 0 to 4, with None as the default.
 */
namespace Zenlavo.Model.Flags {
    public enum DeductionType {
        None,
        Standard,
        Personal,
        StateTax,
        StateWithholding,
    }
}
