/*
 * Loads, saves and deletes rows of the [dbo].[Receipt] table as Receipt objects, and can reverse
 * the finance charges posted for one pay date. Every row read goes through the reader constructor,
 * whose Init call fills each property and its private underscore copy from the fixed column order
 * of BASE_QUERY. The underscore fields hold the state last read from or written to the database.
 * Save compares each property with its copy to build an UPDATE of only the changed columns,
 * guarded by LastChangedDateTime, or runs an INSERT when SystemRefNum is 0. After a successful
 * write, Refresh reloads the row so the copies match the database again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The model for the Receipt record
    /// </summary>
    public class Receipt : AbstractModel
    {
        #region Table and ColumnNames

        /// <summary>
        /// Most catch blocks in this class log the exception through this logger before returning a
        /// fallback value such as null, false or an empty list.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Receipt).FullName);
        /// <summary>
        /// Get the receipts by Invoice Number
        /// </summary>
        /// <param name="InvNum"></param>
        /// <returns></returns>
        public static List<Receipt> GetReceipts(string InvNum)
        {
            // Starts empty, so an invoice with no receipts yields an empty list rather than null.
            List<Receipt> ret = new List<Receipt>();
            try
            {
                // The command comes from DbLogon, and the using block disposes it once the reader
                // has been closed.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The invoice number is bound as a parameter, not joined into the SQL text,
                    // and rows come back in ascending SystemRefNum order, the key assigned on
                    // insert.
                    command.CommandText = BASE_QUERY + " WHERE [Inv_Num] = @P1 ORDER BY [SystemRefNum] ASC";
                    Zenlavo.Utility.SqlHelper.AddWithValue(command, "@P1", InvNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a full Receipt through the reader constructor, so
                            // the Ref_No masking in AddOnInit applies to every returned item.
                            ret.Add(new Receipt(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // A partly filled list is discarded on error, so callers get either every matching
                // receipt or none.
                ret = new List<Receipt>();
            }
            return ret;
        }

        /// <summary>
        /// Get the receipts that were inserted since a certain date
        /// </summary>
        /// <param name="start">The starting DateTime</param>
        /// <returns></returns>
        public static List<Receipt> GetByLastChangedDate(DateTime start, bool filterDiscounts)
        {
            List<Receipt> ret = new List<Receipt>();
            // Stays empty unless filterDiscounts is set, in which case an extra condition is
            // appended after the date test.
            string discountFilter = "";
            if (filterDiscounts) {
                // Keeps only rows whose discount rounds to zero at two decimals: a Disc_Amt of
                // 0.004 passes and 0.25 is dropped. The leading space keeps it apart from the
                // parameter name before it.
                discountFilter = " And Round(Disc_Amt,2) = 0 ";
            }
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The condition tests InsertedDateTime, not LastChangedDateTime, and is
                    // strictly greater than start, so a row inserted exactly at start is left out.
                    // No ORDER BY is given, so rows come back in whatever order SQL Server returns
                    // them.
                    command.CommandText = BASE_QUERY + " WHERE [InsertedDateTime] > @start " + discountFilter;
                    Zenlavo.Utility.SqlHelper.AddWithValue(command, "@start", start);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Receipt(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The list is not reset here, unlike in GetReceipts, so rows read before the
                // exception are still returned.
                LOG.Error(exc);
            }
            return ret;
        }

        /// <summary>
        /// Gets an existing payroll receipt
        /// </summary>
        /// <param name="InvNum"></param>
        /// <param name="payDate"></param>
        /// <param name="totalAmount"></param>
        /// <returns>Null if an existing receipt was not found</returns>
        public static Receipt GetPayrollReceipt(string InvNum , Date payDate, double totalAmount)
        {
            // Null is both the not-found result and the error result, so callers cannot tell the
            // two apart.
            Receipt ret = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // All three values must match exactly, with Tot_Amt compared as a
                    // floating-point value, and only rows with Recp_Type 'P' qualify.
                    command.CommandText = BASE_QUERY + " WHERE [Inv_Num]=@InvNum AND [Pay_Date]=@PayDate AND [Tot_Amt]=@TotAmt AND [Recp_Type]='P'";
                    Zenlavo.Utility.SqlHelper.AddWithValue(command, "@InvNum", InvNum);
                    Zenlavo.Utility.SqlHelper.AddWithValue(command, "@PayDate", payDate);
                    Zenlavo.Utility.SqlHelper.AddWithValue(command, "@TotAmt", totalAmount);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // Only the first matching row is used, and with no ORDER BY, which
                        // duplicate comes first is not fixed.
                        if (rs.Read())
                        {
                            ret = new Receipt(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Reports whether any receipt exists for invNum, using a command the caller supplies.
        /// There is no try block, so database errors reach the caller.
        /// </summary>
        public static bool GetCount(SqlCommand command,string invNum)
        {
            bool ret = false;
                // Removes parameters left on the command by earlier use, so only @inv_num is bound
                // for this query.
                command.Parameters.Clear();

                command.CommandText = " SELECT COUNT(*) FROM [Receipt] WHERE [Inv_Num] = @inv_num ";
                SqlHelper.AddWithValue(command, "@inv_num", invNum);
                using (SqlDataReader rs = SqlHelper.ExecuteReader(command))
                {
                    // COUNT(*) always returns one row, so this amounts to count > 0: three
                    // receipts give true and none gives false.
                    if ((rs.Read()) && (rs.GetInt32(0) > 0))
                    {
                        ret = true;
                    }
                }
            return ret;
        }

        /// <summary>
        /// Overload that opens its own command. Any exception is swallowed without logging and
        /// reported as false, which is the same answer as having no receipts.
        /// </summary>
        public static bool GetCount(string invNum)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    ret = GetCount(command, invNum);
                }
            }
            catch (Exception )
            {
            }
            return ret;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets each property and its cached copy to the same empty value, so a new object has no
        /// pending changes for Save. SystemRefNum 0 makes ExistsInDatabase false.
        /// </summary>
        public Receipt()
            : base()
        {
            _systemRefNum = SystemRefNum = 0;
            _seqNum = SeqNum = null;
            _recp_Num = Recp_Num = 0;
            _inv_Date = Inv_Date = null;
            _del_Date = Del_Date = null;
            _pay_Date = Pay_Date = null;
            _inv_Num = Inv_Num = "";
            _cust_Name = Cust_Name = "";
            _check_Amt = Check_Amt = 0;
            _cash_Amt = Cash_Amt = 0;
            _card_Amt = Card_Amt = 0;
            _tot_Amt = Tot_Amt = 0;
            _beg_Bal = Beg_Bal = 0;
            _disc_Amt = Disc_Amt = 0;
            _balance = Balance = 0;
            _fN_Charge = FN_Charge = 0;
            _recp_Type = Recp_Type = "";
            _ref_No = Ref_No = "";
            _disc_Act = Disc_Act = "";
            _comments = Comments = "";
            _chk_Act = Chk_Act = "";
            _store_Loc = Store_Loc = 0;
            _token = Token = "";
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            _disc_Sub = Disc_Sub = 0;
            _retRef = RetRef = "";
            _billingZip = BillingZip = "";
            _expiry = Expiry = "";
            _creditCardFee = CreditCardFee = 0;
            // Card_Amt is still 0 at this point, so the masking step in AddOnInit leaves Ref_No
            // unchanged.
            AddOnInit(true);
        }

        /// <param name="receipt"></param>
        public Receipt(Receipt receipt, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place, including the
            // AddOnInit(true) call made there.
            if (receipt != null)
            {
                // With the default clearPrimaryKey of true, the copy keeps SystemRefNum 0 and
                // saving it inserts a new row. Passing false makes the copy refer to the same row
                // as the source.
                if (!clearPrimaryKey)
                    SystemRefNum = _systemRefNum = receipt.SystemRefNum;
                // Both the property and its cached copy take the source's current value, so the
                // copy starts with no pending changes even if the source had unsaved edits.
                SeqNum = _seqNum = receipt.SeqNum;
                Recp_Num = _recp_Num = receipt.Recp_Num;
                Inv_Date = _inv_Date = receipt.Inv_Date;
                Del_Date = _del_Date = receipt.Del_Date;
                Pay_Date = _pay_Date = receipt.Pay_Date;
                Inv_Num = _inv_Num = receipt.Inv_Num;
                Cust_Name = _cust_Name = receipt.Cust_Name;
                Check_Amt = _check_Amt = receipt.Check_Amt;
                Cash_Amt = _cash_Amt = receipt.Cash_Amt;
                Card_Amt = _card_Amt = receipt.Card_Amt;
                Tot_Amt = _tot_Amt = receipt.Tot_Amt;
                Beg_Bal = _beg_Bal = receipt.Beg_Bal;
                Disc_Amt = _disc_Amt = receipt.Disc_Amt;
                Balance = _balance = receipt.Balance;
                FN_Charge = _fN_Charge = receipt.FN_Charge;
                Recp_Type = _recp_Type = receipt.Recp_Type;
                Ref_No = _ref_No = receipt.Ref_No;
                Disc_Act = _disc_Act = receipt.Disc_Act;
                Comments = _comments = receipt.Comments;
                Chk_Act = _chk_Act = receipt.Chk_Act;
                Store_Loc = _store_Loc = receipt.Store_Loc;
                Token = _token = receipt.Token;
                // Audit values are copied as well, but an insert from this copy does not send
                // them; the database supplies its own.
                InsertedBy = _insertedBy = receipt.InsertedBy;
                InsertedDateTime = _insertedDateTime = receipt.InsertedDateTime;
                LastChangedBy = _lastChangedBy = receipt.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = receipt.LastChangedDateTime;
                Disc_Sub = _disc_Sub = receipt.Disc_Sub;
                RetRef = _retRef = receipt.RetRef;
                BillingZip = _billingZip = receipt.BillingZip;
                Expiry = _expiry = receipt.Expiry;
                CreditCardFee = _creditCardFee = receipt.CreditCardFee;
                // Runs only for a non-null source, and masks Ref_No again if the copied values
                // meet the masking conditions.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds a Receipt from the current row of a reader positioned on a BASE_QUERY result.
        /// this() sets the defaults, Init overwrites them, and AddOnInit then applies masking.
        /// </summary>
        internal Receipt(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, so this order must stay in step with the column list in
        /// BASE_QUERY: 0 is SystemRefNum and 31 is CreditCardFee. Each value goes into both the
        /// property and the cached field, which is why a freshly loaded or refreshed object counts
        /// as unchanged in Save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SystemRefNum = _systemRefNum = rs.GetInt32(0);
            // SeqNum, InsertedDateTime and LastChangedDateTime are read through nullable helpers.
            // The other columns use the reader's typed getters, which throw on a database NULL.
            SeqNum = _seqNum = Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 1);
            Recp_Num = _recp_Num = rs.GetInt32(2);
            // The three date columns are read with GetString, which works only on character
            // columns, and are then parsed by Date.DateFromString.
            Inv_Date = _inv_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
            Del_Date = _del_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(4));
            Pay_Date = _pay_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
            // String columns pass through EvalStringIgnoreTab before they are stored.
            Inv_Num = _inv_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Cust_Name = _cust_Name = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Check_Amt = _check_Amt = rs.GetDouble(8);
            Cash_Amt = _cash_Amt = rs.GetDouble(9);
            Card_Amt = _card_Amt = rs.GetDouble(10);
            Tot_Amt = _tot_Amt = rs.GetDouble(11);
            Beg_Bal = _beg_Bal = rs.GetDouble(12);
            Disc_Amt = _disc_Amt = rs.GetDouble(13);
            Balance = _balance = rs.GetDouble(14);
            FN_Charge = _fN_Charge = rs.GetDouble(15);
            Recp_Type = _recp_Type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            Ref_No = _ref_No = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Disc_Act = _disc_Act = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Comments = _comments = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Chk_Act = _chk_Act = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Store_Loc = _store_Loc = rs.GetInt32(21);
            Token = _token = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
            InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 24);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(25));
            LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 26);
            Disc_Sub = _disc_Sub = rs.GetInt32(27);
            RetRef = _retRef = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
            BillingZip = _billingZip = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Expiry = _expiry = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(30));
            CreditCardFee = _creditCardFee = rs.GetDouble(31);
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Snapshot of the values last read from or written to the database. Save compares each
        /// public property with its field here to choose which columns go into the UPDATE, and
        /// ResetFromCached copies them back.
        /// </summary>
        private int _systemRefNum;
        private int? _seqNum;
        private int _recp_Num;
        private Date _inv_Date;
        private Date _del_Date;
        private Date _pay_Date;
        private string _inv_Num;
        private string _cust_Name;
        private double _check_Amt;
        private double _cash_Amt;
        private double _card_Amt;
        private double _tot_Amt;
        private double _beg_Bal;
        private double _disc_Amt;
        private double _balance;
        private double _fN_Charge;
        private string _recp_Type;
        private string _ref_No;
        private string _disc_Act;
        private string _comments;
        private string _chk_Act;
        private int _store_Loc;
        private string _token;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _disc_Sub;
        private string _retRef;
        private string _billingZip;
        private string _expiry;
        private double _creditCardFee;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Code outside this assembly cannot set the key directly. It changes through loading, a
        /// copy with clearPrimaryKey false, an insert in Save, or Delete.
        /// </summary>
        public int SystemRefNum { get; internal set; }
        public int? SeqNum { get; set; }
        public int Recp_Num { get; set; }
        public Date Inv_Date { get; set; }
        public Date Del_Date { get; set; }
        public Date Pay_Date { get; set; }
        public string Inv_Num { get; set; }
        public string Cust_Name { get; set; }
        public double Check_Amt { get; set; }
        public double Cash_Amt { get; set; }
        public double Card_Amt { get; set; }
        public double Tot_Amt { get; set; }
        public double Beg_Bal { get; set; }
        public double Disc_Amt { get; set; }
        public double Balance { get; set; }
        public double FN_Charge { get; set; }
        public string Recp_Type { get; set; }
        public string Ref_No { get; set; }
        public string Disc_Act { get; set; }
        public string Comments { get; set; }
        public string Chk_Act { get; set; }
        public int Store_Loc { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// The audit properties have internal setters, and Save never writes them. Their values
        /// come from the database when a row is loaded or refreshed.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public Nullable<DateTime> InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }
        public int Disc_Sub { get; set; }
        public string RetRef { get; set; }
        public string BillingZip { get; set; }
        public string Expiry { get; set; }
        public double CreditCardFee { get; set; }

        #endregion Public Properties

        #region Property Size Constants

        /// <summary>
        /// Save passes the string sizes here when it binds the matching properties as VarChar
        /// parameters. Recp_Type is bound instead as a Char of length 1.
        /// </summary>
        public static readonly int INV_DATE_SIZE = 9;
        public static readonly int DEL_DATE_SIZE = 9;
        public static readonly int PAY_DATE_SIZE = 9;
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int CUST_NAME_SIZE = 80;
        public static readonly int REF_NO_SIZE = 16;
        public static readonly int DISC_ACT_SIZE = 6;
        public static readonly int COMMENTS_SIZE = 10;
        public static readonly int CHK_ACT_SIZE = 6;
        public static readonly int TOKEN_SIZE = 64;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int RETREF_SIZE = 80;
        public static readonly int BILLINGZIP_SIZE = 20;
        public static readonly int EXPIRY_SIZE = 10;

        #endregion Property Size Constants

        #region Column Name Constants
        /// <summary>
        /// Name of the table from which the data is originating
        /// </summary>
        public static readonly string TABLE = "Receipt";

        /// <summary>
        /// Column names as plain strings, matching the bracketed names used in BASE_QUERY and in
        /// the SQL in Save.
        /// </summary>
        public static readonly string CN_SystemRefNum = "SystemRefNum";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Recp_Num = "Recp_Num";
        public static readonly string CN_Inv_Date = "Inv_Date";
        public static readonly string CN_Del_Date = "Del_Date";
        public static readonly string CN_Pay_Date = "Pay_Date";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Cust_Name = "Cust_Name";
        public static readonly string CN_Check_Amt = "Check_Amt";
        public static readonly string CN_Cash_Amt = "Cash_Amt";
        public static readonly string CN_Card_Amt = "Card_Amt";
        public static readonly string CN_Tot_Amt = "Tot_Amt";
        public static readonly string CN_Beg_Bal = "Beg_Bal";
        public static readonly string CN_Disc_Amt = "Disc_Amt";
        public static readonly string CN_Balance = "Balance";
        public static readonly string CN_FN_Charge = "FN_Charge";
        public static readonly string CN_Recp_Type = "Recp_Type";
        public static readonly string CN_Ref_No = "Ref_No";
        public static readonly string CN_Disc_Act = "Disc_Act";
        public static readonly string CN_Comments = "Comments";
        public static readonly string CN_Chk_Act = "Chk_Act";
        public static readonly string CN_Store_Loc = "Store_Loc";
        public static readonly string CN_Token = "Token";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_Disc_Sub = "Disc_Sub";
        public static readonly string CN_RetRef = "RetRef";
        public static readonly string CN_BillingZip = "BillingZip";
        public static readonly string CN_Expiry = "Expiry";
        public static readonly string CN_CreditCardFee = "CreditCardFee";

        #endregion Column Name Constants

        #region Base Query

        /// <summary>
        /// The column order here defines the ordinals Init reads, so adding or moving a column
        /// means changing both. WITH(NOLOCK) lets reads see uncommitted rows from other
        /// transactions. The trailing space lets callers append a WHERE clause directly, as Refresh
        /// and Get do without a leading space.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Receipt].[SystemRefNum],[Receipt].[SeqNum],[Receipt].[Recp_Num],[Receipt].[Inv_Date],[Receipt].[Del_Date],[Receipt].[Pay_Date],[Receipt].[Inv_Num],[Receipt].[Cust_Name],[Receipt].[Check_Amt],[Receipt].[Cash_Amt],[Receipt].[Card_Amt],[Receipt].[Tot_Amt],[Receipt].[Beg_Bal],[Receipt].[Disc_Amt],[Receipt].[Balance],[Receipt].[FN_Charge],[Receipt].[Recp_Type],[Receipt].[Ref_No],[Receipt].[Disc_Act],[Receipt].[Comments],[Receipt].[Chk_Act],[Receipt].[Store_Loc],[Receipt].[Token],[Receipt].[InsertedBy],[Receipt].[InsertedDateTime],[Receipt].[LastChangedBy],[Receipt].[LastChangedDateTime],[Receipt].[Disc_Sub],[Receipt].[RetRef],[Receipt].[BillingZip],[Receipt].[Expiry],[Receipt].[CreditCardFee] FROM [dbo].[Receipt] WITH(NOLOCK) ";

        #endregion Base Query

        /// <summary>
        /// Merges the data from the passed in database object into this object
        /// </summary>
        public void Merge(Receipt receipt)
        {
            // Copies every property except SystemRefNum, and only the properties, not the cached
            // fields. This object still refers to its own row, and a later Save writes the merged
            // values as changes against its own snapshot.
            if (receipt != null)
            {
                SeqNum = receipt.SeqNum;
                Recp_Num = receipt.Recp_Num;
                Inv_Date = receipt.Inv_Date;
                Del_Date = receipt.Del_Date;
                Pay_Date = receipt.Pay_Date;
                Inv_Num = receipt.Inv_Num;
                Cust_Name = receipt.Cust_Name;
                Check_Amt = receipt.Check_Amt;
                Cash_Amt = receipt.Cash_Amt;
                Card_Amt = receipt.Card_Amt;
                Tot_Amt = receipt.Tot_Amt;
                Beg_Bal = receipt.Beg_Bal;
                Disc_Amt = receipt.Disc_Amt;
                Balance = receipt.Balance;
                FN_Charge = receipt.FN_Charge;
                Recp_Type = receipt.Recp_Type;
                Ref_No = receipt.Ref_No;
                Disc_Act = receipt.Disc_Act;
                Comments = receipt.Comments;
                Chk_Act = receipt.Chk_Act;
                Store_Loc = receipt.Store_Loc;
                Token = receipt.Token;
                InsertedBy = receipt.InsertedBy;
                // LastChangedDateTime is taken from the source too. Save puts it in the UPDATE's
                // WHERE clause, so the update matches this row only if its stored timestamp equals
                // the merged value.
                InsertedDateTime = receipt.InsertedDateTime;
                LastChangedBy = receipt.LastChangedBy;
                LastChangedDateTime = receipt.LastChangedDateTime;
                Disc_Sub = receipt.Disc_Sub;
                RetRef = receipt.RetRef;
                BillingZip = receipt.BillingZip;
                Expiry = receipt.Expiry;
                CreditCardFee = receipt.CreditCardFee;
            }
            // Called even when receipt is null, so masking can still change Ref_No.
            AddOnInit(false);
        }

        #region Properties

        /// <summary>
        /// Whether or not the model exists in the database
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero marks an unsaved receipt. Constructors start at 0, an insert sets the new
                // identity, and a successful Delete resets it to 0.
                return (this.SystemRefNum != 0);
            }
        }

        /// <summary>
        /// Whether or not the model is newly inserted
        /// </summary>
        public override bool IsInsert
        {
            // The inverse of ExistsInDatabase, so after a successful Delete this is true again and
            // Save would insert.
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// A friendly identity to use if none is provided
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved receipt gives "0".
                return this.SystemRefNum.ToString();
            }
        }

        /// <summary>
        /// A friendly default name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Always the table name, "Receipt", whatever the record holds.
                return Receipt.TABLE;
            }
        }

        #endregion Properties

        #region Database Operations

        /// <summary>
        /// Save (insert or update) the record
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
                // One command serves either the UPDATE or the INSERT, and the branch taken builds
                // its text and parameters.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    //update
                    if (ExistsInDatabase)
                    {
                        #region Update
                        //Do validation
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees any changes
                        // PreSave makes.
                        PreSave(operationResponseList, skipValidation);
                        // When skipValidation is set, no validator is created and Validation is
                        // not assigned here.
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        //do the db operation
                        if (!operationResponseList.IsError)
                        {
                            // first controls the comma between SET items, and haveChange records
                            // whether any column differs from the snapshot.
                            bool first = true;
                            bool haveChange = false;
                            command.CommandText = "UPDATE [dbo].[Receipt] SET ";
                            // Each block below follows the same pattern: if the property differs
                            // from its cached copy, "[Col]=@Col" is appended and the value is
                            // bound. Changing only Cash_Amt and Comments gives "SET
                            // [Cash_Amt]=@Cash_Amt,[Comments]=@Comments". For the nullable SeqNum,
                            // two nulls count as equal and add no SET item.
                            if (SeqNum != _seqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                                haveChange = true;
                                first = false;
                            }
                            if (Recp_Num != _recp_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Recp_Num]=@Recp_Num";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Recp_Num", Recp_Num);
                                haveChange = true;
                                first = false;
                            }
                            // Date values are compared with the != operator on the Date type and
                            // bound through the untyped AddWithValue overload.
                            if (Inv_Date != _inv_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Date]=@Inv_Date";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
                                haveChange = true;
                                first = false;
                            }
                            if (Del_Date != _del_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Del_Date]=@Del_Date";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
                                haveChange = true;
                                first = false;
                            }
                            if (Pay_Date != _pay_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Pay_Date]=@Pay_Date";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Pay_Date", Pay_Date);
                                haveChange = true;
                                first = false;
                            }
                            // String columns are compared by value, so assigning an equal string
                            // is not a change. Changed strings are bound as VarChar with their
                            // size constant after passing through EvalSqlString.
                            if (Inv_Num != _inv_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                haveChange = true;
                                first = false;
                            }
                            if (Cust_Name != _cust_Name)
                            {
                                command.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
                                haveChange = true;
                                first = false;
                            }
                            // Amounts are doubles compared exactly, so any difference, however
                            // small, marks the column changed.
                            if (Check_Amt != _check_Amt)
                            {
                                command.CommandText += (first ? "" : ",") + "[Check_Amt]=@Check_Amt";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Check_Amt", Check_Amt);
                                haveChange = true;
                                first = false;
                            }
                            if (Cash_Amt != _cash_Amt)
                            {
                                command.CommandText += (first ? "" : ",") + "[Cash_Amt]=@Cash_Amt";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Cash_Amt", Cash_Amt);
                                haveChange = true;
                                first = false;
                            }
                            if (Card_Amt != _card_Amt)
                            {
                                command.CommandText += (first ? "" : ",") + "[Card_Amt]=@Card_Amt";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Card_Amt", Card_Amt);
                                haveChange = true;
                                first = false;
                            }

                            if (Tot_Amt != _tot_Amt)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tot_Amt]=@Tot_Amt";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Tot_Amt", Tot_Amt);
                                haveChange = true;
                                first = false;
                            }
                            if (Beg_Bal != _beg_Bal)
                            {
                                command.CommandText += (first ? "" : ",") + "[Beg_Bal]=@Beg_Bal";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Beg_Bal", Beg_Bal);
                                haveChange = true;
                                first = false;
                            }
                            if (Disc_Amt != _disc_Amt)
                            {
                                command.CommandText += (first ? "" : ",") + "[Disc_Amt]=@Disc_Amt";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Amt", Disc_Amt);
                                haveChange = true;
                                first = false;
                            }
                            if (Balance != _balance)
                            {
                                command.CommandText += (first ? "" : ",") + "[Balance]=@Balance";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Balance", Balance);
                                haveChange = true;
                                first = false;
                            }
                            if (FN_Charge != _fN_Charge)
                            {
                                command.CommandText += (first ? "" : ",") + "[FN_Charge]=@FN_Charge";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@FN_Charge", FN_Charge);
                                haveChange = true;
                                first = false;
                            }

                            if (Recp_Type != _recp_Type)
                            {
                                command.CommandText += (first ? "" : ",") + "[Recp_Type]=@Recp_Type";
                                // Bound as a single Char, matching the one-letter codes such as
                                // 'P' and 'F' used in the queries in this class.
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Recp_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Recp_Type));
                                haveChange = true;
                                first = false;
                            }
                            if (Ref_No != _ref_No)
                            {
                                command.CommandText += (first ? "" : ",") + "[Ref_No]=@Ref_No";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Ref_No", System.Data.SqlDbType.VarChar, REF_NO_SIZE, EvalSqlString(false, true, Ref_No));
                                haveChange = true;
                                first = false;
                            }
                            if (Disc_Act != _disc_Act)
                            {
                                command.CommandText += (first ? "" : ",") + "[Disc_Act]=@Disc_Act";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Act", System.Data.SqlDbType.VarChar, DISC_ACT_SIZE, EvalSqlString(false, true, Disc_Act));
                                haveChange = true;
                                first = false;
                            }
                            if (Comments != _comments)
                            {
                                command.CommandText += (first ? "" : ",") + "[Comments]=@Comments";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
                                haveChange = true;
                                first = false;
                            }
                            if (Chk_Act != _chk_Act)
                            {
                                command.CommandText += (first ? "" : ",") + "[Chk_Act]=@Chk_Act";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Chk_Act", System.Data.SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString(false, true, Chk_Act));
                                haveChange = true;
                                first = false;
                            }
                            if (Store_Loc != _store_Loc)
                            {
                                command.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Store_Loc", Store_Loc);
                                haveChange = true;
                                first = false;
                            }
                            if (Token != _token)
                            {
                                command.CommandText += (first ? "" : ",") + "[Token]=@Token";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Token", System.Data.SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(false, true, Token));
                                haveChange = true;
                                first = false;
                            }
                            // InsertedBy cannot change
                            // InsertedDateTime cannot change
                            // LastChangedBy is set by sql trigger
                            // LastChangedDateTime is set by sql trigger
                            if (Disc_Sub != _disc_Sub)
                            {
                                command.CommandText += (first ? "" : ",") + "[Disc_Sub]=@Disc_Sub";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Sub", Disc_Sub);
                                haveChange = true;
                                first = false;
                            }
                            if (RetRef != _retRef)
                            {
                                command.CommandText += (first ? "" : ",") + "[RetRef]=@RetRef";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@RetRef", System.Data.SqlDbType.VarChar, RETREF_SIZE, EvalSqlString(false, true, RetRef));
                                haveChange = true;
                                first = false;
                            }
                            if (BillingZip != _billingZip)
                            {
                                command.CommandText += (first ? "" : ",") + "[BillingZip]=@BillingZip";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@BillingZip", System.Data.SqlDbType.VarChar, BILLINGZIP_SIZE, EvalSqlString(false, true, BillingZip));
                                haveChange = true;
                                first = false;
                            }
                            if (Expiry != _expiry)
                            {
                                command.CommandText += (first ? "" : ",") + "[Expiry]=@Expiry";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Expiry", System.Data.SqlDbType.VarChar, EXPIRY_SIZE, EvalSqlString(false, true, Expiry));
                                haveChange = true;
                                first = false;
                            }
                            if (CreditCardFee != _creditCardFee)
                            {
                                command.CommandText += (first ? "" : ",") + "[CreditCardFee]=@CreditCardFee";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@CreditCardFee", CreditCardFee);
                                haveChange = true;
                                first = false;
                            }

                            //WHERE
                            command.CommandText += " WHERE [SystemRefNum]=@SystemRefNum ";
                            // The key is always bound. When nothing changed, the statement is
                            // simply not run.
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@SystemRefNum", SystemRefNum);
                            // LastChangedDateTime acts as a concurrency check. If another save has
                            // changed the row's timestamp since this object was loaded, the WHERE
                            // matches no row. A null value needs IS NULL because "= NULL" never
                            // matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            //execute the update statement
                            if (haveChange)
                            {
                                // Runs only when at least one SET item was added, so the statement
                                // never reaches the server with an empty SET list.
                                SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading replaces the properties and cached fields with the
                                    // stored row. This picks up the trigger-set LastChangedBy and
                                    // LastChangedDateTime that the next guarded update needs.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever there was no error before the write,
                            // including when no column changed and when the update itself reported
                            // an error.
                            PostSave(operationResponseList, skipValidation);
                        }
                        #endregion Update
                    }
                    //otherwise insert
                    else
                    {
                        #region Insert
                        //Do validation
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        //do the db operation
                        if (!operationResponseList.IsError)
                        {
                            // The INSERT leaves out SystemRefNum and the four audit columns for
                            // the database to fill. Every other column is sent, whether or not it
                            // was changed.
                            command.CommandText = "INSERT INTO [dbo].[Receipt] ([SeqNum],[Recp_Num],[Inv_Date],[Del_Date],[Pay_Date],[Inv_Num],[Cust_Name],[Check_Amt],[Cash_Amt],[Card_Amt],[Tot_Amt],[Beg_Bal],[Disc_Amt],[Balance],[FN_Charge],[Recp_Type],[Ref_No],[Disc_Act],[Comments],[Chk_Act],[Store_Loc],[Token],[Disc_Sub],[RetRef],[BillingZip],[Expiry],[CreditCardFee]) VALUES (@SeqNum,@Recp_Num,@Inv_Date,@Del_Date,@Pay_Date,@Inv_Num,@Cust_Name,@Check_Amt,@Cash_Amt,@Card_Amt,@Tot_Amt,@Beg_Bal,@Disc_Amt,@Balance,@FN_Charge,@Recp_Type,@Ref_No,@Disc_Act,@Comments,@Chk_Act,@Store_Loc,@Token,@Disc_Sub,@RetRef,@BillingZip,@Expiry,@CreditCardFee)";
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Recp_Num", Recp_Num);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Pay_Date", Pay_Date);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Check_Amt", Check_Amt);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Cash_Amt", Cash_Amt);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Card_Amt", Card_Amt);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Tot_Amt", Tot_Amt);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Beg_Bal", Beg_Bal);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Amt", Disc_Amt);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Balance", Balance);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@FN_Charge", FN_Charge);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Recp_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Recp_Type));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Ref_No", System.Data.SqlDbType.VarChar, REF_NO_SIZE, EvalSqlString(false, true, Ref_No));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Act", System.Data.SqlDbType.VarChar, DISC_ACT_SIZE, EvalSqlString(false, true, Disc_Act));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Chk_Act", System.Data.SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString(false, true, Chk_Act));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Store_Loc", Store_Loc);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Token", System.Data.SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(false, true, Token));
                            // InsertedBy will be set by sql
                            // InsertedDateTime will be set by sql
                            // LastChangedBy will be set by sql
                            // LastChangedDateTime will be set by sql
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Disc_Sub", Disc_Sub);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@RetRef", System.Data.SqlDbType.VarChar, RETREF_SIZE, EvalSqlString(false, true, RetRef));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@BillingZip", System.Data.SqlDbType.VarChar, BILLINGZIP_SIZE, EvalSqlString(false, true, BillingZip));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@Expiry", System.Data.SqlDbType.VarChar, EXPIRY_SIZE, EvalSqlString(false, true, Expiry));
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@CreditCardFee", CreditCardFee);
                            // This helper returns the identity of the new row in
                            // sqlResponse.Identity.
                            SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The key must be set before Refresh, which looks the row up by
                                // SystemRefNum. After the reload, ExistsInDatabase is true and the
                                // next Save is an update.
                                SystemRefNum = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                        #endregion Insert
                    }
                }
            }
            catch (Exception exc)
            {
                // If the exception came before operationResponseList was assigned, a list is
                // created here to carry it.
                LOG.Error(exc);
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", exc);
            }
            // Never null here: either a branch or the catch block has created the list.
            return operationResponseList;
        }

        /// <summary>
        /// Refresh this object with the data in the database
        /// Note that this could undo changes that you have made to this object
        /// </summary>
        public override bool Refresh()
        {
            bool loaded = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Uses the same query and the same Init as the loaders, so a successful
                    // refresh discards unsaved edits and resets the snapshot. AddOnInit is not
                    // called on this path.
                    command.CommandText = Receipt.BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(command,"@SystemRefNum", SystemRefNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // If the row no longer exists, nothing is changed and false is returned.
                        if (rs.Read())
                        {
                            Init(rs);
                            loaded = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                loaded = false;
            }
            return loaded;
        }


        /// <summary>
        /// Get the data for this database object
        /// </summary>
        public static Receipt Get(int SystemRefNum)
        {
            // Returns null both when no row has that key and when the query fails.
            Receipt ret = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = Receipt.BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(command,"@SystemRefNum", SystemRefNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Receipt(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = null;
            }
            return ret;
        }


        /// <summary>
        /// Get the data for specified database objects
        /// </summary>
        public static List<Receipt> Get(List<int> SystemRefNum)
        {
            List<Receipt> ret = new List<Receipt>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The helper completes the WHERE clause with a condition on [SystemRefNum] for
                    // the listed ids.
                    command.CommandText = Receipt.BASE_QUERY + "WHERE ";
                    Zenlavo.Utility.SqlHelper.AddSqlInClause<int>(command, "@Param", "[SystemRefNum]", SystemRefNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // There is no ORDER BY, so results need not follow the order of the id
                        // list, and ids with no row are simply absent.
                        while (rs.Read())
                        {
                            ret.Add(new Receipt(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // Errors give an empty list, which is also the result when none of the ids exist.
                ret = new List<Receipt>();
            }
            return ret;
        }

        /// <summary>
        /// Reset this record to its cached or original state
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes unsaved edits by copying each cached field back to its property, including
            // SystemRefNum and the audit fields. After a successful Save or Refresh the cache
            // matches the database, so this restores the stored row. On a new object it restores
            // the constructor defaults.
            SystemRefNum = _systemRefNum;
            SeqNum = _seqNum;
            Recp_Num = _recp_Num;
            Inv_Date = _inv_Date;
            Del_Date = _del_Date;
            Pay_Date = _pay_Date;
            Inv_Num = _inv_Num;
            Cust_Name = _cust_Name;
            Check_Amt = _check_Amt;
            Cash_Amt = _cash_Amt;
            Card_Amt = _card_Amt;
            Tot_Amt = _tot_Amt;
            Beg_Bal = _beg_Bal;
            Disc_Amt = _disc_Amt;
            Balance = _balance;
            FN_Charge = _fN_Charge;
            Recp_Type = _recp_Type;
            Ref_No = _ref_No;
            Disc_Act = _disc_Act;
            Comments = _comments;
            Chk_Act = _chk_Act;
            Store_Loc = _store_Loc;
            Token = _token;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            Disc_Sub = _disc_Sub;
            RetRef = _retRef;
            BillingZip = _billingZip;
            Expiry = _expiry;
            CreditCardFee = _creditCardFee;
        }


        /// <summary>
        /// Deletes the record from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created up front, unlike in Save, so the catch block always has a list to add to.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    //Do validation
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        // Deletes by key alone, without the LastChangedDateTime check that Save
                        // uses.
                        command.CommandText = "DELETE FROM [dbo].[Receipt] WHERE [SystemRefNum]=@SystemRefNum";
                        Zenlavo.Utility.SqlHelper.AddWithValue(command,"@SystemRefNum", SystemRefNum);
                        SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete is called before the result is checked, so it also runs after
                        // a failed delete.
                        PostDelete(operationResponseList);
                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key and audit values in both property and cache makes
                            // the object unsaved again. The other fields keep their values, so a
                            // later Save would insert them as a new row.
                            this.SystemRefNum = _systemRefNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                operationResponseList.AddResult("Delete", exc);
            }
            return operationResponseList;
        }
        #endregion Database Operations
        #region Object Overrides

        /// <summary>
        /// Simple string equivalent
        /// </summary>
        public override string ToString()
        {
            // Returns the type name only, with no field values.
            return "Receipt";
		}
		
		/// <summary>
		/// Equal if the objects are the same or both represent the
		/// same row in the database
		/// </summary>
        public override bool Equals(object obj)
        {
			// Compares only SystemRefNum, so any two unsaved receipts (both 0) are equal. An
			// instance of a subclass also passes the is test.
			return 
				((obj != null) && 
					(obj is Receipt) && 
					(((Receipt)obj).SystemRefNum==SystemRefNum));			

        }

		/// <summary>
		/// Hash code is based on the unique identifier(s) of the class
		/// </summary>
        public override int GetHashCode()
        {
            // Matches Equals by hashing only the key. The hash changes when Save assigns an
            // identity or Delete resets it, so a receipt should not be saved or deleted while it
            // sits in a hash-based collection.
            return SystemRefNum.GetHashCode();
        }

        #endregion Object Overrides

        #region Data Validation

        /// <summary>
        /// Gets a default generic data validator
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            // Save and Delete call this when validation is not skipped, and each call creates a
            // new validator.
            return new ReceiptValidator(this);
        }

        #endregion Data Validation

        /// <summary>
        /// Converts between the stored one-letter Recp_Type and a ReceiptType value through
        /// ReceiptTypeHelper. Setting it changes Recp_Type, which Save then treats as a changed
        /// column.
        /// </summary>
        public ReceiptType Recp_TypeFlag
        {
            get { return ReceiptTypeHelper.GetReceiptType(this.Recp_Type); }
            set { this.Recp_Type = ReceiptTypeHelper.GetReceiptType(value); }
        }
		
		/// <summary>
		/// The description of the receipt configuration matching Recp_Num
		/// </summary>
        public string ReceiptConfigName
        {
            get
            {
                // Fetches ReceiptConfig.List(true) on every access and stops at the first config
                // whose SystemRefNum equals Recp_Num. With no match the result is an empty string.
                string val = "";
                foreach (ReceiptConfig rc in ReceiptConfig.List(true))
                {
                    if (rc.SystemRefNum == this.Recp_Num)
                    {
                        val = rc.Description;
                        break;
                    }
                }
                return val;
            }
        }

        #region Code

        /// <summary>
        /// Masks Ref_No when Token or RetRef is blank, the OrderEntry.MaskCreditCard setting is on,
        /// Card_Amt is nonzero and Ref_No is longer than four characters. Seven asterisks replace
        /// all but the last four characters, so "1234567890" becomes "*******7890" and a
        /// four-character value is left as is. Only the Ref_No property changes; _ref_No keeps the
        /// value it already had.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            if ((string.IsNullOrWhiteSpace(Token)) || 
                (string.IsNullOrWhiteSpace(RetRef)))
            {
                try
                {
                    // Any exception in this check is swallowed, so masking never makes a
                    // constructor or Merge fail.
                    if (DbLogon.SystemConfiguration.OrderEntry.MaskCreditCard && Card_Amt != 0 &&
                        !string.IsNullOrWhiteSpace(Ref_No) && Ref_No.Length > 4)
                        Ref_No = "*******" + Ref_No.Substring(Ref_No.Length - 4, 4);
                }
                catch { }
            }
        }

        /// <summary>
        /// Get receipts by pay date.
        /// </summary>
        /// <param name="date"></param>
        public static List<Receipt> GetReceiptsByDate(Date date)
        {
            List<Receipt> ret = new List<Receipt>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Matches Pay_Date exactly, includes every receipt type and sorts by
                    // SystemRefNum.
                    command.CommandText = BASE_QUERY + " WHERE [Pay_Date] = @P1 ORDER BY [SystemRefNum] ASC";
                    SqlHelper.AddWithValue(command, "@P1", date);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Receipt(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // Errors give an empty list, which is also the result for a date with no receipts.
                ret = new List<Receipt>();
            }
            return ret;
        }

        /// <summary>
        /// Reverses the finance charges posted for one pay date inside a transaction on command. It
        /// lowers invoice header balances, posts reversing journal entries, then deletes the 'F'
        /// receipts, and commits only if no error was recorded.
        /// </summary>
        public static OperationResponseList FinanceChargesUnpost(Date DateToUnpost)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "FinanceChargesUnpost");
            // Dates on or before the accounting JournalDate fall in a closed period and are
            // refused before any database work. If JournalDate is the last day of a month, that
            // day and every earlier date are rejected.
            if (DateToUnpost <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
            {
                operationResponseList.Validation.AddResult("Date", "Date in closed period");
            }
            if (!operationResponseList.IsError)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The header update runs on this command inside the transaction, and the final
                    // Commit or RollBack is called on the same command.
                    DbLogon.BeginTransation(command);
                    try
                    {
                        // For each 'F' receipt on the date, the header with the same Inv_Num and
                        // an Inv_Type of '' or 'O' has FN_Charge removed from both Balance and
                        // Tot_FC_Charge, and FC_Current set to 0. A Balance of 120.00 and a
                        // Tot_FC_Charge of 5.00 with a 2.00 charge become 118.00 and 3.00. This
                        // must run before the delete, which removes the rows the join depends on.
                        command.CommandText = "Update [Header] Set [Balance] = [Header].[Balance] - [Receipt].[FN_Charge],[Tot_FC_Charge] = [Tot_FC_Charge] - [Receipt].[FN_Charge],[FC_Current] = 0 From [Header] Join [Receipt] On [Header].[Inv_Num] = [Receipt].[Inv_Num] AND [Header].[Inv_Type] in ('','O') Where [Receipt].[Pay_Date] = @P1 AND [Receipt].[Recp_Type] = 'F'";
                        SqlHelper.AddWithValue(command, "@P1", DateToUnpost);
                        command.ExecuteNonQuery();
                        // get receipts of type finance charge that are being deleted
                        JournalBatchPostings jbp = new JournalBatchPostings();
                        // The receipts are read before they are deleted below.
                        // GetFinanceChargesToUnPost throws on a read failure, and the catch here
                        // then rolls back.
                        foreach (Receipt receipt in GetFinanceChargesToUnPost(DateToUnpost))
                        {
                            // reverse the receivable
                            Journal recRev = new Journal();
                            // Each receipt yields a pair of entries: a type D entry on the REC
                            // account for the negated charge, and a type C entry on the FNC
                            // account. A 2.00 charge gives a receivable entry with Trans_Amt
                            // -2.00.
                            recRev.Trans_Date = DateToUnpost;
                            recRev.Inv_Num = "";
                            // The invoice number goes into Comment and OEInv_Num, while Inv_Num
                            // stays empty.
                            recRev.Comment = receipt.Inv_Num;
                            recRev.Description = "UnPost FNC";
                            recRev.Act_Code = AccountCode.GetStandardAccountCode("REC").ActCode;
                            recRev.Trans_Amt = -1 * receipt.FN_Charge;
                            recRev.Store_Loc = receipt.Store_Loc;
                            recRev.Trans_Type = "D";
                            recRev.OEInv_Num = receipt.Inv_Num;
                            recRev.Store_Loc = receipt.Store_Loc;
                            recRev.JobNumber = "";
                            jbp.Add(recRev);
                            // reverse the finance charge
                            Journal fncRev = new Journal(recRev,true);
                            // The FNC entry is built from recRev through the Journal copy
                            // constructor, then switched to type C and the FNC account.
                            fncRev.Trans_Type = "C";
                            fncRev.Act_Code = AccountCode.GetStandardAccountCode("FNC").ActCode;
                            jbp.Add(fncRev);
                        }
                        // All entries are posted in one call after the loop. The results join the
                        // response, so a posting error leads to the rollback below.
                        operationResponseList.AddResults(jbp.Post());
                        // The delete runs on a second command from DbLogon, with the same pay date
                        // and type filter as the header update.
                        using (SqlCommand command1 = DbLogon.SqlCommand)
                        {
                            command1.CommandText = "Delete [Receipt] Where [Receipt].[Pay_Date] = @P1 AND [Receipt].[Recp_Type] = 'F' ";
                            SqlHelper.AddWithValue(command1, "@P1", DateToUnpost);
                            command1.ExecuteNonQuery();
                        }
                        // Commits only if neither validation nor posting recorded an error.
                        // Otherwise the transaction on command is rolled back.
                        if (!operationResponseList.IsError)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception exc)
                    {
                        DbLogon.RollBack(command);
                        // The full exception text goes back in the response and is not passed to
                        // LOG.
                        operationResponseList.AddResult("FinanceChargesUnpost", "Error: " + exc.ToString());
                    }
                }
            }
            return operationResponseList;
        }
        /// <summary>
        /// Get the finance charge receipts for a pay date. A failed read is thrown, not returned
        /// as an empty list, so FinanceChargesUnpost rolls back instead of committing without
        /// its reversing journal entries.
        /// </summary>
        /// <param name="DateToUnpost"></param>
        public static List<Receipt> GetFinanceChargesToUnPost(Date DateToUnpost)
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                List<Receipt> ret = new List<Receipt>();
                try
                {
                    using (SqlCommand command1 = DbLogon.SqlCommand)
                    {
                        // Uses the same filter as the unpost statements, an exact Pay_Date and
                        // Recp_Type 'F', and sorts by SystemRefNum.
                        command1.CommandText = BASE_QUERY + " WHERE [Pay_Date] = @P1  AND [RECP_Type] = @P2 ORDER BY [SystemRefNum] ASC";
                        SqlHelper.AddWithValue(command1, "@P1", DateToUnpost);
                        SqlHelper.AddWithValue(command1, "@P2", "F");
                        using (SqlDataReader rs = command1.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                ret.Add(new Receipt(rs));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    // The exception is logged, then rethrown by the bare throw with its original
                    // stack trace.
                    throw;
                }
                return ret;
            }
        }
        #endregion
    }
}
