using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Store filter; All is zero, so a default value selects every store.
    /// </summary>
    public enum StoreType
    {
        /// <summary>
        /// All Stores
        /// </summary>
        All = 0,
        /// <summary>
        /// Active Stores
        /// </summary>
        Active = 1,
        /// <summary>
        /// Store Inventory is set to True
        /// </summary>
        Inventory = 2,
        /// <summary>
        /// Store Inventory is set to False
        /// </summary>
        Order = 3
    }
}
