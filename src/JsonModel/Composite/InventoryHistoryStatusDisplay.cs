using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// The status an inventory history entry is shown with. Roll and item transaction types fold
    /// into one status list; a roll cut or delivered, or an item sold, is told apart as Cut or
    /// Delivered by the customer line it went to.
    /// </summary>
    public static class InventoryHistoryStatusDisplay
    {
        public static InventoryHistoryStatusFlag GetHistoryStatus(RollItemHistoryTransactionType transactionType, string rollItemNumber, int itemSeqNum, int custLineSeqNum)
        {
            switch (transactionType)
            {
                case RollItemHistoryTransactionType.ItemNew:
                case RollItemHistoryTransactionType.RollNew:
                    return InventoryHistoryStatusFlag.New;
                case RollItemHistoryTransactionType.ItemNewOnOrder:
                case RollItemHistoryTransactionType.RollOnOrder:
                    return InventoryHistoryStatusFlag.OnOrder;
                case RollItemHistoryTransactionType.ItemAdjustment:
                case RollItemHistoryTransactionType.ItemAdjustmentOnOrder:
                case RollItemHistoryTransactionType.RollAdjustment:
                    return InventoryHistoryStatusFlag.Adjustment;
                case RollItemHistoryTransactionType.ItemSoldOnOrder:
                case RollItemHistoryTransactionType.RollSold:
                    return InventoryHistoryStatusFlag.Sold;
                case RollItemHistoryTransactionType.ItemReturned:
                case RollItemHistoryTransactionType.ItemReturnedOnOrder:
                case RollItemHistoryTransactionType.RollReturned:
                    return InventoryHistoryStatusFlag.Returned;
                case RollItemHistoryTransactionType.ItemCosted:
                case RollItemHistoryTransactionType.RollCosted:
                    return InventoryHistoryStatusFlag.Costed;
                case RollItemHistoryTransactionType.ItemConsolidated:
                    return InventoryHistoryStatusFlag.Consolidated;
                case RollItemHistoryTransactionType.RollReserved:
                    return InventoryHistoryStatusFlag.Reserved;
                case RollItemHistoryTransactionType.RollJobCosted:
                    return InventoryHistoryStatusFlag.JobCosted;
                case RollItemHistoryTransactionType.ItemSold:
                    return LineStatus(rollItemNumber, itemSeqNum, custLineSeqNum, InventoryHistoryStatusFlag.Sold);
                case RollItemHistoryTransactionType.RollCutDelivered:
                    return LineStatus(rollItemNumber, itemSeqNum, custLineSeqNum, InventoryHistoryStatusFlag.Cut_Del);
                default:
                    return InventoryHistoryStatusFlag.Unknown;
            }
        }

        /// <summary>
        /// Cut or Delivered when the customer line still draws on this roll (by roll number) or
        /// item (by item SeqNum) and has that status; otherwise the given fallback.
        /// </summary>
        private static InventoryHistoryStatusFlag LineStatus(string rollItemNumber, int itemSeqNum, int custLineSeqNum, InventoryHistoryStatusFlag fallback)
        {
            CustLine line = custLineSeqNum > 0 ? CustLine.Get(custLineSeqNum) : null;
            bool sameStock = line != null && (itemSeqNum > 0 ? line.ItemSeqNum == itemSeqNum : (line.Roll_Item_Num ?? "").Trim() == (rollItemNumber ?? "").Trim());
            if (sameStock && line.StatusFlag == OrderLineStatus.Cut)
            {
                return InventoryHistoryStatusFlag.Cut;
            }
            if (sameStock && line.StatusFlag == OrderLineStatus.Delivered)
            {
                return InventoryHistoryStatusFlag.Delivered;
            }
            return fallback;
        }
    }
}
