/*
 * Maps Zenlavo.Model.Common.Api_Data records to and from JSON. The public constructor and
 * ToJsonModel copy records out. Json.NET builds an instance through the private constructor, and
 * GenerateModel copies its values onto the record Get returns for SeqNum, or onto a new one.
 * Filter and Data are plain strings passed through untouched, and Equals and GetHashCode look only
 * at SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Api_DataJsonModel
    {
        /// <summary>
        /// Filter and Data default to "", so a JSON object without them ends up with empty strings
        /// on the record after GenerateModel.
        /// </summary>
        [JsonConstructor]
        private Api_DataJsonModel()
        {
            this.SeqNum = 0;
            this.ApiLogin = 0;
            this.ApiApplication = 0;
            this.PosEqu = 0;
            this.Filter = "";
            this.Data = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        public Api_DataJsonModel(Zenlavo.Model.Common.Api_Data api_data) : this()
        {
            if (api_data != null)
            {
                this.SeqNum = api_data.SeqNum;
                this.ApiLogin = api_data.ApiLogin;
                this.ApiApplication = api_data.ApiApplication;
                this.PosEqu = api_data.PosEqu;
                this.Filter = api_data.Filter;
                // Data is assigned as a string with no parsing or checks on either trip.
                this.Data = api_data.Data;
                this.InsertedBy = api_data.InsertedBy;
                this.InsertedDateTime = api_data.InsertedDateTime;
                this.LastChangedBy = api_data.LastChangedBy;
                this.LastChangedDateTime = api_data.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int ApiLogin { get; set; }
        [JsonProperty]
        public int ApiApplication { get; set; }
        [JsonProperty]
        public int PosEqu { get; set; }
        [JsonProperty]
        public string Filter { get; set; }
        [JsonProperty]
        public string Data { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.Api_Data GenerateModel()
        {
            // A record returned by Get is changed and returned. When Get returns null, a new
            // record is built and takes every value, SeqNum included, from this instance.
            Zenlavo.Model.Common.Api_Data api_data = Zenlavo.Model.Common.Api_Data.Get(SeqNum);
            if (api_data == null)
            {
                api_data = new Zenlavo.Model.Common.Api_Data();
            }
            api_data.SeqNum = this.SeqNum;
            api_data.ApiLogin = this.ApiLogin;
            api_data.ApiApplication = this.ApiApplication;
            api_data.PosEqu = this.PosEqu;
            api_data.Filter = this.Filter;
            api_data.Data = this.Data;
            api_data.InsertedBy = this.InsertedBy;
            api_data.InsertedDateTime = this.InsertedDateTime;
            api_data.LastChangedBy = this.LastChangedBy;
            api_data.LastChangedDateTime = this.LastChangedDateTime;
            return api_data;
        }

        public override string ToString()
        {
            return "Api_DataJsonModel";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Api_DataJsonModel))
                return false;
            // Filter and Data play no part in equality: the same SeqNum means equal.
            return ((Api_DataJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// A null list gives an empty list. Items keep their order, and a null item becomes a
		/// default instance with SeqNum 0.
		/// </summary>
		public static List<Api_DataJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Api_Data> models)
		{
			List<Api_DataJsonModel> jsonModels = new List<Api_DataJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Api_Data model in models)
                {
                    jsonModels.Add(new Api_DataJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
