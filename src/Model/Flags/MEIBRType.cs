/*
 * Section kinds from UnKnown (0) through PercentPartialBilled (6), numbered implicitly.
 */
namespace Zenlavo.Model.Flags {
    public enum MEIBRType {
        UnKnown,
        RollInventoryValue,
        ItemInventoryValue,
        CutDeliveredSection,
        RollUncostedSection,
        ItemUncostedSection,
        PercentPartialBilled,
    }
}
