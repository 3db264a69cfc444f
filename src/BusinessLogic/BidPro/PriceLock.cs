namespace Zenlavo.BusinessLogic.BidPro
{
    /// <summary>
    /// What an estimate line's price is held by, as stored in the ABiasLock and OBiasLock bytes:
    /// a range edit of the price sets 1, of the gross profit percent 2, and lines built from
    /// client totals carry 3.
    /// </summary>
    public enum PriceLock : byte
    {
        BiasPrice = 1,
        BiasPercent = 2,
        LockTotal = 3,
    }
}
