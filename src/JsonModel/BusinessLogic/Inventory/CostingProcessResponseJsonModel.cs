/*
 * Reports a costing run's outcome as JSON: a completion flag that both constructors set to true,
 * and a caller-supplied list of strings for re-job-costing.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Inventory;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory
{
    /// <summary>
    /// Costing Process Response -JsonModel
    /// </summary>
    [JsonObject]
    public class CostingProcessResponseJsonModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CostingProcessResponseJsonModel).FullName);

        #region Properties

        [JsonProperty]
        public bool IsCostingComplete { get; set; }

        /// <summary>
        /// Lacks JsonProperty, but [JsonObject] defaults to opt-out member serialization, so this
        /// public property is still written.
        /// </summary>
        public List<string> ReJobCostOrders { get; set; }

        #endregion

        #region Constructors & C# Event Handlers

        [JsonConstructor]
        public CostingProcessResponseJsonModel()
        {
            IsCostingComplete = true;
            ReJobCostOrders = null;
        }

        public CostingProcessResponseJsonModel(List<string> reJobCost)
        {
            // Stores the caller's list reference, so later changes to that list show here.
            ReJobCostOrders = reJobCost;
            IsCostingComplete = true;
        }

        #endregion
    }
}
