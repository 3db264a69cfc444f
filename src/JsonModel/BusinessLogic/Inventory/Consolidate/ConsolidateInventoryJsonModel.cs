/*
 * Moves an inventory consolidation request between JSON and the ConsolidateInventory business
 * object. The constructor copies one in, and GenerateModel builds a new one from the target
 * reference number, the row to consolidate from and the average-cost flag.
 */
using Zenlavo.BusinessLogic.Inventory.Consolidate;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate
{
    [JsonObject]
    public class ConsolidateInventoryJsonModel
    {
        [JsonProperty]
        public string TargetFindSystemReferenceNumber { get; set; }

        [JsonProperty]
        public GridDataSources.InventoryDataRowJsonModel ConsolidateFrom { get; set; }

        [JsonProperty]
        public bool AverageCost { get; set; }

        [JsonConstructor]
        public ConsolidateInventoryJsonModel()
        {
            TargetFindSystemReferenceNumber = "";

            // Starting with an empty row object lets GenerateModel call GetModel even when the
            // JSON leaves out ConsolidateFrom.
            ConsolidateFrom = new GridDataSources.InventoryDataRowJsonModel();

            AverageCost = false;
        }

        public ConsolidateInventoryJsonModel(ConsolidateInventory inConsolidate)
            : this()
        {
            // A null source keeps the defaults: an empty reference number, an empty row and
            // AverageCost set to false.
            if (inConsolidate != null)
            {
                TargetFindSystemReferenceNumber = inConsolidate.TargetFindSystemReferenceNumber;
                ConsolidateFrom = new GridDataSources.InventoryDataRowJsonModel(inConsolidate.ConsolidateFrom);
                AverageCost = inConsolidate.AverageCost;
            }
        }

        public ConsolidateInventory GenerateModel()
        {
            return new ConsolidateInventory(TargetFindSystemReferenceNumber, ConsolidateFrom.GetModel(), AverageCost);
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(ConsolidateInventoryJsonModel).FullName);
    }//end class ConsolidateInventoryJsonModel
}//end namespace Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate
