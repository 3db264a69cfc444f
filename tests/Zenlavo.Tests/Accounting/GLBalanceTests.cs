using System;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Journal;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class GLBalanceTests
    {
        private const string Account = "117700";

        private static void Post(int store, string debitOrCredit, double amount, DateTime day)
        {
            Saved.Check(new Journal { Act_Code = Account, Store_Loc = store, Trans_Type = debitOrCredit, Trans_Amt = amount, Trans_Date = new Date(day), Description = "GL BALANCE" }.Save());
        }

        /// <summary>
        /// A period's balances per store and account, debits less credits: before its first day and at its
        /// end (a later posting left out), with a store -1 row summing the stores.
        /// </summary>
        [Fact]
        public void TheBalancesOfAPeriodAreThePostingsBeforeItAndThroughItsEnd()
        {
            TestRows.Ensure();
            TestData.Ledger(Account);
            TestData.Store(72);
            Post(TestRows.Store, "D", 50, DateTime.Today.AddMonths(-1));
            Post(TestRows.Store, "C", 300, DateTime.Today);
            Post(72, "D", 300, DateTime.Today);
            Post(TestRows.Store, "D", 1000, DateTime.Today.AddMonths(1));

            var balances = GLBalance.List(Date.FirstDayOfMonth(Date.Now), Date.LastDayOfMonth(Date.Now)).Where(b => b.AccountCode == Account);

            Assert.Equal(new[] { "-1: 50/50", TestRows.Store + ": 50/-250", "72: 0/300" },
                balances.Select(b => b.Store + ": " + b.BeginningBalance + "/" + b.EndingBalance).OrderBy(b => b));
        }
    }
}
