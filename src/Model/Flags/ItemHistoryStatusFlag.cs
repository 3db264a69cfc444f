/*
 * Item history states, mostly a plain event followed by its OnOrder variant, such as New (1) and
 * NewOnOrder (2); values run from Unknown (0) to Consolidated (10).
 */
namespace Zenlavo.Model.Flags {
    public enum ItemHistoryStatusFlag {
        Unknown,
        New,
        NewOnOrder,
        Adjustment,
        AdjustmentOnOrder,
        Sold,
        SoldOnOrder,
        Returned,
        ReturnedOnOrder,
        Costed,
        Consolidated,
    }
}
