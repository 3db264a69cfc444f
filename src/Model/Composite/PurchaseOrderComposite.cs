using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Locking;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// A composite model representing a purchase order.
    /// </summary>
    public class PurchaseOrderComposite : AbstractCompositeModel, ICommentRecSeqnumProvider, ILockable, IAttachmentParameterProvider
    {

        #region CONSTRUCTORS

        private PurchaseOrderComposite()
        {
            ForOrder = "";
            ForOrderLine = 0;

            PurchaseOrder = null;
            ShipTo = null;
            InvSku = null;
            Note = null;
            Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Creates a new PO for the specified orderLine
        /// </summary>
        /// <param name="order"></param>
        /// <param name="orderLine"></param>
        private PurchaseOrderComposite(Order order, OrderLine orderLine)
        {

            //pricelist
            Product pricelist = Product.Get(orderLine.PriceListSeqNum, false, false, false, 0);

            // Service lines have no colour, so no colour is looked up for them. The roll and item
            // branches below dereference pricelistColor and assume the colour exists.
            Color pricelistColor = null;
            if (orderLine.InventoryTypeFlag != InventoryType.Service)
            {
                pricelistColor = pricelist.GetColor(orderLine.ColorSeqNum);
            }

            PurchaseOrder = new PurOrder();
            PurchaseOrder.Supplier = orderLine.Supplier;
            PurchaseOrder.OrderDate = Zenlavo.Model.Types.Date.Now;
            PurchaseOrder.StyleItem = orderLine.Style;
            PurchaseOrder.ColorDesc = orderLine.Color;            
            PurchaseOrder.AmtOrdered = orderLine.Qty;
            PurchaseOrder.AmtRecevied = 0;
            PurchaseOrder.Units = orderLine.Units;
            PurchaseOrder.Pr_Code = orderLine.Pr_Code;
            PurchaseOrder.SideMark = order.CustomerLastName;
            PurchaseOrder.QuotedPrice = orderLine.Net_Cost;
            PurchaseOrder.Status = "O";
            PurchaseOrder.SerialNo = orderLine.SerialNo;
            PurchaseOrder.ItemSeqNum = orderLine.ItemSeqNum;
            PurchaseOrder.Store_Loc = order.Store;
            PurchaseOrder.ColorSeqNum = orderLine.ColorSeqNum;
            PurchaseOrder.Stock = false;
            PurchaseOrder.PriceListSeqNum = orderLine.PriceListSeqNum;
            // The price list may be missing. The item branch below still reads
            // pricelist.ItemLength unguarded, though.
            if(pricelist != null)
            {
                PurchaseOrder.Manufacturer = pricelist.Manufacturer;
                PurchaseOrder.PrivateStyle = pricelist.Private_Style;
                PurchaseOrder.PrivLabelCo = pricelist.PrivSupplier;
                PurchaseOrder.SupStyleNum = pricelist.StyleNum;
                PurchaseOrder.PrivStyleNum = pricelist.PrivStyleNum;  
                PurchaseOrder.Collection = pricelist.Collection;
                PurchaseOrder.PrivCollection = pricelist.PrivCollection;                 
            }

            if(orderLine.InventoryTypeFlag == InventoryType.Roll)
            {
                PurchaseOrder.Width = orderLine.Width;
                // The roll length is derived from the ordered quantity and width according to the
                // product code's units.
                PurchaseOrder.PoLength = Zenlavo.Utility.UnitQuantityConversionHelper.GetLength(orderLine.Pr_Code, orderLine.Qty, orderLine.Width);
                // New roll POs default to cut ("C"). Item length and width stay blank because
                // rolls carry dimensions in Width and PoLength.
                PurchaseOrder.RollCut = "C";
                PurchaseOrder.ItemLength = "";
                PurchaseOrder.ItemWidth = "";
                PurchaseOrder.PrivColorNum = pricelistColor.PrivColorNum;
                PurchaseOrder.SupColorNum = pricelistColor.ColorNum;
                PurchaseOrder.PrivateColor = pricelistColor.PrivateColor;
            }
            else if(orderLine.InventoryTypeFlag == InventoryType.Item)
            {
                if(pricelist != null)
                {
                    // Item dimensions come from the price list text fields, and a value that will
                    // not convert falls back to 0.
                    PurchaseOrder.Width = Zenlavo.Utility.Utilities.ConvertType<double>(pricelist.ItemWidth, 0);
                    PurchaseOrder.PoLength = Zenlavo.Utility.Utilities.ConvertType<double>(pricelist.ItemLength, 0);
                }
                else
                {
                    PurchaseOrder.Width = 0;
                    PurchaseOrder.PoLength = 0;
                }
                
                PurchaseOrder.RollCut = "";
                PurchaseOrder.ItemLength = pricelist.ItemLength;
                PurchaseOrder.ItemWidth = pricelist.ItemWidth;
                PurchaseOrder.PrivColorNum = pricelistColor.PrivColorNum;
                PurchaseOrder.SupColorNum = pricelistColor.ColorNum;
                PurchaseOrder.PrivateColor = pricelistColor.PrivateColor;
            }
            else if(orderLine.InventoryTypeFlag == InventoryType.Service)
            {
                PurchaseOrder.Width = 0;
                PurchaseOrder.PoLength = 0;
                PurchaseOrder.RollCut = "";
                PurchaseOrder.ItemLength = "";
                PurchaseOrder.ItemWidth = "";
                PurchaseOrder.PrivColorNum = "";
                PurchaseOrder.SupColorNum = "";
                PurchaseOrder.PrivateColor = "";
            }


            //SKU
            //inventory sku
            InvSku = new Inv_SKU();
            InvSku.Item_Num = "";
            // The SKU keys stay blank or 0 here and are filled in Save, once the PO number and
            // item sequence are known.
            InvSku.Seq_Num = 0;
            InvSku.ColorSeqNum = orderLine.ColorSeqNum;

            InvSku.PricelistSeqNum = orderLine.PriceListSeqNum; 
            InvSku.SameDLReq = true;
            //
            SKU sku = SKU.GetFromColorSeqNum(PurchaseOrder.ColorSeqNum);
            if (sku != null)
            {
                InvSku.SKU = sku.SkuValue;
                InvSku.UPC = sku.UPC;
                InvSku.SenderID = sku.SenderID;
            }

            // Setting ForOrder and ForOrderLine is what makes Save treat the insert as coming from
            // an order.
            ForOrder = order.Inv_Num;
            ForOrderLine = orderLine.Line_Num;
        }


        /// <summary>
        /// Creates a composite for the specified purchase order
        /// </summary>
        /// <param name="purOrder">the purchase order</param>
        /// <param name="loadComments">whether to load comments or not</param>
        /// <param name="loadAttachments">whether to load attachments or not</param>
        public PurchaseOrderComposite(PurOrder purOrder, bool loadComments = true, bool loadAttachments = true)
            :this()
        {
            PurchaseOrder = purOrder;

            if(loadComments)
            {
                Note = new CommentsBuffer(CommentType.PurchaseOrder, this);
            }

            if(loadAttachments)
            {
                Attachments = Attachment.List(this);
            }

            // The ship-to and SKU are always loaded, even when comments and attachments are
            // skipped.
            ShipTo = POShipTo.Get(purOrder.PoNum, purOrder.PoLine);

            InvSku = Inv_SKU.Get(PurchaseOrder);
        }

        #endregion

        #region Implementing supporting interfaces

        #region ICommentRecSeqnumProvider

        /// <summary>
        /// The Comment Record Sequence number of the underlying PurOrder
        /// </summary>
        public int CommentRecordSeqNum
        {
            get { return PurchaseOrder.CommentRecordSeqNum; }
        }

        #endregion

        #region ILockable

        /// <summary>
        /// The underlying PurOrder's lock type
        /// </summary>
        public LockType LockType
        {
            get { return PurchaseOrder.LockType; }
        }

        /// <summary>
        /// The underlying PurOrder's lock value 1
        /// </summary>
        public object LockValue1
        {
            get { return PurchaseOrder.LockValue1; }
        }

        /// <summary>
        /// The underlying PurOrder's lock value 2
        /// </summary>
        public object LockValue2
        {
            get { return PurchaseOrder.LockValue2; }
        }

        /// <summary>
        /// The underlying PurOrder's lock value 3
        /// </summary>
        public object LockValue3
        {
            get { return PurchaseOrder.LockValue3; }
        }

        #endregion

        #region IAttachmentParameterProvider

        /// <summary>
        /// The underlying PurOrder's picture group.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get { return PurchaseOrder.AttachmentPictureGroup; }
        }

        /// <summary>
        /// Whether the underlying PurOrder has valid params.
        /// </summary>
        public bool HasValidParams
        {
            get { return PurchaseOrder.HasValidParams; }
        }

        /// <summary>
        /// The underlying PurOrder's first attachment param.
        /// </summary>
        public string AttachmentParam1
        {
            get { return PurchaseOrder.AttachmentParam1; }
        }

        /// <summary>
        /// The underlying PurOrder's second attachment param.
        /// </summary>
        public string AttachmentParam2
        {
            get { return PurchaseOrder.AttachmentParam2; }
        }

        /// <summary>
        /// The underlying PurOrder's third attachment param.
        /// </summary>
        public string AttachmentParam3
        {
            get { return PurchaseOrder.AttachmentParam3; }
        }

        #endregion

        #endregion

        #region Properties


        /// <summary>
        /// The purchase order
        /// </summary>
        public PurOrder PurchaseOrder { get; private set; }


        /// <summary>
        /// the PO number of the PO - may be empty or null if it is a new PO.
        /// </summary>
        public string PONumber
        {
            get { return PurchaseOrder.PoNum; }
        }

        /// <summary>
        /// The PO number line of the PO - may be 0 of it is a new PO.
        /// </summary>
        public int POLine
        {
            get { return PurchaseOrder.PoLine; }
        }

        /// <summary>
        /// The Invoice Num (Key) for the order (A or O)
        /// </summary>
        public string ForOrder { get; set; }

        /// <summary>
        /// The Line_Num of the order line
        /// </summary>
        public int ForOrderLine { get; set; }


        /// <summary>
        /// The status of the PO
        /// </summary>
        public PurchaseOrderStatus Status
        {
            // Status is derived from the raw status together with who ordered and took the PO and
            // its number, not from the status code alone.
            get { return PurchaseOrderStatusHelper.GetStatus(PurchaseOrder.Status, PurchaseOrder.OrderedBy, PurchaseOrder.TakenBy, PurchaseOrder.PoNum, PurchaseOrder.PoLine); }
            set { PurchaseOrder.Status = value.ToDatabaseString(); }
        }

        /// <summary>
        /// The full PO number of the PO
        /// </summary>
        public string FullPONumber
        {
            get { return PurOrder.FormatPurchaseOrderNumber(PONumber, POLine); }
        }

        /// <summary>
        /// The ship to info of the po
        /// </summary>
        public POShipTo ShipTo { get; set; }

        /// <summary>
        /// The inventory sku for the PO
        /// </summary>
        public Inv_SKU InvSku { get; set; }

        /// <summary>
        /// The inventory type of the PO
        /// </summary>
        public InventoryType InventoryType
        {
            get
            {
                return ProdCode.InvType(PurchaseOrder.Pr_Code);
            }
        }

        /// <summary>
        /// the note of the PO
        /// </summary>
        public CommentsBuffer Note { get; private set; }

        /// <summary>
        /// The attachments for the po
        /// </summary>
        public List<Attachment> Attachments { get; private set; }

        #endregion

        #region AbstractCompositeModel

        /// <summary>
        /// Indicates if the model exists in the dabase, or is an insert
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return PurchaseOrder.ExistsInDatabase; }
        }


        /// <summary>
        /// Indicates if the underlying model will be treated as an insert or an update
        /// The determining factor is whether or not the model exists in the datbase.
        /// </summary>
        public override bool IsInsert
        {
            get { return PurchaseOrder.IsInsert; }
        }

        /// <summary>
        /// A friendly name for the underlying record - used in validation when describing errors.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return PurchaseOrder.DefaultFriendlyName; }
        }

        /// <summary>
        /// A friendly name for the underlying record's identity - used in validation when describing errors.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return PurchaseOrder.DefaultFriendlyIdentity; }
        }

        /// <summary>
        /// Gets the underlying data validator chain.
        /// </summary>
        /// <returns>The underlying data validator chain.</returns>
        public override IDataValidator GetDataValidator()
        {
            // The ship-to validator is added only when a ship-to exists. The SKU is never
            // validated here.
            PurchaseOrderCompositeValidator valid = new PurchaseOrderCompositeValidator(this);
            valid.AddValidator(PurchaseOrder.GetDataValidator());
            if (ShipTo != null)
            {
                valid.AddValidator(ShipTo.GetDataValidator());
            }
            return valid;
        }


        /// <summary>
        /// Saves the model and all submodels.
        /// </summary>
        /// <param name="skipValidation">whether or not to skip data validation</param>
        /// <returns>the operation response list</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList responseList = new OperationResponseList(operation, skipValidation, this);

            // Every write in Save shares this one command and transaction. Each sub-save is passed
            // true, which the calls here use as a skip-validation flag, because the composite
            // validator already covered them.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                LockEntry orderLockEntry=null, ourLockEntry=null, rollItemLockEntry = null;
                List<LockEntry> orderLockEntries = new List<LockEntry>();

                try
                {
                    // Locks are taken on the same command, so lock records belong to this
                    // transaction.
                    DbLogon.BeginTransation(cmd);


                    //do special steps for inserts.


                    if (operation == ModelOperation.Insert)
                    {
                        bool fromOrder = false;
                        Order o = null;
                        OrderLine ol = null;

                        //if we have specified an order and line, we are getting this PO 
                        //from a particular order
                        if (String.IsNullOrWhiteSpace(ForOrder) == false && ForOrderLine > 0)
                        {
                            fromOrder = true;

                            //retrieve the order
                            Header h = Header.Get(ForOrder, InvoiceType.OriginalInvoice);

                            if (h != null)
                            {
                                o = new Order(h, false, false);
                                ol = o.GetLine(ForOrderLine);
                            }


                            //attempt to lock the order
                            LockResults results = DbLogon.RecordLocking.Lock(o, true, cmd);

                            if (results.OwnLock)
                            {
                                //save the lock
                                orderLockEntry = results.LockEntry;
                            }
                            else
                            {
                                responseList.AddResult("Save", "Could not lock order: " + ForOrder);
                            }


                        }

                        if (responseList.IsError == false)
                        {

                            //set the po num and line if needed
                            //set for existing order if applicable
                            if (String.IsNullOrWhiteSpace(PONumber))
                            {
                                if (fromOrder)
                                {
                                    //it is an existing order - use the order number as the 
                                    //po number. This is the only way we will ever look up PO's for orders.
                                    PurchaseOrder.PoNum = ForOrder;
                                }
                                else
                                {
                                    //it is not an existing order,
                                    //normal behavior.
                                    PurchaseOrder.PoNum = DbLogon.SystemConfiguration.InventorySettings.NextPurchaseOrderNumber();
                                }

                                //get the next line - will only be 1 right now because we can't tie multiple
                                //po's to an order.
                                PurchaseOrder.PoLine = DbLogon.SystemConfiguration.InventorySettings.NextPurchaseOrderLine(PurchaseOrder.PoNum);
                            }

                            //common possible po's and extra records
                            //create the ship to 
                            if (fromOrder)
                            {
                                ShipTo = POShipTo.Create(o, PurchaseOrder.PoNum, PurchaseOrder.PoLine);                                
                            }

                            //inventory record updates based upon inventory type
                            if (InventoryType == InventoryType.Roll)
                            {
                                //set the records like vb.
                                PurchaseOrder.ItemLength = "";
                                PurchaseOrder.ItemWidth = "";
                                PurchaseOrder.ItemNum = PurOrder.FormatPurchaseOrderNumber(PurchaseOrder.PoNum, PurchaseOrder.PoLine);
                                PurchaseOrder.ItemSeqNum = 0;

                            }
                            else if (InventoryType == InventoryType.Service)
                            {
                                PurchaseOrder.ItemLength = "";
                                PurchaseOrder.ItemWidth = "";
                                PurchaseOrder.ItemSeqNum = 0;
                                // A service PO stores its formatted full PO number in SupColorNum,
                                // and its SKU later uses the full PO number as its item number.
                                PurchaseOrder.SupColorNum = PurOrder.FormatPurchaseOrderNumber(PurchaseOrder.PoNum, PurchaseOrder.PoLine);
                            }
                            else if (InventoryType == InventoryType.Item)
                            {
                                //just generate the next item sequence number for the item.
                                PurchaseOrder.ItemSeqNum = ItemInventory.GetNextItemSeqNumber(PurchaseOrder.ItemNum);
                            }

                            // Status is forced to open on every insert, whatever the caller set.
                            PurchaseOrder.Status = "O";

                            //validate save po, save it
                            Product p = null;
                            if (skipValidation == false)
                            {
                                IDataValidator val = GetDataValidator();
                                responseList.Validation = val.Validate(operation);
                            }

                            if (responseList.IsError == false)
                            {
                                responseList.AddResults(PurchaseOrder.Save(true));
                            }

                            //get the pricelist
                            p = Product.Get(PurchaseOrder.PriceListSeqNum, false, false, false, 0);

                            //validate save inv_ssk, save it
                            //here we could possibly need to create an inventory sk
                            if (responseList.IsError == false)
                            {
                                //set sku keys
                                if (InventoryType == InventoryType.Service)
                                {
                                    InvSku.Item_Num = PurchaseOrder.FullPurchaseOrderNumber;
                                }
                                else
                                {
                                    InvSku.Item_Num = PurchaseOrder.ItemNum;
                                }

                                //get pricelist fob point in case its empty
                                if(String.IsNullOrWhiteSpace(InvSku.FOBPoint) && p != null)
                                {
                                    InvSku.FOBPoint = p.FOBPoint;
                                }


                                if (InventoryType == InventoryType.Roll || InventoryType == InventoryType.Service)
                                {
                                    InvSku.Seq_Num = 0;
                                }
                                else
                                {
                                    InvSku.Seq_Num = PurchaseOrder.ItemSeqNum;
                                }

                                InvSku.PricelistSeqNum = PurchaseOrder.PriceListSeqNum;
                                InvSku.ColorSeqNum = PurchaseOrder.ColorSeqNum;

                                //look up sku for colorseqnum
                                SKU sku = SKU.GetFromColorSeqNum(PurchaseOrder.ColorSeqNum);
                                if (sku != null)
                                {
                                    InvSku.SKU = sku.SkuValue;
                                    InvSku.UPC = sku.UPC;
                                    InvSku.SenderID = sku.SenderID;
                                }

                                responseList.AddResults(InvSku.Save(true));
                            }



                            if (responseList.IsError == false)
                            {
                                if (InventoryType == InventoryType.Roll)
                                {
                                    RollInventory r = new RollInventory(PurchaseOrder, p);

                                    //if we are from an order - immediately increase the amt_resv and decrease amt_avail of the roll
                                    //set the po cost to the still owed amount.
                                    if (fromOrder)
                                    {
                                        // Stock raised for an order is reserved straight away.
                                        // Example: a roll PO for an order line of 30 moves 30 from
                                        // Amt_Avail to Amt_Resv, and the received cost becomes the
                                        // quoted price.
                                        r.Amt_Resv += ol.RollLength;
                                        r.Amt_Avail -= ol.RollLength;
                                        r.Received_Cost = PurchaseOrder.QuotedPrice;
                                    }

                                    responseList.AddResults(r.Save(true));

                                    if(responseList.IsError == false)
                                    {
                                        //add the roll history
                                        RollHst rollHst = new RollHst(PurchaseOrder, r, fromOrder);
                                        responseList.AddResults(rollHst.Save(true));

                                        //if we are from an order add the roll history transactions.
                                        if(responseList.IsError == false && fromOrder && o != null && ol != null)
                                        {
                                            RollHst rollHstPOtruck = new RollHst(rollHst, true);
                                            rollHstPOtruck.Status = "O";
                                            rollHstPOtruck.Inv_Num = ForOrder;
                                            rollHstPOtruck.Line_Num = (short)ForOrderLine;
                                            rollHstPOtruck.Job_Name = o.Job_Name;
                                            rollHstPOtruck.Cust_Name = o.Cust_Name;
                                            rollHstPOtruck.Amt_Used = ol.RollLength; 
                                            rollHstPOtruck.CustLineSeqNum = ol.SeqNum; 
                                            rollHstPOtruck.Remarks = "SOLD PO TRUCK";
                                            responseList.AddResults(rollHstPOtruck.Save(true));

                                            //umdate the orderline history
                                            //we need to special update the order line to have everything it needs from this po.
                                            ol.UpdateFromPurchaseOrder(PurchaseOrder, true);
                                            responseList.AddResults(o.Save(true));
                                        }
                                    }
                                }
                                else if (InventoryType == InventoryType.Item)
                                {
                                    ItemInventory i = new ItemInventory(PurchaseOrder, p, fromOrder);
                                    responseList.AddResults(i.Save(true));

                                    if(responseList.IsError == false)
                                    {
                                        ItemHst itemHst = new ItemHst(PurchaseOrder, i, ol, fromOrder);
                                        responseList.AddResults(itemHst.Save(true));

                                        //if we are from an order add the item history transactions.
                                        if(responseList.IsError == false && fromOrder)
                                        {
                                            ItemHst itemHstPOtruck = new ItemHst(itemHst, true);
                                            itemHstPOtruck.Trans_Type = "J";
                                            itemHstPOtruck.Supplier = o.Cust_Name;
                                            itemHstPOtruck.Qty_Avail = 0;
                                            itemHstPOtruck.CurrentValue = 0;
                                            itemHstPOtruck.Inv_Number = ForOrder;
                                            itemHstPOtruck.Remarks = "SOLD PO TRUCK";
                                            responseList.AddResults(itemHstPOtruck.Save(true));

                                            //umdate the orderline history
                                            //we need to special update the order line to have everything it needs from this po.
                                            ol.UpdateFromPurchaseOrder(PurchaseOrder, true);
                                            responseList.AddResults(o.Save(true));
                                        }
                                    }
                                }
                            }


                        }
                    }
                    else if(!IsInsert && (PurchaseOrder.StatusFlag == PurchaseOrderStatus.Open || PurchaseOrder.StatusFlag == PurchaseOrderStatus.BackOrdered))
                    {
                        //the po exists in the database, lock it and update all records
                        //except for the amt ordered, received, and status flags.


                        //get any orders tied into this po
                        List<Tuple<string, int>> orders = new List<Tuple<string, int>>();
                        LockResults results = null;
                        if (responseList.IsError == false)
                        {
                            // Every order tied to this PO's inventory key is locked before
                            // anything is written. If any lock fails, the error stops the
                            // parent-item lock and the save, and the finally block releases the
                            // locks that were taken.
                            orders = GetOrdersForPo(PurchaseOrder.ItemNum, PurchaseOrder.ItemSeqNum);

                            foreach (Tuple<string, int> item in orders)
                            {
                                results = DbLogon.RecordLocking.Lock(LockType.Header, item.Item1, null, null, true, cmd);

                                if (results.OwnLock)
                                {
                                    orderLockEntries.Add(results.LockEntry);
                                }
                                else
                                {
                                    responseList.AddResult("Save", "Could not lock order: " + item.Item1);
                                }

                            }
                        }

                        //lock the parent inventory item
                        if(responseList.IsError == false)
                        {
                            // The parent roll is locked by item number only, while an item is
                            // locked by item number plus sequence number, matching how each
                            // inventory record is keyed.
                            if (InventoryType == InventoryType.Roll)
                            {
                                results = DbLogon.RecordLocking.Lock(LockType.Roll, PurchaseOrder.ItemNum, null, null, true, cmd);

                                if (results.OwnLock)
                                {
                                    rollItemLockEntry = results.LockEntry;
                                }
                                else
                                {
                                    responseList.AddResult("Save", "Could not roll inventory: " + PurchaseOrder.ItemNum);
                                }
                            }
                            else if(InventoryType == InventoryType.Item)
                            {
                                results = DbLogon.RecordLocking.Lock(LockType.Item, PurchaseOrder.ItemNum, PurchaseOrder.ItemSeqNum, null, true, cmd);

                                if (results.OwnLock)
                                {
                                    rollItemLockEntry = results.LockEntry;
                                }
                                else
                                {
                                    responseList.AddResult("Save", $"Could not lock item inventory: {PurchaseOrder.ItemNum} {PurchaseOrder.ItemSeqNum}");
                                }
                            }
                        }


                        //revert all fields that we do not want to update on the purchase order.
                        PurchaseOrder.RevertValue("Supplier");
                        PurchaseOrder.RevertValue("PrivLabelCo");
                        PurchaseOrder.RevertValue("PrivateStyle");
                        PurchaseOrder.RevertValue("PrivateColor");
                        PurchaseOrder.RevertValue("StyleItem");
                        PurchaseOrder.RevertValue("ColorDesc");
                        PurchaseOrder.RevertValue("Units");
                        PurchaseOrder.RevertValue("SupStyleNum");
                        PurchaseOrder.RevertValue("SupColorNum");
                        PurchaseOrder.RevertValue("PrivateStyle");
                        PurchaseOrder.RevertValue("PrivColorNum");
                        InvSku.RevertValue("SKU");
                        InvSku.RevertValue("FOBPoint");
                        InvSku.RevertValue("Manf_SKU");
                        PurchaseOrder.RevertValue("Width");
                        PurchaseOrder.RevertValue("AmtOrdered");
                        PurchaseOrder.RevertValue("AmtRecevied");
                        PurchaseOrder.RevertValue("Status");
                        PurchaseOrder.RevertValue("UserReal1");
                        PurchaseOrder.RevertValue("TimesPrinted");                    
 
                        //validate
                        if(skipValidation == false)
                        {
                            IDataValidator val = GetDataValidator();
                            responseList.Validation = val.Validate(operation);
                        }

                        //save
                        if(responseList.IsError == false)
                        {
                            responseList.AddResults(PurchaseOrder.Save(true));

                            //update corresponding orders
                            foreach(Tuple<string, int> item in orders)
                            {
                                // Orders are reloaded here rather than reused from the lock step.
                                // A missing order or line is skipped silently and does not raise
                                // an error.
                                Order o;
                                OrderLine ol;

                                o = Order.Get(OrderTypeFlag.Order, item.Item1, false, false);
                                if (o != null)
                                {
                                     ol = o.GetLine(item.Item2);
                                     if(ol != null)
                                     {
                                        ol.UpdateFromPurchaseOrder(PurchaseOrder, false);
                                        responseList.AddResults(o.Save(true));
                                     }
                                }
                            }


                            //get the partent inventory item and update it
                            if(InventoryType == InventoryType.Roll)
                            {
                                RollInventory r = RollInventory.Get(PurchaseOrder.ItemNum);

                                if(r != null)
                                {
                                    r.UpdateFromPurchaseOrder(PurchaseOrder);
                                    responseList.AddResults(r.Save(true));
                                }
                            }
                            else if(InventoryType == InventoryType.Item)
                            {
                                ItemInventory i = ItemInventory.Get(PurchaseOrder.ItemNum, PurchaseOrder.ItemSeqNum);

                                if (i != null)
                                {
                                    i.UpdateFromPurchaseOrder(PurchaseOrder);
                                    responseList.AddResults(i.Save(true));
                                }
                            }




                            // The SKU is saved only after the PO, orders and parent inventory all
                            // saved without error.
                            if (responseList.IsError == false)
                            {
                                responseList.AddResults(InvSku.Save(true));
                            }

                        }
                    }



                    //these are always applicable
                    if (responseList.IsError == false)
                    {
                        // The ship-to always takes the PO's final number and line, which for
                        // inserts are only assigned earlier in this method.
                        if (ShipTo != null)
                        {
                            ShipTo.PO_Num = PONumber;
                            ShipTo.Line_Num = POLine;
                            responseList.AddResults(ShipTo.Save(true));
                        }

                        if (Note != null)
                        {
                            responseList.AddResults(Note.Save(true));
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    // Exceptions are turned into an error result rather than rethrown, so the
                    // finally block sees IsError and rolls back the transaction.
                    responseList.AddResult("Save", ex);
                }
                finally
                {
                    // Each lock is released only if it was actually taken; a failed lock leaves
                    // its entry null, so nothing is released for it.
                    if(orderLockEntry != null)
                    {
                        DbLogon.RecordLocking.UnLock(orderLockEntry, cmd);
                    }

                    if(ourLockEntry != null)
                    {
                        DbLogon.RecordLocking.UnLock(ourLockEntry, cmd);
                    }

                    if(rollItemLockEntry != null)
                    {
                        DbLogon.RecordLocking.UnLock(rollItemLockEntry, cmd);
                    }

                    if(orderLockEntries != null && orderLockEntries.Count > 0)
                    {
                        foreach(LockEntry entry in orderLockEntries)
                        {
                            DbLogon.RecordLocking.UnLock(entry, cmd);
                        }
                    }

                    // Commit or roll back happens only after every lock entry has been released on
                    // the same command. Any error recorded anywhere in the save, including a
                    // caught exception, rolls back the whole save.
                    if (responseList.IsError == false)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return responseList;
        }


        /// <summary>
        /// Retrieves the orders associated with this po - as a list of Tuples
        /// of Invoice Num, Line Num 
        /// </summary>
        /// <param name="rollItemNum"></param>
        /// <param name="seqnum"></param>
        /// <returns></returns>
        private List<Tuple<string, int>> GetOrdersForPo(string rollItemNum, int seqnum)
        {
            List<Tuple<string, int>> orders = new List<Tuple<string, int>>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {               
                // Orders are matched by the PO's inventory key (roll/item number plus item
                // sequence number), not by PO number, so every order line that points at the same
                // roll or item is returned. DISTINCT drops repeated invoice and line pairs. NOLOCK
                // reads outside the caller's transaction and can see uncommitted rows.
                cmd.CommandText = @"SELECT DISTINCT [Inv_Num],[Line_Num] FROM [dbo].[CustLine] WITH(NOLOCK) 
                              WHERE [Roll_Item_Num]=@Roll_Item_Num AND [ItemSeqNum]=@ItemSeqNum";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Roll_Item_Num", rollItemNum);
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ItemSeqNum", seqnum);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        orders.Add(new Tuple<string, int>(reader.GetString(0), reader.GetInt16(1)));
                    }
                }
            }

            return orders;
        }


        /// <summary>
        /// Deletes the whole purchase order
        /// </summary>
        /// <param name="skipValidation">whether or not to skip the validation</param>
        /// <returns>the operation results</returns>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                try
                {
                    //transation
                    DbLogon.BeginTransation(cmd);

                    //validation
                    if (skipValidation == false)
                    {
                        IDataValidator val = GetDataValidator();
                        responseList.Validation = val.Validate(ModelOperation.Delete);
                    }

                    // The ship-to and note are deleted before the PO itself. The SKU, inventory
                    // and history records are not deleted here.
                    if (responseList.IsError == false)
                    {
                        //do the delete from here on down the chain.
                        if (ShipTo != null)
                        {
                            responseList.AddResults(ShipTo.Delete(true));
                        }

                        if (Note != null)
                        {
                            responseList.AddResults(Note.Delete(true));
                        }

                        responseList.AddResults(PurchaseOrder.Delete(true));
                    }
                }
                catch (Exception ex)
                {
                    responseList.AddResult("Delete", ex);
                }
                finally
                {                  
                    if (responseList.IsError == false)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return responseList;
        }

        /// <summary>
        /// Refreshes the object with the current database values.
        /// The default behavior is to retrieve the model with the 'Get' method
        /// specific with its primary key for the model's IDENT property.
        /// Override this for more tailored behavior.
        /// </summary>
        /// <returns>True if the model was successfully refreshed</returns>
        public override bool Refresh()
        {
            bool successful = true;

            // Every part is refreshed even after one fails, and the result is true only if all
            // succeeded.
            successful &= PurchaseOrder.Refresh();

            if (ShipTo != null)
            {
                successful &= ShipTo.Refresh();
            }

            if (Note != null)
            {
                successful &= Note.Refresh();
            }

            return successful;
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Gets the string representation of this composite
        /// </summary>
        /// <returns>the string reperestantion</returns>
        public override string ToString()
        {
            return PurOrder.FormatPurchaseOrderNumber(PurchaseOrder.PoNum, PurchaseOrder.PoLine);
        }

        #endregion

        #region General Static Methods


        /// <summary>
        /// Creates a purchase order composite that is a template for an order line
        /// </summary>
        /// <param name="invoiceNumber"></param>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        public static Tuple<PurchaseOrderComposite, string> CreateTemplateForOrder(string invoiceNumber, int lineNumber)
        {
            Tuple<PurchaseOrderComposite, string> result = null;

            LockEntry entry = null;
            try
            {
                Order o = Order.Get(OrderTypeFlag.Order, invoiceNumber, false, false);
                OrderLine ol = null;

                if (o != null)
                {
                    // The order stays locked only while the template is built and is released in
                    // the finally block, so the returned composite holds no lock. Save locks the
                    // order again.
                    LockResults results = DbLogon.RecordLocking.Lock(o, true);
                    if (results.OwnLock)
                    {
                        entry = results.LockEntry; 
                        ol = o.GetLine(lineNumber);
                        if (ol != null)
                        {
                            // A missing line yields a null result rather than a tuple with a
                            // message.
                            result = new Tuple<PurchaseOrderComposite, string>(new PurchaseOrderComposite(o, ol), "");
                        }
                    }
                    else
                    {
                        result = new Tuple<PurchaseOrderComposite, string>(null, "Could not lock order: " + invoiceNumber);
                    }
                }
                else
                {
                    result = new Tuple<PurchaseOrderComposite, string>(null, string.Format("Could not find order - line: {0} - {1}", invoiceNumber, lineNumber));
                }
            }
            catch (Exception ex)
            {
                result = new Tuple<PurchaseOrderComposite, string>(null, "Error generating purchase order template " + ex.Message);
            }
            finally
            {
                if (entry != null)
                {
                    DbLogon.RecordLocking.UnLock(entry);
                }
            }

            return result;
        }



        /// <summary>
        /// Retrieves a composite with specified full PO number.
        /// </summary>
        /// <param name="fullPoNumber">the full po number (PO-70 or 70-1)</param>
        /// <param name="includeComments">whether to load the comments or not</param>
        /// <param name="includeAttachments">whether to load attachments or not</param>
        /// <returns>the PO composite</returns>
        public static PurchaseOrderComposite Get(string fullPoNumber, bool includeComments = true, bool includeAttachments = true)
        {
            PurchaseOrderComposite composite = null;

            PurOrder purOrder = PurOrder.Get(fullPoNumber);
            if (purOrder != null)
            {
                composite = new PurchaseOrderComposite(purOrder, includeComments, includeAttachments);
            }

            return composite;
        }


        /// <summary>
        /// Retrieves a PO composite with the specified PO number and line
        /// </summary>
        /// <param name="poNumber">the PO number</param>
        /// <param name="poLine">the PO line</param>
        /// <param name="includeComments">whether or not to include comments</param>
        /// <param name="includeAttachments">whether or not to include
        /// attachments</param>
        /// <returns>the PO composite</returns>
        public static PurchaseOrderComposite Get(string poNumber, int poLine, bool includeComments = true, bool includeAttachments = true)
        {
            PurchaseOrderComposite composite = null;

            PurOrder purOrder = PurOrder.Get(poNumber, poLine);
            if (purOrder != null)
            {
                composite = new PurchaseOrderComposite(purOrder, includeComments, includeAttachments);
            }

            return composite;
        }


        /// <summary>
        /// Retrieves a list of Purchase Order Composites that match the specified find.
        /// </summary>
        /// <param name="purchaseOrderFind">the find to use</param>
        /// <param name="includeComments">whether or not to include comments</param>
        /// <param name="includeAttachments">whether or not to include attachments</param>
        /// <returns>the list of composites</returns>
        public static List<PurchaseOrderComposite> Find(PurchaseOrderFind purchaseOrderFind, bool includeComments = true, bool includeAttachments = true)
        {
            List<PurchaseOrderComposite> composites = new List<PurchaseOrderComposite>();

            // Every composite is loaded separately, so each PO found also costs its own ship-to
            // and SKU queries.
            List<PurOrder> orders = PurOrder.Find(purchaseOrderFind);
            foreach (PurOrder order in orders)
            {
                composites.Add(new PurchaseOrderComposite(order, includeComments, includeAttachments));
            }

            return composites;
        }

        #endregion

    }
}
