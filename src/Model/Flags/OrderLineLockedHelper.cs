namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Converts order-line lock flags between the enum and the byte column that stores them.
    /// </summary>
    public static class OrderLineLockedHelper
    {
        /// <summary>
        /// Translates the OrderLineLocked enum to a byte value for storage in the database
        /// </summary>
        /// <param name="orderLineLocked"></param>
        /// <returns></returns>
        public static byte DatabaseValue(this OrderLineLocked orderLineLocked)
        {
            // The stored byte is the enum's numeric value, so GetLockFlag only round-trips while
            // the members keep the values 0 to 4 that it expects.
            return (byte)orderLineLocked;
        }


        /// <summary>
        /// Returns False for the enumerator for unlocked, True for anything else
        /// </summary>
        /// <param name="orderLineLocked"></param>
        /// <returns></returns>
        public static bool BooleanValue(this OrderLineLocked orderLineLocked)
        {
            // Every lock mode, whether initial-save or always, counts as locked here. Only
            // Unlocked gives false.
            if (orderLineLocked == OrderLineLocked.Unlocked)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Translates a byte value from the database into an OrderLineLocked
        /// </summary>
        /// <param name="lockFlag"></param>
        /// <returns></returns>
        public static OrderLineLocked GetLockFlag(byte lockFlag)
        {
            // Bytes 0 and anything above 4 both read back as Unlocked, so an unrecognised flag
            // never locks a line.
            OrderLineLocked orderLineLocked = OrderLineLocked.Unlocked;
            switch (lockFlag)
            {
                case 1:
                    orderLineLocked = OrderLineLocked.TotalLockedInitialSave;
                    break;
                case 2:
                    orderLineLocked = OrderLineLocked.TotalLockedAlways;
                    break;
                case 3:
                    orderLineLocked = OrderLineLocked.UnitPriceLockedInitialSave;
                    break;
                case 4:
                    orderLineLocked = OrderLineLocked.UnitPriceLockedAlways;
                    break;
            }
            return orderLineLocked;
        }
    }
}
