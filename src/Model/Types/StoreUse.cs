/*
 * Holds the usage flags of one store: whether it takes orders and how it is used for products and
 * for inventory. Equality and hashing depend only on the store number, so two entries with the
 * same number but different flags count as equal. GetFilteredStores reads the configured list of
 * these entries and returns the store numbers that are usable for products or for inventory,
 * optionally narrowed to a single store.
 */
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Types
{
    public class StoreUse
    {
        /// <summary>
        /// The default entry is store 0, with no order, product or inventory use.
        /// </summary>
        public StoreUse()
        {
            this.Store = 0;
            this.OrderStore = false;
            this.ProductStore = UsedByProducts.None;
            this.InventoryStore = UsedByInventory.None;
        }

        public StoreUse(int store) : this()
        {
            this.Store = store;
        }

        public int Store { get; internal set; }
        public bool OrderStore { get; internal set; }
        public UsedByProducts ProductStore { get; internal set; }
        public UsedByInventory InventoryStore { get; internal set; }

        public override string ToString()
        {
            return this.Store.ToString();
        }

        /// <summary>
        /// Only Store is compared, so a list or set treats entries with the same number as
        /// duplicates even when their flags differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is StoreUse && ((StoreUse)obj).Store == this.Store;
        }

        public override int GetHashCode()
        {
            return this.Store.GetHashCode();
        }

        /// <summary>
        /// Any negative singleStore, including the default -1, means every store. A value of 0 or
        /// more means just that store, and the result then has at most one element: the store
        /// itself, when the check for the chosen branch passes.
        /// </summary>
        public static List<int> GetFilteredStores(bool forProducts, int singleStore = -1)
        {
            List<int> filteredStores = new List<int>();

            List<StoreUse> storeUseList = DbLogon.SystemConfiguration.OrderEntry.StoreUse;

            if (forProducts)
            {
                // Product Store filtering
                if (singleStore >= 0)
                {
                    // With store-specific pricing on, the requested store must be listed with a
                    // ProductStore other than None. With it off, being listed is enough.
                    if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
                    {
                        foreach (StoreUse storeUse in storeUseList)
                        {
                            if (storeUse.Store == singleStore && storeUse.ProductStore != UsedByProducts.None)
                            {
                                filteredStores.Add(singleStore);
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (StoreUse storeUse in storeUseList)
                        {
                            if (storeUse.Store == singleStore)
                            {
                                filteredStores.Add(singleStore);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With store-specific pricing off, nothing is added on this path, so the
                    // caller gets an empty list.
                    if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
                    {
                        foreach (StoreUse storeUse in storeUseList)
                        {
                            // Only the Assign and View values qualify here. For example, stores 2
                            // (Assign), 5 (None) and 7 (View) give the list [2, 7].
                            if (storeUse.ProductStore == UsedByProducts.Assign || storeUse.ProductStore == UsedByProducts.View)
                            {
                                filteredStores.Add(storeUse.Store);
                            }
                        }

                        // The following is to prevent an empty list of StoreUse
                        if (filteredStores.Count == 0)
                        {
                            // This adds the configured default store even though it did not pass
                            // the filter.
                            filteredStores.Add(DbLogon.SystemConfiguration.OrderEntry.DefaultStore);
                        }
                    }
                }
            }
            else
            {
                // Inventory Store filtering
                if (singleStore >= 0)
                {
                    // Inventory does not depend on store-specific pricing. The single store only
                    // has to be listed with an InventoryStore other than None.
                    foreach (StoreUse storeUse in storeUseList)
                    {
                        if (storeUse.Store == singleStore && storeUse.InventoryStore != UsedByInventory.None)
                        {
                            filteredStores.Add(singleStore);
                            break;
                        }
                    }
                }
                else
                {
                    foreach (StoreUse storeUse in storeUseList)
                    {
                        // The Request, Assign and View values qualify. Unlike the product case
                        // there is no fallback to the default store, so this list can come back
                        // empty.
                        if (storeUse.InventoryStore == UsedByInventory.Request || 
                            storeUse.InventoryStore == UsedByInventory.Assign || 
                            storeUse.InventoryStore == UsedByInventory.View)
                        {
                            filteredStores.Add(storeUse.Store);
                        }
                    }
                }
            }

            return filteredStores;
        }

    }
}
