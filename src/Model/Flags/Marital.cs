/*
 * Marital status: Single (0, the default), Married (1) or HeadOfHouse (2).
 */
namespace Zenlavo.Model.Flags {
    public enum Marital {
        Single,
        Married,
        HeadOfHouse,
    }
}
