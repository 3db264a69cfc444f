/*
 * Search kinds where Item is 0, one lower than in InventoryType, so casting between the two shifts
 * by one.
 */
namespace Zenlavo.Model.Flags {
    public enum InventoryTypeForFind {
        Item,
        Roll,
        Service,
        Material,
        All,
    }
}
