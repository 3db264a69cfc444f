/*
 * Checks the month-end unbooked report for one store. An invoice booked at last month's end but
 * delivered today appears negated, and one delivered at month end but booked today appears
 * positive.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class ARMonthEndUnbookedTests
    {
        private const int Store = 76;

        private static void Invoice(string number, double total, Date delivered, Date booked)
        {
            // Inv_Date and AgeFrom both take the booking date, while Del_Date takes the delivery
            // date.
            Saved.Check(new Header
            {
                Inv_Num = number, Cust_Name = "UNBOOKED, UNA", Store = Store, Inv_Date = booked, Del_Date = delivered, AgeFrom = booked,
                Grand_Inv_Total = total, Inv_Total = total, Balance = total, ERRM = true
            }.Save(true));
        }

        [Fact]
        public void TheReportListsBookedButUndeliveredNegatedWithDeliveredButUnbookedAtTheMonthEnd()
        {
            TestData.Store(Store);
            Date monthEnd = Date.LastDayOfMonth_LastMonth(Date.Now);
            Invoice("UNB00001", 80, Date.Now, monthEnd);
            Invoice("UNB00002", 60, monthEnd, Date.Now);

            List<ARMonthEndUnbookedRow> rows = ARMonthEndUnbookedRow.Query(new ARMonthEndUnbookedFind { Date = monthEnd, Stores = new List<int> { Store } });

            // Sorted by number, UNB00001 (booked at month end) gives -80 and UNB00002 (delivered
            // at month end) gives 60.
            Assert.Equal(new[] { ("UNB00001", -80.0), ("UNB00002", 60.0) }, rows.OrderBy(r => r.OrderNumber).Select(r => (r.OrderNumber, r.Amount)));
        }
    }
}
