/*
 * Carries one product-detail record between Zenlavo.Model.Common.EDC_ProdDetail and JSON: a SeqNum
 * key, a ColorSeqNum, an SKU string and audit fields. The copying constructor and ToJsonModel
 * build it from models, and Newtonsoft.Json rebuilds it through the private constructor.
 * GenerateModel writes it back onto the record found by SeqNum, or onto a new one, and Equals and
 * GetHashCode compare SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDC_ProdDetailJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft.Json when deserializing and by the public constructor. It sets 0 for
        /// numbers, empty strings and null dates, and JSON properties that are absent keep these
        /// values.
        /// </summary>
        [JsonConstructor]
        private EDC_ProdDetailJsonModel()
        {
            SeqNum = 0;
            ColorSeqNum = 0;
            EDC_SKU = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() means a null model leaves the defaults in place instead of throwing.
        /// </summary>
        public EDC_ProdDetailJsonModel(Zenlavo.Model.Common.EDC_ProdDetail edc_proddetail) : this ()
        {
            if (edc_proddetail != null)
            {
                SeqNum = edc_proddetail.SeqNum; 
                ColorSeqNum = edc_proddetail.ColorSeqNum; 
                EDC_SKU = edc_proddetail.EDC_SKU; 
                InsertedBy = edc_proddetail.InsertedBy; 
                InsertedDateTime = edc_proddetail.InsertedDateTime; 
                LastChangedBy = edc_proddetail.LastChangedBy; 
                LastChangedDateTime = edc_proddetail.LastChangedDateTime; 
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public string EDC_SKU { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up the stored record by SeqNum and creates a new one if Get returns null. It then
        /// overwrites every field from this object, including the audit fields, so an omitted name
        /// replaces the stored one with an empty string.
        /// </summary>
        public Zenlavo.Model.Common.EDC_ProdDetail GenerateModel()
        {
            Zenlavo.Model.Common.EDC_ProdDetail edc_proddetail = Zenlavo.Model.Common.EDC_ProdDetail.Get(SeqNum);
            if (edc_proddetail == null)
            {
                edc_proddetail = new Zenlavo.Model.Common.EDC_ProdDetail();
            }
            edc_proddetail.SeqNum = SeqNum; 
            edc_proddetail.ColorSeqNum = ColorSeqNum; 
            edc_proddetail.EDC_SKU = EDC_SKU; 
            edc_proddetail.InsertedBy = InsertedBy; 
            edc_proddetail.InsertedDateTime = InsertedDateTime; 
            edc_proddetail.LastChangedBy = LastChangedBy; 
            edc_proddetail.LastChangedDateTime = LastChangedDateTime; 
            return edc_proddetail;
        }

        public override string ToString()
        {
            return "EDC_ProdDetailJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum only, so two objects with the same SeqNum but different EDC_SKU
        /// values compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is EDC_ProdDetailJsonModel && ((EDC_ProdDetailJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and each null element gives an entry with SeqNum 0, so
        /// the output count always matches the input count.
        /// </summary>
        public static List<EDC_ProdDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_ProdDetail> models)
        {
            var model_list = new List<EDC_ProdDetailJsonModel>();
            if (models != null)
            {
                foreach(var model in models)
                {
                    model_list.Add(new EDC_ProdDetailJsonModel(model));
                }
            }
            return model_list;
        }
    }
}
