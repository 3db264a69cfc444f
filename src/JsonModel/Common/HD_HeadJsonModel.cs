/*
 * Converts HD_Head objects to and from a JSON-serializable shape with nine matching properties.
 * The public constructor and ToJsonModel copy a model in, and Json.NET creates instances via the
 * private constructor. GenerateModel copies everything back onto the object that HD_Head.Get
 * returns for Seq_Num, or onto a new HD_Head. Seq_Num, not SKU, is the key for lookup, equality
 * and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class HD_HeadJsonModel
    {
        /// <summary>
        /// Json.NET builds through these defaults, so a SKU or Description missing from the JSON
        /// stays "" rather than null.
        /// </summary>
        [JsonConstructor]
        private HD_HeadJsonModel()
        {
            SKU                      = "";
            Description              = "";
            Sales2                   = "";
            Xtra1                    = "";
            Seq_Num                  = 0;
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// Passing null leaves the defaults from the chained constructor in place, Seq_Num 0
        /// included.
        /// </summary>
        public HD_HeadJsonModel(HD_Head hd_head) : this()
        {
            if (hd_head != null)
            {
                SKU                      = hd_head.SKU;
                Description              = hd_head.Description;
                Sales2                   = hd_head.Sales2;
                Xtra1                    = hd_head.Xtra1;
                Seq_Num                  = hd_head.Seq_Num;
                InsertedBy               = hd_head.InsertedBy;
                InsertedDateTime         = hd_head.InsertedDateTime;
                LastChangedBy            = hd_head.LastChangedBy;
                LastChangedDateTime      = hd_head.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public string SKU { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string Sales2 { get; set; }
        [JsonProperty]
        public string Xtra1 { get; set; }
        /// <summary>
        /// Seq_Num is the identity used by GenerateModel, Equals and GetHashCode. Two heads with
        /// the same SKU but different Seq_Num values are unequal, and two with different SKUs but
        /// the same Seq_Num are equal.
        /// </summary>
        [JsonProperty]
        public int Seq_Num { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The lookup by Seq_Num must precede the copies since it selects the target object. Every
        /// field, SKU and the audit fields included, is then overwritten, so the result reflects
        /// this instance only.
        /// </summary>
        public HD_Head GenerateModel()
        {
            HD_Head subject = HD_Head.Get(Seq_Num);
            if (subject == null)
            {
                subject = new HD_Head();
            }
            
            subject.SKU                      = SKU;
            subject.Description              = Description;
            subject.Sales2                   = Sales2;
            subject.Xtra1                    = Xtra1;
            subject.Seq_Num                  = Seq_Num;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        public override string ToString() => "HD_HeadJsonModel";

        public override bool Equals(object obj) => (obj != null) && (obj is HD_HeadJsonModel) && (((HD_HeadJsonModel)obj).Seq_Num == this.Seq_Num);

        public override int GetHashCode() => this.Seq_Num.GetHashCode();

        /// <summary>
        /// A null list gives an empty list. Null elements become default entries, and input order
        /// is kept.
        /// </summary>
        public static List<HD_HeadJsonModel> ToJsonModel(List<HD_Head> models)
        {
            List<HD_HeadJsonModel> jsonModels = new List<HD_HeadJsonModel>();
            if (models != null)
            {
                foreach (HD_Head subject in models)
                {
                    jsonModels.Add(new HD_HeadJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
