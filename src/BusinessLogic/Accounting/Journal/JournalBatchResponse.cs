/*
 * Carries a batch number back to the caller as a JSON object. The constructor that deserialization
 * uses starts it at zero until a value is set.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Zenlavo.Communication.Center;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    [JsonObject]
    public class JournalBatchResponse
    {
        [JsonProperty]
        public int BatchNumber { get; set; }

        [JsonConstructor]
        public JournalBatchResponse()
		{
            BatchNumber = 0;

		} 
    }
}
