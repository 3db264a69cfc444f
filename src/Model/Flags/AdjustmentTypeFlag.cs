/*
 * Inventory adjustment kinds with Unknown as 0; Consolidate is 1, Cost 2, Quantity 3 and Transfer
 * 4.
 */
namespace Zenlavo.Model.Flags {
    public enum AdjustmentTypeFlag {
        Unknown,
        Consolidate,
        Cost,
        Quantity,
        Transfer
    }
}
