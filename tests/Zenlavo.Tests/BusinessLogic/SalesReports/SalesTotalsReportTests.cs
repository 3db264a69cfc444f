/*
 * Checks the sales totals report for one salesperson against the year before. SaveOrder makes sure
 * the store exists, then writes an order header whose totals are material plus labour plus tax.
 * The expected rows are grouped by store and first salesperson. An order that names the chosen
 * salesperson only second is still listed under its first salesperson.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.BusinessLogic.SalesReports.SalesTotalsReport;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.SalesReports
{
    [Collection("Database")]
    public class SalesTotalsReportTests
    {
        private static void SaveOrder(string invNum, int store, string salesman1, string salesman2, Date written, double mat, double labor, double tax)
        {
            TestData.Store(store);
            Saved.Check(new Header
            {
                Inv_Num = invNum, Inv_Type = " ", Cust_Name = "TOTALS, TINA", Store = store, Salesman1 = salesman1, Salesman2 = salesman2,
                Inv_Date = written, Mat_Only = mat, Labor = labor, CC_Tax = tax, Inv_Total = mat + labor + tax, Grand_Inv_Total = mat + labor + tax
            }.Save(true));
        }

        [Fact]
        public void TheSalesTotalsOfASalespersonStandAgainstTheYearBefore()
        {
            // Gross 1280, net 1200 (material plus labour), tax 80.
            SaveOrder("STR00001", 1, "STR SP", "", new Date(2023, 3, 5), 1000, 200, 80);
            SaveOrder("STR00002", 2, "STR OTHER", "STR SP", new Date(2023, 3, 20), 500, 100, 40);
            // Previous net sales: 800 at store 1 and 300 at store 2.
            SaveOrder("STR00003", 1, "STR SP", "", new Date(2022, 3, 10), 800, 0, 0);
            SaveOrder("STR00004", 2, "STR SP", "", new Date(2022, 3, 15), 300, 0, 0);
            SaveOrder("STR00005", 1, "STR OTHER", "", new Date(2023, 3, 6), 5000, 0, 0);

            SalesTotalsReportParameters parameters = new SalesTotalsReportParameters
            {
                BeginDate = new Date(2023, 3, 1), EndDate = new Date(2023, 3, 31), Compare = Compare.LastYear, Salespersons = new List<string> { "STR SP" }
            };
            SalesTotalsReportGenerator report = new SalesTotalsReportGenerator(parameters);

            // Net 1200 of 1800 gives 66.67 of the whole; the change is (1200 - 800) / 800 = 50,
            // and (0 - 300) / 300 = -100; with no previous sales it stays 0.
            Assert.Equal(new[]
            {
                (Store.GetStoreDisplay(1), "STR SP", 1280.0, 1200.0, 80.0, 800.0, 100.0, 66.67, 100.0, 72.73, 50.0),
                (Store.GetStoreDisplay(2), "STR OTHER", 640.0, 600.0, 40.0, 0.0, 100.0, 33.33, 0.0, 0.0, 0.0),
                (Store.GetStoreDisplay(2), "STR SP", 0.0, 0.0, 0.0, 300.0, 0.0, 0.0, 100.0, 27.27, -100.0),
            }, report.DataRows.OrderBy(r => r.Store).ThenBy(r => r.SalesPerson).Select(r => (r.Store, r.SalesPerson, r.GrossSale, r.NetSale, r.Tax,
                r.PrevNetSale, r.StorePercent, r.WholePercent, r.PrevStorePercent, r.PrevWholePercent, r.ChangePercent)));
            // Working out the previous year must leave the caller's BeginDate as it was.
            Assert.Equal(new Date(2023, 3, 1), parameters.BeginDate);
        }
    }
}
