/*
 * Converts Web_Data records to and from a JSON-ready form using Json.NET. The public constructor
 * copies every field from a model object into this class. GenerateModel reverses that by writing
 * every field onto a model object that is looked up by SeqNum. ToJsonModel applies the first
 * direction to a whole list. Equality and hashing depend on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_DataJsonModel
    {
	/// <summary>
	/// Json.NET calls this private constructor when it deserializes, and then sets only the
	/// properties present in the JSON. For example, a payload holding just SeqNum ends up with
	/// empty User1 to User10 strings, zero Web_FrontEnd and Web_Method, and null dates.
	/// </summary>
	[JsonConstructor]
        private Web_DataJsonModel() 
        {
            this.SeqNum = 0;
            this.Web_FrontEnd = 0;
            this.Web_Method = 0;
            this.User1 = "";
            this.User2 = "";
            this.User3 = "";
            this.User4 = "";
            this.User5 = "";
            this.User6 = "";
            this.User7 = "";
            this.User8 = "";
            this.User9 = "";
            this.User10 = "";
            // Value is the only string here that starts as null rather than an empty string, so a
            // payload without Value serializes it back as null.
            this.Value = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Chaining to this() first means a null web_data produces an all-default instance instead
        /// of an exception. A null string on the source replaces the empty-string default.
        /// </summary>
        public Web_DataJsonModel(Zenlavo.Model.Common.Web_Data web_data): this()
        {
            if (web_data != null)
            {
                this.SeqNum = web_data.SeqNum;
                this.Web_FrontEnd = web_data.Web_FrontEnd;
                this.Web_Method = web_data.Web_Method;
                this.User1 = web_data.User1;
                this.User2 = web_data.User2;
                this.User3 = web_data.User3;
                this.User4 = web_data.User4;
                this.User5 = web_data.User5;
                this.User6 = web_data.User6;
                this.User7 = web_data.User7;
                this.User8 = web_data.User8;
                this.User9 = web_data.User9;
                this.User10 = web_data.User10;
                this.Value = web_data.Value;
                this.InsertedBy = web_data.InsertedBy;
                this.InsertedDateTime = web_data.InsertedDateTime;
                this.LastChangedBy = web_data.LastChangedBy;
                this.LastChangedDateTime = web_data.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int Web_FrontEnd { get; set; }
        [JsonProperty]
        public int Web_Method { get; set; }
        [JsonProperty]
        public string User1 { get; set; }
        [JsonProperty]
        public string User2 { get; set; }
        [JsonProperty]
        public string User3 { get; set; }
        [JsonProperty]
        public string User4 { get; set; }
        [JsonProperty]
        public string User5 { get; set; }
        [JsonProperty]
        public string User6 { get; set; }
        [JsonProperty]
        public string User7 { get; set; }
        [JsonProperty]
        public string User8 { get; set; }
        [JsonProperty]
        public string User9 { get; set; }
        [JsonProperty]
        public string User10 { get; set; }
        [JsonProperty]
        public string Value { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Starts from whatever Web_Data.Get returns for SeqNum, or from a new instance when that
        /// is null. Every field is then overwritten, including the inserted and last-changed
        /// fields, so none of the looked-up object's previous values survive.
        /// </summary>
        public Zenlavo.Model.Common.Web_Data GenerateModel()
        {
            Zenlavo.Model.Common.Web_Data ret = Zenlavo.Model.Common.Web_Data.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_Data();
            }
            // SeqNum is assigned even on a freshly created instance, so the result carries the
            // number that was looked up.
            ret.SeqNum = this.SeqNum;
            ret.Web_FrontEnd = this.Web_FrontEnd;
            ret.Web_Method = this.Web_Method;
            ret.User1 = this.User1;
            ret.User2 = this.User2;
            ret.User3 = this.User3;
            ret.User4 = this.User4;
            ret.User5 = this.User5;
            ret.User6 = this.User6;
            ret.User7 = this.User7;
            ret.User8 = this.User8;
            ret.User9 = this.User9;
            ret.User10 = this.User10;
            ret.Value = this.Value;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        /// <summary>
        /// Returns only the type name with no field values, so logging an instance shows no record
        /// data.
        /// </summary>
        public override string ToString()
        {
            return "Web_DataJsonModel";
        }

        /// <summary>
        /// Two instances with the same SeqNum are equal whatever else they hold. For example, two
        /// objects both left at the default SeqNum 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_DataJsonModel &&
                    ((Web_DataJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, never null. Otherwise the result has one entry per
        /// element, in the same order, and a null element becomes an all-default instance.
        /// </summary>
        public static List<Web_DataJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_Data> models)
        {
            List<Web_DataJsonModel> ret = new List<Web_DataJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_Data tmp in models)
                {
                    ret.Add(new Web_DataJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
