/*
 * Result of populating check numbers, serialized to JSON. It holds the numbered checks, the lock
 * entries for the check run and the check register, and the EFT information.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Composite;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    [JsonObject]
    public class PopulateCheckNumbersReturnData
    {
        public PopulateCheckNumbersReturnData()
        {
        }

        [JsonProperty]
        public List<CheckJsonModel> Checks { get; set; }

        [JsonProperty]
        public LockEntryJsonModel CheckRunLock { get; set; }

        [JsonProperty]
        public LockEntryJsonModel CheckRegisterLock { get; set; }

        [JsonProperty]
        public EFTInformation EFTInformation { get; set; }
    }
}
