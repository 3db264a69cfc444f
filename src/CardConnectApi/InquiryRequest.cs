/*
 * Builds the JSON body that looks up a transaction by its retrieval reference for the store's
 * merchant ID. TheStore stays out of the JSON.
 */
using Newtonsoft.Json;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class InquiryRequest {
        [JsonProperty]
        public string merchid { get; set; }
        /// <summary>
        /// Serialized despite lacking [JsonProperty], because [JsonObject] includes every public
        /// property not marked [JsonIgnore].
        /// </summary>
        public string retref { get; set; }
        [JsonIgnore]
        public Model.Common.Store TheStore { get; set; }

        [JsonConstructor]
        public InquiryRequest() {
            this.TheStore = null;
            this.merchid = "";
            this.retref = "";
        }
        public InquiryRequest(Model.Common.Store inStore, string retrievalreference) {
            this.TheStore =
                inStore;
            this.merchid =
                this.TheStore.MerID;
            this.retref =
                retrievalreference;

        }

    }
}
