/*
 * Carries one EC_ASNOrder record across JSON with Json.NET. The public constructor copies fields
 * from the model, and GenerateModel copies them back onto the record Get returns, or onto a new
 * EC_ASNOrder. The two phone fields are the only ones reshaped on the way: TelephoneToJson runs
 * when reading from the model and TelephoneFromJson when writing back, so a round trip passes
 * through both helpers. Equality and hashing rest on SeqNum alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_ASNOrderJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor on deserialization, so absent properties stay empty
        /// strings or zeros, while PODate starts null like the timestamps.
        /// </summary>
        [JsonConstructor]
        private EC_ASNOrderJsonModel()
        {
            SeqNum = 0;
			HeaderSeqNum = 0;
			HL_IDNum = @"";
			HL_ParentNum = @"";
			PONum = @"";
			PODate = null;
			SellingCoName = @"";
			SellingRefNum = @"";
			OrderStoreNum = @"";
			DeliveryContact = @"";
			DelContPhone = "";
			OrderContact = @"";
			OrderContPhone = "";
			InsertedBy = @"";
			InsertedDateTime = null;
			LastChangedBy = @"";
			LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() first leaves every default in place when ec_asnorder is null.
        /// </summary>
        public EC_ASNOrderJsonModel(EC_ASNOrder ec_asnorder) : this()
        {
            if (ec_asnorder != null)
            {
                SeqNum = ec_asnorder.SeqNum;
				HeaderSeqNum = ec_asnorder.HeaderSeqNum;
				HL_IDNum = ec_asnorder.HL_IDNum;
				HL_ParentNum = ec_asnorder.HL_ParentNum;
				PONum = ec_asnorder.PONum;
				PODate = ec_asnorder.PODate;
				SellingCoName = ec_asnorder.SellingCoName;
				SellingRefNum = ec_asnorder.SellingRefNum;
				OrderStoreNum = ec_asnorder.OrderStoreNum;
				DeliveryContact = ec_asnorder.DeliveryContact;
				DelContPhone = JsonHelper.TelephoneToJson(ec_asnorder.DelContPhone);
				OrderContact = ec_asnorder.OrderContact;
				OrderContPhone = JsonHelper.TelephoneToJson(ec_asnorder.OrderContPhone);
				InsertedBy = ec_asnorder.InsertedBy;
				InsertedDateTime = ec_asnorder.InsertedDateTime;
				LastChangedBy = ec_asnorder.LastChangedBy;
				LastChangedDateTime = ec_asnorder.LastChangedDateTime;
			}
        }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int HeaderSeqNum { get; set; }

		[JsonProperty]
		public string HL_IDNum { get; set; }

		[JsonProperty]
		public string HL_ParentNum { get; set; }

		[JsonProperty]
		public string PONum { get; set; }

		/// <summary>
		/// PODate is written and read through ZenlavoDateConverter, not the default date handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PODate { get; set; }

		[JsonProperty]
		public string SellingCoName { get; set; }

		[JsonProperty]
		public string SellingRefNum { get; set; }

		[JsonProperty]
		public string OrderStoreNum { get; set; }

		[JsonProperty]
		public string DeliveryContact { get; set; }

		/// <summary>
		/// Held here as a string, because the value passes through JsonHelper in both directions
		/// instead of being copied directly.
		/// </summary>
		[JsonProperty]
		public string DelContPhone { get; set; }

		[JsonProperty]
		public string OrderContact { get; set; }

		[JsonProperty]
		public string OrderContPhone { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// InsertedDateTime and LastChangedDateTime use Json.NET's default DateTime handling,
		/// unlike PODate, which has its own converter.
		/// </summary>
		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Reuses the EC_ASNOrder that Get returns for SeqNum, or starts a new one when Get returns
		/// null, and replaces every field, converting the phones back through TelephoneFromJson.
		/// </summary>
		public EC_ASNOrder GenerateModel()
        {
			EC_ASNOrder item = EC_ASNOrder.Get(SeqNum);
			if (item == null)
				item = new EC_ASNOrder();

            item.SeqNum = SeqNum;
			item.HeaderSeqNum = HeaderSeqNum;
			item.HL_IDNum = HL_IDNum;
			item.HL_ParentNum = HL_ParentNum;
			item.PONum = PONum;
			item.PODate = PODate;
			item.SellingCoName = SellingCoName;
			item.SellingRefNum = SellingRefNum;
			item.OrderStoreNum = OrderStoreNum;
			item.DeliveryContact = DeliveryContact;
			item.DelContPhone = JsonHelper.TelephoneFromJson(DelContPhone);
			item.OrderContact = OrderContact;
			item.OrderContPhone = JsonHelper.TelephoneFromJson(OrderContPhone);
			item.InsertedBy = InsertedBy;
			item.InsertedDateTime = InsertedDateTime;
			item.LastChangedBy = LastChangedBy;
			item.LastChangedDateTime = LastChangedDateTime;

			return item;
        }

        public override string ToString()
        {
            return $"{nameof(EC_ASNOrderJsonModel)}";
        }
        /// <summary>
        /// Equal means the same type and the same SeqNum only; differing names, phones or dates do
        /// not matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_ASNOrderJsonModel && ((EC_ASNOrderJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input and otherwise one wrapped model per element,
        /// keeping their order.
        /// </summary>
        public static List<EC_ASNOrderJsonModel> ToJsonModel(List<EC_ASNOrder> models)
        {
            var jasns = new List<EC_ASNOrderJsonModel>();

            if (models != null)
            {
                foreach (var asn in models)
                    jasns.Add(new EC_ASNOrderJsonModel(asn));
            }
            return jasns;
        }
    }
}
