/*
 * Copies an order's computed totals from TotalInfo, along with the quote flag and invoice number
 * from the Order, into a flat JSON object. Several names change on the way: MatTotal becomes
 * MaterialOnly, SalesTax becomes CCTax and CARecycleFee becomes RecycleFee.
 */
#region

using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global"),
		JsonObject
	]
	public class LegacyTotal {
		[JsonConstructor]
		private LegacyTotal() {
			IsQuote = false;
			InvoiceNumber = "";
			MaterialOnly = 0;
			Labor = 0;
			MiscCharges = 0;
			CCTax = 0;
			MiscTax = 0;
			InvoiceTotal = 0;
			GrandInvoiceTotal = 0;
			Balance = 0;
			RecycleFee = 0;
		}

		/// <summary>
		/// This constructor does not chain to the private one, and sets every property itself. A
		/// null totalInfo or order throws on first access.
		/// </summary>
		public LegacyTotal([NotNull] TotalInfo totalInfo, [NotNull] Order order) {
			IsQuote = order.IsQuote;
			InvoiceNumber = order.Inv_Num;

			MaterialOnly = totalInfo.MatTotal;
			Labor = totalInfo.LaborTotal;
			MiscCharges = totalInfo.MiscCharge;
			CCTax = totalInfo.SalesTax;
			MiscTax = totalInfo.MiscTax;
			InvoiceTotal = totalInfo.InvTotal;
			GrandInvoiceTotal = totalInfo.GrandInvTotal;
			Balance = totalInfo.Balance;
			RecycleFee = totalInfo.CARecycleFee;
		}

		// ReSharper disable 9 times ConvertToAutoProperty
		[JsonProperty] public bool IsQuote { get; private set; }
		[JsonProperty] public string InvoiceNumber { get; private set; }

		[JsonProperty] public double MaterialOnly { get; private set; }
		[JsonProperty] public double Labor { get; private set; }
		[JsonProperty] public double MiscCharges { get; private set; }
		[JsonProperty] public double CCTax { get; private set; }
		[JsonProperty] public double MiscTax { get; private set; }

		[JsonProperty] public double InvoiceTotal { get; private set; }
		[JsonProperty] public double GrandInvoiceTotal { get; private set; }
		[JsonProperty] public double Balance { get; private set; }

		[JsonProperty] public double RecycleFee { get; private set; }

		[SuppressMessage("ReSharper", "BaseObjectToString")]
		public override string ToString() {
			return InvoiceNumber;
		}
	}
}
