/*
 * Refund receipt search values read from JSON; with no constructor, omitted strings stay null and
 * numbers stay zero.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class ReceiptsForCreditCardRefundFindJsonModel
	{
		[JsonProperty]
		public string InvoiceNumber { get; set; }
		[JsonProperty]
		public string LastFour { get; set; }
		[JsonProperty]
		public int Store { get; set; }
		[JsonProperty]
		public double Amount { get; set; }
	}
}
