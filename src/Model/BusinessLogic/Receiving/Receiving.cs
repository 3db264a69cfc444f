/*
 * Receives purchased roll and item goods into inventory inside one SQL transaction. Receive loads
 * the customer orders named in each received line's history and takes record locks. It then sends
 * roll types ("R") through ReceiveRoll and item types ("I") through ReceiveItem, which rewrite the
 * inventory record, may split the unreceived remainder back under the initial number, write tags,
 * queue journal entries and update the purchase order; UpdateOrderLines then pushes the receipt
 * into order lines and their history. The fields _newAmountOrdered and _tempSeqNum carry values
 * from the receive step into UpdatePurchaseOrder and UpdateItemHistory, so those helpers must run
 * after it for the same item. Journal entries gather in _journalBatch and are posted once after
 * all items, and the transaction commits only when the final result holds no error.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.BusinessLogic.Receiving.JsonModel;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace Zenlavo.Model.BusinessLogic.Receiving
{
    /// <summary>
    /// Holds one receiving run: build it with a public constructor, then call Receive. The lock
    /// list, the journal batch and the shared counters live on the instance, and Receive does not
    /// reset them.
    /// </summary>
    public class Receiving
    {
        /// <summary>
        /// Prefix tested with StartsWith in ReceiveRoll. A roll number that begins with it, or that
        /// is null or empty, makes ReceiveRoll take the next CG roll number from the inventory
        /// settings instead of the number sent in.
        /// </summary>
        public static readonly string GENERATE_CG = "CG ROLL#**";
        public static readonly string WAREHOUSE_DEFAULT_LOCATION = "*!*#HERE#*!*";
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Receiving).FullName);
        /// <summary>
        /// Every order header lock taken by LockOrders is appended here, and UnlockOrders releases
        /// each non-null entry. The list is not cleared between calls, so LockOrders folds every
        /// lock gathered so far into its result.
        /// </summary>
        private List<LockResults> _invoiceLocks = new List<LockResults>();
        /// <summary>
        /// Gathers the debit and credit pairs queued by both ProcessJournalBatch overloads. Receive
        /// posts it once, after the item loop, and only when no error has been recorded.
        /// </summary>
        private JournalBatchPostings _journalBatch;
        /// <summary>
        /// Set by ReceiveRoll to the received beginning length and by ReceiveItem to the quantity
        /// received. UpdatePurchaseOrder compares it with the original amount to detect a partial
        /// receipt, and UpdateItemHistory writes it as the quantity of the received item's 'A'
        /// history.
        /// </summary>
        private double _newAmountOrdered;
        /// <summary>
        /// _purchaseOrderLock and _rollItemLock hold the results of the latest Lock call. Each call
        /// overwrites both, so Unlock releases the pair taken for the item just processed.
        /// </summary>
        private LockResults _purchaseOrderLock;
        private LockResults _rollItemLock;
        /// <summary>
        /// Passes a sequence number from ReceiveItem to UpdateItemHistory. ReceiveItem sets it to
        /// the initial sequence before the SKU update, and to the received item's own sequence when
        /// it splits off a remainder. UpdateItemHistory then loads the 'A' history under
        /// itemInventory.Item_Num and this value.
        /// </summary>
        private int _tempSeqNum;
        /// <summary>
        /// Account codes resolved by GetAccountCode at the start of Receive. ProcessJournalBatch
        /// debits IIU_ACT and credits AIC_ACT.
        /// </summary>
        private string IIU_ACT;
        private string AIC_ACT;
        private string INV_ACT;
        private string WIM_ACT;
        private string COC_ACT;
        private string COM_ACT;

        /// <summary>
        /// Shared setup for the public constructors. A non-null recordLocking replaces the static
        /// DbLogon.RecordLocking used by every later lock call in the process, while null (as
        /// WarehouseReceive passes) keeps the one already set. CostReceive starts as Unknown, which
        /// Receive rejects with code 105 unless a public constructor sets a real operation.
        /// </summary>
        private Receiving(RecordLocking recordLocking)
        {
            if (recordLocking != null)
            {
                DbLogon.RecordLocking = recordLocking;
            }

            // Starts empty so the chained public constructors can add to it or replace it.
            ReceivedRollItems = new List<ReceivedRollItem>();

            _journalBatch = new JournalBatchPostings();
            CostReceive = ReceivingOperation.Unknown;

            _newAmountOrdered = 0;
            _tempSeqNum = 0;
        }

        /// <summary>
        /// Builds a bill-of-lading receive for one purchase order line. The order and the warehouse
        /// parameters become a single ReceivedRollItemJsonModel, and that model becomes the only
        /// ReceivedRollItem.
        /// </summary>
        public Receiving(RecordLocking recordLocking, PurchaseOrderComposite purchaseOrder, WarehouseReceiveParameters wrParams) : this(recordLocking)
        {
            CostReceive = ReceivingOperation.ReceiveFromBillOfLading;
            List<ReceivedRollItemJsonModel> rollItemJson = new List<ReceivedRollItemJsonModel>();
            rollItemJson.Add(new ReceivedRollItemJsonModel(purchaseOrder, wrParams));

            // A receive date given in the parameters overrides the DateReceived the model was
            // built with. With a null date the model keeps its own value.
            if (wrParams.DateReceived != null)
            {
                foreach (ReceivedRollItemJsonModel rollItem in rollItemJson)
                {
                    rollItem.DateReceived = wrParams.DateReceived;
                }
            }

            foreach (ReceivedRollItemJsonModel rroji in rollItemJson)
            {
                ReceivedRollItems.Add(new ReceivedRollItem(rroji));
            }
        }

        /// <summary>
        /// Takes the caller's list as ReceivedRollItems in place of the empty one. costReceive
        /// decides whether ProcessJournalBatch queues entries, and whether UpdateItemHistory stores
        /// the receipt's invoice number (ReceiveFromInvoice only).
        /// </summary>
        public Receiving(RecordLocking recordLocking, ReceivingOperation costReceive, List<ReceivedRollItem> rollItems) : this(recordLocking)
        {
            CostReceive = costReceive;
            ReceivedRollItems = rollItems;
        }

        /// <summary>
        /// Reads the items to receive from three temporary tables (roll, roll history, item
        /// history) through ReceivedRollItemJsonModel.ModelFromTempTables.
        /// </summary>
        public Receiving(RecordLocking recordLocking, ReceivingOperation costReceive, string tmpRollTable, string tmpRollHistoryTable, string tmpItemHistoryTable) : this(recordLocking)
        {
            CostReceive = costReceive;
            ReceivedRollItems = ReceivedRollItemJsonModel.ModelFromTempTables(tmpRollTable, tmpRollHistoryTable, tmpItemHistoryTable);
        }

        public List<ReceivedRollItem> ReceivedRollItems { get; private set; }
        /// <summary>
        /// Unknown makes Receive stop with code 105 before any item is processed. The two
        /// bill-of-lading values enable journal posting.
        /// </summary>
        private ReceivingOperation CostReceive { get; set; }

        /// <summary>
        /// Takes the inventory lock and the purchase order line lock for one item, both on the
        /// transaction command. Both are requested before the results are combined, so when only
        /// one is owned the other is still held. Receive calls Unlock in a finally block to release
        /// them.
        /// </summary>
        private bool Lock(ReceivedRollItem receivedRollItem, SqlCommand transactionCommand)
        {
            // Type 'R' is locked as a roll by its initial number alone. Every other type is locked
            // as an item by initial number plus initial sequence.
            if (receivedRollItem.InvType == "R"){
                _rollItemLock = DbLogon.RecordLocking.Lock(LockType.Roll, receivedRollItem.InitialRollNum, null, null, false, transactionCommand);
            } else {
                
                _rollItemLock = DbLogon.RecordLocking.Lock(LockType.Item, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, null, false, transactionCommand);
            }

            _purchaseOrderLock = DbLogon.RecordLocking.Lock(LockType.PO, receivedRollItem.PurchaseOrderNum, receivedRollItem.PurchaseOrderLine, null, false, transactionCommand);

            // Non-short-circuit AND of the two ownership flags: true only when this caller owns
            // both locks.
            return _rollItemLock.OwnLock & _purchaseOrderLock.OwnLock;
        }

        /// <summary>
        /// Releases the two locks stored by the last Lock call. A field that is still null (no Lock
        /// call yet) is skipped. The result is false if either release fails.
        /// </summary>
        private bool Unlock(ReceivedRollItem receivedRollItem, SqlCommand transactionCommand)
        {
            bool unlocked = true;

            if (_rollItemLock != null)
            {
                unlocked = DbLogon.RecordLocking.UnLock(_rollItemLock.LockEntry, transactionCommand);
            }

            if (_purchaseOrderLock != null)
            {
                unlocked &= DbLogon.RecordLocking.UnLock(_purchaseOrderLock.LockEntry, transactionCommand);
            }

            return unlocked;
        }

        /// <summary>
        /// Locks the order header for every invoice named in the item's roll history (type 'R') or
        /// item history (any other type), appending each result to _invoiceLocks. It then reports
        /// whether every lock in that list is owned. Each history entry makes its own request, so
        /// an invoice named twice is requested twice.
        /// </summary>
        private bool LockOrders(ReceivedRollItem receivedRollItem, SqlCommand transactionCommand)
        {
            bool locked = true;

            if (receivedRollItem.InvType == "R")
            {
                foreach (ReceivedRollHistory item in receivedRollItem.ReceivedRollHistory)
                {
                    _invoiceLocks.Add(DbLogon.RecordLocking.Lock(LockType.Header, item.InvoiceNumber, null, null, false, transactionCommand));
                }
            } else
            {
                foreach (ReceivedItemHistory item in receivedRollItem.ReceivedItemHistory)
                {
                    _invoiceLocks.Add(DbLogon.RecordLocking.Lock(LockType.Header, item.InvoiceNumber, null, null, false, transactionCommand));
                }
            }
            
            foreach (LockResults lr in _invoiceLocks)
            {
                locked &= lr.OwnLock;
            }

            return locked;
        }

        /// <summary>
        /// Releases every header lock in _invoiceLocks. Null entries are skipped, any failed
        /// release makes the result false, and the list itself is left unchanged.
        /// </summary>
        private bool UnlockOrders(SqlCommand transactionCommand)
        {
            bool unlocked = true;

            foreach (LockResults lr in _invoiceLocks)
            {
                if (lr != null)
                {
                    unlocked &= DbLogon.RecordLocking.UnLock(lr.LockEntry, transactionCommand);
                }
            }

            return unlocked;
        }

        /// <summary>
        /// Runs the whole receipt in one transaction and returns 0 on success or a failure code.
        /// The order of work is: resolve account codes, load every referenced order, lock all order
        /// headers, then for each item check the date, lock, receive, fix product links, update
        /// order lines and unlock. After the loop it releases the header locks, posts the journal
        /// batch, and commits or rolls back on the final result.
        /// </summary>
        public ReceivingResults Receive()
        {
            ReceivingResults oResult = new ReceivingResults("Receive");
            // Keyed by invoice number, so UpdateOrderLines can index it directly for each history
            // entry.
            Dictionary<string, Order> orders = new Dictionary<string, Order>();

            // Resolved once per run, before the transaction starts, so all journal entries queued
            // later use the same codes.
            IIU_ACT = GetAccountCode("IIU");
            AIC_ACT = GetAccountCode("AIC");
            INV_ACT = GetAccountCode("INV");
            WIM_ACT = GetAccountCode("WIM");
            COC_ACT = GetAccountCode("COC");
            COM_ACT = GetAccountCode("COM");

            // The command from DbLogon.SqlCommand carries the transaction and is passed to every
            // Lock and UnLock call made during the run.
            using (SqlCommand transactionCommand = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(transactionCommand);

                // Each order named by an item or roll history entry is loaded once. An order that
                // cannot be loaded records -2, and a later failure overwrites the message. Any -2
                // makes the block below skip all items, and the run ends in rollback.
                foreach (ReceivedRollItem receivedRollItem in ReceivedRollItems)
                {
                    foreach (ReceivedItemHistory receivedItemHistory in receivedRollItem.ReceivedItemHistory)
                    {
                        if (!orders.ContainsKey(receivedItemHistory.InvoiceNumber))
                        {
                            Order order = Order.Get(OrderTypeFlag.Order, receivedItemHistory.InvoiceNumber);
                            if (order != null)
                            {
                                orders.Add(receivedItemHistory.InvoiceNumber, order);
                            }
                            else
                            {
                                oResult.SetCode(-2, "Failed to load order '" + receivedItemHistory.InvoiceNumber + "'");
                            }
                        }
                    }

                    foreach (ReceivedRollHistory rrh in receivedRollItem.ReceivedRollHistory)
                    {
                        if (!orders.ContainsKey(rrh.InvoiceNumber))
                        {
                            Order order = Order.Get(OrderTypeFlag.Order, rrh.InvoiceNumber);
                            if (order != null)
                            {
                                orders.Add(rrh.InvoiceNumber, order);
                            }
                            else
                            {
                                oResult.SetCode(-2, "Failed to load order '" + rrh.InvoiceNumber + "'");
                            }
                        }
                    }
                }

                try
                {
                    // Items are processed only when a real operation was chosen and every order
                    // loaded. Otherwise the else branch sets 105 only when no earlier error
                    // exists, so a -2 load failure keeps its own code.
                    if (CostReceive != ReceivingOperation.Unknown && !oResult.IsError)
                    {
                        RollInventory rollInventory = null;
                        ItemInventory itemInventory = null;
                        string ladingNumber = null;
                        string purchaseOrderNumber = null;
                        int seqNum = 0;
                        bool canLockOrders = true;

                        // All order headers are locked before any item is touched. If any header
                        // lock is not owned, canLockOrders is false and the first item records
                        // 102. The later items are then skipped by the IsError check.
                        foreach (ReceivedRollItem receivedRollItem in ReceivedRollItems)
                        {
                            canLockOrders &= LockOrders(receivedRollItem, transactionCommand);
                        }

                        foreach (ReceivedRollItem receivedRollItem in ReceivedRollItems)
                        {
                            // After one item fails, the rest are skipped. The loop still runs to
                            // its end, so UnlockOrders and the rollback below still happen.
                            if (!oResult.IsError)
                            {
                                // The receive date must fall in an accounting period that is not
                                // closed and be earlier than 90 days from now. For example, a date
                                // 30 days ahead passes and a date 100 days ahead is rejected with
                                // 103.
                                if (!DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(receivedRollItem.DateReceived) && receivedRollItem.DateReceived < Date.Now.AddDays(90))
                                {
                                    // Reset for each item so values from the previous item cannot
                                    // reach AddInventory.
                                    ladingNumber = null;
                                    purchaseOrderNumber = null;
                                    seqNum = 0;


                                    try
                                    {
                                        // && short-circuits, so Lock runs only when every header
                                        // lock is owned. A failed check records 102 in the else
                                        // branch below.
                                        if (canLockOrders && Lock(receivedRollItem, transactionCommand))
                                        {
                                            rollInventory = null;
                                            itemInventory = null;

                                            if (oResult.IsError)
                                            {
                                                break;
                                            }

                                            // Roll path. When BlankSpace2 is 'B', a new
                                            // RollInventory with only the store set is filled and
                                            // saved by ReceiveRoll. Otherwise the existing roll is
                                            // loaded by its initial number, and its PO number and
                                            // sequence become the defaults for the inventory entry
                                            // reported in the result.
                                            if (receivedRollItem.InvType == "R")
                                            {
                                                if (receivedRollItem.BlankSpace2 != "B")
                                                {
                                                    rollInventory = RollInventory.Get(receivedRollItem.InitialRollNum);
                                                    ladingNumber = receivedRollItem.LadingNumber;

                                                    // A roll that cannot be loaded records 100, and the
                                                    // steps below are then skipped.
                                                    if (rollInventory == null)
                                                    {
                                                        oResult.SetCode(100, "Failed to find roll inventory '" + receivedRollItem.InitialRollNum + "'");
                                                    }
                                                    else
                                                    {
                                                        purchaseOrderNumber = rollInventory.PONumber;
                                                        seqNum = rollInventory.SeqNum;
                                                    }
                                                }
                                                else
                                                {
                                                    rollInventory = new RollInventory
                                                    {
                                                        Store = receivedRollItem.Store
                                                    };
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // oResult is replaced by ReceiveRoll's own result,
                                                    // so the later checks in this block see its code.
                                                    oResult = ReceiveRoll(receivedRollItem, rollInventory);
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // && binds tighter than ||. Comments are therefore
                                                    // copied from the initial roll number to the saved
                                                    // one whenever BlankSpace2 is 'B', and otherwise
                                                    // only when the roll number changed and MultiMaster
                                                    // is set.
                                                    if (rollInventory.Roll_Num != receivedRollItem.InitialRollNum && receivedRollItem.MultiMaster || receivedRollItem.BlankSpace2 == "B")
                                                    {
                                                        CommentsBuffer.Copy(FileCode._014, Utilities.GetRecordId(14, receivedRollItem.InitialRollNum, "", "", ""), "", FileCode._014, Utilities.GetRecordId(14, rollInventory.Roll_Num, "", "", ""), "");
                                                    }

                                                    // Refreshed before its product code, supplier,
                                                    // style, color and sequence numbers feed
                                                    // Product.CheckExists.
                                                    rollInventory.Refresh();

                                                    ProductExistsResults oProductResult = Zenlavo.Model.Composite.Product.CheckExists(rollInventory.Pr_Code, rollInventory.Supplier, rollInventory.Style, rollInventory.Color, rollInventory.ColorSeqNum, rollInventory.PriceListSeqNum);

                                                    // NotFound and ProductFound both go to
                                                    // CreateProduct. On success (Item1) the roll takes
                                                    // the price list and color sequence numbers from
                                                    // Item2 and Item3 and is saved. ProductColorFound
                                                    // fills only whichever of the two is still 0. Any
                                                    // other flag leaves the roll as it is.
                                                    if (oProductResult.ExistsFlag == ProductExistsFlag.NotFound || oProductResult.ExistsFlag == ProductExistsFlag.ProductFound)
                                                    {
                                                        Tuple<bool, int, int> oProductCreationResult = Composite.Product.CreateProduct(oProductResult.ExistsFlag, rollInventory.Pr_Code, rollInventory.SeqNum);

                                                        if (oProductCreationResult.Item1)
                                                        {
                                                            rollInventory.Refresh();
                                                            rollInventory.PriceListSeqNum = oProductCreationResult.Item2;
                                                            rollInventory.ColorSeqNum = oProductCreationResult.Item3;
                                                            rollInventory.Save(false);
                                                        }
                                                    }
                                                    else if (oProductResult.ExistsFlag == ProductExistsFlag.ProductColorFound)
                                                    {
                                                        if (rollInventory.PriceListSeqNum == 0)
                                                        {
                                                            rollInventory.PriceListSeqNum = oProductResult.PricelistSeqnum;
                                                        }

                                                        if (rollInventory.ColorSeqNum == 0)
                                                        {
                                                            rollInventory.ColorSeqNum = oProductResult.ColorSeqnum;
                                                        }

                                                        rollInventory.Save(false);
                                                    }
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // Runs after the roll is saved and its product links
                                                    // are fixed, so the order line and roll history
                                                    // updates see the final roll number.
                                                    oResult = UpdateOrderLines(orders, receivedRollItem, rollInventory);
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // With no lading number from the loaded roll, as on
                                                    // the 'B' path where none is read, the roll's own
                                                    // number, PO number and sequence are reported
                                                    // instead.
                                                    if (string.IsNullOrWhiteSpace(ladingNumber))
                                                    {
                                                        ladingNumber = rollInventory.Roll_Num;
                                                        purchaseOrderNumber = rollInventory.PONumber;
                                                        seqNum = rollInventory.SeqNum;
                                                    }

                                                    // true marks a roll entry; the item path passes
                                                    // false.
                                                    oResult.AddInventory(true, ladingNumber, purchaseOrderNumber, seqNum);
                                                }
                                            }
                                            else if (receivedRollItem.InvType == "I")
                                            {
                                                // Item path, shaped like the roll path. A loaded
                                                // item reports its SystemRefNum, not its SeqNum, as
                                                // the sequence, and an item that cannot be loaded
                                                // records 101.
                                                if (receivedRollItem.BlankSpace2 != "B")
                                                {
                                                    itemInventory = ItemInventory.Get(receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum);
                                                    ladingNumber = receivedRollItem.LadingNumber;

                                                    if (itemInventory == null)
                                                    {
                                                        oResult.SetCode(101, "Failed to find item inventory '" + receivedRollItem.InitialRollNum + "' '" + receivedRollItem.InitialSeqNum + "'");
                                                    }
                                                    else
                                                    {
                                                        purchaseOrderNumber = itemInventory.PONumber;
                                                        seqNum = itemInventory.SystemRefNum;
                                                    }
                                                }
                                                else
                                                {
                                                    itemInventory = new ItemInventory
                                                    {
                                                        Store = receivedRollItem.Store
                                                    };
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // oResult is replaced by ReceiveItem's result.
                                                    oResult = ReceiveItem(receivedRollItem, itemInventory);
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // Item comments are copied only when the item number
                                                    // changed and SatisfyPO is set. Unlike the roll path
                                                    // there is no 'B' case here.
                                                    if (itemInventory.Item_Num != receivedRollItem.InitialRollNum && receivedRollItem.SatisfyPO)
                                                    {
                                                        CommentsBuffer.Copy(FileCode._026, Utilities.GetRecordId(14, receivedRollItem.InitialRollNum, "", "", ""), receivedRollItem.InitialSeqNum.ToString(), FileCode._026, Utilities.GetRecordId(14, itemInventory.Item_Num, itemInventory.SeqNum.ToString(), "", ""), "");
                                                    }

                                                    itemInventory.Refresh();

                                                    ProductExistsResults oProductResult = Composite.Product.CheckExists(itemInventory.Pr_Code, itemInventory.Supplier, itemInventory.Style, itemInventory.Color, itemInventory.ColorSeqNum, itemInventory.PriceListSeqNum);

                                                    // Same product check as for rolls, except that
                                                    // SystemRefNum is the sequence passed to
                                                    // CreateProduct.
                                                    if (oProductResult.ExistsFlag == ProductExistsFlag.NotFound || oProductResult.ExistsFlag == ProductExistsFlag.ProductFound)
                                                    {
                                                        Tuple<bool, int, int> oProductCreationResult = Composite.Product.CreateProduct(oProductResult.ExistsFlag, itemInventory.Pr_Code, itemInventory.SystemRefNum);

                                                        if (oProductCreationResult.Item1)
                                                        {
                                                            itemInventory.Refresh();
                                                            itemInventory.PriceListSeqNum = oProductCreationResult.Item2;
                                                            itemInventory.ColorSeqNum = oProductCreationResult.Item3;
                                                            itemInventory.Save(false);
                                                        }
                                                    }
                                                    else if (oProductResult.ExistsFlag == ProductExistsFlag.ProductColorFound)
                                                    {
                                                        if (itemInventory.PriceListSeqNum == 0)
                                                        {
                                                            itemInventory.PriceListSeqNum = oProductResult.PricelistSeqnum;
                                                        }

                                                        if (itemInventory.ColorSeqNum == 0)
                                                        {
                                                            itemInventory.ColorSeqNum = oProductResult.ColorSeqnum;
                                                        }

                                                        itemInventory.Save(false);
                                                    }
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    oResult = UpdateOrderLines(orders, receivedRollItem, itemInventory);
                                                }

                                                if (!oResult.IsError)
                                                {
                                                    // For items the fallback lading number is the item's
                                                    // own LadingNum. The roll path uses the roll number
                                                    // instead.
                                                    if (string.IsNullOrWhiteSpace(ladingNumber))
                                                    {
                                                        ladingNumber = itemInventory.LadingNum;
                                                        purchaseOrderNumber = itemInventory.PONumber;
                                                        seqNum = itemInventory.SystemRefNum;
                                                    }

                                                    oResult.AddInventory(false, ladingNumber, purchaseOrderNumber, seqNum);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached when a header lock, the inventory lock or
                                            // the PO lock was not owned.
                                            oResult.SetCode(102, "Failed to lock all records for receiving");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception from this item's processing becomes an
                                        // error result and leads to rollback. This includes a
                                        // FormatException or OverflowException from short.Parse in
                                        // ProcessJournalBatch.
                                        oResult.SetCode(ex);
                                    }
                                    finally
                                    {
                                        // Runs after a failed lock or an exception as well, so the
                                        // item and PO locks do not outlive the item.
                                        Unlock(receivedRollItem, transactionCommand);
                                    }
                                }
                                else
                                {
                                    oResult.SetCode(103, "Invalid receiving date");
                                }

                            }
                        }

                        // Header locks are released before posting, whatever happened to the
                        // items.
                        UnlockOrders(transactionCommand);

                        if (!oResult.IsError)
                        {
                            // Journal entries from all items are posted together, and only when
                            // every item succeeded. A failed post sets 104 and causes rollback.
                            if (_journalBatch.Post().IsError)
                            {
                                oResult.SetCode(104, "End journal batch post failed");
                            }
                        }
                    }
                    else
                    {
                        if (!oResult.IsError)
                        {
                            oResult.SetCode(105, "No / Invalid Cost/Receive operation provided");
                        }
                    }

                    if (!oResult.IsError)
                    {
                        // Code 0 marks success and is what lets the finally block commit.
                        oResult.SetCode(0, "Receiving complete");
                    }
                }
                finally
                {
                    // Commit or rollback is chosen only from the final result, so an error code
                    // recorded by any step undoes the whole run.
                    if (!oResult.IsError)
                    {
                        DbLogon.Commit(transactionCommand);
                    }
                    else
                    {
                        DbLogon.RollBack(transactionCommand);
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Returns the ActCode of the ChtActs entry found for a substitution code. When no entry
        /// exists the substitution code is returned unchanged, so "IIU" itself would become the
        /// account code.
        /// </summary>
        private string GetAccountCode(string code)
        {
            ChtActs act = ChtActs.GetBySubstCode(code);

            if (act != null)
            {
                return act.ActCode;
            }

            return code;
        }

        /// <summary>
        /// Copies the received roll's data onto rollInventory and saves it. For an existing roll it
        /// then updates history, splits off any unreceived length and updates the purchase order;
        /// failures use codes 200-209. The original beginning length (to the closest inch), the
        /// reserved amount and the store are read first, because the split and the purchase order
        /// update need the pre-receipt figures.
        /// </summary>
        private ReceivingResults ReceiveRoll(ReceivedRollItem receivedRollItem, RollInventory rollInventory)
        {
            ReceivingResults oResult = new ReceivingResults("ReceiveRoll");

            double beginningLength = UnitQuantityConversionHelper.ClosestInch(rollInventory.Beg_Length);
            double amountReserved = rollInventory.Amt_Resv;
            string parentRollNumber;

            int store = rollInventory.Store;

            // Costs are rounded to 4 places. Freight is the received freight plus its freight
            // factor, so 1.25 and 0.105 give 1.355.
            rollInventory.Grs_Cost = MathHelper.Round(receivedRollItem.GrossCost, 4);
            rollInventory.Net_Cost = MathHelper.Round(receivedRollItem.NetCost, 4);
            rollInventory.Freight = MathHelper.Round(receivedRollItem.Freight + receivedRollItem.FreightFactor, 4);
            rollInventory.Load = MathHelper.Round(receivedRollItem.Load, 4);
            rollInventory.Date_Rcvd = receivedRollItem.DateReceived;

            // A 'B' receipt starts from a roll with only the store set, so only it takes the
            // product code, style, color, width, transaction date and stock flag from the receipt.
            if (receivedRollItem.BlankSpace2 == "B")
            {
                rollInventory.Pr_Code = receivedRollItem.ProductCode;
                rollInventory.Style = receivedRollItem.Style;
                rollInventory.Color = receivedRollItem.Color;
                rollInventory.Width = receivedRollItem.Width;

                if (receivedRollItem.DateReceived != null)
                {
                    rollInventory.Trans_Date = receivedRollItem.DateReceived.ToDateTime();
                }

                rollInventory.Stock = true;
            }

            rollInventory.Supplier = receivedRollItem.Supplier;
            rollInventory.Store = receivedRollItem.Store;

            rollInventory.Manf = receivedRollItem.Manufacturer;
            rollInventory.PrivLabelCo = receivedRollItem.PrivateLabelCo;
            rollInventory.Style_Num = receivedRollItem.StyleNumber;
            rollInventory.StyleType = receivedRollItem.StyleType;
            rollInventory.ColorNum = receivedRollItem.ColorNumber;
            rollInventory.ColorType = receivedRollItem.ColorType;
            rollInventory.FiberType = receivedRollItem.FiberType;
            rollInventory.Quality = receivedRollItem.Quality;
            rollInventory.Backing = receivedRollItem.Backing;
            rollInventory.Dye_Lot = receivedRollItem.DyeLot;
            rollInventory.Roll_Cut = receivedRollItem.RollCut;
            rollInventory.Pile = receivedRollItem.Pile;
            rollInventory.Weight = receivedRollItem.Weight;
            rollInventory.ToxicityNum = receivedRollItem.ToxicityNumber;

            if (receivedRollItem.RollNum == null || receivedRollItem.RollNum.StartsWith(GENERATE_CG) || receivedRollItem.RollNum == "")
            {
                // When a new entry is created, this bogus roll number is often what is sent over, so the
                // next CG roll number is requested instead to avoid duplicate PKs.
                rollInventory.Roll_Num = DbLogon.SystemConfiguration.InventorySettings.NextCGRollNumber();
            }
            else
            {
                rollInventory.Roll_Num = receivedRollItem.RollNum;
            }

            rollInventory.Location = receivedRollItem.Location;
            rollInventory.Sidemark = receivedRollItem.Sidemark;
            rollInventory.Comments = receivedRollItem.Comments;

            // The reserved and used amounts are rounded to the closest inch. The beginning length
            // and available amount are stored as received.
            rollInventory.Beg_Length = receivedRollItem.BeginningLength;
            rollInventory.Amt_Avail = receivedRollItem.AmountAvailable;
            rollInventory.Amt_Resv = UnitQuantityConversionHelper.ClosestInch(receivedRollItem.AmountReserved);
            rollInventory.Amt_Used = UnitQuantityConversionHelper.ClosestInch(receivedRollItem.AmountUsed);
            rollInventory.Unit_Price = receivedRollItem.UnitPrice;
            rollInventory.ERRM = receivedRollItem.ERRM;

            rollInventory.PriceListSeqNum = receivedRollItem.PriceListSeqNum;
            rollInventory.ColorSeqNum = receivedRollItem.ColorSeqNum;

            rollInventory.Collection = receivedRollItem.Collection;
            rollInventory.PrivCollection = receivedRollItem.PrivateCollection;

            rollInventory.SerialNo = receivedRollItem.SerialNumber;
            rollInventory.UserReal1 = receivedRollItem.UserReal1;
            rollInventory.InitalValue = receivedRollItem.TotalValue;
            rollInventory.UseTotalValueEntered = receivedRollItem.UseTotalValueEntered;

            rollInventory.ReceivedBy = DbLogon.Username.ToUpper();
            // Received_Cost repeats the gross cost rounded above.
            rollInventory.Received_Cost = rollInventory.Grs_Cost;

            // Tags are generated after every field is set, so they carry the final roll number,
            // store and prices.
            GenRollTag(receivedRollItem, rollInventory);

            Stonext.AddTalneVia(receivedRollItem);

            // Kept for UpdatePurchaseOrder, which compares it with the original length captured at
            // the top.
            _newAmountOrdered = receivedRollItem.BeginningLength;

            // 'B' path: the roll is saved with Store set to the value captured at the top, then
            // set to the received store for the history and SKU updates that follow.
            if (receivedRollItem.BlankSpace2 == "B")
            {
                rollInventory.Store = store;
                if (rollInventory.Save(false).IsError)
                {
                    oResult.SetCode(200, "Failed to insert roll inventory");
                }

                rollInventory.Store = receivedRollItem.Store;
                // Roll history is created only after a successful save, with the "RECEIVING"
                // label.
                if (!oResult.IsError && RollHst.CreateHistory(rollInventory, "RECEIVING") == null)
                {
                    oResult.SetCode(201, "Failed to create new roll history");
                }

                if (!oResult.IsError)
                {
                    ProcessJournalBatch(receivedRollItem.LadingNumber, rollInventory, receivedRollItem.TotalValue);
                }

                // Not guarded by IsError, so the SKU update runs even after an earlier failure and
                // records 202 when it fails itself.
                if (!Inv_SKU.UpdateSKUInfo(receivedRollItem, rollInventory))
                {
                    oResult.SetCode(202, "Failed to update SKU info");
                }
            }
            else
            {
                // Existing roll: save first, then queue journal entries, then move history from
                // the initial roll number to the saved roll.
                if (rollInventory.Save(false).IsError)
                {
                    oResult.SetCode(203, "Failed to update roll inventory");
                }
                else
                {
                    if (!oResult.IsError)
                    {
                        ProcessJournalBatch(receivedRollItem.LadingNumber, rollInventory, receivedRollItem.TotalValue);
                    }

                    if (!oResult.IsError && !RollHst.UpdateHistory(receivedRollItem.InitialRollNum, rollInventory))
                    {
                        oResult.SetCode(204, "Failed to update roll history");
                    }

                    // Reloads the saved roll so the remainder copy below starts from the stored
                    // record under its current number. The reassignment changes only this method's
                    // reference, not the caller's.
                    rollInventory = RollInventory.Get(rollInventory.Roll_Num);
                    bool found = false;

                    // A remainder roll is created only when the original length, rounded to 2
                    // places, exceeds the received length, and either a roll history entry other
                    // than the original exists or SatisfyPO is off. For example, an original of
                    // 100 with 60 received gives a remainder of 40.
                    if (MathHelper.Round(beginningLength, 2) > MathHelper.Round(receivedRollItem.BeginningLength, 2))
                    {
                        found = receivedRollItem.HasNonOriginalRollHistorEntry();

                        if (found || !receivedRollItem.SatisfyPO)
                        {
                            RollInventory newRollInventory = new RollInventory(rollInventory, true);

                            newRollInventory.Beg_Length = MathHelper.Round((beginningLength - receivedRollItem.BeginningLength), 2);
                            newRollInventory.Amt_Used = 0d;

                            // With no extra history and SatisfyPO off, the whole remainder is
                            // available (40 of 40). Otherwise any reserve above the received
                            // length carries over: 70 reserved with 60 received leaves 10 reserved
                            // and 30 available, while 50 reserved leaves 0 reserved and 40
                            // available.
                            if (!found && !receivedRollItem.SatisfyPO)
                            {
                                newRollInventory.Amt_Resv = 0d;
                                newRollInventory.Amt_Avail = newRollInventory.Beg_Length;
                            }
                            else if (amountReserved > receivedRollItem.BeginningLength)
                            {
                                newRollInventory.Amt_Resv = MathHelper.Round((amountReserved - receivedRollItem.BeginningLength), 2);
                                newRollInventory.Amt_Avail = MathHelper.Round(newRollInventory.Beg_Length - newRollInventory.Amt_Used - newRollInventory.Amt_Resv, 2);
                            }
                            else
                            {
                                newRollInventory.Amt_Resv = 0d;
                                newRollInventory.Amt_Avail = newRollInventory.Beg_Length;
                            }

                            // The remainder takes the initial roll number with no receive date,
                            // dye lot or location, while the received goods keep the new number.
                            // parentRollNumber holds the new number so it can be put back after
                            // the save.
                            newRollInventory.Date_Rcvd = null;
                            parentRollNumber = newRollInventory.Roll_Num;
                            newRollInventory.Roll_Num = receivedRollItem.InitialRollNum;

                            newRollInventory.Dye_Lot = "";
                            newRollInventory.Location = "";

                            Stonext.UpdateStoneInfo(receivedRollItem);

                            if (!oResult.IsError)
                            {
                                // Saved with the store captured before receiving, then switched to
                                // the received store for the SKU and "RECEIVING SPLIT" history
                                // updates, as on the 'B' path.
                                newRollInventory.Store = store;
                                newRollInventory = new RollInventory(newRollInventory, true);

                                if (newRollInventory.Save(false).IsError)
                                {
                                    oResult.SetCode(205, "Failed to add new roll inventory");
                                }

                                newRollInventory.Store = receivedRollItem.Store;

                                if (!oResult.IsError && !Inv_SKU.UpdateSKUInfo(receivedRollItem, newRollInventory))
                                {
                                    oResult.SetCode(206, "Failed to update SKU info");
                                }

                                if (!oResult.IsError && RollHst.CreateHistory(newRollInventory, "RECEIVING SPLIT") == null)
                                {
                                    oResult.SetCode(207, "Failed to create roll history");
                                }
                                newRollInventory.Roll_Num = parentRollNumber;
                            }
                        }
                    }

                    // found stays false unless the length shrank and extra history exists.
                    // UpdatePurchaseOrder uses it to keep the order Open.
                    if (!oResult.IsError)
                    {
                        oResult = UpdatePurchaseOrder(beginningLength, receivedRollItem, rollInventory, found);
                    }

                    // A nonzero ECASNItemSeqNum marks the linked EC_ASNItem row as received.
                    // oResult is replaced by UpdateECASN's result.
                    if (!oResult.IsError && receivedRollItem.ECASNItemSeqNum != 0)
                    {
                        oResult = UpdateECASN(receivedRollItem.ECASNItemSeqNum);
                    }
                }
            }

            // Both paths end here. The roll's gross cost goes into the listed roll history
            // entries, and soft reserves move from the initial roll number to the saved one, with
            // 0 as the sequence on both sides.
            if (!oResult.IsError && !RollHst.UpdateHistoryGrossCosts(receivedRollItem.ReceivedRollHistory, rollInventory.Roll_Num, rollInventory.Grs_Cost))
            {
                oResult.SetCode(208, "Failed to update history gross cost");
            }

            if (!oResult.IsError && !UpdateSoftReserve(rollInventory.Pr_Code, receivedRollItem.InitialRollNum, 0, receivedRollItem.ProductCode, rollInventory.Roll_Num, 0))
            {
                oResult.SetCode(209, "Failed to update soft reserves");
            }

            return oResult;
        }

        /// <summary>
        /// Item version of ReceiveRoll, with codes 300-313. It copies the received data onto
        /// itemInventory, chooses the sequence number and history, and saves. For an existing item
        /// it may split the unreceived quantity back onto the initial item number and sequence.
        /// havesHistory (any item history entries on the receipt) and SatisfyPO together decide
        /// whether a split happens and how reserves carry over.
        /// </summary>
        private ReceivingResults ReceiveItem(ReceivedRollItem receivedRollItem, ItemInventory itemInventory)
        {
            ReceivingResults oResult = new ReceivingResults("ReceiveItem");
            bool havesHistory = receivedRollItem.ReceivedItemHistory.Count > 0;
            string parentRollNumber;
            // Original received and reserved quantities and the store are read before the fields
            // are overwritten; the sequence choice, the split and UpdatePurchaseOrder depend on
            // them.
            double originalQuantityReceived = itemInventory.Qty_Rcvd;
            double originalQuantityReserved = itemInventory.Qty_Resv;
            int store = itemInventory.Store;

            itemInventory.Store = receivedRollItem.Store;
            itemInventory.Manf = receivedRollItem.Manufacturer;
            itemInventory.Supplier = receivedRollItem.Supplier;
            itemInventory.PrivLabelCo = receivedRollItem.PrivateLabelCo;
            itemInventory.Style = receivedRollItem.Style;
            itemInventory.Color = receivedRollItem.Color;
            itemInventory.Units = receivedRollItem.UnitOfMeasure;
            itemInventory.RunLot = receivedRollItem.RunLot;
            itemInventory.SerialNo = receivedRollItem.SerialNumber;
            itemInventory.Comments = receivedRollItem.Comments;
            itemInventory.Sidemark = receivedRollItem.Sidemark;
            itemInventory.Date_Rcvd = receivedRollItem.DateReceived;
            itemInventory.Location = receivedRollItem.Location;
            // Costs use RoundCost here, not the fixed 4-place rounding of the roll path.
            itemInventory.Grs_Cost = MathHelper.RoundCost(receivedRollItem.GrossCost);
            itemInventory.Net_Cost = MathHelper.RoundCost(receivedRollItem.NetCost);
            itemInventory.Freight = MathHelper.RoundCost(receivedRollItem.Freight + receivedRollItem.FreightFactor);
            itemInventory.Load = MathHelper.RoundCost(receivedRollItem.Load);
            itemInventory.Qty_Rcvd = receivedRollItem.QuantiyReceived;
            itemInventory.Qty_Used = receivedRollItem.AmountUsed;
            itemInventory.Qty_Resv = receivedRollItem.AmountReserved;
            itemInventory.Qty_Avail = receivedRollItem.AmountAvailable;
            itemInventory.Unit_Price = receivedRollItem.UnitPrice;
            itemInventory.LadingNum = receivedRollItem.LadingNumber;
            itemInventory.ItemLength = receivedRollItem.ItemLength;
            itemInventory.ItemWidth = receivedRollItem.ItemWidth;
            itemInventory.ColorNum = receivedRollItem.ColorNumber;
            itemInventory.PriceListSeqNum = receivedRollItem.PriceListSeqNum;
            itemInventory.ColorSeqNum = receivedRollItem.ColorSeqNum;
            itemInventory.UserReal1 = receivedRollItem.UserReal1;

            // The new amount ordered is the amount received.. with ERCAN messages the number actually ordered is
            // not known and this value is used as a quickest HACK to solve the problem
            _newAmountOrdered = receivedRollItem.QuantiyReceived;

            itemInventory.ERRM = receivedRollItem.ERRM;

            // The test reads the Collection the record already holds. When that is empty and a
            // price list sequence is set (just copied from the receipt), the collection is read
            // from ProdAdd for that sequence; otherwise the receipt's collection is used.
            if (itemInventory.Collection == "" && itemInventory.PriceListSeqNum != 0)
            {
                using (SqlCommand transactionCommand = DbLogon.SqlCommand)
                {
                    transactionCommand.CommandText = "SELECT [Collection] FROM [dbo].[ProdAdd] WITH(NOLOCK) WHERE [PriceListSeqNum]=@P1";
                    transactionCommand.Parameters.AddWithValue("@P1", itemInventory.PriceListSeqNum);

                    itemInventory.Collection = SqlHelper.ExecuteScalar<string>(transactionCommand, "");
                }
            }
            else
            {
                itemInventory.Collection = receivedRollItem.Collection;
            }

            itemInventory.PriceCode = receivedRollItem.PriceCode;
            itemInventory.Construction = receivedRollItem.Construction;
            itemInventory.CountryofOrigin = receivedRollItem.CountryofOrigin;
            itemInventory.FiberType = receivedRollItem.FiberType;

            itemInventory.PrivCollection = receivedRollItem.PrivateCollection;
            itemInventory.InitalValue = receivedRollItem.TotalValue;
            itemInventory.UseTotalValueEntered = receivedRollItem.UseTotalValueEntered;

            // Only a 'B' receipt takes the transaction date and the stock flag.
            if (receivedRollItem.BlankSpace2 == "B")
            {
                if (receivedRollItem.DateReceived != null)
                {
                    itemInventory.Trans_Date = receivedRollItem.DateReceived.ToDateTime();
                }

                itemInventory.Stock = true;
            }

            itemInventory.ReceivedBy = DbLogon.Username.ToUpper();
            itemInventory.Received_Cost = itemInventory.Grs_Cost;
            // Item_Num takes the receipt's number. For receipts other than 'B', comparing it with
            // InitialRollNum decides whether the goods move to a different item number.
            itemInventory.Item_Num = receivedRollItem.RollNum;

            if (receivedRollItem.BlankSpace2 != "B")
            {
                // Moved to a different item number: the item gets the next sequence for that
                // number, history and soft reserves follow it, and the product code follows the
                // receipt.
                if (receivedRollItem.RollNum != receivedRollItem.InitialRollNum)
                {
                    itemInventory.SeqNum = ItemInventory.GetNextItemSeqNumber(itemInventory.Item_Num);

                    if (!ItemHst.UpdateItemHistory(receivedRollItem, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, itemInventory.Item_Num, itemInventory.SeqNum, "", itemInventory.Qty_Rcvd, itemInventory.Grs_Cost, 1, true, receivedRollItem.DateReceived))
                    {
                        oResult.SetCode(300, "Failed to update item history");
                    }

                    if (!UpdateSoftReserve(receivedRollItem.ProductCode, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, itemInventory.Pr_Code, itemInventory.Item_Num, itemInventory.SeqNum))
                    {
                        oResult.SetCode(301, "Failed to update soft reserves");
                    }

                    if (receivedRollItem.ProductCode != itemInventory.Pr_Code)
                    {
                        itemInventory.Pr_Code = receivedRollItem.ProductCode;
                    }
                }
                else
                {
                    // Same item number, so the sequence depends on quantity (rounded for the
                    // product code). An original of 50 with 30 received, and either history or
                    // SatisfyPO off, is a split, so the received goods get a new sequence. If 50
                    // are received against an original of 30, the initial sequence is kept. Any
                    // other case keeps the initial sequence and writes history with the original
                    // quantity; this includes 50 to 30 with SatisfyPO on and no history.
                    if (MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReceived) > MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, itemInventory.Qty_Rcvd) && (havesHistory || !receivedRollItem.SatisfyPO))
                    {
                        itemInventory.SeqNum = ItemInventory.GetNextItemSeqNumber(itemInventory.Item_Num);

                        if (!ItemHst.UpdateItemHistory(receivedRollItem, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, itemInventory.Item_Num, itemInventory.SeqNum, "", itemInventory.Qty_Rcvd, itemInventory.Grs_Cost, 1, true, receivedRollItem.DateReceived))
                        {
                            oResult.SetCode(302, "Failed to update item history");
                        }
                    }
                    else if (MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReceived) < MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, itemInventory.Qty_Rcvd))
                    {
                        itemInventory.SeqNum = receivedRollItem.InitialSeqNum;

                        if (!ItemHst.UpdateItemHistory(receivedRollItem, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, itemInventory.Item_Num, itemInventory.SeqNum, "", itemInventory.Qty_Rcvd, itemInventory.Grs_Cost, 1, true, receivedRollItem.DateReceived))
                        {
                            oResult.SetCode(303, "Failed to update item history");
                        }
                    }
                    else
                    {
                        itemInventory.SeqNum = receivedRollItem.InitialSeqNum;

                        if (!ItemHst.UpdateItemHistory(receivedRollItem, receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum, itemInventory.Item_Num, itemInventory.SeqNum, "", originalQuantityReceived, itemInventory.Grs_Cost, 1, true, receivedRollItem.DateReceived))
                        {
                            oResult.SetCode(304, "Failed to update item history ");
                        }
                    }
                }
            }

            // New item: the product code comes from the receipt and the sequence is the next one
            // for the item number. It is saved under the captured store, then switched to the
            // received store.
            if (receivedRollItem.BlankSpace2 == "B")
            {
                itemInventory.Pr_Code = receivedRollItem.ProductCode;
                itemInventory.SeqNum = ItemInventory.GetNextItemSeqNumber(itemInventory.Item_Num);
                itemInventory.Store = store;

                if (itemInventory.Save(false).IsError)
                {
                    oResult.SetCode(305, "Failed to add Item inventory");
                }

                itemInventory.Store = receivedRollItem.Store;

                if (!oResult.IsError)
                {
                    ProcessJournalBatch(receivedRollItem.LadingNumber, itemInventory, receivedRollItem.TotalValue);
                }

                if (!oResult.IsError)
                {
                    // Tags, TalneVia data and SKU info (with sequence 0) are written only when the
                    // blank-item history is added. Otherwise the result is 306.
                    if (ItemHst.AddHistorytoBlankItem(itemInventory, true) != null)
                    {
                        GenItemTag(receivedRollItem, itemInventory);

                        Stonext.AddTalneVia(receivedRollItem);

                        if (!Inv_SKU.UpdateSKUInfo(receivedRollItem, itemInventory, 0))
                        {
                            oResult.SetCode(307, "Failed to update SKU information");
                        }
                    }
                    else
                    {
                        oResult.SetCode(306, "Failed to add item history");
                    }
                }
            }
            else
            {
                // Without item history, the item's own 'A' history is aligned with the received
                // supplier, date, quantities and cost. Its CurrentValue is cost times available,
                // rounded to 2 places, so 2.5 × 40 gives 100.00.
                if (!havesHistory)
                {
                    ItemHst origHst = ItemHst.GetSingle(itemInventory.Item_Num, itemInventory.SeqNum, "A");

                    if (origHst != null)
                    {
                        origHst.Supplier = itemInventory.Supplier;
                        origHst.Trans_Date = itemInventory.Date_Rcvd;
                        origHst.Trans_Type = "A";
                        origHst.Qty = itemInventory.Qty_Rcvd;
                        origHst.Qty_Avail = itemInventory.Qty_Avail;
                        origHst.Grs_Cost = itemInventory.Grs_Cost;
                        origHst.CurrentValue = MathHelper.Round(origHst.Grs_Cost * origHst.Qty_Avail, 2);
                        origHst.PoNumber = itemInventory.PONumber;

                        if (origHst.Save(false).IsError)
                        {
                            oResult.SetCode(308, "Failed to update item history");
                        }
                    }
                }

                if (!oResult.IsError)
                {
                    GenItemTag(receivedRollItem, itemInventory);

                    Stonext.AddTalneVia(receivedRollItem);
                }

                if (!oResult.IsError)
                {
                    // The existing item is saved after its tags are written. Journal entries and
                    // the SKU update follow, with the SKU update keyed by the initial sequence
                    // held in _tempSeqNum.
                    if (itemInventory.Save(false).IsError)
                    {
                        oResult.SetCode(309, "Failed to add item history");
                    }
                    else
                    {
                        if (!oResult.IsError)
                        {
                            ProcessJournalBatch(receivedRollItem.LadingNumber, itemInventory, receivedRollItem.TotalValue);
                        }

                        _tempSeqNum = receivedRollItem.InitialSeqNum;

                        if (!Inv_SKU.UpdateSKUInfo(receivedRollItem, itemInventory, _tempSeqNum))
                        {
                            oResult.SetCode(310, "Failed to upate SKU info");
                        }

                        // Split back, using the same test as the sequence choice above. The
                        // remainder is the original received quantity minus the quantity received,
                        // so 50 - 30 gives 20, with nothing used.
                        if (!oResult.IsError && MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReceived) > MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, itemInventory.Qty_Rcvd) && (havesHistory || !receivedRollItem.SatisfyPO))
                        {
                            itemInventory.Qty_Rcvd = MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReceived - receivedRollItem.QuantiyReceived);
                            itemInventory.Qty_Used = 0d;

                            // With no history and SatisfyPO off, all 20 are available. With
                            // history and SatisfyPO off, reserve above the 30 received carries
                            // over: 40 reserved gives 10 reserved and 10 available, and 25 gives 0
                            // and 20. Otherwise reserve carries over only when the original
                            // reserve exceeds the remainder: 45 gives 45 - 30 = 15 reserved and 5
                            // available.
                            if (!havesHistory && !receivedRollItem.SatisfyPO)
                            {
                                itemInventory.Qty_Avail = itemInventory.Qty_Rcvd;
                            }
                            else if (havesHistory && !receivedRollItem.SatisfyPO)
                            {
                                if (originalQuantityReserved > receivedRollItem.QuantiyReceived)
                                {
                                    itemInventory.Qty_Resv = MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReserved - receivedRollItem.QuantiyReceived);
                                }
                                else
                                {
                                    itemInventory.Qty_Resv = 0d;
                                }

                                itemInventory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, itemInventory.Qty_Rcvd - itemInventory.Qty_Used - itemInventory.Qty_Resv);
                            }
                            else if (originalQuantityReserved > itemInventory.Qty_Rcvd)
                            {
                                itemInventory.Qty_Resv = MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, originalQuantityReserved - receivedRollItem.QuantiyReceived);
                                itemInventory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, receivedRollItem.ProductCode, itemInventory.Qty_Rcvd - itemInventory.Qty_Used - itemInventory.Qty_Resv);
                            }
                            else
                            {
                                itemInventory.Qty_Resv = 0d;
                                itemInventory.Qty_Avail = itemInventory.Qty_Rcvd;
                            }

                            // The remainder takes the initial item number and sequence with no
                            // receive date or lading number. The received item's number and
                            // sequence are kept in parentRollNumber and _tempSeqNum, and
                            // UpdateItemHistory later reads _tempSeqNum.
                            itemInventory.Date_Rcvd = null;
                            itemInventory.LadingNum = "";
                            parentRollNumber = itemInventory.Item_Num;
                            _tempSeqNum = itemInventory.SeqNum;
                            itemInventory.Item_Num = receivedRollItem.InitialRollNum;
                            itemInventory.SeqNum = receivedRollItem.InitialSeqNum;

                            // Without item history, the initial item's 'A' history is set to the
                            // remainder's quantities and dated now.
                            if (!havesHistory)
                            {
                                ItemHst origHst = ItemHst.GetSingle(itemInventory.Item_Num, itemInventory.SeqNum, "A");

                                if (origHst != null)
                                {
                                    origHst.Supplier = itemInventory.Supplier;
                                    origHst.Trans_Date = Date.Now;
                                    origHst.Trans_Type = "A";
                                    origHst.Qty = itemInventory.Qty_Rcvd;
                                    origHst.Qty_Avail = itemInventory.Qty_Avail;
                                    origHst.Grs_Cost = MathHelper.RoundCost(itemInventory.Grs_Cost);
                                    origHst.CurrentValue = MathHelper.Round(origHst.Grs_Cost * origHst.Qty_Avail, 2);
                                    origHst.PoNumber = itemInventory.PONumber;

                                    if (origHst.Save(false).IsError)
                                    {
                                        oResult.SetCode(311, "Failed to update item history");
                                    }
                                }
                            }

                            // The remainder is saved under the captured store with run lot and
                            // location cleared. History is then added under the initial sequence,
                            // and the object is set back to the received item's number and
                            // sequence.
                            if (!oResult.IsError)
                            {
                                itemInventory.Load = MathHelper.RoundCost(receivedRollItem.Load);
                                itemInventory.RunLot = "";
                                itemInventory.Location = "";
                                itemInventory.Store = store;
                                itemInventory = new ItemInventory(itemInventory, true);

                                if (itemInventory.Save(false).IsError)
                                {
                                    oResult.SetCode(312, "Failed to add item inventory");
                                }
                                else
                                {
                                    itemInventory.Store = receivedRollItem.Store;
                                    itemInventory.SeqNum = receivedRollItem.InitialSeqNum;

                                    if (ItemHst.AddHistorytoBlankItem(itemInventory, false) == null)
                                    {
                                        oResult.SetCode(313, "Failed to add item history");
                                    }

                                    Stonext.UpdateStoneInfo(receivedRollItem);

                                    itemInventory.Item_Num = parentRollNumber;
                                    itemInventory.SeqNum = _tempSeqNum;
                                }
                            }
                        }
                    }
                }

                // Runs only for existing items. originalQuantityReceived takes the place of the
                // original length, and havesHistory the place of found in the roll path.
                if (!oResult.IsError)
                {
                    oResult = UpdatePurchaseOrder(originalQuantityReceived, receivedRollItem, itemInventory, havesHistory);

                    if (!oResult.IsError && receivedRollItem.ECASNItemSeqNum != 0)
                    {
                        oResult = UpdateECASN(receivedRollItem.ECASNItemSeqNum);
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Queues a debit to IIU_ACT for the roll's total value and a credit to AIC_ACT built from
        /// it. This happens only for bill-of-lading receives with the ERRM setting on. The product
        /// code must parse as a short, or short.Parse throws and the item's receive fails. Nothing
        /// is posted here; Receive posts the whole batch.
        /// </summary>
        private void ProcessJournalBatch(string ladingNumber, RollInventory rollInventory, double totalValue)
        {
            if ((CostReceive == ReceivingOperation.ReceiveFromBillOfLading || CostReceive == ReceivingOperation.ReceiveFromBillOfLadingNoPO) && DbLogon.SystemConfiguration.CommonSettings.ERRM)
            {
                rollInventory.SetErrm(true);

                Journal transaction = new Journal
                {
                    Act_Code = IIU_ACT,
                    Trans_TypeFlag = JournalTranactionType.Debit,
                    Store_Loc = rollInventory.Store,
                    Sub_Act = short.Parse(rollInventory.Pr_Code),
                    Trans_Amt = totalValue,
                    Description = rollInventory.Supplier,
                    Comment = "RECEIVE FROM BOL",
                    Trans_Date = rollInventory.Date_Rcvd,
                    PONumber = rollInventory.PONumber,
                    RollItem_Num = rollInventory.Roll_Num,
                    ItemSeqNum = 0,
                    BOL = ladingNumber,
                    Supplier = rollInventory.Supplier
                };

                _journalBatch.Add(transaction);

                // Built from the debit through Journal's copying constructor, with the side and
                // the account overridden.
                Journal aeTransaction = new Journal(transaction, true)
                {
                    Trans_TypeFlag = JournalTranactionType.Credit,
                    Act_Code = AIC_ACT
                };

                _journalBatch.Add(aeTransaction);
            }
        }

        /// <summary>
        /// Item version of the overload above. The item's number and sequence go into RollItem_Num
        /// and ItemSeqNum, where the roll version always writes sequence 0.
        /// </summary>
        private void ProcessJournalBatch(string ladingNumber, ItemInventory itemInventory, double totalValue)
        {
            if ((CostReceive == ReceivingOperation.ReceiveFromBillOfLading || CostReceive == ReceivingOperation.ReceiveFromBillOfLadingNoPO) && DbLogon.SystemConfiguration.CommonSettings.ERRM)
            {
                itemInventory.SetErrm(true);

                Journal transaction = new Journal
                {
                    Act_Code = IIU_ACT,
                    Trans_TypeFlag = JournalTranactionType.Debit,
                    Store_Loc = itemInventory.Store,
                    Sub_Act = short.Parse(itemInventory.Pr_Code),
                    Trans_Amt = totalValue,
                    Description = itemInventory.Supplier,
                    Comment = "RECEIVE FROM BOL",
                    Trans_Date = itemInventory.Date_Rcvd,
                    PONumber = itemInventory.PONumber,
                    RollItem_Num = itemInventory.Item_Num,
                    ItemSeqNum = itemInventory.SeqNum,
                    BOL = ladingNumber,
                    Supplier = itemInventory.Supplier
                };

                _journalBatch.Add(transaction);

                Journal aeTransaction = new Journal(transaction, true)
                {
                    Act_Code = AIC_ACT,
                    Trans_TypeFlag = JournalTranactionType.Credit
                };

                _journalBatch.Add(aeTransaction);
            }
        }

        /// <summary>
        /// Writes item tags when the receipt asks for them (PrintTag). Stonext.InUse,
        /// Stonext.CheckTalneVia for the item's store and the PostItemTagToAscii setting decide
        /// whether the tags become ItemTag records or an Item-Tag.asc file. A NumberOfTags of 0 or
        /// less saves no ItemTag records.
        /// </summary>
        private void GenItemTag(ReceivedRollItem receivedRollItem, ItemInventory itemInventory)
        {
            if (Stonext.InUse())
            {
                if (receivedRollItem.PrintTag)
                {
                    if (Stonext.CheckTalneVia(itemInventory.Store))
                    {
                        if (receivedRollItem.NumberOfTags > 0)
                        {
                            // Each tag gets the selling price and the system reference of the
                            // initial item and sequence. Only the first tag, and only if it saved,
                            // gets the TagAdd data such as MSRP, dot color and carton fields.
                            for (int tagCounter = 0; tagCounter < receivedRollItem.NumberOfTags; tagCounter++)
                            {
                                ItemTag tag = new ItemTag(itemInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving)
                                {
                                    Unit_Price = receivedRollItem.SellingPrice,
                                    SystemRefNum = ItemInventory.GetSystemRefNum(receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum)
                                };

                                if (!tag.Save(false).IsError && tagCounter == 0)
                                {
                                    // Set the Tag Add Info
                                    TagAdd ta = new TagAdd(tag)
                                    {
                                        MSRP = receivedRollItem.MSRP,
                                        Retail = receivedRollItem.SellingPrice,
                                        DotColor = Utilities.ConvertType(receivedRollItem.DotColor, false),
                                        CTN_EA = receivedRollItem.CartonEA,
                                        CTN_SF = receivedRollItem.CartonSF,
                                        CTN_SellPrice = receivedRollItem.CartonSellPrice,
                                        SpecialMessage = receivedRollItem.SpecialMessage
                                    };

                                    ta.Save(false);
                                }
                            }

                            return;
                        }
                    }
                    else
                    {
                        // Stonext in use but CheckTalneVia false for this store: either the tag
                        // file is written, or plain ItemTag records without TagAdd data are saved.
                        if (DbLogon.SystemConfiguration.InventorySettings.PostItemTagToAscii)
                        {
                            string fileName;

                            // Inside a branch already known to fail CheckStoneMountain for this store,
                            // so this test is never true here and the file always goes under
                            // GetStoneMountainPath.
                            if (Stonext.CheckTalneVia(itemInventory.Store))
                            {
                                fileName = Path.Combine(DbLogon.ZenlavoDir, "Item-Tag.asc");
                            }
                            else
                            {
                                fileName = Path.Combine(Stonext.GetTalneViaPath(itemInventory.Store), "Item-Tag.asc");
                            }

                            // The file writer receives the tag count and selling price directly,
                            // whatever the count is.
                            itemInventory.CreateTagFile(fileName, receivedRollItem.NumberOfTags, receivedRollItem.SellingPrice);

                            return;
                        }
                        else
                        {
                            if (receivedRollItem.NumberOfTags > 0)
                            {
                                for (int tagCounter = 0; tagCounter < receivedRollItem.NumberOfTags; tagCounter++)
                                {
                                    ItemTag tag = new ItemTag(itemInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving)
                                    {
                                        Unit_Price = receivedRollItem.SellingPrice,
                                        SystemRefNum = ItemInventory.GetSystemRefNum(receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum)
                                    };

                                    tag.Save(false);
                                }

                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // Stonext not in use: records are written only when the store fails CheckTalneVia
                // and ASCII posting is off. Otherwise the tag file goes to ZenlavoDir for a store
                // that passes CheckTalneVia, or to that store's TalneVia path.
                if (receivedRollItem.PrintTag)
                {
                    if (!Stonext.CheckTalneVia(itemInventory.Store) && !DbLogon.SystemConfiguration.InventorySettings.PostItemTagToAscii)
                    {
                        if (receivedRollItem.NumberOfTags > 0)
                        {
                            for (int tagCounter = 0; tagCounter < receivedRollItem.NumberOfTags; tagCounter++)
                            {
                                ItemTag tag = new ItemTag(itemInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving)
                                {
                                    Unit_Price = receivedRollItem.SellingPrice
                                };

                                // A receipt SeqNum of 0 takes the system reference from the saved
                                // item's own number and sequence. Any other value uses the initial
                                // ones.
                                if (receivedRollItem.SeqNum == 0)
                                {
                                    tag.SystemRefNum = ItemInventory.GetSystemRefNum(itemInventory.Item_Num, itemInventory.SeqNum);
                                }
                                else
                                {
                                    tag.SystemRefNum = ItemInventory.GetSystemRefNum(receivedRollItem.InitialRollNum, receivedRollItem.InitialSeqNum);
                                }

                                tag.Save(false);
                            }
                        }
                    }
                    else
                    {
                        string fileName;

                        if (Stonext.CheckTalneVia(itemInventory.Store))
                        {
                            fileName = Path.Combine(DbLogon.ZenlavoDir, "Item-Tag.asc");
                        }
                        else
                        {
                            fileName = Path.Combine(Stonext.GetTalneViaPath(itemInventory.Store), "Item-Tag.asc");
                        }

                        itemInventory.CreateTagFile(fileName, receivedRollItem.NumberOfTags, receivedRollItem.SellingPrice);
                    }
                }
            }
        }

        /// <summary>
        /// Roll version of GenItemTag, with the same branch choice driven by PostRollTagToAscii. A
        /// roll gets one RollTag record however many tags were asked for; NumberOfTags reaches only
        /// the Roll-Tag.asc file writer.
        /// </summary>
        private void GenRollTag(ReceivedRollItem receivedRollItem, RollInventory rollInventory)
        {
            if (Stonext.InUse())
            {
                if (receivedRollItem.PrintTag)
                {
                    if (Stonext.CheckTalneVia(rollInventory.Store))
                    {
                        RollTag tag = new RollTag(rollInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving);

                        // TagAdd data is added only when the roll tag saved.
                        if (!tag.Save(false).IsError)
                        {
                            // Set the Tag Add Info
                            TagAdd ta = new TagAdd(tag)
                            {
                                MSRP = receivedRollItem.MSRP,
                                Retail = receivedRollItem.SellingPrice,
                                DotColor = Utilities.ConvertType(receivedRollItem.DotColor, false),
                                CTN_EA = receivedRollItem.CartonEA,
                                CTN_SF = receivedRollItem.CartonSF,
                                CTN_SellPrice = receivedRollItem.CartonSellPrice,
                                SpecialMessage = receivedRollItem.SpecialMessage
                            };

                            ta.Save(false);

                            return;
                        }
                    }
                    else
                    {
                        if (DbLogon.SystemConfiguration.InventorySettings.PostRollTagToAscii)
                        {
                            string fileName;

                            // Inside a branch already known to fail CheckStoneMountain for this store,
                            // so this test is never true here and the file always goes under
                            // GetStoneMountainPath.
                            if (Stonext.CheckTalneVia(rollInventory.Store))
                            {
                                fileName = Path.Combine(DbLogon.ZenlavoDir, "Roll-Tag.asc");
                            }
                            else
                            {
                                fileName = Path.Combine(Stonext.GetTalneViaPath(rollInventory.Store), "Roll-Tag.asc");
                            }

                            rollInventory.CreateTagFile(fileName, receivedRollItem.NumberOfTags);

                            return;
                        }
                        else
                        {
                            // Stonext in use, store failing CheckTalneVia and ASCII posting off: a
                            // single plain RollTag with no TagAdd data.
                            RollTag tag = new RollTag(rollInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving);
                            tag.Save(false);
                            return;
                        }
                    }
                }
            }
            else
            {
                if (receivedRollItem.PrintTag)
                {
                    // Stonext not in use: a record only when the store fails CheckTalneVia and
                    // ASCII posting is off. Otherwise the file goes to ZenlavoDir or to the
                    // store's TalneVia path, as for items.
                    if (!Stonext.CheckTalneVia(rollInventory.Store) && !DbLogon.SystemConfiguration.InventorySettings.PostRollTagToAscii)
                    {
                        RollTag tag = new RollTag(rollInventory, DbLogon.SystemConfiguration.InventorySettings.PrintTagsAfterReceiving);
                        tag.Save(false);
                    }
                    else
                    {
                        string fileName;

                        if (Stonext.CheckTalneVia(rollInventory.Store))
                        {
                            fileName = Path.Combine(DbLogon.ZenlavoDir, "Roll-Tag.asc");
                        }
                        else
                        {
                            fileName = Path.Combine(Stonext.GetTalneViaPath(rollInventory.Store), "Roll-Tag.asc");
                        }

                        rollInventory.CreateTagFile(fileName, receivedRollItem.NumberOfTags);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the received roll to the purchase order's received amount and sets its status, then
        /// saves the order with Save(true). When the original length exceeds the received length,
        /// the order becomes Satisfied (with WillAdvise cleared) only if SatisfyPO is set and found
        /// is false; otherwise it is Open. A missing order gives 402.
        /// </summary>
        private ReceivingResults UpdatePurchaseOrder(double originalBegenningLength, ReceivedRollItem receivedRollItem, RollInventory rollInventory, bool found)
        {
            ReceivingResults oResult = new ReceivingResults("UpdatePurchaseOrder");

            PurchaseOrderComposite purchaseOrder = receivedRollItem.GetPurchaseOrder();

            if (purchaseOrder != null)
            {
                // The received amount grows by width × length / 9, rounded to 4 places, with a
                // width of 1 under linear meters. A width of 12 from GetWidth and a length of 30
                // add 40; a length of 30 in linear meters adds 3.3333.
                if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter)
                {
                    purchaseOrder.PurchaseOrder.AmtRecevied = MathHelper.Round(purchaseOrder.PurchaseOrder.AmtRecevied + ((1d * receivedRollItem.BeginningLength) / 9), 4);
                }
                else
                {
                    purchaseOrder.PurchaseOrder.AmtRecevied = MathHelper.Round(purchaseOrder.PurchaseOrder.AmtRecevied + ((UnitQuantityConversionHelper.GetWidth(receivedRollItem.Width) * receivedRollItem.BeginningLength) / 9), 4);
                }

                // Partial receipt when the original length exceeds _newAmountOrdered, which
                // ReceiveRoll set to the received length; both are rounded for the order's product
                // code. Only when SatisfyPO is set and found is false does the order point at the
                // received roll.
                if (MathHelper.RoundQuantity(RoundType.Quanity, purchaseOrder.PurchaseOrder.Pr_Code, originalBegenningLength) > MathHelper.RoundQuantity(RoundType.Quanity, purchaseOrder.PurchaseOrder.Pr_Code, _newAmountOrdered))
                {
                    if (!found && receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.PurchaseOrder.ItemNum = rollInventory.Roll_Num;
                        purchaseOrder.PurchaseOrder.ItemSeqNum = 0;
                    }

                    if (found)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Open;
                    }
                    else if (receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Satisfied;
                        purchaseOrder.PurchaseOrder.WillAdvise = 0;
                    }
                    else
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Open;
                    }

                    if (purchaseOrder.PurchaseOrder.Save(true).IsError)
                    {
                        oResult.SetCode(400, "Failed to save purchase order");
                    }
                }
                else
                {
                    // Full receipt: the order always points at the received roll. It is marked
                    // Satisfied only if SatisfyPO is set; otherwise its status is left as it was.
                    purchaseOrder.PurchaseOrder.ItemNum = rollInventory.Roll_Num;
                    purchaseOrder.PurchaseOrder.ItemSeqNum = 0;

                    if (receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Satisfied;
                        purchaseOrder.PurchaseOrder.WillAdvise = 0;
                    }

                    if (purchaseOrder.PurchaseOrder.Save(true).IsError)
                    {
                        oResult.SetCode(401, "Failed to save purchase order");
                    }
                }
            }
            else
            {
                oResult.SetCode(402, "Failed to find purchase order");
            }

            return oResult;
        }

        /// <summary>
        /// Item version. The received quantity is added directly to the received amount and rounded
        /// for the product code, so 12 already received plus 8 gives 20. On a full receipt the
        /// item's style, number and sequence go into PrivateStyle, PrivStyleNum and ItemSeqNum.
        /// Codes are 500-502.
        /// </summary>
        private ReceivingResults UpdatePurchaseOrder(double originalBegenningLength, ReceivedRollItem receivedRollItem, ItemInventory itemInventory, bool found)
        {
            ReceivingResults oResult = new ReceivingResults("UpdatePurchaseOrder");

            PurchaseOrderComposite purchaseOrder = receivedRollItem.GetPurchaseOrder();

            if (purchaseOrder != null)
            {
                purchaseOrder.PurchaseOrder.AmtRecevied = MathHelper.RoundQuantity(RoundType.Quanity, purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.AmtRecevied + receivedRollItem.QuantiyReceived);

                if (MathHelper.RoundQuantity(RoundType.Quanity, purchaseOrder.PurchaseOrder.Pr_Code, originalBegenningLength) > MathHelper.RoundQuantity(RoundType.Quanity, purchaseOrder.PurchaseOrder.Pr_Code, _newAmountOrdered))
                {
                    if (!found && receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.PurchaseOrder.ItemNum = itemInventory.Item_Num;
                        purchaseOrder.PurchaseOrder.ItemSeqNum = itemInventory.SeqNum;
                    }

                    if (found)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Open;
                    }
                    else if (receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Satisfied;
                        purchaseOrder.PurchaseOrder.WillAdvise = 0;
                    }
                    else
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Open;
                    }

                    if (purchaseOrder.PurchaseOrder.Save(true).IsError)
                    {
                        oResult.SetCode(500, "Failed to save purchase order");
                    }
                }
                else
                {
                    purchaseOrder.PurchaseOrder.PrivateStyle = itemInventory.Style;
                    purchaseOrder.PurchaseOrder.PrivStyleNum = itemInventory.Item_Num;
                    purchaseOrder.PurchaseOrder.ItemSeqNum = itemInventory.SeqNum;

                    if (receivedRollItem.SatisfyPO)
                    {
                        purchaseOrder.Status = PurchaseOrderStatus.Satisfied;
                        purchaseOrder.PurchaseOrder.WillAdvise = 0;
                    }

                    if (purchaseOrder.PurchaseOrder.Save(true).IsError)
                    {
                        oResult.SetCode(501, "Failed to save purchase order");
                    }
                }
            }
            else
            {
                oResult.SetCode(502, "Failed to find purchase order");
            }

            return oResult;
        }

        /// <summary>
        /// For each item history entry, gets its order from the dictionary filled by Receive and
        /// flags every line of that order as InReceiving. The referenced line then records the
        /// receipt, and when it returns a result UpdateItemHistory adjusts the matching history. A
        /// missing line is skipped without a code, and oResult is replaced on each pass that
        /// reaches UpdateItemHistory.
        /// </summary>
        private ReceivingResults UpdateOrderLines(Dictionary<string, Order> orders, ReceivedRollItem receivedRollItem, ItemInventory itemInventory)
        {
            ReceivingResults oResult = new ReceivingResults("UpdateOrderLines");
            Tuple<OrderLine, OrderLine> lineSaveResult = null;

            // Loaded once by PO number and line, then passed to every line's Receive call.
            PurchaseOrderComposite purchaseOrder = PurchaseOrderComposite.Get(receivedRollItem.PurchaseOrderNum, receivedRollItem.PurchaseOrderLine);

            foreach (ReceivedItemHistory receivedItemHistory in receivedRollItem.ReceivedItemHistory)
            {
                Order order = orders[receivedItemHistory.InvoiceNumber];

                foreach (OrderLine ol in order.Lines)
                {
                    ol.InReceiving = true;
                }

                OrderLine line = order.GetLine(receivedItemHistory.LineNumber);

                if (line != null)
                {
                    lineSaveResult = line.Receive(CostReceive, receivedRollItem, receivedItemHistory, purchaseOrder, itemInventory);

                    if (lineSaveResult != null)
                    {
                        oResult = UpdateItemHistory(lineSaveResult, receivedRollItem, receivedItemHistory, itemInventory);
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Roll version. A missing line sets 707. The roll history update receives the line number
        /// of the second element of the line's result, or 0 when that element is null.
        /// </summary>
        private ReceivingResults UpdateOrderLines(Dictionary<string, Order> orders, ReceivedRollItem receivedRollItem, RollInventory rollInventory)
        {
            ReceivingResults oResult = new ReceivingResults("UpdateOrderLines");
            Tuple<OrderLine, OrderLine> lineSaveResult = null;

            PurchaseOrderComposite purchaseOrder = PurchaseOrderComposite.Get(receivedRollItem.PurchaseOrderNum, receivedRollItem.PurchaseOrderLine);

            foreach (ReceivedRollHistory receivedRollHistory in receivedRollItem.ReceivedRollHistory)
            {
                Order order = orders[receivedRollHistory.InvoiceNumber];

                foreach (OrderLine ol in order.Lines)
                {
                    ol.InReceiving = true;
                }

                OrderLine line = order.GetLine(receivedRollHistory.LineNumber);

                if (line != null)
                {
                    lineSaveResult = line.Receive(CostReceive, receivedRollItem, receivedRollHistory, purchaseOrder, rollInventory);

                    if (lineSaveResult != null)
                    {
                        oResult = UpdateRollHistory(receivedRollHistory, receivedRollItem, lineSaveResult.Item1, rollInventory.Roll_Num, lineSaveResult.Item2 == null ? 0 : lineSaveResult.Item2.Line_Num);
                    }
                }
                else
                {
                    oResult.SetCode(707, "Failed to find line");
                }
            }

            return oResult;
        }

        /// <summary>
        /// Rewrites the item history entry linked to one order line after receipt. An entry that
        /// cannot be found leaves the result without an error. The outcome depends on how much of
        /// the ordered quantity arrived (compared at 4 places): all of it, none of it, or part.
        /// </summary>
        private ReceivingResults UpdateItemHistory(Tuple<OrderLine, OrderLine> lineSaveResult, ReceivedRollItem receivedRollItem, ReceivedItemHistory receivedItemHistory, ItemInventory itemInventory)
        {
            ReceivingResults oResult = new ReceivingResults("UpdateItemHistory");
            string supplier = "";
            ItemHst itemHistory;

            itemHistory = ItemHst.Get(receivedItemHistory.ItemHistorySeqNum);

            if (itemHistory != null)
            {
                //Sets Gross Cost
                itemHistory.Grs_Cost = itemInventory.Grs_Cost;
                itemHistory.Trans_Date = Date.Now;

                // Fully received, such as 10 of 10: the entry becomes type 'C' and takes the
                // receipt's purchase order number.
                if (MathHelper.Round(receivedItemHistory.AmountReceived, 4) >= MathHelper.Round(receivedItemHistory.AmountOrdered, 4))
                {
                    itemHistory.Trans_Type = "C";
                    itemHistory.PoNumber = receivedRollItem.PurchaseOrderNumber;

                    if (itemHistory.Save(false).IsError)
                    {
                        oResult.SetCode(600, "Failed to save item history");
                    }
                }
                else if (receivedItemHistory.AmountReceived == 0.0)
                {
                    itemHistory.Item_Num = receivedRollItem.InitialRollNum;
                    itemHistory.SeqNum = receivedRollItem.InitialSeqNum;
                    itemHistory.Trans_Type = "J";

                    if (itemHistory.Save(false).IsError)
                    {
                        oResult.SetCode(602, "Failed to save item history");
                    }
                }
                else
                {
                    itemHistory.Item_Num = receivedRollItem.InitialRollNum;
                    itemHistory.CustLineSeqNum = Utilities.GetRecordId(19, receivedItemHistory.InvoiceNumber, receivedItemHistory.LineNumber.ToString(), "", "");
                    itemHistory.Qty = MathHelper.Round(receivedItemHistory.AmountOrdered - receivedItemHistory.AmountReceived, 4);
                    itemHistory.Qty_Avail = 0.0;
                    itemHistory.CurrentValue = 0.0;
                    itemHistory.SeqNum = receivedRollItem.InitialSeqNum;
                    itemHistory.Trans_Type = "J";
                    supplier = itemHistory.Supplier;

                    if (itemHistory.Save(false).IsError)
                    {
                        oResult.SetCode(602, "Failed to save item history");
                    }

                    if (!oResult.IsError)
                    {
                        // The received item's 'A' history, found by Item_Num and _tempSeqNum from
                        // ReceiveItem, gets quantity _newAmountOrdered. It carries the receipt's
                        // invoice number only for ReceiveFromInvoice. A missing record gives 605.
                        ItemHst origHst = ItemHst.GetSingle(itemInventory.Item_Num, _tempSeqNum, "A");

                        if (origHst != null)
                        {
                            origHst.Trans_Type = "A";

                            if (CostReceive == ReceivingOperation.ReceiveFromInvoice)
                            {
                                origHst.Inv_Number = receivedRollItem.InvoiceNumber;
                            }
                            else
                            {
                                origHst.Inv_Number = "";
                            }

                            origHst.Qty = _newAmountOrdered;
                            origHst.CustLineSeqNum = 0;

                            if (origHst.Save(false).IsError)
                            {
                                oResult.SetCode(603, "Failed to save item history");
                            }

                            if (!oResult.IsError)
                            {
                                // A record built from it is saved as type 'C', marked SOLD SPLIT,
                                // for the 6 received. It is linked to the invoice and, when the
                                // line was split, to the new line's sequence. Qty is assigned
                                // before Qty_Avail, so Qty_Avail comes to 0 and CurrentValue to 0.
                                origHst.Item_Num = itemInventory.Item_Num;
                                origHst.SeqNum = _tempSeqNum;
                                origHst.Trans_Type = "C";
                                origHst.Inv_Number = receivedItemHistory.InvoiceNumber;
                                origHst.Qty = receivedItemHistory.AmountReceived;
                                origHst.Qty_Avail = MathHelper.Round(receivedItemHistory.AmountReceived - origHst.Qty, 4);
                                origHst.CurrentValue = MathHelper.Round(itemInventory.Grs_Cost * origHst.Qty_Avail, 2);
                                origHst.Grs_Cost = itemInventory.Grs_Cost;
                                origHst.Supplier = supplier;
                                origHst.CustLineSeqNum = lineSaveResult.Item2 != null ? lineSaveResult.Item2.SeqNum : 0;
                                origHst.Remarks = "SOLD SPLIT";
                                origHst = new ItemHst(origHst, true);

                                if (origHst.Save(false).IsError)
                                {
                                    oResult.SetCode(604, "Failed to save item history");
                                }
                            }
                        }
                        else
                        {
                            oResult.SetCode(605, "Could not find item history");
                        }
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Updates each roll history row for the roll number, invoice and line. With an amount
        /// still remaining, the row is first saved as an open ('O') record for the remaining length
        /// on the initial roll and original line. Its fields are then changed to the received
        /// portion on rollNumber and newLineNumber and saved through RollHst's copying constructor.
        /// With nothing remaining, the row is rewritten in place.
        /// </summary>
        private ReceivingResults UpdateRollHistory(ReceivedRollHistory receivedRollHistory, ReceivedRollItem receivedRollItem, OrderLine orderLine, string rollNumber, int newLineNumber)
        {
            ReceivingResults oResult = new ReceivingResults("UpdateRollHistory");

            List<RollHst> rollHistories = RollHst.Get(rollNumber, receivedRollHistory.InvoiceNumber, receivedRollHistory.LineNumber);

            foreach (RollHst rollHistory in rollHistories)
            {
                // With 5 remaining, the row saved first carries a length and used amount of 5 (to
                // the closest inch) on the initial roll. The later record carries the history's
                // beginning length and AmountReceived.
                if (receivedRollHistory.AmountRemaining > 0)
                {
                    rollHistory.Beg_Length = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.AmountRemaining);
                    rollHistory.Amt_Used = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.AmountRemaining);
                    rollHistory.Status = "O";
                    rollHistory.Roll_Num = receivedRollHistory.InitialRollNumber;
                    rollHistory.Line_Num = (short)receivedRollHistory.LineNumber;
                    rollHistory.Trans_Date = Date.Now;
                    rollHistory.Grs_Cost = MathHelper.RoundCost(receivedRollHistory.GrossCost);
                    // CustLineSeqNum is rebuilt from the invoice and the line number the row is
                    // saved under.
                    rollHistory.CustLineSeqNum = Utilities.GetRecordId(19, rollHistory.Inv_Num, rollHistory.Line_Num.ToString(), "", "");

                    if (rollHistory.Save(false).IsError)
                    {
                        oResult.SetCode(606, "Failed to save roll history");
                    }

                    if (!oResult.IsError)
                    {
                        rollHistory.Date_Rcvd = receivedRollItem.DateReceived;
                        rollHistory.Beg_Length = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.RollHistoryBeginningLength);
                        rollHistory.Amt_Used = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.AmountReceived);
                        rollHistory.Status = OrderLineStatusMethods.OrderLineStatusToString(receivedRollHistory.Status);
                        rollHistory.Roll_Num = rollNumber;
                        rollHistory.Line_Num = (short)newLineNumber;
                        rollHistory.Job_Name = receivedRollHistory.JobName;
                        rollHistory.Cust_Name = receivedRollHistory.CustomerName;
                        rollHistory.Trans_Date = Date.Now;
                        rollHistory.Grs_Cost = MathHelper.RoundCost(receivedRollHistory.GrossCost);
                        rollHistory.CustLineSeqNum = Utilities.GetRecordId(19, rollHistory.Inv_Num, newLineNumber.ToString(), "", "");
                        RollHst newRollHistory = new RollHst(rollHistory, true);

                        if (newRollHistory.Save(false).IsError)
                        {
                            oResult.SetCode(607, "Failed to save roll history");
                        }
                    }
                }
                else
                {
                    rollHistory.Date_Rcvd = receivedRollItem.DateReceived;
                    rollHistory.Beg_Length = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.RollHistoryBeginningLength);
                    rollHistory.Amt_Used = UnitQuantityConversionHelper.ClosestInch(receivedRollHistory.AmountReceived);
                    rollHistory.Status = OrderLineStatusMethods.OrderLineStatusToString(receivedRollHistory.Status);
                    rollHistory.Roll_Num = rollNumber;
                    // This branch keeps the line number from the received history. The remaining
                    // case above uses newLineNumber for its later record.
                    rollHistory.Line_Num = (byte)receivedRollHistory.LineNumber;
                    rollHistory.Job_Name = receivedRollHistory.JobName;
                    rollHistory.Cust_Name = receivedRollHistory.CustomerName;
                    rollHistory.Trans_Date = Date.Now;
                    rollHistory.Grs_Cost = MathHelper.RoundCost(receivedRollHistory.GrossCost);
                    rollHistory.CustLineSeqNum = Utilities.GetRecordId(19, rollHistory.Inv_Num, rollHistory.Line_Num.ToString(), "", "");

                    if (rollHistory.Save(false).IsError)
                    {
                        oResult.SetCode(608, "Failed to save roll history");
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Marks one EC_ASNItem row as received by setting RcvdStatus to 1 for the given SeqNum.
        /// Returns code 900 when SqlHelper.ExecuteUpdate reports failure.
        /// </summary>
        private ReceivingResults UpdateECASN(int InSeqNum)
        {
            ReceivingResults oResult = new ReceivingResults("UpdateECASN");

            using (SqlCommand transactionCommand = DbLogon.SqlCommand)
            {
                transactionCommand.CommandText = "UPDATE [dbo].[EC_ASNItem] SET [RcvdStatus]=1 WHERE [SeqNum]=@SeqNum";
                transactionCommand.Parameters.AddWithValue("@SeqNum", InSeqNum);

                if (!SqlHelper.ExecuteUpdate(transactionCommand))
                {
                    oResult.SetCode(900, "Failed to update EX ASNI Item");
                }
            }
            return oResult;
        }

        private bool UpdateSoftReserve(string productCode, string itemNumber, int seqNum, string newProductCode, string newItemNumber, int newSeqNum)
        {
            // Only do this if it meets this criteria:
            //   1) Does not meet those of the update
            //   2) Matches the criteria of those of the oldProductCode, oldItemNumber, oldSeqNum

            bool shouldUpdate = false;
            // The inventory type of the old product code decides what counts as unchanged: rolls
            // compare only the number, items compare all three values. Any other type always goes
            // on to the database path. Here shouldUpdate true means nothing needs moving, and
            // below it becomes the success flag.
            InventoryType it = ProdCode.InvType(productCode);

            if (it == InventoryType.Roll)
            {
                if (itemNumber == newItemNumber)
                {
                    shouldUpdate = true;
                }
            }
            else if (it == InventoryType.Item)
            {
                if (productCode == newProductCode && itemNumber == newItemNumber && seqNum == newSeqNum)
                {
                    shouldUpdate = true;
                }
            }

            if (!shouldUpdate)
            {
                // When a move is needed, the SeqNum of each matching SoftResv row is collected,
                // with each row checked again in code against the old values. All of them are then
                // updated in one statement with an IN clause on SeqNum. Finding no rows counts as
                // success.
                List<int> softReservationIds = new List<int>();

                using (SqlCommand transactionCommand = DbLogon.SqlCommand)
                {
                    transactionCommand.CommandText = "SELECT [SeqNum],[PR_Code],[Roll_Num],[ItemSeqNum] FROM [dbo].[SoftResv] WITH(NOLOCK) WHERE [PR_Code]=@PrCode AND [Roll_Num]=@RollNum AND [ItemSeqNum]=@ItemSeqNum";

                    transactionCommand.Parameters.AddWithValue("@PrCode", productCode);
                    transactionCommand.Parameters.AddWithValue("@RollNum", itemNumber);
                    transactionCommand.Parameters.AddWithValue("@ItemSeqNum", seqNum);

                    using (SqlDataReader reader = transactionCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (reader.GetString(1) == productCode &&
                                reader.GetString(2) == itemNumber &&
                                reader.GetInt32(3) == seqNum)
                            {
                                softReservationIds.Add(reader.GetInt32(0));
                            }
                        }
                    }

                    if (softReservationIds.Count > 0)
                    {
                        // Parameters are cleared first so the old-value parameters are not sent
                        // with the update.
                        transactionCommand.Parameters.Clear();
                        transactionCommand.CommandText = "UPDATE [dbo].[SoftResv] SET [PR_Code]=@PrCode,[Roll_Num]=@RollNum,[ItemSeqNum]=@ItemSeqNum WHERE ";
                        SqlHelper.AddSqlInClause(transactionCommand, "P", "SeqNum", softReservationIds, false);

                        transactionCommand.Parameters.AddWithValue("@PrCode", newProductCode);
                        transactionCommand.Parameters.AddWithValue("@RollNum", newItemNumber);
                        transactionCommand.Parameters.AddWithValue("@ItemSeqNum", newSeqNum);

                        shouldUpdate = SqlHelper.ExecuteUpdate(transactionCommand);
                    }
                    else
                    {
                        shouldUpdate = true;
                    }
                }
            }

            return shouldUpdate;
        }

        /// <summary>
        /// Receives one purchase order line from warehouse parameters. The order must be Open,
        /// OpenEC, BackOrdered or BackOrderedEC, and the receive date must be set and strictly
        /// later than the accounting journal date (a date equal to it is rejected); otherwise it
        /// returns -1 without receiving. It runs Receive with null locking, so the existing
        /// DbLogon.RecordLocking is kept, and turns any exception into an error result.
        /// </summary>
        public static ReceivingResults WarehouseReceive(PurchaseOrderComposite purchaseOrder, WarehouseReceiveParameters wrParams)
        {
            ReceivingResults results = new ReceivingResults("WarehouseReceive");
            try
            {
                if (purchaseOrder.Status ==Zenlavo.Model.Flags.PurchaseOrderStatus.Open || 
                    purchaseOrder.Status ==Zenlavo.Model.Flags.PurchaseOrderStatus.OpenEC || 
                    purchaseOrder.Status ==Zenlavo.Model.Flags.PurchaseOrderStatus.BackOrdered ||
                    purchaseOrder.Status ==Zenlavo.Model.Flags.PurchaseOrderStatus.BackOrderedEC)
                {
                    if (wrParams.DateReceived != null && wrParams.DateReceived > DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                    {
                        // The purchase order constructor selects ReceiveFromBillOfLading, so
                        // journal entries are queued when the ERRM setting is on.
                        Zenlavo.Model.BusinessLogic.Receiving.Receiving wr = new Zenlavo.Model.BusinessLogic.Receiving.Receiving(null, purchaseOrder, wrParams);
                        results = wr.Receive();
                    }
                    else
                    {
                        results.SetCode(-1, "General Ledger is closed for the received data provided");
                    }
                }
                else
                {
                    results.SetCode(-1, "The purchase order is not in the correct status to receive");
                }
            }
            catch (System.Exception ex)
            {
                results.SetCode(ex);
            }
            return results;
        }
    }
}
