/*
 * Builds the JSON body of an authorize-and-capture call, either from a recurring invoice with its
 * stored token or from loose strings. The three constructors do not chain to each other. Each sets
 * only its own fields, and any other string is serialized as null. AuthStore is kept for the
 * caller and left out of the JSON.
 */
using Newtonsoft.Json;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class AuthorizeAndCaptureRequest {
        [JsonProperty]
        public string merchid { get; private set; }
        [JsonProperty]
        public string amount { get; set; }
        [JsonProperty]
        public string expiry { get; set; }
        [JsonProperty]
        public string account { get; set; }
        [JsonProperty]
        public string capture { get; set; }
        [JsonProperty]
        public string tokenize { get; set; }
        [JsonProperty]
        public string signature { get; set; }
        /// <summary>
        /// The card security code as text, so a leading zero is kept. No constructor sets it, so it
        /// is sent as null unless a caller assigns it.
        /// </summary>
        [JsonProperty]
        public string CVV2 { get; set; }
        [JsonProperty]
        public string name { get; set; }
        [JsonProperty]
        public string company { get; set; }
        [JsonProperty]
        public string address { get; set; }
        [JsonProperty]
        public string address2 { get; set; }
        [JsonProperty]
        public string city { get; set; }
        [JsonProperty]
        public string postal { get; set; }
        [JsonProperty]
        public string region { get; set; }
        [JsonProperty]
        public string country { get; set; }
        [JsonProperty]
        public string phone { get; set; }
        [JsonProperty]
        public string email { get; set; }
        [JsonProperty]
        public string orderid { get; set; }
        [JsonProperty]
        public string taxexempt { get; set; }
        [JsonProperty]
        public string termid { get; set; }
        [JsonProperty]
        public string accttype { get; set; }
        [JsonProperty]
        public string ecomind { get; set; }
        [JsonProperty]
        public string receipt { get; set; }
        [JsonProperty]
        public string cof { get; set; }
        [JsonProperty]
        public string cofscheduled { get; set; }
        [JsonIgnore]
        public Model.Common.Store AuthStore { get; set; }

        /// <summary>
        /// Fills the request from a recurring invoice and its token record. The amount is Inv_Total
        /// converted to text with ToString; expiry, token and billing ZIP come from tokenInfo, and
        /// orderid is Inv_Num. Tokenize is "N" and capture is always "Y". None of the three objects
        /// may be null.
        /// </summary>
        public AuthorizeAndCaptureRequest(Model.Common.Recur_AR_CC recur_AP_CC, Model.Common.TokenInfo tokenInfo, string Cof, string Cofscheduled, Model.Common.Store inStore) {
            this.AuthStore = inStore;
            this.merchid = inStore.MerID;
            this.amount = recur_AP_CC.Inv_Total.ToString();
            this.expiry = tokenInfo.Expiry;
            this.account = tokenInfo.Token;
            this.capture = "Y";
            this.tokenize = "N";
            this.postal = tokenInfo.BillingZip;
            this.taxexempt = "N";
            this.ecomind = "R";
            this.receipt = "Y";
            this.cof = Cof;
            this.cofscheduled = Cofscheduled;
            this.orderid = recur_AP_CC.Inv_Num;
        }

        /// <summary>
        /// Used when the caller already has the token and amount as strings. Unlike the recurring
        /// constructor, it asks to tokenize and lets the amount decide whether to capture. inStore
        /// must not be null.
        /// </summary>
        public AuthorizeAndCaptureRequest(string token, string expiration, string billingZip, string amt, string inv_num, Model.Common.Store inStore, string Cof,
                string Cofscheduled) {
            this.AuthStore = inStore;
            this.merchid = this.AuthStore.MerID;
            this.amount = amt;
            this.account = token;
            this.expiry = expiration;
            // When TokenInfo.IsForcedCredit accepts the amount string, capture is "N" and the call
            // only authorizes. For every other amount, it captures in the same call.
            if(true == Model.Common.TokenInfo.IsForcedCredit(amt)) {
                this.capture = "N";
            } else {
                this.capture = "Y";
            }
            this.tokenize = "Y";
            this.taxexempt = "N";
            this.ecomind = "R";
            this.receipt = "Y";
            this.orderid = inv_num;
            this.postal = billingZip;
            this.cof = Cof;
            this.cofscheduled = Cofscheduled;
        }

        /// <summary>
        /// Serializer entry point. It leaves merchid, orderid, signature, CVV2 and the name and
        /// address fields null, while presetting the same flags as the string constructor.
        /// </summary>
        [JsonConstructor]
        public AuthorizeAndCaptureRequest() {
            this.AuthStore = null;
            this.merchid = "";
            this.amount = "";
            this.account = "";
            this.expiry = "";
            this.capture = "Y";
            this.tokenize = "Y";
            this.taxexempt = "N";
            this.ecomind = "R";
            this.receipt = "Y";
            this.postal = "";
            this.cof = "";
            this.cofscheduled = "";
        }
    }
}
