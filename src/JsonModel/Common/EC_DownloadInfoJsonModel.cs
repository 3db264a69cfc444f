/*
 * Converts one EC_DownloadInfo record to and from JSON. The record holds two sets of file details,
 * one for the 832 fields and one for the 810 fields, each with a name and with its date and time
 * split across separate Date and Time values. The public constructor copies from a model, Json.NET
 * fills instances through the private one, and GenerateModel writes everything back onto the
 * record Get returns for SeqNum, or onto a new one. Identity rests on SeqNum.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_DownloadInfoJsonModel
    {
        /// <summary>
        /// Leaves all four date and time fields null and every string empty when the JSON omits
        /// them.
        /// </summary>
        [JsonConstructor]
        private EC_DownloadInfoJsonModel()
        {
            SeqNum = 0;
			Supplier = @"";
			FileName832 = @"";
			Date832 = null;
			Time832 = null;
			FileSize832 = @"";
			FileName810 = @"";
			Date810 = null;
			Time810 = null;
			InsertedBy = @"";
			InsertedDateTime = null;
			LastChangedBy = @"";
			LastChangedDateTime = null;
        }

        /// <summary>
        /// With a null source, the defaults from this() stay in place.
        /// </summary>
        public EC_DownloadInfoJsonModel(EC_DownloadInfo ec_downloadinfo) : this()
        {
            if (ec_downloadinfo != null)
            {
                SeqNum = ec_downloadinfo.SeqNum;
				Supplier = ec_downloadinfo.Supplier;
				FileName832 = ec_downloadinfo.FileName832;
				Date832 = ec_downloadinfo.Date832;
				Time832 = ec_downloadinfo.Time832;
				FileSize832 = ec_downloadinfo.FileSize832;
				FileName810 = ec_downloadinfo.FileName810;
				Date810 = ec_downloadinfo.Date810;
				Time810 = ec_downloadinfo.Time810;
				InsertedBy = ec_downloadinfo.InsertedBy;
				InsertedDateTime = ec_downloadinfo.InsertedDateTime;
				LastChangedBy = ec_downloadinfo.LastChangedBy;
				LastChangedDateTime = ec_downloadinfo.LastChangedDateTime;
			}
        }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public string FileName832 { get; set; }

		/// <summary>
		/// The date fields go through ZenlavoDateConverter and the time fields through
		/// ZenlavoTimeConverter, so each date and time pair is held as two separate values.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date832 { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time Time832 { get; set; }

		/// <summary>
		/// FileSize832 is a string and has no 810 counterpart, so the 810 set carries only a name,
		/// a date and a time.
		/// </summary>
		[JsonProperty]
		public string FileSize832 { get; set; }

		[JsonProperty]
		public string FileName810 { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date810 { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time Time810 { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// The audit timestamps are whole nullable DateTime values under Json.NET's default
		/// handling, unlike the split Date and Time fields above.
		/// </summary>
		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Finds the record through Get(SeqNum), builds a new one if that returns null, and copies
		/// all thirteen fields across, so each date is written together with its time.
		/// </summary>
		public EC_DownloadInfo GenerateModel()
        {
			EC_DownloadInfo item = EC_DownloadInfo.Get(SeqNum);
			if (item == null)
				item = new EC_DownloadInfo();

            item.SeqNum = SeqNum;
			item.Supplier = Supplier;
			item.FileName832 = FileName832;
			item.Date832 = Date832;
			item.Time832 = Time832;
			item.FileSize832 = FileSize832;
			item.FileName810 = FileName810;
			item.Date810 = Date810;
			item.Time810 = Time810;
			item.InsertedBy = InsertedBy;
			item.InsertedDateTime = InsertedDateTime;
			item.LastChangedBy = LastChangedBy;
			item.LastChangedDateTime = LastChangedDateTime;

			return item;
        }

        public override string ToString()
        {
            return $"{nameof(EC_DownloadInfoJsonModel)}";
        }
        /// <summary>
        /// Equal only when both objects are this type and SeqNum matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_DownloadInfoJsonModel && ((EC_DownloadInfoJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input returns an empty list; otherwise one model is added per element, in order.
        /// </summary>
        public static List<EC_DownloadInfoJsonModel> ToJsonModel(List<EC_DownloadInfo> models)
        {
            var jasns = new List<EC_DownloadInfoJsonModel>();

            if (models != null)
            {
                foreach (var asn in models)
                    jasns.Add(new EC_DownloadInfoJsonModel(asn));
            }
            return jasns;
        }
    }
}
