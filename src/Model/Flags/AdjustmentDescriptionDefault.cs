/*
 * Default adjustment descriptions 0 to 4; the numbering differs from AdjustmentTypeFlag, where
 * Cost is 2.
 */
namespace Zenlavo.Model.Flags {
    public enum AdjustmentDescriptionDefault {
        Cost,
        Scrap,
        Shortage,
        Consolidate,
        Transfer
    }
}
