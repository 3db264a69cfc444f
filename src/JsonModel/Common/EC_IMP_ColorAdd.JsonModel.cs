/*
 * Carries one EC_IMP_ColorAdd record across JSON in both directions. Going out, the public
 * constructor or ToJsonModel copies each model property into a flat object that Json.NET writes.
 * Coming in, Json.NET builds the object through the private constructor and fills whichever
 * properties the JSON names. GenerateModel then writes every value onto the stored record with the
 * same SeqNum, or onto a new one. SeqNum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_IMP_ColorAddJsonModel
    {
        /// <summary>
        /// Json.NET calls this when deserializing, so any property the incoming JSON leaves out
        /// keeps the default set here: an empty string, zero or null.
        /// </summary>
        [JsonConstructor]
        private EC_IMP_ColorAddJsonModel()
        {
            this.SeqNum = 0;
            this.PIDColorNum = "";
            this.DroppedDate = null;
            this.EC832ColorSeqNum = 0;
            this.InActiveDate = null;
            this.ColorNum = "";
            this.ColorSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Chaining to this() lays down those defaults first, so a null argument gives an object
        /// with SeqNum 0 and blank fields instead of throwing.
        /// </summary>
        public EC_IMP_ColorAddJsonModel(EC_IMP_ColorAdd ec_imp_coloradd) : this()
        {
            if (ec_imp_coloradd != null)
            {
                this.SeqNum = ec_imp_coloradd.SeqNum;
                this.PIDColorNum = ec_imp_coloradd.PIDColorNum;
                this.DroppedDate = ec_imp_coloradd.DroppedDate;
                this.EC832ColorSeqNum = ec_imp_coloradd.EC832ColorSeqNum;
                this.InActiveDate = ec_imp_coloradd.InActiveDate;
                this.ColorNum = ec_imp_coloradd.ColorNum;
                this.ColorSeqNum = ec_imp_coloradd.ColorSeqNum;
                this.InsertedBy = ec_imp_coloradd.InsertedBy;
                this.InsertedDateTime = ec_imp_coloradd.InsertedDateTime;
                this.LastChangedBy = ec_imp_coloradd.LastChangedBy;
                this.LastChangedDateTime = ec_imp_coloradd.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string PIDColorNum { get; set; }
        /// <summary>
        /// DroppedDate and InActiveDate use the Zenlavo Date type, so they go through
        /// ZenlavoDateConverter, while the DateTime? audit fields use Json.NET's own date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DroppedDate { get; set; }
        [JsonProperty]
        public int EC832ColorSeqNum { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date InActiveDate { get; set; }
        [JsonProperty]
        public string ColorNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// All eleven mapped properties are overwritten, so partial JSON blanks stored fields. For
        /// example, input {"SeqNum":5} loads record 5 and sets its ColorNum to "" and its
        /// DroppedDate to null.
        /// </summary>
        public EC_IMP_ColorAdd GenerateModel()
        {
            EC_IMP_ColorAdd model = EC_IMP_ColorAdd.Get(this.SeqNum);

            // When Get finds nothing, a fresh instance is filled instead, keyed by the same
            // SeqNum.
            if (model == null)
            {
                model = new EC_IMP_ColorAdd();
            }
			
			model.SeqNum = this.SeqNum;
			model.PIDColorNum = this.PIDColorNum;
			model.DroppedDate = this.DroppedDate;
			model.EC832ColorSeqNum = this.EC832ColorSeqNum;
			model.InActiveDate = this.InActiveDate;
			model.ColorNum = this.ColorNum;
			model.ColorSeqNum = this.ColorSeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        /// <summary>
        /// Only the type name is returned, so logging this shows no record data.
        /// </summary>
        public override string ToString()
        {
            return "EC_IMP_ColorAddJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two objects with SeqNum 7 and different ColorNum values
        /// count as equal. GetHashCode hashes the same field to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_IMP_ColorAddJsonModel && ((EC_IMP_ColorAddJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, never null. Order is kept, duplicates stay, and a null
        /// element becomes an entry holding the constructor defaults.
        /// </summary>
        public static List<EC_IMP_ColorAddJsonModel> ToJsonModel(List<EC_IMP_ColorAdd> models)
        {
            List<EC_IMP_ColorAddJsonModel> jsonModels = new List<EC_IMP_ColorAddJsonModel>();
            if (models != null)
            {
                foreach (EC_IMP_ColorAdd model in models)
                {
                    jsonModels.Add(new EC_IMP_ColorAddJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
