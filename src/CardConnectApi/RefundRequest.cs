using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.CardConnectApi
{
	/// <summary>
	/// https://developer.cardconnect.com/gateway-api#request-a-refund
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class RefundRequest
	{
		[JsonProperty]
		public string merchid { get; set; }
		[JsonProperty]
		public string retref { get; set; }
		[JsonProperty]
		public string amount { get; set; }
		[JsonProperty]
		public string orderid { get; set; }
		[JsonProperty]
		public ReceiptData receipt { get; set; }

		/// <summary>
		/// Kept out of the JSON; it only supplies the merchant id.
		/// </summary>
		[JsonIgnore]
		public Store TheStore { get; set; }

		/// <summary>
		/// For making payment refund requests via the CardConnect API
		/// </summary>
		[JsonConstructor]
		public RefundRequest()
		{
			TheStore = null;
			
			merchid = "";
			retref = "";
			amount = "";
			orderid = "";
			receipt = new ReceiptData();
		}

		/// <summary>
		/// For making payment refund requests via the CardConnect API
		/// </summary>
		public RefundRequest(Store inStore, string retRef, string amt, string inv_num)
		{
			TheStore = inStore;

			// Throws if inStore is null, since the merchant id is read from it straight away.
			merchid = TheStore.MerID;
			retref = retRef;
			amount = amt;
			orderid = inv_num;
			// A null receipt is still sent as an explicit JSON null, because opt-in serialization
			// writes null members unless told to ignore them.
			receipt = null; // Not needed at this time.
		}
	}
}
