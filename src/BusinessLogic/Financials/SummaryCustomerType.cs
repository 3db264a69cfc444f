/*
 * Builds sales summary rows per customer type plus one overall row. GetSummaryByCustomerType sets
 * the filter to subtotal by customer type, fetches the base SummarySales rows, and copies each
 * into a SummaryCustomerType with the type's full name. Meanwhile it sums the money totals into
 * the overall row, whose percentages are then recomputed from those sums.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Financials
{
	// ================================================================================
	public class SummaryCustomerType : SummarySales
	// ================================================================================
	{
		// ========================================================
		public string CustomerTypeFullName { get; set; }
		// ========================================================

		// ========================================================
		public SummaryCustomerType()
		// ========================================================
		{
			// Zero type and empty name until GetSummaryByCustomerType fills them in.
			CustomerType = 0;
			CustomerTypeFullName = "";
		}
		// ========================================================

		// ========================================================
		public static new List<SummaryCustomerType> GetSummaryByCustomerType(SummaryFind inFind)
		// ========================================================
		{
			List<SummaryCustomerType> returnValue = new List<SummaryCustomerType>();

			// This changes the caller's SummaryFind object, so the caller sees SubTotaledBy set to
			// CustomerType afterwards.
			inFind.SubTotaledBy = Zenlavo.BusinessLogic.SalesReports.Common.SubTotalField.CustomerType;

			List<SummarySales> summarySales = SummarySales.GetSalesSummary(inFind);

			SummaryCustomerType overall = new SummaryCustomerType();
			// The value -1 and the OVERALL label set the totals row apart from the per-type rows,
			// which use the type number as SubTotalValue.
			overall.CustomerType = -1;
			overall.SubTotalValue = "OVERALL";

			foreach (SummarySales cust in summarySales)
			{
				// totals
				overall.NetSales += cust.NetSales;
				overall.NetCost += cust.NetCost;
				overall.OrderTotal += cust.OrderTotal;
				overall.GrossProfit += cust.GrossProfit;
				overall.PreviousNetSales += cust.PreviousNetSales;
				overall.PreviousNetCost += cust.PreviousNetCost;
				overall.PreviousOrderTotal += cust.PreviousOrderTotal;
				overall.PreviousGrossProfit += cust.PreviousGrossProfit;

				SummaryCustomerType customer = new SummaryCustomerType();

				customer.CustomerType = cust.CustomerType;
				customer.CustomerTypeFullName = JobType.GetCustomerTypeFullName(cust.CustomerType);
				customer.SubTotalValue = cust.CustomerType.ToString();
				customer.NetSales = cust.NetSales;
				customer.NetCost = cust.NetCost;
				customer.OrderTotal = cust.OrderTotal;
				customer.GrossProfit = cust.GrossProfit;
				customer.PreviousNetSales = cust.PreviousNetSales;
				customer.PreviousNetCost = cust.PreviousNetCost;
				customer.PreviousOrderTotal = cust.PreviousOrderTotal;
				customer.PreviousGrossProfit = cust.PreviousGrossProfit;
				customer.GrossMargin = cust.GrossMargin;
				customer.PreviousGrossMargin = cust.PreviousGrossMargin;
				customer.NetSalesChange = cust.NetSalesChange;
				customer.GrossMarginChange = cust.GrossMarginChange;
				customer.GrossProfitChange = cust.GrossProfitChange;

				returnValue.Add(customer);
			}

			// The overall margin comes from summed profit over summed sales, not from averaging
			// the per-type margins. For example, 40000 profit on 100000 sales gives 40.00, and
			// zero sales give 0.
			if (overall.NetSales != 0)
				overall.GrossMargin = MathHelper.Round((overall.GrossProfit / overall.NetSales) * 100, 2);
			else
				overall.GrossMargin = 0;

			if (overall.PreviousNetSales != 0)
				overall.PreviousGrossMargin = MathHelper.Round((overall.PreviousGrossProfit / overall.PreviousNetSales) * 100, 2);
			else
				overall.PreviousGrossMargin = 0;

			// Percent growth in sales: 100000 now against 90000 before gives 11.11; with no
			// previous sales the change is 0.
			if (overall.PreviousNetSales != 0)
				overall.NetSalesChange = MathHelper.Round(((overall.NetSales - overall.PreviousNetSales) / overall.PreviousNetSales) * 100, 2);
			else
				overall.NetSalesChange = 0;

			overall.GrossMarginChange = MathHelper.Round(overall.GrossMargin - overall.PreviousGrossMargin, 2);
			// Unlike the other changes, this is an absolute amount, not a percentage.
			overall.GrossProfitChange = MathHelper.Round(overall.GrossProfit - overall.PreviousGrossProfit, 2);

			// The totals row is appended last and only when there is at least one per-type row.
			if (summarySales.Count > 0)
				returnValue.Add(overall);

			return returnValue;
		}
		// ========================================================

		// ========================================================
		public override bool ShouldSerializePreviousNetSales()
		// ========================================================
		{
			// Json.NET calls ShouldSerialize methods by property name, so returning true makes it
			// always write PreviousNetSales for this type; the same holds below for
			// PreviousGrossMargin.
			return true;
		}
		// ========================================================

		// ========================================================
		public override bool ShouldSerializePreviousGrossMargin()
		// ========================================================
		{
			return true;
		}
		// ========================================================
	}
	// ================================================================================
}
