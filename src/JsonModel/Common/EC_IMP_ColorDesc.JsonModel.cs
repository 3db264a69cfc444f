/*
 * Maps an EC_IMP_ColorDesc record to and from a JSON-serializable shape. Model data flows in
 * through the public constructor or the list helper ToJsonModel. JSON flows in through the private
 * constructor, which Json.NET uses. GenerateModel pushes the values back onto the record found by
 * SeqNum, or onto a new record when none is found. Equality and hashing look at SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_IMP_ColorDescJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this constructor, so fields missing from the JSON keep
        /// these values. Strings become "", and the ints and the RecoveryFee and SellingUnitQty
        /// doubles become 0.
        /// </summary>
        [JsonConstructor]
        private EC_IMP_ColorDescJsonModel()
        {
            this.SeqNum = 0;
            this.PID_ColorName = "";
            this.ColorDesc = "";
            this.EC832ColorSeqNum = 0;
            this.ColorSeqNum = 0;
            this.RecoveryFee = 0;
            this.SellingUnitQty = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// The defaults run first through this(), so passing null yields a blank object with SeqNum
        /// 0 rather than an exception.
        /// </summary>
        public EC_IMP_ColorDescJsonModel(EC_IMP_ColorDesc ec_imp_colordesc) : this()
        {
            if (ec_imp_colordesc != null)
            {
                this.SeqNum = ec_imp_colordesc.SeqNum;
                this.PID_ColorName = ec_imp_colordesc.PID_ColorName;
                this.ColorDesc = ec_imp_colordesc.ColorDesc;
                this.EC832ColorSeqNum = ec_imp_colordesc.EC832ColorSeqNum;
                this.ColorSeqNum = ec_imp_colordesc.ColorSeqNum;
                this.RecoveryFee = ec_imp_colordesc.RecoveryFee;
                this.SellingUnitQty = ec_imp_colordesc.SellingUnitQty;
                this.InsertedBy = ec_imp_colordesc.InsertedBy;
                this.InsertedDateTime = ec_imp_colordesc.InsertedDateTime;
                this.LastChangedBy = ec_imp_colordesc.LastChangedBy;
                this.LastChangedDateTime = ec_imp_colordesc.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string PID_ColorName { get; set; }
        [JsonProperty]
        public string ColorDesc { get; set; }
        [JsonProperty]
        public int EC832ColorSeqNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        /// <summary>
        /// RecoveryFee and SellingUnitQty are doubles. If the JSON omits them, they stay 0, and
        /// GenerateModel then writes that 0 over the stored values.
        /// </summary>
        [JsonProperty]
        public double RecoveryFee { get; set; }
        [JsonProperty]
        public double SellingUnitQty { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Loads the existing record by SeqNum and assigns all eleven properties from this object.
        /// For example, JSON carrying only SeqNum 3 and ColorDesc "Red" leaves record 3 with
        /// RecoveryFee 0 and PID_ColorName "".
        /// </summary>
        public EC_IMP_ColorDesc GenerateModel()
        {
            EC_IMP_ColorDesc model = EC_IMP_ColorDesc.Get(this.SeqNum);

            // No record matched, so a new instance receives the values, keeping the SeqNum from
            // the JSON.
            if (model == null)
            {
                model = new EC_IMP_ColorDesc();
            }
			
			model.SeqNum = this.SeqNum;
			model.PID_ColorName = this.PID_ColorName;
			model.ColorDesc = this.ColorDesc;
			model.EC832ColorSeqNum = this.EC832ColorSeqNum;
			model.ColorSeqNum = this.ColorSeqNum;
			model.RecoveryFee = this.RecoveryFee;
			model.SellingUnitQty = this.SellingUnitQty;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        /// <summary>
        /// Returns a fixed label, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "EC_IMP_ColorDescJsonModel";
        }

        /// <summary>
        /// Objects with equal SeqNum are equal even when ColorDesc or the fees differ. GetHashCode
        /// uses SeqNum too, so hash-based collections treat them as one key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_IMP_ColorDescJsonModel && ((EC_IMP_ColorDescJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input returns an empty list. Each element, including a null one, produces one entry
        /// in the same order.
        /// </summary>
        public static List<EC_IMP_ColorDescJsonModel> ToJsonModel(List<EC_IMP_ColorDesc> models)
        {
            List<EC_IMP_ColorDescJsonModel> jsonModels = new List<EC_IMP_ColorDescJsonModel>();
            if (models != null)
            {
                foreach (EC_IMP_ColorDesc model in models)
                {
                    jsonModels.Add(new EC_IMP_ColorDescJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
