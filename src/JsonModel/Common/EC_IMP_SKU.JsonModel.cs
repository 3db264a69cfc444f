/*
 * Carries an EC_IMP_SKU record, which holds color sequence numbers, four product-code strings and
 * audit fields, through JSON. The public constructor and ToJsonModel copy from the domain model.
 * Json.NET uses the private constructor and then sets the properties present in the JSON.
 * GenerateModel writes everything back onto the record with matching SeqNum, or onto a new record.
 * Only SeqNum takes part in Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_IMP_SKUJsonModel
    {
        /// <summary>
        /// Json.NET's entry point. Omitted properties keep these defaults: "" for the code strings,
        /// 0 for the ints and null for the timestamps.
        /// </summary>
        [JsonConstructor]
        private EC_IMP_SKUJsonModel()
        {
            this.SeqNum = 0;
            this.EC832ColorSeqNum = 0;
            this.ColorSeqNum = 0;
            this.DLUPC = "";
            this.ManufPartNum = "";
            this.UPC = "";
            this.Manf_SKU = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// The defaults from this() apply first, so a null SKU argument yields an empty object with
        /// SeqNum 0.
        /// </summary>
        public EC_IMP_SKUJsonModel(EC_IMP_SKU ec_imp_sku) : this()
        {
            if (ec_imp_sku != null)
            {
                this.SeqNum = ec_imp_sku.SeqNum;
                this.EC832ColorSeqNum = ec_imp_sku.EC832ColorSeqNum;
                this.ColorSeqNum = ec_imp_sku.ColorSeqNum;
                this.DLUPC = ec_imp_sku.DLUPC;
                this.ManufPartNum = ec_imp_sku.ManufPartNum;
                this.UPC = ec_imp_sku.UPC;
                this.Manf_SKU = ec_imp_sku.Manf_SKU;
                this.InsertedBy = ec_imp_sku.InsertedBy;
                this.InsertedDateTime = ec_imp_sku.InsertedDateTime;
                this.LastChangedBy = ec_imp_sku.LastChangedBy;
                this.LastChangedDateTime = ec_imp_sku.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int EC832ColorSeqNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        /// <summary>
        /// DLUPC, ManufPartNum, UPC and Manf_SKU are copied as plain text both ways, with no format
        /// check in this class.
        /// </summary>
        [JsonProperty]
        public string DLUPC { get; set; }
        [JsonProperty]
        public string ManufPartNum { get; set; }
        [JsonProperty]
        public string UPC { get; set; }
        [JsonProperty]
        public string Manf_SKU { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Fetches by SeqNum and overwrites all eleven properties. JSON that sends SeqNum 12 and
        /// UPC alone resets DLUPC, ManufPartNum and Manf_SKU on record 12 to "".
        /// </summary>
        public EC_IMP_SKU GenerateModel()
        {
            EC_IMP_SKU model = EC_IMP_SKU.Get(this.SeqNum);

            // Falls back to a new instance when no record has this SeqNum.
            if (model == null)
            {
                model = new EC_IMP_SKU();
            }
			
			model.SeqNum = this.SeqNum;
			model.EC832ColorSeqNum = this.EC832ColorSeqNum;
			model.ColorSeqNum = this.ColorSeqNum;
			model.DLUPC = this.DLUPC;
			model.ManufPartNum = this.ManufPartNum;
			model.UPC = this.UPC;
			model.Manf_SKU = this.Manf_SKU;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        public override string ToString()
        {
            return "EC_IMP_SKUJsonModel";
        }

        /// <summary>
        /// Two objects sharing a SeqNum are equal regardless of their codes. The hash uses the same
        /// field, keeping the two methods consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_IMP_SKUJsonModel && ((EC_IMP_SKUJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list. Input order is kept, and null elements become default
        /// entries.
        /// </summary>
        public static List<EC_IMP_SKUJsonModel> ToJsonModel(List<EC_IMP_SKU> models)
        {
            List<EC_IMP_SKUJsonModel> jsonModels = new List<EC_IMP_SKUJsonModel>();
            if (models != null)
            {
                foreach (EC_IMP_SKU model in models)
                {
                    jsonModels.Add(new EC_IMP_SKUJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
