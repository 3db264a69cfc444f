using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Where a store is visible; zero is OrderEntry and All is the last value, 3.
    /// </summary>
    public enum StoreVisibleType
    {
        /// <summary>
        /// Order Entry is considered a Order entry store
        /// </summary>
        OrderEntry = 0,
        /// <summary>
        /// Inventory is considered for inventory at store
        /// </summary>
        Inventory = 1,
        /// <summary>
        /// Products is only visisble on product management
        /// </summary>
        Products = 2,
        /// <summary>
        /// All is considered visibile to all
        /// </summary>
        All = 3
    }
}
