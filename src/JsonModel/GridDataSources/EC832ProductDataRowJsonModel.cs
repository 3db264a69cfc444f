/*
 * Turns EC832 product rows and manufacturer rows into flat objects that Json.NET writes and reads
 * back. In each class, a private [JsonConstructor] constructor sets defaults, and the public
 * constructor runs it before copying the source row. Json.NET fills only the keys present in the
 * JSON, so any missing key keeps its default.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class EC832ProductDataRowJsonModel
    {
        /// <summary>
        /// Json.NET can use this private constructor because of [JsonConstructor], while outside
        /// code must pass a row. Strings start empty rather than null, but the copy below
        /// overwrites them with whatever the row holds, nulls included.
        /// </summary>
        [JsonConstructor]
        private EC832ProductDataRowJsonModel()
        {
            ProductCode = "";
            Manufacturer = "";
            Supplier = "";
            Collection = "";
            Style = "";
            StyleNumber = "";
            AccountNumber = "";
            MaterialClassification = "";
            PrivateSupplier = "";
            // Same Unknown value that the SellingUOM attribute passes to ZenlavoEnumConverter, so
            // an absent key leaves the property at that value.
            SellingUOM = fcB2BUOMType.Unknown;
            Dimensions = "";
            DroppedDate = null;
            SupplierSeqNum = 0;
            PrivateSupplierSeqNum = 0;
        }

        public EC832ProductDataRowJsonModel(EC832ProductDataRow dr) : this()
        {
            // A null row is not an error: the object keeps the defaults set by this().
            if (dr != null)
            {
                ProductCode = dr.ProductCode;
                Manufacturer = dr.Manufacturer;
                Supplier = dr.Supplier;
                Collection = dr.Collection;
                Style = dr.Style;
                // JSON names differ from the row here: StyleNum becomes StyleNumber and AccountNum
                // becomes AccountNumber, so a rename on either side must keep this mapping in
                // step.
                StyleNumber = dr.StyleNum;
                AccountNumber = dr.AccountNum;
                MaterialClassification = dr.MaterialClassification;
                PrivateSupplier = dr.PrivateSupplier;
                SellingUOM = dr.SellingUOM;
                Dimensions = dr.Dimensions;
                // DroppedDate carries no JsonConverter attribute, so its JSON form comes from
                // Json.NET's handling of the Date type, not from ZenlavoDateConverter.
                DroppedDate = dr.DroppedDate;
                SupplierSeqNum = dr.SupplierSeqNum;
                PrivateSupplierSeqNum = dr.PrivateSupplierSeqNum;
            }
        }


        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string Collection { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string StyleNumber { get; set; }
        [JsonProperty]
        public string AccountNumber { get; set; }
        [JsonProperty]
        public string MaterialClassification { get; set; }
        [JsonProperty]
        public string PrivateSupplier { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
        public fcB2BUOMType SellingUOM { get; set; }
        [JsonProperty]
        public string Dimensions { get; set; }
        [JsonProperty]
        public Date DroppedDate { get; set; }
        [JsonProperty]
        public int SupplierSeqNum { get; set; }
        [JsonProperty]
        public int PrivateSupplierSeqNum { get; set; }
    }

    /// <summary>
    /// Same pattern for manufacturer rows: SeqNum defaults to 0 and every string to empty, and a
    /// null row leaves those defaults.
    /// </summary>
    public class ManufacturerDataRowJsonModel
    {
        //constructor
        [JsonConstructor]
        private ManufacturerDataRowJsonModel()
        {
            SeqNum = 0;
            Manufacturer = "";
            ManufacturerContact = "";
            ManufacturerContactPhone = "";
            PayTo = "";
            PayToContact = "";
            PayToContactPhone = "";
        }

        //constructor
        public ManufacturerDataRowJsonModel(ManufacturerDataRow r) : this()
        {
            if (r != null)
            {
                SeqNum = r.SeqNum;
                Manufacturer = r.Manufacturer;
                ManufacturerContact = r.ManufacturerContact;
                ManufacturerContactPhone = r.ManufacturerContactPhone;
                PayTo = r.PayTo;
                PayToContact = r.PayToContact;
                PayToContactPhone = r.PayToContactPhone;
            }
        }

        //properties
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public string ManufacturerContact { get; set; }
        [JsonProperty]
        public string ManufacturerContactPhone { get; set; }
        [JsonProperty]
        public string PayTo { get; set; }
        [JsonProperty]
        public string PayToContact { get; set; }
        [JsonProperty]
        public string PayToContactPhone { get; set; }
    }
}
