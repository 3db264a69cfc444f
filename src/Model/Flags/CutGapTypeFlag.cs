/*
 * Cut gap modes: None (0), Guillotine (1), Length (2) or AllSides (3).
 */
namespace Zenlavo.Model.Flags {
    public enum CutGapTypeFlag {
        None,
        Guillotine,
        Length,
        AllSides,
    }
}
