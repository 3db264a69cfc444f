/*
 * Builds a bank reconciliation for one checking account and writes reconcile status changes back
 * to that account's register table. GetBankReconcile loads the register rows for a statement date,
 * wraps them as JSON row models and calls Calculate. Calculate turns row statuses and amounts into
 * totals, a corrected statement balance and that balance's difference from the register balance.
 * SaveStatusChanges and MarkReconciled pick register rows by SeqNum and run updates against the
 * table that RegisterTableName names. SaveStatusChanges then reloads a fresh reconciliation, while
 * MarkReconciled edits the in-memory rows and recalculates.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    [JsonObject]
    public class BankReconcile
    {
        [JsonProperty]
        public Date StatementDate { get; set; }
        [JsonProperty]
        public double EndingStatementBalance { get; set; }
        [JsonProperty]
        public string CheckingAccountNumber { get; set; }
        [JsonProperty]
        public double WithdrawalCount { get; set; }
        [JsonProperty]
        public double WithdrawalTotal { get; set; }
        [JsonProperty]
        public double DepositCount { get; set; }
        [JsonProperty]
        public double DepositTotal { get; set; }
        [JsonProperty]
        public double ChecksOutstanding { get; set; }
        [JsonProperty]
        public double VoidsInTransit { get; set; }
        [JsonProperty]
        public double DepositsOutstanding { get; set; }
        [JsonProperty]
        public double CorrectedStatementBalance { get; set; }
        [JsonProperty]
        public double EndingRegisterBalance { get; set; }
        [JsonProperty]
        public double Difference { get; set; }
        [JsonProperty]
        public List<BankingDataRowJsonModel> BankingDataRows { get; set; }

        [JsonConstructor]
        public BankReconcile()
        {
            // StatementDate and CheckingAccountNumber are left unset here, and GetBankReconcile or
            // JSON binding fills them in.
            BankingDataRows = null;
            EndingStatementBalance = 0.0;
            Reset();
        }

        /// <summary>
        /// Zeroes only the derived figures, keeping the account, statement date, statement balance
        /// and rows so Calculate can rebuild from them.
        /// </summary>
        private void Reset()
        {
            WithdrawalCount = 0.0;
            WithdrawalTotal = 0.0;
            DepositCount = 0.0;
            DepositTotal = 0.0;
            ChecksOutstanding = 0.0;
            VoidsInTransit = 0.0;
            DepositsOutstanding = 0.0;
            CorrectedStatementBalance = 0.0;
            EndingRegisterBalance = 0.0;
            Difference = 0.0;
        }

        private string RegisterTableName()
        {
            // Doubling any ']' keeps the account number inside the bracketed name, so "12]3" gives
            // "[CK12]]3]". A null account number gives "[CK]".
            return "[CK" + (CheckingAccountNumber ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Rebuilds every derived figure from the rows; with statement balance 1000, checks
        /// outstanding 150, voids in transit 20 and deposits outstanding 75, the corrected balance
        /// is 905, and a last-row balance of 910 gives a Difference of 5.
        /// </summary>
        private void Calculate()
        {
            Reset();
            if (BankingDataRows != null)
            {
                foreach (var bankingDataRow in BankingDataRows)
                {
                    // Cleared and Reconciled rows feed the withdrawal and deposit figures by
                    // TransactionType, and each amount is rounded before it is added.
                    if (bankingDataRow.Status == CheckReconcileStatus.Cleared ||
                        bankingDataRow.Status == CheckReconcileStatus.Reconciled)
                    {
                        if (bankingDataRow.TransactionType == CheckTransType.Check ||
                            bankingDataRow.TransactionType == CheckTransType.BankCharge ||
                            bankingDataRow.TransactionType == CheckTransType.PaidOnline)
                        {
                            WithdrawalCount += 1;
                            WithdrawalTotal += MathHelper.Round(bankingDataRow.CheckAmount);
                        }

                        if (bankingDataRow.TransactionType == CheckTransType.Deposit)
                        {
                            DepositCount += 1;
                            DepositTotal += MathHelper.Round(bankingDataRow.DepositAmount);
                        }
                    }

                    // Open rows are split by AmountType rather than TransactionType, and rows with
                    // any other status add to none of these totals.
                    if (bankingDataRow.Status == CheckReconcileStatus.Open)
                    {
                        if (bankingDataRow.AmountType == CheckAmountType.Check)
                        {
                            ChecksOutstanding += MathHelper.Round(bankingDataRow.CheckAmount);
                        }

                        if (bankingDataRow.AmountType == CheckAmountType.Deposit)
                        {
                            DepositsOutstanding += MathHelper.Round(bankingDataRow.DepositAmount);
                        }
                    }

                    
                }

                // Summing many doubles can leave tiny remainders, so each total is rounded again
                // after the loop.
                WithdrawalTotal = MathHelper.Round(WithdrawalTotal);
                DepositTotal = MathHelper.Round(DepositTotal);
                ChecksOutstanding = MathHelper.Round(ChecksOutstanding);
                DepositsOutstanding = MathHelper.Round(DepositsOutstanding);

                // The ending register balance is the balance of the last row. If the row list is
                // empty, it stays at zero.
                var LastRow = BankingDataRows.LastOrDefault();
                EndingRegisterBalance = LastRow != null ? LastRow.Balance : 0.0;
                // This figure comes from a database query rather than from the rows, and it is
                // only fetched when rows are loaded.
                VoidsInTransit = CalculateVoidsInTransit();
                CorrectedStatementBalance =
                    MathHelper.Round((EndingStatementBalance - ChecksOutstanding - VoidsInTransit) + DepositsOutstanding);
                Difference = MathHelper.Round(EndingRegisterBalance - CorrectedStatementBalance);

            }


        }

        /// <summary>
        /// Sums Amount over register rows dated on or before the statement date with status 'V',
        /// excluding rows whose check number and online sequence pair matches a key built from a
        /// slice of the Payee of a 'VOIDED' row. Rows with certain payees or a blank supplier are
        /// also left out. IsNull makes the sum zero when nothing matches.
        /// </summary>
        private double CalculateVoidsInTransit()
        {
            double returnValue = 0;


            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText =
                    "Select IsNull(Sum(Amount),0) From ^T  with (NOLOCK) Where [Date] <= @P1 " +
                    " AND [Status] = 'V'\r\n       AND LTrim(Chk_Num) +  '|' + Cast(OnLineAPSeqNum AS VarChar(10)) Not In (Select LTrim(SubString(Payee,18,6)) +  '|' + Cast(OnLineAPSeqNum AS VarChar(10)) \r\n       From ^T  with (NOLOCK) Where [Date] <= @P1  AND Payee Like 'VOIDED%')\r\n       AND Payee Not Like 'VOIDED%' AND Payee <> '*** NOT PREVIOUSLY POSTED ***' AND Supplier <> ''";
                cmd.AddWithValue("@P1", StatementDate);
                // A table name cannot be a parameter, so the ^T placeholder is replaced in the
                // text.
                cmd.CommandText = cmd.CommandText.Replace("^T", RegisterTableName());
                returnValue = SqlHelper.ExecuteScalar(cmd, 0.0);

            }

            return returnValue;
        }

        /// <summary>
        /// Saves the Cleared and Open choices the caller made on the rows, then returns the
        /// response list paired with a reconciliation reloaded from the database.
        /// </summary>
        public Tuple<OperationResponseList, BankReconcile> SaveStatusChanges()
        {
            var rtValue = new OperationResponseList(ModelOperation.Save, true, this);
            BankReconcile bankReconcile = null;

            List<int> ClearedSeqNum = new List<int>();
            List<int> OpenSeqNum = new List<int>();

            // Reconciled rows go into neither list, so this method does not change their stored
            // status.
            foreach (var bankingDataRow in BankingDataRows)
            {
                if (bankingDataRow.Status == CheckReconcileStatus.Cleared)
                {
                    ClearedSeqNum.Add(bankingDataRow.SeqNum);
                }

                if (bankingDataRow.Status == CheckReconcileStatus.Open)
                {
                    OpenSeqNum.Add(bankingDataRow.SeqNum);
                }
            }

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                try
                {

                    if (ClearedSeqNum.Count > 0)
                    {
                        DbLogon.BeginTransation(cmd);
                        // The Where clause moves only rows whose stored status is blank, so rows
                        // that are already cleared keep their earlier reconcile date.
                        cmd.CommandText = "Update ^T Set [Status] = 'C',[Reconcile_Date] = @D1 Where [Status] = ''";
                        SqlHelper.AddSqlInClause(cmd, "@P", "[SeqNum]", ClearedSeqNum);
                        cmd.CommandText = cmd.CommandText.Replace("^T", RegisterTableName());
                        cmd.AddWithValue("@D1", Date.Now);
                        rtValue.AddResult("Mark Cleared", SqlHelper.ExecuteNonQueryWithErrorReporting(cmd));
                    }
                    

                    // The reopen step is skipped if the clear step recorded an error.
                    if (OpenSeqNum.Count > 0 && !rtValue.IsError)
                    {
                        // The command is reused, so the first statement's parameters, including
                        // @D1, are removed before the second statement binds its own.
                        cmd.Parameters.Clear();
                        cmd.CommandText = "Update ^T Set [Status] = '',[Reconcile_Date] = '' Where [Status] = 'C'";
                        SqlHelper.AddSqlInClause(cmd, "@P", "[SeqNum]", OpenSeqNum);
                        cmd.CommandText = cmd.CommandText.Replace("^T", RegisterTableName());
                        rtValue.AddResult("Mark Open", SqlHelper.ExecuteNonQueryWithErrorReporting(cmd));
                    }
                }
                catch (Exception error)
                {
                    rtValue.AddResult("Mark Cleared", error);
                }
                finally
                {
                    // Either error path ends here, so a failure in either update rolls back the
                    // command's work and success commits it.
                    if (rtValue.IsError)
                    {
                        DbLogon.RollBack(cmd);
                    }
                    else
                    {
                        DbLogon.Commit(cmd);
                    }
                }

            }

            // The reload happens whatever the outcome, so the returned copy shows the stored
            // statuses and fresh totals rather than the caller's unsaved edits.
            bankReconcile = GetBankReconcile(CheckingAccountNumber, StatementDate, EndingStatementBalance);
            return new Tuple<OperationResponseList, BankReconcile>(rtValue, bankReconcile);
        }

        /// <summary>
        /// Promotes the rows marked Cleared to Reconciled, then returns the response list paired
        /// with this same instance.
        /// </summary>
        public Tuple<OperationResponseList, BankReconcile> MarkReconciled()
        {
            var rtValue = new OperationResponseList(ModelOperation.Save, true, this);
            BankReconcile bankReconcile = null;

            List<int> ClearedSeqNum = new List<int>();

            foreach (var bankingDataRow in BankingDataRows)
            {
                if (bankingDataRow.Status == CheckReconcileStatus.Cleared)
                {
                    ClearedSeqNum.Add(bankingDataRow.SeqNum);
                }
            }

            if (ClearedSeqNum.Count > 0)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    try
                    {
                        // Only rows whose stored status is 'C' become 'R', even if the caller
                        // listed others.
                        cmd.CommandText = "Update ^T Set [Status] = 'R' Where [Status] = 'C'";
                        SqlHelper.AddSqlInClause(cmd, "@P", "[SeqNum]", ClearedSeqNum);
                        cmd.CommandText = cmd.CommandText.Replace("^T", RegisterTableName());
                        var results = SqlHelper.ExecuteNonQueryWithErrorReporting(cmd);
                        if (results != null && results.IsError)
                        {
                            rtValue.AddResult("Mark Reconciled", results);
                        }
                        else
                        {
                            // After a successful update the in-memory rows are changed to match
                            // and the totals are recomputed, which avoids a reload. When no row is
                            // Cleared, nothing runs and the totals are returned unchanged.
                            foreach (var bankingDataRow in BankingDataRows)
                            {
                                if (bankingDataRow.Status == CheckReconcileStatus.Cleared)
                                {
                                    bankingDataRow.Status = CheckReconcileStatus.Reconciled;
                                }
                            }
                            Calculate();
                        }


                    }
                    catch (Exception error)
                    {
                        rtValue.AddResult("Mark Reconciled", error);
                    }
                    finally
                    {
                        if (rtValue.IsError)
                        {
                            DbLogon.RollBack(cmd);
                        }
                        else
                        {
                            DbLogon.Commit(cmd);
                        }
                    }

                }
            }

            bankReconcile = this;
            return new Tuple<OperationResponseList, BankReconcile>(rtValue, bankReconcile);
        }

        /// <summary>
        /// Creates a fresh reconciliation, loads the ReconcileList rows for the account up to the
        /// normalized statement date, and calculates its totals.
        /// </summary>
        public static BankReconcile GetBankReconcile(string inCheckingAccountCode, Date inEndingStatementDate,
            double inEndingStatemetBalance)
        {
            BankReconcile rtValue = new BankReconcile();

            rtValue.CheckingAccountNumber = inCheckingAccountCode;
            // Any date is moved to the last day of its month, so a date that already falls on that
            // day is unchanged, as when SaveStatusChanges passes StatementDate back in.
            rtValue.StatementDate = Date.LastDayOfMonth(inEndingStatementDate);
            rtValue.EndingStatementBalance = inEndingStatemetBalance;

            BankingFind theFind = new BankingFind();
            theFind.StatementEndingDate = rtValue.StatementDate;
            theFind.FindType = BankingFindType.ReconcileList;
            var bankingDataRows = BankingDataRow.List(CheckingAccount.GetByActCode(inCheckingAccountCode), theFind);
            // If the list comes back null, BankingDataRows stays null and Calculate leaves all
            // derived figures at zero.
            if (bankingDataRows != null)
            {
                rtValue.BankingDataRows = new List<BankingDataRowJsonModel>();
                foreach (var bankingDataRow in bankingDataRows)
                {
                    rtValue.BankingDataRows.Add(new BankingDataRowJsonModel(bankingDataRow));
                }
            }

            rtValue.Calculate();

            return rtValue;
        }
    }
}
