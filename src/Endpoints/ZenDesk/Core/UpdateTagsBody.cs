/*
 * Builds a {"tags": [...]} body. One constructor sets "support" or "nonsupport" and adds a "ct_"
 * tag for the customer type, another sets only the support tag, and ClearTagsBody lists both
 * support tags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Core
{
    [JsonObject]
    public class UpdateTagsBody
    {
        [JsonConstructor]
        private UpdateTagsBody() { Tags = new List<string>(); }
        private UpdateTagsBody(List<string> tagsToRemove) : this() { Tags = tagsToRemove; }

        internal UpdateTagsBody(ZenlavoCustomerData customerData) : this()
        {
            if (customerData.SupportActive) { Tags.Add("support"); } else { Tags.Add("nonsupport"); }
            // A CustomerType of 3 yields the tag "ct_3".
            Tags.Add("ct_" + customerData.CustomerType);
        }

        internal UpdateTagsBody(bool supportActive) : this()
        {
            if (supportActive) { Tags.Add("support"); } else { Tags.Add("nonsupport"); }
        }

        public static UpdateTagsBody ClearTagsBody() { return new UpdateTagsBody(new List<string> { "support", "nonsupport" }); }

        [JsonProperty(PropertyName = "tags", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Tags { get; private set; }
    }
}
