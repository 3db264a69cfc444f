/*
 * Collects journal postings into one batch and writes them to the Journal table under a single
 * batch number, rejecting the whole batch if it does not balance. Callers queue postings with Add,
 * then call Post once. Post sums debits and credits and creates the batch control record through
 * CreateBatch. It then saves the postings row by row inside a transaction (under 20 postings) or
 * validates them and bulk-copies a DataTable built by LoadDataTable (20 or more). On success the
 * batch control record is saved again with the final flag; on any error the rows already written
 * under the batch number are deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Holds the postings, the running adjustment totals and the error state of one batch; the
    /// batch number comes from the batch control record owned by this instance.
    /// </summary>
    public class JournalBatchPostings
    {
        /// <summary>
        /// Batch control record whose BatchNum is the batch number, and whose Flag is set to -1 by
        /// CreateBatch and to the ErrorCode value after a successful post.
        /// </summary>
        private Common.JournalBatchCtrl _batchControl;

        /// <summary>
        /// Public list, so postings added here directly skip the rounding and check-number padding
        /// that Add applies.
        /// </summary>
        public List<Common.Journal> Postings;

        public JournalBatchPostings()
        { 
            _batchControl = new Common.JournalBatchCtrl();
            Postings = new List<Common.Journal>();
            this.TotalCredits = 0;
            this.TotalDebits = 0;
            this.ErrorCode = Flags.JournalPostErrorCode.NoError;
        }

        /// <summary>
        /// Read straight from the batch control record, so it reflects whatever BatchNum the save
        /// in CreateBatch left there; Post refuses to run unless it is 0.
        /// </summary>
        public int BatchNumber
        {
            get { return _batchControl.BatchNum; }
        }

        /// <summary>
        /// Holds only credit postings whose Inv_Num equals the adjustment marker built in Post;
        /// other credits are summed in a local inside Post.
        /// </summary>
        public double TotalCredits { get; private set; }

        /// <summary>
        /// Same rule as TotalCredits, for debit postings carrying the adjustment marker.
        /// </summary>
        public double TotalDebits { get; private set; }

        /// <summary>
        /// Starts as NoError and changes only on a failed batch control save or an out-of-balance
        /// batch; any other value makes later Post calls do nothing.
        /// </summary>
        public Flags.JournalPostErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// Returns false and adds nothing for a null posting. Otherwise the amount is rounded to
        /// cents first, e.g. 10.005 becomes a two-place value, so the balance checks in Post
        /// compare rounded figures.
        /// </summary>
        public bool Add(Common.Journal journalPost)
        {
            bool addSuccessful = false;

            if (journalPost != null)
            {
                journalPost.Trans_Amt = MathHelper.Round(journalPost.Trans_Amt, 2);
                journalPost.Chk_Num = Common.Check.PadCheckNumber(journalPost.Chk_Num);
                Postings.Add(journalPost);
                addSuccessful = true;
            }
            return addSuccessful;
        }

        /// <summary>
        /// Returns a response list whose IsError tells whether anything failed; postings are
        /// written only when BatchNumber is 0, ErrorCode is NoError and at least one posting is
        /// queued, otherwise the response comes back untouched.
        /// </summary>
        public OperationResponseList Post()
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.PostJournal, false, this);
            // Every account code maps to itself and is handed to each posting for validation;
            // Dictionary.Add throws if the list returns the same code twice.
            Dictionary<string, string> chtActsList = new Dictionary<string, string>();

            foreach (Common.ChtActs chtAct in Common.ChtActs.List())
            {
                chtActsList.Add(chtAct.ActCode, chtAct.ActCode);
            }
            // Marker compared with each posting's Inv_Num to separate adjustment lines from
            // ordinary lines when totalling.
            string adjustment = "Adj-" + Model.Types.Date.Now.ToString();
            string reversal = "Rev-" + Model.Types.Date.Now.ToString();

            // Locals for ordinary (non-adjustment) lines; they must balance separately from the
            // adjustment totals kept in the properties.
            double CreditForAmtSum = 0;
            double DebitForAmtSum = 0;

            // Store numbers keyed to themselves for validation; a repeated store number makes Add
            // throw.
            Dictionary<int, int> storeLocations = new Dictionary<int, int>();

            foreach (Common.Store store in Common.Store.List(false))
            {
                storeLocations.Add(store.StoreNumber, store.StoreNumber);
            }

            if (this.BatchNumber == 0 && this.ErrorCode == Flags.JournalPostErrorCode.NoError && this.Postings.Count > 0)
            {
                // The lookup lists are attached before the error check, so the posting that breaks
                // the loop still has them set.
                foreach (Common.Journal journalPost in this.Postings)
                {
                    journalPost.ChtActsListForValidation = chtActsList;
                    journalPost.StoreListForValation = storeLocations;
                    if (response.IsError)
                    {
                        break;
                    }
                    // Any type other than Debit is counted as a credit. Each amount is rounded
                    // before and after adding so the sums stay at two places, e.g. debits 100.10
                    // and 50.15 give 150.25.
                    if (journalPost.Trans_TypeFlag == Flags.JournalTranactionType.Debit)
                    {
                        if (journalPost.Inv_Num == adjustment)
                        {
                            this.TotalDebits = MathHelper.Round((this.TotalDebits + MathHelper.Round(journalPost.Trans_Amt, 2)), 2);
                        }
                        else
                        {
                            DebitForAmtSum = MathHelper.Round((DebitForAmtSum + MathHelper.Round(journalPost.Trans_Amt, 2)), 2);
                        }
                    }
                    else
                    {
                        if (journalPost.Inv_Num == adjustment)
                        {
                            this.TotalCredits = MathHelper.Round((this.TotalCredits + MathHelper.Round(journalPost.Trans_Amt, 2)), 2);
                        }
                        else
                        {
                            CreditForAmtSum = MathHelper.Round((CreditForAmtSum + MathHelper.Round(journalPost.Trans_Amt, 2)), 2);
                        }
                    }
                }

                if (!response.IsError)
                {
                    // Both pairs must match on their own: debits 150.25 against credits 150.25 on
                    // ordinary lines still fail if the adjustment lines are 20.00 against 0.
                    if (MathHelper.Round(this.TotalDebits, 2) != MathHelper.Round(this.TotalCredits, 2)
                        || MathHelper.Round(DebitForAmtSum, 2) != MathHelper.Round(CreditForAmtSum, 2))
                    {
                        this.ErrorCode = Flags.JournalPostErrorCode.JournalOutOfBalance;
                            response.AddResult("Journal Batch Postings", "Journal out of balance");
                    }
                }

                if (!response.IsError)
                {
                    // The batch control record is saved here, before any posting, so BatchNumber
                    // has its value when the postings are stamped below.
                    response.AddResults(this.CreateBatch());
                    if (!response.IsError)
                    {
                        // Small batches go through each posting's own Save inside one transaction;
                        // 20 or more take the bulk-copy path.
                        if (this.Postings.Count < 20)
                        {
                            using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                            {
                                try
                                {
                                    // Every Save in the loop shares this command's transaction, so
                                    // the rollback below undoes all postings written so far.
                                    Database.DbLogon.BeginTransation(sqlCommand);
                                    foreach (Common.Journal journalPost in this.Postings)
                                    {
                                        journalPost.BatchNum = this.BatchNumber;
                                        response.AddResults(journalPost.Save(false));
                                        if (response.IsError)
                                        {
                                            response.AddResult("Post", "Journal batch rolled back");
                                            break;
                                        }
                                    }
                                }
                                finally
                                {
                                    // The finally block chooses rollback or commit from
                                    // response.IsError alone, so the outcome depends on whether a
                                    // failed Save reported its error in the response.
                                    if (response.IsError)
                                    {
                                        Database.DbLogon.RollBack(sqlCommand);
                                    }
                                    else
                                    {
                                        Database.DbLogon.Commit(sqlCommand);
                                    }
                                }
                            }
                        }
                        else if (!response.IsError)
                        {
                            // Bulk copy bypasses each posting's Save, so the insert validators are
                            // run by hand here and their results go into response.Validation,
                            // which decides IsError.
                            response.Validation = new Validation.ValidationResultList(ModelOperation.Insert, this);
                            foreach (Common.Journal journalPost in this.Postings)
                            {
                                response.Validation.AddResults(journalPost.GetDataValidator().Validate(ModelOperation.Insert));
                            }
                            if (!response.IsError)
                            {
                                // Batch number, truncation and audit stamps are applied while
                                // building the table, not on the posting objects.
                                DataTable dataTable = this.LoadDataTable();
                                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                                {
                                    // The copy uses whatever transaction the command already
                                    // carries; no transaction is begun on this path.
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlCommand.Connection, SqlBulkCopyOptions.Default, sqlCommand.Transaction))
                                    {
                                        // Each mapping pairs a DataTable column from LoadDataTable
                                        // with the same-named Journal column, so a column added to
                                        // one list must be added to the other with the same name.
                                        bulkCopy.DestinationTableName = "Journal";
                                        SqlBulkCopyColumnMapping column = new SqlBulkCopyColumnMapping("_Cycle", "_Cycle");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Act_Code", "Act_Code");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("APDetailComment", "APDetailComment");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("BatchNote", "BatchNote");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("BatchNum", "BatchNum");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("BC_Dep_SeqNum", "BC_Dep_SeqNum");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("BC_Dep_XFerChkAct", "BC_Dep_XFerChkAct");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("BOL", "BOL");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("Chk_Num", "Chk_Num");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("Comment", "Comment");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Description", "Description");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("GSTCodeSeqNum", "GSTCodeSeqNum");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("Imported", "Imported");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Inv_Num", "Inv_Num");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("ItemSeqNum", "ItemSeqNum");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("JobNumber", "JobNumber");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("OEInv_Num", "OEInv_Num");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("OELine_Num", "OELine_Num");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("PONumber", "PONumber");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Provider", "Provider");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("RollItem_Num", "RollItem_Num");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("Store_Loc", "Store_Loc");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("Sub_Act", "Sub_Act");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Supplier", "Supplier");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Trans_Amt", "Trans_Amt");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Trans_Date", "Trans_Date");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("Trans_Type", "Trans_Type");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("TransferSeqNum", "TransferSeqNum");
                                        bulkCopy.ColumnMappings.Add(column);

                                        column = new SqlBulkCopyColumnMapping("InsertedBy", "InsertedBy");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("InsertedDateTime", "InsertedDateTime");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("LastChangedBy", "LastChangedBy");
                                        bulkCopy.ColumnMappings.Add(column);
                                        column = new SqlBulkCopyColumnMapping("LastChangedDateTime", "LastChangedDateTime");
                                        bulkCopy.ColumnMappings.Add(column);

                                        // A failed write is recorded in the response instead of
                                        // thrown, which sends the batch into the delete branch
                                        // below.
                                        try
                                        {
                                            bulkCopy.WriteToServer(dataTable);
                                        }
                                        catch (Exception ex)
                                        {
                                            response.AddResult("Post", ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The second save replaces the -1 flag set by CreateBatch with the ErrorCode
                // value, which is NoError on this branch.
                if (!response.IsError)
                {
                    this._batchControl.Flag = (int)this.ErrorCode;
                    this._batchControl.Save(false);
                }
                else
                {
                    // Clears any rows written under this batch number by either path; the batch
                    // control record itself is left as saved.
                    Common.Journal.DeleteByBatch(this.BatchNumber);
                }
            }
            return response;
        }

        /// <summary>
        /// Flag -1 is the value the record keeps if Post never reaches its final save; a failed
        /// save sets ErrorCode, which also blocks later Post calls.
        /// </summary>
        private OperationResponseList CreateBatch()
        {
            this._batchControl.Flag = -1;
            this._batchControl.BatchDate = Model.Types.Date.Now;
            this._batchControl.BatchTime = Model.Types.Time.Now;
            OperationResponseList response = this._batchControl.Save(false);
            if (response.IsError)
            {
                this.ErrorCode = Flags.JournalPostErrorCode.InsertToJournalBatchCtrlFailed;
            }
            return response;
        }

        /// <summary>
        /// Shows only the batch number, which is whatever value BatchNum currently holds.
        /// </summary>
        public override string ToString()
        {
            return this.BatchNumber.ToString();
        }


        /// <summary>
        /// Builds one row per posting in list order, with column names and types that must line up
        /// with the bulk-copy mappings in Post.
        /// </summary>
        private DataTable LoadDataTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn("_Cycle", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Act_Code", typeof(string)));
            dataTable.Columns.Add(new DataColumn("APDetailComment", typeof(string)));
            dataTable.Columns.Add(new DataColumn("BatchNote", typeof(string)));
            dataTable.Columns.Add(new DataColumn("BatchNum", typeof(int)));

            dataTable.Columns.Add(new DataColumn("BC_Dep_SeqNum", typeof(int)));
            dataTable.Columns.Add(new DataColumn("BC_Dep_XFerChkAct", typeof(string)));

            dataTable.Columns.Add(new DataColumn("BOL", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Chk_Num", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Comment", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Description", typeof(string)));

            dataTable.Columns.Add(new DataColumn("GSTCodeSeqNum", typeof(int)));

            dataTable.Columns.Add(new DataColumn("Imported", typeof(byte)));
            dataTable.Columns.Add(new DataColumn("Inv_Num", typeof(string)));
            dataTable.Columns.Add(new DataColumn("ItemSeqNum", typeof(int)));
            dataTable.Columns.Add(new DataColumn("JobNumber", typeof(string)));

            dataTable.Columns.Add(new DataColumn("OEInv_Num", typeof(string)));
            dataTable.Columns.Add(new DataColumn("OELine_Num", typeof(int)));

            dataTable.Columns.Add(new DataColumn("PONumber", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Provider", typeof(string)));
            dataTable.Columns.Add(new DataColumn("RollItem_Num", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Store_Loc", typeof(int)));

            dataTable.Columns.Add(new DataColumn("Sub_Act", typeof(short)));
            dataTable.Columns.Add(new DataColumn("Supplier", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Trans_Amt", typeof(double)));
            dataTable.Columns.Add(new DataColumn("Trans_Date", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Trans_Type", typeof(string)));
            dataTable.Columns.Add(new DataColumn("TransferSeqNum", typeof(int)));

            dataTable.Columns.Add(new DataColumn("InsertedBy", typeof(string)));
            dataTable.Columns.Add(new DataColumn("InsertedDateTime", typeof(DateTime)));
            dataTable.Columns.Add(new DataColumn("LastChangedBy", typeof(string)));
            dataTable.Columns.Add(new DataColumn("LastChangedDateTime", typeof(DateTime)));

            // Taken once so every row in the batch carries the same inserted and last-changed
            // time.
            DateTime timeStamp = DateTime.Now;

            foreach (Common.Journal journalPost in this.Postings)
            {
                DataRow row = dataTable.NewRow();
                // Each string is cut to its column width before trimming, and Math.Min keeps
                // Substring in range for short values: an Act_Code of "ABCDEFGH" becomes "ABCDEF".
                // A null string field throws here.
                row["_Cycle"] = journalPost._Cycle.Substring(0, Math.Min(journalPost._Cycle.Length, 1));
                row["Act_Code"] = journalPost.Act_Code.Substring(0, Math.Min(journalPost.Act_Code.Length, 6)).Trim();
                row["APDetailComment"] = journalPost.APDetailComment.Substring(0, Math.Min(journalPost.APDetailComment.Length, 75)).Trim();
                row["BatchNote"] = journalPost.BatchNote.Substring(0, Math.Min(journalPost.BatchNote.Length, 912)).Trim();
                // Uses the batch number from the control record, not the posting's own BatchNum,
                // which this path never sets.
                row["BatchNum"] = this.BatchNumber;

                row["BC_Dep_SeqNum"] = journalPost.BC_Dep_SeqNum;
                // Only trailing whitespace is removed here and for Chk_Num, so any leading spaces
                // survive, and they count toward the 6-character limit.
                row["BC_Dep_XFerChkAct"] = journalPost.BC_Dep_XFerChkAct.Substring(0, Math.Min(journalPost.BC_Dep_XFerChkAct.Length, 6)).TrimEnd();

                row["BOL"] = journalPost.BOL.Substring(0, Math.Min(journalPost.BOL.Length, 12)).Trim();
                row["Chk_Num"] = journalPost.Chk_Num.Substring(0, Math.Min(journalPost.Chk_Num.Length, 6)).TrimEnd();
                row["Comment"] = journalPost.Comment.Substring(0, Math.Min(journalPost.Comment.Length, 75)).Trim();
                row["Description"] = journalPost.Description.Substring(0, Math.Min(journalPost.Description.Length, 20)).Trim();

                row["GSTCodeSeqNum"] = journalPost.GSTCodeSeqNum;
                row["Imported"] = journalPost.Imported;
                // Cut to 22 characters; an adjustment marker longer than that would be stored
                // shortened.
                row["Inv_Num"] = journalPost.Inv_Num.Substring(0, Math.Min(journalPost.Inv_Num.Length, 22)).Trim();
                row["ItemSeqNum"] = journalPost.ItemSeqNum;
                row["JobNumber"] = journalPost.JobNumber.Substring(0, Math.Min(journalPost.JobNumber.Length, 30)).Trim();

                row["OEInv_Num"] = journalPost.OEInv_Num.Substring(0, Math.Min(journalPost.OEInv_Num.Length, 8)).Trim();
                row["OELine_Num"] = journalPost.OELine_Num;

                row["PONumber"] = journalPost.PONumber.Substring(0, Math.Min(journalPost.PONumber.Length, 12)).Trim();
                row["Provider"] = journalPost.Provider.Substring(0, Math.Min(journalPost.Provider.Length, 52)).Trim();
                row["RollItem_Num"] = journalPost.RollItem_Num.Substring(0, Math.Min(journalPost.RollItem_Num.Length, 48)).Trim();
                row["Store_Loc"] = journalPost.Store_Loc;

                row["Sub_Act"] = journalPost.Sub_Act;
                row["Supplier"] = journalPost.Supplier.Substring(0, Math.Min(journalPost.Supplier.Length, 80)).Trim();
                row["Trans_Amt"] = journalPost.Trans_Amt;
                row["Trans_Date"] = journalPost.Trans_Date;
                row["Trans_Type"] = journalPost.Trans_Type;
                row["TransferSeqNum"] = journalPost.TransferSeqNum;

                // Inserted and last-changed columns get the same value, marking the row as never
                // changed since insert.
                row["LastChangedDateTime"] = row["InsertedDateTime"] = timeStamp;
                // The logon user name is cut to 100 characters and used for both audit columns.
                row["LastChangedBy"] = row["InsertedBy"] = Database.DbLogon.Username.Substring(0, Math.Min(Database.DbLogon.Username.Length, 100)).Trim();

                dataTable.Rows.Add(row);
            }

            return dataTable;
        }
    }
}
