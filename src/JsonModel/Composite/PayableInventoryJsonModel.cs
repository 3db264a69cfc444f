/*
 * Wraps a list of inventory records for JSON output. Each Inventory becomes an InventoryJsonModel,
 * and all of them share one store dictionary fetched from StoreResolver.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PayableInventoryJsonModel
    {
        [JsonConstructor]
        private PayableInventoryJsonModel()
        {
            Inventory = new List<InventoryJsonModel>();
        }

        public PayableInventoryJsonModel(List<Inventory> invIn) : this()
        {
            // Fetched once before the loop so every item reuses the same store lookup instead of
            // resolving stores per record.
            Dictionary<int, StoreDisplay> dctStores = StoreResolver.GetStoresDct();
            foreach (Zenlavo.Model.Composite.Inventory inv in invIn)
            {
                Inventory.Add(new InventoryJsonModel(inv, dctStores));
            }
        }

        [JsonProperty]
        public List<InventoryJsonModel> Inventory { set; get; }

    }
}
