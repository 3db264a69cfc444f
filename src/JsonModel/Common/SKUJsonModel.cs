/*
 * Maps a SKU record to a JSON shape and back, copying each value unchanged in both directions. The
 * copy constructor fills the properties from a SKU. GenerateModel writes them onto the SKU found
 * by SeqNum, or onto a new one. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SKUJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this before filling properties, so strings absent from the JSON stay
        /// empty and missing dates stay null.
        /// </summary>
        [JsonConstructor]
        private SKUJsonModel()
        {
            ColorSeqNum  = 0;
            SkuValue = "";
            UPC = "";
            SenderID = "";
            IDQualifier = "";
            Manf_SKU = "";
            ExtraSpace = "";
            SeqNum = 0;

            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null SKU leaves every default in place, SeqNum 0 included.
        /// </summary>
        public SKUJsonModel(SKU sku) : this() 
        {
            if (sku != null) 
            {
                ColorSeqNum = sku.ColorSeqNum;
                SkuValue = sku.SkuValue;
                UPC = sku.UPC;
                SenderID = sku.SenderID;
                IDQualifier = sku.IDQualifier;
                Manf_SKU = sku.Manf_SKU;
                ExtraSpace = sku.ExtraSpace;
                SeqNum = sku.SeqNum;

                InsertedBy = sku.InsertedBy;
                InsertedDateTime = sku.InsertedDateTime;
                LastChangedBy = sku.LastChangedBy;
                LastChangedDateTime = sku.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public string SkuValue { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        [JsonProperty]
        public string IDQualifier { get; set; }

        [JsonProperty]
        public string Manf_SKU { get; set; }

        [JsonProperty]
        public string ExtraSpace { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
	
        /// <summary>
        /// Loads the SKU stored under SeqNum and overwrites its fields; if SKU.Get returns null, a
        /// new SKU is used. Every property is copied, audit fields included, so incoming values
        /// replace the stored ones.
        /// </summary>
        public SKU GenerateModel()
        {
            SKU sku = SKU.Get(SeqNum);

            if (sku == null)
            {
                sku = new SKU();
            }

            sku.ColorSeqNum = ColorSeqNum;
            sku.SkuValue = SkuValue;
            sku.UPC = UPC;
            sku.SenderID = SenderID;
            sku.IDQualifier = IDQualifier;
            sku.Manf_SKU = Manf_SKU;
            sku.ExtraSpace = ExtraSpace;
            sku.SeqNum = SeqNum;

            sku.InsertedBy = InsertedBy;
            sku.InsertedDateTime = InsertedDateTime;
            sku.LastChangedBy = LastChangedBy;
            sku.LastChangedDateTime = LastChangedDateTime;

            return sku;
        }

        public override string ToString()
        {
            return "SKUJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum counts, so two models built from different SKUs that both have SeqNum 0
            // compare equal.
            return (obj != null && obj is SKUJsonModel && ((SKUJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list, and each null entry becomes a default model instead of
        /// being skipped.
        /// </summary>
        public static List<SKUJsonModel> ToJsonModel(List<SKU> models)
        {
            List<SKUJsonModel> jsonModels = new List<SKUJsonModel>();

            if (models != null)
            {
                foreach (SKU model in models)
                {
                    jsonModels.Add(new SKUJsonModel(model));
                }
            }

            return jsonModels;
        }
        
    }
}
