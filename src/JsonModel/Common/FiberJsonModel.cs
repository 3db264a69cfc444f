/*
 * Converts between Fiber records and a form Json.NET can serialize, holding a key, a description
 * and audit fields. The public constructor copies a record after the private constructor sets
 * defaults. GenerateModel loads the stored Fiber by SeqNum, or creates one, and overwrites all six
 * fields. ToJsonModel maps lists and returns an empty list for null input. Equality and hashing
 * use SeqNum alone.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class FiberJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so a payload missing Description or InsertedBy leaves
        /// empty text, and missing timestamps stay null.
        /// </summary>
        [JsonConstructor]
        private FiberJsonModel()
        {
		  SeqNum = 0;
		  Description = "";
		  InsertedBy = "";
		  InsertedDateTime = null;
		  LastChangedBy = "";
		  LastChangedDateTime = null;
        }

        public FiberJsonModel(Fiber fiber)
            : this()
        {
            if (fiber != null) {
                SeqNum = fiber.SeqNum;
                Description = fiber.Description;
                InsertedBy = fiber.InsertedBy;
                InsertedDateTime = fiber.InsertedDateTime;
                LastChangedBy = fiber.LastChangedBy;
                LastChangedDateTime = fiber.LastChangedDateTime;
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

        public Fiber GenerateModel()
        {
            // Every field is assigned after the lookup, so a payload that omits Description still
            // writes "" over the stored description.
            Fiber model = Fiber.Get(SeqNum);
            if (model == null) { model = new Fiber(); }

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
            return "FiberJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Matching SeqNum alone makes two models equal, so defaulted models with key 0 all
            // compare equal.
            return obj != null && obj is FiberJsonModel && ((FiberJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public static List<FiberJsonModel> ToJsonModel(List<Fiber> models)
        {
            List<FiberJsonModel> jsonModelList = new List<FiberJsonModel>();
            if (models != null)
            {
                foreach (Fiber model in models)
                {
                    jsonModelList.Add(new FiberJsonModel(model));
                }
            }
            return jsonModelList;
        }

    }
}
