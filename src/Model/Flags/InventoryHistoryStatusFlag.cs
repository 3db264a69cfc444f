/*
 * Inventory history states from Unknown (0) through Delivered (12); Cut_Del (6) is a separate
 * value from Cut (11) and Delivered (12).
 */
namespace Zenlavo.Model.Flags {
    public enum InventoryHistoryStatusFlag {
        Unknown,
        New,
        Costed,
        OnOrder,
        Reserved,
        Sold,
        Cut_Del,
        JobCosted,
        Returned,
        Adjustment,
        Consolidated,
        Cut,
        Delivered
    }
}
