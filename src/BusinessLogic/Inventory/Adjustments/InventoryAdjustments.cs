/*
 * Records a manual change to the quantity available for one costed inventory item or roll, and
 * keeps the inventory, adjustment, history and journal tables in step with it. The constructor
 * works out from the product code whether the record is an item or a roll, loads that record, and
 * notes whether it is costed. GenerateAdjustments then locks the record and runs either
 * PostNonTransferItem or PostNonTransferRoll. Those methods share the loaded record, the soft
 * reserve total, the ERRM flag and the thread-static roll flag. The order of steps matters,
 * because some steps read the available amount before another step overwrites it.
 */
#region Using Directives

using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;

#endregion Using Directives

namespace Zenlavo.BusinessLogic.Inventory.Adjustments
{
    public class InventoryAdjustments
    {
        /// <summary>
        /// Supplies the product code, record numbers, new available amount, dates and adjustment
        /// type used by every posting step.
        /// </summary>
        private InventoryAdjustmentParameters _adjParameters;
        /// <summary>
        /// _isRollGood is static per thread and is set again at the start of each run, because
        /// GetAdjustmentType, which is static, reads it.
        /// </summary>
        private bool _isERRM = false;
        /// <summary>
        /// True when the loaded item or roll has a non-blank Inv_Num. It stays false after the
        /// parameterless constructor, or when the product code is neither an item nor a roll type.
        /// </summary>
        private bool _isCosted;
        /// <summary>
        /// Because this is [ThreadStatic], every instance running on the same thread shares it, and
        /// the last writer wins.
        /// </summary>
        [ThreadStatic]
        private static bool _isRollGood;
        /// <summary>
        /// Loaded by the constructor for item product codes, and read and updated by the item
        /// posting steps.
        /// </summary>
        private ItemInventory _itemInventory;
        /// <summary>
        /// Loaded by the constructor for roll product codes, and read and updated by the roll
        /// posting steps.
        /// </summary>
        private RollInventory _rollInventory;
        /// <summary>
        /// Loaded at the start of PostNonTransferItem or PostNonTransferRoll, so the journal,
        /// adjustment, history and inventory steps all read the same soft reserve.
        /// </summary>
        private double _softReserveTotal;

        #region Properties

        /// <summary>
        /// The parameters this instance posts with. The constructor reads them once to pick and
        /// load the record.
        /// </summary>
        public InventoryAdjustmentParameters AdjParams
        {
            get { return _adjParameters; }
            set { _adjParameters = value; }
        }

        /// <summary>
        /// The item being adjusted. It is null unless the product code is an item type.
        /// </summary>
        public ItemInventory InItem
        {
            get { return _itemInventory; }
            set { _itemInventory = value; }
        }

        /// <summary>
        /// The roll being adjusted. It is null unless the product code is a roll type.
        /// </summary>
        public RollInventory InRoll
        {
            get { return _rollInventory; }
            set { _rollInventory = value; }
        }

        #endregion Properties

        /// <summary>
        /// Leaves every record unloaded and _isCosted false, so GenerateAdjustments on this
        /// instance reports a non-costed error or fails on the null AdjParams.
        /// </summary>
        public InventoryAdjustments()
        {
            AdjParams = null;

            InItem = null;
        }

        /// <summary>
        /// Loads the record named by SeqNum and decides costing from its Inv_Num. AdjParams must be
        /// non-null here, because its ProductCode is read right away.
        /// </summary>
        public InventoryAdjustments(InventoryAdjustmentParameters inventoryAdjustmentParameters)
        {
            _adjParameters = inventoryAdjustmentParameters;

            _isCosted = false;

            if (ProdCode.InvType(AdjParams.ProductCode).Equals(InventoryType.Item))
            {
                _isRollGood = false;

                _itemInventory = ItemInventory.Get(_adjParameters.SeqNum);

                if (!string.IsNullOrWhiteSpace(InItem.Inv_Num))
                {
                    _isCosted = true;
                }
            }

            // This is checked separately from the item test, so a product code that maps to
            // neither type leaves both records null.
            if (ProdCode.InvType(AdjParams.ProductCode).Equals(InventoryType.Roll))
            {
                _isRollGood = true;

                _rollInventory = RollInventory.Get(_adjParameters.SeqNum);

                if (!string.IsNullOrWhiteSpace(InRoll.Inv_Num))
                {
                    _isCosted = true;
                }
            }
        }

