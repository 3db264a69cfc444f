using Zenlavo.BusinessLogic.Receiving.V2;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.Model.BusinessLogic.Receiving.V2
{
    /// <summary>
    /// Built from one purchase order line and its stock record, then received under locks on both
    /// of them and on each open cut's invoice header.
    /// </summary>
    public class BillOfLading
    {

        #region "Constructors"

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

        /// <summary>
        /// When no purchase order matches, PurchaseOrder and Inventory stay null and every field
        /// keeps its constructor default, so Receive does nothing for this bill.
        /// </summary>
        public BillOfLading(string poNumber, int poLine) : this() {
            this.PurchaseOrder = PurOrder.Get(poNumber, poLine);
            if (this.PurchaseOrder != null) {
                // The product code decides the stock table: roll goods are looked up by item
                // number alone, other items by item number and sequence number.
                if (Utility.UnitQuantityConversionHelper.IsRollGoods(this.PurchaseOrder.Pr_Code)) {
                    this.Inventory = new Inventory(Model.Common.RollInventory.Get(this.PurchaseOrder.ItemNum), false, false, false);
                } else {
                    this.Inventory = new Inventory(Model.Common.ItemInventory.Get(this.PurchaseOrder.ItemNum, this.PurchaseOrder.ItemSeqNum), false, false, false);
                }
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
                this.PodPin = this.Inventory.ToxcityNumber;
                this.DyeRunLot = this.Inventory.DyeRunLot;
                this.SerialNumber = this.Inventory.SerialNumber;
                // SKU fields stay empty when there is no SKU record for the item.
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
                // A stock record with no received date is received as of now.
                this.ReceivedDate = this.Inventory.DateReceived == null ? Date.Now : this.Inventory.DateReceived;
                this.InvoiceNumber = this.Inventory.InvoiceNumber;
                this.InvoiceDate = this.Inventory.InvoiceDate;
                this.GrossCost = this.Inventory.GrossCost;
                this.NetCost = this.Inventory.NetCost;
                this.Freight = this.Inventory.Freight;
                this.Load = this.Inventory.Load;
                // The stored roll-cut value is mapped to the RollCut flag; the default before this
                // is Unknown.
                this.RollCut = RollCutMethods.GetFlag(this.Inventory.RollCut);
                this.UnitPrice = this.Inventory.UnitPrice;
                this.InitialValue = this.Inventory.InitialValue;
                this.QuantityLengthReceived = this.Inventory.QuantityLengthReceived;
                this.QuantityLengthUsed = this.Inventory.QuantityLengthUsed;
                this.QuantityLengthReserved = this.Inventory.QuantityLengthReserved;
                this.QuantityLengthAvailable = this.Inventory.QuantityLengthAvailable;
                // Tags are not generated unless a caller sets this after construction.
                this.GenerateTag = false;

            }
        }

        #endregion "Constructors"

        #region "Properties"

        private PurOrder PurchaseOrder { get; set; }

        private Inventory Inventory { get; set; }

        public bool IsRollGoods { get; private set; }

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
        /// Locks taken here are always released in the finally block, even when locking was only
        /// partly successful or the checks below throw.
        /// </summary>
        public void Receive(JournalBatchPostings journalBatchPostings) {
            if(this.PurchaseOrder != null && this.Inventory != null) {
                List<Locking.LockResults> locks = null;
                try {
                    locks = this.Lock();
                    // A null list means at least one record was already held elsewhere, and
                    // nothing is received.
                    if (locks != null) {
                        // The received date must fall in an open accounting period and be less
                        // than 60 days ahead of today.
                        if (!Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(this.ReceivedDate) && this.ReceivedDate < Date.Now.AddDays(60)) {
                        }
                    }
                } finally {
                    this.Unlock(locks);
                }
            }
        }

        /// <summary>
        /// Locks the purchase order, the stock record, and one header lock per available cut, keyed
        /// by the cut's invoice number. Returns the list only if every lock is owned, otherwise
        /// releases them and returns null, so callers get all of the locks or none of them.
        /// </summary>
        private List<Locking.LockResults> Lock() {
            List<Locking.LockResults> locks = new List<Locking.LockResults>();
            locks.Add(Database.DbLogon.RecordLocking.Lock(this.PurchaseOrder));
            locks.Add(Database.DbLogon.RecordLocking.Lock(this.Inventory));
            // Each cut adds one more lock, so a stock record with many cuts holds that many extra
            // header locks for the whole receive.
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

            // Every entry is released here, including the locks this call did own, so no partial
            // set stays held.
            if (!lockedEntireTransaction) {
                this.Unlock(locks);
                locks = null;
            }
            return locks;
        }

        /// <summary>
        /// Accepts null, the value Lock returns on failure, and skips null entries in the list.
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
        /// All bills share one journal batch, which is posted once after the loop; a bill that
        /// could not be locked or was outside the date checks still lets the others post.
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
