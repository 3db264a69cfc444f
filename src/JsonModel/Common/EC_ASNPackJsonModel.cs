/*
 * Moves one EC_ASNPack record between the model and a JSON shape. The public constructor copies
 * from a model, Json.NET fills an instance through the private constructor, and GenerateModel
 * writes the values onto the pack Get returns for SeqNum, or onto a new one. No field is converted
 * on the way. Equality and hashing use SeqNum only.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_ASNPackJsonModel
    {
        /// <summary>
        /// Defaults set here remain for any property the JSON omits.
        /// </summary>
        [JsonConstructor]
        private EC_ASNPackJsonModel()
        {
            SeqNum = 0;
			HeaderSeqNum = 0;
			OrderSeqNum = 0;
			HL_IDNum = @"";
			HL_ParentNum = @"";
			Barcode = @"";
			InsertedBy = @"";
			InsertedDateTime = null;
			LastChangedBy = @"";
			LastChangedDateTime = null;
        }

        /// <summary>
        /// A null ec_asnpack leaves every default from this() untouched.
        /// </summary>
        public EC_ASNPackJsonModel(EC_ASNPack ec_asnpack) : this()
        {
            if (ec_asnpack != null)
            {
                SeqNum = ec_asnpack.SeqNum;
				HeaderSeqNum = ec_asnpack.HeaderSeqNum;
				OrderSeqNum = ec_asnpack.OrderSeqNum;
				HL_IDNum = ec_asnpack.HL_IDNum;
				HL_ParentNum = ec_asnpack.HL_ParentNum;
				Barcode = ec_asnpack.Barcode;
				InsertedBy = ec_asnpack.InsertedBy;
				InsertedDateTime = ec_asnpack.InsertedDateTime;
				LastChangedBy = ec_asnpack.LastChangedBy;
				LastChangedDateTime = ec_asnpack.LastChangedDateTime;
			}
        }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int HeaderSeqNum { get; set; }

		[JsonProperty]
		public int OrderSeqNum { get; set; }

		[JsonProperty]
		public string HL_IDNum { get; set; }

		[JsonProperty]
		public string HL_ParentNum { get; set; }

		[JsonProperty]
		public string Barcode { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// When Get(SeqNum) returns null, a new EC_ASNPack is built. In either case all ten fields
		/// are overwritten, SeqNum included.
		/// </summary>
		public EC_ASNPack GenerateModel()
        {
			EC_ASNPack item = EC_ASNPack.Get(SeqNum);
			if (item == null)
				item = new EC_ASNPack();

            item.SeqNum = SeqNum;
			item.HeaderSeqNum = HeaderSeqNum;
			item.OrderSeqNum = OrderSeqNum;
			item.HL_IDNum = HL_IDNum;
			item.HL_ParentNum = HL_ParentNum;
			item.Barcode = Barcode;
			item.InsertedBy = InsertedBy;
			item.InsertedDateTime = InsertedDateTime;
			item.LastChangedBy = LastChangedBy;
			item.LastChangedDateTime = LastChangedDateTime;

			return item;
        }

        public override string ToString()
        {
            return $"{nameof(EC_ASNPackJsonModel)}";
        }
        /// <summary>
        /// Two packs with the same SeqNum are equal even if their Barcode or HL_ParentNum values
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_ASNPackJsonModel && ((EC_ASNPackJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list; otherwise the order and count match the input.
        /// </summary>
        public static List<EC_ASNPackJsonModel> ToJsonModel(List<EC_ASNPack> models)
        {
            var jasns = new List<EC_ASNPackJsonModel>();

            if (models != null)
            {
                foreach (var asn in models)
                    jasns.Add(new EC_ASNPackJsonModel(asn));
            }
            return jasns;
        }
    }
}
