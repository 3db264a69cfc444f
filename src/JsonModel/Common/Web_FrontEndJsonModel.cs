/*
 * Converts Web_FrontEnd records, which hold a SeqNum, a Name and audit fields, to and from JSON
 * with Json.NET. Data enters through the public constructor and returns to the model through
 * GenerateModel. Equality is keyed on SeqNum only.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_FrontEndJsonModel
    {
	/// <summary>
	/// Used by Json.NET during deserialization. Any property absent from the JSON keeps these
	/// defaults, for example an empty Name and null dates.
	/// </summary>
	[JsonConstructor]
        private Web_FrontEndJsonModel() 
        {
            this.SeqNum = 0;
            this.Name = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// A null web_frontend leaves the defaults from this() in place rather than throwing.
        /// </summary>
        public Web_FrontEndJsonModel(Zenlavo.Model.Common.Web_FrontEnd web_frontend): this()
        {
            if (web_frontend != null)
            {
                this.SeqNum = web_frontend.SeqNum;
                this.Name = web_frontend.Name;
                this.InsertedBy = web_frontend.InsertedBy;
                this.InsertedDateTime = web_frontend.InsertedDateTime;
                this.LastChangedBy = web_frontend.LastChangedBy;
                this.LastChangedDateTime = web_frontend.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Reuses the object returned by Web_FrontEnd.Get(SeqNum) when there is one, otherwise
        /// creates a new one. All six fields are then overwritten from this instance, so a JSON
        /// payload that omitted Name writes an empty Name onto the model.
        /// </summary>
        public Zenlavo.Model.Common.Web_FrontEnd GenerateModel()
        {
            Zenlavo.Model.Common.Web_FrontEnd ret = Zenlavo.Model.Common.Web_FrontEnd.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_FrontEnd();
            }
            ret.SeqNum = this.SeqNum;
            ret.Name = this.Name;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        public override string ToString()
        {
            return "Web_FrontEndJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two instances with different Names but the same SeqNum are
        /// treated as equal. GetHashCode matches this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_FrontEndJsonModel &&
                    ((Web_FrontEndJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list. Null elements become default instances, and element
        /// order is kept.
        /// </summary>
        public static List<Web_FrontEndJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_FrontEnd> models)
        {
            List<Web_FrontEndJsonModel> ret = new List<Web_FrontEndJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_FrontEnd tmp in models)
                {
                    ret.Add(new Web_FrontEndJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
