/*
 * Tests a bank transfer between two checking accounts and the journal batches behind it.
 * NewChartAccount and NewCheckingAccount build fresh accounts, NewStore adds stores, and Transfer
 * puts two accounts and two stores into each set of parameters. The tests run
 * BankingTransfer.PostTransfer and then read the Journal table directly through JournalRows. They
 * cover a posted transfer, validator refusals, a journal that fails after both checks were
 * written, and JournalBatchPostings refusing unbalanced or closed-period batches. The _lastAccount
 * counter is static, so every test in the run draws from the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Settings;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class BankingTransferTests
    {
        /// <summary>Account codes this run hands out, one after another from a random start.</summary>
        private static int _lastAccount = new Random().Next(100, 500) * 1000;

        /// <summary>
        /// Makes a new asset chart account and returns its code. Interlocked.Increment keeps the
        /// codes distinct even when calls overlap: from a start of 237000, the first call gets
        /// 237001 and the next 237002. A failed save fails the test here, so callers never get a
        /// code that is not stored.
        /// </summary>
        private static string NewChartAccount()
        {
            TestData.Ledger();
            string code = Interlocked.Increment(ref _lastAccount).ToString();
            Assert.False(new ChtActs { ActCode = code, ActName = "BANK " + code, ActType = "A" }.Save(true).IsError);
            return code;
        }

        /// <summary>
        /// Chains a new chart account to a checking account on it, then wraps that account in the
        /// JSON model the transfer parameters take.
        /// </summary>
        private static CheckingAccountJsonModel NewCheckingAccount()
        {
            string code = NewChartAccount();
            CheckingAccount account = new CheckingAccount { ActCode = code, BankName = "TEST BANK" };
            Assert.False(account.Save().IsError);
            return new CheckingAccountJsonModel(account);
        }

        private static int NewStore()
        {
            // a store number is a character code: the next one after the stores there are
            Store store = new Store { StoreNumber = Store.List(false).Select(s => s.StoreNumber).DefaultIfEmpty(64).Max() + 1, StoreName = "TRANSFER STORE" };
            Assert.False(store.Save(true).IsError);
            return store.StoreNumber;
        }

        /// <summary>
        /// Each call makes two new checking accounts and two new stores, so source and destination
        /// always differ and start with empty registers and journals.
        /// </summary>
        private static BankingTransferParameters Transfer(double amount) => new BankingTransferParameters
        {
            Description = "MOVE FUNDS",
            Amount = amount,
            BankingTransferDate = Date.Now,
            SourceCheckingAccount = NewCheckingAccount(),
            SourceStore = NewStore(),
            DestinationCheckingAccount = NewCheckingAccount(),
            DestinationStore = NewStore()
        };

        /// <summary>The journal rows of the account codes: (account, debit/credit, amount, batch).</summary>
        private static List<Tuple<string, string, double, int>> JournalRows(string first, string second)
        {
            var rows = new List<Tuple<string, string, double, int>>();
            using (var cmd = DbLogon.SqlCommand)
            {
                // The sort on Trans_Type puts each "C" row before each "D" row, and the transfer
                // test relies on that order when it reads index 0 as the credit.
                cmd.CommandText = "SELECT [Act_Code],[Trans_Type],[Trans_Amt],[BatchNum] FROM [Journal] WHERE [Act_Code] IN (@A,@B) ORDER BY [Trans_Type]";
                cmd.Parameters.AddWithValue("@A", first);
                cmd.Parameters.AddWithValue("@B", second);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        rows.Add(Tuple.Create(rs.GetString(0), rs.GetString(1), rs.GetDouble(2), rs.GetInt32(3)));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void ATransferPostsBothRegistersAndABalancedJournalBatch()
        {
            BankingTransferParameters parameters = Transfer(120);
            string from = parameters.SourceCheckingAccount.AccountCode, to = parameters.DestinationCheckingAccount.AccountCode;

            // Runs the whole transfer: validation, a check on each register, and one journal
            // batch.
            BankingTransferReturnData result = new BankingTransfer(parameters).PostTransfer();

            Assert.False(result.OperationResponseList.IsError);
            Check withdrawal = Check.Get(from, result.SourceCheck.SeqNum);
            Check deposit = Check.Get(to, result.DestinationCheck.SeqNum);
            // The source register gets a check paid to "TRANSFER <from> TO <to>". Because the
            // account started at zero, its balance is -120 after it, while the deposit leaves the
            // destination at 120.
            Assert.Equal(new object[] { "TRANSFER " + from + " TO " + to, 120.0, -120.0, CheckAmountType.Check },
                new object[] { withdrawal.Payee, withdrawal.Amount, withdrawal.Balance, withdrawal.AmountTypeFlag });
            Assert.Equal(new object[] { 120.0, 120.0, CheckAmountType.Deposit }, new object[] { deposit.Amount, deposit.Balance, deposit.AmountTypeFlag });
            Assert.Contains(result.SourceRows, r => r.SeqNum == withdrawal.SeqNum);
            Assert.Contains(result.DestinationRows, r => r.SeqNum == deposit.SeqNum);

            var journal = JournalRows(from, to);
            // Exactly two journal rows: the source account credited 120 and the destination
            // debited 120, both in one batch number.
            Assert.Equal(2, journal.Count);
            Assert.Equal(Tuple.Create(from, "C", 120.0), Tuple.Create(journal[0].Item1, journal[0].Item2, journal[0].Item3));
            Assert.Equal(Tuple.Create(to, "D", 120.0), Tuple.Create(journal[1].Item1, journal[1].Item2, journal[1].Item3));
            Assert.Equal(journal[0].Item4, journal[1].Item4);
            Assert.Equal(0, JournalBatchCtrl.Get(journal[0].Item4).Flag);
        }

        /// <summary>
        /// Each case spoils one parameter. The validator must report it under "BankingTransfer."
        /// plus the field, and nothing may be written to either register or the journal.
        /// </summary>
        [Theory]
        [InlineData("missing account", "DestinationCheckingAccount")]
        [InlineData("same account", "DestinationCheckingAccount")]
        [InlineData("zero amount", "Amount")]
        [InlineData("next month", "BankingTransferDate")]
        public void ATransferTheValidatorRefusesWritesNothing(string fault, string field)
        {
            BankingTransferParameters parameters = Transfer(50);
            switch (fault)
            {
                // This account is never saved, so its code has no register behind it.
                case "missing account": parameters.DestinationCheckingAccount = new CheckingAccountJsonModel(new CheckingAccount { ActCode = "0" }); break;
                case "same account": parameters.DestinationCheckingAccount = parameters.SourceCheckingAccount; break;
                case "zero amount": parameters.Amount = 0; break;
                // The day after the last day of this month. In a 30-day month, day 30 plus one is
                // the 1st of next month.
                case "next month": parameters.BankingTransferDate = Date.LastDayOfMonth(Date.Now).AddDays(1); break;
            }

            BankingTransferReturnData result = new BankingTransfer(parameters).PostTransfer();

            Assert.True(result.OperationResponseList.Validation.Results.ContainsKey("BankingTransfer." + field));
            Assert.Equal(0, result.SourceCheck.SeqNum);
            Assert.Equal(0, result.DestinationCheck.SeqNum);
            // In the "same account" case both codes are equal, so the IN list repeats one code.
            Assert.Empty(JournalRows(parameters.SourceCheckingAccount.AccountCode, parameters.DestinationCheckingAccount.AccountCode));
        }

        /// <summary>
        /// Deleting the destination's chart account after its register exists lets validation pass
        /// but makes the journal post fail. Both checks are written first, so zero balances and an
        /// empty journal show that PostTransfer took them back out.
        /// </summary>
        [Fact]
        public void ATransferWhoseJournalCannotPostLeavesBothRegistersUnchanged()
        {
            BankingTransferParameters parameters = Transfer(75);
            string from = parameters.SourceCheckingAccount.AccountCode, to = parameters.DestinationCheckingAccount.AccountCode;
            // the destination's chart account goes after its register was made: the journal refuses the code
            Assert.False(ChtActs.List().Single(c => c.ActCode == to).Delete(true).IsError);

            BankingTransferReturnData result = new BankingTransfer(parameters).PostTransfer();

            Assert.True(result.OperationResponseList.IsError);
            Assert.NotEqual(0, result.DestinationCheck.SeqNum); // both checks were written before the journal failed
            Assert.Equal(0.0, Check.GetCurrentBalance(from));
            Assert.Equal(0.0, Check.GetCurrentBalance(to));
            Assert.Empty(JournalRows(from, to));
        }

        /// <summary>
        /// Builds one journal line for a batch; store, type, amount and date come from the caller.
        /// </summary>
        private static Journal Entry(string account, int store, JournalTranactionType type, double amount, Date date) =>
            new Journal { Act_Code = account, Store_Loc = store, Trans_TypeFlag = type, Trans_Amt = amount, Trans_Date = date };

        /// <summary>
        /// Debits of 100 against credits of 90 make the batch refuse to post. It reports
        /// JournalOutOfBalance, keeps batch number 0 and writes no rows.
        /// </summary>
        [Fact]
        public void AJournalBatchWhoseDebitsAndCreditsDifferIsRefused()
        {
            string debit = NewChartAccount(), credit = NewChartAccount();
            int store = NewStore();
            JournalBatchPostings batch = new JournalBatchPostings();
            batch.Add(Entry(debit, store, JournalTranactionType.Debit, 100, Date.Now));
            batch.Add(Entry(credit, store, JournalTranactionType.Credit, 90, Date.Now));

            Assert.True(batch.Post().IsError);
            Assert.Equal(JournalPostErrorCode.JournalOutOfBalance, batch.ErrorCode);
            Assert.Equal(0, batch.BatchNumber);
            Assert.Empty(JournalRows(debit, credit));
        }

        [Fact]
        public void AJournalBatchDatedInAClosedLedgerPeriodIsRefused()
        {
            // The settings object is shared by the whole system configuration, so the change below
            // is seen by any code that reads it until the finally block puts it back.
            AccountingSettings settings = DbLogon.SystemConfiguration.AccountingSettings;
            Date closedThrough = settings.GeneralLedgerDate;
            // Both entries are dated on the general ledger date itself, and the test expects that
            // day to be treated as closed.
            settings.GeneralLedgerDate = new Date(2000, 1, 31);
            try
            {
                string debit = NewChartAccount(), credit = NewChartAccount();
                int store = NewStore();
                JournalBatchPostings batch = new JournalBatchPostings();
                batch.Add(Entry(debit, store, JournalTranactionType.Debit, 100, new Date(2000, 1, 31)));
                batch.Add(Entry(credit, store, JournalTranactionType.Credit, 100, new Date(2000, 1, 31)));

                Assert.True(batch.Post().IsError);
                Assert.Empty(JournalRows(debit, credit));
            }
            finally
            {
                // Restores the saved ledger date even if an assertion failed, so later tests in
                // the collection see the date as it was.
                settings.GeneralLedgerDate = closedThrough;
            }
        }
    }
}
