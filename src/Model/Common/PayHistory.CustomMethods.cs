/*
 * Reads, queries, edits and voids payroll check history records. Each record carries ten parallel
 * slots of earnings, miscellaneous deductions and percentage taxes, plus a linked PayHistMulti
 * record that holds per-state figures. The static queries build parameterised SQL on
 * DbLogon.SqlCommand and turn each row into a PayHistory through the reader constructor.
 * VoidPayrollCheck runs the longest path: it posts reversing journal lines through
 * CreateJournalPost and AmortizeJournal, backs out receipts, year-to-date totals, deduction limits
 * and tax records, then saves a negated copy of the record and its PayHistMulti before marking the
 * original "V". EarningsLine turns a slot's stored amount into money and feeds both TotalEarnings
 * and the journal debits.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Locking;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using JournalBatchPostings = Zenlavo.Model.Composite.JournalBatchPostings;

namespace Zenlavo.Model.Common{
    /// <summary>
    /// Class to hold a result entry from the PayHistory table.
    /// </summary>
    public partial class PayHistory : AbstractModel
    {
        #region Static Gets

        /// <summary>
        /// A static method to get all PayHistory records that match ALL the specified parameters for sqlCommand.Connection.
        /// </summary>
        /// <param name="personnelSeqNum">Pass this to specify a [SeqNum] value to restrict results on.</param>
        /// <param name="taxType">Pass this to specify a [Tax_Type] value to restrict results on.</param>
        /// <param name="payPeriodStartDate">If not null, only pay checks dated on or after this date are returned.</param>
        /// <param name="payPeriodEndDate">If not null, only pay checks dated on or before this date are returned.</param>
        /// <returns>A List of PayHistory objects generated from sqlCommand.ExecuteReader()
        /// with their fields populated by the values in the corresponding columns from the PayHistory table in the database.
        /// Any PayHistory records in the list match ALL the parameters passed to this routine.</returns>
        public static List<PayHistory> Get(int? personnelSeqNum, EmployeeTaxType? taxType, Date payPeriodStartDate, Date payPeriodEndDate)
        {
            // The list starts empty, so a query with no matching rows returns an empty list; it
            // becomes null only when an exception is caught, so callers must tell null (failure)
            // apart from empty (no match).
            List<PayHistory> payHistories = new List<PayHistory>();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Each supplied filter appends one condition and binds its parameter in the
                    // same step, which keeps the clause text and the parameter set in step; a null
                    // filter adds neither.
                    String conditionalClause = String.Empty;

                    if (personnelSeqNum != null)
                    {
                        // " AND" is inserted only once a condition is already present, so the
                        // first condition never starts with a dangling AND.
                        if (conditionalClause.Length > 0)
                        {
                            conditionalClause += " AND";
                        }
                        // Example: personnelSeqNum 12 and a start date, with the other filters
                        // null, give the clause " [SeqNum]=@SeqNum AND [PayDate] >= @StartDate".
                        conditionalClause += " [SeqNum]=@SeqNum";
                        sqlCommand.AddWithValue("@SeqNum", personnelSeqNum);
                    }

                    if (taxType != null)
                    {
                        if (conditionalClause.Length > 0)
                        {
                            conditionalClause += " AND";
                        }
                        conditionalClause += " [Tax_Type]=@TaxType";
                        // The tax type is matched as text in [Tax_Type], so the enum value is
                        // converted with EmployeeTaxTypeToString before binding.
                        sqlCommand.AddWithValue("@TaxType", EmployeeTaxTypeMethods.EmployeeTaxTypeToString(taxType.Value));
                    }

                    if (payPeriodStartDate != null)
                    {
                        if (conditionalClause.Length > 0)
                        {
                            conditionalClause += " AND";
                        }
                        conditionalClause += " [PayDate] >= @StartDate";
                        // Both date bounds are inclusive, and each is bound as the Date's string
                        // form rather than as a date value.
                        sqlCommand.AddWithValue("@StartDate", payPeriodStartDate.ToString());
                    }
                    if (payPeriodEndDate != null)
                    {
                        if (conditionalClause.Length > 0)
                        {
                            conditionalClause += " AND";
                        }
                        conditionalClause += " [PayDate] <= @EndDate";
                        sqlCommand.AddWithValue("@EndDate", payPeriodEndDate.ToString());
                    }

                    if (conditionalClause.Length > 0)
                    {
                        // The interpolated "WHERE" is a constant, so the final text is BASE_QUERY,
                        // a space, WHERE, then the built clause, which itself begins with a space.
                        sqlCommand.CommandText = $"{BASE_QUERY} {"WHERE"} {conditionalClause}";
                    }
                    else
                    {
                        sqlCommand.CommandText = BASE_QUERY;
                        // With no filter every row of BASE_QUERY is returned, and clearing the
                        // parameters leaves the command with none that the text does not name.
                        sqlCommand.Parameters.Clear();
                    }

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is mapped by the PayHistory reader constructor in the order
                            // the reader yields it; this method adds no ordering clause of its
                            // own.
                            payHistories.Add(new PayHistory(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On any failure, such as a connection error or a column the constructor cannot
                // read, the error is logged and null is returned instead of a partial list.
                LOG.Error(e);
                payHistories = null;
            }
            return payHistories;
        }

        /// <summary>
        /// Finds the history row for one check by matching pay date, check number and net account
        /// together. Returns null when the check is null, when no row matches or when the query
        /// throws; the exception is not logged.
        /// </summary>
        public static PayHistory GetForCheck(Check check)
        {
            PayHistory payHistory = null;

            try
            {
                if (check != null)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        // The check number is bound as check.CheckNumber itself, whereas the
                        // private IsPayrollCheck pads it with Check.PadCheckNumber before
                        // comparing.
                        sqlCommand.CommandText = BASE_QUERY+ " WHERE [PayDate]=@PayDate AND [Chk_Num]=@ChkNum AND [Net_Act]=@NetAct";
                        sqlCommand.AddWithValue("@PayDate", check.Date);
                        sqlCommand.AddWithValue("@ChkNum", check.CheckNumber);
                        sqlCommand.AddWithValue("@NetAct", check.AccountCode);

                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // Only the first matching row is read; any further rows with the same
                            // date, number and account are ignored.
                            if (reader.Read())
                            {
                                payHistory = new PayHistory(reader);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                payHistory = null;
            }
            return payHistory;
        }

        #endregion

        // Methods
        public static Boolean HasPayHistory(int personnelSeqNum)
        {
            // True when GetByPersonnelSeqNum returns at least one record for the personnel
            // sequence number; the records are loaded and only their count is tested.
            if (GetByPersonnelSeqNum(personnelSeqNum).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the new name and SSN onto every history record for one person and saves each
        /// record, gathering every save response into one Update result list.
        /// </summary>
        public static OperationResponseList UpdateNameAndSSN(int personnelSeqNum, String firstName, String lastName, String ssn)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Update, false, "PayHistory");
            try
            {
                foreach (PayHistory payHistory in GetByPersonnelSeqNum(personnelSeqNum))
                {
                    payHistory.FirstName = firstName;
                    payHistory.LastName = lastName;
                    payHistory.SS_Number = ssn;
                    // Records are saved one at a time, so if a later save or the load throws, the
                    // records already saved keep the new values. The exception is logged and added
                    // to the results under "UpdateNameAndSSN".
                    results.AddResults(payHistory.Save(false));
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                results.AddResult("UpdateNameAndSSN", e);
            }
            return results;
        }

        /// <summary>
        /// Method to determine if the passed in Check is a payroll check.
        /// </summary>
        /// <param name="CheckNumber"></param>
        /// <param name="AccountCode"></param>
        /// <param name="inDate"></param>
        /// <returns>TRUE if a record is found in PayHistory, FALSE otherwise.</returns>
        private static Boolean IsPayrollCheck(String CheckNumber, String AccountCode, Date inDate)
        {
            // Counts PayHistory rows that match the date, the padded check number and the net
            // account; any match makes the check a payroll check. A null or whitespace check
            // number, an empty account or a null date returns false without querying.
            Boolean beenPaid = false;
            if ((String.IsNullOrWhiteSpace(CheckNumber) == false) && (String.IsNullOrEmpty(AccountCode) == false) && (inDate != null))
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // WITH(NOLOCK) reads without waiting on row locks, so the count can include
                    // rows from transactions that have not yet committed.
                    sqlCommand.CommandText = "SELECT COUNT(*) " +
                                              "FROM [dbo].[PayHistory] WITH(NOLOCK) " +
                                              "WHERE " +
                                              "[PayDate]=@PayDate AND [Chk_Num]=@CheckNum AND [Net_Act]=@NetAct";
                    sqlCommand.AddWithValue("@PayDate", inDate);
                    // The check number is padded with Check.PadCheckNumber before comparison, so
                    // callers may pass it unpadded.
                    sqlCommand.AddWithValue("@CheckNum", Check.PadCheckNumber(CheckNumber));
                    sqlCommand.AddWithValue("@NetAct", AccountCode);
                    int count = sqlCommand.ExecuteScalar<int>(0);
                    // A count above zero means at least one history row matches all three values.
                    beenPaid = (count > 0); ;
                }
            }
            return beenPaid;
        }

        /// <summary>
        /// Returns false for a null check; otherwise the check's number is converted to text and
        /// tested together with the check's own account code and date.
        /// </summary>
        public static Boolean IsPayrollCheck(Check check)
        {
            Boolean beenPaid = false;
            if (check != null)
            {
                beenPaid = IsPayrollCheck(check.CheckNumber.ToString(), check.AccountCode, check.Date);
            }
            return beenPaid;
        }

        /// <summary>
        /// Tests a banking grid row by its check number and date, using the account code passed in
        /// rather than one taken from the row; a null row gives false.
        /// </summary>
        public static Boolean IsPayrollCheck(BankingDataRowJsonModel inbankingDataRowJsonModel, String inActCode)
        {
            Boolean beenPaid = false;
            if (inbankingDataRowJsonModel != null)
            {
                beenPaid = IsPayrollCheck(inbankingDataRowJsonModel.CheckNumber,
                                          inActCode,
                                          inbankingDataRowJsonModel.Date);
            }
            return beenPaid;
        }

        /// <summary>
        /// Sums the money value of all ten earnings slots as computed by EarningsLine, so
        /// hour-based slots are multiplied by Hour_Rate and by the overtime factors before they are
        /// added.
        /// </summary>
        public double TotalEarnings()
        {
            double totalEarnings = 0;

            for (int i = 0; i < 10; i++)
            {
                totalEarnings += EarningsLine(i);
            }

            return totalEarnings;
        }

        /// <summary>
        /// Returns the earnings only when the slot's account code matches act exactly,
        /// case-sensitive; otherwise 0, so non-matching slots add nothing. act is non-blank here
        /// because TotalAccount checks it first.
        /// </summary>
        private double Total(String act, String earningsAct, double earnings)
        {
            double total = 0;
            if (act.Equals(earningsAct))
            {
                total = earnings;
            }
            return total;
        }

        /// <summary>
        /// Given an account code, returns that account's net share of this check: matching earnings
        /// slots count negative, and matching miscellaneous deduction and percentage tax slots
        /// count positive. Without an account code, grossToUse picks which gross figure to return.
        /// If both are null or blank the result is 0.
        /// </summary>
        public double TotalAccount(String act, String grossToUse)
        {
            double total = 0;

            // Example: act "5000" with EarningsAct1 "5000", Earnings1 800 and Misc_Code3 "5000",
            // Misc3 50 gives -800 + 50 = -750 before rounding. The Earnings fields are used as
            // stored, without the EarningsLine rate conversion.
            if (!String.IsNullOrWhiteSpace(act))
            {
                /* SUBTRACT Earnings from Employee's Wages */
                total -= Total(act, this.EarningsAct1, this.Earnings1);
                total -= Total(act, this.EarningsAct2, this.Earnings2);
                total -= Total(act, this.EarningsAct3, this.Earnings3);
                total -= Total(act, this.EarningsAct4, this.Earnings4);
                total -= Total(act, this.EarningsAct5, this.Earnings5);
                total -= Total(act, this.EarningsAct6, this.Earnings6);
                total -= Total(act, this.EarningsAct7, this.Earnings7);
                total -= Total(act, this.EarningsAct8, this.Earnings8);
                total -= Total(act, this.EarningsAct9, this.Earnings9);
                total -= Total(act, this.EarningsAct10, this.Earnings10);

                /* Credit the miscellaneous deductions back to the Employee */
                total += Total(act, this.Misc_Code1,  this.Misc1);
                total += Total(act, this.Misc_Code2,  this.Misc2);
                total += Total(act, this.Misc_Code3,  this.Misc3);
                total += Total(act, this.Misc_Code4,  this.Misc4);
                total += Total(act, this.Misc_Code5,  this.Misc5);
                total += Total(act, this.Misc_Code6,  this.Misc6);
                total += Total(act, this.Misc_Code7,  this.Misc7);
                total += Total(act, this.Misc_Code8,  this.Misc8);
                total += Total(act, this.Misc_Code9,  this.Misc9);
                total += Total(act, this.Misc_Code10, this.Misc10);

                // Percentage tax slots whose account matches are credited back in the same way as
                // miscellaneous deductions.
                total += Total(act, this.PercAct1, this.PercTaxes1);
                total += Total(act, this.PercAct2, this.PercTaxes2);
                total += Total(act, this.PercAct3, this.PercTaxes3);
                total += Total(act, this.PercAct4, this.PercTaxes4);
                total += Total(act, this.PercAct5, this.PercTaxes5);
                total += Total(act, this.PercAct6, this.PercTaxes6);
                total += Total(act, this.PercAct7, this.PercTaxes7);
                total += Total(act, this.PercAct8, this.PercTaxes8);
                total += Total(act, this.PercAct9, this.PercTaxes9);
                total += Total(act, this.PercAct10, this.PercTaxes10);
            }
            else if (!String.IsNullOrEmpty(grossToUse))
            {
                // grossToUse is consulted only when act is blank; a value that converts to any
                // case not listed here falls to default and returns Gross_Amt.
                switch (PayrollGrossToUseMethods.StringToPayrollGrossToUse(grossToUse))
                {
                    case PayrollGrossToUse.Gross:
                        total = Gross_Amt;
                        break;
                    case PayrollGrossToUse.Federal:
                        total = Fed_Gross;
                        break;
                    case PayrollGrossToUse.FICA_CPP:
                        total = Fica_Gross;
                        break;
                    case PayrollGrossToUse.State:
                        // The state figure is not a stored field on this record; StateGross sums
                        // it from the linked PayHistMulti.
                        total = StateGross();
                        break;
                    case PayrollGrossToUse.Local_EI:
                        total = Local_Gross;
                        break;
                    default:
                        total = Gross_Amt;
                        break;
                }
            }
            // Every path, including the zero result when both inputs are blank, passes through
            // MathHelper.Round before returning.
            return MathHelper.Round(total);
        }

        public double StateGross()
        {
            double total = 0;

            // Returns 0 when there is no linked PayHistMulti; otherwise adds up every entry of its
            // earnings state gross array.
            if (PayHistMulti != null)
            {
                double[] earningsStateGrosses = PayHistMulti.GetEarningsStateGrosses();

                foreach (double earningsStateGross in earningsStateGrosses)
                {
                    total += earningsStateGross;
                }
            }
            return total;
        }

        private PersonnelYTD GetForVoid(int InSeqNum, String InType, String InState, String InAct, int InSub)
        {
            // InAct is parsed with int.Parse, so an account code that is not an integer throws
            // FormatException here and aborts the void in progress. When several YTD rows match,
            // only the first is returned; when none match, null is returned and callers skip the
            // update.
            List<PersonnelYTD> ytdRecs = PersonnelYTD.Get(InSeqNum, InType, InState, int.Parse(InAct), InSub);
            if (ytdRecs.Count > 0)
            {
                return ytdRecs[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses a payroll check in stages, and each later stage runs only while results hold no
        /// error. Journal reversals are posted, A/R receipts are offset, personnel and YTD totals
        /// are backed out for the current tax year, the installer link is cleared, and finally a
        /// negated copy of the record is saved. When check is null or the general ledger is not
        /// installed, nothing is changed and an empty result list is returned.
        /// </summary>
        public OperationResponseList VoidPayrollCheck(Check check)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Void, false, check);

            // The copy is taken before any field of this record changes, so the reversal record
            // starts from the original values that are negated further down.
            PayHistory newPayHistory = new PayHistory(this, true);
            if ((check != null) && (DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerInstalled == true))
            {
                /* Get the 10th Array of Earnings from this PayHistory record and the descriptions */
                double[] earningsAmounts = GetEarningsAmounts();
                // These arrays are parallel: index i in the amounts, descriptions, types, account
                // codes, sub-accounts and stores describes the same earnings slot, and every loop
                // below assumes ten slots.
                String[] earningsDescriptions = GetEarningsDescriptions();
                EarningsType[] earningsTypes = GetEarningsTypes();
                String[] earningsAccountCodes = GetEarningsAccountCodes();
                short[] earningsSubAccountCodes = GetEarningsSubAccountCodes();
                int[] earningsStores = GetEarningsStores();

                // All journal lines are gathered in one batch and posted together after the net
                // credit is added, so no line reaches the ledger before Post.
                JournalBatchPostings journalBatch = new JournalBatchPostings();

                /* DEBIT Earnings THE Appropriate Earnings Accounts for Wages */
                /* Only apply those earnings that are not 0.00 */
                /* Start by doing: DEBIT Earnings */
                for (int i = 0; i < 10; i++)
                {
                    // Zero slots get no line. The amount is converted to money with EarningsLine,
                    // and CreateJournalPost flips its sign to reverse the original debit: 8
                    // overtime hours at Hour_Rate 20 give 240, posted as -240 with type "D".
                    if (MathHelper.Round(earningsAmounts[i]) != 0)
                    {
                        journalBatch.Add(CreateJournalPost(check, earningsAccountCodes[i], earningsSubAccountCodes[i],
                                    MathHelper.Round(EarningsLine(earningsAmounts[i], earningsTypes[i], Hour_Rate, PayTypeEnum)),
                                    "D", earningsDescriptions[i], earningsStores[i]));
                    }
                }

                /* CREDIT Earnings Thr Appropriate Deduction Accounts */
                double[] miscellaneousDeductionAmounts = GetMiscellaneousDeductionAmounts();
                String[] miscellaneousDeductionDescriptions = GetMiscellaneousDeductionDescription();
                String[] miscellaneousDeductionAccountCodes = GetMiscellaneousDeductionAccountCodes();
                short[] miscellaneousDeductionSubAccountCodes = GetMiscellaneousDeductionSubAccountCodes();
                int[] miscellaneousDeductionStores = GetMiscellaneousDeductionStore();

                double[] percentageTaxRateAmounts = GetPercentageTaxRateAmounts();
                String[] percentageTaxRateAccountCodes = GetPercentageTaxRateAccountCodes();

                // PayHistMulti is reloaded by PayHistMultSeqNum and supplies the per-state arrays
                // and the percentage tax sub-accounts; the same arrays are later negated and
                // copied into the reversal's PayHistMulti.
                PayHistMulti payHistMulti = PayHistMulti.GetBySeqNum(this.PayHistMultSeqNum);
                int[] deductionSeqNums = payHistMulti.GetDeductionSeqNums();
                double[] earningsStateGrosses = payHistMulti.GetEarningsStateGrosses();
                String[] earningsStates = payHistMulti.GetEarningsStates();
                String[] taxStates = payHistMulti.GetTaxStates();
                double[] stateWithheldTaxes = payHistMulti.GetStateWithheldTaxes();
                byte[] percentageTaxRateSubAccountCodes = payHistMulti.GetPercentageTaxRateSubAccountCodes();

                /**
                * PERCENTAGE TAX DEDUCTIONS
                */
                for (int i = 0; i < 10; i++)
                {
                    // Each nonzero percentage tax is spread over the earnings slots in proportion
                    // to their amounts by AmortizeJournal, always on sub-account 0. Its
                    // description is the ActCode reached through ChtActs and AccountCode for the
                    // slot's account.
                    if (MathHelper.Round(percentageTaxRateAmounts[i]) != 0)
                    {
                        AmortizeJournal(check,
                              percentageTaxRateAccountCodes[i],
                              0,
                              percentageTaxRateAmounts[i],
                              "C",
                              AccountCode.Get(ChtActs.Get(percentageTaxRateAccountCodes[i]).ActCode, false).ActCode,
                              journalBatch,
                              earningsAmounts,
                              earningsStores);
                    }
                }

                /* Handle the folowing single-type tax deductions as if only one AccountCode exists */
                if (MathHelper.Round(FWH_Tax) != 0)
                {
                    // FWH and LWH taxes use the standard account codes "FWH" and "LWH" and are
                    // spread across the earnings slots in the same way.
                    AmortizeJournal(check, AccountCode.GetStandardAccountCode("FWH").ActCode, 0, FWH_Tax, "C", "PR-FWH", journalBatch, earningsAmounts, earningsStores);
                }

                /* State Withholding taxes are potentially multiple per pay state */
                Deductions stWhAc = null;
                // State withholding is credited per tax-state slot to the withholding deduction
                // account found for that state; slots with no such deduction, or with a zero
                // amount, are skipped.
                for (int i = 0; i < 10; i++)
                {
                    stWhAc = Deductions.GetWithHoldingForState(taxStates[i]);
                    if (stWhAc != null && MathHelper.Round(stateWithheldTaxes[i]) != 0)
                    {
                        AmortizeJournal(check,
                                        stWhAc.Act.ToString(),
                                        stWhAc.Sub,
                                        stateWithheldTaxes[i],
                                        "C",
                                        "PR-SWH", journalBatch, earningsAmounts, earningsStores);
                    }
                }

                if (MathHelper.Round(LWH_Tax) != 0)
                {
                    AmortizeJournal(check, AccountCode.GetStandardAccountCode("LWH").ActCode, 0, LWH_Tax, "C", "PR-LWH", journalBatch, earningsAmounts, earningsStores);
                }

                for (int i = 0; i < 10; i++)
                {
                    // Miscellaneous deductions are posted whole to their own account, sub-account
                    // and store, without being spread across earnings.
                    if (MathHelper.Round(miscellaneousDeductionAmounts[i]) != 0)
                    {
                        journalBatch.Add(CreateJournalPost(check, miscellaneousDeductionAccountCodes[i], miscellaneousDeductionSubAccountCodes[i], miscellaneousDeductionAmounts[i],
                                    "C", miscellaneousDeductionDescriptions[i], miscellaneousDeductionStores[i]));
                    }
                }

                /* finally, CREDIT NET TO THE Employee's Wages */
                AmortizeJournal(check, check.AccountCode, 0, Net_Amt, "C", "PR-NET", journalBatch, earningsAmounts, earningsStores);
                // The net pay credit to the check's account is the last line added. Post then
                // writes the whole batch, and its response decides whether any later stage runs.
                results.AddResults(journalBatch.Post());

                if (!results.IsError)
                {
                    /* Check and See if there is an Outwork payment made from the payroll check */
                    String receivableAC = AccountCode.GetStandardAccountCode("REC").ActCode;
                    String makeDebitAC = AccountCode.GetStandardAccountCode("MCD").ActCode;
                    String customerSaleActCode = AccountCode.GetStandardAccountCode("CST").ActCode;
                    // For each miscellaneous deduction whose description starts with "A/R-" and
                    // whose account is the standard "REC", "MCD" or "CST" code, the text after
                    // "A/R-" serves as the name for a header lock and for finding the payroll
                    // receipt with the check date and deduction amount.
                    for (int taxIndex = 0; taxIndex < 10; taxIndex++)
                    {
                        if (miscellaneousDeductionDescriptions[taxIndex].StartsWith("A/R-"))
                        {
                            if (miscellaneousDeductionAccountCodes[taxIndex] == receivableAC ||
                                miscellaneousDeductionAccountCodes[taxIndex] == makeDebitAC ||
                                miscellaneousDeductionAccountCodes[taxIndex] == customerSaleActCode)
                            {
                                String employeeName = miscellaneousDeductionDescriptions[taxIndex].Replace("A/R-", "");
                                LockEntry lockEntry = DbLogon.RecordLocking.Lock(LockType.Header, employeeName, null, null).LockEntry;
                                if (lockEntry != null)
                                {
                                    Receipt referenceReceipt = Receipt.GetPayrollReceipt(employeeName, check.Date, miscellaneousDeductionAmounts[taxIndex]);
                                    if (referenceReceipt != null)
                                    {
                                        // The offsetting receipt copies the original, dated today,
                                        // with the total negated and Recp_Type "P"; the lock is
                                        // released after it is saved.
                                        Receipt newReceipt = new Receipt(referenceReceipt, true);
                                        newReceipt.Pay_Date = Date.Now;
                                        newReceipt.Tot_Amt = -1 * referenceReceipt.Tot_Amt;
                                        newReceipt.Recp_Type = "P";
                                        results.AddResults(newReceipt.Save(false));
                                        DbLogon.RecordLocking.UnLock(lockEntry);
                                    }
                                }
                            }
                        }
                    }
                }

                if (!results.IsError)
                {
                    // YTD reversal applies only when the person is found by SSN and tax type and
                    // the check's pay year equals the configured payroll tax year; checks from
                    // other years leave personnel and YTD rows untouched.
                    Personnel p = Personnel.Get(this.SS_Number, this.TaxTypeEnum);
                    PersonnelYTD y = null;
                    if ((p != null) && (this.PayDate.Year == DbLogon.SystemConfiguration.PayrollSettings.TaxYear))
                    {
                        /**
                         * Update the Personnel's YTD and Remaining Time year to date values.
                         */
                        p.YTD_SWH1 = MathHelper.Round(p.YTD_SWH1 - this.TotalSWH);
                        // Each year-to-date total drops by this check's amount, while remaining
                        // sick, vacation, holiday and other leave rise by the time the check used.
                        // YTD_Gross uses TotalEarnings, the rate-converted sum, rather than
                        // Gross_Amt.
                        p.YTD_Sta_Gross1 = MathHelper.Round(p.YTD_Sta_Gross1 - this.TotalStateGross);
                        p.YTD_SWH2 = MathHelper.Round(p.YTD_SWH2 - this.SWH_Tax2);
                        p.YTD_Sta_Gross2 = MathHelper.Round(p.YTD_Sta_Gross2 - this.Sta_Gross2);
                        p.YTD_FWH = MathHelper.Round(p.YTD_FWH - this.FWH_Tax);
                        p.YTD_LWH = MathHelper.Round(p.YTD_LWH - this.LWH_Tax);
                        p.YTD_Net = MathHelper.Round(p.YTD_Net - this.Net_Amt);
                        p.YTD_Gross = MathHelper.Round(p.YTD_Gross - TotalEarnings());
                        p.YTD_Fed_Gross = MathHelper.Round(p.YTD_Fed_Gross - this.Fed_Gross);
                        p.YTD_Fica_Gross = MathHelper.Round(p.YTD_Fica_Gross - this.Fica_Gross);
                        p.YTD_Local_Gross = MathHelper.Round(p.YTD_Local_Gross - this.Local_Gross);
                        p.Rem_Sick_Time += this.SickTime;
                        p.Rem_Vacation_Tim += this.Vacation_Time;
                        p.Rem_Holiday_Time += this.Holiday_Time;
                        p.Rem_Other_Leave += this.Other_Leave;

                        /**
                         * Update the PersonnelYTD for Earnings, Taxes, Deductions withholding, and Percentage Taxes
                         * for Personnel by their SeqNum, pay category code, state code/tax state and account code.
                         * Only process the YTD for pay histories in the current tax year.
                         */

                        /* First Update the Earnings YTD amounts */
                        for (int i = 0; i < 10; i++)
                        {
                            // YTD rows are located by SeqNum, a type code, a state or "", the
                            // account's ActCode and the sub-account; "G" rows take each slot's
                            // earnings state and are reduced by that slot's state gross.
                            if (earningsStateGrosses[i] != 0)
                            {
                                y = GetForVoid(this.SeqNum,
                                                        "G",
                                                        earningsStates[i],
                                                        AccountCode.Get(earningsAccountCodes[i], false).ActCode,
                                                        earningsSubAccountCodes[i]);
                                // Amount is nullable; a row with no amount is left as it is, and
                                // the cast below relies on this check.
                                if (y != null && y.Amount != null)
                                {
                                    y.Amount = MathHelper.Round((double)y.Amount - earningsStateGrosses[i]);
                                    results.AddResults(y.Save(false));
                                }
                            }
                        }

                        /* STATE WITHHOLDING TAX PROCESSING */
                        for (int i = 0; i < 10; i++)
                        {
                            if (stateWithheldTaxes[i] != 0)
                            {
                                Deductions deductions = Deductions.GetWithHoldingForState(taxStates[i]);
                                if (deductions != null)
                                {
                                    // "W" rows are keyed by the state withholding deduction's own
                                    // TaxState, Act and Sub, matching the journal credit made for
                                    // the same slot.
                                    y = GetForVoid(this.SeqNum, "W", deductions.TaxState, deductions.Act.ToString(), deductions.Sub);
                                    if (y != null && y.Amount != null)
                                    {
                                        y.Amount = MathHelper.Round((double)y.Amount - stateWithheldTaxes[i]);
                                        results.AddResults(y.Save(false));
                                    }
                                }
                            }
                        }

                        /**
                        * PERCENTAGE TAX DEDUCTIONS
                        */
                        for (int i = 0; i < 10; i++)
                        {
                            // The personnel percentage-tax YTD is reduced for every slot, zero
                            // ones included, while the "P" YTD row is touched only for nonzero
                            // amounts.
                            p.SetYTDPercTax(i, MathHelper.Round(p.GetYTDPercTax(i) - percentageTaxRateAmounts[i]));
                            if (percentageTaxRateAmounts[i] != 0)
                            {
                                y = GetForVoid(this.SeqNum, "P", "", AccountCode.Get(percentageTaxRateAccountCodes[i], false).ActCode, percentageTaxRateSubAccountCodes[i]);
                                if (y != null && y.Amount != null)
                                {
                                    y.Amount = MathHelper.Round((double)y.Amount - percentageTaxRateAmounts[i]);
                                    results.AddResults(y.Save(false));
                                }

                            }
                        }

                        for (int i = 0; i < 10; i++)
                        {
                            if (miscellaneousDeductionAmounts[i] != 0)
                            {
                                // "D" rows are reduced by each nonzero miscellaneous deduction of
                                // the matching slot.
                                y = GetForVoid(this.SeqNum, "D", "", AccountCode.Get(miscellaneousDeductionAccountCodes[i], false).ActCode, miscellaneousDeductionSubAccountCodes[i]);
                                if (y != null && y.Amount != null)
                                {
                                    y.Amount = MathHelper.Round((double)y.Amount - miscellaneousDeductionAmounts[i]);
                                    y.Save(false);
                                }
                            }
                        }

                        for (int i = 0; i < 10; i++)
                        {
                            // deductionSeqNums shares its indexing with the miscellaneous
                            // deduction arrays, so slot i's deduction has its MaxDeduction lowered
                            // by slot i's amount.
                            if (deductionSeqNums[i] != 0)
                            {
                                Deductions dedcs = Deductions.Get(deductionSeqNums[i]);
                                if (dedcs != null)
                                {
                                    dedcs.MaxDeduction = MathHelper.Round(dedcs.MaxDeduction - miscellaneousDeductionAmounts[i]);
                                    dedcs.Save(false);
                                    // Perpetual deductions also get a negative Perpetual entry,
                                    // dated on the original pay date and described as a voided
                                    // payroll deduction.
                                    if (dedcs.Perpetual)
                                    {
                                        new Perpetual()
                                        {
                                            DedSeqNum = dedcs.SeqNum,
                                            TransDate = this.PayDate,
                                            Amount = miscellaneousDeductionAmounts[i] * -1,
                                            Description = "VOIDED PAYROLL DEDUCTION"
                                        }.Save(false);
                                    }
                                }
                            }
                        }

                        if (this.TaxTypeEnum == EmployeeTaxType.Employee)
                        {
                            // Only for the Employee tax type: each TaxResp is flagged Voided and
                            // saved, and a copy with both responsibilities negated and today's pay
                            // date is saved beside it, so the original stays on record.
                            foreach (TaxResp tax in TaxResp.Get(this))
                            {
                                tax.Voided = true;
                                tax.Save(false);
                                TaxResp newRecord = new TaxResp(tax, true);
                                newRecord.EmployerResp = newRecord.EmployerResp * -1;
                                newRecord.EmployeeResp = newRecord.EmployeeResp * -1;
                                newRecord.PayDate = Date.Now;
                                newRecord.Save(false);
                            }
                        }
                        // Personnel is saved last, after all the YTD, deduction and tax
                        // adjustments that were built from its values.
                        p.Save(false);
                    }
                }

                if (!results.IsError)
                {
                    // An installer record tied to this check number and pay date has its HR pay
                    // date and check number cleared, so it no longer points at the voided check.
                    Installer updateInstaller = Installer.GetForCheck(this.Chk_Num, this.PayDate);
                    if (updateInstaller != null)
                    {
                        updateInstaller.HR_PayDate = null;
                        updateInstaller.HR_ChkNum = "";
                        results.AddResults(updateInstaller.Save(false));
                    }
                }

                if (!results.IsError)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        // The arrays are negated only now, after the journal and YTD stages have
                        // used their positive values; negating them earlier would flip the
                        // direction of those adjustments.
                        percentageTaxRateAmounts[i] = percentageTaxRateAmounts[i] * -1;
                        miscellaneousDeductionAmounts[i] = miscellaneousDeductionAmounts[i] * -1;
                        earningsAmounts[i] = earningsAmounts[i] * -1;
                    }
                    newPayHistory.SetPercentageTaxRateAmounts(percentageTaxRateAmounts);
                    newPayHistory.SetMiscellaneousDeductionAmounts(miscellaneousDeductionAmounts);
                    newPayHistory.SetEarningsAmounts(earningsAmounts);
                    // Totals in the copy are negated so that the copy, dated today with
                    // Description "V", offsets the original check when history is summed: a
                    // Net_Amt of 512.40 becomes -512.40.
                    newPayHistory.FWH_Tax = newPayHistory.FWH_Tax * -1;
                    newPayHistory.LWH_Tax = newPayHistory.LWH_Tax * -1;
                    newPayHistory.Net_Amt = newPayHistory.Net_Amt * -1;
                    newPayHistory.Gross_Amt = newPayHistory.Gross_Amt * -1;
                    newPayHistory.Fed_Gross = newPayHistory.Fed_Gross * -1;
                    newPayHistory.TotalStateGross = newPayHistory.TotalStateGross * -1;
                    newPayHistory.Fica_Gross = newPayHistory.Fica_Gross * -1;
                    newPayHistory.Local_Gross = newPayHistory.Local_Gross * -1;
                    newPayHistory.Comp_Amt = newPayHistory.Comp_Amt * -1;
                    newPayHistory.TotalSWH = newPayHistory.TotalSWH * -1;
                    newPayHistory.SickTime = newPayHistory.SickTime * -1;
                    newPayHistory.Holiday_Time = newPayHistory.Holiday_Time * -1;
                    newPayHistory.Other_Leave = newPayHistory.Other_Leave * -1;
                    newPayHistory.Vacation_Time = newPayHistory.Vacation_Time * -1;
                    newPayHistory.PayDate = Date.Now;
                    newPayHistory.Description = "V";
                    for (int i = 0; i < 10; i++)
                    {
                        earningsStateGrosses[i] = earningsStateGrosses[i] * -1;
                        stateWithheldTaxes[i] = stateWithheldTaxes[i] * -1;
                    }
                    // The per-state arrays are negated on the loaded PayHistMulti in memory and
                    // then copied into a new PayHistMulti; only that copy is saved here.
                    payHistMulti.SetEarningsStateGrosses(earningsStateGrosses);
                    payHistMulti.SetStateWithheldTaxes(stateWithheldTaxes);
                    payHistMulti.PayDate = Date.Now;
                    PayHistMulti newPayHistMulti = new PayHistMulti(payHistMulti, true);
                    results.AddResults(newPayHistMulti.Save(false));
                    if (!results.IsError)
                    {
                        // The new PayHistMulti is saved first so that its SeqNum exists and can be
                        // linked from the reversal record before that record is saved.
                        newPayHistory.PayHistMultSeqNum = newPayHistMulti.SeqNum;
                        newPayHistory.SavingsAmount *= -1;
                        results.AddResults(newPayHistory.Save(false));

                        // The original record is marked with Description "V" and saved in the same
                        // step, right after the reversal record's save.
                        Description = "V";
                        results.AddResults(Save(false));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Builds one journal line for the void, or returns null when the amount is zero. Trans_Amt
        /// is the negated rounded amount, so passing 240 posts -240; the date is today, and the
        /// comment marks the line as a payroll check void.
        /// </summary>
        private Journal CreateJournalPost(Check check, String TActCode, short TSubAct, double TAmt,
                                    String TransType, String TDesc, int TStoreLoc)
        {
            Journal newPost = null;

            if (TAmt != 0)
            {
                newPost = new Journal();
                newPost.Act_Code = TActCode;
                newPost.Sub_Act = TSubAct;
                newPost._Cycle = " ";
                newPost.Trans_Amt = MathHelper.Round(-1 * TAmt);
                newPost.Trans_Type = TransType;
                newPost.Trans_Date = Date.Now;
                newPost.Description = TDesc;
                newPost.Comment = "PAYROLL CHECK VOID";

                // Checks with a nonzero OnlineAPSeqNum are recorded with the check number
                // "ONLINE"; all others use the padded check number.
                if (check.OnlineAPSeqNum != 0)
                {
                    newPost.Chk_Num = "ONLINE";
                }
                else
                {
                    newPost.Chk_Num = Check.PadCheckNumber(check.CheckNumber);
                }
                newPost.Store_Loc = TStoreLoc;
            }

            return newPost;
        }

        /// <summary>
        /// Splits TAmt across the ten earnings slots in proportion to each slot's earnings amount
        /// and adds one journal line per slot with that slot's store, so a tax or net credit lands
        /// in the same stores as the wages. Returns false when any Add returns false.
        /// </summary>
        private Boolean AmortizeJournal(Check check, String TActCode, short TSubAct, double TAmt,
                                        String TransType, String TDesc,
                                        JournalBatchPostings journalBatch, double[] earningsAmounts,
                                        int[] earningsStores)
        {
            Boolean noErrorOccured = true;
            double[] tAr = new double[10];
            double tTot = 0.0;
            int m = 0;

            if (TAmt != 0)
            {
                for (m = 0; m < 10; m++)
                {
                    tTot += earningsAmounts[m];
                }
                // When all earnings are zero, the whole amount goes to slot 0; the proportional
                // loop then adds nothing, because every slot is zero.
                if (tTot == 0)
                {
                    tAr[0] = TAmt;
                }

                for (m = 0; m < 10; m++)
                {
                    if (earningsAmounts[m] != 0)
                    {
                        // Example: TAmt 100 with earnings 30 and 10 in slots 0 and 1 gives tTot 40
                        // and shares of 75 and 25.
                        tAr[m] = MathHelper.Round(TAmt * (earningsAmounts[m] / tTot));
                    }
                }

                m = 0;
                // The search starts at index 1, never 0, and stops at the first nonzero share;
                // that share absorbs the rounding remainder, which is TAmt minus the sum of all
                // shares. In the example m stops at 1 and the remainder is 0.
                do
                {
                    m++;
                }
                while ((m < 10) && (MathHelper.Round(tAr[m]) == 0));

                if ((m < 10) && (MathHelper.Round(tAr[m]) != 0))
                {
                    tAr[m] = MathHelper.Round(tAr[m] + MathHelper.Round(TAmt - (tAr[0] + tAr[1] + tAr[2] + tAr[3] + tAr[4] + tAr[5] + tAr[6] + tAr[7] + tAr[8] + tAr[9])));
                }
                else if (m == 10)
                {
                    tAr[0] = TAmt;
                }

                for (m = 0; m < 10; m++)
                {
                    // Every slot is passed on, zero shares included; for those CreateJournalPost
                    // returns null, and that null is what Add receives.
                    noErrorOccured &= journalBatch.Add(CreateJournalPost(check, TActCode, TSubAct, tAr[m], TransType, TDesc, earningsStores[m]));
                }
            }

            return noErrorOccured;
        }

        /// <summary>
        /// Converts a stored earnings amount into money by its type. Regular hours are multiplied
        /// by rate; sick, vacation, holiday and other leave are multiplied by rate for hourly pay
        /// and taken as money otherwise. Overtime uses 1.5 times rate, doubletime 2 times rate, and
        /// any other type is taken as money. Example: 8 overtime hours at rate 20 give 240.
        /// </summary>
        private static double EarningsLine(double earnings, EarningsType earningType, double rate, EmployeePayType payType)
        {
            double earningsLine = 0;
            switch (earningType)
            {
                case EarningsType.RegularHours:
                case EarningsType.SickHours:
                case EarningsType.VacationDays:
                case EarningsType.HolidayDays:
                case EarningsType.OtherLeave:
                    if (earningType == EarningsType.RegularHours ||
                       payType == EmployeePayType.Hourly)
                    {
                        earningsLine = MathHelper.Round(earnings * rate);
                    }
                    else
                    {
                        earningsLine =MathHelper.Round(earnings);
                    }
                    break;
                case EarningsType.OvertimeHours:
                    earningsLine = MathHelper.Round(earnings * rate * 1.5);
                    break;
                case EarningsType.DoubletimeHours:
                    earningsLine = MathHelper.Round(earnings * rate * 2.0);
                    break;
                default:
                    earningsLine = MathHelper.Round(earnings);
                    break;
            }

            return earningsLine;
        }

        /// <summary>
        /// Applies the same rules as the static EarningsLine to one slot of this record, using its
        /// Hour_Rate and PayTypeEnum. The index goes straight into both arrays, and callers here
        /// pass 0 to 9. A change to the rules must be made in both methods, or TotalEarnings and
        /// the journal debits will disagree.
        /// </summary>
        public double EarningsLine(int index)
        {
            EarningsType[] earningsTypes = GetEarningsTypes();
            double[] earningsAmounts = GetEarningsAmounts();

            double answer;
            if (earningsTypes[index] == EarningsType.RegularHours)
            {
                answer = MathHelper.Round(earningsAmounts[index] * Hour_Rate);
            }
            else
            {
                if ((PayTypeEnum == EmployeePayType.Hourly) &&
                    ((earningsTypes[index] == EarningsType.SickHours) ||
                     (earningsTypes[index] == EarningsType.VacationDays) ||
                     (earningsTypes[index] == EarningsType.HolidayDays) ||
                     (earningsTypes[index] == EarningsType.OtherLeave)))
                {
                    answer = MathHelper.Round(earningsAmounts[index] * Hour_Rate);
                }
                else if ((PayTypeEnum != EmployeePayType.Hourly) &&
                    ((earningsTypes[index] == EarningsType.SickHours) ||
                     (earningsTypes[index] == EarningsType.VacationDays) ||
                     (earningsTypes[index] == EarningsType.HolidayDays) ||
                     (earningsTypes[index] == EarningsType.OtherLeave)))
                {
                    // Example: a salaried employee with 400 in a vacation slot gets 400, while an
                    // hourly employee with 8 vacation hours at 20 gets 160.
                    answer = MathHelper.Round(earningsAmounts[index]);
                }
                else if (earningsTypes[index] == EarningsType.OvertimeHours)
                {
                    answer = MathHelper.Round(earningsAmounts[index] * Hour_Rate * 1.5);
                }
                else if (earningsTypes[index] == EarningsType.DoubletimeHours)
                {
                    answer = MathHelper.Round(earningsAmounts[index] * Hour_Rate * 2.0);
                }
                else
                {
                    answer = MathHelper.Round(earningsAmounts[index]);
                }
            }

            return answer;
        }
    }
}
