/*
 * Carries Web_Login_Settings entries, each a Key and Value string tied to an integer Web_Login,
 * between the model layer and JSON through Json.NET. The public constructor copies in from a model
 * object. GenerateModel copies back onto the model returned for SeqNum, or onto a new one.
 * Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Web_Login_SettingsJsonModel
    {
	/// <summary>
	/// Json.NET's entry point. Key and Value both default to empty strings, and Web_Login defaults
	/// to 0, when the JSON leaves them out.
	/// </summary>
	[JsonConstructor]
        private Web_Login_SettingsJsonModel() 
        {
            this.SeqNum = 0;
            this.Web_Login = 0;
            this.Key = "";
            this.Value = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Tolerates a null source by keeping the defaults set in this().
        /// </summary>
        public Web_Login_SettingsJsonModel(Zenlavo.Model.Common.Web_Login_Settings web_login_settings): this()
        {
            if (web_login_settings != null)
            {
                this.SeqNum = web_login_settings.SeqNum;
                this.Web_Login = web_login_settings.Web_Login;
                this.Key = web_login_settings.Key;
                this.Value = web_login_settings.Value;
                this.InsertedBy = web_login_settings.InsertedBy;
                this.InsertedDateTime = web_login_settings.InsertedDateTime;
                this.LastChangedBy = web_login_settings.LastChangedBy;
                this.LastChangedDateTime = web_login_settings.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int Web_Login { get; set; }
        [JsonProperty]
        public string Key { get; set; }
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
        /// Looks up Web_Login_Settings.Get(SeqNum) and creates a fresh object if the result is
        /// null. Every field, audit fields included, is then set from this instance, so the
        /// returned model mirrors the JSON-side values exactly.
        /// </summary>
        public Zenlavo.Model.Common.Web_Login_Settings GenerateModel()
        {
            Zenlavo.Model.Common.Web_Login_Settings ret = Zenlavo.Model.Common.Web_Login_Settings.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.Web_Login_Settings();
            }
            ret.SeqNum = this.SeqNum;
            ret.Web_Login = this.Web_Login;
            ret.Key = this.Key;
            ret.Value = this.Value;
            ret.InsertedBy = this.InsertedBy;
            ret.InsertedDateTime = this.InsertedDateTime;
            ret.LastChangedBy = this.LastChangedBy;
            ret.LastChangedDateTime = this.LastChangedDateTime;
            return ret;
        }

        public override string ToString()
        {
            return "Web_Login_SettingsJsonModel";
        }

        /// <summary>
        /// Two settings with the same SeqNum are equal even with different Key or Value. For
        /// example, two entries at SeqNum 0 are equal regardless of their keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is Web_Login_SettingsJsonModel &&
                    ((Web_Login_SettingsJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum alone.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// An empty list comes back for null input. Otherwise each element, in order, becomes one
        /// entry, with null elements becoming defaults.
        /// </summary>
        public static List<Web_Login_SettingsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Web_Login_Settings> models)
        {
            List<Web_Login_SettingsJsonModel> ret = new List<Web_Login_SettingsJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Web_Login_Settings tmp in models)
                {
                    ret.Add(new Web_Login_SettingsJsonModel(tmp));
                }
            }
            return ret;
        }
    }
}
