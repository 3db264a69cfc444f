/*
 * Holds the options for a journal close as a JSON object. Every flag starts false and the sales
 * tax liability starts at zero, so a payload that omits a field keeps that default.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	[JsonObject]
	public class JournalCloseParameters
	{
		[JsonConstructor]
		public JournalCloseParameters()
		{
			AutoPostSalesTax = false;
			SalesTaxLiability = 0.0;
			SubAccountInventory = false;
			IncludeInventoryAdjustments = false;
			SoftClose = false;
		}
		
		[JsonProperty]
		public bool AutoPostSalesTax { get; set; }
		
		[JsonProperty]
		public double SalesTaxLiability { get; set; }
		
		[JsonProperty]
		public bool SubAccountInventory { get; set; }
		
		[JsonProperty]
		public bool IncludeInventoryAdjustments { get; set; }
		
		[JsonProperty]
		public bool SoftClose { get; set; }
	}
}
