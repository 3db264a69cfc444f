/*
 * Maps two separate status enums, one for rolls and one for items, onto one
 * RollItemHistoryTransactionType, so roll and item history entries can share one transaction type.
 * Each overload has its own one-to-one table. Roll statuses map to Roll-prefixed members and item
 * statuses map to Item-prefixed members, and both map their own Unknown, plus any unlisted value,
 * to the shared Unknown. Only the conversion into the combined type is available here; nothing
 * converts back to either status enum.
 */
namespace Zenlavo.Model.Flags
{
    public static class RollItemHistoryTransactionTypeHelper
    {
        /// <summary>
        /// The roll table has nine named statuses. JobCosted and Cut_Del have no item equivalent.
        /// Cut_Del becomes RollCutDelivered. For example, RollHistoryStatusFlag.Sold gives
        /// RollSold.
        /// </summary>
        public static RollItemHistoryTransactionType Get(RollHistoryStatusFlag rsf)
        {
            RollItemHistoryTransactionType result = RollItemHistoryTransactionType.Unknown;

            switch(rsf)
            {
                // The braces around each assignment only form a block scope. The break comes after
                // the block, so each case still ends normally.
                case RollHistoryStatusFlag.New:
                    {
                        result = RollItemHistoryTransactionType.RollNew;
                    }
                    break;
                case RollHistoryStatusFlag.OnOrder:
                    {
                        result = RollItemHistoryTransactionType.RollOnOrder;
                    }
                    break;
                case RollHistoryStatusFlag.Reserved:
                    {
                        result = RollItemHistoryTransactionType.RollReserved;
                    }
                    break;
                case RollHistoryStatusFlag.Sold:
                    {
                        result = RollItemHistoryTransactionType.RollSold;
                    }
                    break;
                case RollHistoryStatusFlag.Cut_Del:
                    {
                        result = RollItemHistoryTransactionType.RollCutDelivered;
                    }
                    break;
                case RollHistoryStatusFlag.Costed:
                    {
                        result = RollItemHistoryTransactionType.RollCosted;
                    }
                    break;
                case RollHistoryStatusFlag.Adjustment:
                    {
                        result = RollItemHistoryTransactionType.RollAdjustment;
                    }
                    break;
                case RollHistoryStatusFlag.JobCosted:
                    {
                        result = RollItemHistoryTransactionType.RollJobCosted;
                    }
                    break;
                case RollHistoryStatusFlag.Returned:
                    {
                        result = RollItemHistoryTransactionType.RollReturned;
                    }
                    break;
                // Unknown and default share one body, so a value cast from an integer outside
                // RollHistoryStatusFlag also gives Unknown.
                case RollHistoryStatusFlag.Unknown:
                default:
                    result = RollItemHistoryTransactionType.Unknown;
                    break;
            }

            return result;
        }

        /// <summary>
        /// The item table has ten named statuses. Apart from Costed and Consolidated, each status
        /// comes as a plain and an OnOrder pair that stay separate in the result. For example,
        /// SoldOnOrder gives ItemSoldOnOrder, not ItemSold.
        /// </summary>
        public static RollItemHistoryTransactionType Get(ItemHistoryStatusFlag isf)
        {
            RollItemHistoryTransactionType result = RollItemHistoryTransactionType.Unknown;

            switch(isf)
            {
                case ItemHistoryStatusFlag.New:
                    result = RollItemHistoryTransactionType.ItemNew;
                    break;
                case ItemHistoryStatusFlag.NewOnOrder:
                    result = RollItemHistoryTransactionType.ItemNewOnOrder;
                    break;
                case ItemHistoryStatusFlag.Adjustment:
                    result = RollItemHistoryTransactionType.ItemAdjustment;
                    break;
                case ItemHistoryStatusFlag.AdjustmentOnOrder:
                    result = RollItemHistoryTransactionType.ItemAdjustmentOnOrder;
                    break;
                case ItemHistoryStatusFlag.Sold:
                    result = RollItemHistoryTransactionType.ItemSold;
                    break;
                case ItemHistoryStatusFlag.SoldOnOrder:
                    result = RollItemHistoryTransactionType.ItemSoldOnOrder;
                    break;
                case ItemHistoryStatusFlag.Returned:
                    result = RollItemHistoryTransactionType.ItemReturned;
                    break;
                case ItemHistoryStatusFlag.ReturnedOnOrder:
                    result = RollItemHistoryTransactionType.ItemReturnedOnOrder;
                    break;
                case ItemHistoryStatusFlag.Costed:
                    result = RollItemHistoryTransactionType.ItemCosted;
                    break;
                // Consolidated exists only for items and has no roll counterpart.
                case ItemHistoryStatusFlag.Consolidated:
                    result = RollItemHistoryTransactionType.ItemConsolidated;
                    break;
                // As in the roll overload, unmatched and Unknown item statuses both give the
                // shared Unknown. Callers therefore cannot tell from the result which of the two
                // enums it came from.
                case ItemHistoryStatusFlag.Unknown:
                default:
                    result = RollItemHistoryTransactionType.Unknown;
                    break;
            }

            return result;
        }
    }
}
