/*
 * Holds one received-item history record for the receiving workflow, serialized to JSON with
 * Newtonsoft and stored as a row in a SQL temporary table. An instance can be built in three ways:
 * by Json.NET through the private parameterless constructor, from an ItemHst record plus the
 * caller's figures (this also looks up the line number and bill quantity from CustLine and
 * LineExtra), or from a reader row of the temp table. CreateTempTable must run first to get a
 * table name. InsertIntoTable then writes one instance per row, and Get and GetFromTempTable read
 * rows back through the reader constructor. Database failures in these static and row methods are
 * caught and reported as a null name, false, or an empty list.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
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
    /// Plain data holder whose private fields back public JSON properties, and whose field set
    /// mirrors the temp table's columns one for one.
    /// </summary>
    [JsonObject]
    public class ReceivedItemHistoryJsonModel
    {
        /// <summary>
        /// Identity value assigned by the temp table; InsertIntoTable never sends it, so it is only
        /// meaningful after reading a row back.
        /// </summary>
        private int _seqNum;

        private int _itemHistorySeqNum;

        private int _custLineSeqnum;

        /// <summary>
        /// Groups rows under one received roll file; GetFromTempTable filters on this value.
        /// </summary>
        private int _receivedRollItemFileSeqnum;

        /// <summary>
        /// Stored in the table as a one-character code through OrderLineStatusMethods and read back
        /// the same way.
        /// </summary>
        private OrderLineStatus _status;

        /// <summary>
        /// The item number the history record started with, as opposed to _itemNumber, which the
        /// ItemHst constructor leaves empty.
        /// </summary>
        private string _initialItemNumber;

        private int _initialItemSeqNum;

        private string _itemNumber;

        private int _itemSeqNum;

        private string _invoiceNumber;

        private int _lineNumber;

        private string _supplier;

        /// <summary>
        /// Null until set, and a null date is left out of serialized JSON because of the Ignore
        /// handling on its property.
        /// </summary>
        private Zenlavo.Model.Types.Date _transactionDate;

        private string _transactionType;

        private double _amountOrdered;

        private double _amountReceived;

        private double _amountRemaining;

        /// <summary>
        /// Filled by the ItemHst constructor from LineExtra.BillQty, or by deserialization or
        /// reading a row.
        /// </summary>
        private double _billQuantity;

        private double _grossCost;

        private string _poNumber;

        /// <summary>
        /// Kept in a TinyInt column, so it crosses the database boundary as a byte.
        /// </summary>
        private bool _original;

        /// <summary>
        /// Used by Json.NET when deserializing and chained by the other constructors, so every path
        /// starts from these defaults: strings empty rather than null, numbers zero, status
        /// Reserved and no date. Properties absent from incoming JSON keep these values.
        /// </summary>
        [JsonConstructor]
        private ReceivedItemHistoryJsonModel()
        {
            _seqNum = 0;
            _itemHistorySeqNum = 0;
            _custLineSeqnum = 0;
            _receivedRollItemFileSeqnum = 0;
            _status = OrderLineStatus.Reserved;
            _initialItemNumber = "";
            _initialItemSeqNum = 0;
            _itemNumber = "";
            _itemSeqNum = 0;
            _invoiceNumber = "";
            _lineNumber = 0;
            _supplier = "";
            _transactionDate = null;
            _transactionType = "";
            _amountOrdered = 0.0;
            _amountReceived = 0.0;
            _amountRemaining = 0.0;
            _billQuantity = 0.0;
            _grossCost = 0.0;
            _poNumber = "";
            _original = false;
        }

        /// <summary>
        /// Maps one row whose columns must arrive in the exact order of the SELECT lists in Get and
        /// GetFromTempTable, ordinals 0 through 20. Reordering either query without this
        /// constructor shifts every field. Strings are cleaned with EvalStringIgnoreTab, except the
        /// date text, which goes straight to Date.DateFromString.
        /// </summary>
        private ReceivedItemHistoryJsonModel(SqlDataReader rs)
            : this()
        {
            _seqNum = rs.GetInt32(0);
            _itemHistorySeqNum = rs.GetInt32(1);
            _custLineSeqnum = rs.GetInt32(2);
            _receivedRollItemFileSeqnum = rs.GetInt32(3);
            // The Status column holds the code written by InsertIntoTable, turned back into the
            // enum here.
            _status = OrderLineStatusMethods.StringToOrderLineStatus(Utilities.EvalStringIgnoreTab(rs.GetString(4)));
            _initialItemNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            _initialItemSeqNum = rs.GetInt32(6);
            _itemNumber = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _itemSeqNum = rs.GetInt32(8);
            _invoiceNumber = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // Line_Num is a SmallInt column, so it must be read as Int16 and is widened to int
            // here.
            _lineNumber = rs.GetInt16(10);
            _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            _transactionDate = Date.DateFromString(rs.GetString(12));
            _transactionType = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            _amountOrdered = rs.GetDouble(14);
            _amountReceived = rs.GetDouble(15);
            _amountRemaining = rs.GetDouble(16);
            _billQuantity = rs.GetDouble(17);
            _grossCost = rs.GetDouble(18);
            _poNumber = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            // The TinyInt byte is converted to bool, with false as the fallback value passed to
            // ConvertType.
            _original = Utilities.ConvertType<bool>(rs.GetByte(20), false);
        }

        /// <summary>
        /// Builds a new, not yet stored record. The ItemHst's item number and sequence go into the
        /// initial-item fields. Item number, supplier, date, transaction type, remaining amount,
        /// gross cost and PO number keep their defaults. Values are assigned to fields directly, so
        /// they skip the string cleaning done by the property setters. The database lookup below
        /// has no try block, so its exceptions reach the caller.
        /// </summary>
        public ReceivedItemHistoryJsonModel(ItemHst itemHistory, int seqnum, int fileSeqNum, double amountOrdered, double amountReceived)
            : this()
        {
            _seqNum = seqnum;
            _itemHistorySeqNum = itemHistory.SysID;
            _custLineSeqnum = itemHistory.CustLineSeqNum;
            _receivedRollItemFileSeqnum = fileSeqNum;
            _status = OrderLineStatus.Reserved;
            _initialItemNumber = itemHistory.Item_Num;
            _initialItemSeqNum = itemHistory.SeqNum;
            _invoiceNumber = itemHistory.Inv_Number;
            // Provisional value; it is replaced at the read below when the customer-line lookup
            // finds a row.
            _lineNumber = itemHistory.InvLineNum;
            _amountOrdered = amountOrdered;
            _amountReceived = amountReceived;
            // Must come after _custLineSeqnum is assigned, because that field is the query
            // parameter.
            using (SqlCommand rsCommand = DbLogon.SqlCommand)
            {
                // Joins the customer line to its extra data on invoice and line number to fetch
                // the line number and bill quantity. Only the first row is used. With no match,
                // _lineNumber keeps the ItemHst value and _billQuantity stays 0.
                rsCommand.CommandText = "SELECT C.[Line_Num],E.[BillQty] FROM [dbo].[CustLine] C WITH(NOLOCK) JOIN [dbo].[LineExtra] E WITH(NOLOCK) ON C.[Inv_Num]=E.[Inv_Num] AND C.[Line_Num]=E.[Line_Num] WHERE C.[SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(rsCommand, "@SeqNum", _custLineSeqnum);
                using (SqlDataReader rs = rsCommand.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        _lineNumber = rs.GetInt16(0);
                        _billQuantity = rs.GetDouble(1);
                    }
                }
            }
        }

        /// <summary>
        /// Value-type properties are never null, so the Ignore setting does not stop them being
        /// written; it only affects the reference-type properties below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int SeqNum
        {
            set
            {
                _seqNum = value;
            }
            get
            {
                return _seqNum;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ItemHistorySeqNum
        {
            set
            {
                _itemHistorySeqNum = value;
            }
            get
            {
                return _itemHistorySeqNum;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int CustomerLineSeqNum
        {
            set
            {
                _custLineSeqnum = value;
            }
            get
            {
                return _custLineSeqnum;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ReceivedRollItemFileSeqnum
        {
            set
            {
                _receivedRollItemFileSeqnum = value;
            }
            get
            {
                return _receivedRollItemFileSeqnum;
            }
        }

        /// <summary>
        /// The custom enum converter is given Reserved, the same value the constructors use as the
        /// default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.Reserved)]
        public OrderLineStatus Status
        {
            set
            {
                _status = value;
            }
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Every string setter cleans its value with EvalStringIgnoreTab, so text set through JSON
        /// or code is cleaned the same way as text read from the database.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InitialItemNumber
        {
            set
            {
                _initialItemNumber = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _initialItemNumber;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int InitialItemSeqNum
        {
            set
            {
                _initialItemSeqNum = value;
            }
            get
            {
                return _initialItemSeqNum;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ItemNumber
        {
            set
            {
                _itemNumber = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _itemNumber;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ItemSeqNum
        {
            set
            {
                _itemSeqNum = value;
            }
            get
            {
                return _itemSeqNum;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceNumber
        {
            set
            {
                _invoiceNumber = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _invoiceNumber;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int LineNumber
        {
            set
            {
                _lineNumber = value;
            }
            get
            {
                return _lineNumber;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Supplier
        {
            set
            {
                _supplier = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _supplier;
            }
        }

        /// <summary>
        /// A custom converter handles the Date type both ways; a null date is omitted from output.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date TransactionDate
        {
            set
            {
                _transactionDate = value;
            }
            get
            {
                return _transactionDate;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TransactionType
        {
            set
            {
                _transactionType = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _transactionType;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountOrdered
        {
            set
            {
                _amountOrdered = value;
            }
            get
            {
                return _amountOrdered;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountReceived
        {
            set
            {
                _amountReceived = value;
            }
            get
            {
                return _amountReceived;
            }
        }

        /// <summary>
        /// Nothing in this type computes it from ordered minus received; it is only what was set,
        /// deserialized or read back.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountRemaining
        {
            set
            {
                _amountRemaining = value;
            }
            get
            {
                return _amountRemaining;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double BillQuantity
        {
            set
            {
                _billQuantity = value;
            }
            get
            {
                return _billQuantity;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double GrossCost
        {
            set
            {
                _grossCost = value;
            }
            get
            {
                return _grossCost;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PONumber
        {
            set
            {
                _poNumber = Utilities.EvalStringIgnoreTab(value);
            }
            get
            {
                return _poNumber;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Original
        {
            set
            {
                _original = value;
            }
            get
            {
                return _original;
            }
        }

        /// <summary>
        /// Loads the order named by the invoice number, returning null when the invoice number is
        /// blank or whitespace, or when Order.Get throws for any reason. Callers must therefore
        /// check for null rather than catch exceptions.
        /// </summary>
        public Order GetOrder()
        {
            Order order = null;
            try
            {
                if (!String.IsNullOrWhiteSpace(_invoiceNumber))
                {
                    order = Order.Get(OrderTypeFlag.Order, _invoiceNumber, true, true);
                }
            }
            catch (Exception)
            {
                order = null;
            }
            return order;
        }

        /// <summary>
        /// Shows the initial item number rather than the current ItemNumber, which the ItemHst
        /// constructor leaves empty.
        /// </summary>
        public override String ToString()
        {
            return _initialItemNumber;
        }

        #region Static Methods

        /// <summary>
        /// Creates a ReceivedItemHistoryJsonModel temporary table.
        /// </summary>
        /// <param name="commonCommand">The common SqlCommand.</param>
        /// <returns>The name of the table.</returns>
        public static String CreateTempTable(SqlCommand commonCommand)
        {
            // The base name "ItemHistory" is passed to SqlHelper, which builds the real table
            // name. Callers must keep the returned name for the insert and read methods.
            String tableName = SqlHelper.CreateTempTableName("ItemHistory", false);
            try
            {
                // This temp table uses specific data type definitions instead of aliases
                commonCommand.CommandText = "CREATE TABLE [" + tableName + "] (SeqNum  Int Identity Not Null,ItemHstSeqNum Int Not Null,CustLineSeqNum Int Not Null,TmpRol_File_SeqNum Int Not Null,Status Char(1) Not Null,Init_Item_Num VarChar(49) Not Null,Init_ItemSeqNum  Int Not Null,Item_Num  VarChar(49) Not Null,ItemSeqNum  Int Not Null,Inv_Number  VarChar(23) Not Null,Line_Num  SmallInt Not Null,Supplier  VarChar(81) Not Null,Trans_Date  VarChar(9) Not Null,Trans_Type  Char(20) Not Null,Amt_Ord  Float Not Null,Amt_Rcvd  Float Not Null,Amt_Remaining  Float Not Null,BillQty  Float Not Null,Grs_Cost  Float Not Null,PONumber VarChar(13) Not Null,Original  TinyInt Not Null)";
                // A false result from the helper or any exception makes the method return null
                // instead of a name, so a null check is the only failure signal.
                if (!SqlHelper.ExecuteTableCreateDelete(commonCommand))
                {
                    tableName = null;
                }
            }
            catch (Exception)
            {
                tableName = null;
            }
            return tableName;
        }

        /// <summary>
        /// Writes this instance as one row in the named table and returns whether SqlHelper
        /// reported the insert as done. Any exception, including a null table name, yields false.
        /// SeqNum is left out so the identity column assigns it, which means this object's _seqNum
        /// is not updated.
        /// </summary>
        public Boolean InsertIntoTable(String table)
        {
            Boolean success = false;
            try
            {
                using (SqlCommand common = DbLogon.SqlCommand)
                {
                    // Closing brackets in the table name are doubled so the name stays inside the
                    // bracketed identifier, for example a]b becomes a]]b. The column list must
                    // match CreateTempTable's column names.
                    common.CommandText = "INSERT INTO [dbo].[" + table.Replace("]", "]]") + "] (ItemHstSeqNum,CustLineSeqNum,TmpRol_File_SeqNum,Status,Init_Item_Num,Init_ItemSeqNum,Item_Num,ItemSeqNum,Inv_Number,Line_Num,Supplier,Trans_Date,Trans_Type,Amt_Ord,Amt_Rcvd,Amt_Remaining,BillQty,Grs_Cost,PONumber,Original) VALUES (@ItemHstSeqNum,@CustLineSeqNum,@TmpRol_File_SeqNum,@Status,@Init_Item_Num,@Init_ItemSeqNum,@Item_Num,@ItemSeqNum,@Inv_Number,@Line_Num,@Supplier,@Trans_Date,@Trans_Type,@Amt_Ord,@Amt_Rcvd,@Amt_Remaining,@BillQty,@Grs_Cost,@PONumber,@Original)";
                    common.Parameters.AddWithValue("@ItemHstSeqNum", _itemHistorySeqNum);
                    common.Parameters.AddWithValue("@CustLineSeqNum", _custLineSeqnum);
                    common.Parameters.AddWithValue("@TmpRol_File_SeqNum", _receivedRollItemFileSeqnum);
                    // Converted with the same helper that the reader constructor reverses, so it
                    // fits the Char(1) Status column.
                    common.Parameters.AddWithValue("@Status", OrderLineStatusMethods.OrderLineStatusToString(_status));
                    common.Parameters.AddWithValue("@Init_Item_Num", _initialItemNumber);
                    common.Parameters.AddWithValue("@Init_ItemSeqNum", _initialItemSeqNum);
                    common.Parameters.AddWithValue("@Item_Num", _itemNumber);
                    common.Parameters.AddWithValue("@ItemSeqNum", _itemSeqNum);
                    common.Parameters.AddWithValue("@Inv_Number", _invoiceNumber);
                    common.Parameters.AddWithValue("@Line_Num", _lineNumber);
                    common.Parameters.AddWithValue("@Supplier", _supplier);
                    // The date and the bool go through SqlHelper's overload instead of
                    // Parameters.AddWithValue, leaving their conversion for the VarChar(9) and
                    // TinyInt columns to that helper.
                    SqlHelper.AddWithValue(common, "@Trans_Date", _transactionDate);
                    common.Parameters.AddWithValue("@Trans_Type", _transactionType);
                    common.Parameters.AddWithValue("@Amt_Ord", _amountOrdered);
                    common.Parameters.AddWithValue("@Amt_Rcvd", _amountReceived);
                    common.Parameters.AddWithValue("@Amt_Remaining", _amountRemaining);
                    common.Parameters.AddWithValue("@BillQty", _billQuantity);
                    common.Parameters.AddWithValue("@Grs_Cost", _grossCost);
                    common.Parameters.AddWithValue("@PONumber", _poNumber);
                    SqlHelper.AddWithValue(common, "@Original", _original);
                    success = SqlHelper.ExecuteInsert(common);
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads every row of the table through the reader constructor. If any row or the query
        /// fails, the whole result is replaced by an empty list, so a failure after two good rows
        /// still returns nothing. An empty list can mean either no rows or an error.
        /// </summary>
        public static List<ReceivedItemHistoryJsonModel> Get(String table)
        {
            List<ReceivedItemHistoryJsonModel> results = new List<ReceivedItemHistoryJsonModel>();
            try
            {
                using (SqlCommand rsCommand = DbLogon.SqlCommand)
                {
                    // The column order here is the ordinal contract the reader constructor depends
                    // on.
                    rsCommand.CommandText = "SELECT [SeqNum],[ItemHstSeqNum],[CustLineSeqNum],[TmpRol_File_SeqNum],[Status],[Init_Item_Num],[Init_ItemSeqNum],[Item_Num],[ItemSeqNum],[Inv_Number],[Line_Num],[Supplier],[Trans_Date],[Trans_Type],[Amt_Ord],[Amt_Rcvd],[Amt_Remaining],[BillQty],[Grs_Cost],[PONumber],[Original] FROM [dbo].[" + table.Replace("]", "]]") + "] WITH(NOLOCK)";
                    using (SqlDataReader rs = rsCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new ReceivedItemHistoryJsonModel(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                results = new List<ReceivedItemHistoryJsonModel>();
            }
            return results;
        }

        /// <summary>
        /// Same as Get, but returns only rows whose TmpRol_File_SeqNum equals the given roll file
        /// number. It uses the same select list and the same failure handling, returning an empty
        /// list on any error.
        /// </summary>
        public static List<ReceivedItemHistoryJsonModel> GetFromTempTable(String table, int receivedRollItemSeqnum)
        {
            List<ReceivedItemHistoryJsonModel> results = new List<ReceivedItemHistoryJsonModel>();
            try
            {
                using (SqlCommand rsCommand = DbLogon.SqlCommand)
                {
                    rsCommand.CommandText = "SELECT [SeqNum],[ItemHstSeqNum],[CustLineSeqNum],[TmpRol_File_SeqNum],[Status],[Init_Item_Num],[Init_ItemSeqNum],[Item_Num],[ItemSeqNum],[Inv_Number],[Line_Num],[Supplier],[Trans_Date],[Trans_Type],[Amt_Ord],[Amt_Rcvd],[Amt_Remaining],[BillQty],[Grs_Cost],[PONumber],[Original] FROM [dbo].[" + table.Replace("]", "]]") + "] WITH(NOLOCK) WHERE [TmpRol_File_SeqNum]=@TmpRol_File_SeqNum ORDER BY [TmpRol_File_SeqNum]";
                    // Passed as a parameter rather than joined into the text; only the table name
                    // is concatenated, with brackets escaped.
                    rsCommand.Parameters.AddWithValue("@TmpRol_File_SeqNum", receivedRollItemSeqnum);
                    using (SqlDataReader rs = rsCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new ReceivedItemHistoryJsonModel(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                results = new List<ReceivedItemHistoryJsonModel>();
            }
            return results;
        }

        #endregion
    }
}
