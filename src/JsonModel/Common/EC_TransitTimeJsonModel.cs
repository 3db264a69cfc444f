/*
 * Carries one EC transit-time record (sender, store, code and a promise-date adjustment) between
 * the EC_TransitTime business model and JSON through Newtonsoft.Json. The public constructor and
 * ToJsonModel copy from models; deserialization followed by GenerateModel copies back onto a model
 * fetched by SeqNum, or onto a new one. SeqNum is the key for lookup, equality and hashing.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// EC Transit Time
    /// </summary>
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class EC_TransitTimeJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft.Json during deserialization: properties absent from the JSON keep
        /// these defaults of 0, empty strings and null timestamps.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private EC_TransitTimeJsonModel()
        {
            this.SeqNum = 0;
            this.SenderID = "";
            this.Store = 0;
            this.PrCode = "";
            this.PromiseDateAdjust = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the defaults first, so a null model yields a default object with SeqNum 0
        /// instead of throwing.
        /// </summary>
        public EC_TransitTimeJsonModel(Zenlavo.Model.Common.EC_TransitTime ec_transittime)
            :this()
        {
            if(ec_transittime != null)
            {
                this.SeqNum = ec_transittime.SeqNum;
                this.SenderID = ec_transittime.SenderID;
                this.Store = ec_transittime.Store;
                this.PrCode = ec_transittime.PrCode;
                this.PromiseDateAdjust = ec_transittime.PromiseDateAdjust;
                this.InsertedBy = ec_transittime.InsertedBy;
                this.InsertedDateTime = ec_transittime.InsertedDateTime;
                this.LastChangedBy = ec_transittime.LastChangedBy;
                this.LastChangedDateTime = ec_transittime.LastChangedDateTime;
            }
        }
        
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SenderID { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PrCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int PromiseDateAdjust { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Generate a EC_TransitTime business model based on the data in this Json EC_TransitTime
        /// </summary>
        public Zenlavo.Model.Common.EC_TransitTime GenerateModel()
        {
            // Looks up the existing record through EC_TransitTime.Get by SeqNum and falls back to
            // a new model when that returns null. Every property is then overwritten, so values
            // omitted from the JSON arrive as defaults.
            Zenlavo.Model.Common.EC_TransitTime model = Zenlavo.Model.Common.EC_TransitTime.Get(this.SeqNum);
            if(model == null)
            {
                model = new Zenlavo.Model.Common.EC_TransitTime();
            }
            model.SeqNum = this.SeqNum;
            model.SenderID = this.SenderID;
            model.Store = this.Store;
            model.PrCode = this.PrCode;
            model.PromiseDateAdjust = this.PromiseDateAdjust;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        /// <summary>
        /// Over ride of the ToString
        /// </summary>
        public override string ToString()
        {
            return "EC_TransitTimeJsonModel";
        }
        /// <summary>
        /// Compare of the object and the compare object
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality compares SeqNum only, and GetHashCode below matches it; records with the
            // same SeqNum but a different PromiseDateAdjust are equal.
            return obj != null && obj is EC_TransitTimeJsonModel && ((EC_TransitTimeJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Get the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Convert a List of business model to a list of Json model
        /// </summary>
        public static List<EC_TransitTimeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_TransitTime> models)
        {
            // Always returns a list: a null input gives an empty list, and each element keeps its
            // position, with null elements becoming default-filled objects.
            List<EC_TransitTimeJsonModel> returnList = new List<EC_TransitTimeJsonModel>();
            if(models != null)
            {
                foreach(Zenlavo.Model.Common.EC_TransitTime model in models)
                {
                    returnList.Add(new EC_TransitTimeJsonModel(model));
                }
            }
            return returnList;
        }
    }
}
