/*
 * Tests bank reconciliation of checking accounts built by NewCheckingAccount, which creates a
 * chart-of-accounts entry and a checking account on a new numeric code. One test posts two
 * transfers, clears one row, saves the status change and marks the reconciliation, then reloads to
 * check the statuses. The other test checks an account with no rows.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class BankReconcileTests
    {
        /// <summary>
        /// Codes start from a random multiple of 1000 between 500000 and 899000.
        /// Interlocked.Increment hands each call a distinct code even when tests run concurrently.
        /// </summary>
        private static int _lastAccount = new Random().Next(500, 900) * 1000;

        private static CheckingAccountJsonModel NewCheckingAccount()
        {
            TestData.Ledger();
            string code = Interlocked.Increment(ref _lastAccount).ToString();
            Saved.Check(new ChtActs { ActCode = code, ActName = "RECONCILE " + code, ActType = "A" }.Save(true));
            CheckingAccount account = new CheckingAccount { ActCode = code, BankName = "RECONCILE BANK" };
            Saved.Check(account.Save());
            return new CheckingAccountJsonModel(account);
        }

        [Fact]
        public void ARowClearedInTheReconciliationIsSavedAndThenReconciledWhileTheOtherStaysOpen()
        {
            TestData.Store(1);
            TestData.Store(2);
            CheckingAccountJsonModel from = NewCheckingAccount(), to = NewCheckingAccount();
            // Each transfer moves money from store 1 on the source account to store 2 on the
            // destination, so the source account gets two rows, of 40 and 60.
            foreach (double amount in new[] { 40.0, 60.0 })
            {
                Saved.Check(new BankingTransfer(new BankingTransferParameters
                {
                    Description = "RECONCILE", Amount = amount, BankingTransferDate = Date.Now,
                    SourceCheckingAccount = from, SourceStore = 1, DestinationCheckingAccount = to, DestinationStore = 2
                }).PostTransfer().OperationResponseList);
            }
            BankReconcile reconcile = BankReconcile.GetBankReconcile(from.AccountCode, Date.Now, -40);
            Assert.Equal(2, reconcile.BankingDataRows.Count);
            reconcile.BankingDataRows.Single(r => r.CheckAmount == 40).Status = CheckReconcileStatus.Cleared;

            Tuple<Zenlavo.Model.OperationResponseList, BankReconcile> saved = reconcile.SaveStatusChanges();
            Saved.Check(saved.Item1);
            // MarkReconciled is called on the BankReconcile returned by the save, not on the one
            // edited before it.
            Saved.Check(saved.Item2.MarkReconciled().Item1);

            BankReconcile after = BankReconcile.GetBankReconcile(from.AccountCode, Date.Now, -40);
            Assert.Equal(new[] { (40.0, CheckReconcileStatus.Reconciled), (60.0, CheckReconcileStatus.Open) },
                after.BankingDataRows.OrderBy(r => r.CheckAmount).Select(r => (r.CheckAmount, r.Status)));
        }

        [Fact]
        public void AnAccountWithNoRowsUpToTheStatementDateReconcilesToAZeroRegisterBalance()
        {
            CheckingAccountJsonModel account = NewCheckingAccount();

            // The statement date lies two months before the account was created, so no rows fall
            // up to it.
            BankReconcile reconcile = BankReconcile.GetBankReconcile(account.AccountCode, Date.Now.AddMonths(-2), 0);
            Assert.Empty(reconcile.BankingDataRows);
            Assert.Equal(0.0, reconcile.EndingRegisterBalance);
        }
    }
}
