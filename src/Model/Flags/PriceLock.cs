namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// What a BidPro line's bias lock (AllowedBiasLock/ActualBiasLock) holds fixed when the line
    /// is totalled: the price, or the gross profit percent from which the price is worked out.
    /// </summary>
    public enum PriceLock : byte
    {
        BiasPrice = 1,
        BiasPercent = 2,
        LockTotal = 3,
    }
}
