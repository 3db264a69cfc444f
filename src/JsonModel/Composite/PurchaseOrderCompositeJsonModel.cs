/*
 * Converts a purchase order composite into a flat JSON shape and back again. The public
 * constructor reads the domain composite and copies its fields. It converts quantities, units and
 * cost into display form according to the product code, and flattens the SKU fields. When a PO
 * number is present it also loads the 855 lines and the communication counts. Json.NET rebuilds an
 * instance through the private constructor, which seeds defaults for fields that are absent from
 * the JSON. GenerateModel then writes the values back onto a stored or new record, reversing each
 * display conversion.
 */
namespace Zenlavo.JsonModel.Composite
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Communication.Center;
    using Zenlavo.JsonModel.Common;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Flags;
    using Zenlavo.Utility;

    /// <summary>
    /// Every property has a private setter, so values come only from the two constructors or from
    /// Json.NET filling the [JsonProperty] members after deserialization.
    /// </summary>
    [JsonObject]
    public class PurchaseOrderCompositeJsonModel : ICommunicationsCounts
    {
        /// <summary>
        /// Json.NET calls this private constructor because of [JsonConstructor] and then fills the
        /// properties, so any property missing from the JSON keeps the value set here. Strings
        /// start empty rather than null, enums start at their Unknown member, and dates and nested
        /// objects start null. E855Lines starts as an empty list. HasPDFHistory and
        /// HasOrderTracking start at -1, while the other counts start at 0.
        /// </summary>
        [JsonConstructor]
        private PurchaseOrderCompositeJsonModel()
        {
            PoNumber = "";
            PoLine = 0;

            ForOrder = "";
            ForOrderLine = 0;

            Supplier = "";
            OrderDate = null;
            RequestedShipDate = null;
            StyleItem = "";
            ColorDescription = "";
            Manufacturer = "";
            AmountOrdered = 0;
            AmountRecevied = 0;
            TotalValue = 0;
            Units = "";
            PromiseDate = null;
            ProductCode = "";
            ItemNumber = "";
            Width = 0;
            PoLength = 0;
            RollCut = RollCut.Unknown;
            OrderedBy = "";
            TakenBy = "";
            SideMark = "";
            Comments = "";
            QuotedPrice = 0;
            Status = PurchaseOrderStatus.Unkown;
            TimesPrinted = 0;
            PrivateStyle = "";
            PrivateColor = "";
            PrivateSupplier = "";
            SerialNumber = "";
            ItemSeqNum = 0;
            SupplierStyleNumber = "";
            SupplierColorNumber = "";
            PrivateStyleNumber = "";
            PrivateColorNumber = "";
            ReferenceNumber = "";
            Store = 0;
            ColorSeqNum = 0;
            WillAdvise = false;
            RequestedDeliveryDate = null;
            Stock = false;
            Count850 = 0;
            EC855Update = false;
            PriceListSeqNum = 0;
            SeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            UserDefinedReal = 0;
            IsECPO = false;
            Collection = "";
            PrivateCollection = "";
            ItemLength = 0;
            ItemWidth = 0;
            FreightCarrier = "";
            TrackingNumber = "";
            ShipTo = null;
            Builder = "";
            SubDivision = "";
            Block = "";
            Lot = "";
            UPC = "";
            IDQualifier = "";
            FOBPoint = "";
            SKU = "";
            ManufacturerSKU = "";
            PromoBuy = "";
            RollLimitCodes = "";
            Rush = "";
            DyeLot = "";
            SameDyeLotRequired = false;
            ReserveContractNumber = "";
            RollMinimumLength = 0;
            RollMaximumLength = 0;
            MaximumPieces = 0;
            RollQuantity = 0;
            FootageOrder = false;
            InventoryType = InventoryType.Unknown;
            HeaderInfo = null;
            SupplierInfo = null;
            E855Lines = new List<E855LineCompositeJsonModel>();
            HasNotes = 0;
            HasRemarks = 0;
            HasAttachments = 0;
            HasContacts = 0;
            // These two start at -1, unlike the other counts. They stay at -1 whenever the
            // communication counts are not loaded.
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = 0;
        }

        /// <summary>
        /// Chains to the private constructor first, so every field this body skips keeps its
        /// default. A null purchaseOrder yields an all-default instance. The body reads
        /// purchaseOrder.PurchaseOrder without a check, so that inner record must be present
        /// whenever purchaseOrder is not null.
        /// </summary>
        public PurchaseOrderCompositeJsonModel(Model.Composite.PurchaseOrderComposite purchaseOrder)
            : this()
        {
            if (purchaseOrder != null)
            {
                PoNumber = purchaseOrder.PONumber;
                PoLine = purchaseOrder.POLine;
                Supplier = purchaseOrder.PurchaseOrder.Supplier;
                OrderDate = purchaseOrder.PurchaseOrder.OrderDate;
                StyleItem = purchaseOrder.PurchaseOrder.StyleItem;
                ColorDescription = purchaseOrder.PurchaseOrder.ColorDesc;
                Manufacturer = purchaseOrder.PurchaseOrder.Manufacturer;
                // Stored quantities are changed into display quantities using the product code,
                // and GenerateModel undoes this with AdjustQuantityFromDisplay. The JSON therefore
                // always carries display values, never raw stored ones.
                AmountOrdered = UnitQuantityConversionHelper.AdjustQuantityToDisplay(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.AmtOrdered);
                AmountRecevied = UnitQuantityConversionHelper.AdjustQuantityToDisplay(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.AmtRecevied);
                Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.Units);
                PromiseDate = purchaseOrder.PurchaseOrder.PromiseDate;
                ProductCode = purchaseOrder.PurchaseOrder.Pr_Code;
                ItemNumber = purchaseOrder.PurchaseOrder.ItemNum;
                Width = purchaseOrder.PurchaseOrder.Width;
                PoLength = purchaseOrder.PurchaseOrder.PoLength;
                // The stored roll/cut string is mapped to the RollCut enum here, and GenerateModel
                // maps it back with RollCutToString.
                RollCut = RollCutMethods.GetFlag(purchaseOrder.PurchaseOrder.RollCut);
                OrderedBy = purchaseOrder.PurchaseOrder.OrderedBy;
                TakenBy = purchaseOrder.PurchaseOrder.TakenBy;
                SideMark = purchaseOrder.PurchaseOrder.SideMark;
                Comments = purchaseOrder.PurchaseOrder.Comments;
                QuotedPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.QuotedPrice);
                // Must run after AmountOrdered and QuotedPrice are assigned, because it multiplies
                // their display values. For example, 12.5 ordered at 3.999 gives 49.9875, which is
                // rounded to two places as 49.99. GenerateModel never writes TotalValue back.
                TotalValue = MathHelper.Round(AmountOrdered * QuotedPrice, 2);
                // The status is worked out from the stored status together with OrderedBy,
                // TakenBy, PO number and line, so it is not a plain copy. GenerateModel writes
                // back only the status through ToDatabaseString.
                Status = PurchaseOrderStatusHelper.GetStatus(purchaseOrder.PurchaseOrder.Status, purchaseOrder.PurchaseOrder.OrderedBy, purchaseOrder.PurchaseOrder.TakenBy, purchaseOrder.PurchaseOrder.PoNum, purchaseOrder.PurchaseOrder.PoLine);
                TimesPrinted = purchaseOrder.PurchaseOrder.TimesPrinted;
                PrivateStyle = purchaseOrder.PurchaseOrder.PrivateStyle;
                PrivateColor = purchaseOrder.PurchaseOrder.PrivateColor;
                PrivateSupplier = purchaseOrder.PurchaseOrder.PrivLabelCo;
                SerialNumber = purchaseOrder.PurchaseOrder.SerialNo;
                ItemSeqNum = purchaseOrder.PurchaseOrder.ItemSeqNum;
                SupplierStyleNumber = purchaseOrder.PurchaseOrder.SupStyleNum;
                SupplierColorNumber = purchaseOrder.PurchaseOrder.SupColorNum;
                PrivateStyleNumber = purchaseOrder.PurchaseOrder.PrivStyleNum;
                PrivateColorNumber = purchaseOrder.PurchaseOrder.PrivColorNum;
                ReferenceNumber = purchaseOrder.PurchaseOrder.RefNum;
                Store = purchaseOrder.PurchaseOrder.Store_Loc;
                ColorSeqNum = purchaseOrder.PurchaseOrder.ColorSeqNum;
                // Any nonzero stored value becomes true. GenerateModel writes back 1 or 0, so a
                // stored 2 returns as 1.
                WillAdvise = (purchaseOrder.PurchaseOrder.WillAdvise != 0);
                RequestedDeliveryDate = purchaseOrder.PurchaseOrder.ReqDelDate;
                Stock = purchaseOrder.PurchaseOrder.Stock;
                Count850 = purchaseOrder.PurchaseOrder.Count850;
                EC855Update = purchaseOrder.PurchaseOrder.EC855Update;
                PriceListSeqNum = purchaseOrder.PurchaseOrder.PriceListSeqNum;
                SeqNum = purchaseOrder.PurchaseOrder.SeqNum;
                InsertedBy = purchaseOrder.PurchaseOrder.InsertedBy;
                InsertedDateTime = purchaseOrder.PurchaseOrder.InsertedDateTime;
                LastChangedBy = purchaseOrder.PurchaseOrder.LastChangedBy;
                LastChangedDateTime = purchaseOrder.PurchaseOrder.LastChangedDateTime;
                UserDefinedReal = purchaseOrder.PurchaseOrder.UserReal1;
                IsECPO = purchaseOrder.PurchaseOrder.IsECPO;
                Collection = purchaseOrder.PurchaseOrder.Collection;
                PrivateCollection = purchaseOrder.PurchaseOrder.PrivCollection;
                // The record keeps item length and width as strings, and 0 is passed to
                // ConvertType as the fallback. GenerateModel turns the doubles back into strings
                // with ToString().
                ItemLength = Utilities.ConvertType<double>(purchaseOrder.PurchaseOrder.ItemLength, 0);
                ItemWidth = Utilities.ConvertType<double>(purchaseOrder.PurchaseOrder.ItemWidth, 0);
                FreightCarrier = purchaseOrder.PurchaseOrder.FreightCarrier;
                TrackingNumber = purchaseOrder.PurchaseOrder.TrackingNumber;

                // When the composite has no ship-to, ShipTo stays null from the default
                // constructor.
                if (purchaseOrder.ShipTo != null)
                {
                    ShipTo = new POShipToJsonModel(purchaseOrder.ShipTo);
                }

                // Every SKU-derived field, including RequestedShipDate, comes from InvSku. Without
                // an InvSku they all keep their defaults: empty strings, zeros, false and a null
                // date.
                if (purchaseOrder.InvSku != null)
                {
                    RequestedShipDate = purchaseOrder.InvSku.ReqShipDate;
                    Builder = purchaseOrder.InvSku.Builder;
                    SubDivision = purchaseOrder.InvSku.Subdivision;
                    Block = purchaseOrder.InvSku.Block;
                    Lot = purchaseOrder.InvSku.Lot;
                    UPC = purchaseOrder.InvSku.UPC;
                    IDQualifier = purchaseOrder.InvSku.IdQualifier;
                    FOBPoint = purchaseOrder.InvSku.FOBPoint;
                    SKU = purchaseOrder.InvSku.SKU;
                    ManufacturerSKU = purchaseOrder.InvSku.Manf_SKU;
                    PromoBuy = purchaseOrder.InvSku.PromoBuy;
                    RollLimitCodes = purchaseOrder.InvSku.RollLimitCodes;
                    Rush = purchaseOrder.InvSku.Rush;
                    DyeLot = purchaseOrder.InvSku.DyeLot;
                    SameDyeLotRequired = purchaseOrder.InvSku.SameDLReq;
                    ReserveContractNumber = purchaseOrder.InvSku.Reserve_Num;
                    RollMinimumLength = purchaseOrder.InvSku.RollMin;
                    RollMaximumLength = purchaseOrder.InvSku.RollMax;
                    MaximumPieces = purchaseOrder.InvSku.MaxPieces;
                    RollQuantity = purchaseOrder.InvSku.RollQty;
                    // True only for exactly 1. Any other toggle value becomes false and is written
                    // back as 0 by GenerateModel.
                    FootageOrder = (purchaseOrder.InvSku.Roll_Foot_Toggle == 1);
                }

                // Copied for display only; GenerateModel does not set InventoryType on the
                // composite it returns.
                InventoryType = purchaseOrder.InventoryType;

                // HeaderInfo and SupplierInfo are built after PoNumber and Supplier are assigned
                // above, so they see the copied values rather than the empty defaults.
                HeaderInfo = new HeaderInfo(PoNumber);

                SupplierInfo = new SupplierInfo(Supplier);

                // A null, empty or whitespace PO number skips both lookups. E855Lines then stays
                // the empty list, and the counts keep their defaults of 0, or -1 for PDF history
                // and order tracking.
                if (!String.IsNullOrWhiteSpace(PoNumber))
                {
                    // The 855 lines are looked up by PO number and line, then wrapped as JSON
                    // models.
                    var eight55Lines = Model.Composite.E855LineComposite.Get(PoNumber, PoLine);
                    E855Lines = E855LineCompositeJsonModel.FromList(eight55Lines);
                    // Counts are fetched once for the whole composite and then copied field by
                    // field into the Has* properties.
                    var counts = CommunicationsCenter.GetCounts(purchaseOrder);
                    HasNotes = counts.Notes;
                    HasRemarks = counts.Remarks;
                    HasAttachments = counts.Attachments;
                    HasContacts = counts.Contacts;
                    HasPDFHistory = counts.PdfHistory;
                    HasOrderTracking = counts.OrderTracking;
                    HasInterofficeMail = counts.InterofficMail;
                }

                // ForOrder and ForOrderLine come from the composite itself, not from its inner
                // PurchaseOrder record. GenerateModel sets them back on the composite.
                ForOrder = purchaseOrder.ForOrder;
                ForOrderLine = purchaseOrder.ForOrderLine;
            }
        }

        #region Properties
        /// <summary>
        /// PoNumber and PoLine together pick the 855 lines, and GenerateModel writes both onto the
        /// record even when that record already exists.
        /// </summary>
        [JsonProperty]
        public string PoNumber { get; private set; }

        [JsonProperty]
        public int PoLine { get; private set; }

        [JsonProperty]
        public string ForOrder { get; private set; }

        [JsonProperty]
        public int ForOrderLine { get; private set; }

        [JsonProperty]
        public string Supplier { get; private set; }

        /// <summary>
        /// Dates go through ZenlavoDateConverter in both directions. A null date stays null.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date OrderDate { get; private set; }

        /// <summary>
        /// Uses the same date converter, but its value is read from and written to the SKU record,
        /// not the purchase order record.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date RequestedShipDate { get; private set; }

        [JsonProperty]
        public string StyleItem { get; private set; }

        [JsonProperty]
        public string ColorDescription { get; private set; }

        [JsonProperty]
        public string Manufacturer { get; private set; }

        /// <summary>
        /// Held in display units, as converted through ProductCode. GenerateModel converts it back
        /// before storing.
        /// </summary>
        [JsonProperty]
        public double AmountOrdered { get; private set; }

        [JsonProperty]
        public double AmountRecevied { get; private set; }

        /// <summary>
        /// Derived as AmountOrdered times QuotedPrice in the domain constructor. Any value that
        /// arrives in JSON is carried but ignored by GenerateModel.
        /// </summary>
        [JsonProperty]
        public double TotalValue { get; private set; }

        [JsonProperty]
        public string Units { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date PromiseDate { get; private set; }

        /// <summary>
        /// Drives every unit, quantity and cost conversion in both directions. Changing it between
        /// load and GenerateModel changes how the display values are read back.
        /// </summary>
        [JsonProperty]
        public string ProductCode { get; private set; }

        [JsonProperty]
        public string ItemNumber { get; private set; }

        [JsonProperty]
        public double Width { get; private set; }

        [JsonProperty]
        public double PoLength { get; private set; }

        /// <summary>
        /// The converter is given RollCut.Unknown as an argument, the same value the private
        /// constructor uses as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.RollCut.Unknown)]
        public Zenlavo.Model.Flags.RollCut RollCut { get; private set; }

        [JsonProperty]
        public string OrderedBy { get; private set; }

        [JsonProperty]
        public string TakenBy { get; private set; }

        [JsonProperty]
        public string SideMark { get; private set; }

        [JsonProperty]
        public string Comments { get; private set; }

        /// <summary>
        /// Held as a display cost. GenerateModel reverses it with AdjustCostFromDisplay using the
        /// same ProductCode.
        /// </summary>
        [JsonProperty]
        public double QuotedPrice { get; private set; }

        /// <summary>
        /// Uses the same converter pattern, with PurchaseOrderStatus.Unkown as both the converter
        /// argument and the constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.PurchaseOrderStatus.Unkown)]
        public Model.Flags.PurchaseOrderStatus Status { get; private set; }

        [JsonProperty]
        public int TimesPrinted { get; private set; }

        [JsonProperty]
        public string PrivateStyle { get; private set; }

        [JsonProperty]
        public string PrivateColor { get; private set; }

        [JsonProperty]
        public string PrivateSupplier { get; private set; }

        [JsonProperty]
        public string SerialNumber { get; private set; }

        [JsonProperty]
        public int ItemSeqNum { get; private set; }

        [JsonProperty]
        public string SupplierStyleNumber { get; private set; }

        [JsonProperty]
        public string SupplierColorNumber { get; private set; }

        [JsonProperty]
        public string PrivateStyleNumber { get; private set; }

        [JsonProperty]
        public string PrivateColorNumber { get; private set; }

        [JsonProperty]
        public string ReferenceNumber { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public int ColorSeqNum { get; private set; }

        [JsonProperty]
        public bool WillAdvise { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date RequestedDeliveryDate { get; private set; }

        [JsonProperty]
        public bool Stock { get; private set; }

        [JsonProperty]
        public int Count850 { get; private set; }

        [JsonProperty]
        public bool EC855Update { get; private set; }

        [JsonProperty]
        public int PriceListSeqNum { get; private set; }

        /// <summary>
        /// GenerateModel uses SeqNum to find an existing record before applying the other fields,
        /// and it also copies SeqNum onto the result.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public string InsertedBy { get; private set; }

        /// <summary>
        /// These two timestamps are plain DateTime? values using Json.NET's default date handling,
        /// unlike the Date properties that use ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }

        [JsonProperty]
        public string LastChangedBy { get; private set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }

        [JsonProperty]
        public double UserDefinedReal { get; private set; }

        [JsonProperty]
        public bool IsECPO { get; private set; }

        [JsonProperty]
        public string Collection { get; private set; }

        [JsonProperty]
        public string PrivateCollection { get; private set; }

        /// <summary>
        /// ItemLength and ItemWidth are doubles here but strings on the record. Both directions
        /// convert between the two forms.
        /// </summary>
        [JsonProperty]
        public double ItemLength { get; private set; }

        [JsonProperty]
        public double ItemWidth { get; private set; }

        [JsonProperty]
        public string FreightCarrier { get; private set; }

        [JsonProperty]
        public string TrackingNumber { get; private set; }

        [JsonProperty]
        public POShipToJsonModel ShipTo { get; private set; }

        [JsonProperty]
        public string Builder { get; private set; }

        [JsonProperty]
        public string SubDivision { get; private set; }

        [JsonProperty]
        public string Block { get; private set; }

        [JsonProperty]
        public string Lot { get; private set; }

        [JsonProperty]
        public string DyeLot { get; private set; }

        [JsonProperty]
        public string UPC { get; private set; }

        [JsonProperty]
        public string IDQualifier { get; private set; }

        [JsonProperty]
        public string FOBPoint { get; private set; }

        [JsonProperty]
        public string SKU { get; private set; }

        [JsonProperty]
        public string ManufacturerSKU { get; private set; }

        [JsonProperty]
        public string PromoBuy { get; private set; }

        [JsonProperty]
        public string RollLimitCodes { get; private set; }

        [JsonProperty]
        public string Rush { get; private set; }

        [JsonProperty]
        public bool SameDyeLotRequired { get; private set; }

        [JsonProperty]
        public string ReserveContractNumber { get; private set; }

        [JsonProperty]
        public double RollMinimumLength { get; private set; }

        [JsonProperty]
        public double RollMaximumLength { get; private set; }

        [JsonProperty]
        public double MaximumPieces { get; private set; }

        /// <summary>
        /// A byte, assigned to RollQty as-is in both directions.
        /// </summary>
        [JsonProperty]
        public byte RollQuantity { get; private set; }

        [JsonProperty]
        public bool FootageOrder { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.InventoryType.Unknown)]
        public InventoryType InventoryType { get; private set; }

        /// <summary>
        /// HeaderInfo, SupplierInfo and E855Lines exist for the JSON consumer only; GenerateModel
        /// reads none of them.
        /// </summary>
        [JsonProperty]
        public HeaderInfo HeaderInfo { get; private set; }

        [JsonProperty]
        public SupplierInfo SupplierInfo { get; private set; }

        [JsonProperty]
        public List<E855LineCompositeJsonModel> E855Lines { get; private set; }

        /// <summary>
        /// The Has* values are communication counts filled by the domain constructor, and none of
        /// them is written back by GenerateModel.
        /// </summary>
        [JsonProperty]
        public int HasNotes { get; private set; }

        [JsonProperty]
        public int HasRemarks { get; private set; }

        [JsonProperty]
        public int HasAttachments { get; private set; }

        [JsonProperty]
        public int HasContacts { get; private set; }

        [JsonProperty]
        public int HasPDFHistory { get; private set; }

        [JsonProperty]
        public int HasOrderTracking { get; private set; }

        [JsonProperty]
        public int HasInterofficeMail { get; private set; }
        #endregion

        /// <summary>
        /// Builds a domain composite from this instance. It starts from the record found by SeqNum
        /// when one exists, so record columns this method does not touch keep their stored values.
        /// TotalValue, InventoryType, HeaderInfo, SupplierInfo, E855Lines and the Has* counts are
        /// not carried over. The method itself calls no save.
        /// </summary>
        public Model.Composite.PurchaseOrderComposite GenerateModel()
        {
            Model.Composite.PurchaseOrderComposite toReturn = null;

            Model.Common.PurOrder existingPO = Zenlavo.Model.Common.PurOrder.Get(SeqNum);

            if (existingPO != null)
            {
                toReturn = new Model.Composite.PurchaseOrderComposite(existingPO, false, false);
            }
            else
            {
                // When no record matches SeqNum, a fresh PurOrder is used, and every field below
                // is set from this instance.
                toReturn = new Model.Composite.PurchaseOrderComposite(new Zenlavo.Model.Common.PurOrder(), false, false);
            }

            toReturn.PurchaseOrder.PoNum = PoNumber;
            toReturn.PurchaseOrder.PoLine = PoLine;

            toReturn.ForOrder = ForOrder;
            toReturn.ForOrderLine = ForOrderLine;

            toReturn.PurchaseOrder.Supplier = Supplier;
            toReturn.PurchaseOrder.OrderDate = OrderDate;
            toReturn.PurchaseOrder.StyleItem = StyleItem;
            toReturn.PurchaseOrder.ColorDesc = ColorDescription;
            toReturn.PurchaseOrder.Manufacturer = Manufacturer;
            // Reverses the display conversion done in the domain constructor. The ProductCode
            // property is read directly, so assigning Pr_Code a few lines later does not affect
            // these conversions.
            toReturn.PurchaseOrder.AmtOrdered = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, AmountOrdered);
            toReturn.PurchaseOrder.AmtRecevied = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, AmountRecevied);
            toReturn.PurchaseOrder.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
            toReturn.PurchaseOrder.PromiseDate = PromiseDate;
            toReturn.PurchaseOrder.Pr_Code = ProductCode;
            toReturn.PurchaseOrder.ItemNum = ItemNumber;
            toReturn.PurchaseOrder.Width = Width;
            toReturn.PurchaseOrder.PoLength = PoLength;
            // Turns the enum back into the string form the record stores.
            toReturn.PurchaseOrder.RollCut = RollCutMethods.RollCutToString(RollCut);
            toReturn.PurchaseOrder.OrderedBy = OrderedBy;
            toReturn.PurchaseOrder.TakenBy = TakenBy;
            toReturn.PurchaseOrder.SideMark = SideMark;
            toReturn.PurchaseOrder.Comments = Comments;
            toReturn.PurchaseOrder.QuotedPrice = UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, QuotedPrice);
            // Only the status enum is turned back into its stored string. The other inputs used to
            // derive it on load are written separately.
            toReturn.PurchaseOrder.Status = PurchaseOrderStatusHelper.ToDatabaseString(Status);
            toReturn.PurchaseOrder.TimesPrinted = TimesPrinted;
            toReturn.PurchaseOrder.PrivateStyle = PrivateStyle;
            toReturn.PurchaseOrder.PrivateColor = PrivateColor;
            toReturn.PurchaseOrder.PrivLabelCo = PrivateSupplier;
            toReturn.PurchaseOrder.SerialNo = SerialNumber;
            toReturn.PurchaseOrder.ItemSeqNum = ItemSeqNum;
            toReturn.PurchaseOrder.SupStyleNum = SupplierStyleNumber;
            toReturn.PurchaseOrder.SupColorNum = SupplierColorNumber;
            toReturn.PurchaseOrder.PrivStyleNum = PrivateStyleNumber;
            toReturn.PurchaseOrder.PrivColorNum = PrivateColorNumber;
            toReturn.PurchaseOrder.RefNum = ReferenceNumber;
            toReturn.PurchaseOrder.Store_Loc = Store;
            toReturn.PurchaseOrder.ColorSeqNum = ColorSeqNum;
            // A true value is stored as 1 and false as 0.
            toReturn.PurchaseOrder.WillAdvise = (WillAdvise ? 1 : 0);
            toReturn.PurchaseOrder.ReqDelDate = RequestedDeliveryDate;
            toReturn.PurchaseOrder.Stock = Stock;
            toReturn.PurchaseOrder.Count850 = Count850;
            toReturn.PurchaseOrder.EC855Update = EC855Update;
            toReturn.PurchaseOrder.PriceListSeqNum = PriceListSeqNum;
            // SeqNum is copied even for a new record, so a newly built record carries whatever
            // SeqNum came in the JSON.
            toReturn.PurchaseOrder.SeqNum = SeqNum;
            toReturn.PurchaseOrder.InsertedBy = InsertedBy;
            toReturn.PurchaseOrder.InsertedDateTime = InsertedDateTime;
            toReturn.PurchaseOrder.LastChangedBy = LastChangedBy;
            toReturn.PurchaseOrder.LastChangedDateTime = LastChangedDateTime;
            toReturn.PurchaseOrder.UserReal1 = UserDefinedReal;
            toReturn.PurchaseOrder.IsECPO = IsECPO;
            toReturn.PurchaseOrder.Collection = Collection;
            toReturn.PurchaseOrder.PrivCollection = PrivateCollection;
            // double.ToString() formats with the current culture, so 12.5 may become "12.5" or
            // "12,5" depending on the thread's culture.
            toReturn.PurchaseOrder.ItemLength = ItemLength.ToString();
            toReturn.PurchaseOrder.ItemWidth = ItemWidth.ToString();
            toReturn.PurchaseOrder.FreightCarrier = FreightCarrier;
            toReturn.PurchaseOrder.TrackingNumber = TrackingNumber;

            // When ShipTo is null, the composite's ShipTo is left as the PurchaseOrderComposite
            // constructor set it.
            if (ShipTo != null)
            {
                toReturn.ShipTo = ShipTo.GenerateModel();
            }

            // ExistsInDatabase on the built composite decides whether the SKU record is loaded for
            // that purchase order or created fresh. Either way, every SKU field below is then
            // overwritten.
            if (toReturn.ExistsInDatabase)
            {
                toReturn.InvSku = Zenlavo.Model.Common.Inv_SKU.Get(toReturn.PurchaseOrder);
            }
            else
            {
                toReturn.InvSku = new Zenlavo.Model.Common.Inv_SKU();
            }

            // RequestedShipDate and the other SKU-derived properties return to InvSku, reversing
            // the flattening done in the domain constructor.
            toReturn.InvSku.ReqShipDate = RequestedShipDate;
            toReturn.InvSku.Builder = Builder;
            toReturn.InvSku.Subdivision = SubDivision;
            toReturn.InvSku.Block = Block;
            toReturn.InvSku.Lot = Lot;
            toReturn.InvSku.UPC = UPC;
            toReturn.InvSku.IdQualifier = IDQualifier;
            toReturn.InvSku.FOBPoint = FOBPoint;
            toReturn.InvSku.SKU = SKU;
            toReturn.InvSku.Manf_SKU = ManufacturerSKU;
            toReturn.InvSku.PromoBuy = PromoBuy;
            toReturn.InvSku.RollLimitCodes = RollLimitCodes;
            toReturn.InvSku.Rush = Rush;
            toReturn.InvSku.DyeLot = DyeLot;
            toReturn.InvSku.SameDLReq = SameDyeLotRequired;
            toReturn.InvSku.Reserve_Num = ReserveContractNumber;
            toReturn.InvSku.RollMin = RollMinimumLength;
            toReturn.InvSku.RollMax = RollMaximumLength;
            toReturn.InvSku.MaxPieces = MaximumPieces;
            toReturn.InvSku.RollQty = RollQuantity;
            // FootageOrder becomes a toggle byte of 1 or 0, the reverse of the exact-1 test in the
            // domain constructor.
            toReturn.InvSku.Roll_Foot_Toggle = (byte)(FootageOrder ? 1 : 0);

            // The result reflects this instance plus any untouched stored columns. The caller is
            // responsible for persisting it.
            return toReturn;
        }
    }
}
