/*
 * Carries a gateway error code and message. The default code of -1 counts as no error in
 * ConnectBoltServerResponse.IsError, which needs a code above zero.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class ErrorResponse {
        [JsonProperty]
        public int errorCode { get; private set; }
        [JsonProperty]
        public String errorMessage { get; private set; }
        [JsonConstructor]
        public ErrorResponse() {
            this.errorCode = -1;
            this.errorMessage = "";
        }
    }
}
