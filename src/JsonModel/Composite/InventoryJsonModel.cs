/*
 * Converts an Inventory record into a flat JSON form for display, and writes such a form back onto
 * a stored record. The constructors copy the record's fields and turn several of them into display
 * values through UnitQuantityConversionHelper: costs, prices and units, plus code numbers into
 * their Verbose text. They also wrap the note, attachments and history in nested models, and can
 * add a short store caption. GenerateModel runs the other way. It reloads the stored record by its
 * key fields and writes the form's values onto it. Each converted value is compared with the
 * display form of the stored one, so a value sent back unchanged keeps its stored original.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class InventoryJsonModel
    {
        #region General"
        /// <summary>
        /// Sets the defaults that the public constructors start from through this(). With a null
        /// Inventory the model keeps these values: empty strings, zeros, null dates and empty
        /// lists.
        /// </summary>
        InventoryJsonModel()
        {
            SeqNum = 0;
            RollItemNumber = "";
            IsRollGoods = false;
            ProductCode = "";
            Units = "";
            Manufacturer = "";
            Supplier = "";
            StyleItemNumber = "";
            Style = "";
            ColorNumber = "";
            Color = "";
            ItemSeqNum = 0;
            Backing = "";
            NotUsed1 = "";
            RollLadingNumber = "";
            DyeRunLot = "";
            Quality = "";
            Width = 0;
            Length = 0;
            QuantityLengthReceived = 0;
            QuantityLengthUsed = 0;
            QuantityLengthReserved = 0;
            QuantityLengthAvailable = 0;
            LengthReceived = 0;
            LengthAvailable = 0;
            GrossCost = 0;
            NetCost = 0;
            PriceCode = "";
            Freight = 0;
            FreightCode = "";
            InvoiceDate = null;
            Sidemark = "";
            DateReceived = null;
            InvoiceNumber = "";
            RollCut = "";
            FiberType = "";
            StyleType = "";
            CountryOfOrigin = "";
            BatchNumber = 0;
            NotUsed2 = "";
            Location = "";
            PrivateColor = "";
            PONumber = "";
            SoftReserve = 0;
            UnitPrice = 0;
            BuyQuantity = 0;
            BuyUnits = "";
            ColorType = "";
            Construction = "";
            Weight = 0;
            Pile = 0;
            ToxcityNumber = "";
            Load = 0;
            Comments = "";
            Store = 0;
            Stock = false;
            ERRM = false;
            SerialNumber = "";
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            Source = "";
            APVoided = false;
            UserReal1 = 0;
            TransactionDate = null;
            UseExtendedHistory = false;
            Collection = "";
            PrivateCollection = "";
            InitialValue = 0;
            InState = false;
            UseTotalValueEntered = false;
            ReceivedBy = "";
            ReceivedCost = 0;

            // The lists are created here so the Inventory constructor can Add to them without a
            // null check. A record with no attachments or history still serializes them as empty
            // arrays rather than null.
            Note = "";
            Attachments = new List<AttachmentJsonModel>();
            History = new List<InventoryHistoryJsonModel>();

            SKU = "";
            UPC = "";
            FileSeqNum = 0;
            SenderID = "";
            IdQualifier = "";
            RequiredShipDate = null;
            Builder = "";
            Subdivision = "";
            Block = "";
            Lot = "";
            DyeLot = "";
            RollMinimum = 0;
            RollMaximum = 0;
            MaxPieces = 0;
            FOBPoint = "";
            ManufacturerSKU = "";
            // Matches the default value passed to the ZenlavoEnumConverter on RollOrderType.
            RollOrderType = RollFootToggleFlag.Unknown;
            SameDyeLotRequested = false;
            RollQuantity = 0;
            ReserveNumber = "";
            PromotionBuy = "";
            RollLimitCodes = "";
            SKU_InsertedBy = "";
            SKU_InsertedDateTime = null;
            SKU_LastChangedBy = "";
            SKU_LastChangedDateTime = null;

        }

        /// <summary>
        /// Copies an Inventory into display form. A null argument is allowed and leaves every value
        /// set by the private constructor.
        /// </summary>
        public InventoryJsonModel(Inventory i)
            : this()
        {
            if (i != null)
            {
                SeqNum = i.SeqNum;
                RollItemNumber = i.Roll_Item_Number;
                IsRollGoods = i.IsRollGoods;
                
                // ProductCode must be assigned before the unit, quantity, cost and price
                // conversions below, because each of them reads this.ProductCode.
                ProductCode = i.ProductCode;
                Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(ProductCode, i.Units);
                Manufacturer = i.Manufacturer;
                Supplier = i.Supplier;
                PrivateSupplier = i.PrivateSupplier;
                // The style item number, color number and color come from the record's Private*
                // fields, and GenerateModel writes them back to those same fields.
                StyleItemNumber = i.PrivateStyleItemNumber;
                Style = i.Style;
                ColorNumber = i.PrivateColorNumber;
                Color = i.PrivateColor;
                ItemSeqNum = i.ItemSeqNum;
                NotUsed1 = i.NotUsed1;
                RollLadingNumber = i.RollLadingNumber;
                DyeRunLot = i.DyeRunLot;
                Width = i.Width;
                Length = i.Length;
                // The four quantities are rounded with MathHelper.Round to 4 places. These rounded
                // values are what GenerateModel later writes back to the record.
                QuantityLengthReceived = MathHelper.Round(i.QuantityLengthReceived, 4);
                QuantityLengthUsed = MathHelper.Round(i.QuantityLengthUsed, 4);
                QuantityLengthReserved = MathHelper.Round(i.QuantityLengthReserved, 4);
                QuantityLengthAvailable = MathHelper.Round(i.QuantityLengthAvailable, 4);
                // Display lengths are computed only for roll goods. For any other item,
                // LengthReceived and LengthAvailable stay 0 from the defaults. They read
                // this.QuantityLength* rather than i's values, so they use the rounded quantities,
                // and the width first passes through GetWidth. GenerateModel never writes these
                // two lengths back.
                if (IsRollGoods)
                {
                    this.LengthReceived = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, this.QuantityLengthReceived, UnitQuantityConversionHelper.GetWidth(this.Width), 0);
                    this.LengthAvailable = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, this.QuantityLengthAvailable, UnitQuantityConversionHelper.GetWidth(this.Width), 0);
                }
                // Gross cost, net cost, freight, load and received cost all use the cost
                // conversion, while UnitPrice uses the separate price conversion. GenerateModel
                // undoes each one with the matching FromDisplay helper.
                GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, i.GrossCost);
                NetCost = UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, i.NetCost);
                PriceCode = i.PriceCode;
                Freight = UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, i.Freight);
                FreightCode = i.FreightCode;
                InvoiceDate = i.InvoiceDate;
                Sidemark = i.Sidemark;
                DateReceived = i.DateReceived;
                InvoiceNumber = i.InvoiceNumber;
                RollCut = i.RollCut;
                BatchNumber = i.BatchNumber;
                NotUsed2 = i.NotUsed2;
                Location = i.Location;
                PrivateColor = i.PrivateColor;
                // PONumber is filled from FullPurchaseOrderNumber, and GenerateModel assigns it
                // back to the same property.
                PONumber = i.FullPurchaseOrderNumber;
                SoftReserve = i.SoftReserve;
                UnitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, i.UnitPrice);
                BuyQuantity = i.BuyQuantity;
                BuyUnits = i.BuyUnits;
                Construction = i.Construction;
                // Weight and Pile take the record's pile weight and pile height.
                Weight = i.PileWeight;
                Pile = i.PileHeight;
                ToxcityNumber = i.ToxcityNumber;
                Load = UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, i.Load);
                Comments = i.Comments;
                Store = i.Store;
                Stock = i.Stock;
                ERRM = i.ERRM;
                SerialNumber = i.SerialNumber;
                PriceListSeqNum = i.PriceListSeqNum;
                ColorSeqNum = i.ColorSeqNum;

                InsertedBy = i.InsertedBy;
                InsertedDateTime = i.InsertedDateTime;
                LastChangedBy = i.LastChangedBy;
                LastChangedDateTime = i.LastChangedDateTime;
                Source = i.Source;
                APVoided = i.APVoided;
                // UserReal1 carries the record's UserNumber in both directions.
                UserReal1 = i.UserNumber;
                TransactionDate = i.TransactionDate;
                UseExtendedHistory = i.UseExtendedHistory;
                Collection = i.Collection;
                PrivateCollection = i.PrivateCollection;
                InitialValue = i.InitialValue;
                InState = i.InState;
                UseTotalValueEntered = i.UseTotalValueEntered;
                ReceivedBy = i.ReceivedBy;
                ReceivedCost = UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, i.ReceivedCost);

                // Code numbers are replaced by their Verbose text. GenerateModel compares the
                // incoming text with Verbose of the stored code, so unchanged text leaves the code
                // as stored, and changed text must be an integer.
                ColorType = Zenlavo.Model.Common.ColorType.Verbose(i.ColorType);
                Backing = Zenlavo.Model.Common.Backing.Verbose(i.Backing);
                Quality = Zenlavo.Model.Common.Quality.Verbose(i.Quality);
                FiberType = Zenlavo.Model.Common.Fiber.Verbose(i.FiberType);
                StyleType = Zenlavo.Model.Common.StyleType.Verbose(i.StyleType);
                CountryOfOrigin = Zenlavo.Model.Common.CountryOfOrigin.Verbose(i.CountryOfOrigin);

                // Several SKU fields are renamed here (File_SeqNum, ReqShipDate, RollMin,
                // Manf_SKU, SameDLReq and others). GenerateModel maps each one back in the same
                // pairs.
                SKU = i.SKU;
                UPC = i.UPC;
                FileSeqNum = i.File_SeqNum;
                SenderID = i.SenderID;
                IdQualifier = i.IdQualifier;
                RequiredShipDate = i.ReqShipDate;
                Builder = i.Builder;
                Subdivision = i.Subdivision;
                Block = i.Block;
                Lot = i.Lot;
                DyeLot = i.DyeLot;
                RollMinimum = i.RollMin;
                RollMaximum = i.RollMax;
                MaxPieces = i.MaxPieces;
                FOBPoint = i.FOBPoint;
                ManufacturerSKU = i.Manf_SKU;
                RollOrderType = i.RollOrderType;
                SameDyeLotRequested = i.SameDLReq;
                RollQuantity = i.RollQty;
                ReserveNumber = i.Reserve_Num;
                PromotionBuy = i.PromoBuy;
                RollLimitCodes = i.RollLimitCodes;
                Rush = i.Rush;

                SKU_InsertedBy = i.SKU_InsertedBy;
                SKU_InsertedDateTime = i.SKU_InsertedDateTime;
                SKU_LastChangedBy = i.SKU_LastChangedBy;
                SKU_LastChangedDateTime = i.SKU_LastChangedDateTime;

                // Only the note's Html text is kept. Without a note, Note stays the empty string
                // set by the default constructor.
                if (i.Note != null)
                {
                    Note = i.Note.Html;
                }

                // Each attachment and history entry is wrapped in its own JSON model, in the
                // record's order. A null collection leaves the list empty.
                if (i.Attachments != null)
                {
                    foreach (var attachment in i.Attachments)
                    {
                        Attachments.Add(new AttachmentJsonModel(attachment));
                    }
                }

                if (i.History != null)
                {
                    // load history information
                    foreach (var history in i.History)
                    {
                        History.Add(new InventoryHistoryJsonModel(history));
                    }
                }

            }
        }

        /// <summary>
        /// Runs the full copy first through this(i), then looks up the caption for the copied Store
        /// number. With a null Inventory, Store is 0 and the lookup still runs for 0. With a null
        /// dictionary, StoreCaptionShort stays null and ShouldSerializeStoreCaptionShort keeps it
        /// out of the JSON.
        /// </summary>
        public InventoryJsonModel(Inventory i, Dictionary<int, StoreDisplay> inStoreDCT)
            : this(i)
        {
            if (inStoreDCT != null)
            {
                StoreCaptionShort = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false).StoreCaptionShort;
            }
        }

        /// <summary>
        /// Newtonsoft.Json can assign the private setters on properties marked JsonProperty, so a
        /// deserialized form fills them even though outside code cannot.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string RollItemNumber { get; private set; }
        [JsonProperty]
        public bool IsRollGoods { get; private set; }
        [JsonProperty]
        public string ProductCode { get; private set; }
        [JsonProperty]
        public string Units { get; private set; }
        [JsonProperty]
        public string Manufacturer { get; private set; }
        [JsonProperty]
        public string Supplier { get; private set; }
        [JsonProperty]
        public string PrivateSupplier { get; private set; }
        [JsonProperty]
        public string StyleItemNumber { get; private set; }
        [JsonProperty]
        public string Style { get; private set; }
        [JsonProperty]
        public string ColorNumber { get; private set; }
        [JsonProperty]
        public string Color { get; private set; }
        [JsonProperty]
        public int ItemSeqNum { get; private set; }
        [JsonProperty]
        public string Backing { get; private set; }
        [JsonProperty]
        public string NotUsed1 { get; private set; }
        [JsonProperty]
        public string RollLadingNumber { get; private set; }
        [JsonProperty]
        public string DyeRunLot { get; private set; }
        [JsonProperty]
        public string Quality { get; private set; }
        [JsonProperty]
        public double Width { get; private set; }
        [JsonProperty]
        public double Length { get; private set; }
        [JsonProperty]
        public double QuantityLengthReceived { get; private set; }
        [JsonProperty]
        public double QuantityLengthUsed { get; private set; }
        [JsonProperty]
        public double QuantityLengthReserved { get; private set; }
        [JsonProperty]
        public double QuantityLengthAvailable { get; private set; }
        [JsonProperty]
        public double LengthReceived { get; private set; }
        [JsonProperty]
        public double LengthAvailable { get; private set; }
        [JsonProperty]
        public double GrossCost { get; private set; }
        [JsonProperty]
        public double NetCost { get; private set; }
        [JsonProperty]
        public string PriceCode { get; private set; }
        [JsonProperty]
        public double Freight { get; private set; }
        [JsonProperty]
        public string FreightCode { get; private set; }
        /// <summary>
        /// InvoiceDate and DateReceived are written and read through ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; private set; }
        [JsonProperty]
        public string Sidemark { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived { get; private set; }
        [JsonProperty]
        public string InvoiceNumber { get; private set; }
        [JsonProperty]
        public string RollCut { get; private set; }
        [JsonProperty]
        public string FiberType { get; private set; }
        [JsonProperty]
        public string StyleType { get; private set; }
        [JsonProperty]
        public string CountryOfOrigin { get; private set; }
        [JsonProperty]
        public int BatchNumber { get; private set; }
        [JsonProperty]
        public string NotUsed2 { get; private set; }
        [JsonProperty]
        public string Location { get; private set; }
        [JsonProperty]
        public string PrivateColor { get; private set; }
        [JsonProperty]
        public string PONumber { get; private set; }
        [JsonProperty]
        public double SoftReserve { get; private set; }
        [JsonProperty]
        public double UnitPrice { get; private set; }
        [JsonProperty]
        public double BuyQuantity { get; private set; }
        [JsonProperty]
        public string BuyUnits { get; private set; }
        [JsonProperty]
        public string ColorType { get; private set; }
        [JsonProperty]
        public string Construction { get; private set; }
        [JsonProperty]
        public double Weight { get; private set; }
        [JsonProperty]
        public double Pile { get; private set; }
        [JsonProperty]
        public string ToxcityNumber { get; private set; }
        [JsonProperty]
        public double Load { get; private set; }
        [JsonProperty]
        public string Comments { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        [JsonProperty]
        public bool Stock { get; private set; }
        [JsonProperty]
        public bool ERRM { get; private set; }
        [JsonProperty]
        public string SerialNumber { get; private set; }
        [JsonProperty]
        public int PriceListSeqNum { get; private set; }
        [JsonProperty]
        public int ColorSeqNum { get; private set; }


        [JsonProperty]
        public string InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }
        [JsonProperty]
        public string LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }
        [JsonProperty]
        public string Source { get; private set; }

        [JsonProperty]
        public bool APVoided { get; private set; }
        /// <summary>
        /// Carries Inventory.UserNumber.
        /// </summary>
        [JsonProperty]
        public double UserReal1 { get; private set; }
        [JsonProperty]
        public DateTime? TransactionDate { get; private set; }
        [JsonProperty]
        public bool UseExtendedHistory { get; private set; }
        [JsonProperty]
        public string Collection { get; private set; }
        [JsonProperty]
        public string PrivateCollection { get; private set; }
        [JsonProperty]
        public double InitialValue { get; private set; }
        [JsonProperty]
        public bool InState { get; private set; }
        [JsonProperty]
        public bool UseTotalValueEntered { get; private set; }
        [JsonProperty]
        public string ReceivedBy { get; private set; }
        [JsonProperty]
        public double ReceivedCost { get; private set; }
        [JsonProperty]
        public string Note { get; private set; }

        [JsonProperty]
        public string SKU { get; private set; }
        [JsonProperty]
        public string UPC { get; private set; }
        [JsonProperty]
        public int FileSeqNum { get; private set; }
        [JsonProperty]
        public string SenderID { get; private set; }
        [JsonProperty]
        public string IdQualifier { get; private set; }
        [JsonProperty]
        public Date RequiredShipDate { get; private set; }
        [JsonProperty]
        public string Builder { get; private set; }
        [JsonProperty]
        public string Subdivision { get; private set; }
        [JsonProperty]
        public string Block { get; private set; }
        [JsonProperty]
        public string Lot { get; private set; }
        [JsonProperty]
        public string DyeLot { get; private set; }
        [JsonProperty]
        public double RollMinimum { get; private set; }
        [JsonProperty]
        public double RollMaximum { get; private set; }
        [JsonProperty]
        public double MaxPieces { get; private set; }
        [JsonProperty]
        public string FOBPoint { get; private set; }
        [JsonProperty]
        public string ManufacturerSKU { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), new object[] { RollFootToggleFlag.Unknown })]
        public RollFootToggleFlag RollOrderType { get; private set; }
        [JsonProperty]
        public bool SameDyeLotRequested { get; private set; }
        [JsonProperty]
        public byte RollQuantity { get; private set; }
        [JsonProperty]
        public string ReserveNumber { get; private set; }
        [JsonProperty]
        public string PromotionBuy { get; private set; }
        [JsonProperty]
        public string RollLimitCodes { get; private set; }
        [JsonProperty]
        public string Rush { get; private set; }

        [JsonProperty]
        public string SKU_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? SKU_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string SKU_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? SKU_LastChangedDateTime { get; private set; }

        [JsonProperty]
        public List<AttachmentJsonModel> Attachments { get; private set; }
        [JsonProperty]
        public List<InventoryHistoryJsonModel> History { get; private set; }

        /// <summary>
        /// The only property with a public setter. It is filled only by the constructor that takes
        /// the store dictionary.
        /// </summary>
        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Json.NET calls ShouldSerialize plus the property name to decide whether to write the
        /// property. A null, empty or whitespace-only caption is left out of the JSON.
        /// </summary>
        public bool ShouldSerializeStoreCaptionShort()
        {
            return !string.IsNullOrWhiteSpace(StoreCaptionShort);
        }
        #endregion

        #region Utilities
        #region Generate Model
        /// <summary>
        /// Loads the stored record by product code, roll/item number and item sequence number, then
        /// overwrites its fields with this form's values. Any exception while copying is passed on
        /// to the caller.
        /// </summary>
        public Inventory GenerateModel()
        {
            // The record is loaded before anything is copied. Its stored values are the baseline
            // for the unchanged-value checks on units, costs, price and code fields, and any field
            // not assigned below keeps its loaded value. That covers the audit fields, Note,
            // Attachments and History.
            Inventory i = Inventory.Get(this.ProductCode, this.RollItemNumber, this.ItemSeqNum, false, false, false);
            try
            {
                i.SeqNum = this.SeqNum;
                i.Roll_Item_Number = this.RollItemNumber;

                i.ProductCode = this.ProductCode;
                // If the form's units equal the display form of the stored units, the stored text
                // is kept. Otherwise the form's text is stored as given, with no reverse
                // conversion. For example, if stored "u" displays as "d" and the form sends "d",
                // the stored "u" stays.
                i.Units = this.Units == UnitQuantityConversionHelper.AdjustUnitsToDisplay(this.ProductCode, i.Units) ? i.Units : this.Units;
                i.Manufacturer = this.Manufacturer;
                i.Supplier = this.Supplier;
                i.PrivateStyleItemNumber = this.StyleItemNumber;
                i.Style = this.Style;
                i.PrivateColorNumber = this.ColorNumber;
                i.PrivateColor = this.Color;
                i.ItemSeqNum = this.ItemSeqNum;
                // Blank text, or text equal to the record's own Verbose text, leaves the record's
                // own value in place. Text that is not an integer
                // makes Convert.ToInt32 throw, which is passed on to the caller. The same applies
                // to Quality, FiberType, StyleType, CountryOfOrigin and ColorType.
                if (!string.IsNullOrWhiteSpace(this.Backing) && this.Backing != Zenlavo.Model.Common.Backing.Verbose(i.Backing))
                {
                    i.Backing = Convert.ToInt32(this.Backing);
                }
                i.NotUsed1 = this.NotUsed1;
                i.RollLadingNumber = this.RollLadingNumber;
                i.DyeRunLot = this.DyeRunLot;
                if (!string.IsNullOrWhiteSpace(this.Quality) && this.Quality != Zenlavo.Model.Common.Quality.Verbose(i.Quality))
                {
                    i.Quality = Convert.ToInt32(this.Quality);
                }
                // The quantities are written back as the form holds them, which after the
                // constructor are the values rounded to 4 places.
                i.Width = this.Width;
                i.Length = this.Length;
                i.QuantityLengthReceived = this.QuantityLengthReceived;
                i.QuantityLengthUsed = this.QuantityLengthUsed;
                i.QuantityLengthReserved = this.QuantityLengthReserved;
                i.QuantityLengthAvailable = this.QuantityLengthAvailable;

                // An amount that comes back as it was shown keeps the stored value, since the
                // display conversion rounds; an edited one is converted back from display units.
                double CostFromDisplay(double shown, double stored) =>
                    shown == UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, stored) ? stored : UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, shown);
                // The stored value is read as the argument before the assignment replaces it. An
                // unchanged GrossCost therefore keeps the unrounded stored cost.
                i.GrossCost = CostFromDisplay(this.GrossCost, i.GrossCost);
                i.NetCost = CostFromDisplay(this.NetCost, i.NetCost);
                i.PriceCode = this.PriceCode;
                i.Freight = CostFromDisplay(this.Freight, i.Freight);
                i.FreightCode = this.FreightCode;
                i.InvoiceDate = this.InvoiceDate;
                i.Sidemark = this.Sidemark;
                i.DateReceived = this.DateReceived;
                i.InvoiceNumber = this.InvoiceNumber;
                i.RollCut = this.RollCut;
                if (!string.IsNullOrWhiteSpace(this.FiberType) && this.FiberType != Zenlavo.Model.Common.Fiber.Verbose(i.FiberType))
                {
                    i.FiberType = Convert.ToInt32(this.FiberType);
                }
                if (!string.IsNullOrWhiteSpace(this.StyleType) && this.StyleType != Zenlavo.Model.Common.StyleType.Verbose(i.StyleType))
                {
                    i.StyleType = Convert.ToInt32(this.StyleType);
                }
                if (!string.IsNullOrWhiteSpace(this.CountryOfOrigin) && this.CountryOfOrigin != Zenlavo.Model.Common.CountryOfOrigin.Verbose(i.CountryOfOrigin))
                {
                    i.CountryOfOrigin = Convert.ToInt32(this.CountryOfOrigin);
                }
                i.BatchNumber = this.BatchNumber;
                i.NotUsed2 = this.NotUsed2;
                i.Location = this.Location;
                i.PrivateColor = this.PrivateColor;
                i.FullPurchaseOrderNumber = this.PONumber;
                // Same keep-or-convert rule as CostFromDisplay, but with the price helpers. A
                // UnitPrice equal to the display of the stored price keeps the stored price, and
                // any other value goes through AdjustPriceFromDisplay.
                i.UnitPrice = this.UnitPrice == UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, i.UnitPrice) ? i.UnitPrice : UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.UnitPrice);
                i.BuyQuantity = this.BuyQuantity;
                i.BuyUnits = this.BuyUnits;
                if (!string.IsNullOrWhiteSpace(this.ColorType) && this.ColorType != Zenlavo.Model.Common.ColorType.Verbose(i.ColorType))
                {
                    i.ColorType = Convert.ToInt32(this.ColorType);
                }
                i.Construction = this.Construction;
                // Weight and Pile go back to PileWeight and PileHeight, reversing the
                // constructor's mapping.
                i.PileWeight = this.Weight;
                i.PileHeight = this.Pile;
                i.ToxcityNumber = this.ToxcityNumber;
                i.Load = CostFromDisplay(this.Load, i.Load);
                i.Comments = this.Comments;
                i.Store = this.Store;
                i.Stock = this.Stock;
                i.ERRM = this.ERRM;
                i.SerialNumber = this.SerialNumber;
                i.PriceListSeqNum = this.PriceListSeqNum;
                i.ColorSeqNum = this.ColorSeqNum;

                // From here on the values are copied straight across. InsertedBy, LastChangedBy
                // and their times are not assigned and stay as loaded.
                i.Source = this.Source;
                i.APVoided = this.APVoided;
                i.UserNumber = this.UserReal1;
                i.TransactionDate = this.TransactionDate;
                i.UseExtendedHistory = this.UseExtendedHistory;
                i.Collection = this.Collection;
                i.PrivateCollection = this.PrivateCollection;
                i.InitialValue = this.InitialValue;
                i.InState = this.InState;
                i.UseTotalValueEntered = this.UseTotalValueEntered;
                i.ReceivedBy = this.ReceivedBy;
                i.ReceivedCost = CostFromDisplay(this.ReceivedCost, i.ReceivedCost);

                i.SKU = this.SKU;
                i.UPC = this.UPC;
                i.File_SeqNum = this.FileSeqNum;
                i.SenderID = this.SenderID;
                i.IdQualifier = this.IdQualifier;
                i.ReqShipDate = this.RequiredShipDate;
                i.Builder = this.Builder;
                i.Subdivision = this.Subdivision;
                i.Block = this.Block;
                i.Lot = this.Lot;
                i.DyeLot = this.DyeLot;
                i.RollMin = this.RollMinimum;
                i.RollMax = this.RollMaximum;
                i.MaxPieces = this.MaxPieces;
                i.FOBPoint = this.FOBPoint;
                i.Manf_SKU = this.ManufacturerSKU;
                i.RollOrderType = this.RollOrderType;
                i.SameDLReq = this.SameDyeLotRequested;
                i.RollQty = this.RollQuantity;
                i.Reserve_Num = this.ReserveNumber;
                i.PromoBuy = this.PromotionBuy;
                i.RollLimitCodes = this.RollLimitCodes;
                i.Rush = this.Rush;
            }
            catch (Exception)
            {
                // Passed on to the caller, so a record rebuilt from storage is no longer returned
                // as if the edit had been made.
                throw;
            }
            // Returns the loaded record with the form's values applied in memory. This method
            // makes no save call itself.
            return i;
        }

        #endregion
        #endregion
    }
}
