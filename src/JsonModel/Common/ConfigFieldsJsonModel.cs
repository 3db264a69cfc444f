/*
 * Maps a ConfigFields record to and from its JSON form. The public constructor and ToJsonModel
 * copy model values out, Newtonsoft fills this object through the private constructor, and
 * GenerateModel copies the values back onto the model that ConfigFields.Get returns for SeqNum, or
 * onto a new one when Get returns null. SeqNum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ConfigFieldsJsonModel
    {
		#region Json Constructor

        /// <summary>
        /// These defaults hold for any key absent from the JSON and for a null source model: empty
        /// strings, SeqNum 0 and null timestamps.
        /// </summary>
        [JsonConstructor]
		private ConfigFieldsJsonModel()
        {
			this.SeqNum = 0;
			this.HeaderField = "";
			this.ExclusiveTo = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
        }
		#endregion
		#region net object to json object

        public ConfigFieldsJsonModel(Zenlavo.Model.Common.ConfigFields configfields)
			: this()
        {
            // A null model leaves all defaults in place rather than throwing.
            if (configfields != null)
			{
				this.SeqNum = configfields.SeqNum;
				this.HeaderField = configfields.HeaderField;
				this.ExclusiveTo = configfields.ExclusiveTo;
				this.InsertedBy = configfields.InsertedBy;
				this.InsertedDateTime = configfields.InsertedDateTime;
				this.LastChangedBy = configfields.LastChangedBy;
				this.LastChangedDateTime = configfields.LastChangedDateTime;
            }
        }
		#endregion
        #region json property

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public string HeaderField { get; set; }

        [JsonProperty]
		public string ExclusiveTo { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		#region json object to net object

        /// <summary>
        /// Every property, audit fields included, is written onto the fetched or new model, so a
        /// payload without InsertedBy leaves an empty string there; no save call is made here.
        /// </summary>
        public Zenlavo.Model.Common.ConfigFields GenerateModel()
        {
			var configfieldsmodel=Zenlavo.Model.Common.ConfigFields.Get(this.SeqNum);
			if(configfieldsmodel==null)
			{
				configfieldsmodel=new Zenlavo.Model.Common.ConfigFields();
			}
			configfieldsmodel.SeqNum = this.SeqNum;
			configfieldsmodel.HeaderField = this.HeaderField;
			configfieldsmodel.ExclusiveTo = this.ExclusiveTo;
			configfieldsmodel.InsertedBy = this.InsertedBy;
			configfieldsmodel.InsertedDateTime = this.InsertedDateTime;
			configfieldsmodel.LastChangedBy = this.LastChangedBy;
			configfieldsmodel.LastChangedDateTime = this.LastChangedDateTime;
            return configfieldsmodel;
        }
		#endregion
		
        public override string ToString()
        {
            return "ConfigFieldsJsonModel";
        }

        /// <summary>
        /// Two objects with the same SeqNum are equal even when HeaderField or ExclusiveTo differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ConfigFieldsJsonModel && ((ConfigFieldsJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
		
		#region collection trans

        public static List<ConfigFieldsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ConfigFields> models)
        {
            var result = new List<ConfigFieldsJsonModel>();
            // A null list gives an empty list, and a null element gives an all-default entry
            // instead of being skipped.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ConfigFields model in models)
                {
                    result.Add(new ConfigFieldsJsonModel(model));
                }
            }
            return result;
        }
		#endregion
    }
}
