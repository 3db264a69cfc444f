/*
 * Pays accounts-payable invoices by writing checks, and voids checks, keeping the check register,
 * the payables and the general-ledger journals in step through SQL commands. A check run goes
 * through PopulateCheckNumbers, which checks dates and gives each check its number, and then
 * CheckRunPostData, which marks the payables paid, saves the checks with a running balance and
 * posts bank, PAY and EDC journal entries in one transaction. MarkSinglePayablePaidOnline chains
 * these steps for a single payable. The balance helpers read the last register balance before a
 * check number, and one of them first moves deposit-like rows behind the run. Void either writes
 * void entries for numbers not yet in the register or reverses a posted check with its payables
 * and journals, and it commits only when no error was recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    using Journal = Zenlavo.Model.Common.Journal;

    /// <summary>
    /// Stateless static class. Every call works through its parameters and the shared DbLogon
    /// connection, configuration and transaction helpers.
    /// </summary>
    public static class CheckWriting
    {

        /// <summary>
        /// Pays one payable as a single check. It validates the check date against the invoice date
        /// and the ledger periods, builds the check from the payable, numbers it from the account's
        /// non-check sequence, posts it and then updates the register balance for that check. Each
        /// failure is reported in the returned response rather than thrown.
        /// </summary>
        public static OperationResponseList MarkSinglePayablePaidOnline(
            int inPayable, CheckWritingParameters inParameters)
        {
            OperationResponseList response = new OperationResponseList(
                ModelOperation.Update, false, "CheckWriting");

            response.Validation = new ValidationResultList(
                ModelOperation.Update, "CheckWriting");

            // Basic validation
            List<int> inPayables = new List<int>();
            // A payable sequence number of 0 skips all work and returns a response with no
            // results.
            if(inPayable != 0)
            {
                Date invoiceDate = null;
                inPayables.Add(inPayable);
                using(var command = DbLogon.SqlCommand)
                {
                    // Reads the invoice date of the payable. The result is wrapped in the
                    // project's Date type so it can be compared with CheckDate.
                    command.CommandText = "Select Inv_Date From ActsPay Where [ActsPay].[SeqNum] = @SeqNum";
                    command.AddWithValue("@SeqNum", inPayable);
                    invoiceDate = new Date(command.ExecuteScalar<string>(""));
                }
                // A check date earlier than the invoice is rejected only when it also falls in an
                // earlier month. An invoice dated the 20th can be paid by a check dated the 5th of
                // the same month, but not by one dated in the month before.
                if(inParameters.CheckDate < invoiceDate && inParameters.CheckDate.ToYearMonth() != invoiceDate.ToYearMonth())
                {
                    response.Validation.AddResult("Date", "Date cannot be prior to invoice month");
                }

                if(!response.IsValidationError &&
                   DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerInstalled)
                {
                    // With the general ledger installed, a check date on or before the journal
                    // date falls in a closed period. Otherwise a check month later than the
                    // current month is rejected, unless AllowFutureMonthCheckDate is set. A
                    // positive string comparison of the two year-month forms is read as a later
                    // month.
                    if(inParameters.CheckDate <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                    {
                        response.Validation.AddResult("Date", "Date in closed period");
                    }
                    else if(string.Compare(inParameters.CheckDate.ToYearMonth(),
                                           Date.Now.ToYearMonth()) > 0 &&
                            !inParameters.AllowFutureMonthCheckDate)
                    {
                        response.Validation.AddResult("Date", "Date cannot be in future month");
                    }
                }

                if(!response.IsValidationError)
                {
                    // Builds the checks for the one-item payable list. Item1 holds the checks and
                    // Item2 holds the outcome, which is copied into the response when it reports
                    // an error.
                    var results = Check.CreateChecksFromAPFlagList(inPayables, inParameters);
                    if(!results.Item2.IsError)
                    {
                        List<Check> checksToAdd = results.Item1;

                        // Gets the next check number and balance for a non-printed entry on this
                        // account. Both are written back into the shared parameters, which
                        // PopulateCheckNumbers and CheckRunPostData then read.
                        var cmbInfo = Check.GetCheckNumberForNonCheck(inParameters.CheckingAccount.ActCode, 
                                                                            inParameters.CheckDate);
                        inParameters.StartingCheckNumber = cmbInfo.Item1;
                        inParameters.BalanceToUse = cmbInfo.Item2;

                        // Numbers the checks upward from StartingCheckNumber. Item1 comes back
                        // keyed by check number, so the single check sits under
                        // StartingCheckNumber.
                        var checkValidationResults = PopulateCheckNumbers(checksToAdd, inParameters);

                        response.AddResults(checkValidationResults.Item2);

                        if(!response.IsError)
                        {
                            // Posting runs in its own transaction. If BalanceToUse came back null,
                            // CheckRunPostData switches the run from online to printed checks
                            // before posting.
                            var postingResults = CheckRunPostData(checksToAdd, inParameters);

                            response.AddResults(postingResults.Item2);

                            if(!response.IsError)
                            {
                                // The register update runs only when posting returned checks and
                                // exactly one check was numbered. Any other count is reported as a
                                // failed add.
                                if(postingResults.Item1 != null && checkValidationResults.Item1.Count == 1)
                                {
                                    Check theCheck = postingResults.Item1[inParameters.StartingCheckNumber];
                                    // Updates the register balances from this check onward,
                                    // passing the account code together with the check's number,
                                    // date, sequence number, amount and amount type.
                                    response.AddResults(Check.UpdateBalances(inParameters.CheckingAccount.ActCode,
                                                                             theCheck.Chk_Num,
                                                                             theCheck.Date,
                                                                             theCheck.SeqNum,
                                                                             theCheck.Amount,
                                                                             theCheck.AmountTypeFlag));
                                }
                                else
                                {
                                    // Reached when posting gave no checks or numbering did not
                                    // produce exactly one check.
                                    response.AddResult("CheckWriting", "Error adding record");
                                }
                            }
                        }
                    }
                    else
                    {
                        response.AddResults(results.Item2);
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Validates a check run and numbers its checks. It checks the check date against the
        /// account's allowed range, the EFT funds date against the periods and, for printed checks,
        /// that the starting number is unused. Then it gives each payable check consecutive numbers
        /// in payee order. For EFT runs it also builds the direct-deposit file. Returns the
        /// numbered checks keyed by number, the validation response, and EFT data, which is null
        /// except for a successful EFT run.
        /// </summary>
        public static Tuple<SortedDictionary<int, Check>, OperationResponseList, EFTInformation>
            PopulateCheckNumbers(List<Check> inChecks, CheckWritingParameters inParameters)
        {
            SortedDictionary<int, Check> dictChecks = new SortedDictionary<int, Check>();
            EFTInformation eftInfo = null;

            OperationResponseList response = new OperationResponseList(
                ModelOperation.Update, false, "CheckWriting");

            response.Validation = new ValidationResultList(
                ModelOperation.Update, "CheckWriting");

            // The allowed check-date window depends on the account and the starting check number.
            // A missing bound skips the date checks and records an error instead.
            ValueRange<Date> checkDateRange = 
                inParameters.CheckingAccount.GetCheckDateRangeForCheckRun(inParameters.StartingCheckNumber);
            if(checkDateRange.From == null || checkDateRange.To == null) {
                response.Validation.AddResult("CheckDate", "Date range not provided");
            }
            else
            {
                if(inParameters.CheckDate == null) {
                    response.Validation.AddResult("CheckDate", "Check date not provided");
                }
                // Both bounds are inclusive, so dates equal to From or To pass.
                if(inParameters.CheckDate < checkDateRange.From ||
                   inParameters.CheckDate > checkDateRange.To) {
                    response.Validation.AddResult("CheckDate", "Check must be between " + checkDateRange.From.ToShortDateString() + " and " + checkDateRange.To.ToShortDateString());
                }
            }

            // EFT runs also check the funds-available date: it must not fall in a closed period,
            // and it must not fall in a future month unless future-month dates are allowed.
            if(inParameters.CheckRunType == BankAccountType.EFT) {
                if(DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(inParameters.FundsAvailableDate)) {
                    response.Validation.AddResult("FundsAvailableDate", "Date is in a closed period");
                }
                if(!inParameters.AllowFutureMonthCheckDate &&
                   string.Compare(inParameters.FundsAvailableDate.ToYearMonth(), Date.Now.ToYearMonth()) > 0) {
                    response.Validation.AddResult("FundsAvailableDate", "Date is in a future month");
                }
            }

            // Groups the checks by a sortable key so numbering follows key order, not list order.
            // Printed and EFT runs use the payee, and online runs add the first remittance's
            // invoice number.
            SortedDictionary<string, Check> dictPayChecks = new SortedDictionary<string, Check>();
            string key = "";
            foreach (var chk in inChecks)
            {
                if (inParameters.CheckRunType != BankAccountType.OnLine)
                {
                    key = chk.Payee;
                }
                else
                {
                    // Online keys read Remittances[0], so each online check needs at least one
                    // remittance.
                    key = chk.Payee + "|" + chk.Remittances[0].InvoiceNumber;
                }
                // SortedDictionary.Add throws on a repeated key, so two checks to the same payee
                // (or, online, the same payee and invoice) cannot be in one run.
                dictPayChecks.Add(key, chk);
            }

            using(SqlCommand cmd = DbLogon.SqlCommand) {
                // For printed checks, any register row at or above the starting number means the
                // new numbers would collide with ones already written.
                if (inParameters.CheckRunType == BankAccountType.PrintedChecks)
                {
                    cmd.CommandText = "Select Count(*) From " +
                                  inParameters.CheckingAccount.CheckTableName +
                                  " Where Chk_Num >= @P1";
                    cmd.AddWithValue("@P1", Check.PadCheckNumber(inParameters.StartingCheckNumber));
                    if (cmd.ExecuteScalar<int>(1) != 0)
                    {
                        response.Validation.AddResult("CheckNum", "Check numbers in use");
                    }
                }
            }

            if(!response.IsError) {
                // Numbers are given in key order from the starting number. With a start of 1001
                // and payees Acme and Baker, Acme gets 1001 and Baker 1002. Each numbered check
                // also takes the run's check date.
                int iCheckNumber = inParameters.StartingCheckNumber;
                foreach (KeyValuePair<string, Check> kvp in dictPayChecks)
                {
                    Check check = kvp.Value;
                    // Checks not flagged PayMe get no number and take no place in the sequence, so
                    // the numbers stay consecutive.
                    if (check.PayMe)
                    {
                        check.CheckNumber = iCheckNumber;
                        check.Date = inParameters.CheckDate;
                        iCheckNumber++;
                        dictChecks.Add(check.CheckNumber, check);
                    }
                }
            }

            if (!response.IsError && inParameters.CheckRunType == BankAccountType.EFT) 
            {
                // The EFT file is built from the numbered checks only. A build error goes into the
                // response, and eftInfo stays null.
                DirectDepositEFT directDeposit = new DirectDepositEFT(inParameters, dictChecks);
                if (directDeposit.IsError)
                {
                    response.AddResult("DirectDepositEFT", directDeposit.ErrorMessage);
                }
                else
                {
                    eftInfo = new EFTInformation();
                    eftInfo.EFTFileName = directDeposit.FileName;
                    eftInfo.EFTFileBody = directDeposit.FileBody;
                    eftInfo.EFTAuditReportDataRows = directDeposit.CreateAuditReport();
                }
            }

            return new Tuple<SortedDictionary<int, Check>, OperationResponseList, EFTInformation>(dictChecks, response, eftInfo);
        }

        /// <summary>
        /// Joins store and check number with a bar, so store 3 and check 1005 give "3|1005".
        /// </summary>
        private static string GetKey(int inStore, int inCheckNum)
        {
            return inStore.ToString() + "|" + inCheckNum.ToString();
        }

        /// <summary>
        /// Returns the register balance a run should start from. A BalanceToUse already in the
        /// parameters wins. Otherwise it reads the Balance of the last register row before the
        /// starting check number, ordered by number, date and sequence.
        /// </summary>
        public static double CheckRunPostDataGetBalanceToUse(CheckWritingParameters cwp, SortedList<int, Check> nonChecksToMove)
        {
            double balanceToUse = 0.0;
            if(cwp.BalanceToUse.HasValue)
            {
                balanceToUse = cwp.BalanceToUse.Value;
            }
            else
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // With no non-check rows to move, the latest row numbered below the run gives
                    // the balance.
                    if (nonChecksToMove.Count == 0)
                    {
                        command.CommandText = "Select Top 1 [Balance] From " + cwp.CheckingAccount.CheckTableName +
                                              " with (NOLOCK) " +
                                              "Where [Chk_Num] < @P1 Order By [Chk_Num] Desc,[Date] Desc,[SeqNum] Desc";
                        command.AddWithValue("@P1", Check.PadCheckNumber(cwp.StartingCheckNumber));
                    }
                    else
                    {
                        // With non-check rows to move, rows must also be dated on or before the
                        // check date and come before the first row to move by SeqNum. SortedList
                        // keeps keys ascending, so the first value is the one with the lowest key.
                        int firstNonCheckSeqNum = nonChecksToMove.Values.First().SeqNum;
                        command.CommandText = "Select Top 1 [Balance] From " + cwp.CheckingAccount.CheckTableName +
                                              " with (NOLOCK) Where chk_Num < @P1 AND" +
                                              "[Date] <= @P2 AND " +
                                              "SeqNum < @P3 Order By" +
                                              "[Chk_Num] desc," +
                                              "[Date] desc," +
                                              "[SeqNum] desc";
                        command.AddWithValue("@P1", Check.PadCheckNumber(cwp.StartingCheckNumber));
                        command.AddWithValue("@P2", cwp.CheckDate);
                        command.AddWithValue("@P3", firstNonCheckSeqNum);
                    }
                    // If no row matches, the balance falls back to 0.0.
                    balanceToUse = command.ExecuteScalar<double>(0.0);
                }
            }
            return balanceToUse;
        }

        /// <summary>
        /// Prepares the register for a new run of checks and returns the balance it starts from. It
        /// finds the check just before the run, moves certain rows filed under that number and
        /// dated after the check date to the run's last number, and then reads the balance before
        /// the run. Moving them first keeps those later-dated entries, and their effect on the
        /// balance, out of the starting balance and after the new checks.
        /// </summary>
        public static double AttachNonChecksToNewCheckAndGetBalanceToUse(string checkTableName, int firstCheckInRun, int lastCheckInRun, Date checkDate)
        {
            double balanceToUse = 0.0;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.Parameters.Clear();
                // The table name cannot be a SQL parameter, so "@T" is replaced in the text, while
                // the check number stays a bound parameter.
                command.CommandText = "Select Top 1 [Chk_Num] From @T " +
                                      "Where [Chk_Num] < @P1 Order By [Chk_Num] Desc, [date] Desc, [SeqNum] Desc";
                command.CommandText = command.CommandText.Replace("@T", checkTableName);
                command.AddWithValue("@P1", Check.PadCheckNumber(firstCheckInRun));
                // If no earlier check exists, a padded "0" is used as the previous number.
                string iPreviousCheckNum = command.ExecuteScalar<string>("     0");

                command.Parameters.Clear();
                // Re-files rows of transaction type D, S or O, and rows whose payee matches the
                // transfer or "VOIDED CHECK NO." patterns, from the previous check number to the
                // last number of the run. Only rows dated after the check date move. For a run of
                // 1001 to 1005 after check 1000, such a row under 1000 dated later than the run
                // becomes part of 1005.
                command.CommandText = "Update @T Set [Chk_Num] = @V1 " +
                    "Where [SeqNum] In (Select [SeqNum] From @T " +
                    "Where (Trans_Type IN ('D','S','O') OR [Payee] like 'TRANSFER [1-9]% TO [1-9]%' " +
                    " OR [Payee] Like 'VOIDED CHECK NO.%') AND " +
                    "[Chk_Num] = @P1 and [Date] > @P2)";
                command.CommandText = command.CommandText.Replace("@T", checkTableName);
                command.AddWithValue("@V1", Check.PadCheckNumber(lastCheckInRun));
                command.AddWithValue("@P1", Check.PadCheckNumber(iPreviousCheckNum));
                command.AddWithValue("@P2", checkDate);
                SqlHelper.ExecuteNonQuery(command);

                command.Parameters.Clear();
                // Reads the balance after the move, so rows just moved to the run's last number no
                // longer count toward the starting balance.
                command.CommandText = "Select Top 1 [Balance] From @T " +
                    "Where [Chk_Num] < @P1 " +
                    "Order By [Chk_Num] Desc, [date] Desc, [SeqNum] Desc";
                command.CommandText = command.CommandText.Replace("@T", checkTableName);
                command.AddWithValue("@P1", Check.PadCheckNumber(firstCheckInRun));
                balanceToUse = command.ExecuteScalar<double>(0.0);
            }
            return balanceToUse;
        }

        /// <summary>
        /// Posts a batch of numbered checks inside one transaction. It marks each payable paid,
        /// saves each check with its running balance, and builds the bank, PAY and EDC journal
        /// entries. It then posts the journals, updates register balances for non-online runs, and
        /// clears print-queue rows. When testing is true, payables and checks are not saved, but
        /// journals are still posted.
        /// </summary>
        public static Tuple<SortedDictionary<int, Check>, OperationResponseList, double, JournalBatchPostings>
            CheckRunPostData(List<Check> inChecks, CheckWritingParameters inParameters, bool testing = false)
        {
            // An online run needs a supplied balance. Without one, the run is treated as printed
            // checks, which changes the caller's parameters and turns on the number-collision
            // check, padded check numbers, the register row move and the final balance update.
            if (inParameters.CheckRunType == BankAccountType.OnLine && inParameters.BalanceToUse == null)
            {
                inParameters.CheckRunType = BankAccountType.PrintedChecks;
            }
            OperationResponseList response = new OperationResponseList(ModelOperation.Save,
                                                                       false,
                                                                       "CheckWriting");

            JournalBatchPostings journalPostings = new JournalBatchPostings();
            SortedDictionary<int, Check> sortedChecks = new SortedDictionary<int, Check>();
            double holdBalance = 0.0;
            double totalAmount = 0.0;
            double currentBalance = 0.0;
            int lastCheckNum = 0;

            using(var command = DbLogon.SqlCommand) {
                // Rejects the run if any register row already lies in the run's number range.
                // Online runs skip this check because they do not use printed numbers.
                if (inChecks != null && inParameters.CheckRunType != BankAccountType.OnLine) {
                    command.CommandText = "Select Count(*) From " +
                                      inParameters.CheckingAccount.CheckTableName +
                                      " Where Chk_Num >= @P1 AND Chk_Num <= @P2";

                    // Numbers are padded to six characters so text comparison of Chk_Num follows
                    // numeric order ("   999" sorts before "  1000"). The bounds come from the
                    // first and last list items, so they cover the whole run only if the list is
                    // in number order, and an empty list throws here.
                    command.AddWithValue("@P1", inChecks[0].CheckNumber.ToString().PadLeft(6,' '));
                    command.AddWithValue("@P2", inChecks.Last().CheckNumber.ToString().PadLeft(6, ' '));
                    if (command.ExecuteScalar<int>(1) != 0) {
                        response.AddResult("CheckRunPostData", "Check numbers in use");
                    }
                }
            }

            if(!response.IsError) {
                FilterBuilder filterBuilder = new FilterBuilder();
                // Gross payable amount for each store and check number, summed over the payables'
                // detail rows. The (Store, CheckNumber) primary key allows one row per pair.
                DataTable dtPayables = new DataTable("Payable");
                dtPayables.Columns.Add("CheckNumber", typeof(string));
                dtPayables.Columns.Add("Store", typeof(int));
                dtPayables.Columns.Add("Payable", typeof(ActsPay));
                dtPayables.Columns.Add("Amount", typeof(double));
                dtPayables.PrimaryKey = new DataColumn[] { dtPayables.Columns["Store"], dtPayables.Columns["CheckNumber"] };

                // Net amount (gross minus discount share) for each store and check number, with
                // the first Check object seen for that pair. These rows become the bank credits.
                DataTable dtChecks = new DataTable("Check");
                dtChecks.Columns.Add("CheckNumber", typeof(string));
                dtChecks.Columns.Add("Store", typeof(int));
                dtChecks.Columns.Add("Check", typeof(Check));
                dtChecks.Columns.Add("Amount", typeof(double));
                dtChecks.PrimaryKey = new DataColumn[] { dtChecks.Columns["Store"], dtChecks.Columns["CheckNumber"] };

                // Earned-discount amount for each store, check number and sub-account. This table
                // has no primary key, so uniqueness comes from the lookup before each insert.
                DataTable dtEDC = new DataTable("EarnedDiscounts");
                dtEDC.Columns.Add("CheckNumber", typeof(string));
                dtEDC.Columns.Add("Store", typeof(int));
                dtEDC.Columns.Add("Sub", typeof(int));
                dtEDC.Columns.Add("Amount", typeof(double));
                dtEDC.Columns.Add("Supplier", typeof(string));
                dtEDC.Columns.Add("CheckDate", typeof(Date));

                // Per check number, dictCheckRemittanceAmounts sums each payable's Discountable
                // plus Non_Disc, and dictASG keeps the amount of the first check seen.
                Dictionary<string, double> dictCheckRemittanceAmounts = new Dictionary<string, double>();
                Dictionary<string, double> dictASG = new Dictionary<string, double>();

                List<int> apSeqNums = new List<int>();
                // Collects each payable sequence number once, so the payables and their details
                // can each be loaded in one call.
                foreach(var c in inChecks)
                {
                    foreach(var r in c.Remittances)
                    {
                        if(!apSeqNums.Contains(r.APSeqNum))
                        {
                            apSeqNums.Add(r.APSeqNum);
                        }
                    }
                }

                var alist = ActsPay.List(apSeqNums);
                
                // Dictionary.Add throws if the load returns the same SeqNum twice.
                Dictionary<int, ActsPay> actsPays = new Dictionary<int, ActsPay>();
                foreach(var a in alist)
                {
                    actsPays.Add(a.SeqNum, a);
                }
                
                // All detail rows are loaded once here and filtered by APSeqNum for each
                // remittance inside the loop.
                var apDetList = APDetail.List(apSeqNums);

                using(var command = DbLogon.SqlCommand) {
                    // Everything from here to the commit or rollback at the end shares this
                    // command's transaction.
                    DbLogon.BeginTransation(command);
                    // A SortedDictionary orders the checks by number. A repeated check number
                    // makes Add throw, and an empty list makes First() throw just below.
                    foreach (var check in inChecks) {
                        sortedChecks.Add(check.CheckNumber, check);
                    }


                    int firstCheckNum = sortedChecks.First().Key;
                    int lastCheckNum2 = sortedChecks.Last().Key;
                    // An online run with a supplied balance uses it as is. All other runs first
                    // move the register rows and then read the balance before the first check.
                    if (inParameters.CheckRunType == BankAccountType.OnLine && inParameters.BalanceToUse != null)
                    {
                        holdBalance = (double) inParameters.BalanceToUse;
                    }
                    else
                    {
                        holdBalance = AttachNonChecksToNewCheckAndGetBalanceToUse(inParameters.CheckingAccount.CheckTableName,
                                                                                  firstCheckNum,
                                                                                  lastCheckNum2,
                                                                                  inParameters.CheckDate);
                    }
                    // Running balance in ascending check order. Starting from 5000, checks of 1200
                    // and 300 get balances 3800 and 3500. The last balance is returned and the
                    // amounts add up to the total used for the register update.
                    foreach (KeyValuePair<int, Check> kvp in sortedChecks)
                    {
                        Check theCheck = kvp.Value;

                        if (inParameters.CheckRunType == BankAccountType.OnLine)
                        {
                            // An online check records the payable of its first remittance.
                            theCheck.OnlineAPSeqNum = theCheck.Remittances[0].APSeqNum;
                        }

                        theCheck.Balance = holdBalance - theCheck.Amount;
                        holdBalance = theCheck.Balance;
                        currentBalance = theCheck.Balance;
                        totalAmount += theCheck.Amount;
                        lastCheckNum = theCheck.CheckNumber;

                        foreach (Remittance r in theCheck.Remittances)
                        {
                            if (response.IsError)
                            {
                                break;
                            }
                            // The indexer throws if a remittance's payable was not loaded above.
                            ActsPay actsPay = actsPays[r.APSeqNum];

                            if (actsPay != null)
                            {
                                // Marks the payable paid by this check. Online runs give every
                                // payable the check number "ONLINE", so within one run rows for
                                // the same store merge across checks and keep the first check
                                // object.
                                actsPay.Chk_Num = inParameters.CheckRunType != BankAccountType.OnLine ? theCheck.CheckNumber.ToString().PadLeft(6, ' ') : "ONLINE";
                                actsPay.Chk_Act = inParameters.CheckingAccount.ActCode;
                                actsPay.Date_Paid = inParameters.CheckDate;
                                actsPay.StatusFlag = PayableStatus.Paid;
                                actsPay.Tagged = false;
                                if(!dictCheckRemittanceAmounts.ContainsKey(actsPay.Chk_Num))
                                {
                                    dictCheckRemittanceAmounts.Add(actsPay.Chk_Num, (actsPay.Discountable + actsPay.Non_Disc));
                                }
                                else
                                {
                                    var val = dictCheckRemittanceAmounts[actsPay.Chk_Num];
                                    val += actsPay.Discountable + actsPay.Non_Disc;
                                    dictCheckRemittanceAmounts[actsPay.Chk_Num] = val;
                                }
                                // In test mode payables are changed in memory but not saved, and
                                // the journal tables are still built from them.
                                if (!testing)
                                {
                                    response.AddResults(actsPay.Save(true));
                                }
                                // Each detail row adds to three tables for its store and check:
                                // net to dtChecks, gross to dtPayables, and the discount share to
                                // dtEDC.
                                foreach (var apDet in apDetList.Where(pd=> pd.APSeqNum == r.APSeqNum))
                                {
                                    filterBuilder.Clear();
                                    filterBuilder.Add("Store = @P1 AND CheckNumber = @P2");
                                    filterBuilder.AddParameter("@P1", apDet.Store_Loc);
                                    filterBuilder.AddParameter("@P2", actsPay.Chk_Num);
                                    DataRow[] drChecks = dtChecks.Select(filterBuilder.GetFilter());
                                    if (drChecks == null || drChecks.Length == 0)
                                    {
                                        DataRow drCheck = dtChecks.NewRow();
                                        drCheck["Store"] = apDet.Store_Loc;
                                        drCheck["CheckNumber"] = actsPay.Chk_Num;
                                        drCheck["Check"] = theCheck;
                                        // The discount is split in proportion to the detail amount
                                        // and rounded to cents. A 600 detail on a 1000 invoice
                                        // with a 20 discount gives a share of 12 and a net of 588.
                                        // The division is in double, so a zero invoice total gives
                                        // infinity or NaN, not an exception.
                                        drCheck["Amount"] = apDet.Amt -
                                                            MathHelper.Round(apDet.Amt/r.InvoiceTotal*r.DiscountAmount, 2);
                                        dtChecks.Rows.Add(drCheck);
                                    }
                                    else
                                    {
                                        double amt = (double)drChecks[0]["Amount"];
                                        drChecks[0]["Amount"] = amt + apDet.Amt
                                                                -
                                                                MathHelper.Round(apDet.Amt/r.InvoiceTotal*r.DiscountAmount,
                                                                                 2);
                                    }


                                    // Only the first detail row for a check number records the
                                    // check amount.
                                    if (!dictASG.ContainsKey(actsPay.Chk_Num))
                                    {
                                        dictASG.Add(actsPay.Chk_Num, theCheck.Amount);
                                    }

                                    // The same Store and CheckNumber filter is reused on the
                                    // payables table, which collects the gross detail amounts.
                                    drChecks = dtPayables.Select(filterBuilder.GetFilter());
                                    if (drChecks == null || drChecks.Length == 0)
                                    {
                                        DataRow drPayable = dtPayables.NewRow();
                                        drPayable["Store"] = apDet.Store_Loc;
                                        drPayable["CheckNumber"] = actsPay.Chk_Num;
                                        drPayable["Payable"] = actsPay;
                                        drPayable["Amount"] = apDet.Amt;
                                        dtPayables.Rows.Add(drPayable);
                                    }
                                    else
                                    {
                                        double amt = (double)drChecks[0]["Amount"];
                                        drChecks[0]["Amount"] = amt + apDet.Amt;
                                    }

                                    // A discount row is written only when the payable has a
                                    // discountable amount and a nonzero discount rate.
                                    if (actsPay.Discountable != 0 && actsPay.Disc_Rate != 0)
                                    {
                                        filterBuilder.Clear();
                                        filterBuilder.Add("Store = @P1 AND CheckNumber = @P2 AND Sub = @P3");
                                        filterBuilder.AddParameter("@P1", apDet.Store_Loc);
                                        filterBuilder.AddParameter("@P2", actsPay.Chk_Num);
                                        filterBuilder.AddParameter("@P3", apDet.Sub);
                                        DataRow[] drEDCs = dtEDC.Select(filterBuilder.GetFilter());
                                        // At most one row is expected per store, check and sub. A
                                        // match adds the share to it, and anything else adds a new
                                        // row.
                                        if (drEDCs != null && drEDCs.Length == 1)
                                        {

                                            double newAmt = (double)drEDCs[0]["Amount"];
                                            newAmt += MathHelper.Round(apDet.Amt / r.InvoiceTotal * r.DiscountAmount, 2);
                                            drEDCs[0]["Amount"] = newAmt;
                                        }
                                        else
                                        {
                                            DataRow drNew = dtEDC.NewRow();
                                            drNew["Store"] = apDet.Store_Loc;
                                            drNew["CheckNumber"] = actsPay.Chk_Num;
                                            drNew["Sub"] = apDet.Sub;
                                            drNew["Amount"] = MathHelper.Round(apDet.Amt / r.InvoiceTotal * r.DiscountAmount, 2);
                                            drNew["Supplier"] = actsPay.Supplier;
                                            drNew["CheckDate"] = actsPay.Date_Paid;
                                            dtEDC.Rows.Add(drNew);
                                        }
                                    }
                                }
                            }
                        }
                        // The check is saved after its payables. The first error stops further
                        // checks, and the journals are then skipped.
                        if (!testing)
                        {
                            response.AddResults(theCheck.Save(false));
                        }
                        if (response.IsError)
                        {
                            break;
                        }
                    }
                    if (!response.IsError) {
                        // Update Journal
                        // Go through Checks and corresponding payables
                        foreach (DataRow drCheck in dtPayables.Rows)
                        {
                            filterBuilder.Clear();
                            filterBuilder.Add("Store = @P1");
                            filterBuilder.AddParameter("@P1", (int) drCheck["Store"]);
                            filterBuilder.Add("CheckNumber = @P2");
                            filterBuilder.AddParameter("@P2", (string) drCheck["CheckNumber"]);
                            
                            DataRow[] checkDataRows = dtChecks.Select(filterBuilder.GetFilter());
                            foreach(var row in checkDataRows)
                            {
                                // The filter has only Store and CheckNumber, so it finds the
                                // discount rows for every sub of this store and check.
                                DataRow[] foundRows = dtEDC.Select(filterBuilder.GetFilter());
                                if(foundRows.Length != 0)
                                {
                                    double edcTotal = 0.0;
                                    foreach(var row2 in foundRows)
                                    {
                                        edcTotal += (double)row2["Amount"];
                                    }

                                    // For one store and check, the gross payable should equal the
                                    // net bank amount plus all discount shares. Any rounded
                                    // difference left over is added to the first discount row, so
                                    // the bank credit, the discount credit and the PAY debit
                                    // balance to the cent.
                                    var adjustment = MathHelper.Round(((double) drCheck["Amount"]) -
                                        (((double)row["Amount"]) + edcTotal), 2);
                                    if(adjustment != 0)
                                    {
                                        foundRows[0]["Amount"] = (double)foundRows[0]["Amount"] + adjustment;
                                    }
                                }
                            }
                               
                        }

                        // Go through Checks in Journal and subtract value paid from bank account
                        foreach (DataRow drCheck in dtChecks.Rows)
                        {
                            // One bank-account credit for each store and check, for the net amount
                            // paid.
                            Check theCheck = (Check)drCheck["Check"];
                            Journal journal = new Journal();
                            journal._Cycle = " ";
                            journal.Trans_Date = theCheck.Date;
                            if (inParameters.CheckRunType != BankAccountType.OnLine)
                            {
                                journal.Chk_Num = theCheck.CheckNumber.ToString().PadLeft(6, ' ');
                                journal.Comment = "A/P " + DbLogon.SystemConfiguration.AccountingSettings.CheckLabel + " WRITE";
                                // The description shows the run's range. With a check label of
                                // "Check", a run from 1001 to 1005 reads "Checks 1001 - 1005".
                                journal.Description = DbLogon.SystemConfiguration.AccountingSettings.CheckLabel +
                                                      "s " + inParameters.StartingCheckNumber + " - " +
                                                      lastCheckNum;
                            }
                            else
                            {
                                journal.Chk_Num = "ONLINE";
                                journal.Comment = "ONLINE PAYMENT";
                                journal.Description = theCheck.Supplier;
                                // An online check with no remittance gets an empty invoice number
                                // instead of stopping the posting.
                                try
                                {
                                    journal.Inv_Num = ((Check)drCheck["Check"]).Remittances[0].InvoiceNumber;
                                }
                                catch (Exception)
                                {
                                    journal.Inv_Num = "";
                                }
                            }
                            journal.Act_Code = inParameters.CheckingAccount.ActCode;
                            journal.Trans_Amt = (double)drCheck["Amount"];
                            journal.Store_Loc = (int)drCheck["Store"];
                            journal.Sub_Act = 0;
                            journal.Trans_TypeFlag = JournalTranactionType.Credit;
                            journal.Supplier = theCheck.Supplier;
                            journalPostings.Add(journal);
                        }

                        // Go through Payables and add value to CHT account
                        AccountCode pay = AccountCode.GetStandardAccountCode("PAY");
                        // One debit to the standard PAY account for each store and check, for the
                        // gross payable amount, dated with the payable's paid date.
                        foreach (DataRow drPay in dtPayables.Rows)
                        {
                            ActsPay actsPay = (ActsPay)drPay["Payable"];

                            Journal journal = new Journal();
                            if (inParameters.CheckRunType != BankAccountType.OnLine)
                            {
                                journal.Chk_Num = (string)drPay["CheckNumber"];
                                journal.Description = DbLogon.SystemConfiguration.AccountingSettings.CheckLabel + "s " + inParameters.StartingCheckNumber + " - " +
                                                      lastCheckNum;
                                journal.Comment = "A/P " + DbLogon.SystemConfiguration.AccountingSettings.CheckLabel + " WRITE";
                            }
                            else
                            {
                                journal.Chk_Num = "ONLINE";
                                journal.Comment = "ONLINE PAYMENT";
                                journal.Description = actsPay.Supplier;
                                journal.Inv_Num = actsPay.Inv_Num;
                            }
                            journal._Cycle = " ";
                            journal.Trans_Date = actsPay.Date_Paid;
                            journal.Act_Code = pay.ActCode;
                            journal.Trans_Amt = (double)drPay["Amount"];
                            journal.Store_Loc = (int)drPay["Store"];
                            journal.Sub_Act = 0;
                            journal.Trans_TypeFlag = JournalTranactionType.Debit;
                            journal.Supplier = actsPay.Supplier;
                            journalPostings.Add(journal);
                        }

                        // Update EDC
                        AccountCode edc = AccountCode.GetStandardAccountCode("EDC");
                        // One credit to the standard EDC account for each store, check and
                        // sub-account, for the discount taken.
                        foreach (DataRow drEDC in dtEDC.Rows)
                        {
                            Journal journal = new Journal();
                            if (inParameters.CheckRunType != BankAccountType.OnLine)
                            {
                                journal.Chk_Num = (string) drEDC["CheckNumber"];
                                journal.Comment = "A/P " + DbLogon.SystemConfiguration.AccountingSettings.CheckLabel + " WRITE";
                                journal.Description = DbLogon.SystemConfiguration.AccountingSettings.CheckLabel + "s " +
                                    inParameters.StartingCheckNumber + " - " + lastCheckNum;
                            }
                            else
                            {
                                journal.Chk_Num = "ONLINE";
                                journal.Comment = "ONLINE PAYMENT";
                                journal.Description = (string)drEDC["Supplier"];
                            }
                            journal._Cycle = " ";
                            journal.Trans_Date = (Date) drEDC["CheckDate"];
                            journal.Act_Code = edc.ActCode;
                            journal.Trans_Amt = (double) drEDC["Amount"];
                            journal.Store_Loc = (int)drEDC["Store"];
                            // Convert.ToInt16 throws OverflowException for a sub number outside
                            // the Int16 range.
                            journal.Sub_Act = Convert.ToInt16((int)drEDC["Sub"]);
                            journal.Trans_TypeFlag = JournalTranactionType.Credit;
                            journal.Supplier = (string) drEDC["Supplier"];
                            journalPostings.Add(journal);
                        }

                        // All bank, PAY and EDC entries are posted together as one batch.
                        response.AddResults(journalPostings.Post());
                    }
                    if (!response.IsError && inParameters.CheckRunType != BankAccountType.OnLine)
                    {
                        // Non-online runs update the register balances from the last check of the
                        // run, using the run total and the last check's sequence number and amount
                        // type.
                        response.AddResults(Check.UpdateBalances(inParameters.CheckingAccount.CheckTableName, 
                                                                       lastCheckNum.ToString(),
                                                                       inParameters.CheckDate,
                                                                       sortedChecks.Last().Value.SeqNum,
                                                                       totalAmount,
                                                                       sortedChecks.Last().Value.AmountTypeFlag));
                    }
                    if (!response.IsError)
                    {
                        // Clears the print queue of every payable that now has a check number.
                        // This is not limited to this run's payables.
                        command.CommandText = "Delete ChkPrt " +
                                              "Where APSeqNum in (Select SeqNum From ActsPay Where Chk_Num != '' AND Seqnum in (Select APSeqNum From ChkPrt))";
                        SqlHelper.ExecuteNonQuery(command);
                    }
                    // Commits only when every save, post and update recorded no error. Otherwise
                    // all writes on this command are rolled back.
                    if (!response.IsError) {
                        DbLogon.Commit(command);
                    }
                    else {
                        DbLogon.RollBack(command);
                    }
                }
            }
            // Returns the checks by number, the response, the balance after the last processed
            // check (0.0 if none) and the journal batch.
            return new Tuple<SortedDictionary<int, Check>, OperationResponseList, double, JournalBatchPostings>(sortedChecks, response, currentBalance, journalPostings);
        }

        /// <summary>
        /// A date in the current month and year is always accepted. A date in another month is
        /// rejected only when it is later than now and future dates are not allowed. So a later day
        /// this month passes, a date next month fails unless inFutureDateOk is set, and past months
        /// pass.
        /// </summary>
        public static bool CheckRegisterMonthOk(Date inDate, bool inFutureDateOk) {
            bool retVal = true;
            DateTime checkDate = inDate.ToDateTime();
            DateTime now = DateTime.Now;
            if(checkDate.Month != now.Month ||
               checkDate.Year != now.Year) {
                if(checkDate > now) {
                    if(inFutureDateOk) {
                        retVal = true;
                    }
                    else {
                        retVal = false;
                    }
                }
            }

            return retVal;

        }

        /// <summary>
        /// Voids a check or a range of check numbers inside one transaction. On success it returns
        /// the reloaded register rows and the voided check as JSON models. Every failure is
        /// reported in the response and rolls back all writes.
        /// </summary>
        public static Tuple<BankingTransactionReturnData, OperationResponseList> Void(VoidCheckParameters voidParameters)
        {
            BankingTransactionReturnData returnData = new BankingTransactionReturnData();
            OperationResponseList response =
                    new OperationResponseList(ModelOperation.Void, false, "Check");

            JournalBatchPostings batch = new JournalBatchPostings();
            List<VoidedPayable> voidedPayablesList = new List<VoidedPayable>();
            Check voidingCheck = null;
            Tuple<BankingTransactionReturnData, OperationResponseList> retVal = new Tuple<BankingTransactionReturnData, OperationResponseList>(returnData, response);
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                bool completed = false;
                try {
                    DbLogon.BeginTransation(command);
                    if (voidParameters != null) {
                        // The do-while(false) block lets each case finish with break. A path that
                        // reaches the end without breaking gets "Invalid parameters".
                        do {
                            int checkRegisterLastCheckNum = Check.GetLastCheckNumber(voidParameters.CheckingAccount.ActCode);
                            bool wasCheckRun = Check.Exists(voidParameters.CheckingAccount.ActCode,
                                                            voidParameters.StartingCheckNumber);
                            // A range whose start is beyond the register's last check number
                            // writes one void check for each number in the range. If the end is
                            // below the start, no break happens and the parameters are reported as
                            // invalid.
                            if (voidParameters.EndingCheckNumber != null &&
                                voidParameters.StartingCheckNumber > checkRegisterLastCheckNum) {
                                if (voidParameters.EndingCheckNumber >= voidParameters.StartingCheckNumber) {
                                    for (int i = voidParameters.StartingCheckNumber; 
                                         i <= voidParameters.EndingCheckNumber; 
                                         i++) {
                                        // The first number that already exists or is already
                                        // voided stops the loop. A failed save adds its error but
                                        // does not stop the loop.
                                        if (Check.Exists(voidParameters.CheckingAccount.ActCode, i) ||
                                            Check.UnpostedIsVoided(voidParameters.CheckingAccount.ActCode, i)) {
                                            response.AddResult("Void", "Check '" + i + "' is already voided");
                                            break;
                                        }
                                        voidingCheck = Check.CreateVoidCheck(voidParameters.CheckingAccount.ActCode, i);
                                        response.AddResults(voidingCheck.Save(false));
                                    }
                                    // Any error adds a message naming the whole range, and the
                                    // rollback then undoes the void checks already saved.
                                    if (response.IsError) {
                                        response.AddResult("Void", "Could not void check " + voidParameters.StartingCheckNumber + " to " + voidParameters.EndingCheckNumber);
                                    }
                                    break;
                                }
                            }   
                            else {
                                // A single number below the register's last that has no register
                                // entry gets a void check, unless an unposted void already exists
                                // for it.
                                if (!wasCheckRun &&
                                    voidParameters.StartingCheckNumber < checkRegisterLastCheckNum) {
                                    if (voidParameters.EndingCheckNumber == null) {
                                        if (!Check.UnpostedIsVoided(voidParameters.CheckingAccount.ActCode, voidParameters.StartingCheckNumber)) {
                                            voidingCheck = Check.CreateVoidCheck(voidParameters.CheckingAccount.ActCode,
                                                                                       voidParameters.StartingCheckNumber);

                                            if (voidingCheck.Save(false).IsError) {
                                                response.AddResult("Void",
                                                                   "Could not void check " +
                                                                   voidingCheck.CheckNumber);
                                            }
                                        }
                                        else {
                                            response.AddResult("Void", "Check is already voided");
                                        }
                                        break;
                                    }
                                }
                                // A single number that is in the register is reversed: its
                                // payables or payroll record, the register entry and the journals.
                                if (wasCheckRun) {
                                    if (voidParameters.EndingCheckNumber == null) {
                                        if (!Check.PostedIsVoided(voidParameters.CheckingAccount.ActCode, voidParameters.StartingCheckNumber)) {
                                            // Loads the check by its padded number. If it is not
                                            // found, the block ends with no result added.
                                            voidingCheck = Check.GetCheck(voidParameters.CheckingAccount.ActCode,
                                                                                Check.PadCheckNumber(voidParameters.StartingCheckNumber),
                                                                                false,
                                                                                RemittancePaidSelectorFlag.Unpaid,
                                                                                0);
                                            if (voidingCheck != null) {
                                                //Alter A/P and create journalpostings
                                                if (PayHistory.IsPayrollCheck(voidingCheck)) {
                                                    var payHistory = PayHistory.GetForCheck(voidingCheck);
                                                    if (payHistory != null) {
                                                        response.AddResults(payHistory.VoidPayrollCheck(voidingCheck));
                                                    }
                                                }
                                                else {

                                                    List<ActsPay> payables = ActsPay.List(voidingCheck);
                                                    Payable po, pn;
                                                    foreach (var ap in payables) {
                                                        // po is the payable that gets voided and pn is a
                                                        // copy that can be reissued. Both post to the shared
                                                        // batch.
                                                        po = new Payable(ap, true, true,false) {JournalBatchPostingsToUse = batch};
                                                        pn = new Payable(po, false);
                                                        // Item1 holds the reversing payable, whose details
                                                        // later drive the bank and EDC reversals, and Item2
                                                        // holds the outcome.
                                                        var voidInfo = VoidPayable.Void(po, true, false, batch);
                                                        voidedPayablesList.Add(voidInfo.Item1);
                                                        response.AddResults(voidInfo.Item2);
                                                        // A reissued payable reopens with today's
                                                        // transaction and invoice dates and no payment data.
                                                        // Its due date moves up to today if it was earlier.
                                                        if (voidParameters.ReissuePayable) 
                                                        {
                                                            pn.StatusFlag = PayableStatus.Open;
                                                            pn.TransDate = Date.Now;
                                                            pn.InvoiceDate = Date.Now;
                                                            if (pn.DueDate < pn.InvoiceDate) {
                                                                pn.DueDate = pn.InvoiceDate;
                                                            }
                                                            pn.DatePaid = null;
                                                            pn.CheckNumber = "";
                                                            pn.CheckAccount = "";
                                                            pn.ERRM = true;
                                                            pn.JournalBatchPostingsToUse = batch;
                                                            string invNumberToTry = "";
                                                            // The reissue gets a three-digit suffix, the first
                                                            // free one for the supplier: "INV42" tries
                                                            // "INV42001", then "INV42002", and so on. If all 999
                                                            // are taken, it keeps its original number.
                                                            for (int i = 1; i <= 999; i++) {
                                                                invNumberToTry = pn.InvoiceNumber +
                                                                                 i.ToString("D3");
                                                                if (!Payable.InvoiceExist(pn.Supplier,
                                                                                          invNumberToTry)) {
                                                                    pn.InvoiceNumber = invNumberToTry;
                                                                    break;
                                                                }
                                                            }
                                                            response.AddResults(pn.Save(false));
                                                        }
                                                    }
                                                }
                                                // Any payable error stops before the register is
                                                // changed.
                                                if (response.IsError) {
                                                    break;
                                                }
                                                voidingCheck.Trans_TypeFlag = CheckTransType.Void;
                                                voidingCheck.StatusFlag = CheckReconcileStatus.Void;
                                                // The original entry is marked void, and a copy is
                                                // filed under the register's last check number with
                                                // today's dates. Its "VOIDED CHECK NO." payee
                                                // matches the pattern that
                                                // AttachNonChecksToNewCheckAndGetBalanceToUse moves
                                                // behind new runs.
                                                Check replacementVoid = new Check(voidingCheck, true);
                                                replacementVoid.CheckNumber = checkRegisterLastCheckNum;
                                                replacementVoid.Dep_Date = replacementVoid.Date = Date.Now;
                                                replacementVoid.Payee = "VOIDED CHECK NO. " +
                                                                        Check.PadCheckNumber(voidingCheck.CheckNumber);
                                                replacementVoid.Amount = voidingCheck.Amount*-1;
                                                // The copy reverses the amount and adds it back to
                                                // the balance. A voided check of 150 on a current
                                                // balance of 2000 gives -150 and 2150.
                                                replacementVoid.Balance = Check.GetCurrentBalance(voidingCheck.AccountCode) +
                                                                          voidingCheck.Amount;
                                                response.AddResults(voidingCheck.Save(false));
                                                response.AddResults(replacementVoid.Save(false));
                                                if (response.IsError) {
                                                    response.AddResult("Check","Could not void check " + voidingCheck.CheckNumber);
                                                    break;
                                                }
                                                

                                                // One bank-account journal for each store, for the
                                                // net amount (detail minus its rounded discount
                                                // share) from the reversing payables. Supplier and
                                                // invoice come from the first payable seen for that
                                                // store.
                                                Dictionary<int, Journal> dictNormalStore = new Dictionary<int, Journal>();
                                                foreach (VoidedPayable vp in voidedPayablesList) {
                                                    foreach (PayableDetail pd in vp.NegativeAP.PayableDetails) {
                                                        int iStore = pd.Store;
                                                        if (dictNormalStore.ContainsKey(iStore)) {
                                                            dictNormalStore[iStore].Credit +=
                                                                MathHelper.Round(
                                                                    pd.Amount -
                                                                    MathHelper.Round(
                                                                        (pd.Amount/vp.NegativeAP.InvoiceTotal)*
                                                                        vp.NegativeAP.ProjectedDiscountAmount, 2), 2);

                                                        }
                                                        else {
                                                            Journal journal = new Journal();
                                                            journal.Supplier = vp.NegativeAP.Supplier;
                                                            journal.Inv_Num = vp.NegativeAP.InvoiceNumber;
                                                            journal.Store_Loc = pd.Store;
                                                            journal.Credit =
                                                                MathHelper.Round(
                                                                    (pd.Amount -
                                                                     MathHelper.Round(
                                                                         pd.Amount/vp.NegativeAP.InvoiceTotal*
                                                                         vp.NegativeAP.ProjectedDiscountAmount, 2)), 2);
                                                            journal.Act_Code = voidParameters.CheckingAccount.ActCode;
                                                            journal.Sub_Act = 0;
                                                            journal._Cycle = " ";
                                                            journal.Trans_Date = voidingCheck.Date;
                                                            journal.Comment = "VOIDED CHECK";
                                                            journal.Description = voidingCheck.Supplier;
                                                            // A check paid online is journaled as "ONLINE". Any
                                                            // other check uses its padded number.
                                                            if (voidingCheck.OnlineAPSeqNum != 0) {
                                                                journal.Chk_Num = "ONLINE";
                                                            }
                                                            else {
                                                                journal.Chk_Num = Check.PadCheckNumber(voidParameters.StartingCheckNumber);
                                                            }
                                                            dictNormalStore.Add(journal.Store_Loc, journal);
                                                        }
                                                    }
                                                }

                                                // One EDC journal for each store and sub-account,
                                                // for the rounded discount share of each detail,
                                                // keyed as in "3|12".
                                                Dictionary<string, Journal> dictEDCStore = new Dictionary<string, Journal>();
                                                {
                                                    var edcACode = ChtActs.GetBySubstCode("EDC").ActCode;
                                                    foreach (VoidedPayable vp in voidedPayablesList) {
                                                        foreach (PayableDetail pd in vp.NegativeAP.PayableDetails) {
                                                            string key = pd.Store + "|" + pd.Sub;
                                                            if (dictEDCStore.ContainsKey(key)) {
                                                                dictEDCStore[key].Credit +=
                                                                    MathHelper.Round(
                                                                        (pd.Amount/vp.NegativeAP.InvoiceTotal)*
                                                                        vp.NegativeAP.ProjectedDiscountAmount, 2);
                                                            }
                                                            else {
                                                                Journal journal = new Journal();
                                                                journal.Supplier = vp.NegativeAP.Supplier;
                                                                journal.Inv_Num = vp.NegativeAP.InvoiceNumber;
                                                                journal.Store_Loc = pd.Store;
                                                                journal.Credit =
                                                                    MathHelper.Round(
                                                                        (pd.Amount/vp.NegativeAP.InvoiceTotal)*
                                                                        vp.NegativeAP.ProjectedDiscountAmount, 2);
                                                                journal.Act_Code = edcACode;
                                                                journal.Sub_Act = Convert.ToInt16(pd.Sub);
                                                                journal._Cycle = " ";
                                                                journal.Trans_Date = voidingCheck.Date;
                                                                journal.Comment = "VOIDED CHECK";
                                                                journal.Description = voidingCheck.Supplier;
                                                                if (voidingCheck.OnlineAPSeqNum != 0) {
                                                                    journal.Chk_Num = "ONLINE";
                                                                }
                                                                else {
                                                                    journal.Chk_Num = Check.PadCheckNumber(voidParameters.StartingCheckNumber);
                                                                }
                                                                dictEDCStore.Add(key, journal);
                                                            }
                                                        }
                                                    }
                                                    // The bank and EDC reversals join the batch that the
                                                    // voided and reissued payables were given, and the
                                                    // whole batch is posted once.
                                                    foreach (var kvp in dictNormalStore) {
                                                        batch.Add(kvp.Value);
                                                    }
                                                    foreach (var kvp in dictEDCStore) {
                                                        batch.Add(kvp.Value);
                                                    }
                                                    response.AddResults(batch.Post());
                                                }
                                                break;
                                            }
                                        }
                                        else {
                                            response.AddResult("Check","Check is already voided");
                                        }
                                        break;
                                    }
                                }
                            }
                            // Reached only when no case above ended with break.
                            response.AddResult("Check", "Invalid parameters");
                        } while (false);
                    }
                    else {
                        response.AddResult("Check","Invalid parameters");
                    }
                    // Marks that the body ran without throwing. If an exception escapes, the
                    // finally block rolls back.
                    completed = true;
                }
                finally {
                    // Commit happens only when the body completed and the response holds no
                    // error. The register rows are reloaded after the commit so the caller sees
                    // the void entries without reopening the register.
                    if (completed && !response.IsError) {
                        DbLogon.Commit(command);
                        // Because the void check button does not open the check register...
                        // We need to return back BankingDataRows and a TheCheck object, which represents 
                        // The void check.  
                        List<BankingDataRow > rows = new List<BankingDataRow>();
                        BankingFind criteria = new BankingFind();
                        criteria.FindType = BankingFindType.RegisterList;
                        // The register is reloaded after the commit so the returned rows include
                        // the new void entries.
                        rows = BankingDataRow.List(voidParameters.CheckingAccount, criteria);
                        returnData.BankingDataRows = Zenlavo.JsonModel.GridDataSources.BankingDataRowJsonModel.ToJsonModel(rows);
                        // TheCheck is the last void check written in the range case, or the
                        // reversed check in the posted case.
                        returnData.TheCheck = new JsonModel.Composite.CheckJsonModel(voidingCheck);
                        returnData.ThePayable = null;

                    }
                    else {
                        // Runs on any recorded error, on an exception, or when the parameters were
                        // null.
                        DbLogon.RollBack(command);
                    }
                }

                retVal = new Tuple<BankingTransactionReturnData, OperationResponseList>(returnData, response);
            }
            // The tuple holds the same returnData and response objects that the finally block
            // filled in.
            return retVal;
        }
    }
}
