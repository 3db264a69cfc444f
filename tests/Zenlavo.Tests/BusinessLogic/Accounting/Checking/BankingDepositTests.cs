/*
 * Posts the same BankingDeposit instance twice with no deposit number given. It checks that the
 * two posted checks get different Payee values and that the system's NextDepositNumber advances by
 * exactly two. The ledger, store and checking account are created only where they are missing, so
 * reruns share them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Accounting.Checking
{
    [Collection("Database")]
    public class BankingDepositTests
    {
        /// <summary>One deposit screen posts two deposits with no deposit number typed: each takes the next generated number, and the counter moves past both.</summary>
        [Fact]
        public void TwoDepositsPostedByOneInstanceTakeTwoGeneratedNumbers()
        {
            TestData.Ledger("410430", "110430");
            TestData.Store(1);
            if (CheckingAccount.GetByActCode("110430") == null)
            {
                Saved.Check(new CheckingAccount { ActCode = "110430", BankName = "DEPOSIT BANK" }.Save());
            }
            // Read before posting. With two posts the expected value is next + 2, so a counter at
            // 500 should end at 502.
            int next = DbLogon.SystemConfiguration.AccountingSettings.NextDepositNumber;
            // Both posts reuse this one instance, with the same date, account and 30.00 amount,
            // and with OverrideDuplicateDeposits set to true.
            var deposit = new BankingDeposit(new BankingDepositParameters
            {
                BankingDepositDate = Date.Now, CheckingAccount = new CheckingAccountJsonModel(CheckingAccount.GetByActCode("110430")), NonSalesDescription = "REFUND",
                Amount = 30, OverrideDuplicateDeposits = true,
                PayableDetails = new List<PayableDetailJsonModel> { JsonConvert.DeserializeObject<PayableDetailJsonModel>("{\"AccountCode\":\"410430\",\"Amount\":30,\"Store\":1}") }
            });

            var first = deposit.PostBankingDeposit();
            var second = deposit.PostBankingDeposit();

            // AllMessages is passed as the assertion message, so a failed post shows its reasons
            // in the test output.
            Assert.False(first.Item2.IsError, first.Item2.AllMessages);
            Assert.False(second.Item2.IsError, second.Item2.AllMessages);
            Assert.NotEqual(first.Item1.TheCheck.Payee, second.Item1.TheCheck.Payee);
            Assert.Equal(next + 2, DbLogon.SystemConfiguration.AccountingSettings.NextDepositNumber);
        }
    }
}
