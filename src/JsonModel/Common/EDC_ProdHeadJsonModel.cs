/*
 * Carries one product-head record between Zenlavo.Model.Common.EDC_ProdHead and JSON. The record
 * holds a SeqNum key, a PricelistSeqNum reference number, four descriptive strings and audit
 * fields. Models become JSON models through the copying constructor or ToJsonModel, and
 * Newtonsoft.Json rebuilds them through the private constructor. GenerateModel writes the values
 * back onto the record found by SeqNum, or onto a new one. Equals and GetHashCode depend on SeqNum
 * alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDC_ProdHeadJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft.Json when deserializing and by the public constructor. Numbers start
        /// at 0, strings empty and dates null, and anything the JSON omits keeps these values.
        /// </summary>
        [JsonConstructor]
        private EDC_ProdHeadJsonModel()
        {
            SeqNum = 0;
            PricelistSeqNum = 0;
            MaterClass = "";
            MaterSClass = "";
            MaterResCom = "";
            FOBPoint = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model leaves every default in place, giving SeqNum 0 and PricelistSeqNum 0,
        /// rather than throwing.
        /// </summary>
        public EDC_ProdHeadJsonModel(Zenlavo.Model.Common.EDC_ProdHead edc_prodhead) : this ()
        {
            if (edc_prodhead != null)
            {
                SeqNum = edc_prodhead.SeqNum; 
                PricelistSeqNum = edc_prodhead.PricelistSeqNum; 
                MaterClass = edc_prodhead.MaterClass; 
                MaterSClass = edc_prodhead.MaterSClass; 
                MaterResCom = edc_prodhead.MaterResCom; 
                FOBPoint = edc_prodhead.FOBPoint; 
                InsertedBy = edc_prodhead.InsertedBy; 
                InsertedDateTime = edc_prodhead.InsertedDateTime; 
                LastChangedBy = edc_prodhead.LastChangedBy; 
                LastChangedDateTime = edc_prodhead.LastChangedDateTime; 
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PricelistSeqNum { get; set; }

        [JsonProperty]
        public string MaterClass { get; set; }

        [JsonProperty]
        public string MaterSClass { get; set; }

        [JsonProperty]
        public string MaterResCom { get; set; }

        [JsonProperty]
        public string FOBPoint { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Fetches the stored record with EDC_ProdHead.Get(SeqNum), creating a new one when nothing
        /// comes back. It then copies every property over it and returns it without saving.
        /// </summary>
        public Zenlavo.Model.Common.EDC_ProdHead GenerateModel()
        {
            Zenlavo.Model.Common.EDC_ProdHead edc_prodhead = Zenlavo.Model.Common.EDC_ProdHead.Get(SeqNum);
            if (edc_prodhead == null)
            {
                edc_prodhead = new Zenlavo.Model.Common.EDC_ProdHead();
            }
            // SeqNum is copied even onto a fresh model, so the result keeps the key that came in
            // the JSON.
            edc_prodhead.SeqNum = SeqNum; 
            edc_prodhead.PricelistSeqNum = PricelistSeqNum; 
            edc_prodhead.MaterClass = MaterClass; 
            edc_prodhead.MaterSClass = MaterSClass; 
            edc_prodhead.MaterResCom = MaterResCom; 
            edc_prodhead.FOBPoint = FOBPoint; 
            // Audit values come from this object, not from the stored record, so defaults from an
            // incomplete JSON object overwrite them.
            edc_prodhead.InsertedBy = InsertedBy; 
            edc_prodhead.InsertedDateTime = InsertedDateTime; 
            edc_prodhead.LastChangedBy = LastChangedBy; 
            edc_prodhead.LastChangedDateTime = LastChangedDateTime; 
            return edc_prodhead;
        }

        public override string ToString()
        {
            return "EDC_ProdHeadJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two objects with equal SeqNum but different MaterClass
        /// values are equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is EDC_ProdHeadJsonModel && ((EDC_ProdHeadJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Keeps input order. A null list yields an empty list, and a null element yields a default
        /// entry, so the counts match.
        /// </summary>
        public static List<EDC_ProdHeadJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_ProdHead> models)
        {
            var model_list = new List<EDC_ProdHeadJsonModel>();
            if (models != null)
            {
                foreach(var model in models)
                {
                    model_list.Add(new EDC_ProdHeadJsonModel(model));
                }
            }
            return model_list;
        }
    }
}
