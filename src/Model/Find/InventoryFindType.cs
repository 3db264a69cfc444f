/*
 * Five inventory search modes numbered 0 to 4; Standard is 0, so an unset value is Standard.
 */
namespace Zenlavo.Model.Find {
    public enum InventoryFindType {
        Standard,
        Costing,
        Consolidate,
        Refresh,
        OrderEntry
    }
}
