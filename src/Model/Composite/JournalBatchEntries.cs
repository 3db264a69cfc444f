/*
 * Describes one line of a manual journal batch and posts a list of such lines as a single batch.
 * PostBatchJournal turns each line into one or two Journal entries on the transaction date. When a
 * reversal date is given, it also adds matching opposite entries on that date. All entries are
 * gathered in one JournalBatchPostings and posted inside one transaction. SetCycle converts a
 * line's group number into the one-character cycle code stored on each entry.
 */
using NLog;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class JournalBatchEntries
    {
        public short GroupNumber { get; set; }
        public string AccountCode { get; set; }
        public short SubAccount { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public int Store { get; set; }
        public string BatchNote { get; set; }

        /// <summary>
        /// From UI.  OK to post a batch entry from a request or elsewhere.
        /// </summary>
        /// <param name="journalBatchEntries"></param>
        /// <param name="transactionDate"></param>
        /// <param name="reversalDate"></param>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public static Tuple<int, OperationResponseList> PostBatchJournal(List<JournalBatchEntries> journalBatchEntries, Date transactionDate, Date reversalDate, string operatorID, string batchNote)
        {
            // Every result lands in opResults: group-number checks, the posting and any exception.
            // The finally block commits only when it holds no error, so one bad line rolls back
            // the whole batch. batchNum stays 0 unless Post completes.
            OperationResponseList opResults = new OperationResponseList(ModelOperation.PostJournal, false, nameof(JournalBatchEntries));
            int batchNum = 0;
            using (var sqlDbManager = Database.DbLogon.SqlCommand)
            {
                try
                {
                    Database.DbLogon.BeginTransation(sqlDbManager);
                    JournalBatchPostings journalBatchPosting = new JournalBatchPostings();
                    foreach (var item in journalBatchEntries)
                    {
                        // Store actual transaction
                        var tJournalEntry = new Journal
                        { 
                            Act_Code = item.AccountCode,
                            Sub_Act = item.SubAccount,
                            Description = item.Description,
                            Comment = item.Comment,
                            Store_Loc = item.Store,
                            Chk_Num = "by-" + operatorID,
                            BatchNote = batchNote,
                            Inv_Num = "Adj-" + Date.Now.ToString()
                        };
                        
                        // Group numbers 200, 201 and anything over 254 are rejected. The line is
                        // still turned into entries, but the recorded error makes the batch roll
                        // back. Accepted numbers go through SetCycle, where 0 leaves the cycle
                        // empty.
                        if (item.GroupNumber == 200 || item.GroupNumber == 201 || item.GroupNumber > 254) // Max Priority is 254
                        {
                            opResults.AddResult("Group Number", "Group Number is invalid: " + item.GroupNumber);
                        }
                        else
                        {
                            tJournalEntry._Cycle = SetCycle(item.GroupNumber);
                        }


                        tJournalEntry.Trans_Date = transactionDate;
                        // A line with both a debit and a credit posts two entries; the credit
                        // entry gets its own Journal object when a debit has already been added.
                        if (item.Debit != 0)
                        {
                            tJournalEntry.Trans_Type = "D";
                            // Amounts are rounded to two decimal places by MathHelper.Round before
                            // being stored on the entry.
                            tJournalEntry.Trans_Amt = MathHelper.Round(item.Debit, 2);
                            journalBatchPosting.Add(tJournalEntry);
                        }
                        if (item.Credit != 0)
                        {
                            if (item.Debit != 0)
                            {
                                tJournalEntry = new Journal(tJournalEntry, true);
                            }
                            tJournalEntry.Trans_Type = "C";
                            tJournalEntry.Trans_Amt = MathHelper.Round(item.Credit, 2);
                            journalBatchPosting.Add(tJournalEntry);
                        }

                        // Store reversal transaction
                        Journal reverseJournalEntry = new Journal(tJournalEntry, true);
                        // The reversal is built from the last entry made for the line, which is
                        // the credit one when both amounts are set, and swaps the sides. For
                        // example, debit 20 and credit 5 post D 20 and C 5 on the transaction
                        // date, then C 20 and D 5 on the reversal date. A line with both amounts
                        // zero posts nothing, reversal included.
                        if (reversalDate != null)
                        {
                            reverseJournalEntry.Inv_Num = "Rev-" + Date.Now.ToString();
                            if (item.Debit != 0)
                            {
                                reverseJournalEntry.Trans_Type = "C";
                                reverseJournalEntry.Trans_Amt = MathHelper.Round(item.Debit, 2);
                                reverseJournalEntry.Trans_Date = reversalDate;
                                journalBatchPosting.Add(reverseJournalEntry);
                            }
                            if (item.Credit != 0)
                            {
                                if (item.Debit != 0)
                                {
                                    reverseJournalEntry = new Journal(reverseJournalEntry, true);
                                }
                                reverseJournalEntry.Trans_Type = "D";
                                reverseJournalEntry.Trans_Amt = MathHelper.Round(item.Credit, 2);
                                reverseJournalEntry.Trans_Date = reversalDate;
                                journalBatchPosting.Add(reverseJournalEntry);
                            }
                        }
                    }
                    opResults.AddResults(journalBatchPosting.Post());
                    batchNum = journalBatchPosting.BatchNumber;
                }
                catch (Exception ex)
                {
                    // The exception is only recorded here, not logged; that alone sends the
                    // finally block to roll back.
                    opResults.AddResult("PostBatchJournal", ex);
                }
                finally
                {
                    if (!opResults.IsError)
                    {
                        Database.DbLogon.Commit(sqlDbManager);
                    }
                    else
                    {
                        Database.DbLogon.RollBack(sqlDbManager);
                    }
                }

            }
            return new Tuple<int, OperationResponseList>(batchNum, opResults);
        }

        /// <summary>
        /// Casts the group number to the character with that code, so 65 gives "A" and 0 gives an
        /// empty string. After the caller's checks, the accepted positive values stay between 1 and
        /// 254.
        /// </summary>
        public static string SetCycle(int inGroup)
        {
            string CYCLE = "";
            if (inGroup != 0)
            {
                CYCLE = ((char)inGroup).ToString();
            }
            return CYCLE;
        }
    }
}
