/*
 * Builds the JSON body for a card authorization. The parameterless constructor gives every field a
 * default, and the parameterized one chains to it, then fills in the merchant, device, amount and
 * invoice data and decides whether to capture.
 */
using NLog;
using Zenlavo.Model.Common;
using Newtonsoft.Json;

namespace Zenlavo.CardConnectApi
{
    [JsonObject]
    public class AuthCardRequest
    {
        [JsonProperty]
        public string merchantId { get; set; }
        [JsonProperty]
        public string hsn { get; set; }
        [JsonProperty]
        public string amount { get; set; }

        [JsonProperty]
        public string aid { get; set; }
        [JsonProperty]
        public string authMerchantId { get; set; }
        [JsonProperty]
        public bool beep { get; set; }
        [JsonProperty]
        public bool capture { get; set; }
        [JsonProperty]
        public int clearDisplayDelay { get; set; }
        [JsonProperty]
        public string invoiceId { get; set; }
        [JsonProperty]
        public string orderId { get; set; }

        /// <summary>
        /// Default constructor needed for Newtonsoft.Jason
        /// </summary>
        [JsonConstructor]
        public AuthCardRequest()
        {
            merchantId = "";
            hsn = "";
            amount = "";

            authMerchantId = "";
            beep = true;
            capture = false;
            clearDisplayDelay = 5000;
            invoiceId = "";
            orderId = "";
        }
        /// <summary>
        /// When termMerID is non-blank it becomes merchantId and merid moves to authMerchantId;
        /// otherwise merid is merchantId and authMerchantId stays empty. For example, ("A", h,
        /// "5.00", "INV1", "B") sends merchantId "B" and authMerchantId "A". The invoice number
        /// fills both invoiceId and orderId, and aid is left unset.
        /// </summary>
        public AuthCardRequest(string merid, string hSN, string amt, string inv_Num, string termMerID) : this()
        {
            if (!string.IsNullOrWhiteSpace(termMerID))
            {
                merchantId = termMerID;
                authMerchantId = merid;
            }
            else
            {
                merchantId = merid;
            }
            hsn = hSN;
            amount = amt;
            invoiceId = inv_Num;
            orderId = inv_Num;
            // Capture is turned off only when TokenInfo.IsForcedCredit reports the amount as a
            // forced credit; every other amount is captured.
            if (TokenInfo.IsForcedCredit(amount))
                capture = false;
            else
                capture = true;
        }
    }
}
