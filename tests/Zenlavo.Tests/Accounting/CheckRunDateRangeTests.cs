/*
 * Checks the date window a check run allows on a brand-new checking account, using a random
 * account code so that reruns do not collide.
 */
using System;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class CheckRunDateRangeTests
    {
        /// <summary>With no check written yet, a check run may date its checks from 1980 to the end of this month.</summary>
        [Fact]
        public void ACheckRunOnANewAccountRunsToTheEndOfThisMonth()
        {
            TestData.Ledger();
            // Two Random draws give a code from 600001 up to 699998.
            string code = new Random().Next(600, 700) * 1000 + new Random().Next(1, 999) + "";
            Assert.False(new ChtActs { ActCode = code, ActName = "BANK " + code, ActType = "A" }.Save(true).IsError);
            CheckingAccount account = new CheckingAccount { ActCode = code, BankName = "CHECK RUN BANK" };
            Assert.False(account.Save().IsError);

            ValueRange<Date> range = account.GetCheckDateRangeForCheckRun(1001);
            DateTime today = DateTime.Today;
            // The end of this month comes from DaysInMonth, formatted yyyyMMdd to match the Date
            // strings the range returns.
            Assert.Equal(("19800101", new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month)).ToString("yyyyMMdd")),
                (range.From.ToString(), range.To.ToString()));
        }
    }
}
