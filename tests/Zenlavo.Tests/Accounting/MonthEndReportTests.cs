using System.Collections.Generic;
using System.Data.SqlClient;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.MonthEnd;
using Zenlavo.BusinessLogic.Accounting.Reports;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class MonthEndReportTests
    {
        /// <summary>An inventory balance section that cannot be read is reported as an error, not as a section with no rows.</summary>
        [Fact]
        public void AnInventoryBalanceSectionThatCannotBeReadIsAnError()
        {
            MonthEndInventoryBalanceReportFind find = new MonthEndInventoryBalanceReportFind { ReportSelection = MEIBRType.ItemInventoryValue, ReportDate = new Date(2024, 5, 31), Stores = new List<int> { 1 } };
            Assert.ThrowsAny<SqlException>(() => TestSql.Unreachable(() => MonthEndInventoryBalanceReport.Find(find)));
        }

        /// <summary>Customer deposits that cannot be read are reported as an error, not as a month with no deposits.</summary>
        [Fact]
        public void CustomerDepositsThatCannotBeReadAreAnError()
        {
            Assert.ThrowsAny<SqlException>(() => TestSql.Unreachable(() => MonthEndCustomerDeposit.Query(new Date(2024, 5, 31), new List<int> { 1 }, false, false)));
        }
    }
}
