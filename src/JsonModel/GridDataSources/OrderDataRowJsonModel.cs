/*
 * Flattens an order grid row (OrderDataRow) into a snapshot that Newtonsoft.Json can serialize and
 * read back. The public constructor first runs the private parameterless one, so every property
 * starts at a blank default, and then it overwrites each property from the source row. Only the
 * two telephone numbers and the note and attachment counts are changed on the way; every other
 * value is copied as is. Deserialization goes through the same private constructor and then fills
 * the private setters marked with JsonProperty. Equality, hashing and the text form all rest on
 * OrderNumber alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
	[JsonObject]
	public class OrderDataRowJsonModel
	{
		/// <summary>
		/// Newtonsoft.Json uses this constructor when reading JSON, and the public constructor
		/// chains to it. It sets non-null defaults, so a field missing from the JSON, or a null
		/// source row, ends up as an empty string, zero, false or a null date instead of a null
		/// string.
		/// </summary>
		[JsonConstructor]
		private OrderDataRowJsonModel()
		{
			SeqNum = 0;

			OrderNumber = "";
			CustomerName = "";
			CustomerAddress1 = "";
			CustomerAddress2 = "";
			CustomerCity = "";
			CustomerState = "";
			CustomerZip = "";
			CustomerCounty = "";

			ShipToName = "";
			ShipToAddress1 = "";
			ShipToAddress2 = "";
			ShipToCity = "";
			ShipToState = "";
			ShipToZip = "";
			ShipCounty = "";
			// Date-typed properties default to null rather than to some sentinel date, so "no
			// date" stays distinguishable from a real one.
			DeliveryDate = null;

			PONumber = "";
			// This default matches the fallback value passed to the converter on the InvoiceType
			// property, so a fresh model and the converter start from the same invoice type.
			InvoiceType = InvoiceType.OriginalInvoice;
			JobNumber = "";
			Telephone1 = "";
			Telephone2 = "";

			CustomerType = "";
			OrderDate = null;
			EstimatedDeliveryDate = null;
			DateEntered = null;

			AdSource = "";
			OrderType = "";
			ContractType = "";
			ServiceType = "";
			Balance = 0;
			OrderTotal = 0;
			CustomerSeqNum = 0;
			MeasureDate = null;
			SalesPerson1 = "";
			SalesPerson2 = "";
			Store = 0;
			GrandOrderTotal = 0;
			TotalPaid = 0;
			InvoiceDate = null;
			IncludesCreditMemos = false;
			IncludesAddOns = false;
			OnHold = false;
			Occupied = false;
			ERRM = false;
			ClosedDate = null;
			AgeFrom = null;
			Voided = false;
			Email = "";
			HasLines = false;
			HasJobCost = false;
			HasReceipts = false;
			HasNotes = false;
			HasAttachments = false;

			StoreCaptionLong = "";
			StoreCaptionShort = "";

			BillingGroup = 0;

			Exported = false;
		}

		/// <summary>
		/// A null row is accepted. The body is skipped and the defaults from the private
		/// constructor stand, which gives an empty model instead of an exception.
		/// </summary>
		public OrderDataRowJsonModel(OrderDataRow orderDataRow) : this()
		{
			if (orderDataRow != null)
			{
				SeqNum = orderDataRow.SeqNum;

				OrderNumber = orderDataRow.OrderNumber;
				CustomerName = orderDataRow.CustomerName;
				CustomerAddress1 = orderDataRow.CustomerAddress1;
				CustomerAddress2 = orderDataRow.CustomerAddress2;
				CustomerCity = orderDataRow.CustomerCity;
				CustomerState = orderDataRow.CustomerState;
				CustomerZip = orderDataRow.CustomerZip;
				CustomerCounty = orderDataRow.CustomerCounty;

				ShipToName = orderDataRow.ShipToName;
				ShipToAddress1 = orderDataRow.ShipToAddress1;
				ShipToAddress2 = orderDataRow.ShipToAddress2;
				ShipToCity = orderDataRow.ShipToCity;
				ShipToState = orderDataRow.ShipToState;
				ShipToZip = orderDataRow.ShipToZip;
				ShipCounty = orderDataRow.ShipCounty;
				DeliveryDate = orderDataRow.DeliveryDate;

				PONumber = orderDataRow.PONumber;
				InvoiceType = orderDataRow.InvoiceType;
				JobNumber = orderDataRow.JobNumber;
				// Both telephones pass through Customer.UnFormatTelephone before they are stored.
				// The JSON therefore holds that helper's output rather than the row's own text.
				Telephone1 = Zenlavo.Model.Common.Customer.UnFormatTelephone(orderDataRow.Telephone1);
				Telephone2 = Zenlavo.Model.Common.Customer.UnFormatTelephone(orderDataRow.Telephone2);

				CustomerType = orderDataRow.CustomerType;
				OrderDate = orderDataRow.OrderDate;
				EstimatedDeliveryDate = orderDataRow.EstimatedDeliveryDate;
				DateEntered = orderDataRow.DateEntered;

				AdSource = orderDataRow.AdSource;
				OrderType = orderDataRow.OrderType;
				ContractType = orderDataRow.ContractType;
				ServiceType = orderDataRow.ServiceType;
				Balance = orderDataRow.Balance;
				OrderTotal = orderDataRow.OrderTotal;
				CustomerSeqNum = orderDataRow.CustomerSeqNum;
				MeasureDate = orderDataRow.MeasureDate;
				SalesPerson1 = orderDataRow.SalesPerson1;
				SalesPerson2 = orderDataRow.SalesPerson2;
				Store = orderDataRow.Store;
				GrandOrderTotal = orderDataRow.GrandOrderTotal;
				TotalPaid = orderDataRow.TotalPaid;
				InvoiceDate = orderDataRow.InvoiceDate;
				IncludesCreditMemos = orderDataRow.IncludesCreditMemos;
				IncludesAddOns = orderDataRow.IncludesAddOns;
				OnHold = orderDataRow.OnHold;
				Occupied = orderDataRow.Occupied;
				ERRM = orderDataRow.ERRM;
				ClosedDate = orderDataRow.ClosedDate;
				AgeFrom = orderDataRow.AgeFrom;
				Voided = orderDataRow.Voided;
				Email = orderDataRow.Email;
				HasLines = orderDataRow.HasLines;
				HasJobCost = orderDataRow.HasJobCost;
				HasReceipts = orderDataRow.HasReceipts;
				// The source holds numbers for notes and attachments, and any value above zero
				// becomes true. For example, 3 gives true, while 0 or a negative value gives
				// false.
				HasNotes = orderDataRow.HasNotes > 0;
				HasAttachments = orderDataRow.HasAttachments > 0;

				StoreCaptionLong = orderDataRow.StoreCaptionLong;
				StoreCaptionShort = orderDataRow.StoreCaptionShort;

				BillingGroup = orderDataRow.BillingGroup;

				Exported = orderDataRow.Exported;
			}
		}

		/// <summary>
		/// The private setters keep the model read-only to callers. The JsonProperty attribute is
		/// what lets Newtonsoft.Json assign them during deserialization.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public string OrderNumber { get; private set; }

		[JsonProperty]
		public string CustomerName { get; private set; }

		[JsonProperty]
		public string CustomerAddress1 { get; private set; }

		[JsonProperty]
		public string CustomerAddress2 { get; private set; }

		[JsonProperty]
		public string CustomerCity { get; private set; }

		[JsonProperty]
		public string CustomerState { get; private set; }

		[JsonProperty]
		public string CustomerZip { get; private set; }

		[JsonProperty]
		public string CustomerCounty { get; private set; }

		[JsonProperty]
		public string ShipToName { get; private set; }

		[JsonProperty]
		public string ShipToAddress1 { get; private set; }

		[JsonProperty]
		public string ShipToAddress2 { get; private set; }

		[JsonProperty]
		public string ShipToCity { get; private set; }

		[JsonProperty]
		public string ShipToState { get; private set; }

		[JsonProperty]
		public string ShipToZip { get; private set; }

		[JsonProperty]
		public string ShipCounty { get; private set; }

		[JsonProperty]
		public Date DeliveryDate { get; private set; }

		[JsonProperty]
		public string PONumber { get; private set; }

		/// <summary>
		/// OriginalInvoice is handed to the custom converter as a constructor argument, the same
		/// value that the private constructor uses as the default.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
		public InvoiceType InvoiceType { get; private set; }

		[JsonProperty]
		public string JobNumber { get; private set; }

		[JsonProperty]
		public string Telephone1 { get; private set; }

		[JsonProperty]
		public string Telephone2 { get; private set; }

		[JsonProperty]
		public string CustomerType { get; private set; }

		[JsonProperty]
		public Date OrderDate { get; private set; }

		[JsonProperty]
		public Date EstimatedDeliveryDate { get; private set; }

		[JsonProperty]
		public Date DateEntered { get; private set; }

		[JsonProperty]
		public string AdSource { get; private set; }

		[JsonProperty]
		public string OrderType { get; private set; }

		[JsonProperty]
		public string ContractType { get; private set; }

		[JsonProperty]
		public string ServiceType { get; private set; }

		[JsonProperty]
		public double Balance { get; private set; }

		[JsonProperty]
		public double OrderTotal { get; private set; }

		[JsonProperty]
		public int CustomerSeqNum { get; private set; }

		[JsonProperty]
		public Date MeasureDate { get; private set; }

		[JsonProperty]
		public string SalesPerson1 { get; private set; }

		[JsonProperty]
		public string SalesPerson2 { get; private set; }

		[JsonProperty]
		public int Store { get; private set; }

		[JsonProperty]
		public double GrandOrderTotal { get; private set; }

		[JsonProperty]
		public double TotalPaid { get; private set; }

		[JsonProperty]
		public Date InvoiceDate { get; private set; }

		[JsonProperty]
		public bool IncludesCreditMemos { get; private set; }

		[JsonProperty]
		public bool IncludesAddOns { get; private set; }

		[JsonProperty]
		public bool OnHold { get; private set; }

		[JsonProperty]
		public bool Occupied { get; private set; }

		[JsonProperty]
		public bool ERRM { get; private set; }

		[JsonProperty]
		public Date ClosedDate { get; private set; }

		[JsonProperty]
		public Date AgeFrom { get; private set; }

		[JsonProperty]
		public bool Voided { get; private set; }

		[JsonProperty]
		public string Email { get; private set; }

		[JsonProperty]
		public bool HasLines { get; private set; }

		[JsonProperty]
		public bool HasJobCost { get; private set; }

		[JsonProperty]
		public bool HasReceipts { get; private set; }

		[JsonProperty]
		public bool HasNotes { get; private set; }

		[JsonProperty]
		public bool HasAttachments { get; private set; }

		[JsonProperty]
		public string StoreCaptionLong { get; private set; }

		[JsonProperty]
		public string StoreCaptionShort { get; private set; }

		[JsonProperty]
		public int BillingGroup { get; private set; }

		[JsonProperty]
		public bool Exported { get; private set; }

		/// <summary>
		/// The text form is the order number alone, with no customer or total details.
		/// </summary>
		public override string ToString()
		{
			return OrderNumber;
		}

		/// <summary>
		/// Two models are equal when their OrderNumber strings match, whatever their other fields
		/// hold. For example, two snapshots of the same order with different balances compare
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is OrderDataRowJsonModel && ((OrderDataRowJsonModel)obj).OrderNumber == this.OrderNumber;
		}

		/// <summary>
		/// The hash uses the same OrderNumber as Equals, so models that compare equal also produce
		/// the same hash code in dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			return this.OrderNumber.GetHashCode();
		}
	}
}
