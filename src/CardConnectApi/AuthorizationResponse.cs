/*
 * Holds the gateway's reply to an authorization as strings read from JSON, and exposes it through
 * ICreditCardResponse. The constructor sets every field to an empty string, so a key absent from
 * the reply reads as "" rather than null. A key that is present with a JSON null still sets the
 * field to null.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class AuthorizationResponse : ICreditCardResponse {
        /// <summary>
        /// These PascalCase names still bind to lowercase keys when deserializing, because
        /// Newtonsoft falls back to a case-insensitive name match. When serialized, they are
        /// written in PascalCase.
        /// </summary>
        [JsonProperty]
        public String RespStat { get; set; }
        [JsonProperty]
        public String RetRef { get; set; }
        [JsonProperty]
        public String Account { get; set; }
        [JsonProperty]
        public String Expiry { get; set; }
        [JsonProperty]
        public String Token { get; set; }
        [JsonProperty]
        public String Amount { get; set; }
        [JsonProperty]
        public String OrderId { get; set; }
        [JsonProperty]
        public String MerchId { get; set; }
        [JsonProperty]
        public String RespCode { get; set; }
        [JsonProperty]
        public String RespText { get; set; }
        [JsonProperty]
        public String RespProc { get; set; }
        [JsonProperty]
        public String Cof { get; set; }
        [JsonProperty]
        public String AvsResp { get; set; }
        [JsonProperty]
        public String CvvResp { get; set; }
        [JsonProperty]
        public String BinInfo { get; set; }
        [JsonProperty]
        public String BinType { get; set; }
        [JsonProperty]
        public String EntryMode { get; set; }
        [JsonProperty]
        public String AuthCode { get; set; }
        [JsonProperty]
        public String Receipt { get; set; }
        /// <summary>
        /// AvsResp and AVSResponseCode are separate properties, and each is filled only from a key
        /// matching its own name, ignoring case.
        /// </summary>
        [JsonProperty]
        public String AVSResponseCode { get; set; }

        [JsonConstructor]
        public AuthorizationResponse() {
            this.RespStat = "";
            this.RetRef = "";
            this.Account = "";
            this.Expiry = "";
            this.Token = "";
            this.Amount = "";
            this.OrderId = "";
            this.MerchId = "";
            this.RespCode = "";
            this.RespText = "";
            this.RespProc = "";
            this.Cof = "";
            this.AvsResp = "";
            this.CvvResp = "";
            this.BinInfo = "";
            this.BinType = "";
            this.EntryMode = "";
            this.AuthCode = "";
            this.Receipt = "";
            this.AVSResponseCode = "";
        }
    }
}
