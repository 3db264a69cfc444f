/*
 * Moves a BGroup record in and out of JSON through Json.NET. The public constructor copies every
 * field from a Zenlavo.Model.Common.BGroup, Json.NET fills instances through the private
 * constructor, and GenerateModel writes the fields back onto the model that BGroup.Get returns for
 * SeqNum, or onto a new one. SeqNum ties these together: it is the lookup key in GenerateModel and
 * the sole input to Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BGroupJsonModel
    {
        /// <summary>
        /// Json.NET creates instances through this private constructor, so any property absent from
        /// the JSON keeps these defaults: 0 for numbers, empty strings and null timestamps.
        /// </summary>
        [JsonConstructor]
        private BGroupJsonModel()
        {
            SeqNum = 0;
            Val = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public BGroupJsonModel(Zenlavo.Model.Common.BGroup bgroup)
            : this()
        {
            // With a null bgroup the defaults stay, giving a blank record with SeqNum 0;
            // ToJsonModel relies on this for null list entries.
            if (bgroup != null)
            {
                SeqNum = bgroup.SeqNum;
                Val = bgroup.Val;
                InsertedBy = bgroup.InsertedBy;
                InsertedDateTime = bgroup.InsertedDateTime;
                LastChangedBy = bgroup.LastChangedBy;
                LastChangedDateTime = bgroup.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int Val { get; set; }

        /// <summary>
        /// Inserted by
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Last changed by
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// Last changed datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Generate a model from the JSON model
        /// </summary>
        public Zenlavo.Model.Common.BGroup GenerateModel()
        {
            // A non-null result from Get is updated in place and returned; only on null is a new
            // BGroup made, and it then receives this SeqNum below.
            Zenlavo.Model.Common.BGroup model = Zenlavo.Model.Common.BGroup.Get(SeqNum);

            if (model == null)
            {
                model = new Zenlavo.Model.Common.BGroup();
            }

            model.SeqNum = this.SeqNum;
            model.Val = this.Val;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override String ToString()
        {
            return "BGroupJsonModel";
        }

        public override Boolean Equals(Object obj)
        {
            // Only SeqNum is compared: two objects with SeqNum 5 and Val 1 and 2 are equal, and
            // any two default instances (SeqNum 0) are equal.
            return obj != null && obj is BGroupJsonModel && ((BGroupJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public static List<BGroupJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BGroup> models)
        {
            List<BGroupJsonModel> jsonModels = new List<BGroupJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BGroup model in models)
                {
                    jsonModels.Add(new BGroupJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
