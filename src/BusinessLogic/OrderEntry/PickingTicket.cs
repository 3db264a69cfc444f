/*
 * Marks order lines as ready for a picking ticket and reads back which orders and lines are
 * waiting to be picked. SetWarehouseReadyToPick requires the caller to own the order's header
 * lock. It checks the order's type and balance, flags the eligible lines in a transaction and
 * optionally stores a picking-ticket note. GetListOfOrdersReadyToPick and
 * GetLinesReadyToPickForOrder then find those lines by ReadyToProcessPT = 1 with an empty
 * PickedBy. The row and result classes carry these values to callers and are shaped for JSON
 * serialization.
 */
using Newtonsoft.Json;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using System.Drawing;
using System;
using System.Text;


namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class PickingTicket
    {
        /// <summary>
        /// Returns a result whose Lines holds the line numbers newly flagged; on any error that
        /// list is empty and the transaction is rolled back.
        /// </summary>
        public static SetReadyToPickResults SetWarehouseReadyToPick(LockEntry lockEntry, string orderNumber, List<int> lineNumbers, string pickingTicketNote)
        {
            var results = new SetReadyToPickResults(orderNumber);

            // Nothing is touched unless the given lock entry already owns the header lock for this
            // order number; otherwise the lock's error message is returned.
            var lockResutls = Database.DbLogon.RecordLocking.OwnLock(lockEntry, Locking.LockType.Header, orderNumber, null, null);
            if (lockResutls.OwnLock)
            {
                var updateLines = new List<int>();

                using (SqlCommand command = Database.DbLogon.SqlCommand)
                { 

                    // The flag update and the comment save share this transaction; the finally
                    // block commits or rolls back based only on results.IsError.
                    Database.DbLogon.BeginTransation(command);
                    try
                    { 
                        // get some header info
                        using (SqlCommand internalCommand = Database.DbLogon.SqlCommand)
                        {
                            // Code stays "X" when no header row is read, and that case is reported
                            // as the order not being found.
                            string code = "X";
                            double balance = 1;
                            // NOLOCK reads the header without taking shared locks, so the type and
                            // balance checks can see uncommitted data.
                            internalCommand.CommandText = @"SELECT [Inv_Type],[Balance] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
                            SqlHelper.AddWithValue(internalCommand, "@InvNum", orderNumber);

                            using (SqlDataReader reader = internalCommand.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    code = reader.GetString(0);
                                    balance = reader.GetDouble(1);
                                }
                            }
                            if (code == "X")
                            {
                                results.IsError = true;
                                results.Message = "Order was not found";
                            }
                            else if (code == "W")
                            {
                                results.IsError = true;
                                results.Message = "Order is a web order";
                            }
                            else if (!Database.DbLogon.SystemConfiguration.OrderEntry.JobCostingAndPickingTicketWithBalance && balance > 0)
                            {
                                results.IsError = true;
                                results.Message = "Order must be paid in full";
                            }

                            // get lines
                            else
                            {
                                // Eligible lines have a product code below the start of the
                                // service codes and status 'C', are not yet flagged, and have no
                                // PickedBy value.
                                internalCommand.CommandText = @"SELECT [SeqNum],[Line_Num] FROM [dbo].[CustLine] WHERE [Pr_Code]<@ServicePC 
                                      AND [Status]='C' AND [ReadyToProcessPT]=0 AND [PickedBy]='' 
                                      AND [Inv_Num]=@InvNum ";
                                SqlHelper.AddWithValue(internalCommand, "@ServicePC", Zenlavo.Model.Common.ProdCode.StartServiceProductCodes);

                                // add lines
                                if (lineNumbers != null && lineNumbers.Count > 0)
                                {
                                    // With no line numbers given, every eligible line of the order
                                    // is taken; otherwise the search is narrowed to the listed
                                    // ones. The base text ends in a space, so the appended clause
                                    // stays separate.
                                    internalCommand.CommandText += "AND [Line_Num] IN @Lines";
                                    SqlHelper.InlineAddCommaDelimitedList<int>(internalCommand, "@Lines", lineNumbers);
                                }

                                // update some line records
                                var seqnumPairs = new Dictionary<short, int>();
                                using (SqlDataReader reader2 = internalCommand.ExecuteReader())
                                {
                                    while (reader2.Read())
                                    {
                                        // Maps each line number to its sequence number; the update
                                        // below uses the sequence numbers, while the result
                                        // reports line numbers.
                                        seqnumPairs.Add(reader2.GetInt16(1), reader2.GetInt32(0));
                                    }
                                }
                                if (seqnumPairs.Count > 0)
                                {
                                    // Clears the search parameters before the command is reused
                                    // for the update, which needs only its own list.
                                    internalCommand.Parameters.Clear();
                                    internalCommand.CommandText = "UPDATE [dbo].[CustLine] SET [ReadyToProcessPT]=1 WHERE [SeqNum] IN @SeqNums";
                                    var sqnums = new List<int>();
                                    foreach (var pair in seqnumPairs)
                                    {
                                        sqnums.Add(pair.Value);
                                    }
                                    SqlHelper.InlineAddCommaDelimitedList<int>(internalCommand, "@SeqNums", sqnums);
                                    // All matched lines are flagged in one statement; only when it
                                    // succeeds are their line numbers queued for the result.
                                    if (SqlHelper.ExecuteUpdate(internalCommand, null))
                                    {
                                        foreach (var pair in seqnumPairs)
                                        {
                                            updateLines.Add(pair.Key);
                                        }

                                        results.IsError = false;
                                    }
                                    else
                                    {
                                        results.IsError = true;
                                        results.Message = "Line update failed";
                                    }
                                }
                                else
                                {
                                    // An empty match, for example when all requested lines are
                                    // already flagged or picked, is treated as an error and leads
                                    // to rollback.
                                    results.IsError = true;
                                    results.Message = "No matching lines were found";
                                }
                            }
                        } 

                        // save comment
                        if (!results.IsError && updateLines.Count > 0 && pickingTicketNote != null)
                        {
                            // The note is saved only after a successful update of at least one
                            // line, and only when the order number resolves to an invoice number
                            // other than -1; a null note skips this step, but an empty string does
                            // not.
                            var invoiceNumber = Zenlavo.Model.Composite.Order.GetInvoiceNumber(orderNumber);
                            if (invoiceNumber != -1)
                            {
                                var comment = new CommentsBuffer(CommentType.PickingTicketCustomNote, new CommentRecSeqnumProvider(invoiceNumber));
                                comment.Html = pickingTicketNote;
                                comment.Save(false); 
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception turns the call into an error and drops the collected
                        // lines, so the finally block rolls back.
                        results.IsError = true;
                        results.Message = ex.Message;
                        updateLines = new List<int>();
                    }
                    finally
                    {
                        if (results.IsError)
                        {
                            Database.DbLogon.RollBack(command);
                            results.Lines = new List<int>();
                        }
                        else
                        {
                            Database.DbLogon.Commit(command);
                            // Lines is filled only after the commit, so callers never see line
                            // numbers from a rolled-back update.
                            results.Lines.AddRange(updateLines);
                        }
                    }
                }
            }
            else
            {
                results.IsError = true;
                results.Message = lockResutls.ErrorMessage;
            }

            return results;
        }

        /// <summary>
        /// Lists orders that have at least one line flagged ready to pick and not yet picked, with
        /// a store filter built from inStores.
        /// </summary>
        public static List<OrdersReadyToPickDataRow> GetListOfOrdersReadyToPick(List<int> inStores)
        {
            var list = new List<OrdersReadyToPickDataRow>();
            var orderNumbers = new List<string>();
            using (var command = Database.DbLogon.SqlCommand)
            {
                // DISTINCT over order number and store yields one row per order and store pair;
                // only the order number column is read.
                command.CommandText = "Select DISTINCT(C.[Inv_Num]), H.Store From [dbo].[CustLine] C Join Header H on C.Inv_Num = H.Inv_Num Where [ReadyToProcessPT] = 1 And C.[PickedBy] = '' ";
                SqlHelper.AddSqlInClause(command, "@P1", "H.[Store]", inStores, true);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        orderNumbers.Add(reader.GetString(0));
                    }
                }
            }
            if (orderNumbers.Count != 0)
            {
                foreach (var orderNumber in orderNumbers)
                {
                    // Each order is re-read as an original invoice; orders whose header is not
                    // found are left out of the list.
                    var order = Zenlavo.Model.Common.Header.Get(orderNumber, Zenlavo.Model.Flags.InvoiceType.OriginalInvoice);
                    if (order != null)
                    {
                        new Zenlavo.Model.Composite.Order(order, true, true);
                        // The row's ship-to name is taken from the header's job name.
                        var row = new OrdersReadyToPickDataRow(order.Store, order.Inv_Num, order.Cust_Name, order.Job_Name, order.JobNumber, order.CustPONum);
                        list.Add(row);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns an empty list for a null order; otherwise returns one row per flagged, unpicked
        /// line of that order.
        /// </summary>
        public static List<LinesReadyToPickDataRow> GetLinesReadyToPickForOrder(Order inOrder)
        {
            var lines = new List<LinesReadyToPickDataRow>();
            if (inOrder != null)
            {
                using (var command = Database.DbLogon.SqlCommand)
                {
                    // The inner join with CombineInv on roll number and item sequence number
                    // supplies the location, so a line without a matching inventory row is not
                    // returned.
                    command.CommandText = "Select L.[Pr_Code], L.[Style], L.[Color], L.[Line_Num], L.[SerialNo], L.[Qty], L.[Units], I.[Location] From dbo.[CustLine] L Join dbo.[CombineInv] I on L.Roll_Item_Num = I.Roll_Num AND L.ItemSeqNum = I.SeqNum Where L.Inv_Num = @OrderNumber AND L.ReadyToProcessPT = 1 AND L.PickedBy = ''";
                    SqlHelper.AddWithValue(command, "@OrderNumber", inOrder.Inv_Num);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var pc = reader.GetString(0);
                            var style = reader.GetString(1);
                            var color = reader.GetString(2);
                            // Line_Num is read as a 16-bit value and widened to int for the row.
                            var lineNumber = (int)reader.GetInt16(3);
                            var serialNunber = reader.GetString(4);
                            var quantity = reader.GetDouble(5);
                            var units = reader.GetString(6);
                            var location = reader.GetString(7);

                            var row = new LinesReadyToPickDataRow(pc, style, color, lineNumber, serialNunber, quantity, units, location);
                            lines.Add(row);
                        }
                    }
                }
            }
            return lines;
        }
    }

    /// <summary>
    /// One pickable line as shown to a picker: product code, style, color, line number, serial
    /// number, display quantity and units, and stock location.
    /// </summary>
    public class LinesReadyToPickDataRow
    {
        private string _productCode;
        private string _style;
        private string _color;
        private int _lineNumber;
        private string _serialNumber;
        private double _quantity;
        private string _units;
        private string _location;

        /// <summary>
        /// Used for JSON deserialization; every string starts empty and every number starts at
        /// zero.
        /// </summary>
        [JsonConstructor]
        public LinesReadyToPickDataRow()
        {
            _productCode = "";
            _style = "";
            _color = "";
            _lineNumber = 0;
            _serialNumber = "";
            _quantity = 0;
            _units = "";
            _location = "";
        }

        public LinesReadyToPickDataRow(string inPC, string inStyle, string inColor, int inLineNum, string inSerialNum, double inQuantity, string inUnits, string inLocation)
        {
            _productCode = inPC;
            _style = inStyle;
            _color = inColor;
            _lineNumber = inLineNum;
            _serialNumber = inSerialNum;
            // Quantity and units are converted to their display form for the product code, and the
            // quantity is then rounded to two decimal places.
            _quantity = MathHelper.Round(UnitQuantityConversionHelper.AdjustQuantityToDisplay(inPC, inQuantity), 2);
            _units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(inPC, inUnits);
            _location = inLocation;
        }

        [JsonProperty]
        public string ProductCode
        {
            get
            {
                return _productCode;
            }
            set
            {
                _productCode = value;
            }
        }

        [JsonProperty]
        public string Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        [JsonProperty]
        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        [JsonProperty]
        public int LineNumber
        {
            get
            {
                return _lineNumber;
            }
            set
            {
                _lineNumber = value;
            }
        }

        [JsonProperty]
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        [JsonProperty]
        public double Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
            }
        }

        [JsonProperty]
        public string Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        [JsonProperty]
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }


    }

    /// <summary>
    /// One order waiting to be picked, with its store and the order's customer, job and PO
    /// identifiers.
    /// </summary>
    public class OrdersReadyToPickDataRow
    {
        private int _store;
        private string _orderNumber;
        private string _customerName;
        private string _shipToName;
        private string _jobNumber;
        private string _poNumber;

        [JsonConstructor]
        public OrdersReadyToPickDataRow()
        {
            _store = 0;
            _orderNumber = "";
            _customerName = "";
            _shipToName = "";
            _jobNumber = "";
            _poNumber = "";
        }

        public OrdersReadyToPickDataRow(int inStore, string inOrderNumber, string inCustomerName, string inShipToName, string inJobNumber, string inPONumber)
        {
            _store = inStore;
            _orderNumber = inOrderNumber;
            _customerName = inCustomerName;
            _shipToName = inShipToName;
            _jobNumber = inJobNumber;
            _poNumber = inPONumber;
        }

        [JsonProperty]
        public int Store
        {
            get
            {
                return _store;
            }
            set
            {
                _store = value;
            }
        }

        [JsonProperty]
        public string OrderNumber
        {
            get
            {
                return _orderNumber;
            }
            set
            {
                _orderNumber = value;
            }
        }

        [JsonProperty]
        public string CustomerName
        {
            get
            {
                return _customerName;
            }
            set
            {
                _customerName = value;
            }
        }

        [JsonProperty]
        public string ShipToName
        {
            get
            {
                return _shipToName;
            }
            set
            {
                _shipToName = value;
            }
        }

        [JsonProperty]
        public string JobNumber
        {
            get
            {
                return _jobNumber;
            }
            set
            {
                _jobNumber = value;
            }
        }

        [JsonProperty]
        public string PONumber
        {
            get
            {
                return _poNumber;
            }
            set
            {
                _poNumber = value;
            }
        }
    }

    /// <summary>
    /// Outcome of SetWarehouseReadyToPick. Setters are internal so only this assembly fills it,
    /// while the private constructor serves JSON deserialization.
    /// </summary>
    [JsonObject]
    public class SetReadyToPickResults
    {
        [JsonConstructor]
        private SetReadyToPickResults()
        {
            OrderNumber = "";
            IsError = false;
            Message = "";
            Lines = new List<int>();
        }

        internal SetReadyToPickResults(string orderNunber) : this()
        {
            OrderNumber = orderNunber;
        }

        [JsonProperty]
        public string OrderNumber { get; private set; }

        [JsonProperty]
        public bool IsError { get; internal set; }

        [JsonProperty]
        public string Message { get; internal set; }

        /// <summary>
        /// Line numbers flagged by the call; empty whenever IsError is true.
        /// </summary>
        [JsonProperty]
        public List<int> Lines { get; internal set; }
    }
}
