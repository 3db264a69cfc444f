using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Dynamic;
using System.Security.Policy;

/**                                           DOCUMENTATION
{
  "capture": true,
  "currency": "string",
  "description": "string",
  "ecomind": "E",
  "external_reference_id": "string",
  "receipt_email": "support@cardconnect.com",
  "soft_descriptor": {
    "city": "string",
    "customer_service_phone": "string",
    "dba_name": "string",
    "maid": 123,
    "mcc": "5999"
  },
  "source": "string",
  "stored_credentials": "M",
  "level2": {
    "amex_tax_inclusion_ind": 0,
    "tax_exempt_ind": 0,
    "vat_number": "string"
  },
  "tax_rate_uuid": "string",
  "tax_amount": 0,
  "tender": {
    "card": {
      "accept_partial_auth": true,
      "account": "string",
      "cof_merchant_initiated": 0,
      "cof_recurring_pymt": 0,
      "contactless": true,
      "cvv": "string",
      "exp_month": 0,
      "exp_year": 0,
      "include_balance_response": true,
      "security_code": "string"
    }
  },
  "tip_amount": 0
}
 */
namespace Zenlavo.CardConnectApi
{
    /// <summary>
    /// Request body for a Clover authorization; property names are kept lowercase with underscores
    /// to match the JSON field names shown above.
    /// </summary>
    [JsonObject]
    public class CloverAuthorizationRequest
    {
        [JsonProperty]
        public int amount { get; set; }
        [JsonProperty]
        public string currency { get; set; } // ISO 4217 currency code 
        [JsonProperty]
        public bool capture { get; set; } // A boolean to indicate if the authorization is a capture(true, the normal setting) or not(false)
        [JsonProperty]
        public string description { get; set; } // A descriptive value for the authorization request
        [JsonProperty]
        public string ecomind { get; set; } // Enum with Verincode or E
        [JsonProperty]
        public string external_reference_id { get; set; } // can match to our invoice number ...
        [JsonProperty]
        public string receipt_email { get; set; } // Allows us to set an email account for a receipt to be sent.
        [JsonProperty]
        public SoftDescriptor soft_descriptor { get; set; }// The soft descriptor contains details that appear on the cardholder's statement
        [JsonProperty]
        public string source { get; set; } // The type of media the payment account number is captured as, such as POS or eCommerce.
        [JsonProperty]
        public string stored_credentials { get; set; }  // Merchant or customer
        [JsonProperty]
        public Level2 level2 { get; set; }  //  Level 2 provides additional information about a transaction
        [JsonProperty]
        public string tax_rate_uuid { get; set; } // Unique identifier for a transaction that has been created with tax in Clover
        [JsonProperty]
        public int tax_amount { get; set; } // Amount of tax on the transaction as an integer value
        [JsonProperty]
        public int tip_amount { get; set; } // Amount of the tip that was included in the amount for the transaction. This is in fractional currency units.
        [JsonProperty]
        public Tender tender { get; set; }
        /// <summary>
        /// Default constructor needed for Newtonsoft.Jason
        /// </summary>
        [JsonConstructor]
        public CloverAuthorizationRequest()
        {
            // capture defaults to true so a request authorizes and captures unless it is set
            // otherwise.
            amount = 0;
            currency = "";
            capture = true;
            description = "";
            ecomind = "";
            external_reference_id = "";
            receipt_email = "";
            // Nested objects default to null and are serialized as null until they are set.
            soft_descriptor = null;
            source = "";
            stored_credentials = "";
            level2 = null;
            tax_rate_uuid = "";
            tax_amount = 0;
            tip_amount = 0;
            tender = null;
        }
        /// <summary>
        /// Accepts the same values as the authorize call but, as written, sets nothing beyond the
        /// defaults.
        /// </summary>
        public CloverAuthorizationRequest(Model.Common.Store inStore, string amnt, string expiration, string token, string inv_num, string billingZip, string Cof, string Cofscheduled) : this()
        {
        }

        public class SoftDescriptor
        {
        }
        public class Level2
        {
        }
        public class Tender
        {
            
        }
    }
}
