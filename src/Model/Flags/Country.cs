/*
 * Countries numbered 1 to 5; NoCountrySelected is 0, the default.
 */
namespace Zenlavo.Model.Flags {
    public enum Country {
        NoCountrySelected,
        UnitedStates,
        Canada,
        Australia,
        NewZealand,
        UnitedKingdom
    }
}
