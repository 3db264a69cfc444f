using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.CardConnectApi
{
	/// <summary>
	/// https://developer.cardconnect.com/payments-anywhere-integration-guide#void-or-reverse-a-payment--refund
	/// https://developer.cardconnect.com/gateway-api#void-a-transaction--refund
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class VoidRequest
	{
		[JsonProperty]
		public string merchid { get; set; }
		[JsonProperty]
		public string retref { get; set; }
		[JsonProperty]
		public string amount { get; set; }
		[JsonProperty]
		public string receipt { get; set; }

		/// <summary>
		/// Kept out of the JSON; it only supplies the merchant id.
		/// </summary>
		[JsonIgnore]
		public Store VoidStore { get; set; }

		/// <summary>
		/// For making payment void requests via the CardConnect API
		/// </summary>
		[JsonConstructor]
		public VoidRequest()
		{
			VoidStore = null;
			
			merchid = "";
			retref = "";
			amount = "";
			// "N" is sent by both constructors, so every void request asks for no gateway receipt.
			receipt = "N"; // Assume not needed, since we already printed our own receipt.
		}

		/// <summary>
		/// For making payment void requests via the CardConnect API
		/// </summary>
		public VoidRequest(Store inStore, string retRef, string amt)
		{
			VoidStore = inStore;

			// Throws if inStore is null, since the merchant id comes from it.
			merchid = VoidStore.MerID;
			retref = retRef;
			amount = amt;
			receipt = "N"; // Assume not needed, since we already printed our own receipt.
		}
	}
}
