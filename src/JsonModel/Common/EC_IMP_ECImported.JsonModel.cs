/*
 * Moves an EC_IMP_ECImported record, a sequence number with an optional ProdSeqNum and audit
 * fields, between the domain model and JSON. The constructors fill the flat properties.
 * GenerateModel copies them back onto the record fetched by SeqNum, or onto a new one. Identity
 * for Equals and GetHashCode is SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_IMP_ECImportedJsonModel
    {
        /// <summary>
        /// Used by Json.NET during deserialization. ProdSeqNum starts as null, not 0, so an absent
        /// value stays distinguishable from zero.
        /// </summary>
        [JsonConstructor]
        private EC_IMP_ECImportedJsonModel()
        {
            this.SeqNum = 0;
            this.ProdSeqNum = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Calls this() first, so a null argument leaves the defaults in place.
        /// </summary>
        public EC_IMP_ECImportedJsonModel(EC_IMP_ECImported ec_imp_ecimported) : this()
        {
            if (ec_imp_ecimported != null)
            {
                this.SeqNum = ec_imp_ecimported.SeqNum;
                this.ProdSeqNum = ec_imp_ecimported.ProdSeqNum;
                this.InsertedBy = ec_imp_ecimported.InsertedBy;
                this.InsertedDateTime = ec_imp_ecimported.InsertedDateTime;
                this.LastChangedBy = ec_imp_ecimported.LastChangedBy;
                this.LastChangedDateTime = ec_imp_ecimported.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// A JSON null or a missing ProdSeqNum keeps this null, and GenerateModel copies that null
        /// onto the model.
        /// </summary>
        [JsonProperty]
        public int? ProdSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Overwrites all six mapped properties on the loaded or new record. Input {"SeqNum":9}
        /// clears ProdSeqNum to null on record 9.
        /// </summary>
        public EC_IMP_ECImported GenerateModel()
        {
            EC_IMP_ECImported model = EC_IMP_ECImported.Get(this.SeqNum);

            if (model == null)
            {
                model = new EC_IMP_ECImported();
            }
			
			model.SeqNum = this.SeqNum;
			model.ProdSeqNum = this.ProdSeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        public override string ToString()
        {
            return "EC_IMP_ECImportedJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only, matching GetHashCode below.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_IMP_ECImportedJsonModel && ((EC_IMP_ECImportedJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Otherwise it makes one entry per element in order,
        /// and a null element gives a default entry.
        /// </summary>
        public static List<EC_IMP_ECImportedJsonModel> ToJsonModel(List<EC_IMP_ECImported> models)
        {
            List<EC_IMP_ECImportedJsonModel> jsonModels = new List<EC_IMP_ECImportedJsonModel>();
            if (models != null)
            {
                foreach (EC_IMP_ECImported model in models)
                {
                    jsonModels.Add(new EC_IMP_ECImportedJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
