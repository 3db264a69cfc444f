/*
 * Inventory kinds Item (1), Roll (2) and Service (3), with Unknown as 0.
 */
namespace Zenlavo.Model.Flags {
    public enum InventoryType {
        Unknown,
        Item,
        Roll,
        Service,
    }
}
