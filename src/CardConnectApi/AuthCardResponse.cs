/*
 * Holds an authorization reply, filled from JSON or from an error, and exposes it through
 * IAuthResponse. IsError judges success from the nested error object alone, never from respstat,
 * respcode or resptext.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System.Reflection.Emit;

namespace Zenlavo.CardConnectApi
{
    [JsonObject]
    public class AuthCardResponse : IAuthResponse
    {
        /// <summary>
        /// Only token has a public setter. Newtonsoft fills the other properties through their
        /// private setters, which [JsonProperty] allows, or the constructors set them.
        /// </summary>
        [JsonProperty]
        public string token { get; set; }
        [JsonProperty]
        public string expiry { get; private set; }
        [JsonProperty]
        public string signature { get; private set; }
        [JsonProperty]
        public string name { get; private set; }
        [JsonProperty]
        public string batchid { get; private set; }
        [JsonProperty]
        public string retref { get; private set; }
        [JsonProperty]
        public string avsresp { get; private set; }
        [JsonProperty]
        public string respproc { get; private set; }
        [JsonProperty]
        public string amount { get; private set; }
        [JsonProperty]
        public string resptext { get; private set; }
        [JsonProperty]
        public string authcode { get; private set; }
        [JsonProperty]
        public string respcode { get; private set; }
        [JsonProperty]
        public string merchid { get; private set; }
        [JsonProperty]
        public string cvvresp { get; private set; }
        [JsonProperty]
        public string respstat { get; private set; }
        [JsonProperty]
        public string emvTagData { get; private set; }
        [JsonProperty]
        public string tokenexpired { get; private set; }
        [JsonProperty]
        public string acctid { get; private set; }
        [JsonProperty]
        public string profileid { get; private set; }
        [JsonProperty]
        public string orderid { get; private set; }
        [JsonProperty]
        public string entrymode { get; private set; }
        [JsonProperty]
        public string bintype { get; private set; }
        [JsonProperty]
        public ReceiptData receiptData { get; private set; }

        [JsonProperty]
        public string binInfo { get; private set; }
        [JsonProperty]
        public ErrorResponse errorResponse { get; private set; }

        /// <summary>
        /// An error is any errorCode above 0; a null errorResponse, for example from deserialized
        /// JSON or the error constructor, counts as no error.
        /// </summary>
        public bool IsError
        {
            get
            {
                bool result = false;
                if (errorResponse != null && errorResponse.errorCode > 0)
                    result = true;

                return result;
            }
        }
        /// <summary>
        /// Every string starts as "" and each nested object as a new instance, so a field absent
        /// from the JSON reads as empty rather than null; a field sent as an explicit null still
        /// overwrites the default. Because errorResponse starts as a new ErrorResponse, IsError on
        /// such a response depends on that type's default errorCode.
        /// </summary>
        [JsonConstructor]
        public AuthCardResponse()
        {
            token = "";
            expiry = "";
            signature = "";
            name = "";
            batchid = "";
            retref = "";
            avsresp = "";
            respproc = "";
            amount = "";
            resptext = "";
            authcode = "";
            respcode = "";
            merchid = "";
            cvvresp = "";
            respstat = "";
            emvTagData = "";
            tokenexpired = "";
            acctid = "";
            profileid = "";
            orderid = "";
            entrymode = "";
            bintype = "";
            receiptData = new ReceiptData();
            binInfo = "";
            errorResponse = new ErrorResponse();
        }
        /// <summary>
        /// Chains to the default constructor first, so a response built from an error still has
        /// empty strings and a ReceiptData instance in every other field, and callers can read them
        /// without null checks.
        /// </summary>
        public AuthCardResponse(ErrorResponse error) : this()
        {
            errorResponse = error;
        }
    }
}
