/*
 * Receives a consolidation lookup request from JSON and turns it into a ConsolidateGetInventory
 * business object through GenerateModel.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Inventory.Consolidate;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate
{
    [JsonObject]
    public class ConsolidateGetInventoryJsonModel
    {
        [JsonProperty]
        public string TargetInventory { get; set; }

        /// <summary>
        /// This property has no JsonProperty attribute, but Json.NET still reads and writes it
        /// because the class is marked JsonObject, which serializes public properties by default.
        /// </summary>
        public List<string> PreviouslySelectedInventory { get; set; }

        [JsonConstructor]
        public ConsolidateGetInventoryJsonModel()
        {
            TargetInventory = "";

            PreviouslySelectedInventory = null;
        }

        public ConsolidateGetInventory GenerateModel()
        {
            // A missing list is replaced with an empty one on this object itself, so the property
            // is no longer null after GenerateModel runs.
            if (PreviouslySelectedInventory == null)
            {
                PreviouslySelectedInventory = new List<string>();
            }
            return new ConsolidateGetInventory(TargetInventory, PreviouslySelectedInventory);
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(ConsolidateGetInventoryJsonModel).FullName);
    }//end class ConsolidateGetInventoryJsonModel
}//end namespace Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate
