/*
 * Costing match states 0 to 3, with Unknown last at 4.
 */
namespace Zenlavo.Model.Flags {
    public enum InventoryStatusEcommerceCosting {
        NotEligible,
        NotFound,
        PartialReceived,
        AllReceived,
        Unknown
    }
}
