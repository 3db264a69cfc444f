/*
 * JSON filter for EC832 lookups that GetModel maps straight onto an EC832Find, renaming
 * StyleNumber, AccountNumber and BlankProductCode to the model's shorter property names.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    /// <summary>
    /// There are no JsonProperty attributes, but the default opt-out member serialization of
    /// JsonObject still reads and writes every public property.
    /// </summary>
    [JsonObject]
    public class EC832FindJsonModel
    {
        public List<string> ProductCodes { get; set; }
        
        public string Manufacturer { get; set; }

        public string Supplier { get; set; }

        public string Collection { get; set; }

        public string Style { get; set; }

        public string StyleNumber { get; set; }

        public string AccountNumber { get; set; }

        public string MaterialClassification { get; set; }

        public bool? BlankProductCode { get; set; }

        public string SKU { get; set; }

        [JsonConstructorAttribute]
        public EC832FindJsonModel()
        {
            // With default settings Json.NET adds incoming codes to this existing list, so a
            // request without ProductCodes yields an empty list, not null.
            ProductCodes = new List<string>();
            Manufacturer = null;
            Supplier = null;
            Collection = null;
            Style = null;
            StyleNumber = null;
            AccountNumber = null;
            MaterialClassification = null;
            // Defaults to false rather than null, so a request that omits the field still hands
            // false to the model.
            BlankProductCode = false;
            SKU = null;
        }

        public EC832Find GetModel()
        {
            return new EC832Find()
            {
                ProductCodes = ProductCodes,
                Manufacturer = Manufacturer,
                Supplier = Supplier,
                Collection = Collection,
                Style = Style,
                StyleNum = StyleNumber,
                AccountNum = AccountNumber,
                MaterialClassification = MaterialClassification,
                BlankProdCode = BlankProductCode,
                SKU = SKU
            };
        }
    }
}
