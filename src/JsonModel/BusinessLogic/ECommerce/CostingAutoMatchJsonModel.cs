/*
 * Wraps a map from int keys to inventory costing parameters for JSON, converting each value to its
 * JSON model while keeping the keys. The parameterless constructor starts with an empty
 * dictionary, and the converting constructor fills it. Json.NET writes the int keys as JSON
 * property names in string form.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.ECommerce;
using Zenlavo.BusinessLogic.Inventory;
using Newtonsoft.Json;
using NLog;

namespace Zenlavo.JsonModel.BusinessLogic.ECommerce
{
    [JsonObject]
    public class CostingAutoMatchJsonModel
    {
        [JsonProperty]
        public Dictionary<int, JsonModel.BusinessLogic.Inventory.InventoryCostingParametersJsonModel> MatchedInvoices { get; set; }

        [JsonConstructor]
        public CostingAutoMatchJsonModel()
        {
            MatchedInvoices = new Dictionary<int, JsonModel.BusinessLogic.Inventory.InventoryCostingParametersJsonModel>();
        }

        public CostingAutoMatchJsonModel(Dictionary<int, InventoryCostingParameters> matchedInvoices)
            : this()
        {
            // The keys come from an existing dictionary, so they are unique and Add cannot meet a
            // duplicate.
            foreach (KeyValuePair<int, InventoryCostingParameters> pair in matchedInvoices)
            {
                MatchedInvoices.Add(pair.Key, new JsonModel.BusinessLogic.Inventory.InventoryCostingParametersJsonModel(pair.Value));
            }
        }
        
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CostingAutoMatchJsonModel).FullName);
    }//end class CostingAutoMatchJsonModel
}//end namespace Zenlavo.JsonModel.BusinessLogic.ECommerce
