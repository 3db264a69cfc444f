/*
 * Checks the month-end open-payables reports against the shared test database. One payable is
 * added through the test helpers and read back by account code, once per store and once with the
 * stores combined. The by-supplier report is then run through an unreachable connection to show
 * that a failed read surfaces as a SqlException.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.MonthEnd;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class MonthEndPayablesTests
    {
        [Fact]
        public void TheOpenPayablesByAccountAreShownByStoreOrWithTheStoresCombined()
        {
            Assert.False(TestRows.AddPayable("MEAP-1", 100.0, 100.0).IsError);

            // A local function, so both views query the same date, account 694100 and store.
            // Single fails the test if invoice MEAP-1 comes back zero times or more than once.
            MonthEndAccountsPayableByAccountCode Row(bool combined) => MonthEndAccountsPayableByAccountCode
                .Get(new Date(2024, 5, 20), new List<string> { "694100" }, new List<int> { TestRows.Store }, combined).Single(r => r.InvoiceNumber == "MEAP-1");
            MonthEndAccountsPayableByAccountCode byStore = Row(false);
            Assert.Equal(("Open", 100.0, StoreResolver.GetStoresDct()[TestRows.Store].StoreCaptionLong), (byStore.Status, byStore.Amount, byStore.Store));
            Assert.Contains("COMPOSITE TEST STORE", byStore.Store);
            Assert.Equal("[Combined]", Row(true).Store);
        }

        /// <summary>Open payables by supplier that cannot be read are reported as an error, not as an empty list.</summary>
        [Fact]
        public void OpenPayablesBySupplierThatCannotBeReadAreAnError()
        {
            Assert.ThrowsAny<SqlException>(() => TestSql.Unreachable(() => MonthEndAccountsPayableBySupplier.Get(new Date(2024, 5, 20))));
        }
    }
}
