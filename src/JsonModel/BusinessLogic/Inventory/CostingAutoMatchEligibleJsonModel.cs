/*
 * Carries an invoice sequence number and its auto-match eligibility flag between
 * CostingAutoMatchEligible and JSON. The parameterless constructor supplies zero and false for
 * deserialization. The converting constructor copies both values, and ListToJson applies it to
 * each element.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Inventory;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory
{
    /// <summary>
    /// Costing Auto Match Eligible -JsonModel
    /// </summary>
    [JsonObject]
    public class CostingAutoMatchEligibleJsonModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CostingAutoMatchEligibleJsonModel).FullName);

        #region Properties 

        [JsonProperty]
        public int InvoiceSeqNum { get; set; }

        [JsonProperty]
        public bool AutoMatchEligible { get; set; }

        #endregion

        #region Constructors & C# Event Handlers

        [JsonConstructor]
        public CostingAutoMatchEligibleJsonModel()
        {
            InvoiceSeqNum = 0;
            AutoMatchEligible = false;
        }

        public CostingAutoMatchEligibleJsonModel(CostingAutoMatchEligible matchValid) : this()
        {
            InvoiceSeqNum = matchValid.InvoiceSeqNum;
            AutoMatchEligible = matchValid.AutoMatchEligible;
        }

        #endregion

        #region Methods

        public static List<CostingAutoMatchEligibleJsonModel> ListToJson(List<CostingAutoMatchEligible> matchValids)
        {
            List<CostingAutoMatchEligibleJsonModel> retValue = new List<CostingAutoMatchEligibleJsonModel>();
            // Produces one JSON model per input, in the same order; an empty input yields an empty
            // list, and the input list must be non-null for foreach.
            foreach (var v in matchValids)
            {
                retValue.Add(new CostingAutoMatchEligibleJsonModel(v));
            }
            return retValue;
        }

        #endregion
    }
}
