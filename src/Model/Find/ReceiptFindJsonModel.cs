/*
 * Carries a receipt search's criteria through Newtonsoft.Json. The public constructor copies them
 * from a ReceiptFind, the private constructor is used for deserialization, and GetModel builds a
 * new ReceiptFind from them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Date = Zenlavo.Model.Types.Date;

namespace Zenlavo.Model.Find
{
    [JsonObject]

    public class ReceiptFindJsonModel
    {
        /// <summary>
        /// Starts with empty lists and ranges rather than null, so properties missing from the JSON
        /// keep those empty values.
        /// </summary>
        [JsonConstructor]
        private ReceiptFindJsonModel()
        {
            InvoiceNumber = null;
            PayDate = new ValueRange<Date>();
            Stores = new List<int>();
            ReceiptNumber = new ValueRange<int?>();
            Registers = new List<int>();
        }

        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public ValueRange<Date> PayDate { get; set; }
        [JsonProperty]
        public List<int> Stores { get; set; }
        [JsonProperty]
        public ValueRange<int?> ReceiptNumber { get; set; }
        [JsonProperty]
        public List<int> Registers { get; set; }

        public ReceiptFindJsonModel(ReceiptFind filter) : this()
        {
            // A null filter leaves the defaults from the private constructor in place.
            if (filter != null)
            {
                InvoiceNumber = filter.InvoiceNumber;
                PayDate = filter.PayDate;
                Stores = filter.Stores;
                ReceiptNumber = filter.ReceiptNumber;
                Registers = filter.Registers;
            }
        }

        public ReceiptFind GetModel()
        {
            // The initializer runs after the ReceiptFind constructor's Reset, so these values
            // replace its defaults; the lists are passed by reference, so the new filter and this
            // model share them.
            return new ReceiptFind { InvoiceNumber = InvoiceNumber, PayDate = PayDate, Stores = Stores, ReceiptNumber = ReceiptNumber, Registers = Registers };
        } 
    }
}
