/*
 * Flattens a receipt recap discount into a JSON shape, joining the account code and account name
 * into one string.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.Reports;

namespace Zenlavo.JsonModel.BusinessLogic.Accounting {

	public class ReceiptRecapDiscountJsonModel
	{

		[JsonProperty] public string Store { get; set; }
		[JsonProperty] public string ReceiptSequenceDescription { get; set; }
		[JsonProperty] public string AccountCode { get; set; }
		[JsonProperty] public double DiscountsApplied { get; set; }

		[JsonConstructor]
		private ReceiptRecapDiscountJsonModel() {
			AccountCode = null;
			DiscountsApplied = 0.0;
		}

		/// <summary>
		/// With a null model every property stays at its type default. Otherwise AccountCode
		/// becomes code, hyphen, name: code 4000 and name Discounts give 4000-Discounts, and a null
		/// name leaves a trailing hyphen.
		/// </summary>
		public ReceiptRecapDiscountJsonModel(ReceiptRecapDiscount inModel) {
			if(inModel != null) {
				Store = inModel.Store;
				ReceiptSequenceDescription = inModel.ReceiptSequenceDescription;
				AccountCode = inModel.AccountCode + "-" + inModel.AccountName;
				DiscountsApplied = inModel.DiscountsApplied;
			}
		}

	}

}
