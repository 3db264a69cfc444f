/*
 * Validates a banking deposit for insert, update or save against both its parameters and the
 * database. The deposit date is checked against closed GL periods and the register-month rule. For
 * sales-income deposits, the receipt register and receipt number range are then checked against
 * the Receipt table and the register's configuration. A deposit is also checked for a duplicate in
 * the account's check register, and its amount must match either the receipts in the range or the
 * payable details. Several queries run only while results.IsError is false, so an earlier error
 * stops the later lookups.
 */
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.BusinessLogic.Accounting.GeneralLedger;
using Zenlavo.Utility;
using System.Linq;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class BankingDepositValidator : AbstractDataValidator
    {
        private BankingDeposit _bankingDeposit;

        public BankingDepositValidator(BankingDeposit bankingDeposit) 
            : base(bankingDeposit)
        {
            this._bankingDeposit = bankingDeposit;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _bankingDeposit);

            // Other operations skip to base validation.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // A null deposit date skips every date and receipt check in this block, including
                // all sales-income queries, and records one error instead.
                if (_bankingDeposit.Parameters.BankingDepositDate != null)
                {
                    if (Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(_bankingDeposit.Parameters.BankingDepositDate))
                    {
                        results.AddResult("BankingDepositDate", "Cannot have a date in a closed GL period");
                    }

                    if (CheckWriting.CheckRegisterMonthOk(_bankingDeposit.Parameters.BankingDepositDate, _bankingDeposit.Parameters.FutureDateOk) == false)
                    {
                        results.AddResult("BankingDepositDate", "Deposit date cannot be in the future");
                    }

                    if (_bankingDeposit.Parameters.ForSalesIncome)
                    {
                        // A register of zero means none was chosen.
                        if (_bankingDeposit.Parameters.ReceiptRegister == 0)
                        {
                            results.AddResult("ReceiptRegister", "Receipt Register cannot be zero for sales income deposits");
                        }

                        // Errors from the range helper are merged into this list, so they also
                        // block the queries below through IsError.
                        results.AddResults(Zenlavo.Model.Find.ValueRange<int?>.ValidateIntegerRange(_bankingDeposit.Parameters.ReceiptNumber, false, false));

                        // IsError covers every error so far, including the date checks above, so
                        // any earlier failure skips these database lookups.
                        if (!results.IsError)
                        {
                            using (SqlCommand command = DbLogon.SqlCommand)
                            {
                                // Only the end of the range is looked up here; the start of the
                                // range is compared with LastRecp below.
                                command.CommandText = @"Select Count(*) 
                                                from dbo.[Receipt] 
                                                Where [Seqnum] = @Seqnum
                                                AND [Recp_Num] = @ReceiptNumTo";

                                command.AddWithValue("@Seqnum", _bankingDeposit.Parameters.ReceiptRegister);
                                command.AddWithValue("@ReceiptNumTo", _bankingDeposit.Parameters.ReceiptNumber.To);

                                int numRecsFound = command.ExecuteScalar<int>(0);

                                if (numRecsFound == 0)
                                {
                                    results.AddResult("ReceiptNumber", "Ending receipt number does not exist in receipts");
                                }
                            }

                            // A register with no configuration comes back as null and is reported
                            // as not found.
                            Zenlavo.Model.Common.ReceiptConfig receiptConfig = Zenlavo.Model.Common.ReceiptConfig.Get(_bankingDeposit.Parameters.ReceiptRegister);
                            if (receiptConfig != null)
                            {
                                int? rangeFrom = _bankingDeposit.Parameters.ReceiptNumber.From;
                                int lastRecp = receiptConfig.LastRecp;
                                // Example: with LastRecp 500, a range starting at 450 or 500 fails
                                // and one starting at 501 passes. If From is null, the lifted
                                // comparison is false and no error is added here.
                                if (rangeFrom <= lastRecp)
                                {
                                    results.AddResult("ReceiptNumber", "Some receipts included have already been posted to the bank");
                                }
                            }
                            else
                                results.AddResult("ReceiptNumber", "Receipt Register not found");
                        }

                        // IsError is checked again because the receipt lookups above may have
                        // added errors.
                        if (!results.IsError)
                        {
                            using (SqlCommand command = DbLogon.SqlCommand)
                            {
                                // Unlike the earlier count, this reads every receipt in the full
                                // From..To range of the register.
                                command.CommandText = @"Select [Pay_Date] from [Receipt] Where [Recp_Num] between @P1 AND @P2 AND [SeqNum] = @P3";
                                command.AddWithValue("@P1", _bankingDeposit.Parameters.ReceiptNumber.From);
                                command.AddWithValue("@P2", _bankingDeposit.Parameters.ReceiptNumber.To);
                                command.AddWithValue("@P3", _bankingDeposit.Parameters.ReceiptRegister);

                                using (SqlDataReader sqlDataReader = command.ExecuteReader())
                                {
                                    while (sqlDataReader.Read())
                                    {
                                        // Pay_Date is read as a string and parsed into the model
                                        // Date type.
                                        Zenlavo.Model.Types.Date payDate = new Zenlavo.Model.Types.Date(sqlDataReader.GetString(0));

                                        // Month and year must both match, so a March payment fails
                                        // against a March deposit date in another year.
                                        if (_bankingDeposit.Parameters.BankingDepositDate.Month != payDate.Month || _bankingDeposit.Parameters.BankingDepositDate.Year != payDate.Year)
                                        {

                                            results.AddResult("BankingDepositDate", "All Payments are not in the same month as Deposit Date " + _bankingDeposit.Parameters.BankingDepositDate.Month.ToString() + "/" + _bankingDeposit.Parameters.BankingDepositDate.Year.ToString());
                                            // The loop stops at the first mismatch, so the error
                                            // is reported once.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    results.AddResult("BankingDepositDate", "Deposit Date was null");
                }

                // OverrideDuplicateDeposits lets the caller post a deposit that matches an
                // existing one.
                if (!_bankingDeposit.Parameters.OverrideDuplicateDeposits && _bankingDeposit.Parameters.CheckingAccount != null)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // A table name cannot be a SQL parameter, so the account's CheckRegister
                        // name is written into the command text while amount and date stay
                        // parameters. Rows with Amount_Type 'D' are matched on both amount and
                        // deposit date.
                        command.CommandText = "Select Count(SeqNum) From dbo." + _bankingDeposit.Parameters.CheckingAccount.CheckRegister + " Where [Amount_Type] = 'D' and [Amount] = @Amount and [Dep_Date] = @DepositDate";

                        command.AddWithValue("@Amount", _bankingDeposit.Parameters.Amount);
                        command.AddWithValue("@DepositDate", _bankingDeposit.Parameters.BankingDepositDate);

                        int numRecsFound = command.ExecuteScalar<int>(0);

                        if (numRecsFound > 0)
                        {
                            results.AddResult("Amount", "There has already been a deposit for this amount and date, and OverrideDuplicateDeposits was set to false");
                        }
                    }
                }
                // This null check comes after the duplicate query, which guards itself with its
                // own null test.
                if (_bankingDeposit.Parameters.CheckingAccount == null)
                {
                    results.AddResult("CheckingAccount", "Checking Account parameter cannot be null");
                }

                // Sales-income deposits are compared with their receipts; all other deposits are
                // compared with their payable details.
                if (_bankingDeposit.Parameters.ForSalesIncome)
                {
                    // Any error so far, including a duplicate or a missing account, skips the
                    // receipt sum.
                    if (!results.IsError)
                    {
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            command.CommandText = @"Select Coalesce(SUM([Tot_Amt]),0) 
                                                    from dbo.[Receipt]
                                                    Where [Seqnum] = @Seqnum
                                                    AND [Recp_Num] Between @ReceiptNumFrom AND @ReceiptNumTo";

                            command.AddWithValue("@Seqnum", _bankingDeposit.Parameters.ReceiptRegister);
                            command.AddWithValue("@ReceiptNumFrom", _bankingDeposit.Parameters.ReceiptNumber.From);
                            command.AddWithValue("@ReceiptNumTo", _bankingDeposit.Parameters.ReceiptNumber.To);
                            
                            double? sum = System.Convert.ToDouble(command.ExecuteScalar());
                            // Both sides are rounded before they are compared, so small
                            // floating-point differences in the summed Tot_Amt values do not fail
                            // the check.
                            if (sum != null && sum.Value.Round() != _bankingDeposit.Parameters.Amount.Round())
                            {
                                results.AddResult("Amount", "Amount must equal the sum of receipts amounts");
                            }
                        }
                    }
                }
                else
                {
                    double deposittotal = 0;

                    for (int i = 0; i < _bankingDeposit.Parameters.PayableDetails.Count; i++)
                    {
                        // Each detail is rounded before it is summed, and the total is rounded
                        // again. An empty detail list totals 0.
                        deposittotal += _bankingDeposit.Parameters.PayableDetails[i].Amount.Round();
                    }

                    if (deposittotal.Round() != _bankingDeposit.Parameters.Amount.Round())
                    {
                        results.AddResult("Amount", "Amount must equal the sum of detail amounts");
                    }
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
