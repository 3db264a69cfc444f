using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    /// <summary>
    /// Reply to a capture. As with AuthorizationResponse, the PascalCase names are filled from the
    /// gateway's lower-case keys ("respstat", "resptext") through case-insensitive matching.
    /// </summary>
    [JsonObject]
    public class CaptureResponse : ICreditCardResponse {
        [JsonProperty]
        public String RespStat { get; set; }
        [JsonProperty]
        public String RespText { get; set; }
        [JsonProperty]
        public String RespCode { get; set; }
        [JsonProperty]
        public String RetRef { get; set; }
        [JsonProperty]
        public String AuthCode { get; set; }
        [JsonProperty]
        public String Receipt { get; set; }
        [JsonProperty]
        public String AVSResponseCode { get; set; }

        /// <summary>
        /// Every field starts as "", so a field the reply leaves out reads as "".
        /// </summary>
        [JsonConstructor]
        public CaptureResponse() {
            this.RespStat = "";
            this.RespText = "";
            this.RespCode = "";
            this.RetRef = "";
            this.AuthCode = "";
            this.Receipt = "";
            this.AVSResponseCode = "";
        }
    }
}
