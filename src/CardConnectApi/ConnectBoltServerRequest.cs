/*
 * Builds the JSON body that connects the terminal named by hsn to the server for the store's
 * merchant ID. force is false unless the caller passes true.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class ConnectBoltServerRequest {
        [JsonProperty]
        public string hsn { get; set; }
        [JsonProperty]
        public String merchantId { get; set; }
        [JsonProperty]
        public String token { get; set; }
        [JsonProperty]
        public bool force { get; set; }
        [JsonConstructor]
        public ConnectBoltServerRequest() {
            this.hsn = "";
            this.merchantId = "";
            this.token = "";
            this.force = false;
        }
        /// <summary>
        /// inStore must not be null; only its MerID is kept.
        /// </summary>
        public ConnectBoltServerRequest(string hSN, Model.Common.Store inStore, string tkn, bool frc = false) {
            this.hsn = hSN;
            this.merchantId = inStore.MerID;
            this.token = tkn;
            this.force = frc;
        }
    }
}
