/*
 * Turns a refund receipt data row into JSON in two shapes. ReceiptForRefundJsonModel keeps the
 * payment date as a Date written through ZenlavoDateConverter, and
 * ReceiptForRefundJsonModel_Clarion stores it as an int from ToClarionInt. Both copy the row's
 * invoice, customer, amount and card fields, and both expose CardInformation as a view over Token.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.GridDataSources
{
	[JsonObject]
	public class ReceiptForRefundJsonModel
	{
		[JsonConstructor]
		private ReceiptForRefundJsonModel()
		{
			InvoiceNumber = "";
			PaymentDate = null;
			Amount = 0;
			Token = "";
			RetRef = "";
			BillingZip = "";
			Expiry = "";
			Customer = "";
		}

		public ReceiptForRefundJsonModel(ReceiptForRefundDataRow r)
			: this()
		{
			// A null row keeps every string empty, the date null and the amount 0.
			if(r != null)
			{
				InvoiceNumber = r.Inv_Num;
				PaymentDate = r.Pay_Date;
				Amount = r.Amount;
				Token = r.TokenStr;
				RetRef = r.RetRef;
				BillingZip = r.BillingZip;
				Expiry = r.Expiry;
				Customer = r.Cust_Name;
			}
		}

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		public string Customer { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PaymentDate { get; set; }

		[JsonProperty]
		public double Amount { get; set; }

		[JsonProperty]
		public string CardInformation
		{
			// Reading returns what TokenInfo.GetAliasFromToken gives for Token, while writing
			// replaces Token itself. When JSON carries both CardInformation and Token, whichever
			// one Newtonsoft reads last decides the stored token.
			get { return TokenInfo.GetAliasFromToken(Token); }
			set { Token = value; }
		}

		[JsonProperty]
		public string RetRef { get; set; }
		[JsonProperty]
		public string Token { get; set; }
		[JsonProperty]
		public string BillingZip { get; set; }
		[JsonProperty]
		public string Expiry { get; set; }
	}

	[JsonObject]
	public class ReceiptForRefundJsonModel_Clarion
	{
		private ReceiptForRefundJsonModel_Clarion()
		{
			InvoiceNumber = "";
			PaymentDate = 0;
			Amount = 0;
			Token = "";
			RetRef = "";
			BillingZip = "";
			Expiry = "";
			Customer = "";
		}

		public ReceiptForRefundJsonModel_Clarion(ReceiptForRefundDataRow r)
			: this()
		{
			if(r != null)
			{
				InvoiceNumber = r.Inv_Num;
				// A null payment date is not converted and leaves PaymentDate at the 0 set by the
				// private constructor.
				if(r.Pay_Date != null)
				{
					PaymentDate = r.Pay_Date.ToClarionInt();
				}
				Amount = r.Amount;
				Token = r.TokenStr;
				RetRef = r.RetRef;
				BillingZip = r.BillingZip;
				Expiry = r.Expiry;
				Customer = r.Cust_Name;
			}
		}

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		public string Customer { get; set; }

		[JsonProperty]
		public int PaymentDate { get; set; }

		[JsonProperty]
		public double Amount { get; set; }

		[JsonProperty]
		public string CardInformation
		{
			get { return TokenInfo.GetAliasFromToken(Token); }
			set { Token = value; }
		}

		[JsonProperty]
		public string RetRef { get; set; }
		[JsonProperty]
		public string Token { get; set; }
		[JsonProperty]
		public string BillingZip { get; set; }
		[JsonProperty]
		public string Expiry { get; set; }
	}
}
