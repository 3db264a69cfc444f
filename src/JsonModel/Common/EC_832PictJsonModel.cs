/*
 * Moves one picture record between the EC_832Pict entity and JSON. The public constructor copies
 * an entity in, Json.NET deserializes through the private constructor, and GenerateModel writes
 * the values back onto the entity found by SeqNum. The observation value crosses as the
 * ElementId363 enum, converted in each direction by ElementId363Helper.Get. ProductSeqNum here
 * corresponds to ProdSeqNum on the entity.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class EC_832PictJsonModel
	{
		[JsonConstructor]
		private EC_832PictJsonModel()
		{
			SeqNum = 0;
			ProductSeqNum = 0;
			ColorSeqNum = 0;
			// Unknown remains the value when the JSON has no ObservationType.
			ObservationType = ElementId363.Unknown;
			URL = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public EC_832PictJsonModel(EC_832Pict ec_832pict) : this()
		{
			if (ec_832pict != null)
			{
				SeqNum = ec_832pict.SeqNum;
				ProductSeqNum = ec_832pict.ProdSeqNum;
				ColorSeqNum = ec_832pict.ColorSeqNum;
				ObservationType = ElementId363Helper.Get(ec_832pict.Observation);
				URL = ec_832pict.URL;
				InsertedBy = ec_832pict.InsertedBy;
				InsertedDateTime = ec_832pict.InsertedDateTime;
				LastChangedBy = ec_832pict.LastChangedBy;
				LastChangedDateTime = ec_832pict.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ProductSeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		/// <summary>
		/// The converter is built with ElementId363.Unknown as its argument, the same value the
		/// private constructor uses as the default.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), new object[] { ElementId363.Unknown })]
		public ElementId363 ObservationType { get; set; }

		[JsonProperty]
		public string URL { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		public EC_832Pict GenerateModel()
		{
			// An existing record with this SeqNum is updated in place; otherwise a new entity is
			// filled. Every field is overwritten, so values absent from the JSON become the
			// private constructor's defaults.
			var ec_832pict = EC_832Pict.Get(SeqNum);
			if (ec_832pict == null)
			{
				ec_832pict = new EC_832Pict();
			}

			ec_832pict.SeqNum = SeqNum;
			ec_832pict.ProdSeqNum = ProductSeqNum;
			ec_832pict.ColorSeqNum = ColorSeqNum;
			ec_832pict.Observation = ElementId363Helper.Get(ObservationType);
			ec_832pict.URL = URL;
			ec_832pict.InsertedBy = InsertedBy;
			ec_832pict.InsertedDateTime = InsertedDateTime;
			ec_832pict.LastChangedBy = LastChangedBy;
			ec_832pict.LastChangedDateTime = LastChangedDateTime;

			return ec_832pict;
		}

		public override string ToString()
		{
			return "EC_832PictJsonModel";
		}

		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is Zenlavo.JsonModel.Common.EC_832PictJsonModel) && ((EC_832PictJsonModel)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		public static List<EC_832PictJsonModel> ToJsonModel(List<EC_832Pict> models)
		{
			var result = new List<EC_832PictJsonModel>();

			if (models != null)
			{
				foreach (var t in models)
				{
					result.Add(new EC_832PictJsonModel(t));
				}
			}

			return result;
		}
	}
}
