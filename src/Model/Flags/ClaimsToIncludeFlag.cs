/*
 * Claim filter: Exclude (0, the default), Include (1) or ClaimsOnly (2).
 */
namespace Zenlavo.Model.Flags {
    public enum ClaimsToIncludeFlag {
        Exclude,
        Include,
        ClaimsOnly,
    }
}
