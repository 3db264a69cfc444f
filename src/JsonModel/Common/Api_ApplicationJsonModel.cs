/*
 * Maps Zenlavo.Model.Common.Api_Application records to and from JSON. Going out, the public
 * constructor copies one record and ToJsonModel copies a list. Coming in, Json.NET uses the
 * private constructor and property setters, and GenerateModel copies the values onto the record
 * Get returns for SeqNum, or onto a new one. ApiLogin and PosEqu are carried as plain ints, and
 * Equals and GetHashCode use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Api_ApplicationJsonModel
    {
        /// <summary>
        /// A JSON object without Active deserializes with Active false, and one without Name gets
        /// ""; GenerateModel then writes those values onto the record.
        /// </summary>
        [JsonConstructor]
        private Api_ApplicationJsonModel()
        {
            this.SeqNum = 0;
            this.ApiLogin = 0;
            this.Name = "";
            this.PosEqu = 0;
            this.Active = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// With a null argument the instance keeps its defaults, so SeqNum is 0 and Active is
        /// false.
        /// </summary>
        public Api_ApplicationJsonModel(Zenlavo.Model.Common.Api_Application api_application) : this()
        {
            if (api_application != null)
            {
                this.SeqNum = api_application.SeqNum;
                this.ApiLogin = api_application.ApiLogin;
                this.Name = api_application.Name;
                this.PosEqu = api_application.PosEqu;
                this.Active = api_application.Active;
                this.InsertedBy = api_application.InsertedBy;
                this.InsertedDateTime = api_application.InsertedDateTime;
                this.LastChangedBy = api_application.LastChangedBy;
                this.LastChangedDateTime = api_application.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int ApiLogin { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public int PosEqu { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.Api_Application GenerateModel()
        {
            // When Get returns null, a fresh record is made. Either way every field below is
            // overwritten, the audit fields included.
            Zenlavo.Model.Common.Api_Application api_application = Zenlavo.Model.Common.Api_Application.Get(SeqNum);
            if (api_application == null)
            {
                api_application = new Zenlavo.Model.Common.Api_Application();
            }
            api_application.SeqNum = this.SeqNum;
            api_application.ApiLogin = this.ApiLogin;
            api_application.Name = this.Name;
            api_application.PosEqu = this.PosEqu;
            api_application.Active = this.Active;
            api_application.InsertedBy = this.InsertedBy;
            api_application.InsertedDateTime = this.InsertedDateTime;
            api_application.LastChangedBy = this.LastChangedBy;
            api_application.LastChangedDateTime = this.LastChangedDateTime;
            return api_application;
        }

        public override string ToString()
        {
            return "Api_ApplicationJsonModel";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Api_ApplicationJsonModel))
                return false;
            // Only SeqNum matters here; Name, Active and the other fields are not compared.
            return ((Api_ApplicationJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// A null list gives an empty list. Each element, even a null one, yields exactly one item
		/// in the same position.
		/// </summary>
		public static List<Api_ApplicationJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Api_Application> models)
		{
			List<Api_ApplicationJsonModel> jsonModels = new List<Api_ApplicationJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Api_Application model in models)
                {
                    jsonModels.Add(new Api_ApplicationJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
