/*
 * Posts a bank charge whose journal line cannot be written. It checks that the failure comes back
 * as an error in the result and that the checking register table for account 110420 keeps its row
 * count.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Accounting.Checking
{
    [Collection("Database")]
    public class BankChargeTests
    {
        /// <summary>A sub-account above 32767 makes the journal line throw after the register row was written; the charge reports it and the register keeps only the rows it had.</summary>
        [Fact]
        public void ABankChargeWhoseJournalThrowsIsReportedAndLeavesTheRegisterUnchanged()
        {
            TestData.Ledger("610420", "110420");
            TestData.Store(1);
            // The checking account is created only when it is missing, so reruns against the same
            // database reuse it.
            if (CheckingAccount.GetByActCode("110420") == null)
            {
                Saved.Check(new CheckingAccount { ActCode = "110420", BankName = "CHARGE BANK" }.Save());
            }
            // The payable detail is read from JSON with SubAccountCode 40000, the value that sends
            // the journal line into its failure.
            var parameters = new BankChargeParameters
            {
                BankChargeDate = Date.Now, CheckingAccount = new CheckingAccountJsonModel(CheckingAccount.GetByActCode("110420")), Description = "SERVICE FEE", Amount = 12.5,
                PayableDetails = new List<PayableDetailJsonModel> { JsonConvert.DeserializeObject<PayableDetailJsonModel>("{\"AccountCode\":\"610420\",\"SubAccountCode\":40000,\"Amount\":12.5,\"Store\":1}") }
            };

            // The count is taken before posting. Comparing it afterwards shows that the register
            // row written ahead of the journal line was not kept.
            int rows = TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[CK110420]");

            var result = new BankCharge(parameters).PostBankCharge();

            Assert.True(result.Item2.IsError);
            Assert.Equal(rows, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[CK110420]"));
        }
    }
}
