/*
 * Converts a RollAdd record to and from a flat object handled by Newtonsoft.Json. The private
 * constructor sets the defaults. The public constructor and ToJsonModel read from models.
 * GenerateModel writes back onto the record found by SeqNum, or onto a new one. Each property is
 * named as in the model except ToxicityNumber, which pairs with the model's ToxicityNum, so the
 * JSON key differs for that one field. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RollAddJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. JSON keys that are absent keep
        /// these defaults, and GenerateModel later writes those defaults onto the record.
        /// </summary>
        [JsonConstructor]
        private RollAddJsonModel()
        {
            SeqNum = 0;
            PriceListSeqNum = 0;
            RollLength = 0;
            RollWidth = 0;
            Quality = 0;
            Backing = 0;
            Warranty = 0;
            PileHeight = 0;
            Weight = 0;
            ToxicityNumber = "";
            ECFaceWeight = 0;
            ECFaceWeightUOM = "";
            CutGap = 0;
            SeamWidth = 0;
            CutSquare = false;
            CutGapType = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            CutIncrement = 0;
        }

        /// <summary>
        /// A null argument leaves in place the defaults from the chained private constructor, so
        /// SeqNum is 0.
        /// </summary>
        public RollAddJsonModel(Zenlavo.Model.Common.RollAdd rolladd) : this()
        {
            if (rolladd != null)
            {
                this.SeqNum = rolladd.SeqNum;
                this.PriceListSeqNum = rolladd.PriceListSeqNum;
                this.RollLength = rolladd.RollLength;
                this.RollWidth = rolladd.RollWidth;
                this.Quality = rolladd.Quality;
                this.Backing = rolladd.Backing;
                this.Warranty = rolladd.Warranty;
                this.PileHeight = rolladd.PileHeight;
                this.Weight = rolladd.Weight;
                // This is the only renamed field: the model's ToxicityNum is exposed as
                // ToxicityNumber, and GenerateModel maps it back.
                this.ToxicityNumber = rolladd.ToxicityNum;
                this.ECFaceWeight = rolladd.ECFaceWeight;
                this.ECFaceWeightUOM = rolladd.ECFaceWeightUOM;
                this.CutGap = rolladd.CutGap;
                this.SeamWidth = rolladd.SeamWidth;
                this.CutSquare = rolladd.CutSquare;
                this.CutGapType = rolladd.CutGapType;
                this.InsertedBy = rolladd.InsertedBy;
                this.InsertedDateTime = rolladd.InsertedDateTime;
                this.LastChangedBy = rolladd.LastChangedBy;
                this.LastChangedDateTime = rolladd.LastChangedDateTime;
                this.CutIncrement = rolladd.CutIncrement;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int PriceListSeqNum { get; set; }
        [JsonProperty]
        public double RollLength { get; set; }
        [JsonProperty]
        public double RollWidth { get; set; }
        [JsonProperty]
        public int Quality { get; set; }
        [JsonProperty]
        public int Backing { get; set; }
        [JsonProperty]
        public int Warranty { get; set; }
        [JsonProperty]
        public double PileHeight { get; set; }
        [JsonProperty]
        public double Weight { get; set; }
        [JsonProperty]
        public string ToxicityNumber { get; set; }
        [JsonProperty]
        public double ECFaceWeight { get; set; }
        [JsonProperty]
        public string ECFaceWeightUOM { get; set; }
        [JsonProperty]
        public double CutGap { get; set; }
        [JsonProperty]
        public double SeamWidth { get; set; }
        [JsonProperty]
        public bool CutSquare { get; set; }
        [JsonProperty]
        public string CutGapType { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The audit timestamps have no converter attribute, so they follow whatever date handling
        /// the serializer is configured with.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public int CutIncrement { get; set; }

        /// <summary>
        /// This looks up the existing record by SeqNum and falls back to a new RollAdd when Get
        /// returns null. It then overwrites the twenty-one fields this class maps and returns the
        /// record without saving it here. A property missing from the incoming JSON therefore
        /// replaces the stored value with its default; for example, a stored CutIncrement of 5
        /// becomes 0.
        /// </summary>
        public Zenlavo.Model.Common.RollAdd GenerateModel()
        {
            Zenlavo.Model.Common.RollAdd rolladd = Zenlavo.Model.Common.RollAdd.Get(this.SeqNum);

            if (rolladd == null)
            {
                rolladd = new Zenlavo.Model.Common.RollAdd();
            }

            rolladd.SeqNum = this.SeqNum;
            rolladd.PriceListSeqNum = this.PriceListSeqNum;
            rolladd.RollLength = this.RollLength;
            rolladd.RollWidth = this.RollWidth;
            rolladd.Quality = this.Quality;
            rolladd.Backing = this.Backing;
            rolladd.Warranty = this.Warranty;
            rolladd.PileHeight = this.PileHeight;
            rolladd.Weight = this.Weight;
            rolladd.ToxicityNum = this.ToxicityNumber;
            rolladd.ECFaceWeight = this.ECFaceWeight;
            rolladd.ECFaceWeightUOM = this.ECFaceWeightUOM;
            rolladd.CutGap = this.CutGap;
            rolladd.SeamWidth = this.SeamWidth;
            rolladd.CutSquare = this.CutSquare;
            rolladd.CutGapType = this.CutGapType;
            rolladd.InsertedBy = this.InsertedBy;
            rolladd.InsertedDateTime = this.InsertedDateTime;
            rolladd.LastChangedBy = this.LastChangedBy;
            rolladd.LastChangedDateTime = this.LastChangedDateTime;
            rolladd.CutIncrement = this.CutIncrement;

            return rolladd;
        }

        /// <summary>
        /// This gives the type name only, not field values.
        /// </summary>
        public override string ToString()
        {
            return "RollAddJsonModel";
        }

        /// <summary>
        /// Equality ignores every field except SeqNum, so two instances at SeqNum 0 are equal.
        /// GetHashCode keys on SeqNum to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is RollAddJsonModel) && ((RollAddJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list. Otherwise each model, including null ones, becomes
        /// one entry, in the same order.
        /// </summary>
        public static List<RollAddJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RollAdd> models)
        {
            List<RollAddJsonModel> jsonModels = new List<RollAddJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.RollAdd model in models)
                {
                    jsonModels.Add(new RollAddJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