        /// <summary>
        /// Returns a result list rather than throwing. Lock failures, a non-costed record and
        /// exceptions all come back as entries in that list.
        /// </summary>
        public OperationResponseList GenerateAdjustments()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, "GenerateAdjustments");
            // The ERRM setting is read fresh on every run. PostInvAdj and both non-transfer paths
            // depend on it.
            _isERRM = DbLogon.SystemConfiguration.CommonSettings.ERRM;

            LockEntry le = null;

            try
            {
                // _isRollGood is set again here because another instance on the same thread may
                // have changed it since this constructor ran.
                _isRollGood = ProdCode.InvType(AdjParams.ProductCode).Equals(InventoryType.Roll);

                if (!_isRollGood)
                {
                    // Items are locked by both the roll/item number and the item sequence number,
                    // so other sequences of the same item number remain free.
                    var lockResult = DbLogon.RecordLocking.Lock(LockType.Item, AdjParams.RollItemNum, AdjParams.ItemSeqNum, null);

                    le = lockResult.LockEntry;

                    if (le != null)
                    {
                        if (_isCosted)
                        {
                            #region Item is Costed

                            // Only TransferType.Unknown posts anything on this branch. The other
                            // transfer types fall through without adding a result.
                            switch (AdjParams.TransferType)
                            {
                                case TransferType.Unknown:
                                    res.AddResults(PostNonTransferItem());

                                    break;

                                case TransferType.AnotherRoll:

                                    break;

                                case TransferType.ItemInventory:

                                    break;

                                case TransferType.RemoveFromInventory:

                                    break;

                                case TransferType.AnotherStore:

                                    break;

                                default:

                                    break;
                            }

                            #endregion Item is Costed
                        }
                        else
                        {
                            // A non-costed item with an AnotherStore transfer returns with no
                            // error and no posting.
                            if (!AdjParams.TransferType.Equals(TransferType.AnotherStore)) // Not costed
                            {
                                res.AddResult("GenerateAdjustments", "Quantity Adjustments cannot be made to non-costed Items");
                            }
                        }

                        // The lock is released once the switch or message step completes. The
                        // posting methods catch their own exceptions, so control normally reaches
                        // this line.
                        DbLogon.RecordLocking.UnLock(le);
                    }
                    else
                    {
                        res.AddResult("GenerateAdjustments", "Could not lock item");
                    }
                }

                if (_isRollGood)
                {
                    // Rolls are locked by roll number alone and have no sequence component.
                    var lockResult = DbLogon.RecordLocking.Lock(LockType.Roll, AdjParams.RollItemNum, null, null);

                    le = lockResult.LockEntry;

                    if (le != null)
                    {
                        if (_isCosted)
                        {
                            #region Roll is Costed

                            switch (AdjParams.TransferType)
                            {
                                case TransferType.Unknown:
                                    res.AddResults(PostNonTransferRoll());

                                    break;

                                case TransferType.AnotherRoll:

                                    break;

                                case TransferType.ItemInventory:

                                    break;

                                case TransferType.RemoveFromInventory:

                                    break;

                                case TransferType.AnotherStore:

                                    break;

                                default:

                                    break;
                            }

                            #endregion Roll is Costed
                        }
                        else
                        {
                            // A non-costed roll with an AnotherStore transfer returns with no
                            // error and no posting.
                            if (!AdjParams.TransferType.Equals(TransferType.AnotherStore)) // Not costed
                            {
                                res.AddResult("GenerateAdjustments", "Quantity Adjustments cannot be made to non-costed Rolls");
                            }
                        }

                        DbLogon.RecordLocking.UnLock(le);
                    }
                    else
                    {
                        res.AddResult("GenerateAdjustments", "Could not lock roll");
                    }
                }
            }
            catch (Exception ex)
            {
                res.AddResult("GenerateAdjustments", ex);
            }

