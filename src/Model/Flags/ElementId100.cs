/*
 * Currency choices from USDollar (0) to BritishPound (4), with Unknown last at 5.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId100 {
        USDollar,
        CanadianDollar,
        AustralianDollar,
        Euro,
        BritishPound,
        Unknown
    }
}
