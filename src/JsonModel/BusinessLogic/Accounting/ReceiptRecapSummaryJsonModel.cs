/*
 * Copies a receipt recap summary into a JSON shape: the pay date and receipt number ranges, the
 * cash, check, card, fee, deposit and discount totals, and the flag for showing the credit fee.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.Reports;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.BusinessLogic.Accounting {

	public class ReceiptRecapSummaryJsonModel
	{

		[JsonProperty] public ValueRange<Date> PayDateRange  { get; set; }
		[JsonProperty] public ValueRange<int> ReceiptNumberRange { get; set; }
		[JsonProperty] public double TotalCash { get; set; }
		[JsonProperty] public double TotalCheck { get; set; }
		[JsonProperty] public double TotalCard { get; set; }
		[JsonProperty] public double TotalReceipts { get; set; }
		[JsonProperty] public double TotalCreditCardfee { get; set; }
		[JsonProperty] public double NetDeposit { get; set; }
		[JsonProperty] public double DiscountsApplied { get; set; }
		[JsonProperty] public bool ShowCreditFee { get; set; }

		/// <summary>
		/// Json.NET uses this constructor; it sets both ranges to null and every total to zero
		/// before the JSON values are applied.
		/// </summary>
		[JsonConstructor]
		private ReceiptRecapSummaryJsonModel() {
			PayDateRange = null;
			ReceiptNumberRange = null;
			TotalCash = 0.0;
			TotalCheck = 0.0;
			TotalCard = 0.0;
			TotalReceipts = 0.0;
			TotalCreditCardfee = 0.0;
			NetDeposit = 0.0;
			DiscountsApplied = 0.0;
			ShowCreditFee = false;
		}

		/// <summary>
		/// Copies each field one to one. A null summary throws NullReferenceException, and the two
		/// ranges are the same objects the summary holds, not copies.
		/// </summary>
		public ReceiptRecapSummaryJsonModel(ReceiptRecapSummary summary) {
			PayDateRange = summary.PayDateRange;
			ReceiptNumberRange = summary.ReceiptNumberRange;
			TotalCash = summary.TotalCash;
			TotalCheck = summary.TotalCheck;
			TotalCard = summary.TotalCard;
			TotalReceipts = summary.TotalReceipts;
			TotalCreditCardfee = summary.TotalCreditCardfee;
			NetDeposit = summary.NetDeposit;
			DiscountsApplied = summary.DiscountsApplied;
			ShowCreditFee = summary.ShowCreditFee;
		}

	}

}
