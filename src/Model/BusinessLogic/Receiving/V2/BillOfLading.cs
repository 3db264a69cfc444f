/*
 * Loads a purchase order line and its stock record into a set of editable receiving fields, then
 * writes those fields back to receive the stock. The constructor reads the line, picks roll or
 * item stock from the line's product code, and copies the stock record's values into the public
 * properties for a caller to adjust. The static Receive runs each bill against one shared journal
 * batch and posts it once at the end. For each bill, Receive locks the line, the stock record and
 * each available cut's invoice header, and checks the accounting period and date. Only then does
 * it save the stock, update the line and, with ERRM on, add a debit and credit pair.
 */
using Zenlavo.BusinessLogic.Receiving.V2;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.Model.BusinessLogic.Receiving.V2
{
    public class BillOfLading
    {

        #region "Constructors"

        /// <summary>
        /// Sets every string to empty and every number to zero, leaving only the two dates and the
        /// order and stock references null; a bill whose line is not found keeps exactly these
        /// values.
        /// </summary>
        private BillOfLading() {
            this.PurchaseOrder = null;
            this.IsRollGoods = false;
            this.Store = 0;
            this.ProductCode = "";
            this.Manufacturer = "";
            this.Supplier = "";
            this.PrivateSupplier = "";
            this.PurchaseOrderNumber = "";
            this.PurchaseOrderLine = 0;
            this.PrivateStyleItem = "";
            this.PrivateStyleItemNumber = "";
            this.PrivateColor = "";
            this.PrivateColorNumber = "";
            this.Collection = "";
            this.PrivateCollection = "";
            this.FiberType = 0;
            this.StyleType = 0;
            this.ColorType = 0;
            this.Quality = 0;
            this.Backing = 0;
            this.PriceCode = "";
            this.Construction = "";
            this.Country = 0;
            this.Units = "";
            this.SeqNum = 0;
            this.SystemRefNumber = 0;
            this.Length = 0;
            this.Width = 0;
            this.PileHeight = 0;
            this.PileWeight = 0;
            this.PodPin = "";
            this.DyeRunLot = "";
            this.SerialNumber = "";
            this.SKU = "";
            this.ManuacturerSKU = "";
            this.Sidemark = "";
            this.Location = "";
            this.Comments = "";
            this.UserNumber = 0;
            this.RollLadingNumber = "";
            this.ReceivedBy = "";
            this.ReceivedDate = null;
            this.InvoiceNumber = "";
            this.InvoiceDate = null;
            this.GrossCost = 0;
            this.NetCost = 0;
            this.Freight = 0;
            this.Load = 0;
            this.RollCut = RollCut.Unknown;
            this.QuantityLengthReceived = 0;
            this.QuantityLengthUsed = 0;
            this.QuantityLengthReserved = 0;
            this.QuantityLengthAvailable = 0;
            this.UnitPrice = 0;
            this.InitialValue = 0;
            this.GenerateTag = false;
        }

        public BillOfLading(string poNumber, int poLine) : this() {
            // When no line matches, PurchaseOrder stays null, Inventory is never set, and Receive
            // later does nothing for this bill.
            this.PurchaseOrder = PurOrder.Get(poNumber, poLine);
            if (this.PurchaseOrder != null) {
                // The line's product code decides the kind of stock: roll records are fetched by
                // item number alone, item records by item number and item sequence number.
                if (Utility.UnitQuantityConversionHelper.IsRollGoods(this.PurchaseOrder.Pr_Code)) {
                    this.Inventory = new Inventory(Model.Common.RollInventory.Get(this.PurchaseOrder.ItemNum), false, false, false);
                } else {
                    this.Inventory = new Inventory(Model.Common.ItemInventory.Get(this.PurchaseOrder.ItemNum, this.PurchaseOrder.ItemSeqNum), false, false, false);
                }
                // From here on each field is taken from the stock record rather than the order
                // line, so the caller sees what is already on file and can override it before
                // receiving.
                this.IsRollGoods = this.Inventory.IsRollGoods;
                this.Store = this.Inventory.Store;
                this.ProductCode = this.Inventory.ProductCode;
                this.Manufacturer = this.Inventory.Manufacturer;
                this.Supplier = this.Inventory.Supplier;
                this.PrivateSupplier = this.Inventory.PrivateSupplier;
                this.PurchaseOrderNumber = this.Inventory.PurchaseOrderNumber;
                this.PurchaseOrderLine = this.Inventory.PurchaseOrderLine;
                this.PrivateStyleItem = this.Inventory.Style;
                this.PrivateStyleItemNumber = this.Inventory.PrivateStyleItemNumber;
                this.PrivateColor = this.Inventory.PrivateColor;
                this.PrivateColorNumber = this.Inventory.PrivateColorNumber;
                this.Collection = this.Inventory.Collection;
                this.PrivateCollection = this.Inventory.PrivateCollection;
                this.FiberType = this.Inventory.FiberType;
                this.StyleType = this.Inventory.StyleType;
                this.ColorType = this.Inventory.ColorType;
                this.Quality = this.Inventory.Quality;
                this.Backing = this.Inventory.Backing;
                this.Units = this.Inventory.Units;
                this.Width = this.Inventory.Width;
                this.PileHeight = this.Inventory.PileHeight;
                this.PileWeight = this.Inventory.PileWeight;
                // PodPin is the stock record's ToxcityNumber; ReceiveStock writes it back to the
                // same field.
                this.PodPin = this.Inventory.ToxcityNumber;
                this.DyeRunLot = this.Inventory.DyeRunLot;
                this.SerialNumber = this.Inventory.SerialNumber;
                // SKU and manufacturer SKU come from a separate lookup; when it finds nothing,
                // both stay empty.
                Inv_SKU invSku = Inv_SKU.Get(this.PurchaseOrder.ItemNum, this.PurchaseOrder.ItemSeqNum);
                if (invSku != null) {
                    this.SKU = invSku.SKU;
                    this.ManuacturerSKU = invSku.Manf_SKU;
                }
                this.Sidemark = this.Inventory.Sidemark;
                this.Location = this.Inventory.Location;
                this.Comments = this.Inventory.Comments;
                this.UserNumber = this.Inventory.UserNumber;
                this.RollLadingNumber = this.Inventory.RollLadingNumber;
                this.ReceivedBy = this.Inventory.ReceivedBy;
                // A stock record with no received date gets today, which falls within the 60-day
                // limit checked in Receive.
                this.ReceivedDate = this.Inventory.DateReceived == null ? Date.Now : this.Inventory.DateReceived;
                this.InvoiceNumber = this.Inventory.InvoiceNumber;
                this.InvoiceDate = this.Inventory.InvoiceDate;
                this.GrossCost = this.Inventory.GrossCost;
                this.NetCost = this.Inventory.NetCost;
                this.Freight = this.Inventory.Freight;
                this.Load = this.Inventory.Load;
                // The stock record holds the cut as text; GetFlag turns it into the RollCut flag,
                // and RollCutToString turns it back when saving.
                this.RollCut = RollCutMethods.GetFlag(this.Inventory.RollCut);
                this.UnitPrice = this.Inventory.UnitPrice;
                this.InitialValue = this.Inventory.InitialValue;
                this.QuantityLengthReceived = this.Inventory.QuantityLengthReceived;
                this.QuantityLengthUsed = this.Inventory.QuantityLengthUsed;
                this.QuantityLengthReserved = this.Inventory.QuantityLengthReserved;
                this.QuantityLengthAvailable = this.Inventory.QuantityLengthAvailable;
                this.GenerateTag = false;

            }
        }

        #endregion "Constructors"

        #region "Properties"

        /// <summary>
        /// Null when the constructor found no order line; Receive tests this before doing anything.
        /// </summary>
        private PurOrder PurchaseOrder { get; set; }

        /// <summary>
        /// Set only when PurchaseOrder is found; this is the record ReceiveStock edits and saves.
        /// </summary>
        private Inventory Inventory { get; set; }

        /// <summary>
        /// Fixed by the stock record fetched in the constructor, so callers cannot switch a bill
        /// between roll and item handling.
        /// </summary>
        public bool IsRollGoods { get; private set; }

        /// <summary>
        /// The publicly settable properties are what a caller edits between construction and
        /// Receive; ReceiveStock copies them onto the stock record.
        /// </summary>
        public int Store { get; set; }

        public string ProductCode { get; set; }

        public string Manufacturer { get; set; }

        public string Supplier { get; set; }

        public string PrivateSupplier { get; set; }

        public string PurchaseOrderNumber { get; set; }

        public int PurchaseOrderLine { get; set; }

        public string PrivateStyleItem { get; set; }

        public string PrivateStyleItemNumber { get; set; }

        public string PrivateColor { get; set; }

        public string PrivateColorNumber { get; set; }

        public string Collection { get; set; }

        public string PrivateCollection { get; set; }

        public int FiberType { get; set; }

        public int StyleType { get; set; }

        public int ColorType { get; set; }

        public int Quality { get; set; }

        public int Backing { get; set; }

        public string PriceCode { get; set; }

        public string Construction { get; set; }

        public int Country { get; set; }

        public string Units { get; set; }

        public int SeqNum { get; set; }

        public int SystemRefNumber { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double PileHeight { get; set; }

        public double PileWeight { get; set; }

        public string PodPin { get; set; }

        public string DyeRunLot { get; set; }

        public string SerialNumber { get; set; }

        public string SKU { get; set; }

        public string ManuacturerSKU { get; set; }

        public string Sidemark { get; set; }

        public string Location { get; set; }

        public string Comments { get; set; }

        public double UserNumber { get; set; }

        public string RollLadingNumber { get; set; }

        public string ReceivedBy { get; set; }

        public Date ReceivedDate { get; set; }

        public string InvoiceNumber { get; set; }

        public Date InvoiceDate { get; set; }

        public double GrossCost { get; set; }

        public double NetCost { get; set; }

        public double Freight { get; set; }

        public double Load { get; set; }

        public RollCut RollCut { get; set; }

        public double QuantityLengthReceived { get; set; }

        public double QuantityLengthUsed { get; set; }

        public double QuantityLengthReserved { get; set; }

        public double QuantityLengthAvailable { get; set; }

        public double UnitPrice { get; set; }

        public double InitialValue { get; set; }

        public bool GenerateTag { get; set; }
        #endregion "Properties"

        #region "Locking"

        /// <summary>
        /// Does nothing unless the constructor found both records. Lock returns null when any lock
        /// is held elsewhere, and then the stock is not received. Even with every lock held, stock
        /// is received only when the accounting period for ReceivedDate is open and the date is
        /// less than 60 days ahead of now. The finally block releases whatever Lock kept. Unlock
        /// ignores a null list, which covers the failed-lock case where Lock has already released
        /// its own locks.
        /// </summary>
        public void Receive(JournalBatchPostings journalBatchPostings) {
            if(this.PurchaseOrder != null && this.Inventory != null) {
                List<Locking.LockResults> locks = null;
                try {
                    locks = this.Lock();
                    if (locks != null) {
                        if (!Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(this.ReceivedDate) && this.ReceivedDate < Date.Now.AddDays(60)) {
                            this.ReceiveStock(journalBatchPostings);
                        }
                    }
                } finally {
                    this.Unlock(locks);
                }
            }
        }

        /// <summary>
        /// Writes the bill onto its stock record and adds it to the purchase order line, as the V1
        /// ReceiveRoll and ReceiveItem do. A bill that names no quantity receives what the line
        /// still has open; for rolls the quantity is a length, which the line counts as length
        /// times width over 9. With ERRM on, the value is debited to IIU and credited to AIC in the
        /// shared batch.
        /// </summary>
        private void ReceiveStock(JournalBatchPostings journalBatchPostings) {
            // With no quantity given, the bill takes what the line still has open: ordered 100 and
            // received 40 gives 60. For roll goods that open amount goes through GetLength with
            // the width to become a length.
            if (this.QuantityLengthReceived <= 0) {
                double open = this.PurchaseOrder.AmtOrdered - this.PurchaseOrder.AmtRecevied;
                this.QuantityLengthReceived = this.IsRollGoods ? Utility.UnitQuantityConversionHelper.GetLength(this.ProductCode, open, this.Width) : open;
            }
            // units is the amount in the order line's terms and is used both for the initial value
            // and for the line's received total; for item goods it is the quantity itself.
            double units = this.IsRollGoods ? Utility.UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(this.ProductCode, this.QuantityLengthReceived, this.Width) : this.QuantityLengthReceived;
            // Available is received minus used minus reserved, floored at zero: 60 received, 10
            // used and 5 reserved gives 45, while 60, 50 and 20 gives 0 instead of -10.
            this.QuantityLengthAvailable = System.Math.Max(0, this.QuantityLengthReceived - this.QuantityLengthUsed - this.QuantityLengthReserved);
            // A value the caller supplied is kept; otherwise it is units times net cost to two
            // places, for example 60 units at 2.50 gives 150.00.
            if (this.InitialValue <= 0) {
                this.InitialValue = Utility.MathHelper.Round(units * this.NetCost, 2);
            }
            // Read once, so the stock flag and the journal decision below use the same setting.
            bool errm = Database.DbLogon.SystemConfiguration.CommonSettings.ERRM;

            // The bill's fields overwrite the stock record's, including values the caller left as
            // loaded, before the single save below.
            this.Inventory.Store = this.Store;
            this.Inventory.Manufacturer = this.Manufacturer;
            this.Inventory.Supplier = this.Supplier;
            this.Inventory.PrivateSupplier = this.PrivateSupplier;
            this.Inventory.Style = this.PrivateStyleItem;
            this.Inventory.PrivateStyleItemNumber = this.PrivateStyleItemNumber;
            this.Inventory.PrivateColor = this.PrivateColor;
            this.Inventory.PrivateColorNumber = this.PrivateColorNumber;
            this.Inventory.Collection = this.Collection;
            this.Inventory.PrivateCollection = this.PrivateCollection;
            this.Inventory.FiberType = this.FiberType;
            this.Inventory.StyleType = this.StyleType;
            this.Inventory.ColorType = this.ColorType;
            this.Inventory.Quality = this.Quality;
            this.Inventory.Backing = this.Backing;
            this.Inventory.Units = this.Units;
            this.Inventory.Width = this.Width;
            this.Inventory.PileHeight = this.PileHeight;
            this.Inventory.PileWeight = this.PileWeight;
            this.Inventory.ToxcityNumber = this.PodPin;
            this.Inventory.DyeRunLot = this.DyeRunLot;
            this.Inventory.SerialNumber = this.SerialNumber;
            this.Inventory.SKU = this.SKU;
            this.Inventory.Manf_SKU = this.ManuacturerSKU;
            this.Inventory.Sidemark = this.Sidemark;
            this.Inventory.Location = this.Location;
            this.Inventory.Comments = this.Comments;
            this.Inventory.UserNumber = this.UserNumber;
            this.Inventory.RollLadingNumber = this.RollLadingNumber;
            // A blank ReceivedBy falls back to the logged-on user name in upper case.
            this.Inventory.ReceivedBy = string.IsNullOrWhiteSpace(this.ReceivedBy) ? Database.DbLogon.Username.ToUpper() : this.ReceivedBy;
            this.Inventory.DateReceived = this.ReceivedDate;
            this.Inventory.InvoiceNumber = this.InvoiceNumber;
            this.Inventory.InvoiceDate = this.InvoiceDate;
            this.Inventory.GrossCost = this.GrossCost;
            // ReceivedCost is given the same value as GrossCost.
            this.Inventory.ReceivedCost = this.GrossCost;
            this.Inventory.NetCost = this.NetCost;
            this.Inventory.Freight = this.Freight;
            this.Inventory.Load = this.Load;
            this.Inventory.RollCut = RollCutMethods.RollCutToString(this.RollCut);
            this.Inventory.UnitPrice = this.UnitPrice;
            this.Inventory.InitialValue = this.InitialValue;
            this.Inventory.QuantityLengthReceived = this.QuantityLengthReceived;
            this.Inventory.QuantityLengthUsed = this.QuantityLengthUsed;
            this.Inventory.QuantityLengthReserved = this.QuantityLengthReserved;
            this.Inventory.QuantityLengthAvailable = this.QuantityLengthAvailable;
            // OR-ed with the current flag, so a record already marked keeps its mark even when the
            // setting is now off.
            this.Inventory.ERRM = this.Inventory.ERRM || errm;
            // If the stock record fails to save, the order line is left as it was and no journal
            // entries are added.
            if (this.Inventory.Save(false).IsError) {
                return;
            }

            // The line is satisfied once all it ordered has come in; until then it stays open.
            this.PurchaseOrder.AmtRecevied = Utility.MathHelper.RoundQuantity(RoundType.Quanity, this.PurchaseOrder.Pr_Code, this.PurchaseOrder.AmtRecevied + units);
            // Both sides go through the same rounding for the line's product code before they are
            // compared. With 40 received, 60 more and 100 ordered, 100 >= 100 marks the line
            // satisfied and sets WillAdvise to 0. A short receipt leaves Status unchanged.
            if (this.PurchaseOrder.AmtRecevied >= Utility.MathHelper.RoundQuantity(RoundType.Quanity, this.PurchaseOrder.Pr_Code, this.PurchaseOrder.AmtOrdered)) {
                this.PurchaseOrder.Status = PurchaseOrderStatus.Satisfied.ToDatabaseString();
                this.PurchaseOrder.WillAdvise = 0;
            }
            // Journal entries are added only when the order line saves and ERRM is on; a failed
            // line save still leaves the stock record saved.
            if (!this.PurchaseOrder.Save(true).IsError && errm) {
                // Sub_Act parses ProductCode as a short, so a product code that is not a number in
                // that range makes short.Parse throw here, after both records have been saved.
                Journal debit = new Journal {
                    Act_Code = AccountCode("IIU"),
                    Trans_TypeFlag = JournalTranactionType.Debit,
                    Store_Loc = this.Store,
                    Sub_Act = short.Parse(this.ProductCode),
                    Trans_Amt = this.InitialValue,
                    Description = this.Supplier,
                    Comment = "RECEIVE FROM BOL",
                    Trans_Date = this.ReceivedDate,
                    PONumber = this.PurchaseOrderNumber,
                    RollItem_Num = this.Inventory.Roll_Item_Number,
                    ItemSeqNum = this.Inventory.ItemSeqNum,
                    BOL = this.RollLadingNumber,
                    Supplier = this.Supplier
                };
                journalBatchPostings.Add(debit);
                // The debit goes to the IIU account; the credit is constructed from the debit and
                // then set to the credit type and the AIC account.
                journalBatchPostings.Add(new Journal(debit, true) { Trans_TypeFlag = JournalTranactionType.Credit, Act_Code = AccountCode("AIC") });
            }
        }

        /// <summary>
        /// The account that carries the substitution code, or the code itself when none does.
        /// </summary>
        private static string AccountCode(string code) {
            ChtActs act = ChtActs.GetBySubstCode(code);
            return act != null ? act.ActCode : code;
        }

        /// <summary>
        /// Locks the order line, the stock record, and an invoice header for each available cut on
        /// the stock record. All of them must be held: if any one is not owned, every lock taken
        /// here is released and null is returned, so the caller never works with a partial set.
        /// </summary>
        private List<Locking.LockResults> Lock() {
            List<Locking.LockResults> locks = new List<Locking.LockResults>();
            locks.Add(Database.DbLogon.RecordLocking.Lock(this.PurchaseOrder));
            locks.Add(Database.DbLogon.RecordLocking.Lock(this.Inventory));
            foreach(AvailableLineCuts cut in this.Inventory.GetAvailableCuts()) {
                locks.Add(Database.DbLogon.RecordLocking.Lock(Locking.LockType.Header, cut.InvoiceNumber, null, null));
            }

            bool lockedEntireTransaction = true;
            foreach (Locking.LockResults result in locks) {
                if (!result.OwnLock) {
                    lockedEntireTransaction = false;
                    break;
                }
            }

            if (!lockedEntireTransaction) {
                this.Unlock(locks);
                locks = null;
            }
            return locks;
        }

        /// <summary>
        /// Releases the entry of each non-null result. A null list does nothing, which lets Receive
        /// call this from finally whatever Lock returned.
        /// </summary>
        private void Unlock(List<Locking.LockResults> locks) {
            if(locks != null) {
                foreach(Locking.LockResults result in locks) {
                    if(result != null) {
                        Database.DbLogon.RecordLocking.UnLock(result.LockEntry);
                    }
                }
            }
        }


        #endregion "Locking"

        #region "Static Implementation"

        /// <summary>
        /// All bills share one journal batch, which is posted once after the loop. Bills skipped
        /// for locks or dates add nothing to it, and an exception from any bill leaves the batch
        /// unposted.
        /// </summary>
        public static void Receive(List<BillOfLading> billsOfLading) {
            JournalBatchPostings posting = new JournalBatchPostings();
            foreach (BillOfLading bl in billsOfLading) {
                bl.Receive(posting);
            }
            posting.Post();
        }

        #endregion "Static Implementation"

    }



}
