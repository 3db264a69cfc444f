/*
 * Line lock rules for BidPro export, each given an explicit value 0 to 4, so reordering the
 * members keeps their numbers.
 */
namespace Zenlavo.Model.Flags {
    public enum BidProExportLineLock {
        NeverLock = 0,
        AlwaysLockTotal = 1,
        LockTotalIfBidProLineTotalLocked = 2,
        AlwaysLockPrice = 3,
        LockPriceIfBidProLineTotalLocked = 4
    }
}
