/*
 * Converts Web_Login records to and from JSON with Json.NET. The public constructor copies every
 * field of a model object, including Username, Password, the Web_FrontEnd and UserSeqNum integers,
 * Active, and the name and email strings. GenerateModel copies them all back onto a model found by
 * SeqNum, or onto a new one. ToJsonModel handles lists, and SeqNum alone drives Equals and
 * GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_LoginJsonModel
    {
	/// <summary>
	/// Private so Json.NET can use it for deserialization. Fields missing from the JSON keep these
	/// defaults, for example Active false and UserSeqNum 0.
	/// </summary>
	[JsonConstructor]
        private Web_LoginJsonModel() 
        {
            this.SeqNum = 0;
            this.Username = "";
            this.Password = "";
            this.Web_FrontEnd = 0;
            this.Active = false;
            this.Firstname = "";
            this.Lastname = "";
            this.Email = "";
            this.UserSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Because this() runs first, a null web_login leaves a fully defaulted instance. Non-null
        /// sources overwrite every default, including with null strings if the source holds them.
        /// </summary>
        public Web_LoginJsonModel(Zenlavo.Model.Common.Web_Login web_login): this()
        {
            if (web_login != null)
            {
                this.SeqNum = web_login.SeqNum;
                this.Username = web_login.Username;
                this.Password = web_login.Password;
                this.Web_FrontEnd = web_login.Web_FrontEnd;
                this.Active = web_login.Active;
                this.Firstname = web_login.Firstname;
                this.Lastname = web_login.Lastname;
                this.Email = web_login.Email;
                this.UserSeqNum = web_login.UserSeqNum;
                this.InsertedBy = web_login.InsertedBy;
                this.InsertedDateTime = web_login.InsertedDateTime;
                this.LastChangedBy = web_login.LastChangedBy;
                this.LastChangedDateTime = web_login.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Username { get; set; }
        [JsonProperty]
        public string Password { get; set; }
        [JsonProperty]
        public int Web_FrontEnd { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string Firstname { get; set; }
        [JsonProperty]
        public string Lastname { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public int UserSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Takes the object returned by Web_Login.Get(SeqNum), or a new one when that is null, and
        /// overwrites all thirteen fields. A payload that omitted Password therefore sets the
        /// model's Password to the empty-string default, and one that omitted Active sets Active to
        /// false.
        /// </summary>
        public Zenlavo.Model.Common.Web_Login GenerateModel()
        {
            Zenlavo.Model.Common.Web_Login ret = Zenlavo.Model.Common.Web_Login.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_Login();
            }
            ret.SeqNum = this.SeqNum;
            ret.Username = this.Username;
            ret.Password = this.Password;
            ret.Web_FrontEnd = this.Web_FrontEnd;
            ret.Active = this.Active;
            ret.Firstname = this.Firstname;
            ret.Lastname = this.Lastname;
            ret.Email = this.Email;
            ret.UserSeqNum = this.UserSeqNum;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        /// <summary>
        /// Returns only the type name, so no field value appears in the text.
        /// </summary>
        public override string ToString()
        {
            return "Web_LoginJsonModel";
        }

        /// <summary>
        /// Compares SeqNum alone. Two logins with the same SeqNum but different Username or Email
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_LoginJsonModel &&
                    ((Web_LoginJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Consistent with Equals, because only SeqNum feeds the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list maps to an empty list. Each element maps to one entry in the same order, and
        /// null elements become default instances.
        /// </summary>
        public static List<Web_LoginJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_Login> models)
        {
            List<Web_LoginJsonModel> ret = new List<Web_LoginJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_Login tmp in models)
                {
                    ret.Add(new Web_LoginJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
