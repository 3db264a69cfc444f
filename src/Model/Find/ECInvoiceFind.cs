/*
 * Builds the search filter for invoice headers in ECInvoiceH. Reset returns the status to Unknown,
 * nulls the text criteria and gives each date range a new range object. ApplyFilters turns the
 * status into an equality clause, each text field into a LIKE clause and each date range into a
 * range clause.
 */
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Find
{
	public class ECInvoiceFind : AbstractFindFilter
	{
		//
		//Constructors
		//
		public ECInvoiceFind() : base("rf_fv_ECInvoiceH", "[ECInvoiceH].[Seq_Num]", "ECI")
		{
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return "[ECInvoiceH].[Seq_Num]"; } }

		//
		//Reset
		//
		public override void Reset()
		{
			// Unknown stands for any status: while it is set, ApplyFilters adds no status clause.
			Status = ECInvoiceStatus.Unknown;

			SenderID = null;
			InvoiceNumber = null;
			// Because these are new range objects rather than null, ApplyFilters always passes a
			// non-null range to AddRangeClause.
			InvoiceDate = new ValueRange<Date>();
			PurchaseOrderNumber = null;
			PurchaseOrderDate = new ValueRange<Date>();
			AccountNumber = null;
			ShipToName = null;
			BillOfLading = null;
			DueDate = new ValueRange<Date>();
		}

		/// <summary>
		/// Clauses are added in a fixed order, one per criterion. Only Status is checked here; the
		/// other values are passed on as they stand.
		/// </summary>
		protected override void ApplyFilters()
		{
			//Status
			if (Status != ECInvoiceStatus.Unknown)
				AddEqualsClause("[Status]", ECInvoiceStatusHelper.Get(Status));

			//SenderID
			AddLikeClause("[SenderID]", SenderID, false, false, true);

			//Invoice Number
			AddLikeClause("[Invoice_Num]", InvoiceNumber, false, false, true);

			//Invoice Date
			AddRangeClause("[Invoice_Date]", InvoiceDate);

			//PO Number
			AddLikeClause("[PurOrder_Num]", PurchaseOrderNumber, false, false, true);

			//PO Date
			AddRangeClause("[PurOrder_Date]", PurchaseOrderDate);

			//Account Number
			AddLikeClause("[Account_Num]", AccountNumber, false, false, true);

			//ShipTo Name
			AddLikeClause("[ShipTo_Name]", ShipToName, false, false, true);

			//BOL Number
			AddLikeClause("[BOL_Num]", BillOfLading, false, false, true);

			//Due Date
			AddRangeClause("[Net_Due_Date]", DueDate);
		}

		//
		//Values
		//
		public ECInvoiceStatus Status { get; set; }

		public string SenderID { get; set; }
		public string InvoiceNumber { get; set; }
		public ValueRange<Date> InvoiceDate { get; set; }
		public string PurchaseOrderNumber { get; set; }
		public ValueRange<Date> PurchaseOrderDate { get; set; }
		public string AccountNumber { get; set; }
		public string ShipToName { get; set; }
		public string BillOfLading { get; set; }
		public ValueRange<Date> DueDate { get; set; }
	}
}
