/*
 * Saves orders, lines and job costs for a fresh salesperson and checks the totals that
 * SummarySales.GetSalesSummary returns for a range around today. Each test uses a new salesperson
 * name, so rows that other tests leave in the shared database stay out of its single summary row.
 * SaveOrder writes a header whose totals are materials plus labor and, when a quantity is given,
 * one line carrying the unit cost and freight.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zenlavo.BusinessLogic.Financials;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Financials
{
    [Collection("Database")]
    public class SalesSummaryTests
    {
        /// <summary>Saves an order written on the date, with one line of the given quantity, unit cost and unit freight.</summary>
        private static Header SaveOrder(string salesperson, Date written, double materials, double labor, double qty = 0, double unitCost = 0, double unitFreight = 0,
            Date delivered = null, string type = "", bool voided = false, bool second = false)
        {
            // The invoice number is the first 8 hex characters of a new Guid, uppercased; with
            // second set, the salesperson goes in the second slot behind "OTHER".
            Header order = new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(),
                Inv_Type = type,
                Cust_Name = "SUMMARY CUSTOMER",
                Salesman1 = second ? "OTHER" : salesperson,
                Salesman2 = second ? salesperson : "",
                Inv_Date = written,
                Del_Date = delivered,
                Voided = voided,
                Mat_Only = materials,
                Labor = labor,
                Inv_Total = materials + labor,
                Grand_Inv_Total = materials + labor
            };
            Assert.False(order.Save(true).IsError);
            // With qty 0 no line is saved, so such an order has no line cost; the delivered order
            // in the first test takes its cost from a JobCost record instead.
            if (qty != 0)
            {
                CustLine line = new CustLine { Inv_Num = order.Inv_Num, Inv_Type = "", Line_Num = 1, Pr_Code = "10", Qty = qty, Grs_Cost = unitCost, Freight = unitFreight, Line_Tot = materials };
                Assert.False(line.Save(true).IsError);
            }
            return order;
        }

        private static string NewSalesperson() => "SP " + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();

        /// <summary>
        /// The range runs from yesterday to tomorrow, so orders dated now fall inside it.
        /// </summary>
        private static SummaryFind Today(string salesperson) => new SummaryFind
        {
            DateRange = new ValueRange<Date>(Date.Now.AddDays(-1), Date.Now.AddDays(1)),
            Salespersons = new List<string> { salesperson }
        };

        [Fact]
        public void TheSummaryTotalsASalespersonsOrdersAgainstTheYearBefore()
        {
            string salesperson = NewSalesperson();
            // Worked totals: sales are 1000 + 1000 + 1000 = 3000. Cost is 10×30 plus 10×1 freight
            // (counted because IncludeFreight is set), then 20×25 = 500, then the delivered
            // order's job cost of 400 + 100, giving 1310. The margin is therefore (3000 − 1310) /
            // 3000 = 56.33 percent.
            SaveOrder(salesperson, Date.Now, 600, 400, qty: 10, unitCost: 30, unitFreight: 1);
            SaveOrder(salesperson, Date.Now, 1000, 0, qty: 20, unitCost: 25);
            Header delivered = SaveOrder(salesperson, Date.Now, 900, 100, delivered: Date.Now);
            Assert.False(new JobCost { Inv_Num = delivered.Inv_Num, Del_Date = Date.Now, MatCharge = 800, InstSvcCharge = 200, Tot_Sales = 1000, MatGrsCost = 400, RegLaborCost = 100 }.Save(true).IsError);
            // Dated a year back, this order falls outside the range but supplies the previous-year
            // figures: 500 in sales against 10×25 = 250 cost, a 50 percent margin. The expected
            // change of 500 is (3000 − 500) / 500 as a percentage.
            SaveOrder(salesperson, Date.Now.AddYears(-1), 500, 0, qty: 10, unitCost: 25);

            SummaryFind find = Today(salesperson);
            find.SubTotaledBy = SubTotalField.Salesperson;
            find.IncludeFreight = true;
            List<SummarySales> rows = SummarySales.GetSalesSummary(find);

            SummarySales row = Assert.Single(rows);
            Assert.Equal(salesperson, row.SubTotalValue);
            Assert.Equal(3000, row.NetSales);
            Assert.Equal(300 + 10 + 500 + 400 + 100, row.NetCost);
            Assert.Equal(56.33, row.GrossMargin);
            Assert.Equal(500, row.PreviousNetSales);
            Assert.Equal(50, row.PreviousGrossMargin);
            Assert.Equal(500, row.NetSalesChange);
        }

        [Theory]
        [InlineData(ClaimsFlag.OrdersOnly, 1000)]
        [InlineData(ClaimsFlag.Both, 1500)]
        [InlineData(ClaimsFlag.ClaimsOnly, 500)]
        public void ClaimsCountOnlyWhenAskedForAndVoidedOrdersNever(ClaimsFlag claims, double netSales)
        {
            string salesperson = NewSalesperson();
            // Expected sales per flag: OrdersOnly counts only the 1000 order, ClaimsOnly only the
            // 500 type "L" order, and Both counts the two; the voided 300 order is counted by
            // none.
            SaveOrder(salesperson, Date.Now, 1000, 0);
            SaveOrder(salesperson, Date.Now, 500, 0, type: "L", second: true); // found through the second salesperson
            SaveOrder(salesperson, Date.Now, 300, 0, voided: true);
            SummaryFind find = Today(salesperson);
            find.IncludeClaimsFlag = claims;

            Assert.Equal(netSales, Assert.Single(SummarySales.GetSalesSummary(find)).NetSales);
        }
    }
}
