/*
 * Maps EC_PostDataWS rows, each a receiver ID, request name and request count with audit fields,
 * to and from JSON. The public constructor and ToJsonModel read from the model. Json.NET builds an
 * instance via the private constructor. GenerateModel writes the values back onto the record with
 * the same SeqNum, or onto a new one. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_PostDataWSJsonModel
    {
        /// <summary>
        /// Json.NET's constructor. Absent JSON fields stay "", 0 or null as set here.
        /// </summary>
        [JsonConstructor]
        private EC_PostDataWSJsonModel()
        {
            this.SeqNum = 0;
            this.ReceiverID = "";
            this.RequestName = "";
            this.RequestCount = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// this() runs first, so null input yields a default object with SeqNum 0.
        /// </summary>
        public EC_PostDataWSJsonModel(EC_PostDataWS ec_postdataws) : this()
        {
            if (ec_postdataws != null)
            {
                this.SeqNum = ec_postdataws.SeqNum;
                this.ReceiverID = ec_postdataws.ReceiverID;
                this.RequestName = ec_postdataws.RequestName;
                this.RequestCount = ec_postdataws.RequestCount;
                this.InsertedBy = ec_postdataws.InsertedBy;
                this.InsertedDateTime = ec_postdataws.InsertedDateTime;
                this.LastChangedBy = ec_postdataws.LastChangedBy;
                this.LastChangedDateTime = ec_postdataws.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string ReceiverID { get; set; }
        [JsonProperty]
        public string RequestName { get; set; }
        /// <summary>
        /// RequestCount defaults to 0, so JSON that omits it makes GenerateModel store 0 over any
        /// existing count.
        /// </summary>
        [JsonProperty]
        public int RequestCount { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// All eight properties are overwritten. Input {"SeqNum":2,"RequestCount":5} gives record 2
        /// an empty ReceiverID and RequestName alongside the count 5.
        /// </summary>
        public EC_PostDataWS GenerateModel()
        {
            EC_PostDataWS model = EC_PostDataWS.Get(this.SeqNum);

            // When no record exists for SeqNum, a new instance takes the values.
            if (model == null)
            {
                model = new EC_PostDataWS();
            }
			
			model.SeqNum = this.SeqNum;
			model.ReceiverID = this.ReceiverID;
			model.RequestName = this.RequestName;
			model.RequestCount = this.RequestCount;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        public override string ToString()
        {
            return "EC_PostDataWSJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so rows differing in RequestCount still match. GetHashCode is
        /// consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_PostDataWSJsonModel && ((EC_PostDataWSJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. Otherwise there is one entry per element in order, with
        /// a null element producing defaults.
        /// </summary>
        public static List<EC_PostDataWSJsonModel> ToJsonModel(List<EC_PostDataWS> models)
        {
            List<EC_PostDataWSJsonModel> jsonModels = new List<EC_PostDataWSJsonModel>();
            if (models != null)
            {
                foreach (EC_PostDataWS model in models)
                {
                    jsonModels.Add(new EC_PostDataWSJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
