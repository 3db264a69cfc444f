/*
 * Costing operation kinds 0 to 3, with Unknown placed last at 4.
 */
namespace Zenlavo.Model.Flags {
    public enum CostingType {
        GeneratePayable,
        CostInventory,
        DirectPostGeneratePayable,
        DirectPostCost,
        Unknown
    }
}
