/*
 * Holds the filter for sales summaries and turns it into WHERE conditions. Reset sets the
 * defaults, the copy constructor takes over another filter's values, and ApplyFilters appends
 * range, IN and fixed conditions to the base class's SqlCommand text. Every column it names is
 * prefixed with A.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Financials
{
	// ================================================================================
	public class SummaryFind : AbstractFindFilter
	// ================================================================================
	{
		// ========================================================
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), SaleStatus.Written)]
		public SaleStatus SaleStatus { get; set; }
		[JsonProperty]
		public ValueRange<Date> DateRange { get; set; }
		[JsonProperty]
		public List<int> Stores { get; set; }
		[JsonProperty]
		public List<string> Salespersons { get; set; }
		[JsonProperty]
		public List<int> CustomerTypes { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), SubTotalField.None)]
		public SubTotalField SubTotaledBy { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ClaimsFlag.OrdersOnly)]
		public ClaimsFlag IncludeClaimsFlag { get; set; }
		[JsonProperty]
		public bool IncludeFreight { get; set; }
		[JsonProperty]
		public bool IncludeLoad { get; set; }
		[JsonProperty]
		public bool IncludeOverhead { get; set; }
		// ========================================================

		// ========================================================
		[JsonIgnore]
		protected override string RefreshListColumn { get { return null; } } // not used
		// ========================================================

		// ========================================================
		public SummaryFind()
			: base(null, null, "A", null)
		// ========================================================
		{
			// A new filter starts with Written status, empty lists, no subtotal, orders only, and
			// every Include flag false.
			Reset();
		}
		// ========================================================

		// ========================================================
		public SummaryFind(SummaryFind inCopy)
			: base(null, null, "A", null)
		// ========================================================
		{
			// The range and lists are shared with inCopy, not copied.
			this.SaleStatus = inCopy.SaleStatus;
			this.DateRange = inCopy.DateRange;
			this.Stores = inCopy.Stores;
			this.Salespersons = inCopy.Salespersons;
			this.CustomerTypes = inCopy.CustomerTypes;
			this.IncludeClaimsFlag = inCopy.IncludeClaimsFlag;
			this.SubTotaledBy = inCopy.SubTotaledBy;
			this.IncludeFreight = inCopy.IncludeFreight;
			this.IncludeLoad = inCopy.IncludeLoad;
			this.IncludeOverhead = inCopy.IncludeOverhead;
		}
		// ========================================================

		// ========================================================
		public override void Reset()
		// ========================================================
		{
			SaleStatus = SaleStatus.Written;
			// Lists are created empty rather than null because ApplyFilters reads their Count.
			DateRange = new ValueRange<Date>();
			Stores = new List<int>();
			Salespersons = new List<string>();
			CustomerTypes = new List<int>();
			SubTotaledBy = SubTotalField.None;
			IncludeClaimsFlag = ClaimsFlag.OrdersOnly;
			IncludeFreight = false;
			IncludeLoad = false;
			IncludeOverhead = false;
		}
		// ========================================================

		// ========================================================
		protected override void ApplyFilters()
		// ========================================================
		{
			// Delivered sales are filtered on the delivery date, and every other status on the
			// invoice date.
			if (SaleStatus == SaleStatus.Delivered)
				AddRangeClause("A.[Del_Date]", DateRange, false);
			else
				AddRangeClause("A.[Inv_Date]", DateRange, false);

			// An empty list adds no condition, so it means no restriction on that column.
			if (Stores.Count > 0)
			{
				AddInClause("A.[Store]", Stores, true, false);
			}
			if (Salespersons.Count > 0)
			{
				// The parentheses keep the OR between Salesman1 and Salesman2 together, so a sale
				// matches when either salesperson is in the list without loosening the other AND
				// conditions.
				SqlCommand.CommandText += " AND (";
				AddInClause("A.[Salesman1]", Salespersons, false);
				SqlCommand.CommandText += " OR ";
				AddInClause("A.[Salesman2]", Salespersons, false);
				SqlCommand.CommandText += ")";
			}
			if (CustomerTypes.Count > 0)
			{
				AddInClause("A.[Job_Type]", CustomerTypes, true, false);
			}
			// Both adds L to the order types, OrdersOnly leaves L out, and ClaimsOnly keeps only
			// L. Any other flag value adds no type condition.
			switch (IncludeClaimsFlag)
			{
				case ClaimsFlag.Both:
					SqlCommand.CommandText += " AND A.[Inv_Type] in ('','L','O','W','A','C') ";
					break;
				case ClaimsFlag.OrdersOnly:
					SqlCommand.CommandText += " AND A.[Inv_Type] in ('','O','W','A','C') ";
					break;
				case ClaimsFlag.ClaimsOnly:
					SqlCommand.CommandText += " AND A.[Inv_Type] = 'L' ";
					break;
			}

			// Voided sales are excluded whatever the other settings are.
			SqlCommand.CommandText += " AND A.[Voided] = 0";
		}
		// ========================================================
	}
	// ================================================================================
}
