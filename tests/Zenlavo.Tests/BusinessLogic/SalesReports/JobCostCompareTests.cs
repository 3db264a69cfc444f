/*
 * Checks the job-cost comparison report. It sets this year's jobs in a date range beside the jobs
 * of the same range a year earlier, grouped as asked. Net sales are sales less tax, and profit is
 * net sales less material and labor cost. The gross profit percent is profit over net sales, kept
 * to three places. A profit bound applies to each job in both years, and grouping by ship-to
 * address gives one line per address.
 */
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.SalesReports.JobCostAnalysis;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.SalesReports
{
    [Collection("Database")]
    public class JobCostCompareTests
    {
        /// <summary>
        /// Saves a matching order header and job-cost row, using the one day given as the invoice,
        /// delivery and entry date.
        /// </summary>
        private static void Job(string invoice, int store, Date delivered, double sales, double tax, double material, double labor, string customer = "JCC, CARL", string shipTo = "")
        {
            Saved.Check(new Header { Inv_Num = invoice, Cust_Name = customer, Store = store, Inv_Date = delivered, Del_Date = delivered, JobAddr1 = shipTo }.Save(true));
            Saved.Check(new JobCost { Inv_Num = invoice, Store_Loc = store, Del_Date = delivered, DateEntered = delivered, Tot_Sales = sales, SalesTax = tax, MatGrsCost = material, RegLaborCost = labor }.Save(true));
        }

        [Fact]
        public void TheJobCostComparisonMergesThisYearAndLastYearPerStore()
        {
            TestData.Store(1);
            TestData.Store(2);
            Job("JCC00001", 1, new Date(2025, 6, 10), 1000, 50, 400, 200);
            Job("JCC00002", 1, new Date(2025, 6, 20), 500, 40, 200, 100);
            Job("JCC00003", 2, new Date(2025, 6, 15), 2000, 100, 900, 500);
            Job("JCC00004", 1, new Date(2024, 6, 12), 600, 30, 250, 120);

            // Store 1 in June 2025: net 1500 − 90 = 1410, cost 600 + 300 = 900, profit 510, and
            // 510 / 1410 = 36.170 percent. Its single June 2024 job gives 570, 200 and 35.088.
            // Store 2 has no jobs last year, so its previous figures are 0.
            var report = JCACompareSummary.GetReport(new JobCostAnalysisDetailExtendedAndAbbreviatedFind
            {
                Date = new ValueRange<Date>(new Date(2025, 6, 1), new Date(2025, 6, 30)), Customer = "JCC, CARL",
                Claims = ClaimsToIncludeFlag.Exclude, SummarizeByFlag = SummarizeBy.Store
            });

            Assert.Equal(new[] { (1410.0, 510.0, 36.17, 570.0, 200.0, 35.088), (1900.0, 500.0, 26.316, 0.0, 0.0, 0.0) },
                report.OrderBy(r => r.StoreCaptionLong).Select(r => (r.NetSales, r.Profit, r.GrossProfitPercent, r.PreviousNetSales, r.PreviousProfit, r.PreviousGrossProfitPercent)));
        }

        /// <summary>
        /// The job-cost comparison with profit under a bound keeps the bound for last year's jobs
        /// as well as this year's.
        /// </summary>
        [Fact]
        public void AProfitUnderBoundHoldsForBothYearsOfTheComparison()
        {
            TestData.Store(1);
            Job("JCU00001", 1, new Date(2025, 6, 10), 1000, 50, 400, 200, "JCU, UNDER");
            Job("JCU00002", 1, new Date(2025, 6, 20), 500, 40, 200, 100, "JCU, UNDER");
            Job("JCU00003", 1, new Date(2024, 6, 11), 1000, 50, 400, 200, "JCU, UNDER");
            Job("JCU00004", 1, new Date(2024, 6, 12), 600, 30, 250, 120, "JCU, UNDER");

            var report = JCACompareSummary.GetReport(new JobCostAnalysisDetailExtendedAndAbbreviatedFind
            {
                Date = new ValueRange<Date>(new Date(2025, 6, 1), new Date(2025, 6, 30)), Customer = "JCU, UNDER", Claims = ClaimsToIncludeFlag.Exclude,
                SummarizeByFlag = SummarizeBy.Store, GrossProfitToInclude = GrossProfitToIncludeFlag.Under, GrossProfitToIncludeRange = new ValueRange<double?>(300, null)
            });

            // The bound is checked per job. This year only the job with profit 160 (460 − 300) is
            // under 300, since the other makes 350. Last year the 200 job is kept and the 350 job
            // dropped. The store totals, 510 and 550, would both be over the bound.
            Assert.Equal(new[] { (160.0, 200.0) }, report.Select(r => (r.Profit, r.PreviousProfit)));
        }

        /// <summary>The job-cost comparison by store, customer and ship-to address gives one line per address, with its customer.</summary>
        [Fact]
        public void TheJobCostComparisonByShipToAddressGivesALinePerAddress()
        {
            TestData.Store(1);
            Job("JCS00001", 1, new Date(2025, 6, 10), 1000, 50, 400, 200, "JCS, SHIP", "1 ELM ST");
            Job("JCS00002", 1, new Date(2025, 6, 20), 500, 40, 200, 100, "JCS, SHIP", "2 OAK AVE");
            Job("JCS00003", 1, new Date(2024, 6, 12), 600, 30, 250, 120, "JCS, SHIP", "1 ELM ST");

            var report = JCACompareSummary.GetReport(new JobCostAnalysisDetailExtendedAndAbbreviatedFind
            {
                Date = new ValueRange<Date>(new Date(2025, 6, 1), new Date(2025, 6, 30)), Customer = "JCS, SHIP",
                Claims = ClaimsToIncludeFlag.Exclude, SummarizeByFlag = SummarizeBy.StoreCustomerShipToAddr1
            });

            Assert.NotNull(report);
            // 1 ELM ST has 950 this year and 570 last year. 2 OAK AVE has 460 and no job last
            // year.
            Assert.Equal(new[] { ("JCS, SHIP", 460.0, 0.0), ("JCS, SHIP", 950.0, 570.0) }, report.Select(r => (r.Customer, r.NetSales, r.PreviousNetSales)).OrderBy(r => r.Item2));
        }
    }
}
