/*
 * Converts a record holding Name, Guid and Path strings plus audit stamps to and from JSON. The
 * public constructor and ToJsonModel copy from models. GenerateModel reverses the copy onto the
 * model Get finds for SeqNum, or onto a new instance when there is none.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_GWGuidJsonModel
	{
        /// <summary>
        /// Json.NET's entry point. Name, Guid and Path default to "" and the timestamps to null
        /// whenever the payload omits them.
        /// </summary>
        [JsonConstructor]
		private RXE_GWGuidJsonModel()
		{
            SeqNum = 0;
            Name = "";
            Guid = "";
            Path = "";
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// A null model leaves this object in its default state.
		/// </summary>
		public RXE_GWGuidJsonModel(RXE_GWGuid rxe_gwguid)
			: this()
		{
            if (rxe_gwguid != null)
			{
                SeqNum                  = rxe_gwguid.SeqNum;
                Name                    = rxe_gwguid.Name;
                Guid                    = rxe_gwguid.Guid;
                Path                    = rxe_gwguid.Path;
                InsertedBy              = rxe_gwguid.InsertedBy;
                InsertedDateTime        = rxe_gwguid.InsertedDateTime;
                LastChangedBy           = rxe_gwguid.LastChangedBy;
                LastChangedDateTime     = rxe_gwguid.LastChangedDateTime;
            }
		}

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public string Name { get; set; }

        /// <summary>
        /// Held as a plain string with no parsing or format check in either direction.
        /// </summary>
        [JsonProperty]
		public string Guid { get; set; }

        [JsonProperty]
		public string Path { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Generate the model object given current state of the json object
		/// </summary>
		public RXE_GWGuid GenerateModel()
		{
			// Falls back to a new instance when Get returns null. SeqNum is then copied onto it
			// below.
			RXE_GWGuid model = RXE_GWGuid.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_GWGuid();
			}

            // Overwrites every field, so Path or Guid left out of the JSON becomes "" on the
            // model.
            model.SeqNum                  = SeqNum;
            model.Name                    = Name;
            model.Guid                    = Guid;
            model.Path                    = Path;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		public override string ToString()
		{
			return "RXE_GWGuidJsonModel";
		}

		/// <summary>
		/// Compares SeqNum only. Records with different Guid values but the same SeqNum are treated
		/// as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_GWGuidJsonModel && ((RXE_GWGuidJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// A null list gives an empty result, and each element, null or not, produces one entry, in
        /// input order.
        /// </summary>
        public static List<RXE_GWGuidJsonModel> ToJsonModel(List<RXE_GWGuid> models)
        {
            List<RXE_GWGuidJsonModel> result = new List<RXE_GWGuidJsonModel>();

            if (models != null)
            {
                foreach (RXE_GWGuid model in models)
				{
                    result.Add(new RXE_GWGuidJsonModel(model));
				}
			}

            return result;
        }
	}
}
