/*
 * Item codes run 1 to 10 and roll codes run 11 to 19. The roll codes follow
 * RollHistoryStatusFlag's order, each ten above it, so RollSold 14 matches Sold 4.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RollItemHistoryTransactionType
    {
        Unknown = 0,
        ItemNew = 1,
        ItemNewOnOrder = 2,
        ItemAdjustment = 3,
        ItemAdjustmentOnOrder = 4,
        ItemSold = 5,
        ItemSoldOnOrder = 6,
        ItemReturned = 7,
        ItemReturnedOnOrder = 8,
        ItemCosted = 9,
        ItemConsolidated = 10,
        RollNew = 11,
        RollOnOrder = 12,
        RollReserved = 13,
        RollSold = 14,
        RollCutDelivered = 15,
        RollCosted = 16,
        RollAdjustment = 17,
        RollJobCosted = 18,
        RollReturned = 19,
    }
}
