/*
 * Turns a list of imported journal rows into journal postings, and checks those rows before they
 * are posted. JournalImportParameters holds one row in its JSON shape; store and date stay as text
 * and are resolved to a store code and a Date only when read. The static Validate walks the whole
 * list and collects every problem for every row into a ValidationResultList instead of stopping at
 * the first one. JournalImport.Import maps each row onto a Model.Common.Journal, posts all of them
 * as one batch and then exposes the resulting batch number. Import repeats none of Validate's
 * checks.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Communication.Center;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Resolvers;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    public class JournalImport
    {
        /// <summary>
        /// Leaves ImportParameters null, so it must be assigned before Import is called; otherwise
        /// the foreach there throws a NullReferenceException.
        /// </summary>
        public JournalImport()
        {
            ImportParameters = null;
            BatchNumber = 0;
        }

        public JournalImport(List<JournalImportParameters> inImportParameters)
        {
            ImportParameters = inImportParameters;
            BatchNumber = 0;
        }

        public List<JournalImportParameters> ImportParameters { get; set; }
        /// <summary>
        /// Zero until Import has posted; afterwards it holds the number taken from the batch
        /// posting.
        /// </summary>
        public int BatchNumber { get; set; }

        public OperationResponseList Import()
        {                       
            // Results are gathered under the PostJournal operation, with this importer as the
            // subject.
            OperationResponseList operationList = new OperationResponseList( ModelOperation.PostJournal, false, this );
            // Every row goes into this one JournalBatchPostings, so all of them are posted by the
            // single Post call below and the batch yields one batch number.
            JournalBatchPostings journalBatchPostings = new JournalBatchPostings( );
            foreach(JournalImportParameters parms in ImportParameters)            
            {
                Model.Common.Journal journal = new Model.Common.Journal();
                journal.Trans_Date = parms.TransactionDateValue;
                journal.Supplier = parms.Supplier;
                journal.Description = parms.Description;
                journal.Store_Loc = parms.StoreValue;
                journal.Act_Code = parms.AccountCode;
                journal.Sub_Act = Convert.ToInt16(parms.SubAccountCode);
                journal.Comment = parms.Comment;
                journal.Inv_Num = parms.InvoiceNumber;
                journal.PONumber = parms.PONumber;
                journal.RollItem_Num = parms.RollItemNumber;
                journal.ItemSeqNum = parms.ItemSeqNum;
                journal.BOL = parms.BOL;
                journal.OEInv_Num = parms.OrderEntryOrderNumber;
                journal.OELine_Num = parms.OrderEntryLineNumber;
                journal.Provider = parms.Provider;
                journal.JobNumber = parms.JobNumber;
                // Passes the row's permission on to the posting step; Validate rejects a
                // closed-period date only when this is false.
                journal.AllowPostingToClosedPeriod = parms.AllowPostingToClosedPeriod;
                // Marks each journal as coming from an import.
                journal.Imported = true;

                // A nonzero debit wins: debit 50 with credit 0 becomes type D with amount 50, and
                // debit 0 with credit 30 becomes type C with amount 30. If both are zero the row
                // is posted as a credit of 0, and if both are nonzero the credit is dropped;
                // Validate reports both of these cases.
                if (parms.Debit != 0.0)
                {
                    journal.Trans_Type = "D";
                    journal.Trans_Amt = parms.Debit;
                }
                else
                {
                    journal.Trans_Type = "C";
                    journal.Trans_Amt = parms.Credit;
                }

                journalBatchPostings.Add( journal );         
            }

            // Posting happens once, after every row has been added, and its results are appended
            // to the list returned to the caller.
            operationList.AddResults( journalBatchPostings.Post() ); 
            // Read only after Post, because the batch number comes from the posting.
            BatchNumber = journalBatchPostings.BatchNumber;
            return operationList;         
        }

    }

    /// <summary>
    /// One imported journal row as received in JSON. Text fields default to empty strings and
    /// numbers to zero, so an omitted field keeps that default; TransactionDate is the exception
    /// and starts null.
    /// </summary>
    [JsonObject]
    public class JournalImportParameters
    {
        [JsonConstructor]
        public JournalImportParameters()
        {
            Store = "";
            AccountCode = "";
            SubAccountCode = 0;
            TransactionDate = null;
            Description = "";
            Comment = "";
            Debit = 0.0;
            Credit = 0.0;
            PONumber = "";
            InvoiceNumber = "";
            Supplier = "";
            RollItemNumber = "";            
            ItemSeqNum = 0;
            BOL = "";            
            OrderEntryOrderNumber = "";
            OrderEntryLineNumber = 0;
            Provider = "";            
            JobNumber = "";
            AllowPostingToClosedPeriod = false;
        }

        [JsonProperty]
        public string Store { get; set; }

        /// <summary>
        /// Resolved from the display text on every read and not serialized. Validate treats a
        /// result of 0 as an unknown store.
        /// </summary>
        [JsonIgnore]
        public int StoreValue { get { return Model.Common.Store.GetStoreCodeFromDisplay(Store); } }

        [JsonProperty]
        public string AccountCode { get; set; }

        /// <summary>
        /// The accepted range is 0 to 99 inclusive, enforced in Validate.
        /// </summary>
        [JsonProperty]
        public short SubAccountCode { get; set; }

        [JsonProperty]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Parsed from the text on every read and not serialized. Validate treats a null result as
        /// an unparseable date.
        /// </summary>
        [JsonIgnore]
        public Date TransactionDateValue { get { return Date.DateFromFormattedString(TransactionDate); } }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string Comment { get; set; }

        /// <summary>
        /// Exactly one of Debit and Credit must be nonzero for a row to pass Validate.
        /// </summary>
        [JsonProperty]
        public double Debit { get; set; }

        [JsonProperty]
        public double Credit { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string RollItemNumber { get; set; }

        [JsonProperty]
        public int ItemSeqNum { get; set; }

        [JsonProperty]
        public string BOL { get; set; }

        [JsonProperty]
        public string OrderEntryOrderNumber { get; set; }

        [JsonProperty]
        public int OrderEntryLineNumber { get; set; }

        [JsonProperty]
        public string Provider { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public bool AllowPostingToClosedPeriod { get; set; }
    
        /// <summary>
        /// Checks every row and returns all problems together, so one row can produce several
        /// messages. Row numbers in the messages start at 1 and follow the order of the list.
        /// </summary>
        public static OperationResponseList Validate( List<JournalImportParameters> parameters )
        {
            OperationResponseList operationList = new OperationResponseList( ModelOperation.PostJournal, false, "JournalImportParameters" );
            operationList.Validation = new ValidationResultList( ModelOperation.PostJournal, "JournalImportParameters" );

            // Year-month of the first row with a usable date. Every later row is compared against
            // it so the whole import falls in one accounting period.
            string firstDate = null;
            int i = 0;

            foreach ( JournalImportParameters parm in parameters )
            {
                i++;

                // validate storeValue
                if ( string.IsNullOrWhiteSpace( parm.Store ) )
                {
                    operationList.Validation.AddResult( "Store", $"Row {i}: Store is a required field" );
                }
                else if ( parm.StoreValue == 0 )
                {
                    operationList.Validation.AddResult( "Store", $"Row {i}: Store is invalid: {parm.Store}" );
                }
                else if ( !Model.Common.Store.ValidateStore( parm.StoreValue ) )
                {
                    operationList.Validation.AddResult( "Store", $"Row {i}: Store is invalid: {parm.Store}" );
                }
                
                // validate transactionDate
                if ( string.IsNullOrWhiteSpace( parm.TransactionDate ) )
                {
                    operationList.Validation.AddResult( "TransactionDate", $"Row {i}: TransactionDate is a required field" );
                }
                else if ( parm.TransactionDateValue == null )
                {
                    operationList.Validation.AddResult( "TransactionDate", $"Row {i}: TransactionDate is invalid: {parm.TransactionDate}" );
                }
                else 
                {
                    // A date on or before the configured journal date lies in a closed period. It
                    // is refused unless the row allows posting to a closed period.
                    if( parm.TransactionDateValue <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate && parm.AllowPostingToClosedPeriod == false )
                    {
                        operationList.Validation.AddResult( "TransactionDate", $"Row {i}: TransactionDate cannot be in closed G/L period: {parm.TransactionDate}" );
                    }

                    // verify all the same month and year
                    if ( string.IsNullOrWhiteSpace( firstDate ) )
                    {
                        firstDate = parm.TransactionDateValue.ToYearMonth();
                    }
                    else if ( firstDate != parm.TransactionDateValue.ToYearMonth() )
                    {
                        // The stored year-month puts the four-digit year first and the two-digit
                        // month after it, so the substrings are taken in that order to print
                        // month/year.
                        operationList.Validation.AddResult( "TransactionDate", $"All entries must be for the same accounting period: {firstDate.Substring(4,2)}/{firstDate.Substring(0,4)} Row {i}: {parm.TransactionDateValue.Month:00}/{parm.TransactionDateValue.Year}" );
                    }
                }
               
                // validate accountCode
                if ( string.IsNullOrWhiteSpace( parm.AccountCode ) )
                {
                    operationList.Validation.AddResult( "AccountCode", $"Row {i}: AccountCode is a required field" );
                }
                else if ( !Model.Common.ChtActs.ChtActsDct.ContainsKey( parm.AccountCode ) )
                {
                    operationList.Validation.AddResult( "AccountCode", $"Row {i}: AccountCode is invalid: {parm.AccountCode}" );
                }

                // validate subAccountCode
                if ( parm.SubAccountCode > 99 || parm.SubAccountCode < 0 )
                {
                    operationList.Validation.AddResult( "SubAccountCode", $"Row {i}: invalid subaccount: {parm.SubAccountCode}" );
                }

                // validate debit / credit
                if ( parm.Debit != 0 && parm.Credit != 0 || parm.Debit == 0 && parm.Credit == 0 )
                {
                    operationList.Validation.AddResult( "TransactionType", $"Row {i}: invalid debit: {parm.Debit} or credit: {parm.Credit}" );
                }

                // validate comment - do not allow MONTH END SUMMARY         
                if ( parm.Comment != null && parm.Comment.ToUpper() == "MONTH END SUMMARY" )
                {
                    operationList.Validation.AddResult( "Comment", $"Row {i}: Comment cannot be 'MONTH END SUMMARY'" );
                }
            }

            return operationList;
        }
    }
}
