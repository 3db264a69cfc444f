/*
 * Moves Web_Permissions records between the model layer and JSON with Json.NET. Each record links
 * three integer values, Web_Login, Web_Method and Web_FrontEnd, to four boolean flags: View,
 * Insert, Update and DeleteFlag. The public constructor copies from a model, GenerateModel copies
 * back onto the model looked up by SeqNum or onto a new one, and ToJsonModel converts lists.
 * SeqNum alone determines Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_PermissionsJsonModel
    {
	/// <summary>
	/// Called by Json.NET. Properties not present in the JSON keep these values, so the three
	/// integers are 0 and all four flags are false.
	/// </summary>
	[JsonConstructor]
        private Web_PermissionsJsonModel() 
        {
            this.SeqNum = 0;
            this.Web_Login = 0;
            this.Web_Method = 0;
            this.Web_FrontEnd = 0;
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
        /// A null web_permissions leaves every default from this() untouched instead of failing.
        /// </summary>
        public Web_PermissionsJsonModel(Zenlavo.Model.Common.Web_Permissions web_permissions): this()
        {
            if (web_permissions != null)
            {
                this.SeqNum = web_permissions.SeqNum;
                this.Web_Login = web_permissions.Web_Login;
                this.Web_Method = web_permissions.Web_Method;
                this.Web_FrontEnd = web_permissions.Web_FrontEnd;
                this.View = web_permissions.View;
                this.Insert = web_permissions.Insert;
                this.Update = web_permissions.Update;
                this.DeleteFlag = web_permissions.DeleteFlag;
                this.InsertedBy = web_permissions.InsertedBy;
                this.InsertedDateTime = web_permissions.InsertedDateTime;
                this.LastChangedBy = web_permissions.LastChangedBy;
                this.LastChangedDateTime = web_permissions.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int Web_Login { get; set; }
        [JsonProperty]
        public int Web_Method { get; set; }
        [JsonProperty]
        public int Web_FrontEnd { get; set; }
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
        /// Starts from Web_Permissions.Get(SeqNum), or from a new object when that is null, and
        /// then overwrites all twelve fields. A payload carrying SeqNum 7 with only Insert true
        /// therefore produces a model with Insert true and View, Update and DeleteFlag false,
        /// whatever the model held before.
        /// </summary>
        public Zenlavo.Model.Common.Web_Permissions GenerateModel()
        {
            Zenlavo.Model.Common.Web_Permissions ret = Zenlavo.Model.Common.Web_Permissions.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_Permissions();
            }
            ret.SeqNum = this.SeqNum;
            ret.Web_Login = this.Web_Login;
            ret.Web_Method = this.Web_Method;
            ret.Web_FrontEnd = this.Web_FrontEnd;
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
        /// Returns the type name alone, without any field values.
        /// </summary>
        public override string ToString()
        {
            return "Web_PermissionsJsonModel";
        }

        /// <summary>
        /// Two permission entries sharing a SeqNum are equal even if their linked integers or flags
        /// differ. For example, SeqNum 3 with View true equals SeqNum 3 with View false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_PermissionsJsonModel &&
                    ((Web_PermissionsJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Only SeqNum feeds the hash, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// For null input the result is an empty list. Otherwise it holds one entry per element in
        /// the original order, with null elements mapped to default instances.
        /// </summary>
        public static List<Web_PermissionsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_Permissions> models)
        {
            List<Web_PermissionsJsonModel> ret = new List<Web_PermissionsJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_Permissions tmp in models)
                {
                    ret.Add(new Web_PermissionsJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
