using Newtonsoft.Json;

namespace Zenlavo.CardConnectApi
{
    /// <summary>
    /// Only members marked JsonProperty are serialized, so IsError is never written to JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class AuthManualResponse : IAuthResponse
    {
        #region public properties
        [JsonProperty]
        public string token { get; private set; }

        [JsonProperty]
        public string expiry { get; private set; }

        [JsonProperty]
        public string signature { get; private set; }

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
        public string binInfo { get; private set; }

        [JsonProperty]
        public ErrorResponse errorResponse { get; private set; }
       
        /// <summary>
        /// True only when an error response exists and its errorCode is above zero. A default
        /// ErrorResponse or a zero code counts as no error.
        /// </summary>
        public bool IsError
        {
            get
            {
                var returnValue = false;
                if(errorResponse != null && errorResponse.errorCode > 0)
                    returnValue = true;
                return returnValue;
            }
        }
        #endregion

        [JsonConstructor]
        public AuthManualResponse()
        {
            respstat = ""; //A = Approval, B = Retry, C = Declined
            resptext = ""; //Approved or textual reason for a decline
            // Processor response code that goes with respstat and resptext.
            respcode = "";
            retref = ""; //CardPointe reference number for the transaction
            authcode = ""; //Authorization code for the transaction (when approved).
            expiry = ""; //Expirey date
            token = ""; //Generated Credit Card Token
            amount = ""; //Transaction Amount
            signature = ""; //The base64 encoded signature image.
            batchid = ""; //Batch ID for the transaction
            avsresp = ""; //AVS Response
            respproc = ""; //"NDI" for non-cardpointe processing.
            cvvresp = ""; //CVV (Card Validation) response from the processor
            acctid = ""; //Token of the last four digits of the account number
            profileid = ""; //Profile identifer if createProfile=true in the authorization request
            orderid = ""; //Merchant order number

            entrymode = ""; //Entry mode of the transaction

            // BIN type of the card, filled in when the request set bin=true.
            bintype = "";
            binInfo = "";

            // An empty ErrorResponse is created so that callers can read errorResponse without a
            // null check on the normal path.
            errorResponse = new ErrorResponse();
        }

        /// <summary>
        /// This constructor does not chain to the default one, so every string property stays null
        /// here, not "". A null error also leaves errorResponse null, and IsError then returns
        /// false.
        /// </summary>
        public AuthManualResponse(ErrorResponse error)
        {
            //set errors
            if(error != null)
            {
                errorResponse = error;
            }
        }
    }
}
