/*
 * Maps one EC_ColorCostChange record to and from JSON. DateChanged is the one field given a custom
 * converter, and the rest copy straight across. GenerateModel updates the record Get returns for
 * SeqNum, or a new one. Equals and GetHashCode compare SeqNum only.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_ColorCostChangeJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this constructor, so when a property is absent from
        /// the JSON, DateChanged and the timestamps stay null and the three other int fields stay
        /// 0.
        /// </summary>
        [JsonConstructor]
        private EC_ColorCostChangeJsonModel()
        {
            SeqNum = 0;
			ColorSeqNum = 0;
			OrginalSeqNum = 0;
			NewSeqNum = 0;
			DateChanged = null;
			Source = @"";
			InsertedBy = @"";
			InsertedDateTime = null;
			LastChangedBy = @"";
			LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() means a null source keeps those defaults.
        /// </summary>
        public EC_ColorCostChangeJsonModel(EC_ColorCostChange ec_colorcostchange) : this()
        {
            if (ec_colorcostchange != null)
            {
                SeqNum = ec_colorcostchange.SeqNum;
				ColorSeqNum = ec_colorcostchange.ColorSeqNum;
				OrginalSeqNum = ec_colorcostchange.OrginalSeqNum;
				NewSeqNum = ec_colorcostchange.NewSeqNum;
				DateChanged = ec_colorcostchange.DateChanged;
				Source = ec_colorcostchange.Source;
				InsertedBy = ec_colorcostchange.InsertedBy;
				InsertedDateTime = ec_colorcostchange.InsertedDateTime;
				LastChangedBy = ec_colorcostchange.LastChangedBy;
				LastChangedDateTime = ec_colorcostchange.LastChangedDateTime;
			}
        }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		/// <summary>
		/// OrginalSeqNum and NewSeqNum are plain ints copied unchanged in both directions; this
		/// class does not check them against each other or against ColorSeqNum.
		/// </summary>
		[JsonProperty]
		public int OrginalSeqNum { get; set; }

		[JsonProperty]
		public int NewSeqNum { get; set; }

		/// <summary>
		/// DateChanged is written and read through ZenlavoDateConverter.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateChanged { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Uses Get(SeqNum) to find the record to update and falls back to a new EC_ColorCostChange
		/// when Get returns null. Every field, DateChanged included, is then set from this model.
		/// </summary>
		public EC_ColorCostChange GenerateModel()
        {
			EC_ColorCostChange item = EC_ColorCostChange.Get(SeqNum);
			if (item == null)
				item = new EC_ColorCostChange();

            item.SeqNum = SeqNum;
			item.ColorSeqNum = ColorSeqNum;
			item.OrginalSeqNum = OrginalSeqNum;
			item.NewSeqNum = NewSeqNum;
			item.DateChanged = DateChanged;
			item.Source = Source;
			item.InsertedBy = InsertedBy;
			item.InsertedDateTime = InsertedDateTime;
			item.LastChangedBy = LastChangedBy;
			item.LastChangedDateTime = LastChangedDateTime;

			return item;
        }

        public override string ToString()
        {
            return $"{nameof(EC_ColorCostChangeJsonModel)}";
        }
        /// <summary>
        /// Equality ignores every field except SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_ColorCostChangeJsonModel && ((EC_ColorCostChangeJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input yields an empty list; otherwise each element, null or not, yields one model.
        /// </summary>
        public static List<EC_ColorCostChangeJsonModel> ToJsonModel(List<EC_ColorCostChange> models)
        {
            var jasns = new List<EC_ColorCostChangeJsonModel>();

            if (models != null)
            {
                foreach (var asn in models)
                    jasns.Add(new EC_ColorCostChangeJsonModel(asn));
            }
            return jasns;
        }
    }
}
