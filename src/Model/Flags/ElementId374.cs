/*
 * Date kinds from Effective (0) through Removed (5), with Unknown last at 6.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId374 {
        Effective,
        PromotionStart,
        PromotionEnd,
        End,
        Discontinued,
        Removed,
        Unknown,
    }
}
