/*
 * Describes the JSON shape of a credit memo: a "fields" object of header values and a "lineitems"
 * object holding an "item" array. The JsonProperty names, including those with spaces, set the
 * keys on the wire. There is no conversion logic here; values come from whatever populates the
 * object or from deserialization.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.NetSuites
{
    public class CreditMemo
    {

        [JsonProperty("fields")]
        public Fields FieldData { get; set; }

        [JsonProperty("lineitems")]
        public Lineitems LineitemData { get; set; }

        public class Fields
        {
            [JsonProperty("Date")]

            public string Date { get; set; }

            [JsonProperty("Transaction_ID_ZENLAVO")]
            public string TransactionIdZenlavo { get; set; }

            [JsonProperty("Credit Memo Number")]
            public string CreditMemoNumber { get; set; }

            [JsonProperty("Name")]
            public string Name { get; set; }

            /// <summary>
            /// Unlike the Customer and Invoice payloads, which carry the customer ID as a string,
            /// this one is a long and serializes as a JSON number.
            /// </summary>
            [JsonProperty("Customer_ID_ZENLAVO")]
            public long CustomerIdZenlavo { get; set; }

            [JsonProperty("Sales_Rep_ID_ZENLAVO")]
            public string SalesRepIdZenlavo { get; set; }

            [JsonProperty("memo")]
            public string Memo { get; set; }
        }

        public class Lineitems
        {
            [JsonProperty("item")]
            public Item[] Item { get; set; }
        }

        public class Item
        {

            /// <summary>
            /// Serialized under "item", the same key as the enclosing array, and as a number here,
            /// while the invoice line sends its item as a string.
            /// </summary>
            [JsonProperty("item")]
            public long ItemItem { get; set; }

            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("quantity")]
            public long Quantity { get; set; }

            [JsonProperty("rate")]
            public string Rate { get; set; }

            [JsonProperty("start date")]
            public string StartDate { get; set; }

            [JsonProperty("end date")]
            public string EndDate { get; set; }

            [JsonProperty("tax percentage")]
            public string TaxPercentage { get; set; }

            [JsonProperty("tax amount")]
            public string TaxAmount { get; set; }
        }
    }

}
