/*
 * Maps Zenlavo.Model.Common.Api_Application_Settings records to and from JSON. The public
 * constructor and ToJsonModel copy records out. Json.NET fills an instance through the private
 * constructor, and GenerateModel copies it back onto the record Get returns for SeqNum, or onto a
 * new one. Each setting is held as Name, DisplayName, Value and Type strings plus ApiApplication
 * and ApiLogin ints, and identity rests on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Api_Application_SettingsJsonModel
    {
        /// <summary>
        /// Every string, Value and Type included, defaults to "", so a setting sent without Value
        /// reaches the record as an empty string, not null.
        /// </summary>
        [JsonConstructor]
        private Api_Application_SettingsJsonModel()
        {
            this.SeqNum = 0;
            this.ApiApplication = 0;
            this.ApiLogin = 0;
            this.Name = "";
            this.DisplayName = "";
            this.Value = "";
            this.Type = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// A null argument leaves all defaults in place, so the result has SeqNum 0 and empty
        /// strings.
        /// </summary>
        public Api_Application_SettingsJsonModel(Zenlavo.Model.Common.Api_Application_Settings api_application_settings) : this()
        {
            if (api_application_settings != null)
            {
                this.SeqNum = api_application_settings.SeqNum;
                this.ApiApplication = api_application_settings.ApiApplication;
                this.ApiLogin = api_application_settings.ApiLogin;
                this.Name = api_application_settings.Name;
                this.DisplayName = api_application_settings.DisplayName;
                this.Value = api_application_settings.Value;
                this.Type = api_application_settings.Type;
                this.InsertedBy = api_application_settings.InsertedBy;
                this.InsertedDateTime = api_application_settings.InsertedDateTime;
                this.LastChangedBy = api_application_settings.LastChangedBy;
                this.LastChangedDateTime = api_application_settings.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int ApiApplication { get; set; }
        [JsonProperty]
        public int ApiLogin { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string DisplayName { get; set; }
        /// <summary>
        /// Value is a string whatever Type says, and no conversion or check against Type is made
        /// here, so "abc" with Type "int" passes through unchanged.
        /// </summary>
        [JsonProperty]
        public string Value { get; set; }
        [JsonProperty]
        public string Type { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.Api_Application_Settings GenerateModel()
        {
            // The lookup key is SeqNum only. ApiApplication and ApiLogin are not used to find the
            // record; they are only copied onto it.
            Zenlavo.Model.Common.Api_Application_Settings api_application_settings = Zenlavo.Model.Common.Api_Application_Settings.Get(SeqNum);
            if (api_application_settings == null)
            {
                api_application_settings = new Zenlavo.Model.Common.Api_Application_Settings();
            }
            // All eleven fields are overwritten, so values absent from the JSON replace the
            // record's own with "", 0 or null.
            api_application_settings.SeqNum = this.SeqNum;
            api_application_settings.ApiApplication = this.ApiApplication;
            api_application_settings.ApiLogin = this.ApiLogin;
            api_application_settings.Name = this.Name;
            api_application_settings.DisplayName = this.DisplayName;
            api_application_settings.Value = this.Value;
            api_application_settings.Type = this.Type;
            api_application_settings.InsertedBy = this.InsertedBy;
            api_application_settings.InsertedDateTime = this.InsertedDateTime;
            api_application_settings.LastChangedBy = this.LastChangedBy;
            api_application_settings.LastChangedDateTime = this.LastChangedDateTime;
            return api_application_settings;
        }

        public override string ToString()
        {
            return "Api_Application_SettingsJsonModel";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Api_Application_SettingsJsonModel))
                return false;
            // Two settings with the same SeqNum are equal even if Name or Value differ, so a
            // HashSet keeps only the first of them.
            return ((Api_Application_SettingsJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		public static List<Api_Application_SettingsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Api_Application_Settings> models)
		{
			List<Api_Application_SettingsJsonModel> jsonModels = new List<Api_Application_SettingsJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Api_Application_Settings model in models)
                {
                    // A null item becomes a default instance, so the output length always matches
                    // the input.
                    jsonModels.Add(new Api_Application_SettingsJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
