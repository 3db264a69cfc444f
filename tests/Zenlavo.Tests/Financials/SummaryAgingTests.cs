/*
 * Saves one open invoice with an 80.5 balance and one payable of 100 + 20.5 = 120.5, then ages
 * both from a date far in the past through SummaryAR and SummaryAP. The filled bucket is checked
 * only against a lower bound, because open rows saved by other tests are counted too.
 */
using System;
using Xunit;
using Zenlavo.BusinessLogic.Financials;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Financials
{
    [Collection("Database")]
    public class SummaryAgingTests
    {
        /// <summary>
        /// Eight uppercase hex characters from a new Guid keep invoice numbers from colliding
        /// across runs.
        /// </summary>
        private static string NewNumber() => Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();

        /// <summary>Aged from long ago, every open invoice is current and every payable due past 28 days: the other buckets total 0.</summary>
        [Fact]
        public void TheDashboardAgesOpenInvoicesAndPayablesIntoBuckets()
        {
            Assert.False(new Header
            {
                Inv_Num = NewNumber(), Inv_Type = "", Cust_Name = "AGING, ANN", Store = 1, Inv_Date = Date.Now, AgeFrom = Date.Now,
                Grand_Inv_Total = 80.5, Inv_Total = 80.5, Balance = 80.5, ERRM = true
            }.Save(true).IsError);
            Assert.False(new ActsPay { Supplier = "AGING MILLS", Inv_Num = NewNumber(), Due_Date = Date.Now, Discountable = 100, Non_Disc = 20.5 }.Save(true).IsError);
            Date longAgo = new Date(1990, 1, 1);

            SummaryAR ar = SummaryAR.GetSummaryAR(longAgo);
            Assert.NotNull(ar);
            // Putting Total beside the three zeros asserts that the whole receivables total sits
            // in the 0–30 day bucket.
            Assert.Equal((0.0, 0.0, 0.0, ar.Days0_30), (ar.Days31_60, ar.Days61_90, ar.Days91Plus, ar.Total));
            Assert.True(ar.Days0_30 >= 80.5);

            SummaryAP ap = SummaryAP.GetSummaryAP(longAgo);
            Assert.NotNull(ap);
            Assert.Equal((0.0, 0.0, 0.0), (ap.PastDue, ap.Days0_7, ap.Days22_28));
            Assert.True(ap.Days29Plus >= 120.5);
        }
    }
}
