/*
 * Holds a flat copy of a ReceiptFindDataRow's values for Newtonsoft.Json, which serializes the
 * [JsonProperty] members and rebuilds instances through the private constructor marked
 * [JsonConstructor]. The public constructor first runs that private one to set defaults, then
 * copies from the row. While copying it joins the discount account and its name into one string
 * and replaces a null user. SeqNum, ActName and DiscountAccount are not separate members; the
 * row's combined description and the joined account string stand in for them. PaymentType goes
 * through ZenlavoEnumConverter, whose attribute is given ReceiptType.Unknown as a constructor
 * argument.
 */
using System.Linq;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.GridDataSources
{
	/// <summary>
	/// The intented use of this class is to facilitate converting the ReceiptFindDataRow into a JSON object
	/// suitable for transport and consumption by the web services.
	/// <para>Update 03/29/22 properties all use full name abbreviation codes and converted to StaticIntHelperDictionary removal with built in enum conversion</para>
	/// </summary>
	public class ReceiptFindDataRowJsonModel
	{
		#region Properties

		[JsonProperty]
		public string CustomerName { get; set; }

		[JsonProperty]
		public int ReceiptNumber { get; set; }

		/// <summary>
		/// Each Date member is written and read through ZenlavoDateConverter instead of
		/// Newtonsoft's default handling of the type.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PayDate { get; set; }

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date OrderDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DeliveryDate { get; set; }

		[JsonProperty]
		public double CashAmount { get; set; }

		[JsonProperty]
		public double CheckAmount { get; set; }

		[JsonProperty]
		public double CardAmount { get; set; }

		[JsonProperty]
		public double PreviousBalance { get; set; }

		[JsonProperty]
		public double TotalPayment { get; set; }

		[JsonProperty]
		public double DiscountAmount { get; set; }

		[JsonProperty]
		public double Balance { get; set; }

		[JsonProperty]
		public string Store { get; set; }

		[JsonProperty]
		public string Reference { get; set; }

		[JsonProperty]
		public string CheckNumber { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		[JsonProperty]
		public string Token { get; set; }

		[JsonProperty]
		public string ApprovalCode { get; set; }

		[JsonProperty]
		public string User { get; set; }

		[JsonProperty]
		public double MaterialOnly { get; set; }

		[JsonProperty]
		public double Labor { get; set; }

		[JsonProperty]
		public double SalesTax { get; set; }

		[JsonProperty]
		public double InvoiceTotal { get; set; }

		[JsonProperty]
		public double HeaderDiscountAmount { get; set; }

		[JsonProperty]
		public double HeaderTotalPayment { get; set; }

		[JsonProperty]
		public double HeaderBalance { get; set; }

		[JsonProperty]
		public string JobName { get; set; }

		[JsonProperty]
		public string DiscountAccountString { get; set; }

		[JsonProperty]
		public string ReceiptSequenceDescription { get; set; }

		//backend uses seqnum,receiptdescription, frontend combines for presentation so background can use where clause for seqnum 

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ReceiptType.Unknown)]
		public ReceiptType PaymentType { get; set; }

		[JsonProperty]
		public string Telephone1 { get; set; }

		[JsonProperty]
		public string RetRef { get; set; }

		[JsonProperty]
		public double CreditCardFee { get; set; }

		[JsonProperty]
		public double FinanceCharge { get; set; }

		[JsonProperty]
		public string BillReferenceNumber { get; set; }

		[JsonProperty]
		public string StoreCaptionLong { get; set; }

		[JsonProperty]
		public string StoreCaptionShort { get; set; }

		#endregion

		/// <summary>
		/// During deserialization Newtonsoft calls this constructor first. A member named in the
		/// JSON then overwrites its default, and a missing one keeps it. Telephone1 is not set
		/// here, so it stays null when the JSON omits it.
		/// </summary>
		[JsonConstructor]
		private ReceiptFindDataRowJsonModel()
		{
			this.CustomerName = "";
			this.ReceiptNumber = 0;
			this.PayDate = null;
			this.InvoiceNumber = "";
			this.OrderDate = null;
			this.DeliveryDate = null;
			this.CashAmount = 0.0;
			this.CheckAmount = 0.0;
			this.CardAmount = 0.0;
			this.PreviousBalance = 0.0;
			this.TotalPayment = 0.0;
			this.DiscountAmount = 0.0;
			this.Balance = 0.0;
			this.Store = "";
			this.Reference = "";
			this.CheckNumber = "";
			this.Comments = "";
			this.Token = "";
			this.ApprovalCode = "";
			this.User = "";
			this.MaterialOnly = 0.0;
			this.Labor = 0.0;
			this.SalesTax = 0.0;
			this.InvoiceTotal = 0.0;
			this.HeaderDiscountAmount = 0.0;
			this.HeaderTotalPayment = 0.0;
			this.HeaderBalance = 0.0;
			this.JobName = "";
			this.DiscountAccountString = "";
			this.ReceiptSequenceDescription = "";

			// The default matches the ReceiptType.Unknown value handed to ZenlavoEnumConverter in
			// the PaymentType attribute.
			this.PaymentType = ReceiptType.Unknown;
			this.RetRef = "";
			this.CreditCardFee = 0.0;
			this.FinanceCharge = 0.0;
			this.BillReferenceNumber = "";
			this.StoreCaptionLong = "";
			this.StoreCaptionShort = "";
		}

		/// <summary>
		/// Because this chains to this(), a null row yields an object that holds only the defaults
		/// instead of throwing.
		/// </summary>
		public ReceiptFindDataRowJsonModel(ReceiptFindDataRow r) : this()
		{
			if (r != null)
			{
				CustomerName = r.CustomerName;
				ReceiptNumber = r.ReceiptNumber;
				PayDate = r.PayDate;
				InvoiceNumber = r.InvoiceNumber;
				OrderDate = r.OrderDate;
				DeliveryDate = r.DeliveryDate;
				CashAmount = r.CashAmount;
				CheckAmount = r.CheckAmount;
				CardAmount = r.CardAmount;
				PreviousBalance = r.PreviousBalance;
				TotalPayment = r.TotalPayment;
				DiscountAmount = r.DiscountAmount;
				Balance = r.Balance;
				Store = r.Store;
				Reference = r.Reference;
				CheckNumber = r.CheckNumber;
				Comments = r.Comments;
				Token = r.Token;
				ApprovalCode = r.ApprovalCode;
				//Bug fix from <= 10/05/2016: no user recorded, had error in foreground
				if (r.User == null)
				{
					// Only a null User is replaced with this text. An empty string is copied
					// unchanged.
					User = "**Unknown**";
				}
				else
				{
					User = r.User;
				}
				MaterialOnly = r.MaterialOnly;
				Labor = r.Labor;
				SalesTax = r.SalesTax;
				InvoiceTotal = r.InvoiceTotal;
				HeaderDiscountAmount = r.HeaderDiscountAmount;
				HeaderTotalPayment = r.HeaderTotalPayment;
				HeaderBalance = r.HeaderBalance;
				JobName = r.JobName;
				//Bug fix from <= 10/25/2016: no actName recorded, had error in foreground
				if (r.ActName == null)
				{
					// Example: DiscountAccount 4000 with ActName Sales gives 4000-Sales, and a
					// null ActName gives 4000-**Invalid Account**. A null DiscountAccount leaves
					// nothing before the dash, because C# string concatenation treats null as
					// empty.
					DiscountAccountString = (r.DiscountAccount + "-**Invalid Account**");
				}
				else
				{
					DiscountAccountString = (r.DiscountAccount + "-" + r.ActName);
				}
				// This copies the row's already combined text, such as 007-Cash, so the JSON
				// carries no separate sequence number.
				ReceiptSequenceDescription = r.ReceiptDescription;
				Telephone1 = r.Telephone1;
				RetRef = r.RetRef;
				PaymentType = r.PaymentType;
				CreditCardFee = r.CreditCardFee;
				FinanceCharge = r.FinanceCharge;
				BillReferenceNumber = r.BillReferenceNumber;
				StoreCaptionLong = r.StoreCaptionLong;
				StoreCaptionShort = r.StoreCaptionShort;
			}
		}
	}
}
