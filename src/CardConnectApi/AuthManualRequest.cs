using Newtonsoft.Json;

using Zenlavo.Model.Common;

using System;

namespace Zenlavo.CardConnectApi
{
    //Creates Tokens and optionally processes a sale or authorization, and creates a customer profile.
    [JsonObject(MemberSerialization.OptIn)]
    public class AuthManualRequest
    {
        #region public properties
        //Merchant ID
        [JsonProperty]
        public string merchantId { get; private set; }

        //Handheld Serial Number
        [JsonProperty]
        public string hsn { get; private set; }

        //Sale/Authorization amount.	
        [JsonProperty]
        public string amount { get; private set; }

        //CORE. Force an offline authorization. authMerchID must also be sent.	
        [JsonProperty]
        public string authCode { get; private set; }

        //CORE. Merchant ID used to generate authcode	
        [JsonProperty]
        public string authMerchantId { get; private set; }

        //Identify the BIN Type for a card. Returns ‘C’ for Corporate and/or ‘P’ for Purchasing Card in the response (CARDCAPTURE = N)	
        [JsonProperty]
        public bool bin { get; private set; }

        //Set to false to disable the beep prior to returning a response.	
        [JsonProperty]
        public bool beep { get; private set; }

        //Immediately settles the transaction. (capture=true is equivalent to a SALE) (capture=false is equivalent to an AUTH)	
        [JsonProperty]
        public bool capture { get; private set; }

        //Time in milliseconds until the display returns to the idle screen after a transaction completes	
        [JsonProperty]
        public int clearDisplayDelay { get; private set; }

        //Create an Account (customer) Profile for the accountToken. Returns the new profileid in the response	
        [JsonProperty]
        public bool createProfile { get; private set; }

        //True will request the signature in gzipped format and uses less data than regular compression	
        [JsonProperty]
        public bool gzipSignature { get; private set; }

        //Show the amount on the card reader	
        [JsonProperty]
        public bool includeAmountDisplay { get; private set; }

        //Include AVS check in authorization/retry. Requires parameters beaddress and bpostal and (beaddress or bpostal) and bname and either baccount and bexpiry or bswipe.	
        [JsonProperty]
        public bool includeAVS { get; private set; }

        /// <summary>
        /// Include a CVV check in the authorization.
        /// </summary>
        [JsonProperty]
        public bool includeCVV { get; private set; }

        //Request customer to enter PIN to complete authorization of a debit card or token. Requires a PINpad2.	
        [JsonProperty]
        public bool includePIN { get; private set; }

        //Request signature of cardholder	
        [JsonProperty]
        public bool includeSignature { get; private set; }

        //Invoice# - merchant define number of transaction tracking purposes	
        [JsonProperty]
        public string invoiceId { get; private set; }

        //Order ID - merchant defined number of transaction tracking purposes	
        [JsonProperty]
        public string orderId { get; private set; }

        //POS - Delay in ms before print takes place to ensure signature process is complete	
        [JsonProperty]
        public string printDelay { get; private set; }

        //POS - Print merchant copy immediately and the rest following signature	
        [JsonProperty]
        public bool printExtraReceipt { get; private set; }

        //POS - Print reciept upon approval and end PAX conversation	
        [JsonProperty]
        public bool printReceipt { get; private set; }

        //Specify the signature capture height and width in pixels	
        [JsonProperty]
        public string signatureDimensions { get; private set; }

        //Specify signature capture file format. Supported file types are jpeg (jpg), png, and gif	
        [JsonProperty]
        public string signatureFormat { get; private set; }

        //Specify whether the signature will be captured as 1-bit (mono) or 24-bit (rgb) color	
        [JsonProperty]
        public string signatureImageType { get; private set; }
        #endregion


        /// <summary>
        /// Newtonsoft.Json builds deserialized requests through this parameterless constructor, so
        /// every default below also applies to any property absent from the JSON.
        /// </summary>
        [JsonConstructor]
        public AuthManualRequest()
        {
            //set defaults
            merchantId = "";
            hsn = "";
            amount = "";

            authCode = "";
            authMerchantId = "";
            bin = false;
            beep = true;
            capture = true;
            // Milliseconds, so the display returns to idle 5 seconds after a transaction.
            clearDisplayDelay = 5000;
            createProfile = false;
            gzipSignature = false;
            includeAmountDisplay = false;

            // AVS and CVV checks are on unless changed, and everything that prints or asks for a
            // signature is off.
            includeAVS = true;
            includeCVV = true;
            includePIN = false;
            includeSignature = false;
            invoiceId = "";
            orderId = "";
            // printDelay is a string, so the delay is sent as the text "0" and not as a number.
            printDelay = "0";
            printExtraReceipt = false;
            printReceipt = false;
            // Width and height in pixels, written as one "width,height" string.
            signatureDimensions = "999,999";
            signatureFormat = "jpg";
            signatureImageType = "rgb";
        }

        /// <summary>
        /// Without a terminal store that has a merchant ID, the request goes out under the auth
        /// store's ID and authMerchantId stays empty. authStore must not be null, since its MerID
        /// is read on both branches.
        /// </summary>
        public AuthManualRequest(Store authStore, string hSN, string amnt, string inv_Num, Store termStore) : this()
        {
            // A terminal store with a non-blank MerID becomes the sending merchant, and the auth
            // store's ID is moved into authMerchantId. A whitespace-only MerID counts as absent.
            if (termStore != null && !string.IsNullOrWhiteSpace(termStore.MerID))
            {
                merchantId = termStore.MerID;
                authMerchantId = authStore.MerID; //used to generate auth code
            }
            else
            {
                merchantId = authStore.MerID;
            }

            hsn = hSN;
            amount = amnt;
            // The invoice number fills both invoiceId and orderId, so the response orderid can be
            // matched back to the invoice.
            invoiceId = inv_Num;
            orderId = inv_Num;

            // Amounts that TokenInfo.IsForcedCredit reports as forced credit are sent as
            // authorization only (capture=false). All other amounts settle immediately as a sale.
            if(TokenInfo.IsForcedCredit(amount))
            {
                capture = false;
            }
            else
            {
                capture = true;
            }
        }

    }
}