            return res;
        }

        /// <summary>
        /// Posts in this order: optional journal, InvAdj row, then item inventory, then item
        /// history. Each later step runs only while the result holds no error.
        /// </summary>
        private OperationResponseList PostNonTransferItem()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                if (InItem != null)
                {
                    // Fetched before the journal and InvAdj steps, which compute the change from
                    // the old Qty_Avail less this reserve.
                    _softReserveTotal = SoftResv.GetSoftReserveTotal(InItem.Pr_Code, InItem.Item_Num, InItem.SeqNum);

                    if (_isCosted)
                    {
                        if (_isERRM)
                        {
                            // Journal entries are posted immediately only under ERRM. PostInvAdj
                            // marks the row to match.
                            res.AddResults(LProcessJournal("ORIGINAL"));
                        }

                        res.AddResults(PostInvAdj());
                    }

                    if (!res.IsError)
                    {
                        // This inventory update must come after PostInvAdj and the journal,
                        // because both read the old Qty_Avail that this step overwrites.
                        res.AddResults(PostItemInventory());
                        if (!res.IsError)
                        {
                            // History runs after the inventory save, so it records the new
                            // Qty_Avail.
                            res.AddResults(PostItemHistory());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.AddResult("PostNonTransferItem", ex);
            }

            return res;
        }

        /// <summary>
        /// Sets Qty_Used so that Qty_Avail ends up equal to the new available amount plus the soft
        /// reserve. For example, with Qty_Rcvd 100, Qty_Resv 10, soft reserve 5 and new available
        /// 60, Qty_Used = 25 and Qty_Avail = 65.
        /// </summary>
        private OperationResponseList PostItemInventory()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                // Read again here, so this step uses the current soft reserve even if it changed
                // after PostNonTransferItem read it.
                _softReserveTotal = SoftResv.GetSoftReserveTotal(InItem.Pr_Code, InItem.Item_Num, InItem.SeqNum);

                InItem.Qty_Used = InItem.Qty_Rcvd - InItem.Qty_Resv - _softReserveTotal - AdjParams.NewAmountAvailable;
                InItem.Qty_Avail = InItem.Qty_Rcvd - InItem.Qty_Resv - InItem.Qty_Used;

                res.AddResults(InItem.Save(false));
            }
            catch (Exception ex)
            {
                res.AddResult("PostItemInventory", ex);
            }

            return res;
        }

        /// <summary>
        /// Writes one "B" history row. The adjustment type's description is stored in the Supplier
        /// column.
        /// </summary>
        private OperationResponseList PostItemHistory()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                var historyItem = new ItemHst();

                historyItem.Item_Num = InItem.Item_Num;
                historyItem.Inv_Number = AdjParams.InvoiceNumber;
                historyItem.Trans_Date = AdjParams.AdjustmentDate;
                historyItem.Trans_Type = "B";
                historyItem.Qty = AdjParams.AdjustmentAmount; // Adjustment amount, positive or negative
                historyItem.Qty_Avail = InItem.Qty_Avail;
                // For example, with the new Qty_Avail 65 and Grs_Cost 2.00, CurrentValue is
                // 130.00.
                historyItem.Grs_Cost = MathHelper.RoundCost(InItem.Grs_Cost);
                historyItem.CurrentValue = MathHelper.RoundCost(historyItem.Qty_Avail * historyItem.Grs_Cost);
                historyItem.SeqNum = InItem.SeqNum;
                historyItem.PoNumber = InItem.PONumber;
                historyItem.AdjustmentID = AdjParams.AdjustmentTypeSequenceNumber;
                // GetAdjustmentType reads _isRollGood, which is false on this path, so a reserved
                // type gets a leading "*".
                historyItem.Supplier = GetAdjustmentType(AdjParams.AdjustmentTypeSequenceNumber);

                res.AddResults(historyItem.Save(false));
            }
            catch (Exception ex)
            {
                res.AddResult("PostItemInventory", ex);
            }

            return res;
        }

        private OperationResponseList ItemTransferToAnotherItem()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            return res;
        }

        /// <summary>
        /// The roll order differs from the item order: history is written before the inventory
        /// update, because PostRollHistory needs the old Amt_Avail.
        /// </summary>
        private OperationResponseList PostNonTransferRoll()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                if (InRoll != null)
                {
                    // The roll soft reserve lookup uses the product code and roll number only,
                    // with no sequence number.
                    _softReserveTotal = SoftResv.GetSoftReserveTotal(InRoll.Pr_Code, InRoll.Roll_Num);

                    if (_isCosted)
                    {
                        if (_isERRM)
                        {
                            res.AddResults(LProcessJournal("ORIGINAL"));
                        }
                        res.AddResults(PostInvAdj());
                    }

                    if (!res.IsError)
                    {
                        // This must run before PostRollInventory, which overwrites Amt_Avail.
                        res.AddResults(PostRollHistory());
                        if (!res.IsError)
                        {
                            res.AddResults(PostRollInventory());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.AddResult("PostNonTransferRoll", ex);
            }

            return res;
        }

        /// <summary>
        /// Uses the same arithmetic as PostItemInventory with Beg_Length in place of Qty_Rcvd. For
        /// example, Beg_Length 500, Amt_Resv 20, soft reserve 0 and new available 300 give Amt_Used
        /// 180 and Amt_Avail 300.
        /// </summary>
        private OperationResponseList PostRollInventory()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                _softReserveTotal = SoftResv.GetSoftReserveTotal(InRoll.Pr_Code, InRoll.Roll_Num);

                InRoll.Amt_Used = InRoll.Beg_Length - InRoll.Amt_Resv - _softReserveTotal - AdjParams.NewAmountAvailable;

                InRoll.Amt_Avail = InRoll.Beg_Length - InRoll.Amt_Resv - InRoll.Amt_Used;

                res.AddResults(InRoll.Save(false));
            }
            catch (Exception ex)
            {
                res.AddResult("PostRollInventory", ex);
            }

            return res;
        }

        /// <summary>
        /// Records the roll's state before the change. Beg_Length holds the old available amount,
        /// and Amt_Used holds the amount removed net of the soft reserve.
        /// </summary>
        private OperationResponseList PostRollHistory()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                var historyRoll = new RollHst();

                historyRoll.Status = "D";
                historyRoll.Del_Date = AdjParams.AdjustmentDate;
                // Del_Date and Date_Rcvd both take the adjustment date, while Trans_Date takes the
                // current time.
                historyRoll.Date_Rcvd = AdjParams.AdjustmentDate;
                historyRoll.Inv_Num = AdjParams.InvoiceNumber;
                historyRoll.Line_Num = 0;
                historyRoll.Roll_Num = InRoll.Roll_Num;
                historyRoll.Job_Name = "*ADJ*";
                historyRoll.Beg_Length = InRoll.Amt_Avail; // old value
                // For example, with old Amt_Avail 400, soft reserve 20 and new available 300, the
                // amount is 80, rounded to 2 places and then passed through ClosestInch.
                historyRoll.Amt_Used = UnitQuantityConversionHelper.ClosestInch(MathHelper.Round(InRoll.Amt_Avail - _softReserveTotal - AdjParams.NewAmountAvailable, 2));
                historyRoll.Remarks = "ROLL ADJUSTMENT";
                historyRoll.Trans_Date = Date.Now;
                historyRoll.Grs_Cost = InRoll.Grs_Cost;
                historyRoll.AdjustmentID = AdjParams.AdjustmentTypeSequenceNumber;
                // GetAdjustmentType reads _isRollGood, which is true on this path, so a reserved
                // type gets a trailing " *ADJ*". The result is stored in Cust_Name.
                historyRoll.Cust_Name = GetAdjustmentType(AdjParams.AdjustmentTypeSequenceNumber);

                res.AddResults(historyRoll.Save(false));
            }
            catch (Exception ex)
            {
                res.AddResult("PostRollHistory", ex);
            }

            return res;
        }

        /// <summary>
        /// Builds one InvAdj row from whichever record is loaded. It runs before the inventory
        /// update, so Qty_Avail and Amt_Avail still hold their old values here.
        /// </summary>
        private OperationResponseList PostInvAdj()
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            try
            {
                var adjRow = new InvAdj();

                if (!_isRollGood)
                {
                    #region IsItem

                    adjRow.Store_Loc = InItem.Store;
                    adjRow.Pr_Code = InItem.Pr_Code;
                    adjRow.Invent_Num = InItem.Item_Num;
                    adjRow.ItemSeqNum = InItem.SeqNum;
                    adjRow.Supplier = InItem.Supplier;
                    adjRow.StyleItem = InItem.Style;
                    adjRow.ColorDesc = InItem.Color;
                    adjRow.AP_Invoice_Num = InItem.Inv_Num;
                    adjRow.Invent_Rcvd_Date = InItem.Date_Rcvd;
                    adjRow.Adj_Date = AdjParams.AdjustmentDate;
                    adjRow.Adj_Desc = "AVAILABLE ADJUSTMENT";
                    // A negative Adj_Amt means stock was reduced. For example, old Qty_Avail 80,
                    // soft reserve 5 and new available 60 give 60 - 75 = -15.
                    adjRow.Adj_Amt = MathHelper.Round(AdjParams.NewAmountAvailable - (InItem.Qty_Avail - _softReserveTotal), 2);
                    // The sign is flipped, so the example's -15 at a cost of 2.00 gives a GrossMat
                    // of 30.00.
                    adjRow.GrossMat = MathHelper.RoundCost(InItem.Grs_Cost * -adjRow.Adj_Amt);
                    adjRow.Unit_Cost = MathHelper.RoundCost(InItem.Grs_Cost);
                    adjRow.OldUnitCost = MathHelper.RoundCost(InItem.Grs_Cost);
                    adjRow.AdjustmentID = AdjParams.AdjustmentTypeSequenceNumber;

                    #endregion IsItem
                }

                if (_isRollGood)
                {
                    #region IsRoll

                    adjRow.Store_Loc = InRoll.Store;
                    adjRow.Pr_Code = InRoll.Pr_Code;
                    adjRow.Invent_Num = InRoll.Roll_Num;
                    // Rolls have no item sequence, so 0 is stored.
                    adjRow.ItemSeqNum = 0;
                    adjRow.Supplier = InRoll.Supplier;
                    adjRow.StyleItem = InRoll.Style;
                    adjRow.ColorDesc = InRoll.Color;
                    adjRow.AP_Invoice_Num = InRoll.Inv_Num;
                    adjRow.Invent_Rcvd_Date = InRoll.Date_Rcvd;
                    adjRow.Adj_Date = AdjParams.AdjustmentDate;
                    adjRow.Adj_Desc = "AVAILABLE ADJUSTMENT";

                    var widthFactor = UnitQuantityConversionHelper.GetWidth(InRoll.Width);

                    // Required converstion of inches becasue everything is done in yards.
                    adjRow.Adj_Amt = MathHelper.Round((AdjParams.NewAmountAvailable - (InRoll.Amt_Avail - _softReserveTotal)) * widthFactor / 9.0d, 4);

                    // Unlike the item branch, this is rounded to 2 places with Round instead of
                    // RoundCost.
                    adjRow.GrossMat = MathHelper.Round(InRoll.Grs_Cost * -adjRow.Adj_Amt, 2);
                    adjRow.Unit_Cost = MathHelper.RoundCost(InRoll.Grs_Cost);
                    adjRow.OldUnitCost = MathHelper.RoundCost(InRoll.Grs_Cost);
                    adjRow.AdjustmentID = AdjParams.AdjustmentTypeSequenceNumber;

                    #endregion IsRoll
                }

                // Under ERRM the journal was already posted by LProcessJournal before this row is
                // saved, so the row is flagged false. Otherwise it is flagged true.
                if (_isERRM)
                {
                    adjRow.PostatJournalClose = false;
                }
                else
                {
                    adjRow.PostatJournalClose = true;
                }

                res.AddResults(adjRow.Save(false));
            }
            catch (Exception ex)
            {
                res.AddResult("PostInvAdj", ex);
            }

            return res;
        }

        /// <summary>
        /// Builds a pair of journal entries for the change in available amount and posts them
        /// together as one batch. For rolls, the amount comes from InRoll and its own Grs_Cost; for
        /// items, it comes from inCost.
        /// </summary>
        private OperationResponseList LProcessJournal(int inStore, string inPC, string inItemNum, int inSeqNum, double inCost, string inType)
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            var batch = new JournalBatchPostings();
            double RO_forRoll_Qty = 0;
            double IO_item_qty = 0;
            double newJournalAmount = 0;

            try
            {
                var je = new Journal();

                if (_isRollGood)
                {
                    // Need to convert yards to inches because rolls are in inches.
                    var widthFactor = UnitQuantityConversionHelper.GetWidth(InRoll.Width);

                    // This is the same roll quantity formula as PostInvAdj, so the journal and the
                    // InvAdj row agree on quantity and amount.
                    RO_forRoll_Qty = MathHelper.Round((AdjParams.NewAmountAvailable - (InRoll.Amt_Avail - _softReserveTotal)) * widthFactor / 9.0d, 4);

                    je.Trans_Amt = MathHelper.Round(InRoll.Grs_Cost * -RO_forRoll_Qty, 2);
                    newJournalAmount = je.Trans_Amt;
                    je.Trans_Date = AdjParams.AdjustmentDate;
                    je.PONumber = InRoll.PONumber;
                    je.BOL = "";
                    je.Supplier = InRoll.Supplier;
                }
                else
                {
                    // This is the same item change as the InvAdj Adj_Amt. It is negative when the
                    // available amount drops.
                    IO_item_qty = MathHelper.Round((AdjParams.NewAmountAvailable - (InItem.Qty_Avail - _softReserveTotal)), 2);

                    je.Trans_Amt = MathHelper.RoundCost(inCost * -IO_item_qty);

                    if (inType.Equals("ROLLITEM"))
                    {
                        je.Trans_Amt = newJournalAmount;
                    }

                    je.Trans_Date = AdjParams.AdjustmentDate;
                    je.PONumber = InItem.PONumber;
                    je.BOL = InItem.LadingNum;
                    je.Supplier = InItem.Supplier;
                }

                je.Store_Loc = inStore;
                // The product code is converted to a short and used as the sub-account.
                je.Sub_Act = inPC.ConvertType<short>();
                je.Description = "INVENTORY ADJUSTMENTS";
                je.RollItem_Num = inItemNum;
                je.ItemSeqNum = inSeqNum;

                // For costed records with "ORIGINAL", the INV entry is a credit and the COM copy
                // is a debit. Any other inType reverses both.
                if (_isCosted)
                {
                    je.Comment = "ADJ INV-COSTED";
                    if (inType.Equals("ORIGINAL"))
                    {
                        je.Trans_Type = "C";
                    }
                    else
                    {
                        je.Trans_Type = "D";
                    }
                    je.Act_Code = "INV";

                    batch.Add(je);

                    // The COM entry is built from je, so it carries the same amount, date, store
                    // and references. Only Trans_Type and Act_Code are changed afterwards.
                    var jeCost = new Journal(je, true);
                    if (inType.Equals("ORIGINAL"))
                    {
                        jeCost.Trans_Type = "D";
                    }
                    else { jeCost.Trans_Type = "C"; }
                    jeCost.Act_Code = "COM";

                    batch.Add(jeCost);
                }
                else
                {
                    // Non-costed records use the IIU and AIC accounts instead of INV and COM.
                    je.Comment = "ADJ INV-UNCOSTED";
                    if (inType.Equals("ORIGINAL"))
                    {
                        je.Trans_Type = "D";
                    }
                    else
                    {
                        je.Trans_Type = "C";
                    }
                    je.Act_Code = "IIU";

                    batch.Add(je);

                    var jeCost = new Journal(je, true);
                    if (inType.Equals("ORIGINAL"))
                    {
                        jeCost.Trans_Type = "D";
                    }
                    else { jeCost.Trans_Type = "C"; }
                    jeCost.Act_Code = "AIC";

                    batch.Add(jeCost);
                }

                // Both entries go out in one Post call, and any failure is added to the returned
                // list.
                res.AddResults(batch.Post());
            }
            catch (Exception ex)
            {
                res.AddResult("LProcessJournal", ex);
            }

            return res;
        }

        /// <summary>
        /// Passes the loaded record's store, product code, number, sequence and gross cost to the
        /// full overload. Rolls pass sequence 0.
        /// </summary>
        private OperationResponseList LProcessJournal(string inType)
        {
            var res = new OperationResponseList(ModelOperation.Save, false, this);

            if (!_isRollGood)
            {
                res.AddResults(LProcessJournal(InItem.Store, InItem.Pr_Code, InItem.Item_Num, InItem.SeqNum, InItem.Grs_Cost, inType));
            }

            if (_isRollGood)
            {
                res.AddResults(LProcessJournal(InRoll.Store, InRoll.Pr_Code, InRoll.Roll_Num, 0, InRoll.Grs_Cost, inType));
            }

            return res;
        }

        /// <summary>
        /// Returns the description for an adjustment type. An empty string comes back when no row
        /// matches or when any error occurs. When the Reserved bit is set, the description is
        /// marked: items get a leading "*" and rolls get a trailing " *ADJ*". The choice depends on
        /// the static _isRollGood.
        /// </summary>
        public static string GetAdjustmentType(int inSeqNum)
        {
            string tmp = "";

            try
            {
                // An exception at any point, including a null description column, is caught below
                // and yields an empty string.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The column order matters here: index 1 is AdjDesc and index 3 is Reserved,
                    // as read below.
                    cmd.CommandText = "Select [SeqNum],[AdjDesc],[AdjType],[Reserved],[Inactive] FROM dbo.AdjustmentType with (nolock) Where SeqNum = @P1";
                    cmd.AddWithValue("@P1", inSeqNum);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is used.
                        if (reader.Read())
                        {
                            if (reader.GetBoolean(3))
                            {
                                if (!_isRollGood)
                                {
                                    tmp = "*" + reader.GetString(1);
                                }
                                else
                                {
                                    tmp = reader.GetString(1) + " *ADJ*";
                                }
                            }
                            else
                            {
                                tmp = reader.GetString(1);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                tmp = "";
            }

            return tmp;
        }
    }
}
