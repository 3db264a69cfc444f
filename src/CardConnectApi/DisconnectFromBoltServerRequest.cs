/*
 * Builds the JSON body that disconnects the terminal with the given hsn for the store's merchant
 * ID; inStore must not be null.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class DisconnectFromBoltServerRequest {
        [JsonProperty]
        public String merchantId { get; set; }
        [JsonProperty]
        public string hsn { get; set; }
        [JsonConstructor]
        public DisconnectFromBoltServerRequest() {
            this.merchantId = "";
            this.hsn = "";
        }
        public DisconnectFromBoltServerRequest(Model.Common.Store inStore, string hSN) {
            this.merchantId = inStore.MerID;
            this.hsn = hSN;
        }
    }
}
