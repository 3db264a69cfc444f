/*
 * Converts Web_Method records to and from JSON with Json.NET. Each record holds Name, DisplayName
 * and Description strings plus four boolean flags: View, Insert, Update and DeleteFlag. The public
 * constructor copies from a model object, and GenerateModel writes everything back onto the model
 * obtained by SeqNum or onto a new one. ToJsonModel converts lists, and SeqNum is the only field
 * used for equality.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_MethodJsonModel
    {
	/// <summary>
	/// Json.NET uses this during deserialization. Any flag missing from the JSON stays false and
	/// any missing string stays empty.
	/// </summary>
	[JsonConstructor]
        private Web_MethodJsonModel() 
        {
            this.SeqNum = 0;
            this.Name = "";
            this.DisplayName = "";
            this.Description = "";
            this.View = false;
            this.Insert = false;
            this.Update = false;
            this.DeleteFlag = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// With a null web_method, the instance keeps all defaults: four false flags, empty strings
        /// and null dates.
        /// </summary>
        public Web_MethodJsonModel(Zenlavo.Model.Common.Web_Method web_method): this()
        {
            if (web_method != null)
            {
                this.SeqNum = web_method.SeqNum;
                this.Name = web_method.Name;
                this.DisplayName = web_method.DisplayName;
                this.Description = web_method.Description;
                this.View = web_method.View;
                this.Insert = web_method.Insert;
                this.Update = web_method.Update;
                this.DeleteFlag = web_method.DeleteFlag;
                this.InsertedBy = web_method.InsertedBy;
                this.InsertedDateTime = web_method.InsertedDateTime;
                this.LastChangedBy = web_method.LastChangedBy;
                this.LastChangedDateTime = web_method.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string DisplayName { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public bool View { get; set; }
        [JsonProperty]
        public bool Insert { get; set; }
        [JsonProperty]
        public bool Update { get; set; }
        [JsonProperty]
        public bool DeleteFlag { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Uses the object from Web_Method.Get(SeqNum), or a new one if none is returned, then
        /// overwrites all twelve fields. For example, a payload sending only SeqNum and View true
        /// yields a model with View true, Insert, Update and DeleteFlag false, and empty Name,
        /// DisplayName and Description.
        /// </summary>
        public Zenlavo.Model.Common.Web_Method GenerateModel()
        {
            Zenlavo.Model.Common.Web_Method ret = Zenlavo.Model.Common.Web_Method.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_Method();
            }
            ret.SeqNum = this.SeqNum;
            ret.Name = this.Name;
            ret.DisplayName = this.DisplayName;
            ret.Description = this.Description;
            ret.View = this.View;
            ret.Insert = this.Insert;
            ret.Update = this.Update;
            ret.DeleteFlag = this.DeleteFlag;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        /// <summary>
        /// Yields the type name only, with no field values.
        /// </summary>
        public override string ToString()
        {
            return "Web_MethodJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so differing flags or names do not make two instances unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_MethodJsonModel &&
                    ((Web_MethodJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashes SeqNum so that instances equal under Equals share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. Otherwise there is one entry per element in input order,
        /// and null elements give default instances.
        /// </summary>
        public static List<Web_MethodJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_Method> models)
        {
            List<Web_MethodJsonModel> ret = new List<Web_MethodJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_Method tmp in models)
                {
                    ret.Add(new Web_MethodJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
