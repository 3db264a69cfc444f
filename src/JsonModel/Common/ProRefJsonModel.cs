/*
 * Moves a ProRef record between the model layer and Json.NET. The copy constructor and ToJsonModel
 * read models, and GenerateModel writes back into the record Get finds for SeqNum or into a new
 * one. SeqNum alone decides equality and hashing.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;

    [JsonObject]
    public class ProRefJsonModel
    {
        /// <summary>
        /// These are the defaults Json.NET keeps for properties absent from the JSON; Referral
        /// becomes 0 and both timestamps null.
        /// </summary>
        [JsonConstructor]
        private ProRefJsonModel()
        {
            Locked = false;
            Inv_Num = "";
            Referral = default(double);
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            SeqNum = default(int);
        }

        public ProRefJsonModel(ProRef proref)
        : this()
        {
            if (proref != null)
            {
                Locked = proref.Locked;
                Inv_Num = proref.Inv_Num;
                Referral = proref.Referral;
                InsertedBy = proref.InsertedBy;
                InsertedDateTime = proref.InsertedDateTime;
                LastChangedBy = proref.LastChangedBy;
                LastChangedDateTime = proref.LastChangedDateTime;
                SeqNum = proref.SeqNum;
            }
        }

        [JsonProperty]
        public bool Locked { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        [JsonProperty]
        public double Referral { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        public ProRef GenerateModel()
        {
            // An existing ProRef returned by Get for this SeqNum is updated in place rather than
            // copied.
            ProRef model = ProRef.Get(SeqNum);
            if (model == null)
            {
                model = new ProRef();
            }

            // SeqNum is written back with the same value used for the lookup, so a fetched record
            // keeps its key and a new one takes it from the JSON.
            model.Locked = Locked;
            model.Inv_Num = Inv_Num;
            model.Referral = Referral;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.SeqNum = SeqNum;

            return model;
        }

        public override string ToString()
        {
            return "ProRefJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality ignores Referral and every other field; two objects with SeqNum 0, such as
            // ones built from null, are equal.
            return obj != null && obj is ProRefJsonModel && ((ProRefJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list; each element, null included, maps to one entry in the
        /// same order.
        /// </summary>
        public static List<ProRefJsonModel> ToJsonModel(List<ProRef> models)
        {
            List<ProRefJsonModel> jsonModels = new List<ProRefJsonModel>();
            if (models != null)
            {
                foreach (ProRef model in models)
                {
                    jsonModels.Add(new ProRefJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
