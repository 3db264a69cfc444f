/*
 * Holds one received roll or item line from receiving as a flat set of settable properties plus
 * two lists of history records. The parameterless constructor gives every property it touches a
 * neutral default, and the JSON constructor chains to it and then overwrites those defaults field
 * by field. It also rebuilds both history lists from the JSON model's entries. Once populated,
 * GetPurchaseOrder looks up the purchase order line from PurchaseOrderNum and PurchaseOrderLine.
 * HasNonOriginalRollHistorEntry reads IsRollGood together with the roll history list.
 */
using System;

namespace Zenlavo.Model.BusinessLogic.Receiving {
    /// <summary>
    /// Mutable data carrier with no validation: any property can be set to any value of its type
    /// after construction, and nothing here keeps related amounts or lengths consistent with each
    /// other.
    /// </summary>
    public class ReceivedRollItem {
        /// <summary>
        /// Puts the object into a known empty state: strings become "", numbers become zero, flags
        /// become false, and both history lists are created empty. Code that appends history or
        /// compares strings right after construction therefore does not hit a null.
        /// </summary>
        public ReceivedRollItem() : base() {
            AmountAvailable = 0.00;
            AmountReserved = 0.00;
            AmountUsed = 0.00;
            Backing= 0;
            BeginningLength = 0.00;
            BlankSpace2 = "";
            Comments= "";
            ColorNumber = "";
            ColorType = 0;
            Color = "";
            CostReceive = false;
            // DateReceived is left null here, unlike the string properties, so readers of a
            // freshly built item must check it before use.
            DateReceived = null;
            DiscountRate = 0.00;
            DyeLot = "";
            FiberType = 0;
            FileSeqNum = 0;
            Freight = 0.00;
            FreightFactor = 0.00;
            GrossCost = 0.00;
            InitialBeginningLength = 0.00;
            InitialRollNum = "";
            InitialSeqNum = 0;
            InitialWidth = 0.00;
            InvoiceNumber = "";
            // InvoiceDate is held as an int rather than a date type, so its default is 0 rather
            // than null.
            InvoiceDate = 0;
            InvoiceType = "";
            ItemLength = "";
            ItemWidth = "";
            LadingNumber = "";
            Load = 0.00;
            Location = "";
            Manufacturer = "";
            NetCost = 0.00;
            Pile = 0.00;
            PurchaseOrderNumber = "";
            // PurchaseOrderNumber and PurchaseOrderNum are separate properties with separate
            // defaults; only PurchaseOrderNum feeds the lookup in GetPurchaseOrder.
            PurchaseOrderNum = "";
            PurchaseOrderLine = 0;
            ProductCode = "";
            InvType = "";
            IsRollGood = false;
            PrivateLabelCo = "";
            QuantiyReceived = 0.00;
            Quality = 0;
            RollCut = "";
            RollNum = "";
            RunLot = "";
            SatisfyPO = false;
            SeqNum = 0;
            SerialNumber = "";
            Sidemark = "";
            SoftReserve = false;
            StoneMountainFlag = false;
            StoneMountainGroup = "";
            StoneMountainSurface = "";
            StoneMountainDept = "";
            StoneMountainQuality = "";
            Store= 0;
            Style = "";
            StyleNumber = "";
            StyleType= 0;
            Supplier = "";
            SystemRefNum = 0;
            Tagged = false;
            TotalFreight = 0.00;
            TotalValue = 0.00;
            ToxicityNumber = "";
            Units = 0.00;
            UnitPrice = 0.00;
            UnitOfMeasure = "";
            Weight = 0.00;
            Width = 0.00;
            PrintTag = false;
            SellingPrice = 0.00;
            NumberOfTags = 0;
            MSRP = 0.00;
            Retail = 0.00;
            DotColor = 0;
            CartonEA = "";
            CartonSF = "";
            CartonSellPrice = 0.00;
            ReceiveBeginningLength = 0.00;
            ReceiveBeginningWidth = 0.00;
            SpecialMessage = false;
            ColorSeqNum = 0;
            SKU = "";
            UPC = "";
            PriceListSeqNum = 0;
            Status = 0;
            Filler = "";
            MultiRoll = false;
            MultiMaster = false;
            ManfacturerSKU = "";
            CostingTagged = false;
            ECASNItemSeqNum = 0;
            ERRM = false;
            PurchaseOrderValue = 0.00;
            UserReal1 = 0.00;
            Collection = "";
            PriceCode = "";
            Construction = "";
            CountryofOrigin  = 0;
            PrivateCollection = "";
            UseTotalValueEntered = false;
            // These lists are created here rather than in the JSON constructor, which appends to
            // them; that constructor depends on this one running first through this().
            ReceivedRollHistory = new System.Collections.Generic.List<ReceivedRollHistory>();
            ReceivedItemHistory = new System.Collections.Generic.List<ReceivedItemHistory>();
        }
        /// <summary>
        /// Chains to the parameterless constructor so any field the JSON model does not supply
        /// keeps its default, and a null jsonModel yields a plain default item. Each value is
        /// copied as-is, so whatever the JSON model holds, including an empty or null string,
        /// replaces the defaults set above.
        /// </summary>
        public ReceivedRollItem(JsonModel.ReceivedRollItemJsonModel jsonModel) : this() {
            if (jsonModel != null) {
                AmountAvailable = jsonModel.AmountAvailable;
                AmountReserved = jsonModel.AmountReserved;
                AmountUsed = jsonModel.AmountUsed;
                Backing=  jsonModel.Backing;
                BeginningLength = jsonModel.BeginningLength;
                BlankSpace2 = jsonModel.BlankSpace2;
                Comments=  jsonModel.Comments;
                ColorNumber = jsonModel.ColorNumber;
                ColorType = jsonModel.ColorType;
                Color = jsonModel.Color;
                CostReceive = jsonModel.CostReceive;
                DateReceived = jsonModel.DateReceived;
                DiscountRate = jsonModel.DiscountRate;
                DyeLot = jsonModel.DyeLot;
                FiberType = jsonModel.FiberType;
                FileSeqNum = jsonModel.FileSeqNum;
                Freight = jsonModel.Freight;
                FreightFactor = jsonModel.FreightFactor;
                GrossCost = jsonModel.GrossCost;
                // The source property on the JSON model is spelled IinitialBeginningLength; that
                // name must be kept if either side is renamed.
                InitialBeginningLength = jsonModel.IinitialBeginningLength;
                InitialRollNum = jsonModel.InitialRollNum;
                InitialSeqNum = jsonModel.InitialSeqNum;
                InitialWidth = jsonModel.InitialWidth;
                InvoiceNumber = jsonModel.InvoiceNumber;
                InvoiceDate = jsonModel.InvoiceDate;
                InvoiceType = jsonModel.InvoiceType;
                ItemLength = jsonModel.ItemLength;
                ItemWidth = jsonModel.ItemWidth;
                LadingNumber = jsonModel.LadingNumber;
                Load = jsonModel.Load;
                Location = jsonModel.Location;
                Manufacturer = jsonModel.Manufacturer;
                NetCost = jsonModel.NetCost;
                Pile = jsonModel.Pile;
                PurchaseOrderNumber = jsonModel.PurchaseOrderNumber;
                PurchaseOrderNum = jsonModel.PurchaseOrderNum;
                PurchaseOrderLine = jsonModel.PurchaseOrderLine;
                ProductCode = jsonModel.ProductCode;
                InvType = jsonModel.InvType;
                IsRollGood = jsonModel.IsRollGood;
                PrivateLabelCo = jsonModel.PrivateLabelCo;
                QuantiyReceived = jsonModel.QuantiyReceived;
                Quality = jsonModel.Quality;
                RollCut = jsonModel.RollCut;
                RollNum = jsonModel.RollNum;
                RunLot = jsonModel.RunLot;
                SatisfyPO = jsonModel.SatisfyPO;
                SeqNum = jsonModel.SeqNum;
                SerialNumber = jsonModel.SerialNumber;
                Sidemark = jsonModel.Sidemark;
                SoftReserve = jsonModel.SoftReserve;
                // The five TalneVia properties of the JSON model map onto the five StoneMountain
                // properties here, so the names do not match one to one between the two types.
                StoneMountainFlag = jsonModel.TalneViaFlag;
                StoneMountainGroup = jsonModel.TalneViaGroup;
                StoneMountainSurface = jsonModel.TalneViaSurface;
                StoneMountainDept = jsonModel.TalneViaDept;
                StoneMountainQuality = jsonModel.TalneViaQuality;
                Store = jsonModel.Store;
                Style = jsonModel.Style;
                StyleNumber = jsonModel.StyleNumber;
                StyleType= jsonModel.StyleType;
                Supplier = jsonModel.Supplier;
                SystemRefNum = jsonModel.SystemRefNum;
                Tagged = jsonModel.Tagged;
                TotalFreight = jsonModel.TotalFreight;
                TotalValue = jsonModel.TotalValue;
                ToxicityNumber = jsonModel.ToxicityNumber;
                Units = jsonModel.Units;
                UnitPrice = jsonModel.UnitPrice;
                UnitOfMeasure = jsonModel.UnitOfMeasure;
                Weight = jsonModel.Weight;
                Width = jsonModel.Width;
                PrintTag = jsonModel.PrintTag;
                SellingPrice = jsonModel.SellingPrice;
                NumberOfTags = jsonModel.NumberOfTags;
                MSRP = jsonModel.MSRP;
                Retail = jsonModel.Retail;
                DotColor = jsonModel.DotColor;
                CartonEA = jsonModel.CartonEA;
                CartonSF = jsonModel.CartonSF;
                CartonSellPrice= jsonModel.CartonSellPrice;
                ReceiveBeginningLength = jsonModel.ReceiveBeginningLength;
                ReceiveBeginningWidth = jsonModel.ReceiveBeginningWidth;
                SpecialMessage= jsonModel.SpecialMessage;
                ColorSeqNum = jsonModel.ColorSeqNum;
                SKU = jsonModel.SKU;
                UPC = jsonModel.UPC;                
                PriceListSeqNum = jsonModel.PriceListSeqNum;
                Status = jsonModel.Status;
                Filler = jsonModel.Filler;
                MultiRoll = jsonModel.MultiRoll;
                MultiMaster = jsonModel.MultiMaster;
                ManfacturerSKU = jsonModel.ManfacturerSKU;
                CostingTagged = jsonModel.CostingTagged;
                ECASNItemSeqNum = jsonModel.ECASNItemSeqNum;
                ERRM = jsonModel.ERRM;
                PurchaseOrderValue = jsonModel.PurchaseOrderValue;
                UserReal1 = jsonModel.UserReal1;
                Collection = jsonModel.Collection;
                PriceCode = jsonModel.PriceCode;
                Construction = jsonModel.Construction;
                CountryofOrigin = jsonModel.CountryofOrigin;
                PrivateCollection = jsonModel.PrivateCollection;
                UseTotalValueEntered = jsonModel.UseTotalValueEntered;

                // Each JSON roll history entry is wrapped through the ReceivedRollHistory
                // constructor and appended in the same order. The JSON list must be non-null,
                // because foreach over null throws NullReferenceException and aborts construction.
                foreach (var rh in jsonModel.ReceivedRollHistory) {
                    ReceivedRollHistory.Add(new ReceivedRollHistory(rh));
                }

                // Same pattern for item history: entries keep their JSON order, and a null JSON
                // list throws here.
                foreach (var rh in jsonModel.ReceivedItemHistory) {
                    ReceivedItemHistory.Add(new ReceivedItemHistory(rh));
                }
            }
        }
        public double AmountAvailable { get; set; }
        public double AmountReserved { get; set; }
        public double AmountUsed { get; set; }
        public int Backing { get; set; }
        public double BeginningLength { get; set; }
        public string BlankSpace2 { get; set; }
        public string Comments { get; set; }
        public string ColorNumber { get; set; }
        public int ColorType { get; set; }
        public string Color { get; set; }
        public bool CostReceive { get; set; }
        /// <summary>
        /// The only property of a type from Zenlavo.Model.Types; its default is null rather than an
        /// empty value.
        /// </summary>
        public Zenlavo.Model.Types.Date DateReceived { get; set; }
        public double DiscountRate { get; set; }
        public string DyeLot { get; set; }
        public int FiberType { get; set; }
        public int FileSeqNum { get; set; }
        public double Freight { get; set; }
        public double FreightFactor { get; set; }
        public double GrossCost { get; set; }
        public double InitialBeginningLength { get; set; }
        public string InitialRollNum { get; set; }
        public int InitialSeqNum { get; set; }
        public double InitialWidth { get; set; }
        public string InvoiceNumber { get; set; }
        public int InvoiceDate { get; set; }
        public string InvoiceType { get; set; }
        public string ItemLength { get; set; }
        public string ItemWidth { get; set; }
        public string LadingNumber { get; set; }
        public double Load { get; set; }
        public string Location { get; set; }
        public string Manufacturer { get; set; }
        public double NetCost { get; set; }
        public double Pile { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string PurchaseOrderNum { get; set; }
        public int PurchaseOrderLine { get; set; }
        public string ProductCode { get; set; }
        public string InvType { get; set; }
        public bool IsRollGood { get; set; }
        public string PrivateLabelCo { get; set; }
        public double QuantiyReceived { get; set; }
        public int Quality { get; set; }
        public string RollCut { get; set; }
        public string RollNum { get; set; }
        public string RunLot { get; set; }
        public bool SatisfyPO { get; set; }
        public int SeqNum { get; set; }
        public string SerialNumber { get; set; }
        public string Sidemark { get; set; }
        public bool SoftReserve { get; set; }
        public bool StoneMountainFlag { get; set; }
        public string StoneMountainGroup { get; set; }
        public string StoneMountainSurface { get; set; }
        public string StoneMountainDept { get; set; }
        public string StoneMountainQuality { get; set; }
        public int Store { get; set; }
        public string Style { get; set; }
        public string StyleNumber { get; set; }
        public int StyleType { get; set; }
        public string Supplier { get; set; }
        public int SystemRefNum { get; set; }
        public bool Tagged { get; set; }
        public double TotalFreight { get; set; }
        public double TotalValue { get; set; }
        public string ToxicityNumber { get; set; }
        public double Units { get; set; }
        public double UnitPrice { get; set; }
        public string UnitOfMeasure { get; set; }
        public double Weight { get; set; }
        public double Width { get; set; }
        public bool PrintTag { get; set; }
        public double SellingPrice { get; set; }
        public int NumberOfTags { get; set; }
        public double MSRP { get; set; }
        public double Retail { get; set; }
        /// <summary>
        /// DotColor and Status are bytes, so they only hold 0 through 255.
        /// </summary>
        public byte DotColor { get; set; }
        public string CartonEA { get; set; }
        public string CartonSF { get; set; }
        public double CartonSellPrice { get; set; }
        public double ReceiveBeginningLength { get; set; }
        public double ReceiveBeginningWidth { get; set; }
        public bool SpecialMessage { get; set; }
        public int ColorSeqNum { get; set; }
        public string SKU { get; set; }
        public string UPC { get; set; }
        public int PriceListSeqNum { get; set; }
        public byte Status { get; set; }
        public string Filler { get; set; }
        public bool MultiRoll { get; set; }
        public bool MultiMaster { get; set; }
        public string ManfacturerSKU { get; set; }
        public bool CostingTagged { get; set; }
        public int ECASNItemSeqNum { get; set; }
        public bool ERRM { get; set; }
        public double PurchaseOrderValue { get; set; }
        public double UserReal1 { get; set; }
        public string Collection { get; set; }
        public string PriceCode { get; set; }
        public string Construction { get; set; }
        public int CountryofOrigin { get; set; }
        public string PrivateCollection { get; set; }
        public bool UseTotalValueEntered { get; set; }

        /// <summary>
        /// Both lists have public setters, so a caller can swap in a different list or null after
        /// construction. HasNonOriginalRollHistorEntry iterates ReceivedRollHistory directly and
        /// would throw on null when IsRollGood is true.
        /// </summary>
        public System.Collections.Generic.List<ReceivedRollHistory> ReceivedRollHistory { get; set; }
        public System.Collections.Generic.List<ReceivedItemHistory> ReceivedItemHistory { get; set; }

        /// <summary>
        /// Calls PurchaseOrderComposite.Get with this item's PurchaseOrderNum and PurchaseOrderLine
        /// and two false arguments. Any exception from the lookup is swallowed and null is
        /// returned, so a null result may mean a failed lookup as well as whatever Get itself
        /// returns when nothing matches.
        /// </summary>
        public Composite.PurchaseOrderComposite GetPurchaseOrder() {
            Composite.PurchaseOrderComposite splco = null;
            try {
                splco = Composite.PurchaseOrderComposite.Get(this.PurchaseOrderNum, this.PurchaseOrderLine, false, false);
            }
            catch (Exception) {
                splco = null;
            }
            return splco;
        }
        /// <summary>
        /// Returns true only when IsRollGood is set and at least one roll history entry has
        /// Original equal to false. For non-roll goods the list is not read at all, and an empty
        /// list gives false. ReceivedItemHistory is never consulted. Example: entries with Original
        /// true, false, true stop the loop at the second entry and return true; entries true, true
        /// return false.
        /// </summary>
        public bool HasNonOriginalRollHistorEntry() {
            bool nonOriginalRollHistorEntry = false;
            if (IsRollGood) {
                foreach (var rh in this.ReceivedRollHistory) {
                    // The break ends the scan at the first matching entry, since one non-original
                    // entry is enough to decide the result.
                    if (rh.Original == false) {
                        nonOriginalRollHistorEntry = true;
                        break;
                    }
                }
            }
            return nonOriginalRollHistorEntry;
        }
    }
}
