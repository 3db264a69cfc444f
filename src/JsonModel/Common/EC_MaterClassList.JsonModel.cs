/*
 * Converts EC_MaterClassList records, pairs of general and sub class codes with their
 * descriptions, to and from JSON. The model reaches this shape through the public constructor or
 * ToJsonModel. JSON reaches it through the private constructor that Json.NET invokes.
 * GenerateModel copies the values back onto the stored record with the same SeqNum, or onto a new
 * one. Equality and hashing depend only on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_MaterClassListJsonModel
    {
        /// <summary>
        /// Json.NET constructs through here, so any class or description field absent from the JSON
        /// stays "".
        /// </summary>
        [JsonConstructor]
        private EC_MaterClassListJsonModel()
        {
            this.SeqNum = 0;
            this.GeneralClass = "";
            this.SubClass = "";
            this.GeneralDesc = "";
            this.SubDesc = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Running this() first means a null argument produces a blank object with SeqNum 0.
        /// </summary>
        public EC_MaterClassListJsonModel(EC_MaterClassList ec_materclasslist) : this()
        {
            if (ec_materclasslist != null)
            {
                this.SeqNum = ec_materclasslist.SeqNum;
                this.GeneralClass = ec_materclasslist.GeneralClass;
                this.SubClass = ec_materclasslist.SubClass;
                this.GeneralDesc = ec_materclasslist.GeneralDesc;
                this.SubDesc = ec_materclasslist.SubDesc;
                this.InsertedBy = ec_materclasslist.InsertedBy;
                this.InsertedDateTime = ec_materclasslist.InsertedDateTime;
                this.LastChangedBy = ec_materclasslist.LastChangedBy;
                this.LastChangedDateTime = ec_materclasslist.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// GeneralClass, SubClass, GeneralDesc and SubDesc are independent strings here. Nothing in
        /// this class checks that a subclass belongs to its general class.
        /// </summary>
        [JsonProperty]
        public string GeneralClass { get; set; }
        [JsonProperty]
        public string SubClass { get; set; }
        [JsonProperty]
        public string GeneralDesc { get; set; }
        [JsonProperty]
        public string SubDesc { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// All nine properties are overwritten on the loaded record. JSON with SeqNum 4 and
        /// GeneralClass alone empties SubClass, GeneralDesc and SubDesc on record 4.
        /// </summary>
        public EC_MaterClassList GenerateModel()
        {
            EC_MaterClassList model = EC_MaterClassList.Get(this.SeqNum);

            // Get found no record, so the values go into a new instance instead.
            if (model == null)
            {
                model = new EC_MaterClassList();
            }
			
			model.SeqNum = this.SeqNum;
			model.GeneralClass = this.GeneralClass;
			model.SubClass = this.SubClass;
			model.GeneralDesc = this.GeneralDesc;
			model.SubDesc = this.SubDesc;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        /// <summary>
        /// Returns a fixed name, not the class codes.
        /// </summary>
        public override string ToString()
        {
            return "EC_MaterClassListJsonModel";
        }

        /// <summary>
        /// Equal SeqNum means equal objects even when descriptions differ. GetHashCode follows the
        /// same rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_MaterClassListJsonModel && ((EC_MaterClassListJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Never returns null: a null input gives an empty list. Each element maps to one entry in
        /// order, and a null element gives default values.
        /// </summary>
        public static List<EC_MaterClassListJsonModel> ToJsonModel(List<EC_MaterClassList> models)
        {
            List<EC_MaterClassListJsonModel> jsonModels = new List<EC_MaterClassListJsonModel>();
            if (models != null)
            {
                foreach (EC_MaterClassList model in models)
                {
                    jsonModels.Add(new EC_MaterClassListJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
