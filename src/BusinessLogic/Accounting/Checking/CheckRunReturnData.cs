/*
 * Result of a check run for JSON: the checks in check JSON model form and the ending balance.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Composite;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    [JsonObject]
    public class CheckRunReturnData
    {
        public CheckRunReturnData()
        {
        }

        [JsonProperty]
        public List<CheckJsonModel> Checks { get; set; }

        [JsonProperty]
        public double EndingBalance { get; set; }
    }
}
