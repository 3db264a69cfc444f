/*
 * Builds the JSON body of a card authorization request. The parameterless constructor sets every
 * string field to an empty string. The full constructor chains to it, copies the merchant ID from
 * the store, and fixes the flags for an authorize-only, tokenizing call: capture "N", tokenize
 * "Y", taxexempt "N", ecomind "R" and receipt "Y". AuthStore stays on the object for the caller
 * but is left out of the JSON.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class AuthorizationRequest {
        [JsonProperty]
        public String merchid { get; set; }
        [JsonProperty]
        public String amount { get; set; }
        [JsonProperty]
        public String expiry { get; set; }
        [JsonProperty]
        public String account { get; set; }
        [JsonProperty]
        public String cof { get; set; }
        [JsonProperty]
        public String cofscheduled { get; set; }
        [JsonProperty]
        public String currency { get; set; }
        [JsonProperty]
        public String bankaba { get; set; }
        [JsonProperty]
        public String track { get; set; }
        [JsonProperty]
        public String receipt { get; set; }
        [JsonProperty]
        public String bin { get; set; }
        [JsonProperty]
        public String profile { get; set; }
        [JsonProperty]
        public String capture { get; set; }
        [JsonProperty]
        public String tokenize { get; set; }
        /// <summary>
        /// This property has no [JsonProperty], but it is still sent like the others. [JsonObject]
        /// in its default opt-out mode serializes every public property that is not marked
        /// [JsonIgnore].
        /// </summary>
        public String signature { get; set; }
        [JsonProperty]
        public String cvv2 { get; set; }
        [JsonProperty]
        public String name { get; set; }
        [JsonProperty]
        public String company { get; set; }
        [JsonProperty]
        public String address { get; set; }
        [JsonProperty]
        public String address2 { get; set; }
        [JsonProperty]
        public String city { get; set; }
        [JsonProperty]
        public String postal { get; set; }
        [JsonProperty]
        public String region { get; set; }
        [JsonProperty]
        public String country { get; set; }
        [JsonProperty]
        public String phone { get; set; }
        [JsonProperty]
        public String email { get; set; }
        [JsonProperty]
        public String orderid { get; set; }
        [JsonProperty]
        public String authcode { get; set; }
        [JsonProperty]
        public String taxexempt { get; set; }
        [JsonProperty]
        public String taxamnt { get; set; }
        [JsonProperty]
        public String termid { get; set; }
        [JsonProperty]
        public String accttype { get; set; }
        [JsonProperty]
        public String ecomind { get; set; }
        /// <summary>
        /// Excluded from the JSON; it only carries the store whose MerID fills merchid.
        /// </summary>
        [JsonIgnore]
        public Model.Common.Store AuthStore { get; set; }

        /// <summary>
        /// Using empty strings rather than null means a field the caller never set is serialized as
        /// "" instead of null. The full constructor relies on this base state for every field it
        /// does not assign.
        /// </summary>
        [JsonConstructor]
        public AuthorizationRequest() {
            this.AuthStore = null;
            this.merchid = "";
            this.amount = "";
            this.expiry = "";
            this.account = "";
            this.cof = "";
            this.cofscheduled = "";
            this.currency = "";
            this.bankaba = "";
            this.track = "";
            this.receipt = "";
            this.bin = "";
            this.profile = "";
            this.capture = "";
            this.tokenize = "";
            this.signature = "";
            this.cvv2 = "";
            this.name = "";
            this.company = "";
            this.address = "";
            this.address2 = "";
            this.city = "";
            this.postal = "";
            this.region = "";
            this.country = "";
            this.phone = "";
            this.email = "";
            this.orderid = "";
            this.authcode = "";
            this.taxexempt = "";
            this.taxamnt = "";
            this.termid = "";
            this.accttype = "";
            this.ecomind = "";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so fields such as cvv2, name and the address
        /// lines stay "". inStore must not be null, because its MerID is read at once. The amount,
        /// expiry, token, Cof and Cofscheduled strings pass through unchecked and unformatted.
        /// </summary>
        public AuthorizationRequest(Model.Common.Store inStore, string amnt, string expiration, string token, string inv_num, string billingZip,
                string Cof, string Cofscheduled) : this() {
            this.AuthStore = inStore;
            this.merchid = this.AuthStore.MerID;
            this.amount = amnt;
            this.expiry = expiration;
            this.account = token;
            // Authorization only: capture is "N" here, while AuthorizeAndCaptureRequest uses "Y"
            // for amounts it captures.
            this.capture = "N";
            this.tokenize = "Y";
            this.taxexempt = "N";
            this.ecomind = "R";
            this.receipt = "Y";
            this.orderid = inv_num;
            this.postal = billingZip;
            this.cof = Cof;
            this.cofscheduled = Cofscheduled;
        }
    }

}
