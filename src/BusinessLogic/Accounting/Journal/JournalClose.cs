/*
 * Runs a month-end close of the general ledger as an object that lives across several calls. The
 * public constructor takes the ledger lock, drops any saved working session and resolves the
 * control accounts. StartClose then builds the month's preliminary entries, subledger rows and
 * per-store account balances inside a transaction, and SaveClose posts the new entries and
 * releases the lock; AbortClose and ForceCancelJournalClose instead restore the journal date and
 * unlock. The Handle methods run in a fixed order inside StartClose, all writing into
 * PreliminaryJournals, JournalSubdt and MonthEndSummarydt, and entries created while
 * PreliminaryJournals is being enumerated wait in PreliminaryJournalsToAdd. SaveSession and
 * RestoreSession keep the whole object, compressed, in a working SQL table so a close can be
 * resumed, and the static helpers cover the receipts check, account-type rules and reopening a
 * closed month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Zenlavo.Database;
using System.Data.SqlClient;
using System.Data;

using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.BusinessLogic.Accounting.GeneralLedger;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    ///<summary>
    /// This class is used for only one instance of journal close at a time. 
    ///</summary>
    public class JournalClose
    {
        /// <summary>
        /// Runs for every new close, because the public constructor chains to it, and as the JSON
        /// constructor when a saved session is restored; in that case the values set here are then
        /// replaced by the serialized ones. Reading the journal date and the write-off stores goes
        /// to the database settings, so even a restore needs a live logon.
        /// </summary>
        [JsonConstructor]
        private JournalClose()
        {
            // The close always covers the month after the current journal date: a journal date at
            // the end of month M gives a CloseDate at the end of month M+1, and PreviousEndDate
            // keeps the end of month M for beginning balances and for rolling the date back.
            this.CloseDate          = Date.LastDayOfNextMonth(DbLogon.SystemConfiguration.AccountingSettings.JournalDate);
            this.PreviousEndDate    = DbLogon.SystemConfiguration.AccountingSettings.JournalDate;

            this.ARAccount          = "";
            this.CDAccount          = "";

            this.PreliminaryJournals    = new List<PreliminaryJournal>();
            this.GLBalances             = new Dictionary<string, GLBalance>();
            // Left null so SoftCloseMode reads false until the public constructor supplies the
            // parameters.
            this.JournalCloseParameters = null;
            // Loaded once per object; IsWriteOffStore checks only its keys, and every handler
            // skips rows from these stores for the rest of the close.
            this.WriteOffStores         = Store.GetWriteOffStores();
            this.InventoryAdjustments   = new List<InvAdjRow>();
            // Store number to share of the month's net sales, filled by HandleJobCost and read by
            // AmortizeByStore and HandleJournalSubCode99; it stays empty until StartClose runs.
            this.AmortPercentDct        = new Dictionary<int, double>();
            // Holds entries created while PreliminaryJournals is being enumerated, since adding to
            // a List inside its own foreach throws; StartClose appends them after the month-end
            // summary entries.
            this.PreliminaryJournalsToAdd = new List<PreliminaryJournal>();

            // One row per subledger line written by PostJournalSubdt; TransactionDateStr stays
            // empty except while SaveSession is serializing the table.
            this.JournalSubdt = new DataTable();
            this.JournalSubdt.Columns.Add(new DataColumn("DataType"            , typeof(JournalInformationRowType)));
            this.JournalSubdt.Columns.Add(new DataColumn("TransactionType"     , typeof(string)));
            this.JournalSubdt.Columns.Add(new DataColumn("AccountCode"         , typeof(string)));
            this.JournalSubdt.Columns.Add(new DataColumn("TransactionAmount"   , typeof(double)));
            this.JournalSubdt.Columns.Add(new DataColumn("Description"         , typeof(string)));
            this.JournalSubdt.Columns.Add(new DataColumn("Comment"             , typeof(string)));
            this.JournalSubdt.Columns.Add(new DataColumn("InvoiceNumber"       , typeof(string)));
            this.JournalSubdt.Columns.Add(new DataColumn("TransactionDate"     , typeof(Date)));
            this.JournalSubdt.Columns.Add(new DataColumn("Store"               , typeof(int)));
            this.JournalSubdt.Columns.Add(new DataColumn("SubAccountCode"      , typeof(int)));
            this.JournalSubdt.Columns.Add(new DataColumn("TransactionDateStr"  , typeof(string)));

            // Running totals keyed by account, D or C type and store; PostMonthEndSummarydt adds
            // into a matching row instead of creating a second one, and StartClose turns each row
            // into one preliminary entry.
            this.MonthEndSummarydt = new DataTable();
            this.MonthEndSummarydt.Columns.Add(new DataColumn("AccountCode"         , typeof(string)));
            this.MonthEndSummarydt.Columns.Add(new DataColumn("Store"               , typeof(int)));
            this.MonthEndSummarydt.Columns.Add(new DataColumn("TransactionType"     , typeof(string)));
            this.MonthEndSummarydt.Columns.Add(new DataColumn("TransactionAmount"   , typeof(double)));
            this.MonthEndSummarydt.Columns.Add(new DataColumn("FromChecking"        , typeof(bool)));

            // Id 0 with a timestamp a day old marks an object with no saved session; SaveSession
            // only assigns ids from 100 to 99999, so an unsaved object never matches a row it
            // stored and its first save inserts.
            this.Id         = 0;
            this.TimeStamp  = DateTime.Now.AddDays(-1);
            this.Debits     = 0;
            this.Credits    = 0;

        }

        /// <summary>
        /// Starts a new close: fixes the tax posting mode from the close date, takes the ledger
        /// lock and resolves each control account by its substitution code. The lock stays held
        /// after the constructor returns, until SaveClose, AbortClose or ForceCancelJournalClose
        /// releases it, and failing to get it throws rather than returning an object.
        /// </summary>
        public JournalClose(JournalCloseParameters parameters) : this()
        {
            this.JournalCloseParameters = parameters;

            // Whatever the caller put in AutoPostSalesTax is overridden: it is turned on when
            // CloseDate is later than DoNotShowTaxLiabilityAfter and off otherwise, and
            // HandleJobCost reads it to decide whether tax is split out of sales.
            if (this.CloseDate > new GeneralLedgerDates().DoNotShowTaxLiabilityAfter)
            {
                this.JournalCloseParameters.AutoPostSalesTax = true;
            }
            else
            {
                this.JournalCloseParameters.AutoPostSalesTax = false;
            }


            // Throws when another user already holds the lock, naming the holder, and throws when
            // LockGL itself reports failure, so the rest of the constructor only runs with the
            // lock this call just took.
            if (!DbLogon.SystemConfiguration.AccountingSettings.GLLocked)
            {
                if (DbLogon.SystemConfiguration.AccountingSettings.LockGL())
                {
                    // The session drop and the sales lookup share one try block, so an exception
                    // from the drop also skips the sales lookup; every other lookup has its own
                    // block, and a missing or failed one leaves that account an empty string while
                    // the rest are still resolved.
                    try
                    {
                        // Drops the working session table, so any previously saved close session
                        // is discarded once a new close holds the lock.
                        CloseSession();

                        this.SalesAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("SLS");
                        if (chtActs != null)
                        {
                            this.SalesAccount = chtActs.ActCode;
                        }

                    }
                    catch (Exception) { }


                    try
                    {
                        this.SalesTaxPayableAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("STP");
                        if (chtActs != null)
                        {
                            this.SalesTaxPayableAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.InventoryAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("INV");
                        if (chtActs != null)
                        {
                            this.InventoryAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.CostOfSalesAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("COM");
                        if (chtActs != null)
                        {
                            this.CostOfSalesAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.ReceivableAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("REC");
                        if (chtActs != null)
                        {
                            this.ReceivableAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.RecoveryFeeAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("RVY");
                        if (chtActs != null)
                        {
                            this.RecoveryFeeAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.CostOfClaimsAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("COC");
                        if (chtActs != null)
                        {
                            this.CostOfClaimsAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.ClaimsInProcessAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("CIP");
                        if (chtActs != null)
                        {
                            this.ClaimsInProcessAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.MillClaimsDueAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("MCD");
                        if (chtActs != null)
                        {
                            this.MillClaimsDueAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.SalesTaxExpenseAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("STE");
                        if (chtActs != null)
                        {
                            this.SalesTaxExpenseAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        this.DiscountsToCustomersAccount = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("DIS");
                        if (chtActs != null)
                        {
                            this.DiscountsToCustomersAccount = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        // Holds an account code like the other lookups; HandleCustomerDeposits
                        // uses it as the deposit side for orders that are not claims.
                        this.CustomerDeposits = "";
                        ChtActs chtActs = ChtActs.GetBySubstCode("CST");
                        if (chtActs != null)
                        {
                            this.CustomerDeposits = chtActs.ActCode;
                        }
                    }
                    catch (Exception) { }
                }
                else
                {
                    throw new Exception("Failed to lock the Journal");
                }
            }
            else
            {
                throw new Exception("Journal is already locked by: " + DbLogon.SystemConfiguration.AccountingSettings.GLLockedBy);
            }
        }

        /// <summary>
        /// Parameters of this close; StartClose and the handlers read its flags for soft close,
        /// inventory adjustments, sub-coded inventory, tax posting and the sales tax liability
        /// amount.
        /// </summary>
        [JsonProperty]
        public JournalCloseParameters JournalCloseParameters { get; private set; }
        [JsonProperty]
        public Date CloseDate { get; private set; }
        [JsonProperty]
        public Date PreviousEndDate { get; private set; }

        /// <summary>
        /// Private members carry JsonProperty so that Newtonsoft serialization includes them with
        /// the public ones when the object is stored as a session and rebuilt through the JSON
        /// constructor.
        /// </summary>
        [JsonProperty]
        private List<InvAdjRow> InventoryAdjustments { get; set; }
        [JsonProperty]
        private Dictionary<int, int> WriteOffStores { get; set; }

        /// <summary>
        /// Control account codes resolved once by the constructor; an empty string means the lookup
        /// found nothing or failed, and StartClose's month-end summary matches each row against
        /// these codes to choose its text.
        /// </summary>
        [JsonProperty]
        private string SalesAccount { get; set; }
        [JsonProperty]
        private string SalesTaxPayableAccount { get; set; }
        [JsonProperty]
        private string InventoryAccount { get; set; }
        [JsonProperty]
        private string CostOfSalesAccount { get; set; }
        [JsonProperty]
        private string RecoveryFeeAccount { get; set; }
        [JsonProperty]
        private string ReceivableAccount { get; set; }
        [JsonProperty]
        private string CostOfClaimsAccount { get; set; }
        [JsonProperty]
        private string ClaimsInProcessAccount { get; set; }
        [JsonProperty]
        private string MillClaimsDueAccount { get; set; }
        [JsonProperty]
        private string SalesTaxExpenseAccount { get; set; }
        [JsonProperty]
        private string DiscountsToCustomersAccount { get; set; }
        [JsonProperty]
        private string CustomerDeposits { get; set; }

        /// <summary>
        /// Scratch values overwritten for each row by HandleReceipts and HandleCustomerDeposits to
        /// choose between the receivable and mill claims due accounts; they carry no meaning from
        /// one row to the next.
        /// </summary>
        [JsonProperty]
        private string ARAccount { get; set; }
        [JsonProperty]
        private string CDAccount { get; set; }
        [JsonProperty]
        private Dictionary<int, double> AmortPercentDct { get; set; }

        /// <summary>
        /// Working list of every entry the close handles: StartClose loads the month's existing
        /// journal entries into it, the handlers append generated ones, and SaveClose posts those
        /// not already from the journal.
        /// </summary>
        [JsonProperty]
        public List<PreliminaryJournal> PreliminaryJournals { get;  private set; }
        [JsonProperty]
        public DataTable JournalSubdt { get; private set; }
        [JsonProperty]
        public DataTable MonthEndSummarydt { get; private set; }

        /// <summary>
        /// Balances as of PreviousEndDate, the source of each account's beginning balance in
        /// GLBalances.
        /// </summary>
        [JsonProperty]
        public List<GLBalance> BeginningBalances { get; private set; }
        /// <summary>
        /// Keyed by PreliminaryJournal.GetStoreActCodeKey; store -1 holds an account's total across
        /// all stores alongside one entry per store.
        /// </summary>
        [JsonProperty]
        public Dictionary<string, GLBalance> GLBalances { get; internal set; }

        [JsonProperty]
        private List<PreliminaryJournal> PreliminaryJournalsToAdd { get; set; }

        /// <summary>
        /// Sums of every entry's debits and credits, rounded to cents after each addition; a hard
        /// close fails unless the two are equal.
        /// </summary>
        [JsonProperty]
        public double Debits { get;  private set; }
        [JsonProperty]
        public double Credits { get; private set; }

        /// <summary>
        /// Set by StartClose and cleared by AbortClose and SaveClose; it turns a second StartClose
        /// on the same object into an error and gates AbortClose.
        /// </summary>
        [JsonProperty]
        public bool CloseInProgress { get; private set; }
        [JsonProperty]
        public bool SoftCloseMode
        {
            get
            {
                // Null parameters, as on an object built by the private constructor alone, count
                // as a hard close.
                return this.JournalCloseParameters != null && this.JournalCloseParameters.SoftClose;
            }
        }

        //primary key for session
        [JsonProperty]
        public int Id { get; private set; }
        /// <summary>
        /// Together with Id, the key of the session row; it is always sent to SQL as its ToString()
        /// text, so inserts, lookups, updates and restores all compare the same text.
        /// </summary>
        [JsonProperty]
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// Writes this close to the working table and returns the key to restore it with, or null
        /// on any failure. An object whose key already has a row updates that row in place;
        /// otherwise a new row is inserted under a fresh random Id and the current time.
        /// </summary>
        public JournalSession SaveSession()
        {

            JournalSession outJournalSession = null;
            try
            {
                // Nothing is written, and null comes back, when the working table can neither be
                // found nor created.
                if (CreateSessionTable())
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // change dates to char because the data set drops the time
                        List<object> liveDates = new List<object>();
                        // Every TransactionDate is moved into its text column before compression
                        // and put back right after, so the live table keeps its Date values; the
                        // second loop relies on the rows keeping the same order and count as in
                        // this one.
                        foreach (DataRow row in this.JournalSubdt.Rows)
                        {
                            liveDates.Add(row["TransactionDate"]);
                            row["TransactionDateStr"] = row["TransactionDate"].ToString();
                            row["TransactionDate"] = DBNull.Value;
                        }

                        //compress map to byte array
                        byte[] sessionData = CompressionHelper.Compress<JournalClose>(this);

                        // The live rows get their dates back once the data is compressed.
                        for (int i = 0; i < liveDates.Count; i++)
                        {
                            this.JournalSubdt.Rows[i]["TransactionDate"] = liveDates[i];
                            this.JournalSubdt.Rows[i]["TransactionDateStr"] = "";
                        }

                        //check if session exists
                        if (SessionExists(new JournalSession(this.Id, this.TimeStamp)))
                        {
                            //update the session. (session record best remain for forensic purposes)
                            cmd.CommandText = "UPDATE [dbo].[" + JOURNAL_SESSION_TABLE + "] SET [Data]=@Data "
                                + "WHERE [Id]=@Id AND [TimeStamp]=@TimeStamp";

                            // The update matches on both Id and TimeStamp, so the same random Id
                            // stored with another timestamp is a different session.
                            SqlHelper.AddWithValue(cmd, "@Id", this.Id);
                            SqlHelper.AddWithValue(cmd, "@Data", sessionData, sessionData.Length);
                            SqlHelper.AddWithValue(cmd, "@TimeStamp", this.TimeStamp.ToString());

                            //exec
                            if (SqlHelper.ExecuteUpdate(cmd))
                            {
                                outJournalSession = new JournalSession(this.Id, this.TimeStamp);
                            }
                        }
                        else
                        {
                            //insert new  session
                            cmd.CommandText = "INSERT INTO [dbo].[" + JOURNAL_SESSION_TABLE + "] "
                                + "([Id],[Data],[TimeStamp]) VALUES "
                                + "(@Id,@Data,@TimeStamp)";

                            //use a timestamp & random number for primary key
                            this.TimeStamp = DateTime.Now;
                            // The upper bound of Random.Next is exclusive, so ids run from 100 to
                            // 99999; both key parts are set on the object so that its next save
                            // takes the update branch.
                            Random r = new Random();
                            this.Id = r.Next(100, 100000);

                            SqlHelper.AddWithValue(cmd, "@Id", this.Id);
                            SqlHelper.AddWithValue(cmd, "@Data", sessionData, sessionData.Length);
                            SqlHelper.AddWithValue(cmd, "@TimeStamp", this.TimeStamp.ToString());

                            //exec
                            if (SqlHelper.ExecuteUpdate(cmd))
                            {
                                outJournalSession = new JournalSession(this.Id, this.TimeStamp);
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                outJournalSession = null;
            }

            // On failure the key goes back to the unsaved markers, so the next save inserts
            // instead of updating a row that may not exist.
            if (outJournalSession == null)
            {
                this.Id = 0;
                this.TimeStamp = DateTime.Now.AddDays(-1);
            }

            return outJournalSession;
        }


        /// <summary>
        /// Every statement here splices this name into its SQL text, since a table name cannot be
        /// passed as a parameter.
        /// </summary>
        public static string JOURNAL_SESSION_TABLE = "JournalCloseWorking";
        /// <summary>
        /// Drops the whole working table, so every saved session goes, not just this object's;
        /// CreateSessionTable builds it again on the next save.
        /// </summary>
        private static void CloseSession()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "DROP TABLE [dbo].[" + JOURNAL_SESSION_TABLE + "]";

                SqlHelper.ExecuteTableCreateDelete(cmd);
            }
        }

        /// <summary>
        /// Reports whether a row with the session's Id and timestamp exists; null input or any
        /// exception gives false, which sends SaveSession down the insert branch.
        /// </summary>
        private static bool SessionExists(JournalSession journalSession)
        {
            bool blnExists = false;
            try
            {
                if (journalSession != null)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + JOURNAL_SESSION_TABLE + "] WHERE [Id]=@Id AND [TimeStamp]=@TimeStamp";

                        SqlHelper.AddWithValue(cmd, "@Id", journalSession.Id);
                        SqlHelper.AddWithValue(cmd, "@TimeStamp", journalSession.Timestamp.ToString());


                        blnExists = SqlHelper.ExecuteScalar<bool>(cmd, false);
                    }
                }
            }
            catch (Exception)
            {
                blnExists = false;
            }
            return blnExists;
        }

        /// <summary>
        /// Returns true when the table already exists or was just created; any exception gives
        /// false, and SaveSession then writes nothing.
        /// </summary>
        private bool CreateSessionTable()
        {
            bool blnSuccess = false;
            try
            {
                if (!SqlHelper.TableExists(JOURNAL_SESSION_TABLE))
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // No key is declared, so telling sessions apart rests on the Id and
                        // timestamp pair chosen in SaveSession.
                        cmd.CommandText = "CREATE TABLE [dbo].[" + JOURNAL_SESSION_TABLE + "](" +
                                    "[Id] [int] NOT NULL," +
                                    "[Data] [varbinary](max) NOT NULL," +
                                    "[TimeStamp] [datetime] NOT NULL " +
                                    ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";

                        blnSuccess = SqlHelper.ExecuteTableCreateDelete(cmd);
                    }
                }
                else
                {
                    blnSuccess = true;
                }

            }
            catch (Exception)
            {
                blnSuccess = false;
            }
            return blnSuccess;
        }

        /// <summary>
        /// Loads the compressed close stored under the session's Id and timestamp and rebuilds it,
        /// restoring each TransactionDate from the text SaveSession wrote. Null input, no matching
        /// row and any read or decompression error all give null.
        /// </summary>
        public static JournalClose RestoreSession(JournalSession journalSession)
        {

            JournalClose jc = null;
            try
            {
                if (journalSession != null)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        //set up filters to look for session
                        cmd.CommandText = "SELECT [Data] FROM [dbo].[" + JOURNAL_SESSION_TABLE + "] WHERE [Id]=@Id AND [TimeStamp]=@TimeStamp";

                        SqlHelper.AddWithValue(cmd, "@Id", journalSession.Id);
                        SqlHelper.AddWithValue(cmd, "@TimeStamp", journalSession.Timestamp.ToString());


                        //get reader
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                jc = CompressionHelper.Decompress<JournalClose>(SqlHelper.GetBytes(reader, 0));
                            }
                        }

                        // change dates from char because the data set drops the time
                        foreach (DataRow row in jc.JournalSubdt.Rows)
                        {
                            // Relies on Date's string constructor reading back the text
                            // Date.ToString() produced in SaveSession.
                            row["TransactionDate"] = new Date((string)row["TransactionDateStr"]);
                            row["TransactionDateStr"] = "";
                        }

                    }
                }
            }
            catch (Exception)
            {
                jc = null;
            }

            return jc;
        }

        /// <summary>
        /// Releases a stuck close without a JournalClose object: sets the journal date, unlocks the
        /// ledger and drops the session table, whoever holds the lock and whether or not a close is
        /// in progress. A null date means the last day of the month before the current date.
        /// </summary>
        public static void ForceCancelJournalClose(Date revertJournalDate)
        {
            if (revertJournalDate == null)
            {
                revertJournalDate = Date.LastDayOfMonth(Date.Now.AddMonths(-1));
            }
            DbLogon.SystemConfiguration.AccountingSettings.JournalDate = revertJournalDate;
            DbLogon.SystemConfiguration.AccountingSettings.UnlockGL();
            CloseSession();
        }

        /// <summary>
        /// Builds the whole close in memory and moves the journal date forward, inside a
        /// transaction on cmd, and returns the results; nothing is posted to the journal here, that
        /// is left to SaveClose. When the response ends in error the transaction is rolled back and
        /// AbortClose restores the journal date and releases the lock.
        /// </summary>
        public OperationResponseList StartClose()
        {
            // The response carries this object, so the caller gets the built close together with
            // the results.
            OperationResponseList outOperationResponseList = new OperationResponseList(ModelOperation.PostJournal, false, this);
            if (!this.CloseInProgress)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(cmd);
                    try
                    {
                        outOperationResponseList.Validation = new ValidationResultList(ModelOperation.PostJournal, this);
                        // Set before the checks so that AbortClose, which needs it, can undo a
                        // start that fails at any point below.
                        CloseInProgress = true;

                        if (!this.SoftCloseMode)
                        {
                            // Only a hard close requires every receipt up to the close date to be
                            // posted; a soft close skips the check.
                            ValidationResultList vrl1 = JournalClose.AllReceiptsPosted(this.CloseDate);
                            outOperationResponseList.Validation.AddResults(vrl1);
                        }

                        if (!outOperationResponseList.IsError)
                        {
                            // Runs only when earlier checks passed, and reports a close already
                            // recorded for CloseDate.
                            outOperationResponseList.Validation.AddResults(CheckIfAlreadyClosed());
                        }

                        if (!outOperationResponseList.IsError)
                        {
                            //advance month
                            DbLogon.SystemConfiguration.AccountingSettings.JournalDate = Date.LastDayOfNextMonth(DbLogon.SystemConfiguration.AccountingSettings.JournalDate);

                            //get preliminary journal for month
                            PreliminaryJournals = PreliminaryJournal.GetJournalForMonth(CloseDate);

                            // get beginning balances
                            BeginningBalances = GLBalance.List(this.PreviousEndDate, this.PreviousEndDate);

                            //continue procedure
                            HandleJobCost();
                            // HandleJobCost above has to run first: it fills AmortPercentDct,
                            // which HandleJournalSubCode99, the recurring entries and the tax
                            // liability below all spread amounts by. HandleJournalSubCode99 runs
                            // after the deposit, adjustment and receipt handlers so it sees the
                            // entries they added, and before the recurring entries, whose
                            // sub-account 99 items go straight to AmortizeByStore.
                            HandleCustomerDeposits();
                            HandleInventoryAdjustments();
                            HandleReceipts();
                            HandleJournalSubCode99();
                            HandleJournalRecurringEntries(RecurringAction.PostJournal);
                            // Sales detail by product code is built only when the parameters ask
                            // for it.
                            if (this.JournalCloseParameters.SubAccountInventory)
                            {
                                HandleSubCodingInventory();
                            }

                            //tax liability
                            if (this.JournalCloseParameters.SalesTaxLiability != 0)
                            {
                                // The entry named debit carries the credit to sales tax payable
                                // and the one named credit carries the debit to sales tax expense;
                                // the second is built from the first before its side and account
                                // are changed. Neither is added directly: AmortizeByStore spreads
                                // each over the stores by sales share, so when no store has a
                                // share neither side is posted.
                                PreliminaryJournal debit = new PreliminaryJournal();
                                debit.Act_Code = this.SalesTaxPayableAccount;
                                debit.Credit = this.JournalCloseParameters.SalesTaxLiability;
                                debit.Description = "SALES TAX";
                                debit.Comment = "CUR. MNTH. EXPENSE";
                                debit.Trans_Date = this.CloseDate;
                                PreliminaryJournal credit = new PreliminaryJournal(debit);
                                AmortizeByStore(debit);

                                credit.Debit = this.JournalCloseParameters.SalesTaxLiability;
                                credit.Act_Code = this.SalesTaxExpenseAccount;
                                AmortizeByStore(credit);
                            }

                            //Post MonthEndSummary last
                            foreach (DataRow row in this.MonthEndSummarydt.Rows)
                            {
                                // Each summary row becomes one entry. The if blocks are not
                                // exclusive, so when several control accounts share a code, as
                                // when failed lookups leave more than one empty, the last matching
                                // block sets the text, and a FromChecking row always ends with the
                                // sales deposit text.
                                PreliminaryJournal pj = new PreliminaryJournal();
                                string comment = "MONTH END SUMMARY";
                                if ((string)row["AccountCode"] == this.InventoryAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "INVENTORY WITHDRAWN";
                                    pj.Comment = comment;
                                }
                                if ((string)row["AccountCode"] == this.CostOfSalesAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "INVENTORY WITHDRAWN";
                                    pj.Comment = comment;
                                }
                                if ((string)row["AccountCode"] == this.ReceivableAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "MONTH END A/R";
                                    pj.Comment = "A/R SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.CustomerDeposits)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "CUSTOMER DEPOSITS";
                                    pj.Comment = comment;
                                }
                                if ((string)row["AccountCode"] == this.MillClaimsDueAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = comment;
                                    pj.Comment = "CLAIM SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.ClaimsInProcessAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = comment;
                                    pj.Comment = "CLAIM IN PROCESS SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.CostOfClaimsAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = comment;
                                    pj.Comment = "COST OF CLAIM SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.SalesAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "MONTH END SALES";
                                    pj.Comment = "SALES SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.RecoveryFeeAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "MONTH END RECOVERY FEE";
                                    pj.Comment = "RECOVERY SUMMARY";
                                }
                                if ((string)row["AccountCode"] == this.SalesTaxPayableAccount)
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    // The tax summary text follows the configured country: sales
                                    // tax for the United States, VAT for the United Kingdom and
                                    // GST for every other country.
                                    switch (DbLogon.SystemConfiguration.CommonSettings.CountryCode)
                                    {
                                        case Country.UnitedStates:
                                            pj.Description = "MONTH END SALES TAX";
                                            pj.Comment = "SALES TAX SUMMARY";
                                            break;
                                        case Country.UnitedKingdom:
                                            pj.Description = "MONTH END VAT";
                                            pj.Comment = "VAT SUMMARY";
                                            break;
                                        default:
                                            pj.Description = "MONTH END GST";
                                            pj.Comment = "GST SUMMARY";
                                            break;
                                    }
                                }
                                if ((bool)row["FromChecking"])
                                {
                                    pj.Act_Code = (string)row["AccountCode"];
                                    pj.Trans_Amt = (double)row["TransactionAmount"];
                                    pj.Trans_Type = (string)row["TransactionType"];
                                    pj.Description = "MONTH END SALES DEP.";
                                    pj.Comment = "SALES DEP. SUMMARY";
                                }
                                // Every summary entry takes its store from the row and its date
                                // from CloseDate, whatever its account.
                                pj.Store_Loc = (int)row["Store"];
                                pj.Trans_Date = this.CloseDate;
                                this.PreliminaryJournals.Add(pj);
                            }

                            // Queued entries join the list only now, after the summary entries, so
                            // they too feed the balances and the debit and credit totals below.
                            this.PreliminaryJournals.AddRange(this.PreliminaryJournalsToAdd);

                            //Now set look ups
                            foreach (PreliminaryJournal pj in this.PreliminaryJournals)
                            {
                                //round off because excel gets odd values
                                pj.Trans_Amt = MathHelper.Round(pj.Trans_Amt, 2);
                                //We need 2 entries, one summary by store by account, and one by account for all stores.
                                if (this.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(pj.Store_Loc, pj.Act_Code)))
                                {
                                    // Example: a store 3 entry debiting 100.00 to account X adds
                                    // 100.00 to the debit of key (3, X) and of key (-1, X); each
                                    // sum is rounded to cents as it is updated.
                                    GLBalance glBalance = this.GLBalances[PreliminaryJournal.GetStoreActCodeKey(pj.Store_Loc, pj.Act_Code)];
                                    glBalance.Debit = MathHelper.Round(glBalance.Debit + pj.Debit, 2);
                                    glBalance.Credit = MathHelper.Round(glBalance.Credit + pj.Credit, 2);
                                }
                                else
                                {
                                    GLBalance glBalance = new GLBalance();
                                    glBalance.Store = pj.Store_Loc;
                                    glBalance.AccountCode = pj.Act_Code;
                                    glBalance.Debit = MathHelper.Round(pj.Debit, 2);
                                    glBalance.Credit = MathHelper.Round(pj.Credit, 2);
                                    this.GLBalances.Add(PreliminaryJournal.GetStoreActCodeKey(pj.Store_Loc, pj.Act_Code), glBalance);
                                }

                                //Total Summary no store
                                if (this.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(-1, pj.Act_Code)))
                                {
                                    GLBalance glBalance = this.GLBalances[PreliminaryJournal.GetStoreActCodeKey(-1, pj.Act_Code)];
                                    glBalance.Debit = MathHelper.Round(glBalance.Debit + pj.Debit, 2);
                                    glBalance.Credit = MathHelper.Round(glBalance.Credit + pj.Credit, 2);
                                }
                                else
                                {
                                    GLBalance glBalance = new GLBalance();
                                    glBalance.Store = -1;
                                    glBalance.AccountCode = pj.Act_Code;
                                    glBalance.Debit = MathHelper.Round(pj.Debit, 2);
                                    glBalance.Credit = MathHelper.Round(pj.Credit, 2);
                                    this.GLBalances.Add(PreliminaryJournal.GetStoreActCodeKey(glBalance.Store, glBalance.AccountCode), glBalance);
                                }
                            }

                            //add all active General Ledger Account Codes that Zeroed out
                            List<AccountCode> gLAccountCodes = AccountCode.GetAccountCodes(false, true);
                            // Only per-store keys are filled in here: an account with no entries
                            // gets an empty balance for each store but no all-store -1 entry from
                            // this step.
                            foreach (int store in Store.ListStoreCode())
                            {
                                foreach (AccountCode ac in gLAccountCodes)
                                {
                                    if (!this.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(store, ac.ActCode)))
                                    {
                                        GLBalance glBalance = new GLBalance();
                                        glBalance.Store = store;
                                        glBalance.AccountCode = ac.ActCode;
                                        this.GLBalances.Add(PreliminaryJournal.GetStoreActCodeKey(store, ac.ActCode), glBalance);
                                    }
                                }
                            }

                            // Last month's ending balance becomes this month's beginning. Example:
                            // ending 500.00 last month, with 120.00 of debits and 20.00 of credits
                            // now, gives ending 600.00 and activity 100.00; an account with no
                            // entry this month keeps 500.00 as both beginning and ending with no
                            // activity. The rounding here also changes the objects in
                            // BeginningBalances.
                            foreach (GLBalance gLBalance in this.BeginningBalances)
                            {
                                gLBalance.BeginningBalance = MathHelper.Round(gLBalance.BeginningBalance, 2);
                                gLBalance.Debit = MathHelper.Round(gLBalance.Debit, 2);
                                gLBalance.Credit = MathHelper.Round(gLBalance.Credit, 2);
                                gLBalance.EndingBalance = MathHelper.Round(gLBalance.EndingBalance, 2);
                                //We need 2 entries, one summary by store by account, and one by account for all stores.
                                if (this.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(gLBalance.Store, gLBalance.AccountCode)))
                                {
                                    GLBalance glBalance = this.GLBalances[PreliminaryJournal.GetStoreActCodeKey(gLBalance.Store, gLBalance.AccountCode)];
                                    glBalance.BeginningBalance = MathHelper.Round(gLBalance.EndingBalance, 2);
                                    glBalance.EndingBalance = MathHelper.Round(glBalance.BeginningBalance + glBalance.Debit - glBalance.Credit, 2);
                                    glBalance.Activity = MathHelper.Round(glBalance.EndingBalance - glBalance.BeginningBalance, 2);
                                }
                                else
                                {
                                    GLBalance glBalance = new GLBalance();
                                    glBalance.Store = gLBalance.Store;
                                    glBalance.AccountCode = gLBalance.AccountCode;
                                    glBalance.BeginningBalance = gLBalance.EndingBalance;
                                    glBalance.EndingBalance = gLBalance.EndingBalance;
                                    this.GLBalances.Add(PreliminaryJournal.GetStoreActCodeKey(gLBalance.Store, gLBalance.AccountCode), glBalance);
                                }
                            }

                            // Lookup tables for account names and store display text; where a code
                            // or store number repeats, the first one listed wins.
                            Dictionary<string, AccountCode> accountCodeDct = new Dictionary<string, AccountCode>();
                            foreach (AccountCode ac in gLAccountCodes)
                            {
                                if (!accountCodeDct.ContainsKey(ac.ActCode))
                                {
                                    accountCodeDct.Add(ac.ActCode, ac);
                                }
                            }

                            Dictionary<int, Store> storeCodeDct = new Dictionary<int, Store>();
                            List<Store> stores = Store.List(false);
                            foreach (Store store in stores)
                            {
                                if (!storeCodeDct.ContainsKey(store.StoreNumber))
                                {
                                    storeCodeDct.Add(store.StoreNumber, store);
                                }
                            }

                            // Balances and entries whose account or store finds no match keep
                            // their names and display text unset.
                            foreach (KeyValuePair<string, GLBalance> pair in this.GLBalances)
                            {
                                if (accountCodeDct.ContainsKey(pair.Value.AccountCode))
                                {
                                    pair.Value.AccountType = accountCodeDct[pair.Value.AccountCode].AccountType;
                                    pair.Value.AccountName = accountCodeDct[pair.Value.AccountCode].ActName;
                                }

                                if (storeCodeDct.ContainsKey(pair.Value.Store))
                                {
                                    pair.Value.DisplayStore = storeCodeDct[pair.Value.Store].StoreDisplayExtended;
                                }
                            }


                            foreach (PreliminaryJournal pj in this.PreliminaryJournals)
                            {
                                if (accountCodeDct.ContainsKey(pj.Act_Code))
                                {
                                    pj.AccountName = accountCodeDct[pj.Act_Code].ActName;
                                }

                                if (storeCodeDct.ContainsKey(pj.Store_Loc))
                                {
                                    pj.DisplayStore = storeCodeDct[pj.Store_Loc].StoreDisplayExtended;
                                }
                            }

                        }

                        //validate
                        foreach (PreliminaryJournal gl in this.PreliminaryJournals)
                        {
                            // The totals cover every entry in the list, the month's existing
                            // journal entries included, and are summed even when an earlier check
                            // has already failed.
                            this.Debits = MathHelper.Round(this.Debits + gl.Debit, 2);
                            this.Credits = MathHelper.Round(this.Credits + gl.Credit, 2);
                        }


                        // Only a hard close demands balance; the comparison is exact on the
                        // cent-rounded totals, so 1000.00 against 999.99 fails.
                        if (!this.JournalCloseParameters.SoftClose)
                        {
                            //check if in balance
                            if (this.Debits != this.Credits)
                            {

                                if (!this.JournalCloseParameters.SoftClose)
                                {
                                    //reset prod data, close failed, cannot post out of balance journal
                                    DbLogon.SystemConfiguration.AccountingSettings.JournalDate = this.PreviousEndDate;
                                }
                                // The result names both totals; the finally block rolls back and
                                // aborts when the response is in error.
                                outOperationResponseList.AddResult("JournalClose", "Debits = " + this.Debits.ToString() + "  :  Credits = " + this.Credits.ToString() + "   Journal is out of balance");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is added to the response before the exception propagates,
                        // and the finally block still runs on the way out.
                        outOperationResponseList.AddResult("JournalClose", ex.Message);
                        throw;
                    }
                    finally
                    {
                        // A rollback always comes with AbortClose, which also drops the session
                        // table and releases the lock.
                        if (outOperationResponseList.IsError)
                        {
                            DbLogon.RollBack(cmd);
                            this.AbortClose();
                        }
                        else
                        {
                            // A commit leaves the ledger locked and CloseInProgress set, ready for
                            // SaveClose or AbortClose.
                            DbLogon.Commit(cmd);
                        }
                    }
                }
            }
            else
            {
                // A second call on the same object only adds this result; no transaction is opened
                // and no handler runs.
                outOperationResponseList.AddResult("StartClose", "Attempt to start close a 2nd time");
            }


            return outOperationResponseList;
        }


        /// <summary>
        /// Undoes a started close: restores the journal date, drops the session table, releases the
        /// lock and clears CloseInProgress. It acts only while the ledger is locked and this object
        /// has a close in progress; otherwise it changes nothing and reports both states.
        /// </summary>
        public OperationResponseList AbortClose()
        {
            OperationResponseList outOperationResponseList = new OperationResponseList(ModelOperation.PostJournal, false, "JournalClose");
            if (DbLogon.SystemConfiguration.AccountingSettings.GLLocked && this.CloseInProgress)
            {
                DbLogon.SystemConfiguration.AccountingSettings.JournalDate = this.PreviousEndDate;
                CloseSession();
                DbLogon.SystemConfiguration.AccountingSettings.UnlockGL();
                this.CloseInProgress = false;
            }
            else
            {
                outOperationResponseList.AddResult("AbortClose", "Journal is " + (DbLogon.SystemConfiguration.AccountingSettings.GLLocked ? "locked" : "not locked") + " close " + (this.CloseInProgress ? "is in progress" : "is not in progress"));
            }

            return outOperationResponseList;
        }

        /// <summary>
        /// Posts the close: each entry not already from the journal is marked with cycle character
        /// 255 and batched, then the recurring entries' counters are advanced and the lock
        /// released. A soft close cannot be saved and only reports that.
        /// </summary>
        public OperationResponseList SaveClose()
        {
            OperationResponseList outOperationResponseList = new OperationResponseList(ModelOperation.PostJournal, false, "JournalClose");
            if (!this.SoftCloseMode)
            {
                JournalBatchPostings journalBatchPostings = new JournalBatchPostings();
                foreach (PreliminaryJournal pj in this.PreliminaryJournals)
                {
                    // Entries loaded from the existing journal are left out so they are not posted
                    // a second time.
                    if (!pj.FromJournal)
                    {
                        // ReopenJournal deletes journal rows whose _Cycle is Char(255), so this
                        // marker is what lets a saved close be reopened.
                        pj._Cycle = '\u00FF'.ToString();
                        journalBatchPostings.Add(pj);
                    }
                }
                // The posting's response replaces the one built above, so its errors are what the
                // caller sees.
                outOperationResponseList = journalBatchPostings.Post();
                // When posting fails, the lock and CloseInProgress stay as they are, so AbortClose
                // can still undo the close.
                if (!outOperationResponseList.IsError)
                {
                    // Re-reads the recurring entries and applies the same eligibility test and
                    // caps as StartClose did before updating their counters, so the counts match
                    // what was posted as long as no entry changed in between.
                    HandleJournalRecurringEntries(RecurringAction.SaveClose);
                    CloseInProgress = false;
                    DbLogon.SystemConfiguration.AccountingSettings.UnlockGL();
                }
            }
            else
            {
                outOperationResponseList.AddResult("JournalClose", "Cannot close journal in soft close mode");
            }

            return outOperationResponseList;
        }



        ///<summary>
        /// Verifies if all receipts posted
        ///</summary>
        public static ValidationResultList AllReceiptsPosted(Date inCloseDate)
        {
            // Adds one result per receipt numbered beyond its configuration's last posted receipt
            // and paid on or before the close date, looking only at configurations of type R.
            // Example: sequence 7, receipt 42 and description desc give 007 (desc) 000042.
            ValidationResultList outValidation = new ValidationResultList(ModelOperation.Unknown, (string)null);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select A.SeqNum, A.Recp_Num, B.Description From Receipt As A Join ReceiptConfig As B On A.SeqNum = B.SeqNum Where B.Rec_Type = 'R' AND A.Recp_Num > B.LastRecp AND A.Pay_Date <= @JournalDate Order By A.SeqNum";
                SqlHelper.AddWithValue(cmd, "@JournalDate", inCloseDate);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int seqNum  = reader.GetInt32(0);
                        int recpNum = reader.GetInt32(1);
                        string desc = reader.GetString(2);
                        outValidation.AddResult("Receipts not posted", seqNum.ToString().PadLeft(3, '0') + " (" + desc + ") " + recpNum.ToString().PadLeft(6, '0'));
                    }
                }
            }

            return outValidation;
        }

        /// <summary>
        /// Detects a month already closed by looking for the inventory summary entry a close
        /// writes: inventory account, sub-account 0, description INVENTORY WITHDRAWN and comment
        /// MONTH END SUMMARY on CloseDate. A close leaves that marker only when its month had a
        /// month-end summary row for the inventory account.
        /// </summary>
        private ValidationResultList CheckIfAlreadyClosed()
        {
            ValidationResultList outValidation = new ValidationResultList(ModelOperation.Unknown, this);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select Count(*) From Journal Where  Act_Code = @ActCode AND Sub_Act = 0 AND Description = @Desc AND Comment = @Comment and Trans_Date = @Date";

                cmd.Parameters.Clear();
                SqlHelper.AddWithValue(cmd, "@ActCode"      , this.InventoryAccount);
                SqlHelper.AddWithValue(cmd, "@Desc"         , "INVENTORY WITHDRAWN");
                SqlHelper.AddWithValue(cmd, "@Comment"      , "MONTH END SUMMARY");
                SqlHelper.AddWithValue(cmd, "@Date"         , this.CloseDate);

                if (SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    outValidation.AddResult("Journal already closed", "Journal already closed");
                }
            }
            return outValidation;
        }

        /// <summary>
        /// Turns the month's job cost rows into sales, tax, receivable and cost entries and derives
        /// each store's share of net sales for amortizing. Write-off stores and voided rows are
        /// skipped entirely, shares included; the sums use double arithmetic.
        /// </summary>
        private void HandleJobCost()
        {
            double gross     = 0;
            double tax       = 0;
            double recoveryFee    = 0;
            double grossWithRecycle    = 0;


            Dictionary<int, double> dctStore2StoreSales = new Dictionary<int, double>();
            double sumStoreSales4Amrtz = 0;

            foreach (JobCostRow jobCostRow in JobCostRow.List(CloseDate))
            {
                if (!this.IsWriteOffStore(jobCostRow.Store) && !jobCostRow.Voided)
                {
                    //fill
                    if (dctStore2StoreSales.ContainsKey(jobCostRow.Store))
                    {
                        // Net sales for the shares leave out sales tax and recovery fee but keep
                        // misc tax.
                        dctStore2StoreSales[jobCostRow.Store] = dctStore2StoreSales[jobCostRow.Store] +
                          jobCostRow.Tot_Sales - jobCostRow.SalesTax - jobCostRow.CA_RecycleFee;
                    }
                    else
                    {
                        dctStore2StoreSales.Add(jobCostRow.Store, jobCostRow.Tot_Sales - jobCostRow.SalesTax - jobCostRow.CA_RecycleFee);
                    }

                    sumStoreSales4Amrtz += jobCostRow.Tot_Sales - jobCostRow.SalesTax - jobCostRow.CA_RecycleFee;

                    // Only original invoices and claims post anything; other invoice types count
                    // towards the sales shares alone.
                    if (jobCostRow.Inv_Type == InvoiceType.OriginalInvoice)
                    {
                        if (this.JournalCloseParameters.AutoPostSalesTax)
                        {
                            //split out tax
                            gross = jobCostRow.Tot_Sales - jobCostRow.SalesTax - jobCostRow.MiscTax;
                            // Example: a total of 108.00 with sales tax 8.00, misc tax 0 and fee
                            // 2.00 gives gross 100.00, tax 8.00 and a receivable of 110.00;
                            // credits of 100.00 sales, 2.00 fee and 8.00 tax balance the 110.00
                            // receivable debit.
                            tax = jobCostRow.SalesTax + jobCostRow.MiscTax;
                            recoveryFee = jobCostRow.CA_RecycleFee;
                            grossWithRecycle = jobCostRow.Tot_Sales + recoveryFee;

                            // The subledger sales line includes the recovery fee, while the
                            // month-end summary below credits the fee to its own account.
                            this.PostJournalSubdt(JournalInformationRowType.Sales, JournalTranactionType.Credit, SalesAccount, gross + recoveryFee, jobCostRow.Cust_Name, String.Empty, jobCostRow.Inv_Num, jobCostRow.Del_Date, jobCostRow.Store, 0);
                            this.PostJournalSubdt(JournalInformationRowType.Tax, JournalTranactionType.Credit, SalesTaxPayableAccount, tax, jobCostRow.Cust_Name, String.Empty, jobCostRow.Inv_Num, jobCostRow.Del_Date, jobCostRow.Store, 0);
                        }
                        else
                        {
                            //no tax split
                            gross = jobCostRow.Tot_Sales;
                            // Without the split, tax stays inside sales: the same 108.00 invoice
                            // with fee 2.00 credits 108.00 to sales and 2.00 to the fee account
                            // against a 110.00 receivable.
                            tax = 0;
                            recoveryFee = jobCostRow.CA_RecycleFee;
                            grossWithRecycle = jobCostRow.Tot_Sales + recoveryFee;
                            this.PostJournalSubdt(JournalInformationRowType.Sales, JournalTranactionType.Credit, SalesAccount, gross + recoveryFee, jobCostRow.Cust_Name, String.Empty, jobCostRow.Inv_Num, jobCostRow.Del_Date, jobCostRow.Store, 0);
                        }
                        // Summary amounts are totals by account, type and store;
                        // PostMonthEndSummarydt accumulates them and they only become entries at
                        // the end of StartClose.
                        this.PostMonthEndSummarydt(InventoryAccount, jobCostRow.Store, JournalTranactionType.Credit, jobCostRow.MatGrsCost, false);
                        this.PostMonthEndSummarydt(CostOfSalesAccount, jobCostRow.Store, JournalTranactionType.Debit, jobCostRow.MatGrsCost, false);
                        this.PostMonthEndSummarydt(SalesAccount, jobCostRow.Store, JournalTranactionType.Credit, gross, false);
                        if (recoveryFee != 0)
                        {
                            this.PostMonthEndSummarydt(RecoveryFeeAccount, jobCostRow.Store, JournalTranactionType.Credit, recoveryFee, false);
                        }

                        if (tax != 0)
                        {
                            this.PostMonthEndSummarydt(SalesTaxPayableAccount, jobCostRow.Store, JournalTranactionType.Credit, tax, false);
                        }
                        // The receivable is debited for the whole sale plus the recovery fee
                        // whether or not tax was split out.
                        this.PostMonthEndSummarydt(ReceivableAccount, jobCostRow.Store, JournalTranactionType.Debit, grossWithRecycle, false);
                        this.PostJournalSubdt(JournalInformationRowType.AccountsReceivable, JournalTranactionType.Debit, ReceivableAccount, grossWithRecycle, jobCostRow.Cust_Name, String.Empty, jobCostRow.Inv_Num, jobCostRow.Del_Date, jobCostRow.Store, 0);
                    }
                    else if (jobCostRow.Inv_Type == InvoiceType.Claim)
                    {
                        // Claims post no subledger lines. Mill claims due is debited gross plus
                        // fee, balanced by claims in process for gross less tax plus the fee and
                        // tax credits: gross 108.00, tax 8.00 and fee 2.00 give 110.00 against
                        // 100.00, 2.00 and 8.00.
                        gross = jobCostRow.Tot_Sales;
                        tax = jobCostRow.SalesTax + jobCostRow.MiscTax;
                        recoveryFee = jobCostRow.CA_RecycleFee;

                        this.PostMonthEndSummarydt(InventoryAccount, jobCostRow.Store, JournalTranactionType.Credit, jobCostRow.MatGrsCost, false);
                        this.PostMonthEndSummarydt(CostOfClaimsAccount, jobCostRow.Store, JournalTranactionType.Debit, jobCostRow.MatGrsCost, false);
                        this.PostMonthEndSummarydt(ClaimsInProcessAccount, jobCostRow.Store, JournalTranactionType.Credit, gross - tax, false);
                        if (recoveryFee != 0)
                        {
                            this.PostMonthEndSummarydt(RecoveryFeeAccount, jobCostRow.Store, JournalTranactionType.Credit, recoveryFee, false);
                        }
                        if (tax != 0)
                        {
                            PostMonthEndSummarydt(SalesTaxPayableAccount, jobCostRow.Store, JournalTranactionType.Credit, tax, false);
                        }
                        PostMonthEndSummarydt(MillClaimsDueAccount, jobCostRow.Store, JournalTranactionType.Debit, gross + recoveryFee, false);
                    }
                }
            }

            //account for sales journal subcode 99
            foreach (PreliminaryJournal pj in PreliminaryJournals)
            {
                // Sales entries already in the month's journal count towards the shares as net
                // credits: a 50.00 credit adds 50.00 to its store and a 50.00 debit takes 50.00
                // off.
                if (pj.Act_Code == SalesAccount)
                {
                    if (dctStore2StoreSales.ContainsKey(pj.Store_Loc))
                    {
                        dctStore2StoreSales[pj.Store_Loc] += MathHelper.Round((pj.Debit - pj.Credit) * -1, 2);
                    }
                    else
                    {
                        dctStore2StoreSales.Add(pj.Store_Loc, MathHelper.Round((pj.Debit - pj.Credit) * -1, 2));
                    }

                    // This total is the divisor for each store's share: stores with 300.00 and
                    // 100.00 get 0.75 and 0.25. A zero total makes every share NaN or infinite,
                    // since the division is on doubles.
                    sumStoreSales4Amrtz += MathHelper.Round((pj.Debit - pj.Credit) * -1, 2);
                }
            }

            //fill amortization percent dct
            foreach (KeyValuePair<int, double> pair in dctStore2StoreSales)
            {
                //for amortizable items
                this.AmortPercentDct.Add(pair.Key, pair.Value / sumStoreSales4Amrtz);
            }
        }

        /// <summary>
        /// When the parameters include adjustments, posts each non-write-off adjustment against the
        /// inventory account, treating descriptions that start with one of three transfer prefixes
        /// as transfers. Adjustments debit inventory and get a matching cost of sales credit;
        /// transfers are inventory credits with the material amount negated and no offset.
        /// </summary>
        private void HandleInventoryAdjustments()
        {
            StringBuilder csvData = new StringBuilder();
            if (this.JournalCloseParameters.IncludeInventoryAdjustments)
            {
                this.InventoryAdjustments = InvAdjRow.List(CloseDate);
                foreach (InvAdjRow invAdjRow in this.InventoryAdjustments)
                {
                    if (!this.IsWriteOffStore(invAdjRow.Store_Loc))
                    {
                        // The prefix test ignores case because the description is upper-cased
                        // first.
                        if (invAdjRow.Adj_Desc.ToUpper().StartsWith("TRANSFER ADJUSTMENT") || invAdjRow.Adj_Desc.ToUpper().StartsWith("TRANSFER,COST ADJUST") || invAdjRow.Adj_Desc.ToUpper().StartsWith("TRANSFER,WIDTH ADJUS"))
                        {
                            invAdjRow.PostType = "T";
                            // Example: a transfer with GrossMat 40.004 becomes -40.00.
                            invAdjRow.GrossMat = MathHelper.Round(invAdjRow.GrossMat, 2) * -1;
                        }
                        else
                        {
                            invAdjRow.PostType = "A";
                        }

                        PreliminaryJournal preliminaryJournal = new PreliminaryJournal();
                        try
                        {
                            // A product code that Convert.ToInt16 rejects or cannot fit in the
                            // Int16 range falls back to sub-account 0.
                            preliminaryJournal.Sub_Act = Convert.ToInt16(invAdjRow.Pr_Code);
                        }
                        catch (Exception)
                        {
                            preliminaryJournal.Sub_Act = 0;
                        }
                        preliminaryJournal.Act_Code = this.InventoryAccount;
                        preliminaryJournal.Trans_Amt = MathHelper.Round(invAdjRow.GrossMat, 2);
                        // Adjustments debit the inventory account and transfers credit it.
                        preliminaryJournal.Trans_TypeFlag = invAdjRow.PostType == "A" ? JournalTranactionType.Debit : JournalTranactionType.Credit;
                        preliminaryJournal.Description = invAdjRow.PostType == "A" ? "INVENTORY ADJUSTMENT" : "INVENTORY TRANSFERS";
                        preliminaryJournal.Trans_Date = this.CloseDate;
                        preliminaryJournal.Comment = "MONTH END SUMMARY";
                        preliminaryJournal.Store_Loc = invAdjRow.Store_Loc;
                        preliminaryJournal.RollItem_Num = invAdjRow.Invent_Num;
                        preliminaryJournal.ItemSeqNum = invAdjRow.ItemSeqNum;
                        preliminaryJournal.Supplier = invAdjRow.Supplier;
                        this.PreliminaryJournals.Add(preliminaryJournal);

                        // Only adjustments, not transfers, get a matching cost of sales credit
                        // built from the inventory line.
                        if (invAdjRow.PostType == "A")
                        {
                            PreliminaryJournal preliminaryJournalCostOfSales = new PreliminaryJournal(preliminaryJournal);
                            // The cost of sales side takes GrossMat unrounded while the inventory
                            // side took it rounded to cents; StartClose rounds both again when
                            // building balances.
                            preliminaryJournalCostOfSales.Credit = invAdjRow.GrossMat;
                            preliminaryJournalCostOfSales.Act_Code = this.CostOfSalesAccount;
                            this.PreliminaryJournals.Add(preliminaryJournalCostOfSales);
                        }

                        csvData.AppendLine("\"" + preliminaryJournal.Sub_Act.ToString() + "\"" + ",\"" + invAdjRow.Supplier + "\"" + "," + preliminaryJournal.Trans_Amt.ToString() );
                    }
                }
            }
        }

        /// <summary>
        /// Posts each payment of the month from non-write-off stores to the subledger and month-end
        /// summary, and adds a separate entry for any discount taken.
        /// </summary>
        private void HandleReceipts()
        {
            string defaultChk_Act = "";
            // The default checking account fills in only receipts that have no checking account,
            // and only in a soft close.
            ChtActs chtActs = ChtActs.GetBySubstCode("CHK");
            if (chtActs != null)
            {
                defaultChk_Act = chtActs.ActCode;
            }

            foreach (ReceiptRow row in ReceiptRow.List(this.CloseDate))
            {
                // Receipt types other than Payment are skipped.
                if (!this.IsWriteOffStore(row.Store_Loc) && row.Recp_Type == ReceiptType.Payment)
                {
                    if (row.IsClaim)
                    {
                        // Claim payments clear mill claims due instead of the receivable.
                        this.ARAccount = MillClaimsDueAccount;
                    }
                    else
                    {
                        this.ARAccount = ReceivableAccount;
                    }

                    if (string.IsNullOrWhiteSpace(row.Chk_Act) && this.SoftCloseMode)
                    {
                        row.Chk_Act = defaultChk_Act;
                    }

                    // Example: a 95.00 payment with a 5.00 discount gives a bank debit of 95.00, a
                    // discount debit of 5.00 and a 100.00 credit to the receivable or, for claims,
                    // to mill claims due.
                    this.PostJournalSubdt(JournalInformationRowType.Bank, JournalTranactionType.Debit, row.Chk_Act, row.Tot_Amt, row.Cust_Name, "Receipt: " + row.Recp_Num, row.Inv_Num, row.Pay_Date, row.Store_Loc, 0);
                    this.PostJournalSubdt(JournalInformationRowType.Discount, JournalTranactionType.Debit, row.Disc_Act, row.Disc_Amt, row.Cust_Name, "Receipt: " + row.Recp_Num, row.Inv_Num, row.Pay_Date, row.Store_Loc, row.Disc_Sub);
                    this.PostJournalSubdt(JournalInformationRowType.AccountsReceivable, JournalTranactionType.Credit, this.ARAccount, row.Tot_Amt + row.Disc_Amt, row.Cust_Name, String.Empty, row.Inv_Num, row.Pay_Date, row.Store_Loc, 0);
                    // Only the checking row is flagged FromChecking, which gives it the sales
                    // deposit text in StartClose's summary.
                    this.PostMonthEndSummarydt(row.Chk_Act, row.Store_Loc, JournalTranactionType.Debit, row.Tot_Amt, true);
                    this.PostMonthEndSummarydt(this.ARAccount, row.Store_Loc, JournalTranactionType.Credit, row.Tot_Amt + row.Disc_Amt, false);
                    // The discount bypasses the month-end summary and goes in as its own entry; a
                    // sub-account outside the Int16 range throws here, which ends StartClose
                    // through its catch.
                    if (row.Disc_Amt != 0)
                    {
                        PreliminaryJournal preliminaryJournal = new PreliminaryJournal();
                        preliminaryJournal.Act_Code = row.Disc_Act;
                        preliminaryJournal.Sub_Act = Convert.ToInt16(row.Disc_Sub);
                        preliminaryJournal.Debit = row.Disc_Amt;
                        preliminaryJournal.Description = row.Cust_Name;
                        preliminaryJournal.Inv_Num = preliminaryJournal.OEInv_Num = row.Inv_Num;
                        preliminaryJournal.Trans_Date = row.Pay_Date;
                        preliminaryJournal.Comment = "Receipt: " + row.Recp_Num;
                        preliminaryJournal.Store_Loc = row.Store_Loc;
                        this.PreliminaryJournals.Add(preliminaryJournal);
                    }
                }
            }
        }

        /// <summary>
        /// Moves deposit and receipt amounts between the receivable and the deposit account for the
        /// listed orders; claim orders use mill claims due on both sides. PostType, the sign of the
        /// amounts and the delivery month decide which postings a row gets.
        /// </summary>
        private void HandleCustomerDeposits()
        {
            // Rows are listed using both the close date and the previous month end.
            foreach (CustomerDepositRow row in CustomerDepositRow.List(this.CloseDate, this.PreviousEndDate))
            {
                if (!this.IsWriteOffStore(row.Store))
                {
                    if (row.OrderType == OrderTypeFlag.Claim)
                    {
                        //use mill due in place of receivable
                        this.ARAccount = MillClaimsDueAccount;
                        this.CDAccount = MillClaimsDueAccount;
                    }
                    else
                    {
                        this.ARAccount = ReceivableAccount;
                        this.CDAccount = CustomerDeposits;
                    }
                    // First case: a positive CD posting, or an RC posting on an invoice with a
                    // negative total delivered in the close month, whose amount's sign is flipped
                    // first. The receivable then gets a credit of -PostAmt and the deposit account
                    // a credit of PostAmt: a 200.00 deposit gives -200.00 and 200.00.
                    if (row.PostType == "CD" && row.PostAmt > 0 ||
                       (row.PostType == "RC" && row.InvoiceTotal < 0 && row.Del_Date.ToYearMonth() == this.CloseDate.ToYearMonth()))
                    {
                        if (row.PostType == "RC" && row.InvoiceTotal < 0)
                        {
                            row.PostAmt = -1 * row.PostAmt;
                        }
                        //credit a/r and debit CD
                        this.PostJournalSubdt(JournalInformationRowType.AccountsReceivable, JournalTranactionType.Credit, this.ARAccount, -1 * row.PostAmt, row.Cust_Name, String.Empty, row.Inv_Num, this.CloseDate, row.Store, 0);
                        this.PostMonthEndSummarydt(this.ARAccount, row.Store, JournalTranactionType.Credit, -1 * row.PostAmt, false);
                        this.PostJournalSubdt(JournalInformationRowType.CustomerDeposit, JournalTranactionType.Credit, this.CDAccount, row.PostAmt, row.Cust_Name, String.Empty, row.Inv_Num, this.CloseDate, row.Store, 0);
                        this.PostMonthEndSummarydt(this.CDAccount, row.Store, JournalTranactionType.Credit, row.PostAmt, false);
                    }
                    else
                    {
                        // Reclassify: an RC posting on an invoice total of zero or more, or any
                        // row with a negative invoice total delivered in another month, moves the
                        // absolute amount as a receivable credit and a deposit debit.
                        if ((row.PostType == "RC" && row.InvoiceTotal >= 0) ||
                           (row.InvoiceTotal < 0 && row.Del_Date.ToYearMonth() != this.CloseDate.ToYearMonth()))
                        {
                            //pull out a/r credit and re-class CD
                            this.PostJournalSubdt(JournalInformationRowType.AccountsReceivable, JournalTranactionType.Credit, this.ARAccount, Math.Abs(row.PostAmt), row.Cust_Name, "Reclassify", row.Inv_Num, this.CloseDate, row.Store, 0);
                            this.PostMonthEndSummarydt(this.ARAccount, row.Store, JournalTranactionType.Credit, Math.Abs(row.PostAmt), false);
                            this.PostJournalSubdt(JournalInformationRowType.CustomerDeposit, JournalTranactionType.Debit, this.CDAccount, Math.Abs(row.PostAmt), row.Cust_Name, "Reclassify", row.Inv_Num, this.CloseDate, row.Store, 0);
                            this.PostMonthEndSummarydt(this.CDAccount, row.Store, JournalTranactionType.Debit, Math.Abs(row.PostAmt), false);
                        }
                        // Not an else: a negative CD posting on a negative invoice from another
                        // month meets both tests and posts both pairs. A negative CD otherwise
                        // reverses the deposit with a receivable debit and deposit credit of the
                        // absolute amount.
                        if (row.PostType == "CD" && row.PostAmt < 0)
                        {
                            //bring back a/r credit and collapse CD
                            this.PostJournalSubdt(JournalInformationRowType.AccountsReceivable, JournalTranactionType.Debit, this.ARAccount, Math.Abs(row.PostAmt), row.Cust_Name, String.Empty, row.Inv_Num, this.CloseDate, row.Store, 0);
                            this.PostMonthEndSummarydt(this.ARAccount, row.Store, JournalTranactionType.Debit, Math.Abs(row.PostAmt), false);
                            this.PostJournalSubdt(JournalInformationRowType.CustomerDeposit, JournalTranactionType.Credit, this.CDAccount, Math.Abs(row.PostAmt), row.Cust_Name, String.Empty, row.Inv_Num, this.CloseDate, row.Store, 0);
                            this.PostMonthEndSummarydt(this.CDAccount, row.Store, JournalTranactionType.Credit, Math.Abs(row.PostAmt), false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each entry on sub-account 99, queues a copy on the opposite side at the same store
        /// and spreads the original over all stores by sales share. Example: a 100.00 debit at
        /// store 1 with shares 0.75 for store 1 and 0.25 for store 2 keeps the original debit, adds
        /// a 100.00 credit at store 1 and debits of 75.00 at store 1 and 25.00 at store 2 on
        /// sub-account 0. With no shares nothing is queued.
        /// </summary>
        private void HandleJournalSubCode99()
        {
            foreach (PreliminaryJournal pj in PreliminaryJournals)
            {
                if (this.AmortPercentDct != null && this.AmortPercentDct.Count > 0 && pj.Sub_Act == 99)
                {
                    //create clone for other side posting
                    PreliminaryJournal pjOther = new PreliminaryJournal(pj);
                    // The copy goes to PreliminaryJournalsToAdd because PreliminaryJournals is
                    // being enumerated.
                    pjOther.Trans_TypeFlag = pjOther.Trans_TypeFlag == JournalTranactionType.Debit ? JournalTranactionType.Credit : JournalTranactionType.Debit;
                    this.PreliminaryJournalsToAdd.Add(pjOther);

                    //amortize
                    this.AmortizeByStore(pj);
                }
            }
        }

        /// <summary>
        /// Posts sales by product code: one credit to the sales account per store and code, plus
        /// one total per store on sub-account 0 whose Credit is the negated sum of that store's
        /// detail lines. Example: store 4 with totals 300.00 and 200.00 gives detail credits of
        /// 300.00 and 200.00 and a total entry with Credit -500.00.
        /// </summary>
        private void HandleSubCodingInventory()
        {
            Dictionary<int, PreliminaryJournal> preliminaryJournalGrandDct = new Dictionary<int, PreliminaryJournal>();

            foreach (LineTotalsByPrCodeRow ltbpcr in LineTotalsByPrCodeRow.List(this.CloseDate))
            {
                if (!IsWriteOffStore(ltbpcr.Store))
                {
                    PreliminaryJournal preliminaryJournal = new PreliminaryJournal();
                    try
                    {
                        // Codes that Convert.ToInt16 rejects fall back to sub-account 0.
                        preliminaryJournal.Sub_Act = Convert.ToInt16(ltbpcr.PC);
                    }
                    catch (Exception)
                    {
                        preliminaryJournal.Sub_Act = 0;
                    }
                    preliminaryJournal.Act_Code = this.SalesAccount;
                    preliminaryJournal.Trans_Amt = MathHelper.Round(ltbpcr.Total, 2);
                    preliminaryJournal.Trans_TypeFlag = JournalTranactionType.Credit;
                    preliminaryJournal.Description = "MONTH END SALES";
                    preliminaryJournal.Trans_Date = this.CloseDate;
                    preliminaryJournal.Comment = "SALES DETAIL";
                    preliminaryJournal.Store_Loc = ltbpcr.Store;
                    this.PreliminaryJournals.Add(preliminaryJournal);
                    this.PostJournalSubdt(JournalInformationRowType.SubCodeInventory, JournalTranactionType.Credit, this.SalesAccount, ltbpcr.Total, "MONTH END SALES", "SALES DETAIL", "", this.CloseDate, ltbpcr.Store, preliminaryJournal.Sub_Act);

                    PreliminaryJournal preliminaryJournalStore = null;
                    //process grand total
                    if (preliminaryJournalGrandDct.ContainsKey(ltbpcr.Store))
                    {
                        preliminaryJournalGrandDct[ltbpcr.Store].Credit = MathHelper.Round(preliminaryJournalGrandDct[ltbpcr.Store].Credit + (-1 * ltbpcr.Total), 2);
                    }
                    else
                    {
                        // A store's first detail line seeds its total entry, which keeps that
                        // line's description, comment and date.
                        preliminaryJournalStore = new PreliminaryJournal(preliminaryJournal);
                        preliminaryJournalStore.Store_Loc = ltbpcr.Store;
                        preliminaryJournalStore.Sub_Act = 0;
                        preliminaryJournalStore.Credit = MathHelper.Round(-1 * ltbpcr.Total, 2);
                        preliminaryJournalGrandDct.Add(ltbpcr.Store, preliminaryJournalStore);
                    }
                }
            }

            //add grand total
            foreach (KeyValuePair<int, PreliminaryJournal> pair in preliminaryJournalGrandDct)
            {
                PreliminaryJournals.Add(pair.Value);
            }
        }

        /// <summary>
        /// Shared by StartClose and SaveClose: both apply the same eligibility test and amount
        /// caps, but PostJournal builds entries while SaveClose records what was posted and saves
        /// each qualifying entry.
        /// </summary>
        private void HandleJournalRecurringEntries(RecurringAction inRecurringAction)
        {
            foreach (JournalRecurringEntry journalRecurringEntry in JournalRecurringEntry.List())
            {
                // An entry qualifies once started on or before CloseDate and: with no limit
                // always; by frequency while its posted count is below the frequency; by amount
                // while either side's posted total differs from its control total.
                if ((journalRecurringEntry.PostType == RecurringEntryPostType.NoLimit && journalRecurringEntry.StartDate <= CloseDate)
                    || (journalRecurringEntry.PostType == RecurringEntryPostType.Frequency && journalRecurringEntry.PostFrequency > journalRecurringEntry.PostedCount && journalRecurringEntry.StartDate <= CloseDate)
                    || (journalRecurringEntry.PostType == RecurringEntryPostType.Amount && journalRecurringEntry.StartDate <= CloseDate && (journalRecurringEntry.ControlPostAmountDebit != journalRecurringEntry.TotalPostedAmountDebit || journalRecurringEntry.ControlPostAmountCredit != journalRecurringEntry.TotalPostedAmountCredit)))
                {
                    if (journalRecurringEntry.PostType == RecurringEntryPostType.Amount)
                    {
                        //test if over posting - already paid
                        if (journalRecurringEntry.Debit > (journalRecurringEntry.ControlPostAmountDebit - journalRecurringEntry.TotalPostedAmountDebit))
                        {
                            journalRecurringEntry.Debit = journalRecurringEntry.ControlPostAmountDebit - journalRecurringEntry.TotalPostedAmountDebit;
                        }

                        //test if over posting - already paid
                        if (journalRecurringEntry.Credit > (journalRecurringEntry.ControlPostAmountCredit - journalRecurringEntry.TotalPostedAmountCredit))
                        {
                            journalRecurringEntry.Credit = journalRecurringEntry.ControlPostAmountCredit - journalRecurringEntry.TotalPostedAmountCredit;
                        }
                    }

                    if (RecurringAction.PostJournal == inRecurringAction)
                    {
                        PreliminaryJournal preliminaryJournal = new PreliminaryJournal();
                        // Only nonzero sides are set on the new entry.
                        if (journalRecurringEntry.Credit != 0)
                        {
                            preliminaryJournal.Credit = journalRecurringEntry.Credit;
                        }
                        if (journalRecurringEntry.Debit != 0)
                        {
                            preliminaryJournal.Debit = journalRecurringEntry.Debit;
                        }
                        preliminaryJournal.Trans_Date = CloseDate;
                        preliminaryJournal.Store_Loc = journalRecurringEntry.Store;
                        preliminaryJournal.Act_Code = journalRecurringEntry.AccountCode;
                        preliminaryJournal.Description = journalRecurringEntry.Description;
                        preliminaryJournal.Comment = journalRecurringEntry.Comment;
                        // A sub-account outside the Int16 range throws from Convert.ToInt16.
                        preliminaryJournal.Sub_Act = Convert.ToInt16(journalRecurringEntry.SubAccount);


                        // Sub-account 99 entries are not added themselves; only their store shares
                        // are, and with no shares nothing is posted.
                        if (journalRecurringEntry.SubAccount == 99)
                        {
                            //amortize
                            this.AmortizeByStore(preliminaryJournal);
                        }
                        else
                        {
                            //add as normal
                            PreliminaryJournals.Add(preliminaryJournal);
                        }
                    }
                    else
                    {
                        if (journalRecurringEntry.PostType == RecurringEntryPostType.Amount)
                        {
                            // Amount entries add the capped amounts to their totals and keep them
                            // as the last posting; frequency entries only count up.
                            journalRecurringEntry.TotalPostedAmountDebit += journalRecurringEntry.Debit;
                            journalRecurringEntry.LastPostedAmountDebit = journalRecurringEntry.Debit;

                            journalRecurringEntry.TotalPostedAmountCredit += journalRecurringEntry.Credit;
                            journalRecurringEntry.LastPostedAmountCredit = journalRecurringEntry.Credit;
                            journalRecurringEntry.LastPostedDate = this.CloseDate;
                        }
                        else if (journalRecurringEntry.PostType == RecurringEntryPostType.Frequency)
                        {
                            journalRecurringEntry.PostedCount += 1;
                        }

                        // Saved for every qualifying entry, including no-limit ones whose counters
                        // did not change.
                        journalRecurringEntry.Save(true);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one subledger row with the amount rounded to cents and the type stored as D or C;
        /// TransactionDateStr starts empty for SaveSession to fill.
        /// </summary>
        private void PostJournalSubdt(JournalInformationRowType inDataType, JournalTranactionType inTransactionType, string inAccountCode, double inAmount, string inDescription, string inComment, string inInvoiceNumber, Date inTransactionDate, int inStore, int inSubAccountCode)
        {
            DataRow write = this.JournalSubdt.NewRow();
            write["DataType"] = inDataType;
            write["TransactionType"] = inTransactionType == JournalTranactionType.Debit ? "D" : "C";
            write["AccountCode"] = inAccountCode;
            write["TransactionAmount"] = MathHelper.Round(inAmount, 2);
            write["Description"] = inDescription;
            write["Comment"] = inComment;
            write["InvoiceNumber"] = inInvoiceNumber;
            write["TransactionDate"] = inTransactionDate;
            write["Store"] = inStore;
            write["SubAccountCode"] = inSubAccountCode;
            write["TransactionDateStr"] = "";
            this.JournalSubdt.Rows.Add(write);
        }

        /// <summary>
        /// Adds the amount into the row for the same account, type and store, or creates that row.
        /// A new row's amount is rounded to cents but later additions are not: 10.004 then 5.003
        /// gives 15.003, rounded to 15.00 when StartClose builds the entry. FromChecking takes the
        /// latest caller's value.
        /// </summary>
        private void PostMonthEndSummarydt(string inAccountCode, int inStore, JournalTranactionType inTransactionType, double inAmount, bool inFromChecking)
        {
            FilterBuilder filterBuilder = new FilterBuilder();
            filterBuilder.Add("AccountCode = @P1 AND TransactionType = @P2 AND Store = @P3");
            filterBuilder.AddParameter("@P1", inAccountCode);
            filterBuilder.AddParameter("@P2", inTransactionType == JournalTranactionType.Debit ? "D" : "C");
            filterBuilder.AddParameter("@P3", inStore);
            DataRow[] existing = null;
            if (this.MonthEndSummarydt.Select(filterBuilder.GetFilter()) != null)
            {
                existing = this.MonthEndSummarydt.Select(filterBuilder.GetFilter());
            }
            if (existing == null || existing.Length == 0)
            {
                DataRow write = this.MonthEndSummarydt.NewRow();
                write["AccountCode"] = inAccountCode;
                write["Store"] = inStore;
                write["TransactionType"] = inTransactionType == JournalTranactionType.Debit ? "D" : "C";
                write["TransactionAmount"] = MathHelper.Round(inAmount, 2);
                write["FromChecking"] = inFromChecking;
                this.MonthEndSummarydt.Rows.Add(write);
            }
            else
            {
                existing[0]["TransactionAmount"] = (double)existing[0]["TransactionAmount"] + inAmount;
                existing[0]["FromChecking"] = inFromChecking;
            }
        }

        /// <summary>
        /// Only the keys of WriteOffStores matter; their values are not read.
        /// </summary>
        private bool IsWriteOffStore(int inStore)
        {
            bool isWriteOffStore = false;
            if (this.WriteOffStores.ContainsKey(inStore))
            {
                isWriteOffStore = true;
            }
            return isWriteOffStore;
        }

        /// <summary>
        /// Queues one copy of the entry per store, each with its share of Trans_Amt rounded to
        /// cents and sub-account 0, then puts the rounding remainder on the last copy. Example:
        /// 100.00 over three shares of one third gives 33.33 each, 99.99 in all, so the last copy
        /// becomes 33.34. The entry itself is never queued here, and with no shares nothing is.
        /// </summary>
        private void AmortizeByStore(PreliminaryJournal inPJ)
        {
            if (this.AmortPercentDct != null && this.AmortPercentDct.Count > 0)
            {
                double sumPostedAmounts = 0;
                double totalAmount = inPJ.Trans_Amt;

                PreliminaryJournal amortized = null;
                foreach (KeyValuePair<int, double> pair in this.AmortPercentDct)
                {
                    amortized = new PreliminaryJournal(inPJ);
                    amortized.Store_Loc = pair.Key;
                    amortized.Trans_Amt = MathHelper.Round(amortized.Trans_Amt * pair.Value, 2);
                    amortized.Sub_Act = 0;
                    this.PreliminaryJournalsToAdd.Add(amortized);
                    sumPostedAmounts += MathHelper.Round(amortized.Trans_Amt, 2);
                }

                double diff = totalAmount - sumPostedAmounts;

                // amortized still refers to the last queued object, so this changes the entry
                // already in the list.
                amortized.Trans_Amt = MathHelper.Round(amortized.Trans_Amt + diff, 2);
            }
        }

        ///<summary>
        /// Negate inAmount based upon the inAccountCodeType
        ///</summary>
        public static double ChangeSign(double inAmount, AccountCodeType inAccountCodeType)
        {
            double outAmount = inAmount;
            // Liability, capital and income types come back negated and rounded to cents, so
            // -250.00 for sales income gives 250.00; every other type returns the amount unchanged
            // and unrounded.
            switch (inAccountCodeType)
            {
                case AccountCodeType.CurrentLiabilities:
                case AccountCodeType.LongTermLiabilities:
                case AccountCodeType.OtherLiabilities:
                case AccountCodeType.CapitalAccounts:
                case AccountCodeType.SalesIncome:
                case AccountCodeType.MiscIncome:
                    outAmount = MathHelper.Round(inAmount * -1, 2);
                    break;
                default:
                    break;
            }
            return outAmount;
        }

        ///<summary>
        /// Determines if an account code is for a balance sheet account (balance account)
        ///</summary>
        public static bool AccountCodeTypeOnBalanceSheet(AccountCodeType inAccountCodeType)
        {
            bool isBalanceSheet = false;
            // Asset, liability and capital types count as balance sheet; every other type, income
            // and expense included, gives false.
            switch (inAccountCodeType)
            {
                case AccountCodeType.CurrentAssets:
                case AccountCodeType.FixedAssets:
                case AccountCodeType.OtherAssets:
                case AccountCodeType.CurrentLiabilities:
                case AccountCodeType.LongTermLiabilities:
                case AccountCodeType.OtherLiabilities:
                case AccountCodeType.CapitalAccounts:
                    //Can post
                    isBalanceSheet = true;
                    break;
                default:
                    break;
            }
            return isBalanceSheet;
        }

        ///<summary>
        /// Determines if an account code is for the stament of income (non balance sheet)
        ///</summary>
        public static bool AccountCodeTypeOnStatementOfIncome(AccountCodeType inAccountCodeType)
        {
            bool isStatementOfIncome = false;
            // A type in neither this list nor the balance sheet list gives false from both
            // methods.
            switch (inAccountCodeType)
            {
                case AccountCodeType.SalesIncome:
                case AccountCodeType.CostOfSales:
                case AccountCodeType.ExpenseAccount:
                case AccountCodeType.MiscIncome:
                case AccountCodeType.MiscExpense:
                case AccountCodeType.ProvisionForTax:
                    isStatementOfIncome = true;
                    break;
                default:
                    break;
            }
            return isStatementOfIncome;
        }

        ///<summary>
        /// This will eliminate all postings in the journal made by the close cycle for the current journal month and reset the GL Journal date to the previous month end.
        ///</summary>
        public static OperationResponseList ReopenJournal()
        {
            // A lock failure returns before the try, so the finally that unlocks only runs once
            // the lock is held.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, false, "ReopenJournal");

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The ledger is locked for the reopen and, once taken, unlocked at the end,
                // whatever the outcome.
                if (!DbLogon.SystemConfiguration.AccountingSettings.LockGL())
                {
                    response.AddResult("ReopenJournal", "Failed to lock the Journal");
                    return response;
                }

                try
                {
                    DbLogon.BeginTransation(cmd);
                    Date journalDate = DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
                    // The month end before the journal date, which is where a close of the journal
                    // month started from.
                    Date previousDate = Date.LastDayOfMonth_LastMonth(journalDate);

                    // Removes only rows stamped with cycle character 255 by SaveClose whose
                    // transaction date matches the journal month's year-month pattern, leaving the
                    // month's other entries in place.
                    cmd.CommandText = "Delete Journal Where Trans_Date Like @YearMonthStrKillDate And [_Cycle] = Char(255)";
                    SqlHelper.AddWithLikeValue(cmd, "@YearMonthStrKillDate", journalDate.ToYearMonth(), true);
                    SqlResponse reponse = SqlHelper.ExecuteNonQueryWithErrorReporting(cmd);
                    if (reponse.IsError)
                    {
                        response.AddResult("ReopenJournal", reponse);
                    }

                    // Batch entries are unposted and the journal date moved back a month before
                    // the commit or rollback decision.
                    JNStand.UnPostBatchEntries(journalDate, previousDate);
                    DbLogon.SystemConfiguration.AccountingSettings.JournalDate = previousDate;

                    if (!response.IsError)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                        // The Date message goes on the validation list next to the SQL error
                        // recorded above.
                        response.Validation.AddResult("Date", "Date not valid");
                    }
                }
                catch (Exception)
                {
                    // Any exception rolls back and propagates; the finally block still releases
                    // the lock.
                    DbLogon.RollBack(cmd);
                    throw;
                }
                finally
                {
                    DbLogon.SystemConfiguration.AccountingSettings.UnlockGL();
                }
            }
            return response;
        }
    }
}
