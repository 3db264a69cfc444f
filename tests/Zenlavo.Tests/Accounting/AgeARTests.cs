/*
 * Tests how AgeAR splits an AR balance into four aging buckets. Every case is aged as of a fixed
 * day, so the results do not depend on the clock. Age builds the parameters and runs GetARData,
 * Buckets reads the four delivered buckets, and Only builds the expected array with the whole
 * amount in one bucket. The cases cover bucket boundaries, the date each AgeByType ages from,
 * unbilled orders and retainage.
 */
using Xunit;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    public class AgeARTests
    {
        /// <summary>
        /// All relative dates count back from 2024-06-30, and Age uses the same day as AgeFromDate,
        /// so DaysAgo(n) is exactly n days old.
        /// </summary>
        private static Date DaysAgo(int days) => new Date(2024, 6, 30).AddDays(-days);

        /// <summary>Ages a balance of 100 as of 2024-06-30 on the report's default periods (0, 31, 61, 91).</summary>
        private static ARData Age(AgeByType ageBy, Date orderAgeFrom, Date printed = null, Date due = null, Date invoiced = null, RetainageInfo retainage = null, double balance = 100)
        {
            // Passing a RetainageInfo also turns AgeRetainage on. A missing invoice date defaults
            // to the as-of day, so invoiced-date aging starts at zero days.
            return new AgeAR(new AgeARParameters
            {
                AgeFromDate = DaysAgo(0),
                AgeByType = ageBy,
                Balance = balance,
                OrderAgeFrom = orderAgeFrom,
                InvoicePrintDate = printed,
                DueDate = due,
                InvoiceDate = invoiced ?? DaysAgo(0),
                Period2Start = 31,
                Period3Start = 61,
                Period4Start = 91,
                AgeRetainage = retainage != null,
                RetainageInfo = retainage
            }).GetARData();
        }

        private static double[] Buckets(ARData data) => new[] { data.DeliveredAge1, data.DeliveredAge2, data.DeliveredAge3, data.DeliveredAge4 };

        /// <summary>
        /// The bucket argument is 1-based, so Only(3) gives { 0, 0, 100, 0 }.
        /// </summary>
        private static double[] Only(int bucket, double amount = 100)
        {
            double[] buckets = new double[4];
            buckets[bucket - 1] = amount;
            return buckets;
        }

        /// <summary>
        /// The pairs sit on each side of the 31, 61 and 91 starts. A date 5 days in the future
        /// still lands in bucket 1.
        /// </summary>
        [Theory]
        [InlineData(-5, 1)] // dated ahead: period 1 starts open-ended
        [InlineData(30, 1)]
        [InlineData(31, 2)]
        [InlineData(60, 2)]
        [InlineData(61, 3)]
        [InlineData(90, 3)]
        [InlineData(91, 4)]
        [InlineData(4000, 4)]
        public void ABalanceFallsInTheOneBucketItsAgeIsIn(int daysOld, int bucket)
        {
            ARData data = Age(AgeByType.DeliveredOrBilled, DaysAgo(daysOld));

            Assert.Equal(Only(bucket), Buckets(data));
            // The total stays the full balance whichever bucket holds it.
            Assert.Equal(100, data.DeliveredARTotal);
        }

        [Theory]
        [InlineData(AgeByType.DeliveredOrBilled, false, 1)]
        [InlineData(AgeByType.Invoiced, false, 2)]
        [InlineData(AgeByType.Due, false, 3)]
        [InlineData(AgeByType.Order, false, 4)]
        [InlineData(AgeByType.Invoiced, true, 1)] // never printed: aged from the billed date
        [InlineData(AgeByType.Due, true, 1)] // no due date: aged from the billed date
        public void TheAgeIsCountedFromTheDateAgeByChooses(AgeByType ageBy, bool dateMissing, int bucket)
        {
            // The dates are 10 days old for the order, 40 for printed, 70 for due and 100 for
            // invoiced. Each AgeByType therefore lands in a different bucket, and Order lands with
            // the 100-day invoiced date.
            ARData data = Age(ageBy, DaysAgo(10), printed: dateMissing ? null : DaysAgo(40), due: dateMissing ? null : DaysAgo(70), invoiced: DaysAgo(100));

            Assert.Equal(Only(bucket), Buckets(data));
        }

        [Fact]
        public void AnUnbilledOrderIsAgedFromItsInvoiceDateOnFixedThirtyDayBuckets()
        {
            // There is no OrderAgeFrom here, so the order counts as unbilled.
            ARData data = new AgeAR(new AgeARParameters
            {
                AgeFromDate = DaysAgo(0), AgeByType = AgeByType.DeliveredOrBilled, Balance = 100, InvoiceDate = DaysAgo(45),
                Period2Start = 10, Period3Start = 20, Period4Start = 30
            }).GetARData();

            // At 45 days, the 10/20/30 period starts would give bucket 4, but fixed thirty-day
            // buckets put it in bucket 2 (31–60).
            Assert.Equal(new double[] { 0, 100, 0, 0 }, new[] { data.UndeliveredAge1, data.UndeliveredAge2, data.UndeliveredAge3, data.UndeliveredAge4 });
            Assert.Equal(new double[4], Buckets(data));
        }

        [Fact]
        public void AnUnbilledOrderWithNoInvoiceDateKeepsItsBalanceOutOfTheAgeBuckets()
        {
            // With neither an invoice date nor OrderAgeFrom, the balance is kept only in
            // UndeliveredBalance.
            ARData data = new AgeAR(new AgeARParameters { AgeFromDate = DaysAgo(0), AgeByType = AgeByType.Order, Balance = 100 }).GetARData();

            Assert.Equal(100, data.UndeliveredBalance);
            Assert.Equal(new double[4], new[] { data.UndeliveredAge1, data.UndeliveredAge2, data.UndeliveredAge3, data.UndeliveredAge4 });
        }

        [Fact]
        public void BilledRetainageIsAgedOnItsOwnDateAndUnbilledRetainageIsHeldApart()
        {
            RetainageInfo billedRetainage = new RetainageInfo { RetainageAmount = 100, RetainageBilled = true, FinalBilledDate = DaysAgo(80), RetainageDays = 10 };
            ARData billed = Age(AgeByType.DeliveredOrBilled, DaysAgo(10), balance: 300, retainage: billedRetainage);
            ARData unbilled = Age(AgeByType.DeliveredOrBilled, DaysAgo(10), balance: 300,
                retainage: new RetainageInfo { RetainageAmount = 100, FinalBilledDate = DaysAgo(80) });

            // The 200 not held as retainage is 10 days old and goes in bucket 1. The billed
            // retainage of 100 lands in bucket 3 (61–90).
            Assert.Equal(new double[] { 200, 0, 100, 0 }, Buckets(billed));
            Assert.Equal(300, billed.DeliveredARTotal);
            // Aging must leave the caller's FinalBilledDate as it was.
            Assert.Equal(DaysAgo(80), billedRetainage.FinalBilledDate);
            Assert.Equal(new double[] { 200, 0, 0, 0 }, Buckets(unbilled));
            Assert.Equal(200, unbilled.DeliveredARTotal);
            // Unbilled retainage stays out of both the buckets and the total.
            Assert.Equal(100, unbilled.DeliveredARRetainage);
        }

        [Fact]
        public void BilledRetainageOnAStatementWithNoAgeFromDateIsAgedToToday()
        {
            // All dates here are relative to Date.Now. The expected buckets match the fixed-day
            // case only if a missing AgeFromDate means today.
            ARData data = new AgeAR(new AgeARParameters
            {
                AgeByType = AgeByType.DeliveredOrBilled, Balance = 300, OrderAgeFrom = Date.Now.AddDays(-10), InvoiceDate = Date.Now.AddDays(-10),
                Period2Start = 31, Period3Start = 61, Period4Start = 91, AgeRetainage = true,
                RetainageInfo = new RetainageInfo { RetainageAmount = 100, RetainageBilled = true, FinalBilledDate = Date.Now.AddDays(-80), RetainageDays = 10 }
            }).GetARData();

            Assert.Equal(new double[] { 200, 0, 100, 0 }, Buckets(data));
        }
    }
}
