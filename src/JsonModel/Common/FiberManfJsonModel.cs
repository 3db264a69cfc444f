/*
 * Carries FiberManf records to and from JSON: a SeqNum key, a Description and four audit fields.
 * Deserialization runs the private constructor for defaults and then fills the properties present
 * in the payload. GenerateModel applies them onto the record that FiberManf.Get returns for
 * SeqNum, or onto a new one. The public constructor and ToJsonModel go the other way, from records
 * to models, with null records giving defaulted models.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class FiberManfJsonModel
    {
        /// <summary>
        /// Any property absent from the payload keeps these defaults: "" for text, 0 for SeqNum,
        /// null for the timestamps.
        /// </summary>
        [JsonConstructor]
        private FiberManfJsonModel()
        {
		  SeqNum = 0;
		  Description = "";
		  InsertedBy = "";
		  InsertedDateTime = null;
		  LastChangedBy = "";
		  LastChangedDateTime = null;
        }

        public FiberManfJsonModel(FiberManf fibermanf)
            : this()
        {
            if (fibermanf != null) {
                SeqNum = fibermanf.SeqNum;
                Description = fibermanf.Description;
                InsertedBy = fibermanf.InsertedBy;
                InsertedDateTime = fibermanf.InsertedDateTime;
                LastChangedBy = fibermanf.LastChangedBy;
                LastChangedDateTime = fibermanf.LastChangedDateTime;
            }
        }

        [JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

        public FiberManf GenerateModel()
        {
            // A null from Get leads to a new FiberManf, and all six fields are written either way.
            // Omitted JSON values therefore overwrite stored ones with defaults.
            FiberManf model = FiberManf.Get(SeqNum);
            if (model == null) { model = new FiberManf(); }

			model.SeqNum = SeqNum;
			model.Description = Description;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }


        public override string ToString()
        {
            return "FiberManfJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, and GetHashCode hashes the same field to stay consistent
            // with it.
            return obj != null && obj is FiberManfJsonModel && ((FiberManfJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public static List<FiberManfJsonModel> ToJsonModel(List<FiberManf> models)
        {
            List<FiberManfJsonModel> jsonModelList = new List<FiberManfJsonModel>();
            if (models != null)
            {
                foreach (FiberManf model in models)
                {
                    jsonModelList.Add(new FiberManfJsonModel(model));
                }
            }
            return jsonModelList;
        }

    }
}
