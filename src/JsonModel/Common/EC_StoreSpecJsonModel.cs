/*
 * Converts between the EC_StoreSpec domain object and a JSON-serializable shape, following the
 * same pattern as the price-product model. The public constructor and ToJsonModel copy outward,
 * and GenerateModel copies back onto the record that EC_StoreSpec.Get finds by SeqNum, or onto a
 * new one. Equality and hashing use only SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class EC_StoreSpecJsonModel {
        /// <summary>
        /// Used by Newtonsoft.Json on deserialization. Properties missing from the JSON keep these
        /// defaults: 0 for the numbers, "" for the strings and null for the timestamps.
        /// </summary>
        [JsonConstructor]
        private EC_StoreSpecJsonModel() {
            SeqNum = 0;
            StoreCode = 0;
            SenderID = "";
            AccountNum = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument leaves the defaults from this() in place, so SeqNum stays 0.
        /// </summary>
        public EC_StoreSpecJsonModel(EC_StoreSpec ec_storespec) : this() {
            if (ec_storespec != null) {
                SeqNum = ec_storespec.SeqNum;
                StoreCode = ec_storespec.StoreCode;
                SenderID = ec_storespec.SenderID;
                AccountNum = ec_storespec.AccountNum;
                InsertedBy = ec_storespec.InsertedBy;
                InsertedDateTime = ec_storespec.InsertedDateTime;
                LastChangedBy = ec_storespec.LastChangedBy;
                LastChangedDateTime = ec_storespec.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Key for Equals, GetHashCode and the lookup in GenerateModel.
        /// </summary>
        [JsonProperty]
        public Int32 SeqNum { get; set; }

        [JsonProperty]
        public Int32 StoreCode { get; set; }

        [JsonProperty]
        public String SenderID { get; set; }

        [JsonProperty]
        public String AccountNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime{ get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Updates the found record in place when one exists, otherwise fills a new instance. Every
        /// field is overwritten, the audit fields included, and nothing is saved here.
        /// </summary>
        public EC_StoreSpec GenerateModel()
        {
            EC_StoreSpec model = EC_StoreSpec.Get(SeqNum);
            if(model == null)
            {
                model = new EC_StoreSpec();
            }
            model.SeqNum = SeqNum;
            model.StoreCode = StoreCode;
            model.SenderID = SenderID;
            model.AccountNum = AccountNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "EC_StoreSpecJsonModel";
        }
        /// <summary>
        /// Two instances with the same SeqNum are equal whatever their StoreCode or AccountNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_StoreSpecJsonModel && ((EC_StoreSpecJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input, and turns null elements into default instances.
        /// </summary>
        public static List<EC_StoreSpecJsonModel> ToJsonModel(List<EC_StoreSpec> models)
        {
            List<EC_StoreSpecJsonModel>  jsonModels = new List<EC_StoreSpecJsonModel>();
            if(models != null)
            {
                foreach(EC_StoreSpec model in models)
                {
                    jsonModels.Add(new EC_StoreSpecJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
