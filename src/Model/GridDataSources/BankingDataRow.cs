/*
 * Loads the entries of one checking account's check register for a grid and writes each entry as a
 * CSV record. List splices the account's register table name into a fixed query, lets the find
 * object append its filter, binds the account parameters and builds one row per reader record
 * through the private reader constructor. Each row carries the register fields plus counts of
 * linked comments, attachments and mail records, taken from subqueries in the same select.
 */
using NLog;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// One register entry; the Has* properties hold counts, with -1 for the kinds this query does
    /// not count.
    /// </summary>
    public class BankingDataRow : ICommunicationsCounts, ICSVWriter
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BankingDataRow).FullName);
        private static string BASE_QUERY = "SELECT " +
                                               "(Select IsNull(Count(*),0) from [Comments] Where [Comments].[FileCode]= '083' AND [Comments].[RecSeqNum] = [@CheckRegister].[SeqNum] AND [Comments].[AddlInfo] = @AccountCode) ," +
                                               "(Select IsNull(Count(*),0) from [ZENLAVOPict] Where [ZenlavoPict].[ParamOne]= [@CheckRegister].[SeqNum] AND [ZENLAVOPict].[ParamTwo] = @AccountCode AND InvType=16) As HasAttachments," +
                                               "[SeqNum], [Chk_Num], [Date], [Supplier], [Payee], " +
                                               "[Amount_Type], [Trans_Type], [Status],  " +
                                               "[Amount] ,[Balance], [OnlineAPSeqNum], [Reconcile_Date] " +
                                               ",(SELECT COUNT(*) " +
                                                "FROM [RFMSMAIL] " +
                                                "WHERE [TableName]='CheckFile' " +
                                                "AND [Key1]='Checking' " +
                                                "AND [Key2]=@RegisterName " +
                                                "AND [Key3]=[@CheckRegister].[Chk_Num]) " +
                                           "FROM [@CheckRegister] WITH(NOLOCK) ";

        /// <summary>
        /// Counts the query fills start at 0; HasRemarks, HasContacts, HasPDFHistory and
        /// HasOrderTracking start at -1 and keep it on loaded rows, since the query has no column
        /// for them.
        /// </summary>
        public BankingDataRow()
        {
            HasNotes = 0;
            HasRemarks = -1;
            HasAttachments = 0;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = 0;

            SeqNum = 0;
            CheckNumber = "";
            Date = null;
            Supplier = "";
            Payee = "";
            AmountType = CheckAmountType.Unknown;
            TransactionType = CheckTransType.Unknown;
            Status = CheckReconcileStatus.Unknown;
            Amount = 0;
            Balance = 0;
            OnlineAPSeqNum = 0;
            ReconcileDate = null;
        }

        /// <summary>
        /// Chains to the default constructor so the four uncounted kinds keep -1, then reads
        /// ordinals 0 to 14 in BASE_QUERY order.
        /// </summary>
        private BankingDataRow(SqlDataReader rs) : this()
        {
            HasNotes = rs.GetInt32(0);
            HasAttachments = rs.GetInt32(1);
            SeqNum = rs.GetInt32(2);
            CheckNumber = rs.GetString(3);
            // Dates come back as strings and are converted by Date.DateFromString, as is the
            // reconcile date at ordinal 13.
            Date = Date.DateFromString(rs.GetString(4));
            Supplier = rs.GetString(5);
            Payee = rs.GetString(6);
            AmountType = CheckAmountTypeHelper.GetCheckAmountType(rs.GetString(7));
            // Payee must already be set here because the transaction type is derived from both the
            // stored code and the payee.
            TransactionType = CheckTransTypeHelper.GetCheckTransType(rs.GetString(8), Payee);
            Status = CheckReconcileStatusHelper.GetCheckReconcileStatus(rs.GetString(9));
            Amount = rs.GetDouble(10);
            Balance = rs.GetDouble(11);
            OnlineAPSeqNum = rs.GetInt32(12);
            ReconcileDate = Date.DateFromString(rs.GetString(13));
            HasInterofficeMail = rs.GetInt32(14);
        }

        public int SeqNum
        {
            get;
            set;
        }

        public string CheckNumber
        {
            get;
            set;
        }

        public Date Date
        {
            get;
            set;
        }

        public string Supplier
        {
            get;
            set;
        }

        public string Payee
        {
            get;
            set;
        }

        public CheckAmountType AmountType
        {
            get;
            set;
        }

        public CheckTransType TransactionType
        {
            get;
            set;
        }

        public CheckReconcileStatus Status
        {
            get;
            set;
        }

        public double Amount
        {
            get;
            set;
        }

        public double Balance
        {
            get;
            set;
        }

        public int OnlineAPSeqNum
        {
            get;
            set;
        }

        public Date ReconcileDate
        {
            get;
            set;
        }

        public int HasNotes
        {
            get;
            set;
        }

        public int HasRemarks
        {
            get;
            set;
        }

        public int HasAttachments
        {
            get;
            set;
        }

        public int HasContacts
        {
            get;
            set;
        }

        public int HasPDFHistory
        {
            get;
            set;
        }

        public int HasOrderTracking
        {
            get;
            set;
        }

        /// <summary>
        /// Has no setter, so only the constructors assign it; on loaded rows it counts mail records
        /// keyed by register name and check number.
        /// </summary>
        public int HasInterofficeMail
        {
            get;
        }

        /// <summary>
        /// inBankingFind keeps a reference to the command, which is disposed when this method
        /// returns.
        /// </summary>
        public static List<BankingDataRow> List(CheckingAccount CheckingAccount, BankingFind inBankingFind)
        {
            List<BankingDataRow> retVal = new List<BankingDataRow>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    inBankingFind.SqlCommand = cmd;
                    inBankingFind.SqlCommand.CommandText = BASE_QUERY;
                    // Replace swaps every occurrence, including the alias references in the
                    // subqueries. The replacement must run before BuildFilter adds its text.
                    inBankingFind.SqlCommand.CommandText = inBankingFind.SqlCommand.CommandText.Replace("@CheckRegister", CheckingAccount.CheckRegister.Replace("]", "]]"));
                    inBankingFind.BuildFilter(false);
                    // Added after BuildFilter; @RegisterName gets the unescaped register name
                    // because it is compared as a value, not used as a table name.
                    inBankingFind.SqlCommand.Parameters.AddWithValue("@AccountCode", CheckingAccount.ActCode);
                    inBankingFind.SqlCommand.Parameters.AddWithValue("@RegisterName", CheckingAccount.CheckRegister);

                    using (SqlDataReader rs = inBankingFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new BankingDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, even after some rows were read, is logged and replaced by an empty
                // list, so callers cannot tell an error from an empty register.
                LOG.Error(exception, "");
                retVal = new List<BankingDataRow>();
            }

            return retVal;
        }

        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Check Number", CheckNumber);
            CSVOutput.AddDateColumn("Date", Date);
            CSVOutput.AddColumn("Payee", Payee);
            CSVOutput.AddColumn("Supplier", Supplier);
            // The amount goes to Withdrawal for checks and to Deposit for deposits, with 0 in the
            // other column; for any other amount type neither column is added.
            if (AmountType == CheckAmountType.Check)
            {
                CSVOutput.AddColumn("Withdrawal", Amount);
                CSVOutput.AddColumn("Deposit", 0);
            }
            else if (AmountType == CheckAmountType.Deposit)
            {
                CSVOutput.AddColumn("Withdrawal", 0);
                CSVOutput.AddColumn("Deposit", Amount);
            }
            CSVOutput.AddColumn("Balance", Balance);
            CSVOutput.AddColumn("Trans Type", TransactionType.ToString());
            CSVOutput.AddColumn("Status", Status);
            CSVOutput.WriteRec ();
        }
    }
}
