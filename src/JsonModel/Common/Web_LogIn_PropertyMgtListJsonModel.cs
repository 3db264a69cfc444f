/*
 * Moves Web_LogIn_PropertyMgtList records, which are three integer keys plus audit fields, between
 * the model layer and JSON via Json.NET. The public constructor reads from a model object.
 * GenerateModel writes back onto the stored or a new model object, and ToJsonModel converts lists.
 * SeqNum alone decides equality and the hash code.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_LogIn_PropertyMgtListJsonModel
    {
	/// <summary>
	/// Json.NET constructs through here and then assigns only the properties the JSON contains. A
	/// payload without WebLoginSeqNum or CustSeqNum leaves them at 0.
	/// </summary>
	[JsonConstructor]
        private Web_LogIn_PropertyMgtListJsonModel() 
        {
            this.SeqNum = 0;
            this.WebLoginSeqNum = 0;
            this.CustSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Copying happens only for a non-null source. With null, the object keeps its defaults of
        /// 0 for the integers, empty strings and null dates.
        /// </summary>
        public Web_LogIn_PropertyMgtListJsonModel(Zenlavo.Model.Common.Web_LogIn_PropertyMgtList web_login_propertymgtlist): this()
        {
            if (web_login_propertymgtlist != null)
            {
                this.SeqNum = web_login_propertymgtlist.SeqNum;
                this.WebLoginSeqNum = web_login_propertymgtlist.WebLoginSeqNum;
                this.CustSeqNum = web_login_propertymgtlist.CustSeqNum;
                this.InsertedBy = web_login_propertymgtlist.InsertedBy;
                this.InsertedDateTime = web_login_propertymgtlist.InsertedDateTime;
                this.LastChangedBy = web_login_propertymgtlist.LastChangedBy;
                this.LastChangedDateTime = web_login_propertymgtlist.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int WebLoginSeqNum { get; set; }
        [JsonProperty]
        public int CustSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// The model comes from Web_LogIn_PropertyMgtList.Get(SeqNum), or is created when that
        /// returns null. Afterwards all seven fields are replaced by this object's values, so a
        /// zero WebLoginSeqNum here becomes zero on the model too.
        /// </summary>
        public Zenlavo.Model.Common.Web_LogIn_PropertyMgtList GenerateModel()
        {
            Zenlavo.Model.Common.Web_LogIn_PropertyMgtList ret = Zenlavo.Model.Common.Web_LogIn_PropertyMgtList.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_LogIn_PropertyMgtList();
            }
            ret.SeqNum = this.SeqNum;
            ret.WebLoginSeqNum = this.WebLoginSeqNum;
            ret.CustSeqNum = this.CustSeqNum;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        /// <summary>
        /// Gives the fixed type name and no field contents.
        /// </summary>
        public override string ToString()
        {
            return "Web_LogIn_PropertyMgtListJsonModel";
        }

        /// <summary>
        /// Equal means the same SeqNum, whatever WebLoginSeqNum and CustSeqNum hold. Two entries
        /// with SeqNum 5 are equal even if their CustSeqNum values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_LogIn_PropertyMgtListJsonModel &&
                    ((Web_LogIn_PropertyMgtListJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input and preserves order otherwise. Null elements turn
        /// into default-valued entries.
        /// </summary>
        public static List<Web_LogIn_PropertyMgtListJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_LogIn_PropertyMgtList> models)
        {
            List<Web_LogIn_PropertyMgtListJsonModel> ret = new List<Web_LogIn_PropertyMgtListJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_LogIn_PropertyMgtList tmp in models)
                {
                    ret.Add(new Web_LogIn_PropertyMgtListJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
