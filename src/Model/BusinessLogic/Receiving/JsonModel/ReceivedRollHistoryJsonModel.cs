/*
 * Moves received-roll history rows between a SQL Server scratch table, JSON and in-memory objects
 * during receiving. CreateTempTable makes the table first and returns its name. InsertIntoTable
 * writes one object's fields into that table by name. GetFromTempTable reads back the rows for one
 * received-roll item, and each row is rebuilt through the private reader constructor. The public
 * RollHst constructor builds new, non-original rows from an existing roll history. The column
 * order in the CREATE, INSERT and SELECT statements must match the ordinal reads in the reader
 * constructor.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.BusinessLogic.Receiving.JsonModel
{
    /// <summary>
    /// JSON-serializable row for the roll history scratch table. Public readers have private
    /// setters, so outside code can change only AmountOrdered after construction; all other state
    /// comes from a constructor, the reader or JSON.
    /// </summary>
    [JsonObject]
    public class ReceivedRollHistoryJsonModel
    {
        #region Class Members
        private int _seqNum;
        /// <summary>
        /// Starts as Reserved. It is stored as a single character through OrderLineStatusToString
        /// and read back through StringToOrderLineStatus.
        /// </summary>
        private OrderLineStatus _status;
        private Date _deliveryDate;
        private Date _dateReceived;
        private string _invoiceNumber;
        private int _lineNumber;
        private string _rollNumber;
        private string _initialRollNumber;
        private string _rollHistoryRollNumber;
        private string _jobName;
        private string _customerName;
        private double _beginningLength;
        /// <summary>
        /// AmountOrdered has no column in the scratch table. It is neither inserted nor read back,
        /// so a row loaded from the table always has 0.0 here.
        /// </summary>
        private double _amountOrdered;
        private double _amountUsed;
        private double _amountReceived;
        private double _amountRemaining;
        /// <summary>
        /// Stored in the TinyInt Original column. Rows built from a RollHst set this to false,
        /// while the parameterless defaults leave it true.
        /// </summary>
        private bool _original;
        private int _receivedRollItemFileSeqnum;
        private double _billQuantity;
        private string _poNumber;
        private double _rollHistoryBeginningLength;
        private int _custLineSeqnum;
        private Date _transactionDate;
        private double _grossCost;
        #endregion

        #region Constructors

        /// <summary>
        /// Newtonsoft uses this private constructor, then fills fields through the JsonProperty
        /// setters. Every field starts non-null except the three Date fields, which stay null until
        /// set.
        /// </summary>
        [JsonConstructor]
        private ReceivedRollHistoryJsonModel()
        {
            _seqNum = 0;
            _status = OrderLineStatus.Reserved;
            _deliveryDate = null;
            _dateReceived = null;
            _invoiceNumber = "";
            _lineNumber = 0;
            _rollNumber = "";
            _initialRollNumber = "";
            _rollHistoryRollNumber = "";
            _jobName = "";
            _customerName = "";
            _beginningLength = 0.0;
            _amountOrdered = 0.0;
            _amountUsed = 0.0;
            _amountReceived = 0.0;
            _amountRemaining = 0.0;
            _original = true;
            _receivedRollItemFileSeqnum = 0;
            _billQuantity = 0.0;
            _poNumber = "";
            _rollHistoryBeginningLength = 0.0;
            _custLineSeqnum = 0;
            _transactionDate = null;
            _grossCost = 0.0;
        }

        /// <summary>
        /// Chains to the defaults first and then overwrites every field except _amountOrdered. The
        /// reader must come from the SELECT in GetFromTempTable, because values are fetched by
        /// ordinal 0 to 22 in that exact column order.
        /// </summary>
        private ReceivedRollHistoryJsonModel(SqlDataReader rs) : this()
        {
            _seqNum = rs.GetInt32(0);
            _status = rs.GetString(1).EvalStringIgnoreTab().StringToOrderLineStatus();
            _deliveryDate = Date.DateFromString(rs.GetString(2));
            _dateReceived = Date.DateFromString(rs.GetString(3));
            _invoiceNumber = rs.GetString(4).EvalStringIgnoreTab();
            // LINE_NUM is a SmallInt column, so it is read with GetInt16 and widened to int.
            _lineNumber = rs.GetInt16(5);
            _rollNumber = rs.GetString(6).EvalStringIgnoreTab();
            _initialRollNumber = rs.GetString(7).EvalStringIgnoreTab();
            _rollHistoryRollNumber = rs.GetString(8).EvalStringIgnoreTab();
            _jobName = rs.GetString(9).EvalStringIgnoreTab();
            _customerName = rs.GetString(10).EvalStringIgnoreTab();
            _beginningLength = rs.GetDouble(11);
            _amountUsed = rs.GetDouble(12);
            _amountReceived = rs.GetDouble(13);
            _amountRemaining = rs.GetDouble(14);
            // The TinyInt is read as a byte and turned into a bool by the ConvertType extension.
            _original = Convert.ToByte(rs.GetByte(15)).ConvertType(true);
            _receivedRollItemFileSeqnum = rs.GetInt32(16);
            _billQuantity = rs.GetDouble(17);
            _poNumber = rs.GetString(18).EvalStringIgnoreTab();
            _rollHistoryBeginningLength = rs.GetDouble(19);
            _custLineSeqnum = rs.GetInt32(20);
            // Trans_Date, like the other date columns, is an eight-character VarChar parsed by
            // Date.DateFromString rather than a SQL date type.
            _transactionDate = Date.DateFromString(rs.GetString(21));
            _grossCost = rs.GetDouble(22);
        }

        /// <summary>
        /// Builds a new non-original history row from an existing RollHst. The amountOrdered
        /// argument lands in BeginningLength, and beginningLength lands in
        /// RollHistoryBeginningLength; AmountOrdered itself stays 0.0. Example: Amt_Used 100 and
        /// amountReceived 60 give AmountRemaining 40, and the branch below runs. amountReceived 100
        /// gives 0, and the branch is skipped.
        /// </summary>
        public ReceivedRollHistoryJsonModel(RollHst rollHistory, int seqnum, int fileSeqNum, double amountOrdered, double amountReceived, double beginningLength) : this()
        {
            _seqNum = seqnum;
            _receivedRollItemFileSeqnum = fileSeqNum;
            _status = OrderLineStatus.Reserved;
            // RollNumber gets a fixed literal here instead of a value from rollHistory.
            _rollNumber = "CG Roll#**";
            // RollHistoryRollNumber holds the current time as text, so its format follows
            // Time.ToString.
            _rollHistoryRollNumber = Time.Now.ToString();
            _initialRollNumber = rollHistory.Roll_Num;
            _invoiceNumber = rollHistory.Inv_Num;
            _lineNumber = rollHistory.Line_Num;
            _grossCost = rollHistory.Grs_Cost;
            // PONumber defaults to "0" and is replaced only in the short-received branch below.
            _poNumber = "0";
            _customerName = rollHistory.Cust_Name;
            _jobName = rollHistory.Job_Name;
            _beginningLength = amountOrdered;
            _rollHistoryBeginningLength = beginningLength;
            _amountUsed = rollHistory.Amt_Used;
            _amountReceived = amountReceived;
            _original = false;
            // A negative result is possible when more was received than used, for example used 50
            // and received 80 gives -30.
            _amountRemaining = _amountUsed - _amountReceived;

            // The branch runs only when less was received than used. It then stamps both
            // TransactionDate and DateReceived with today, copies the initial roll number into
            // PONumber and links the customer line. Otherwise both dates stay null, PONumber stays
            // "0" and CustLineSeqnum stays 0.
            if (amountReceived < rollHistory.Amt_Used)
            {
                _transactionDate = _dateReceived = Date.Now;
                _poNumber = _initialRollNumber;
                _custLineSeqnum = rollHistory.CustLineSeqNum;
            }
        }
        #endregion

        #region Json Getters/Setters
        /// <summary>
        /// JsonProperty on a private setter lets Newtonsoft assign it during deserialization.
        /// NullValueHandling.Ignore only changes output for the reference-typed properties.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int SeqNum
        {
            get
            {
                return _seqNum;
            }
            private set
            {
                _seqNum = value;
            }
        }

        /// <summary>
        /// Status is read and written through ZenlavoEnumConverter, which is given
        /// OrderLineStatus.Reserved as its argument.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.Reserved)]
        public OrderLineStatus Status
        {
            get
            {
                return _status;
            }
            private set
            {
                _status = value;
            }
        }

        /// <summary>
        /// The Date properties go through ZenlavoDateConverter and are left out of the JSON while
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate
        {
            get
            {
                return _deliveryDate;
            }
            private set
            {
                _deliveryDate = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived
        {
            get
            {
                return _dateReceived;
            }
            private set
            {
                _dateReceived = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceNumber
        {
            get
            {
                return _invoiceNumber;
            }
            // String setters run input through EvalStringIgnoreTab on the way in, as the reader
            // constructor does. The RollHst constructor assigns its strings directly and skips
            // that step.
            private set
            {
                _invoiceNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int LineNumber
        {
            get
            {
                return _lineNumber;
            }
            private set
            {
                _lineNumber = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RollNumber
        {
            get
            {
                return _rollNumber;
            }
            private set
            {
                _rollNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InitialRollNumber
        {
            get
            {
                return _initialRollNumber;
            }
            private set
            {
                _initialRollNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RollHistoryRollNumber
        {
            get
            {
                return _rollHistoryRollNumber;
            }
            private set
            {
                _rollHistoryRollNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string JobName
        {
            get
            {
                return _jobName;
            }
            private set
            {
                _jobName = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerName
        {
            get
            {
                return _customerName;
            }
            private set
            {
                _customerName = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double BeginningLength
        {
            get
            {
                return _beginningLength;
            }
            private set
            {
                _beginningLength = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountUsed
        {
            get
            {
                return _amountUsed;
            }
            private set
            {
                _amountUsed = value;
            }
        }

        /// <summary>
        /// AmountOrdered is the only property with a public setter.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountOrdered
        {
            get
            {
                return _amountOrdered;
            }
            set
            {
                _amountOrdered = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountReceived
        {
            get
            {
                return _amountReceived;
            }
            private set
            {
                _amountReceived = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountRemaining
        {
            get
            {
                return _amountRemaining;
            }
            private set
            {
                _amountRemaining = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Original
        {
            get
            {
                return _original;
            }
            private set
            {
                _original = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ReceivedRollItemFileSeqnum
        {
            get
            {
                return _receivedRollItemFileSeqnum;
            }
            private set
            {
                _receivedRollItemFileSeqnum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double BillQuantity
        {
            get
            {
                return _billQuantity;
            }
            private set
            {
                _billQuantity = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PONumber
        {
            get
            {
                return _poNumber;
            }
            private set
            {
                _poNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double RollHistoryBeginningLength
        {
            get
            {
                return _rollHistoryBeginningLength;
            }
            private set
            {
                _rollHistoryBeginningLength = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int CustLineSeqnum
        {
            get
            {
                return _custLineSeqnum;
            }
            private set
            {
                _custLineSeqnum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate
        {
            get
            {
                return _transactionDate;
            }
            private set
            {
                _transactionDate = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double GrossCost
        {
            get
            {
                return _grossCost;
            }
            private set
            {
                _grossCost = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Looks up the order by invoice number. It returns null when the invoice number is empty
        /// or whitespace, and also when Order.Get throws, so callers must handle null for both
        /// cases.
        /// </summary>
        public Order GetOrder()
        {
            Order theOrder = null;

            try
            {
                if (!string.IsNullOrWhiteSpace(_invoiceNumber))
                {
                    theOrder = Order.Get(OrderTypeFlag.Order, _invoiceNumber, true, true);
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed, so a lookup failure cannot be told apart from a
                // blank invoice number.
                theOrder = null;
            }

            return theOrder;
        }

        /// <summary>
        /// The initial roll number is the text form of the row.
        /// </summary>
        public override string ToString()
        {
            return _initialRollNumber;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates the scratch table on the caller's command. It returns the generated name on
        /// success and null when the helper reports failure or anything throws. The returned name
        /// is what InsertIntoTable and GetFromTempTable expect.
        /// </summary>
        public static string CreateTempTable(SqlCommand commonCommand)
        {
            string tableName = SqlHelper.CreateTempTableName("RollHistory");

            try
            {
                // SeqNum is an IDENTITY and so is numbered by the server. The three date columns
                // are eight-character VarChars, and RHBeg_Len is the only column with a default.
                commonCommand.CommandText = $"CREATE TABLE [{tableName}] " +
                    "(SeqNum Int Identity Not Null," +
                    "Status Char(1) Not Null," +
                    "Del_Date VarChar(8) Not Null," +
                    "Date_Rcvd VarChar(8) Not Null, " +
                    "Inv_Num VarChar(22) Not Null, " +
                    "Line_Num SmallInt Not Null," +
                    "Roll_Num VarChar(49) Not Null, " +
                    "Init_RollNum VarChar(49) Not Null, " +
                    "RH_Roll_Num VarChar(49) Not Null," +
                    "Job_Name VarChar(20) Not Null, " +
                    "Cust_Name VarChar(30) Not Null, " +
                    "Beg_Length Float Not Null," +
                    "Amt_Used Float Not Null, " +
                    "Amt_Rcvd Float Not Null, " +
                    "Amt_Remaining Float Not Null," +
                    "Original TinyInt Not Null, " +
                    "TmpRol_File_SeqNum Int Not Null, " +
                    "BillQty Float Not Null," +
                    "PONumber VarChar(13) Not Null, " +
                    "RHBeg_Len Float Not Null Default (0), " +
                    "CustLineSeqNum Int Not Null," +
                    "Trans_Date VarChar(8) Not Null, " +
                    "Grs_Cost Float Not Null)";

                // A false result from the helper is treated the same as an exception: the caller
                // gets null.
                if (!SqlHelper.ExecuteTableCreateDelete(commonCommand))
                {
                    tableName = null;
                }
            }
            catch (Exception)
            {
                // Any exception during creation also returns null instead of a name.
                tableName = null;
            }

            return tableName;
        }

        /// <summary>
        /// Inserts this object as one row into the named table on a new command from
        /// Database.DbLogon. It returns the result of ExecuteInsert, or false if anything throws.
        /// </summary>
        public bool InsertIntoTable(string table)
        {
            bool bResult = false;

            try
            {
                using (var im = Database.DbLogon.SqlCommand)
                {
                    // Doubling any closing bracket keeps the name valid inside the square-bracket
                    // quoting. The column list and the VALUES list must keep the same order, and
                    // the @TATUS parameter name must match the one added below.
                    im.CommandText = $"INSERT INTO [dbo].[{table.Replace("]", "]]")}] " +
                            "(STATUS," +
                            "Del_Date," +
                            "Date_Rcvd," +
                            "INV_NUM," +
                            "LINE_NUM," +
                            "ROLL_NUM," +
                            "INIT_ROLLNUM," +
                            "RH_Roll_Num," +
                            "JOB_NAME," +
                            "CUST_NAME," +
                            "BEG_LENGTH," +
                            "AMT_USED," +
                            "AMT_RCVD," +
                            "AMT_REMAINING," +
                            "ORIGINAL," +
                            "TMPROL_FILE_SEQNUM," +
                            "BILLQTY," +
                            "PONUMBER," +
                            "RHBEG_LEN," +
                            "CustLineSeqNum," +
                            "Trans_Date," +
                            "Grs_Cost) " +
                            "VALUES (@TATUS,@Del_Date,@Date_Rcvd,@INV_NUM,@LINE_NUM,@ROLL_NUM,@INIT_ROLLNUM,@RH_Roll_Num,@JOB_NAME,@CUST_NAME,@BEG_LENGTH,@AMT_USED,@AMT_RCVD,@AMT_REMAINING,@ORIGINAL,@TMPROL_FILE_SEQNUM,@BILLQTY,@PONUMBER,@RHBEG_LEN,@CustLineSeqNum,@Trans_Date,@Grs_Cost)";
                    // SeqNum is an IDENTITY - it should not be within the params

                    im.Parameters.AddWithValue("@TATUS", _status.OrderLineStatusToString());
                    // The Date values and the bool go through the command's own AddWithValue
                    // helper rather than Parameters.AddWithValue.
                    im.AddWithValue("@Del_Date", _deliveryDate);
                    im.AddWithValue("@Date_Rcvd", _dateReceived);
                    im.Parameters.AddWithValue("@INV_NUM", _invoiceNumber);
                    im.Parameters.AddWithValue("@LINE_NUM", _lineNumber);
                    im.Parameters.AddWithValue("@ROLL_NUM", _rollNumber);
                    im.Parameters.AddWithValue("@INIT_ROLLNUM", _initialRollNumber);
                    im.Parameters.AddWithValue("@RH_Roll_Num", _rollHistoryRollNumber);
                    im.Parameters.AddWithValue("@JOB_NAME", _jobName);
                    im.Parameters.AddWithValue("@CUST_NAME", _customerName);
                    im.Parameters.AddWithValue("@BEG_LENGTH", _beginningLength);
                    im.Parameters.AddWithValue("@AMT_USED", _amountUsed);
                    im.Parameters.AddWithValue("@AMT_RCVD", _amountReceived);
                    im.Parameters.AddWithValue("@AMT_REMAINING", _amountRemaining);
                    im.AddWithValue("@ORIGINAL", _original);
                    im.Parameters.AddWithValue("@TMPROL_FILE_SEQNUM", _receivedRollItemFileSeqnum);
                    im.Parameters.AddWithValue("@BILLQTY", _billQuantity);
                    im.Parameters.AddWithValue("@PONUMBER", _poNumber);
                    im.Parameters.AddWithValue("@RHBEG_LEN", _rollHistoryBeginningLength);
                    im.Parameters.AddWithValue("@CustLineSeqNum", _custLineSeqnum);
                    im.AddWithValue("@Trans_Date", _transactionDate);
                    im.Parameters.AddWithValue("@Grs_Cost", _grossCost);

                    // The using block disposes the command once the insert has run.
                    bResult = im.ExecuteInsert();
                }
            }
            catch (Exception)
            {
                // Errors are swallowed, so a false result gives no reason for the failure.
                bResult = false;
            }

            return bResult;
        }


        /// <summary>
        /// Returns every row in the table whose TmpRol_File_SeqNum equals receivedRollItemSeqnum.
        /// It returns an empty list both when nothing matches and when the query fails.
        /// </summary>
        public static List<ReceivedRollHistoryJsonModel> GetFromTempTable(string table, int receivedRollItemSeqnum)
        {
            List<ReceivedRollHistoryJsonModel> receivedRolls = new List<ReceivedRollHistoryJsonModel>();

            try
            {
                using (var im = Database.DbLogon.SqlCommand)
                {
                    // The select list must stay in the ordinal order the reader constructor
                    // expects. The table name is bracket-escaped as in InsertIntoTable, and
                    // WITH(NOLOCK) reads without taking shared locks.
                    im.CommandText = $"SELECT [SeqNum],[STATUS],[Del_Date],[Date_Rcvd],[INV_NUM],[LINE_NUM],[ROLL_NUM],[INIT_ROLLNUM],[RH_Roll_Num],[JOB_NAME],[CUST_NAME],[BEG_LENGTH],[AMT_USED],[AMT_RCVD],[AMT_REMAINING],[ORIGINAL],[TMPROL_FILE_SEQNUM],[BILLQTY],[PONUMBER],[RHBEG_LEN],[CustLineSeqNum],[Trans_Date],[Grs_Cost] FROM [dbo].[{table.Replace("]", "]]")}] WITH(NOLOCK) WHERE [TmpRol_File_SeqNum]=@TmpRol_File_SeqNum ORDER BY [TmpRol_File_SeqNum]";
                    im.Parameters.AddWithValue("@TmpRol_File_SeqNum", receivedRollItemSeqnum);

                    // The reader is disposed before the command, and each Read advances one row.
                    using (var rs = im.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes one object through the private reader constructor,
                            // so a column type change here must also change the matching Get call
                            // there.
                            receivedRolls.Add(new ReceivedRollHistoryJsonModel(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure partway through the read discards any rows already collected and
                // returns a fresh empty list.
                receivedRolls = new List<ReceivedRollHistoryJsonModel>();
            }

            return receivedRolls;
        }

        #endregion
    }
}
