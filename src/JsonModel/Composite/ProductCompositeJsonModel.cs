/*
 * Converts a product and its child records between the domain Product model and JSON. The public
 * constructor copies a Product field by field. It turns fractions into percentages, rescales
 * costs, prices and commissions for display by product code, and wraps each child record in its
 * JSON model. Json.NET instead builds instances through the private constructor, which fills the
 * properties with defaults before the payload overwrites what it carries. GenerateModel goes the
 * other way: it loads the stored Product by SeqNum or starts a new one, converts values back from
 * display form, copies them onto the model, and merges the back, sample, cost, tiered-cost and
 * color lists into the model's lists. The commission mode is read from system configuration once
 * per instance and steers both directions, and equality rests on SeqNum alone.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.BusinessLogic.Products;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// Every public property has a private setter, so code outside the class cannot change an
    /// instance after it is built. Values arrive only through the two constructors or through
    /// Json.NET. The [JsonProperty] attribute on each property is what lets Json.NET write through
    /// those private setters when reading a payload; the two properties marked [JsonIgnore] are
    /// left out of both writing and reading.
    /// </summary>
    [JsonObject]
    public class ProductCompositeJsonModel
    {
        /// <summary>
        /// Commission mode for this instance, fixed at construction from the system configuration.
        /// When true, commissions are money amounts and pass through the cost conversion helpers.
        /// When false, they are fractions in the model and percentages in JSON. Because
        /// GenerateModel reads this field and not the configuration, an instance built before a
        /// configuration change keeps the old mode for its whole round trip. It is a private field
        /// without [JsonProperty], so it never appears in the payload.
        /// </summary>
        private bool _lineCommDollars;

        /// <summary>
        /// Private parameterless constructor that Json.NET uses through [JsonConstructor]; the
        /// public constructor also chains to it before its own body runs. It gives the properties
        /// starting values so that a payload which omits a property still leaves a defined value.
        /// Strings become empty, numbers zero, the custom Date fields null, and the audit and
        /// last-change timestamps a fixed 1980 date. Each list becomes an empty instance that later
        /// code can add to.
        /// </summary>
        [JsonConstructor]
        private ProductCompositeJsonModel()
        {
            // Reads the commission mode from the static system configuration. This runs on every
            // construction path, deserialization included, so creating an instance anywhere
            // depends on that configuration being reachable. The value captured here decides how
            // both constructors and GenerateModel treat the twelve commission fields.
            _lineCommDollars = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.LineCommDollars;
            // SeqNum stays 0 when the payload omits it. GenerateModel hands this value to
            // Product.Get to find the stored product, and Equals and GetHashCode rest on it, so
            // every instance left at 0 compares equal to every other.
            this.SeqNum = 0;
            this.Supplier = "";
            this.SupplierStyleName = "";
            this.PrivateStyleName = "";
            this.FiberManufacturer = 0;
            this.RollCost = 0;
            this.CutCost = 0;
            this.UnitCost = 0;
            this.ContractLabor = 0;
            this.RetailLabor = 0;
            this.ProductCode = "";
            // InventoryType starts at Unknown, the same value named in its converter attribute.
            // GenerateModel treats every type other than Roll, Unknown included, as unit-costed
            // and overwrites roll and cut cost with the unit cost.
            this.InventoryType = Zenlavo.Model.Flags.InventoryType.Unknown;
            this.StyleType = 0;
            this.SampleType = 0;
            this.FiberType = 0;
            this.AdhesiveType = 0;
            this.SeamSealer = 0;
            this.Load = 0;
            this.LoadPercent = 0;
            this.UserLabel = "";
            this.Quality = 0;
            this.Warranty = 0;
            this.FreightFactor = 0;
            // Rounding starts at ActualPrice, and the round-to modes further down start at
            // Regular, matching the values given to their converters in the property attributes.
            this.Round = Zenlavo.Model.Flags.RoundingFlag.ActualPrice;
            this.Formula1 = "";
            this.Formula2 = "";
            this.Formula3 = "";
            this.Formula4 = "";
            this.Formula5 = "";
            this.Formula6 = "";
            this.Price1 = 0;
            this.Price2 = 0;
            this.Price3 = 0;
            this.Price4 = 0;
            this.Price5 = 0;
            this.Price6 = 0;
            this.Commission1 = 0;
            this.Commission2 = 0;
            this.Commission3 = 0;
            this.Commission4 = 0;
            this.Commission5 = 0;
            this.Commission6 = 0;
            this.PadCost = 0;
            this.SpecialRollCost = 0;
            this.SpecialCutCost = 0;
            this.PurchaseRebate = 0;
            this.AdvertisingRebate = 0;
            this.YarnType = "";
            this.SupplierStyleNumber = "";
            this.Manufacturer = "";
            this.PrivateSupplier = "";
            this.Units = "";
            this.TransactionDate = null;
            this.SupplierSerialNumber = "";
            this.PrivateStyleNumber = "";
            this.ProductType = "";
            this.ItemLength = "";
            this.ItemWidth = "";
            // Both measurement wrappers start as empty objects rather than null, because
            // GenerateModel calls GenerateModel on them without a null check. A payload that omits
            // them keeps these empty objects.
            this.ItemMeasurementLength = new ItemMeasurementsJsonModel();
            this.ItemMeasurementWidth = new ItemMeasurementsJsonModel();
            this.RollMinimum = "";
            this.NHMS = false;
            this.ProductSpecification1 = 0;
            this.ProductSpecification2 = 0;
            this.ProductSpecification3 = 0;
            this.RoundDollarsLow = 0;
            this.FHANumber = "";
            this.MSRP = 0;
            this.EquipmentRental = false;
            this.NonCommission = false;
            this.ActualLength = 0;
            this.ActualWidth = 0;
            this.ActualLengthUnits = "";
            this.ActualWidthUnits = "";
            this.Price7 = 0;
            this.Price8 = 0;
            this.Price9 = 0;
            this.Price10 = 0;
            this.Price11 = 0;
            this.Price12 = 0;
            this.Formula7 = "";
            this.Formula8 = "";
            this.Formula9 = "";
            this.Formula10 = "";
            this.Formula11 = "";
            this.Formula12 = "";
            this.Commission7 = 0;
            this.Commission8 = 0;
            this.Commission9 = 0;
            this.Commission10 = 0;
            this.Commission11 = 0;
            this.Commission12 = 0;
            this.RoundDollarsHigh = 0;
            this.RoundCentsHigh = 0;
            this.RoundCentsLow = 0;
            this.RoundToDollar = Zenlavo.Model.Flags.RoundToFlag.Regular;
            this.RoundToCent = Zenlavo.Model.Flags.RoundToFlag.Regular;
            this.Store = 0;
            this.ECDownloadFileName = "";
            this.GatewayProductID = "";
            this.SRPFormula = "";
            this.PatternLength = 0;
            this.PatternWidth = 0;
            this.PatternDropValue = PatternDropFlag.None;
            this.BerberTypeFlag = BerberTypeFlag.No;
            this.OldSeqNum = 0;
            this.GatewaySizeID = "";
            this.XWarranty = 0;
            this.XRank = 0;
            this.XRanking = "";

            // The fallback timestamp is midnight on 1 January 1980. It is built with the Gregorian
            // calendar of a fixed en-US culture with user overrides off, so the result does not
            // depend on the machine's regional settings. Its Kind is Unspecified, because this
            // DateTime constructor takes no kind. The same value is wrapped into every
            // last-change, last-tag-printed and inserted/last-changed audit property below.
            DateTime defaultDateTime = new DateTime(1980, 1, 1, 0, 0, 0, new System.Globalization.CultureInfo("en-US", false).Calendar);
            // These starting values survive only on the deserialization path, when the payload
            // omits the property. The public constructor overwrites each of them with the
            // product's value, which may be null.
            this.LastPriceChangeSRP = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice1 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice2 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice3 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice4 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice5 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice6 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice7 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice8 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice9 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice10 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice11 = new DateTime?(defaultDateTime);
            this.LastPriceChangePrice12 = new DateTime?(defaultDateTime);
            this.LastTagPrintedSRP = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice1 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice2 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice3 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice4 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice5 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice6 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice7 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice8 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice9 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice10 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice11 = new DateTime?(defaultDateTime);
            this.LastTagPrintedPrice12 = new DateTime?(defaultDateTime);

            this.User1 = 0;
            this.User2 = 0;
            this.User3 = 0;
            this.User4 = 0;
            this.User5 = 0;
            this.PricingTaggingGroup = "";
            this.RegularRollPrice = 0;
            this.RegularCutPrice = 0;
            this.PromotionalRollPrice = 0;
            this.PromotionalCutPrice = 0;
            this.UserReal1 = 0;
            this.ECUniqueID = "";
            this.ECPriComponent = "";
            this.ECComposition = "";
            this.ECType = "";
            this.ECShipWeight = 0;
            this.ECShipWeightUOM = "";
            // The promotional, cost, pricing, update, input and cancel dates use the custom Date
            // type and start as null rather than at the 1980 value; ZenlavoDateConverter handles
            // them in JSON.
            this.RegularStartDate = null;
            this.PromotionalStartDate = null;
            this.PromotionalEndDate = null;
            this.LastCostUsed = 0;
            this.LastRollCostUsed = 0;
            this.LastCostDate = null;
            this.LastPricingDate = null;
            this.GWPrivateStyleName = false;
            this.GWPrivateStyleNumber = false;
            this.OldRollCost = 0;
            this.OldCutCost = 0;
            this.OldPrice1 = 0;
            this.OldPrice2 = 0;
            this.OldPrice3 = 0;
            this.OldPrice4 = 0;
            this.OldPrice5 = 0;
            this.OldPrice6 = 0;
            this.OldPrice7 = 0;
            this.OldPrice8 = 0;
            this.OldPrice9 = 0;
            this.OldPrice10 = 0;
            this.OldPrice11 = 0;
            this.OldPrice12 = 0;
            this.OldPriceSRP = 0;
            this.PriceCode = "";
            this.Construction = "";
            this.CountryofOrigin = 0;
            this.LastUpdateEC = null;
            this.LastUpdateGW = null;
            this.PTLockPrice_1 = false;
            this.PTLockPrice_2 = false;
            this.PTLockPrice_3 = false;
            this.PTLockPrice_4 = false;
            this.PTLockPrice_5 = false;
            this.PTLockPrice_6 = false;
            this.PTLockPrice_7 = false;
            this.PTLockPrice_8 = false;
            this.PTLockPrice_9 = false;
            this.PTLockPrice_10 = false;
            this.PTLockPrice_11 = false;
            this.PTLockPrice_12 = false;
            this.GWFusionBaseStyle = "";
            this.PTLockPrice_SRP = false;
            this.ShipQuantityVariance = 0;
            this.MeasureProductFlag = false;
            this.MeasureStatusFlag = MeasureStatusFlag.NotCached;
            this.EstimatingUomFlag = EstimatingUomFlag.Imperial;
            this.WasteFactor = 0;
            this.TSeams = 0;
            this.WasteFactorTypeFlag = WasteFactorTypeFlag.Percentage;
            // UseTaxRule is a nullable bool that starts as null, so a payload that omits it hands
            // null to the model rather than false.
            this.UseTaxRule = null;
            this.MinimumPlankLength = 0;
            this.WasteRotationFlag = Zenlavo.Model.Flags.WasteRotationFlag.None;
            this.PriceList_InsertedBy = "";
            // Each audit pair, for the price list, product add, roll add, price e-commerce and
            // on-sale records, starts with an empty user name and the 1980 timestamp. When built
            // from a product, both halves are overwritten.
            this.PriceList_InsertedDateTime = new DateTime?(defaultDateTime);
            this.PriceList_LastChangedBy = "";
            this.PriceList_LastChangedDateTime = new DateTime?(defaultDateTime);
            this.UnitOfMeasureCaption = "";
            this.ProductCodeCaption = "";
            this.StatusFlag = StatusFlag.Active;
            this.EntryType = Zenlavo.Model.Flags.EntryTypeFlag.Manual;
            this.FOBPoint = "";
            this.PrivateSerialNumber = "";
            this.InputDate = null;
            this.CancelDate = null;
            this.BuyConversion = 0;
            this.SellConversion = 0;
            this.BuyUnit = "";
            this.StockUnit = "";
            this.SellUnit = "";
            this.CurrencyFactor = 0;
            this.CurrencyDivisor = 0;
            this.Category = 0;
            this.SupplierCollection = "";
            this.Species = 0;
            this.ShippingWeight = 0;
            this.ShippingWeightUOM = 0;
            this.ShipWeightUOMCaption = "";
            this.ItemThickness = 0;
            this.BuySellOverride = false;
            this.PrivateCollection = "";
            this.ThicknessUOM = "";
            this.ThicknessUOMCaption = "";
            this.ProdAdd_InsertedBy = "";
            this.ProdAdd_InsertedDateTime = new DateTime?(defaultDateTime);
            this.ProdAdd_LastChangedBy = "";
            this.ProdAdd_LastChangedDateTime = new DateTime?(defaultDateTime);
            this.RollLength = 0;
            this.RollWidth = 0;
            this.Backing = 0;
            this.PileHeight = 0;
            this.Weight = 0;
            this.ToxicityNumber = "";
            this.ECFaceWeight = 0;
            this.ECFaceWeightUOM = "";
            this.CutGap = 0;
            this.SeamWidth = 0;
            this.CutSquareFlag = false;
            this.CutGapTypeFlag = Zenlavo.Model.Flags.CutGapTypeFlag.Guillotine;
            this.CutIncrement = 0;
            this.RollAdd_InsertedBy = "";
            this.RollAdd_InsertedDateTime = new DateTime?(defaultDateTime);
            this.RollAdd_LastChangedBy = "";
            this.RollAdd_LastChangedDateTime = new DateTime?(defaultDateTime);
            this.SenderID = "";
            this.AccountNumber = "";
            this.PriceEc_InsertedBy = "";
            this.PriceEc_InsertedDateTime = new DateTime?(defaultDateTime);
            this.PriceEc_LastChangedBy = "";
            this.PriceEc_LastChangedDateTime = new DateTime?(defaultDateTime);
            this.OnSaleStartDate = null;
            this.OnSaleEndDate = null;
            this.SenderID = "";
            this.AccountNumber = "";
            this.ProdOnSale_InsertedBy = "";
            this.ProdOnSale_InsertedDateTime = new DateTime?(defaultDateTime);
            this.ProdOnSale_LastChangedBy = "";
            this.ProdOnSale_LastChangedDateTime = new DateTime?(defaultDateTime);
            this.InventoryAvailable = false;
            // Every child list starts empty. With Json.NET's default settings, an array in the
            // payload is added into this existing list, and the public constructor appends
            // converted entries, so neither path has to create the lists. GenerateModel still
            // checks each list for null, which covers a payload that sends an explicit null for an
            // array.
            this.BackXReferences = new List<BackXRefJsonModel>();
            this.SampleXReferences = new List<SampleXRefJsonModel>();
            this.ProductCosts = new List<ProdCostJsonModel>();
            this.TieredCosts = new List<TieredCostJsonModel>();
            this.NotToExceeds = new List<TieredCostJsonModel>();
            this.Colors = new List<Zenlavo.JsonModel.Composite.ColorJsonModel>();
            this.ProductSets = new List<int>();
        }
        /// <summary>
        /// Builds the JSON form of a stored Product. It first runs the private constructor, so a
        /// null product yields the defaults, which still pass through the display conversions at
        /// the end. Otherwise it copies the product's fields under their JSON names, turns fraction
        /// fields into percentages, maps yes/no flags to booleans and converts each child record.
        /// Commissions, then costs and prices, are rescaled for display keyed on ProductCode, which
        /// is why the copying has to finish before those steps.
        /// </summary>
        public ProductCompositeJsonModel(Zenlavo.Model.Composite.Product product)
          : this()
        {
            // All field copying sits inside this check; for a null product nothing is read and the
            // defaults remain.
            if (product != null)
            {
                this.SeqNum = product.SeqNum;
                this.Supplier = product.Supplier;
                this.SupplierStyleName = product.Supplier_Style;
                this.PrivateStyleName = product.Private_Style;
                this.FiberManufacturer = product.FiberManf;
                this.RollCost = product.Roll_Price;
                this.CutCost = product.Cut_Price;
                this.UnitCost = product.UnitPrice;
                this.ContractLabor = product.Contract_Labor;
                this.RetailLabor = product.Retail_Labor;
                // ProductCode is set here and read later by the cost-row conversion and by every
                // display adjustment after this block, so those steps must stay below this
                // assignment.
                this.ProductCode = product.Pr_Code;
                this.InventoryType = product.InventoryType;
                this.StyleType = product.StyleType;
                this.SampleType = product.SampleType;
                this.FiberType = product.FiberType;
                this.AdhesiveType = product.AdhesiveType;
                this.SeamSealer = product.SeamSealer;
                this.Load = product.Load;
                // The model stores LoadPercent as a fraction and the JSON carries a percentage. A
                // stored 0.25 becomes 25 here, and GenerateModel divides by 100 to store 0.25
                // again.
                this.LoadPercent = product.LoadPercent * 100;
                this.UserLabel = product.UserLabel;
                this.Quality = product.Quality;
                this.Warranty = product.Warranty;
                this.FreightFactor = product.Freight_Factor;
                this.Round = product.Round;
                this.Formula1 = product.Formula1;
                this.Formula2 = product.Formula2;
                this.Formula3 = product.Formula3;
                this.Formula4 = product.Formula4;
                this.Formula5 = product.Formula5;
                this.Formula6 = product.Formula6;
                this.Price1 = product.Price1;
                this.Price2 = product.Price2;
                this.Price3 = product.Price3;
                this.Price4 = product.Price4;
                this.Price5 = product.Price5;
                this.Price6 = product.Price6;
                this.PadCost = product.PadCost;
                this.SpecialRollCost = product.SpecialRoll;
                this.SpecialCutCost = product.SpecialCut;
                this.PurchaseRebate = product.PurRebate;
                this.AdvertisingRebate = product.AdvRebate;
                this.YarnType = product.YarnType;
                this.SupplierStyleNumber = product.StyleNum;
                this.Manufacturer = product.Manufacturer;
                this.PrivateSupplier = product.PrivSupplier;
                this.Units = product.Units;
                this.TransactionDate = product.TransDate;
                this.SupplierSerialNumber = product.SerialNo;
                this.PrivateStyleNumber = product.PrivStyleNum;
                this.ProductType = product.ProdType;
                this.ItemLength = product.ItemLength;
                // The length string is copied as it is and also handed to
                // ItemMeasurementsJsonModel, so the JSON carries the length in both forms; the
                // width below is handled the same way.
                this.ItemMeasurementLength = new ItemMeasurementsJsonModel(product.ItemLength);
                this.RollMinimum = product.RollMinimum;
                this.ItemWidth = product.ItemWidth;
                this.ItemMeasurementWidth = new ItemMeasurementsJsonModel(product.ItemWidth);
                this.NHMS = product.NHMS;
                this.ProductSpecification1 = product.ProdSpec1;
                this.ProductSpecification2 = product.ProdSpec2;
                this.ProductSpecification3 = product.ProdSpec3;
                this.FHANumber = product.FHANumber;
                this.MSRP = product.MSRP;
                this.EquipmentRental = product.EquipmentRental;
                this.NonCommission = product.NonCommission;
                this.ActualLength = product.ActLength;
                this.ActualWidth = product.ActWidth;
                this.ActualLengthUnits = product.ActLengthUnits;
                this.ActualWidthUnits = product.ActWidthUnits;
                this.Price7 = product.Price7;
                this.Price8 = product.Price8;
                this.Price9 = product.Price9;
                this.Price10 = product.Price10;
                this.Price11 = product.Price11;
                this.Price12 = product.Price12;
                this.Formula7 = product.Formula7;
                this.Formula8 = product.Formula8;
                this.Formula9 = product.Formula9;
                this.Formula10 = product.Formula10;
                this.Formula11 = product.Formula11;
                this.Formula12 = product.Formula12;
                this.RoundDollarsHigh = product.RoundDollarsHigh;
                this.RoundDollarsLow = product.RoundDollarsLow;
                this.RoundCentsHigh = product.RoundCentsHigh;
                this.RoundCentsLow = product.RoundCentsLow;
                this.RoundToDollar = product.RoundToDollar;
                this.RoundToCent = product.RoundToCent;
                this.Store = product.StoreCode;
                this.ECDownloadFileName = product.ECDownLoadFileName;
                this.GatewayProductID = product.ECProductID;
                this.SRPFormula = product.SRPFormula;
                this.PatternLength = product.PatternLength;
                this.PatternWidth = product.PatternWidth;
                this.PatternDropValue = product.PatternDropFlag;
                this.BerberTypeFlag = product.BerberTypeFlag;
                this.OldSeqNum = product.OldSeqNum;
                this.GatewaySizeID = product.EcSizeID;
                this.XWarranty = product.XWarranty;
                this.XRank = product.XRank;
                this.XRanking = product.XRanking;
                this.LastPriceChangeSRP = product.LastPriceChangeSRP;
                this.LastPriceChangePrice1 = product.LastPriceChangePrice1;
                this.LastPriceChangePrice2 = product.LastPriceChangePrice2;
                this.LastPriceChangePrice3 = product.LastPriceChangePrice3;
                this.LastPriceChangePrice4 = product.LastPriceChangePrice4;
                this.LastPriceChangePrice5 = product.LastPriceChangePrice5;
                this.LastPriceChangePrice6 = product.LastPriceChangePrice6;
                this.LastPriceChangePrice7 = product.LastPriceChangePrice7;
                this.LastPriceChangePrice8 = product.LastPriceChangePrice8;
                this.LastPriceChangePrice9 = product.LastPriceChangePrice9;
                this.LastPriceChangePrice10 = product.LastPriceChangePrice10;
                this.LastPriceChangePrice11 = product.LastPriceChangePrice11;
                this.LastPriceChangePrice12 = product.LastPriceChangePrice12;
                this.LastTagPrintedSRP = product.LastTagPrintedSRP;
                this.LastTagPrintedPrice1 = product.LastTagPrintedPrice1;
                this.LastTagPrintedPrice2 = product.LastTagPrintedPrice2;
                this.LastTagPrintedPrice3 = product.LastTagPrintedPrice3;
                this.LastTagPrintedPrice4 = product.LastTagPrintedPrice4;
                this.LastTagPrintedPrice5 = product.LastTagPrintedPrice5;
                this.LastTagPrintedPrice6 = product.LastTagPrintedPrice6;
                this.LastTagPrintedPrice7 = product.LastTagPrintedPrice7;
                this.LastTagPrintedPrice8 = product.LastTagPrintedPrice8;
                this.LastTagPrintedPrice9 = product.LastTagPrintedPrice9;
                this.LastTagPrintedPrice10 = product.LastTagPrintedPrice10;
                this.LastTagPrintedPrice11 = product.LastTagPrintedPrice11;
                this.LastTagPrintedPrice12 = product.LastTagPrintedPrice12;
                this.User1 = product.User1;
                this.User2 = product.User2;
                this.User3 = product.User3;
                this.User4 = product.User4;
                this.User5 = product.User5;
                this.PricingTaggingGroup = product.PtGroup;
                this.RegularRollPrice = product.RegRollPrice;
                this.RegularCutPrice = product.RegCutPrice;
                this.PromotionalRollPrice = product.PromoRollPrice;
                this.PromotionalCutPrice = product.PromoCutPrice;
                this.UserReal1 = product.UserReal1;
                this.ECUniqueID = product.ECUniqueID;
                this.ECPriComponent = product.ECPriComponent;
                this.ECComposition = product.ECComposition;
                this.ECType = product.ECType;
                this.ECShipWeight = product.ECShipWeight;
                this.ECShipWeightUOM = product.ECShipWeightUOM;
                this.RegularStartDate = product.RegularStartDate;
                this.PromotionalStartDate = product.PromoStartDate;
                this.PromotionalEndDate = product.PromoEndDate;
                this.LastCostUsed = product.LastCostUsed;
                this.LastRollCostUsed = product.LastRollCostUsed;
                this.LastCostDate = product.LastCostDate;
                this.LastPricingDate = product.LastPricingDate;
                this.GWPrivateStyleName = product.GWPrivStyleName;
                this.GWPrivateStyleNumber = product.GWPrivStyleNum;
                this.OldRollCost = product.OldRollCost;
                this.OldCutCost = product.OldCutCost;
                this.OldPrice1 = product.OldPrice1;
                this.OldPrice2 = product.OldPrice2;
                this.OldPrice3 = product.OldPrice3;
                this.OldPrice4 = product.OldPrice4;
                this.OldPrice5 = product.OldPrice5;
                this.OldPrice6 = product.OldPrice6;
                this.OldPrice7 = product.OldPrice7;
                this.OldPrice8 = product.OldPrice8;
                this.OldPrice9 = product.OldPrice9;
                this.OldPrice10 = product.OldPrice10;
                this.OldPrice11 = product.OldPrice11;
                this.OldPrice12 = product.OldPrice12;
                this.OldPriceSRP = product.OldPriceSRP;
                this.PriceCode = product.PriceCode;
                this.Construction = product.Construction;
                this.CountryofOrigin = product.CountryofOrigin;
                this.LastUpdateEC = product.LastUpdateEC;
                this.LastUpdateGW = product.LastUpdateGW;
                this.PTLockPrice_1 = product.PTLockPrice_1;
                this.PTLockPrice_2 = product.PTLockPrice_2;
                this.PTLockPrice_3 = product.PTLockPrice_3;
                this.PTLockPrice_4 = product.PTLockPrice_4;
                this.PTLockPrice_5 = product.PTLockPrice_5;
                this.PTLockPrice_6 = product.PTLockPrice_6;
                this.PTLockPrice_7 = product.PTLockPrice_7;
                this.PTLockPrice_8 = product.PTLockPrice_8;
                this.PTLockPrice_9 = product.PTLockPrice_9;
                this.PTLockPrice_10 = product.PTLockPrice_10;
                this.PTLockPrice_11 = product.PTLockPrice_11;
                this.PTLockPrice_12 = product.PTLockPrice_12;
                this.GWFusionBaseStyle = product.GWFusionBaseStyle;
                this.PTLockPrice_SRP = product.PTLockPrice_SRP;
                // ShipQuantityVariance is the model's NetCalcPercent scaled to a percentage: 0.05
                // is sent as 5, and GenerateModel divides by 100 on the way back.
                this.ShipQuantityVariance = product.NetCalcPercent * 100;
                // The enum becomes a boolean that is true only for Yes. Any other stored value
                // reads as false, and GenerateModel writes false back as No, so any value other
                // than Yes comes back from a round trip as No.
                this.MeasureProductFlag = product.MeasureProductFlag == Zenlavo.Model.Flags.MeasureProductFlag.Yes;
                this.MeasureStatusFlag = product.MeasureStatusFlag;
                this.EstimatingUomFlag = product.EstimatingUomFlag;
                this.WasteFactor = product.WasteFactor;
                this.TSeams = product.TSeams;
                this.WasteFactorTypeFlag = product.WasteFactorTypeFlag;
                this.UseTaxRule = product.UseTaxRule;
                this.MinimumPlankLength = product.MinPlank_Length;
                this.WasteRotationFlag = product.WasteRotationFlag;
                this.PriceList_InsertedBy = product.PriceList_Insertedby;
                this.PriceList_InsertedDateTime = product.PriceList_InsertedDateTime;
                this.PriceList_LastChangedBy = product.PriceList_LastChangedBy;
                this.PriceList_LastChangedDateTime = product.PriceList_LastChangedDateTime;
                this.UnitOfMeasureCaption = product.UnitOfMeasureCaption;
                this.ProductCodeCaption = product.ProductCodeCaption;
                this.StatusFlag = product.StatusFlag;
                this.EntryType = product.EntryTypeFlag;
                this.FOBPoint = product.FOBPoint;
                this.PrivateSerialNumber = product.PrivSerialNo;
                this.InputDate = product.InputDate;
                this.CancelDate = product.CancelDate;
                this.BuyConversion = product.BuyConversion;
                this.SellConversion = product.SellConversion;
                this.BuyUnit = product.BuyUnit;
                this.StockUnit = product.StockUnit;
                this.SellUnit = product.SellUnit;
                this.Category = product.Category;
                this.SupplierCollection = product.Collection;
                this.Species = product.Species;
                this.ShippingWeight = product.ShipWeight;
                this.ShippingWeightUOM = product.ShipWeightUOM;
                this.ShipWeightUOMCaption = product.ShipWeightUOMCaption;
                this.ItemThickness = product.ItemThickness;
                this.BuySellOverride = product.BuySellOverride;
                this.PrivateCollection = product.PrivCollection;
                this.ThicknessUOM = product.ThicknessUOM;
                this.ThicknessUOMCaption = product.ThicknessUOMCaption;
                this.ProdAdd_InsertedBy = product.ProdAdd_Insertedby;
                this.ProdAdd_InsertedDateTime = product.ProdAdd_InsertedDateTime;
                this.ProdAdd_LastChangedBy = product.ProdAdd_LastChangedBy;
                this.ProdAdd_LastChangedDateTime = product.ProdAdd_LastChangedDateTime;
                this.RollLength = product.RollLength;
                this.RollWidth = product.RollWidth;
                this.Backing = product.Backing;
                this.PileHeight = product.PileHeight;
                this.Weight = product.Weight;
                this.ToxicityNumber = product.ToxicityNum;
                this.ECFaceWeight = product.ECFaceWeight;
                this.ECFaceWeightUOM = product.ECFaceWeightUOM;
                this.CutGap = product.CutGap;
                this.SeamWidth = product.SeamWidth;
                // CutSquareFlag follows the same rule as MeasureProductFlag: true only for Yes,
                // and written back as Yes or No.
                this.CutSquareFlag = product.CutSquareFlag == Zenlavo.Model.Flags.CutSquareFlag.Yes;
                this.CutGapTypeFlag = product.CutGapTypeFlag;
                this.CutIncrement = product.CutIncrement;
                this.RollAdd_InsertedBy = product.RollAdd_Insertedby;
                this.RollAdd_InsertedDateTime = product.RollAdd_InsertedDateTime;
                this.RollAdd_LastChangedBy = product.RollAdd_LastChangedBy;
                this.RollAdd_LastChangedDateTime = product.RollAdd_LastChangedDateTime;
                this.SenderID = product.SenderID;
                this.AccountNumber = product.AcctNum;
                this.PriceEc_InsertedBy = product.PriceEc_Insertedby;
                this.PriceEc_InsertedDateTime = product.PriceEc_InsertedDateTime;
                this.PriceEc_LastChangedBy = product.PriceEc_LastChangedBy;
                this.PriceEc_LastChangedDateTime = product.PriceEc_LastChangedDateTime;
                this.OnSaleStartDate = product.OnSaleStartDate;
                this.OnSaleEndDate = product.OnSaleEndDate;
                this.ProdOnSale_InsertedBy = product.ProdOnSale_Insertedby;
                this.ProdOnSale_InsertedDateTime = product.ProdOnSale_InsertedDateTime;
                this.ProdOnSale_LastChangedBy = product.ProdOnSale_LastChangedBy;
                this.ProdOnSale_LastChangedDateTime = product.ProdOnSale_LastChangedDateTime;
                this.InventoryAvailable = product.InventoryAvailable;

                // Each child record is converted through its own JSON model constructor and
                // appended to a list created by the private constructor. These loops enumerate the
                // product's collections directly, so a null collection on the product would throw
                // here.
                foreach (BackXRef backXRef in product.BackXRefs)
                    this.BackXReferences.Add(new BackXRefJsonModel(backXRef));
                foreach (SampleXRef sampleXRef in product.SampleXRefs)
                    this.SampleXReferences.Add(new SampleXRefJsonModel(sampleXRef));
                // Unlike the other child models, each cost row also receives the product code,
                // taken from this.ProductCode set above. GenerateModel passes the code again when
                // turning the rows back into models.
                foreach (ProdCost cost in product.ProdCosts)
                    this.ProductCosts.Add(new ProdCostJsonModel(cost, this.ProductCode));
                foreach (TieredCost tieredCost in product.TieredCosts)
                    this.TieredCosts.Add(new TieredCostJsonModel(tieredCost));
                foreach (TieredCost notToExceed in product.NotToExceeds)
                    this.NotToExceeds.Add(new TieredCostJsonModel(notToExceed));
                foreach (Zenlavo.Model.Composite.Color color in product.Colors)
                    this.Colors.Add(new ColorJsonModel(color));
                // ProductSets is assigned as a whole rather than rebuilt entry by entry, and
                // GenerateModel assigns it back to the model the same way.
                this.ProductSets = product.ProductSets;
            }
            // Commissions are handled in a second null-checked block because their form depends on
            // _lineCommDollars, which the private constructor set before this constructor body
            // began.
            if (product != null)
            {
                // Dollar mode: each commission is an amount and is rescaled with the same cost
                // conversion used for the cost fields below. GenerateModel reverses it with
                // AdjustCostFromDisplay and applies no rounding.
                if (this._lineCommDollars)
                {
                    this.Commission1 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission1);
                    this.Commission2 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission2);
                    this.Commission3 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission3);
                    this.Commission4 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission4);
                    this.Commission5 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission5);
                    this.Commission6 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission6);
                    this.Commission7 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission7);
                    this.Commission8 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission8);
                    this.Commission9 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission9);
                    this.Commission10 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission10);
                    this.Commission11 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission11);
                    this.Commission12 = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, product.Commission12);
                }
                else
                {
                    // Percentage mode: the stored fraction is multiplied by 100 for display, so
                    // 0.0425 is sent as 4.25. On the way back GenerateModel divides by 100 and
                    // rounds to two decimals, which gives 0.04. Precision finer than a whole
                    // percent is therefore lost after one round trip.
                    this.Commission1 = product.Commission1 * 100.0;
                    this.Commission2 = product.Commission2 * 100.0;
                    this.Commission3 = product.Commission3 * 100.0;
                    this.Commission4 = product.Commission4 * 100.0;
                    this.Commission5 = product.Commission5 * 100.0;
                    this.Commission6 = product.Commission6 * 100.0;
                    this.Commission7 = product.Commission7 * 100.0;
                    this.Commission8 = product.Commission8 * 100.0;
                    this.Commission9 = product.Commission9 * 100.0;
                    this.Commission10 = product.Commission10 * 100.0;
                    this.Commission11 = product.Commission11 * 100.0;
                    this.Commission12 = product.Commission12 * 100.0;
                }
            }
            // These conversions run outside the null check, so they also apply to the zero
            // defaults and empty ProductCode of a null product. Each value is read back from the
            // property it was just copied into. The cost fields, labor, freight, rebates, last
            // costs, Load and ShippingWeight use the cost helper, and the price fields use the
            // price helper. GenerateModel applies the matching FromDisplay helper to the same set
            // of numeric fields.
            this.CutCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.CutCost);
            this.RollCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.RollCost);
            this.UnitCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.UnitCost);
            this.RegularCutPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.RegularCutPrice);
            this.RegularRollPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.RegularRollPrice);
            this.PromotionalCutPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.PromotionalCutPrice);
            this.PromotionalRollPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.PromotionalRollPrice);
            this.PadCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.PadCost);
            this.ContractLabor = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.ContractLabor);
            this.RetailLabor = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.RetailLabor);
            this.FreightFactor = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.FreightFactor);
            this.SpecialRollCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.SpecialRollCost);
            this.SpecialCutCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.SpecialCutCost);
            this.PurchaseRebate = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.PurchaseRebate);
            this.AdvertisingRebate = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.AdvertisingRebate);
            this.LastCostUsed = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.LastCostUsed);
            this.LastRollCostUsed = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.LastRollCostUsed);
            this.OldCutCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.OldCutCost);
            this.OldRollCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.OldRollCost);
            this.Load = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.Load);
            // Selling prices, MSRP and the old price copies use the price helper rather than the
            // cost helper, and GenerateModel keeps the same split.
            this.Price1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price1);
            this.Price2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price2);
            this.Price3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price3);
            this.Price4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price4);
            this.Price5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price5);
            this.Price6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price6);
            this.Price7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price7);
            this.Price8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price8);
            this.Price9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price9);
            this.Price10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price10);
            this.Price11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price11);
            this.Price12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.Price12);
            this.MSRP = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.MSRP);
            this.OldPrice1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice1);
            this.OldPrice2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice2);
            this.OldPrice3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice3);
            this.OldPrice4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice4);
            this.OldPrice5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice5);
            this.OldPrice6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice6);
            this.OldPrice7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice7);
            this.OldPrice8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice8);
            this.OldPrice9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice9);
            this.OldPrice10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice10);
            this.OldPrice11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice11);
            this.OldPrice12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPrice12);
            this.OldPriceSRP = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, this.OldPriceSRP);
            // ShippingWeight is rescaled here too, with the cost helper, and converted back with
            // the cost helper in GenerateModel.
            this.ShippingWeight = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, this.ShippingWeight);
        }
        /// <summary>
        /// SeqNum identifies the stored product. GenerateModel looks the product up by it, and
        /// Equals and GetHashCode compare only this value. No method in this class changes it after
        /// construction, so an instance's hash stays stable.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }
        /// <summary>
        /// The second argument of each ZenlavoEnumConverter attribute is handed to the converter's
        /// constructor. In every case it equals the value the private constructor assigns to that
        /// property.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.InventoryType.Unknown)]
        public Zenlavo.Model.Flags.InventoryType InventoryType { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), StatusFlag.Active)]
        [JsonProperty]
        public StatusFlag StatusFlag { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.EntryTypeFlag.Manual)]
        [JsonProperty]
        public Zenlavo.Model.Flags.EntryTypeFlag EntryType { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        /// <summary>
        /// ProductCode keys every display conversion in both directions. GenerateModel uses the
        /// code in the payload, not the code of the stored product, so changing the code in the
        /// payload also changes how the incoming costs and prices are converted back.
        /// </summary>
        [JsonProperty]
        public string ProductCode { get; private set; }
        [JsonProperty]
        public string ProductCodeCaption { get; private set; }
        [JsonProperty]
        public string Manufacturer { get; private set; }
        [JsonProperty]
        public string Supplier { get; private set; }
        [JsonProperty]
        public string SupplierStyleName { get; private set; }
        [JsonProperty]
        public string SupplierStyleNumber { get; private set; }
        [JsonProperty]
        public string SupplierSerialNumber { get; private set; }
        [JsonProperty]
        public string SupplierCollection { get; private set; }
        [JsonProperty]
        public string PrivateSupplier { get; private set; }
        [JsonProperty]
        public string PrivateStyleName { get; private set; }
        [JsonProperty]
        public string PrivateStyleNumber { get; private set; }
        [JsonProperty]
        public string PrivateSerialNumber { get; private set; }
        [JsonProperty]
        public string PrivateCollection { get; private set; }
        /// <summary>
        /// Units is sent as the model holds it, with no to-display call in the constructor.
        /// GenerateModel still passes it through AdjustUnitsFromDisplay before saving.
        /// </summary>
        [JsonProperty]
        public string Units { get; private set; }
        [JsonProperty]
        public string UnitOfMeasureCaption { get; private set; }
        [JsonProperty]
        public double Load { get; private set; }
        [JsonProperty]
        public double LoadPercent { get; private set; }
        [JsonProperty]
        public double FreightFactor { get; private set; }
        /// <summary>
        /// RollCost and CutCost hold display-scaled values. For any inventory type other than Roll,
        /// GenerateModel ignores what the payload sends in them and saves UnitCost in both.
        /// </summary>
        [JsonProperty]
        public double RollCost { get; private set; }
        [JsonProperty]
        public double CutCost { get; private set; }
        [JsonProperty]
        public double UnitCost { get; private set; }
        [JsonProperty]
        public double PadCost { get; private set; }
        [JsonProperty]
        public double SpecialRollCost { get; private set; }
        [JsonProperty]
        public double SpecialCutCost { get; private set; }
        [JsonProperty]
        public double RegularRollPrice { get; private set; }
        [JsonProperty]
        public double RegularCutPrice { get; private set; }
        [JsonProperty]
        public double PromotionalRollPrice { get; private set; }
        [JsonProperty]
        public double PromotionalCutPrice { get; private set; }
        [JsonProperty]
        public double RollLength { get; private set; }
        [JsonProperty]
        public double RollWidth { get; private set; }
        [JsonProperty]
        public string ItemLength { get; private set; }
        [JsonProperty]
        public string ItemWidth { get; private set; }
        /// <summary>
        /// These measurement objects are the editable form of item length and width. A payload that
        /// sets one to null makes GenerateModel throw when it converts it, and the catch block
        /// there turns that into an empty product.
        /// </summary>
        [JsonProperty]
        public ItemMeasurementsJsonModel ItemMeasurementLength { get; private set; }
        [JsonProperty]
        public ItemMeasurementsJsonModel ItemMeasurementWidth { get; private set; }
        [JsonProperty]
        public double ActualLength { get; private set; }
        [JsonProperty]
        public double ActualWidth { get; private set; }
        [JsonProperty]
        public string ActualLengthUnits { get; private set; }
        [JsonProperty]
        public string ActualWidthUnits { get; private set; }
        [JsonProperty]
        public double PatternLength { get; private set; }
        [JsonProperty]
        public double PatternWidth { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.PatternDropFlag.None)]
        [JsonProperty]
        public PatternDropFlag PatternDropValue { get; private set; }
        [JsonProperty]
        public bool InventoryAvailable { get; private set; }
        [JsonProperty]
        public double PurchaseRebate { get; private set; }
        [JsonProperty]
        public double AdvertisingRebate { get; private set; }
        [JsonProperty]
        public double ContractLabor { get; private set; }
        [JsonProperty]
        public double RetailLabor { get; private set; }
        [JsonProperty]
        public int StyleType { get; private set; }
        [JsonProperty]
        public int SampleType { get; private set; }
        [JsonProperty]
        public List<SampleXRefJsonModel> SampleXReferences { get; private set; }
        [JsonProperty]
        public int Backing { get; private set; }
        [JsonProperty]
        public List<BackXRefJsonModel> BackXReferences { get; private set; }
        [JsonProperty]
        public int FiberType { get; private set; }
        [JsonProperty]
        public int FiberManufacturer { get; private set; }
        [JsonProperty]
        public int AdhesiveType { get; private set; }
        [JsonProperty]
        public int SeamSealer { get; private set; }
        [JsonProperty]
        public int Quality { get; private set; }
        [JsonProperty]
        public int Warranty { get; private set; }
        [JsonProperty]
        public int XWarranty { get; private set; }
        [JsonProperty]
        public int XRank { get; private set; }
        [JsonProperty]
        public string XRanking { get; private set; }
        [JsonProperty]
        public string PriceCode { get; private set; }
        [JsonProperty]
        public string Construction { get; private set; }
        [JsonProperty]
        public int CountryofOrigin { get; private set; }
        [JsonProperty]
        public int Category { get; private set; }
        [JsonProperty]
        public int Species { get; private set; }
        [JsonProperty]
        public string YarnType { get; private set; }
        [JsonProperty]
        public string FOBPoint { get; private set; }
        [JsonProperty]
        public string ProductType { get; private set; }
        [JsonProperty]
        public string PricingTaggingGroup { get; private set; }
        [JsonProperty]
        public string FHANumber { get; private set; }
        [JsonProperty]
        public bool EquipmentRental { get; private set; }
        [JsonProperty]
        public bool? UseTaxRule { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BerberTypeFlag.No)]
        public BerberTypeFlag BerberTypeFlag { get; private set; }
        [JsonProperty]
        public double BuyConversion { get; private set; }
        [JsonProperty]
        public double SellConversion { get; private set; }
        [JsonProperty]
        public bool BuySellOverride { get; private set; }
        [JsonProperty]
        public string BuyUnit { get; private set; }
        [JsonProperty]
        public string SellUnit { get; private set; }
        [JsonProperty]
        public string StockUnit { get; private set; }
        [JsonProperty]
        public int MinimumPlankLength { get; private set; }
        [JsonProperty]
        public string RollMinimum { get; private set; }
        [JsonProperty]
        public double ShipQuantityVariance { get; private set; }
        [JsonProperty]
        public double ItemThickness { get; private set; }
        [JsonProperty]
        public string ThicknessUOM { get; private set; }
        [JsonProperty]
        public string ThicknessUOMCaption { get; private set; }
        [JsonProperty]
        public double ShippingWeight { get; private set; }
        [JsonProperty]
        public int ShippingWeightUOM { get; private set; }
        [JsonProperty]
        public string ShipWeightUOMCaption { get; private set; }
        [JsonProperty]
        public double PileHeight { get; private set; }
        [JsonProperty]
        public double Weight { get; private set; }
        [JsonProperty]
        public string ToxicityNumber { get; private set; }
        [JsonProperty]
        public double CutGap { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.CutGapTypeFlag.Guillotine)]
        public Zenlavo.Model.Flags.CutGapTypeFlag CutGapTypeFlag { get; private set; }
        [JsonProperty]
        public bool CutSquareFlag { get; private set; }
        [JsonProperty]
        public int CutIncrement { get; private set; }
        [JsonProperty]
        public double SeamWidth { get; private set; }
        [JsonProperty]
        public int TSeams { get; private set; }
        [JsonProperty]
        public double WasteFactor { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), WasteFactorTypeFlag.Percentage)]
        public WasteFactorTypeFlag WasteFactorTypeFlag { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.WasteRotationFlag.None)]
        [JsonProperty]
        public Zenlavo.Model.Flags.WasteRotationFlag WasteRotationFlag { get; private set; }
        [JsonProperty]
        public bool NHMS { get; private set; }
        [JsonProperty]
        public bool MeasureProductFlag { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.MeasureStatusFlag.NotCached)]
        [JsonProperty]
        public MeasureStatusFlag MeasureStatusFlag { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.EstimatingUomFlag.Imperial)]
        [JsonProperty]
        public EstimatingUomFlag EstimatingUomFlag { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.RoundingFlag.ActualPrice)]
        public Zenlavo.Model.Flags.RoundingFlag Round { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.RoundToFlag.Regular)]
        [JsonProperty]
        public RoundToFlag RoundToDollar { get; private set; }
        /// <summary>
        /// The dollar rounding bounds are bytes, so a payload value outside 0 to 255 cannot be read
        /// into them.
        /// </summary>
        [JsonProperty]
        public byte RoundDollarsLow { get; private set; }
        [JsonProperty]
        public byte RoundDollarsHigh { get; private set; }
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.RoundToFlag.Regular)]
        [JsonProperty]
        public RoundToFlag RoundToCent { get; private set; }
        [JsonProperty]
        public double RoundCentsLow { get; private set; }
        [JsonProperty]
        public double RoundCentsHigh { get; private set; }
        [JsonIgnore]
        public int CurrencyFactor { get; private set; }
        [JsonIgnore]
        public short CurrencyDivisor { get; private set; }
        [JsonProperty]
        public bool GWPrivateStyleName { get; private set; }
        [JsonProperty]
        public bool GWPrivateStyleNumber { get; private set; }
        [JsonProperty]
        public string GWFusionBaseStyle { get; private set; }
        [JsonProperty]
        public string GatewayProductID { get; private set; }
        [JsonProperty]
        public string GatewaySizeID { get; private set; }
        [JsonProperty]
        public string ECDownloadFileName { get; private set; }
        [JsonProperty]
        public string ECUniqueID { get; private set; }
        [JsonProperty]
        public string ECPriComponent { get; private set; }
        [JsonProperty]
        public string ECComposition { get; private set; }
        [JsonProperty]
        public string ECType { get; private set; }
        [JsonProperty]
        public double ECShipWeight { get; private set; }
        [JsonProperty]
        public string ECShipWeightUOM { get; private set; }
        [JsonProperty]
        public double ECFaceWeight { get; private set; }
        [JsonProperty]
        public string ECFaceWeightUOM { get; private set; }
        [JsonProperty]
        public string SenderID { get; private set; }
        [JsonProperty]
        public string AccountNumber { get; private set; }
        [JsonProperty]
        public string UserLabel { get; private set; }
        [JsonProperty]
        public double UserReal1 { get; private set; }
        [JsonProperty]
        public double User1 { get; private set; }
        [JsonProperty]
        public double User2 { get; private set; }
        [JsonProperty]
        public double User3 { get; private set; }
        [JsonProperty]
        public double User4 { get; private set; }
        [JsonProperty]
        public double User5 { get; private set; }
        [JsonProperty]
        public int ProductSpecification1 { get; private set; }
        [JsonProperty]
        public int ProductSpecification2 { get; private set; }
        [JsonProperty]
        public int ProductSpecification3 { get; private set; }
        /// <summary>
        /// The custom Date properties go through ZenlavoDateConverter. The timestamp properties
        /// further down are DateTime? and use Json.NET's own date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date RegularStartDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromotionalStartDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromotionalEndDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastUpdateEC { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastUpdateGW { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastCostDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastPricingDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InputDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CancelDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OnSaleStartDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OnSaleEndDate { get; private set; }
        [JsonProperty]
        public double MSRP { get; private set; }
        [JsonProperty]
        public double Price1 { get; private set; }
        [JsonProperty]
        public double Price2 { get; private set; }
        [JsonProperty]
        public double Price3 { get; private set; }
        [JsonProperty]
        public double Price4 { get; private set; }
        [JsonProperty]
        public double Price5 { get; private set; }
        [JsonProperty]
        public double Price6 { get; private set; }
        [JsonProperty]
        public double Price7 { get; private set; }
        [JsonProperty]
        public double Price8 { get; private set; }
        [JsonProperty]
        public double Price9 { get; private set; }
        [JsonProperty]
        public double Price10 { get; private set; }
        [JsonProperty]
        public double Price11 { get; private set; }
        [JsonProperty]
        public double Price12 { get; private set; }
        [JsonProperty]
        public string SRPFormula { get; private set; }
        [JsonProperty]
        public string Formula1 { get; private set; }
        [JsonProperty]
        public string Formula2 { get; private set; }
        [JsonProperty]
        public string Formula3 { get; private set; }
        [JsonProperty]
        public string Formula4 { get; private set; }
        [JsonProperty]
        public string Formula5 { get; private set; }
        [JsonProperty]
        public string Formula6 { get; private set; }
        [JsonProperty]
        public string Formula7 { get; private set; }
        [JsonProperty]
        public string Formula8 { get; private set; }
        [JsonProperty]
        public string Formula9 { get; private set; }
        [JsonProperty]
        public string Formula10 { get; private set; }
        [JsonProperty]
        public string Formula11 { get; private set; }
        [JsonProperty]
        public string Formula12 { get; private set; }
        [JsonProperty]
        public bool NonCommission { get; private set; }
        /// <summary>
        /// Commission values are money amounts or percentages depending on the _lineCommDollars
        /// value captured at construction. The JSON carries no marker of which mode produced them.
        /// </summary>
        [JsonProperty]
        public double Commission1 { get; private set; }
        [JsonProperty]
        public double Commission2 { get; private set; }
        [JsonProperty]
        public double Commission3 { get; private set; }
        [JsonProperty]
        public double Commission4 { get; private set; }
        [JsonProperty]
        public double Commission5 { get; private set; }
        [JsonProperty]
        public double Commission6 { get; private set; }
        [JsonProperty]
        public double Commission7 { get; private set; }
        [JsonProperty]
        public double Commission8 { get; private set; }
        [JsonProperty]
        public double Commission9 { get; private set; }
        [JsonProperty]
        public double Commission10 { get; private set; }
        [JsonProperty]
        public double Commission11 { get; private set; }
        [JsonProperty]
        public double Commission12 { get; private set; }
        [JsonProperty]
        public double LastCostUsed { get; private set; }
        [JsonProperty]
        public double LastRollCostUsed { get; private set; }
        /// <summary>
        /// The last-change and last-tag-printed timestamps take the 1980 fallback when a payload
        /// omits them, and are copied from the product when an instance is built from one.
        /// </summary>
        [JsonProperty]
        public DateTime? LastPriceChangeSRP { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice1 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice2 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice3 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice4 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice5 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice6 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice7 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice8 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice9 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice10 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice11 { get; private set; }
        [JsonProperty]
        public DateTime? LastPriceChangePrice12 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedSRP { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice1 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice2 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice3 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice4 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice5 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice6 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice7 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice8 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice9 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice10 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice11 { get; private set; }
        [JsonProperty]
        public DateTime? LastTagPrintedPrice12 { get; private set; }
        [JsonProperty]
        public int OldSeqNum { get; private set; }
        [JsonProperty]
        public double OldRollCost { get; private set; }
        [JsonProperty]
        public double OldCutCost { get; private set; }
        [JsonProperty]
        public double OldPriceSRP { get; private set; }
        [JsonProperty]
        public double OldPrice1 { get; private set; }
        [JsonProperty]
        public double OldPrice2 { get; private set; }
        [JsonProperty]
        public double OldPrice3 { get; private set; }
        [JsonProperty]
        public double OldPrice4 { get; private set; }
        [JsonProperty]
        public double OldPrice5 { get; private set; }
        [JsonProperty]
        public double OldPrice6 { get; private set; }
        [JsonProperty]
        public double OldPrice7 { get; private set; }
        [JsonProperty]
        public double OldPrice8 { get; private set; }
        [JsonProperty]
        public double OldPrice9 { get; private set; }
        [JsonProperty]
        public double OldPrice10 { get; private set; }
        [JsonProperty]
        public double OldPrice11 { get; private set; }
        [JsonProperty]
        public double OldPrice12 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_SRP { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_1 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_2 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_3 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_4 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_5 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_6 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_7 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_8 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_9 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_10 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_11 { get; private set; }
        [JsonProperty]
        public bool PTLockPrice_12 { get; private set; }
        [JsonProperty]
        public string PriceList_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? PriceList_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string PriceList_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? PriceList_LastChangedDateTime { get; private set; }
        [JsonProperty]
        public string ProdAdd_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? ProdAdd_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string ProdAdd_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? ProdAdd_LastChangedDateTime { get; private set; }
        [JsonProperty]
        public string RollAdd_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? RollAdd_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string RollAdd_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? RollAdd_LastChangedDateTime { get; private set; }
        [JsonProperty]
        public string PriceEc_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? PriceEc_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string PriceEc_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? PriceEc_LastChangedDateTime { get; private set; }
        [JsonProperty]
        public string ProdOnSale_InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? ProdOnSale_InsertedDateTime { get; private set; }
        [JsonProperty]
        public string ProdOnSale_LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? ProdOnSale_LastChangedDateTime { get; private set; }
        [JsonProperty]
        public List<ProdCostJsonModel> ProductCosts { get; private set; }
        [JsonProperty]
        public List<TieredCostJsonModel> TieredCosts { get; private set; }
        [JsonProperty]
        public List<TieredCostJsonModel> NotToExceeds { get; private set; }
        [JsonProperty]
        public List<int> ProductSets { get; private set; }
        [JsonProperty]
        public List<ColorJsonModel> Colors { get; private set; }

        /// <summary>
        /// Turns this JSON form back into a domain Product ready for saving. It starts from the
        /// stored product with the same SeqNum, or a new one, then converts this instance's values
        /// out of display form in place. It then copies them onto the model and merges the child
        /// lists. Because the conversions overwrite this instance's own properties, call it only
        /// once per instance: a second call would apply the from-display conversions again to
        /// values already converted. Any exception in the body yields a new empty product instead
        /// of an error.
        /// </summary>
        public Zenlavo.Model.Composite.Product GenerateModel()
        {
            // The lookup sits outside the try block, so an exception from Product.Get reaches the
            // caller, while later failures are caught. When the lookup returns null, a new Product
            // is built with the same arguments the catch block uses.
            Zenlavo.Model.Composite.Product model = Zenlavo.Model.Composite.Product.Get(this.SeqNum);
            if (model == null)
                model = new Zenlavo.Model.Composite.Product(null, true, true, true, 0);
            // matched is shared by all the merge loops below and is reset to false before each
            // incoming child entry is looked up.
            bool matched = false;
            try
            {
                // Units is the only value converted here that the constructor did not convert for
                // display; it is converted from display on every call.
                this.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(this.ProductCode, this.Units);
                // Example: a non-Roll product with UnitCost 12 and RollCost 15 on screen gets
                // roll, cut and unit cost all derived from 12. A Roll product keeps the three
                // values separate and converts each of them.
                if (this.InventoryType != Zenlavo.Model.Flags.InventoryType.Roll)
                {
                    // Roll cost and cut cost take the unit cost in display units here. They are
                    // then converted back by the from-display calls just below, as UnitCost is.
                    this.RollCost = this.UnitCost;
                    this.CutCost = this.UnitCost;
                }
                // From here down to ShippingWeight, each converted value is written back into this
                // instance's property and later copied to the model. The model receives
                // stored-unit values, and this instance no longer holds display values.
                this.CutCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.CutCost);
                this.RollCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.RollCost);
                this.UnitCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.UnitCost);
                this.RegularCutPrice = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.RegularCutPrice);
                this.RegularRollPrice = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.RegularRollPrice);
                this.PromotionalCutPrice = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.PromotionalCutPrice);
                this.PromotionalRollPrice = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.PromotionalRollPrice);
                this.PadCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.PadCost);
                this.ContractLabor = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.ContractLabor);
                this.RetailLabor = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.RetailLabor);
                this.FreightFactor = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.FreightFactor);
                this.SpecialRollCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.SpecialRollCost);
                this.SpecialCutCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.SpecialCutCost);
                this.PurchaseRebate = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.PurchaseRebate);
                this.AdvertisingRebate = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.AdvertisingRebate);
                this.LastCostUsed = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.LastCostUsed);
                this.LastRollCostUsed = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.LastRollCostUsed);
                this.OldCutCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.OldCutCost);
                this.OldRollCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.OldRollCost);
                this.Load = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Load);
                this.Price1 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price1);
                this.Price2 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price2);
                this.Price3 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price3);
                this.Price4 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price4);
                this.Price5 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price5);
                this.Price6 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price6);
                this.Price7 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price7);
                this.Price8 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price8);
                this.Price9 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price9);
                this.Price10 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price10);
                this.Price11 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price11);
                this.Price12 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Price12);
                this.MSRP = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.MSRP);
                this.OldPrice1 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice1);
                this.OldPrice2 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice2);
                this.OldPrice3 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice3);
                this.OldPrice4 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice4);
                this.OldPrice5 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice5);
                this.OldPrice6 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice6);
                this.OldPrice7 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice7);
                this.OldPrice8 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice8);
                this.OldPrice9 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice9);
                this.OldPrice10 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice10);
                this.OldPrice11 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice11);
                this.OldPrice12 = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPrice12);
                this.OldPriceSRP = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.OldPriceSRP);
                this.ShippingWeight = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.ShippingWeight);
                // Scalar copying starts here and overwrites the loaded product's values with the
                // payload's, including defaults for anything a deserialized payload omitted. For
                // example, an omitted Formula3 arrives as an empty string and replaces the stored
                // formula.
                model.SeqNum = this.SeqNum;
                model.Pr_Code = this.ProductCode;
                model.InventoryType = this.InventoryType;
                model.Supplier = this.Supplier;
                model.Supplier_Style = this.SupplierStyleName;
                model.Private_Style = this.PrivateStyleName;
                model.FiberManf = this.FiberManufacturer;
                model.Roll_Price = this.RollCost;
                model.Cut_Price = this.CutCost;
                model.UnitPrice = this.UnitCost;
                model.Contract_Labor = this.ContractLabor;
                model.Retail_Labor = this.RetailLabor;
                model.StyleType = this.StyleType;
                model.SampleType = this.SampleType;
                model.FiberType = this.FiberType;
                model.AdhesiveType = this.AdhesiveType;
                model.SeamSealer = this.SeamSealer;
                model.Load = this.Load;
                // Example: a payload LoadPercent of 12.5 is saved as 0.125, with no rounding.
                model.LoadPercent = this.LoadPercent / 100.0;
                model.UserLabel = this.UserLabel;
                model.Quality = this.Quality;
                model.Warranty = this.Warranty;
                model.Freight_Factor = this.FreightFactor;
                model.Formula1 = this.Formula1;
                model.Formula2 = this.Formula2;
                model.Formula3 = this.Formula3;
                model.Formula4 = this.Formula4;
                model.Formula5 = this.Formula5;
                model.Formula6 = this.Formula6;
                model.Price1 = this.Price1;
                model.Price2 = this.Price2;
                model.Price3 = this.Price3;
                model.Price4 = this.Price4;
                model.Price5 = this.Price5;
                model.Price6 = this.Price6;
                model.PadCost = this.PadCost;
                model.SpecialRoll = this.SpecialRollCost;
                model.SpecialCut = this.SpecialCutCost;
                model.PurRebate = this.PurchaseRebate;
                model.AdvRebate = this.AdvertisingRebate;
                model.YarnType = this.YarnType;
                model.StyleNum = this.SupplierStyleNumber;
                model.Manufacturer = this.Manufacturer;
                model.PrivSupplier = this.PrivateSupplier;
                model.Units = this.Units;
                model.TransDate = this.TransactionDate;
                model.SerialNo = this.SupplierSerialNumber;
                model.PrivStyleNum = this.PrivateStyleNumber;
                // The model's length and width come from the measurement objects' own
                // GenerateModel. The ItemLength and ItemWidth strings on this instance are not
                // read here, so editing only the strings changes nothing that is saved.
                model.ItemLength = this.ItemMeasurementLength.GenerateModel();
                model.ItemWidth = this.ItemMeasurementWidth.GenerateModel();
                model.RollMinimum = this.RollMinimum;
                model.NHMS = this.NHMS;
                model.ProdSpec1 = this.ProductSpecification1;
                model.ProdSpec2 = this.ProductSpecification2;
                model.ProdSpec3 = this.ProductSpecification3;
                model.FHANumber = this.FHANumber;
                model.MSRP = this.MSRP;
                model.EquipmentRental = this.EquipmentRental;
                model.NonCommission = this.NonCommission;
                model.ActLength = this.ActualLength;
                model.ActWidth = this.ActualWidth;
                model.ActLengthUnits = this.ActualLengthUnits;
                model.ActWidthUnits = this.ActualWidthUnits;
                model.Price7 = this.Price7;
                model.Price8 = this.Price8;
                model.Price9 = this.Price9;
                model.Price10 = this.Price10;
                model.Price11 = this.Price11;
                model.Price12 = this.Price12;
                model.Formula7 = this.Formula7;
                model.Formula8 = this.Formula8;
                model.Formula9 = this.Formula9;
                model.Formula10 = this.Formula10;
                model.Formula11 = this.Formula11;
                model.Formula12 = this.Formula12;
                model.Round = this.Round;
                model.RoundToDollar = this.RoundToDollar;
                model.RoundDollarsHigh = this.RoundDollarsHigh;
                model.RoundDollarsLow = this.RoundDollarsLow;
                model.RoundToCent = this.RoundToCent;
                model.RoundCentsHigh = this.RoundCentsHigh;
                model.RoundCentsLow = this.RoundCentsLow;
                model.StoreCode = this.Store;
                model.ECDownLoadFileName = this.ECDownloadFileName;
                model.ECProductID = this.GatewayProductID;
                model.SRPFormula = this.SRPFormula;
                model.PatternLength = this.PatternLength;
                model.PatternWidth = this.PatternWidth;
                model.PatternDropFlag = this.PatternDropValue;
                model.BerberTypeFlag = this.BerberTypeFlag;
                model.OldSeqNum = this.OldSeqNum;
                model.EcSizeID = this.GatewaySizeID;
                model.XWarranty = this.XWarranty;
                model.XRank = this.XRank;
                model.XRanking = this.XRanking;
                model.User1 = this.User1;
                model.User2 = this.User2;
                model.User3 = this.User3;
                model.User4 = this.User4;
                model.User5 = this.User5;
                model.PtGroup = this.PricingTaggingGroup;
                model.RegRollPrice = this.RegularRollPrice;
                model.RegCutPrice = this.RegularCutPrice;
                model.PromoRollPrice = this.PromotionalRollPrice;
                model.PromoCutPrice = this.PromotionalCutPrice;
                model.UserReal1 = this.UserReal1;
                model.ECUniqueID = this.ECUniqueID;
                model.ECPriComponent = this.ECPriComponent;
                model.ECComposition = this.ECComposition;
                model.ECType = this.ECType;
                model.ECShipWeight = this.ECShipWeight;
                model.ECShipWeightUOM = this.ECShipWeightUOM;
                model.RegularStartDate = this.RegularStartDate;
                model.PromoStartDate = this.PromotionalStartDate;
                model.PromoEndDate = this.PromotionalEndDate;
                model.LastCostUsed = this.LastCostUsed;
                model.LastRollCostUsed = this.LastRollCostUsed;
                model.LastCostDate = this.LastCostDate;
                model.LastPricingDate = this.LastPricingDate;
                model.GWPrivStyleName = this.GWPrivateStyleName;
                model.GWPrivStyleNum = this.GWPrivateStyleNumber;
                model.OldRollCost = this.OldRollCost;
                model.OldCutCost = this.OldCutCost;
                model.OldPrice1 = this.OldPrice1;
                model.OldPrice2 = this.OldPrice2;
                model.OldPrice3 = this.OldPrice3;
                model.OldPrice4 = this.OldPrice4;
                model.OldPrice5 = this.OldPrice5;
                model.OldPrice6 = this.OldPrice6;
                model.OldPrice7 = this.OldPrice7;
                model.OldPrice8 = this.OldPrice8;
                model.OldPrice9 = this.OldPrice9;
                model.OldPrice10 = this.OldPrice10;
                model.OldPrice11 = this.OldPrice11;
                model.OldPrice12 = this.OldPrice12;
                model.OldPriceSRP = this.OldPriceSRP;
                model.PriceCode = this.PriceCode;
                model.Construction = this.Construction;
                model.CountryofOrigin = this.CountryofOrigin;
                model.LastUpdateEC = this.LastUpdateEC;
                model.LastUpdateGW = this.LastUpdateGW;
                model.PTLockPrice_1 = this.PTLockPrice_1;
                model.PTLockPrice_2 = this.PTLockPrice_2;
                model.PTLockPrice_3 = this.PTLockPrice_3;
                model.PTLockPrice_4 = this.PTLockPrice_4;
                model.PTLockPrice_5 = this.PTLockPrice_5;
                model.PTLockPrice_6 = this.PTLockPrice_6;
                model.PTLockPrice_7 = this.PTLockPrice_7;
                model.PTLockPrice_8 = this.PTLockPrice_8;
                model.PTLockPrice_9 = this.PTLockPrice_9;
                model.PTLockPrice_10 = this.PTLockPrice_10;
                model.PTLockPrice_11 = this.PTLockPrice_11;
                model.PTLockPrice_12 = this.PTLockPrice_12;
                model.GWFusionBaseStyle = this.GWFusionBaseStyle;
                model.PTLockPrice_SRP = this.PTLockPrice_SRP;
                // A ShipQuantityVariance of 7.5 is saved as a NetCalcPercent of 0.075; unlike
                // percentage commissions, this value is not rounded.
                model.NetCalcPercent = this.ShipQuantityVariance / 100.0;
                model.MeasureProductFlag = this.MeasureProductFlag ? Zenlavo.Model.Flags.MeasureProductFlag.Yes : Zenlavo.Model.Flags.MeasureProductFlag.No;
                model.EstimatingUomFlag = this.EstimatingUomFlag;
                model.WasteFactor = this.WasteFactor;
                model.TSeams = this.TSeams;
                model.WasteFactorTypeFlag = this.WasteFactorTypeFlag;
                model.UseTaxRule = this.UseTaxRule;
                model.MinPlank_Length = this.MinimumPlankLength;
                model.WasteRotationFlag = this.WasteRotationFlag;
                // How commissions are stored depends on the configuration flag captured when this
                // instance was constructed. In dollar mode they go through the cost conversion.
                // Otherwise the screen percentage is turned back into a fraction.
                if (this._lineCommDollars)
                {
                    // Dollar-mode commissions are converted straight into the model. Unlike the
                    // cost fields above, this instance's commission properties keep their display
                    // values, so this branch does not change them.
                    model.Commission1 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission1);
                    model.Commission2 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission2);
                    model.Commission3 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission3);
                    model.Commission4 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission4);
                    model.Commission5 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission5);
                    model.Commission6 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission6);
                    model.Commission7 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission7);
                    model.Commission8 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission8);
                    model.Commission9 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission9);
                    model.Commission10 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission10);
                    model.Commission11 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission11);
                    model.Commission12 = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Commission12);
                }
                else
                {
                    // Rounding to two digits limits the stored fraction to two decimal places: a
                    // display value of 10 becomes 0.1 and 33.3 becomes 0.33.
                    model.Commission1 = MathHelper.Round(this.Commission1 / 100.0, 2);
                    model.Commission2 = MathHelper.Round(this.Commission2 / 100.0, 2);
                    model.Commission3 = MathHelper.Round(this.Commission3 / 100.0, 2);
                    model.Commission4 = MathHelper.Round(this.Commission4 / 100.0, 2);
                    model.Commission5 = MathHelper.Round(this.Commission5 / 100.0, 2);
                    model.Commission6 = MathHelper.Round(this.Commission6 / 100.0, 2);
                    model.Commission7 = MathHelper.Round(this.Commission7 / 100.0, 2);
                    model.Commission8 = MathHelper.Round(this.Commission8 / 100.0, 2);
                    model.Commission9 = MathHelper.Round(this.Commission9 / 100.0, 2);
                    model.Commission10 = MathHelper.Round(this.Commission10 / 100.0, 2);
                    model.Commission11 = MathHelper.Round(this.Commission11 / 100.0, 2);
                    model.Commission12 = MathHelper.Round(this.Commission12 / 100.0, 2);
                }
                model.PriceList_Insertedby = this.PriceList_InsertedBy;
                model.PriceList_InsertedDateTime = this.PriceList_InsertedDateTime;
                model.PriceList_LastChangedBy = this.PriceList_LastChangedBy;
                model.PriceList_LastChangedDateTime = this.PriceList_LastChangedDateTime;
                // StatusFlag and EntryTypeFlag overwrite the stored values with the payload's,
                // which default to Active and Manual when a payload omits them.
                model.StatusFlag = this.StatusFlag;
                model.EntryTypeFlag = this.EntryType;
                model.FOBPoint = this.FOBPoint;
                model.PrivSerialNo = this.PrivateSerialNumber;
                model.CancelDate = this.CancelDate;
                model.BuyConversion = this.BuyConversion;
                model.SellConversion = this.SellConversion;
                model.BuyUnit = this.BuyUnit;
                model.StockUnit = this.StockUnit;
                model.SellUnit = this.SellUnit;
                model.Category = this.Category;
                model.Collection = this.SupplierCollection;
                model.Species = this.Species;
                model.ShipWeight = this.ShippingWeight;
                model.ShipWeightUOM = this.ShippingWeightUOM;
                model.ItemThickness = this.ItemThickness;
                model.BuySellOverride = this.BuySellOverride;
                model.PrivCollection = this.PrivateCollection;
                model.ThicknessUOM = this.ThicknessUOM;
                model.ProdAdd_Insertedby = this.ProdAdd_InsertedBy;
                model.ProdAdd_InsertedDateTime = this.ProdAdd_InsertedDateTime;
                model.ProdAdd_LastChangedBy = this.ProdAdd_LastChangedBy;
                model.ProdAdd_LastChangedDateTime = this.ProdAdd_LastChangedDateTime;
                model.RollLength = this.RollLength;
                model.RollWidth = this.RollWidth;
                model.Backing = this.Backing;
                model.PileHeight = this.PileHeight;
                model.Weight = this.Weight;
                model.ToxicityNum = this.ToxicityNumber;
                model.ECFaceWeight = this.ECFaceWeight;
                model.ECFaceWeightUOM = this.ECFaceWeightUOM;
                model.CutGap = this.CutGap;
                model.SeamWidth = this.SeamWidth;
                model.CutSquareFlag = this.CutSquareFlag ? Zenlavo.Model.Flags.CutSquareFlag.Yes : Zenlavo.Model.Flags.CutSquareFlag.No;
                model.CutGapTypeFlag = this.CutGapTypeFlag;
                model.CutIncrement = this.CutIncrement;
                model.RollAdd_Insertedby = this.RollAdd_InsertedBy;
                model.RollAdd_InsertedDateTime = this.RollAdd_InsertedDateTime;
                model.RollAdd_LastChangedBy = this.RollAdd_LastChangedBy;
                model.RollAdd_LastChangedDateTime = this.RollAdd_LastChangedDateTime;
                model.SenderID = this.SenderID;
                model.AcctNum = this.AccountNumber;
                model.PriceEc_Insertedby = this.PriceEc_InsertedBy;
                model.PriceEc_InsertedDateTime = this.PriceEc_InsertedDateTime;
                model.PriceEc_LastChangedBy = this.PriceEc_LastChangedBy;
                model.PriceEc_LastChangedDateTime = this.PriceEc_LastChangedDateTime;
                model.OnSaleStartDate = this.OnSaleStartDate;
                model.OnSaleEndDate = this.OnSaleEndDate;
                model.ProdOnSale_Insertedby = this.ProdOnSale_InsertedBy;
                model.ProdOnSale_InsertedDateTime = this.ProdOnSale_InsertedDateTime;
                model.ProdOnSale_LastChangedBy = this.ProdOnSale_LastChangedBy;
                model.ProdOnSale_LastChangedDateTime = this.ProdOnSale_LastChangedDateTime;
                // ProductSets is assigned as a whole rather than merged entry by entry like the
                // lists below.
                model.ProductSets = this.ProductSets;

                // Back cross-references are merged by SeqNum. An incoming entry that matches a
                // stored entry updates it, any other entry is appended, and stored entries absent
                // from the payload stay in the model. The search also covers entries appended
                // earlier in this loop, so two incoming entries with equal SeqNum end up as one.
                if (this.BackXReferences != null)
                {
                    Zenlavo.Model.Common.BackXRef backXRefModel = null;
                    foreach (BackXRefJsonModel backXReference in this.BackXReferences)
                    {
                        // The incoming entry is turned into a model object first, so that its
                        // SeqNum can be compared and its FlagForDelete copied.
                        backXRefModel = backXReference.GenerateModel();
                        matched = false;
                        foreach (Zenlavo.Model.Common.BackXRef bx in model.BackXRefs)
                        {
                            if (bx.SeqNum == backXRefModel.SeqNum)
                            {
                                bx.Merge(backXRefModel);
                                // FlagForDelete is set from the incoming entry as its own step
                                // after Merge, so a delete request in the payload reaches the
                                // stored entry here, whatever Merge itself copies.
                                bx.FlagForDelete = backXRefModel.FlagForDelete;
                                matched = true;
                                break;
                            }
                        }
                        if (!matched)
                        {
                            // An unmatched entry is appended as given, including its FlagForDelete
                            // value.
                            model.BackXRefs.Add(backXRefModel);
                        }
                    }
                }

                // Sample cross-references follow the same merge rules as the back cross-references
                // above: match on SeqNum, Merge plus FlagForDelete on a hit, append on a miss.
                if (this.SampleXReferences != null)
                {
                    Zenlavo.Model.Common.SampleXRef sampleXRefModel = null;
                    foreach (SampleXRefJsonModel sampleXReference in this.SampleXReferences)
                    {
                        sampleXRefModel = sampleXReference.GenerateModel();
                        matched = false;
                        foreach (Zenlavo.Model.Common.SampleXRef sx in model.SampleXRefs)
                        {
                            if (sx.SeqNum == sampleXRefModel.SeqNum)
                            {
                                sx.Merge(sampleXRefModel);
                                sx.FlagForDelete = sampleXRefModel.FlagForDelete;
                                matched = true;
                                break;
                            }
                        }
                        if (!matched)
                        {
                            model.SampleXRefs.Add(sampleXRefModel);
                        }
                    }
                }

                // Cost rows are merged with extra rules. A row with no known source is marked
                // manual, a row sent with SeqNum 0 is always added, and a stored row whose source
                // is gateway or e-commerce is never changed from the payload.
                if (this.ProductCosts != null)
                {
                    ProdCost prodCostModel = null;
                    foreach (ProdCostJsonModel productCost in this.ProductCosts)
                    {
                        // The row model is built with the payload's product code, the same code
                        // the constructor gave the row.
                        prodCostModel = productCost.GenerateModel(this.ProductCode);
                        // An incoming row whose source is UNKNOWN is recorded as MANUAL before it
                        // is merged or added; any other source is kept as sent.
                        if (prodCostModel.CostSourceFlag == CostSourceFlag.UNKNOWN)
                        {
                            prodCostModel.CostSourceFlag = CostSourceFlag.MANUAL;
                        }
                        matched = false;
                        // The new-row test reads SeqNum from the JSON row, while the search below
                        // compares the generated model's SeqNum. A row sent with 0 is added
                        // without searching, so several new rows in one payload all become
                        // separate rows.
                        if (productCost.SeqNum == 0)
                        {
                            model.ProdCosts.Add(prodCostModel);
                        }
                        else
                        {
                            foreach (ProdCost pc in model.ProdCosts)
                            {
                                if (pc.SeqNum == prodCostModel.SeqNum)
                                {
                                    // Stored rows with a gateway or e-commerce source count as
                                    // matched but are not merged, so the incoming row is dropped:
                                    // it neither changes the stored row nor is added beside it.
                                    // Example: stored row 12 with source GATEWAY and an incoming
                                    // row 12 edited on screen leave row 12 as it was.
                                    if (pc.CostSourceFlag == CostSourceFlag.GATEWAY || pc.CostSourceFlag == CostSourceFlag.ECOMMERCE)
                                    {
                                        matched = true;
                                        break;
                                    }
                                    pc.Merge(prodCostModel);
                                    matched = true;
                                    break;
                                }
                            }
                            // A nonzero SeqNum with no stored counterpart is appended as a new row
                            // under that SeqNum.
                            if (!matched)
                            {
                                model.ProdCosts.Add(prodCostModel);
                            }
                        }
                    }
                }

                // Tiered costs change only through Manual rows. Example: stored rows 3 (Manual)
                // and 4 (another type). Incoming 3 merges into stored 3. Incoming 4 marked Manual
                // does not match stored 4 and is appended as a second row with SeqNum 4. Incoming
                // 4 of another type is dropped. Stored rows missing from the payload stay as they
                // were.
                if (this.TieredCosts != null)
                {
                    TieredCost costModel = null;
                    foreach (TieredCostJsonModel tieredCost in this.TieredCosts)
                    {
                        costModel = tieredCost.GenerateModel();
                        matched = false;
                        foreach (TieredCost tc in model.TieredCosts)
                        {
                            // A match needs both the same SeqNum and a Manual type on the stored
                            // row.
                            if (tc.SeqNum == costModel.SeqNum && tc.TieredCostTypeFlag == TieredCostTypeFlag.Manual)
                            {
                                // A hit merges whatever type the incoming row has; only the stored
                                // row has to be Manual.
                                tc.Merge(costModel);
                                matched = true;
                                break;
                            }
                        }
                        // An incoming row that found no match is kept only if it is Manual. Rows
                        // of any other type that arrive without a manual counterpart are
                        // discarded.
                        if (!matched && costModel.TieredCostTypeFlag == TieredCostTypeFlag.Manual)
                        {
                            model.TieredCosts.Add(costModel);
                        }
                    }
                }

                // Colors are matched on the pair ColorSeqNum and PriceListSeqNum. A ColorSeqNum of
                // 0 skips the search and always appends, so new colors never merge into each
                // other.
                if (this.Colors != null)
                {
                    Zenlavo.Model.Composite.Color productColorModel = null;
                    foreach (ColorJsonModel color in this.Colors)
                    {
                        productColorModel = color.GenerateModel();
                        matched = false;
                        // The zero test uses the generated model's ColorSeqNum, while the
                        // comparison below reads ColorSeqNum and PriceListSeqNum from the JSON
                        // color.
                        if (productColorModel.ColorSeqNum != 0)
                        {
                            foreach (Zenlavo.Model.Composite.Color pc in model.Colors)
                            {
                                // Both numbers must agree. Example: incoming 7/2 merges into
                                // stored 7/2, while incoming 7/3 with no stored 7/3 is appended
                                // even though a stored 7/2 exists.
                                if (pc.ColorSeqNum == color.ColorSeqNum && pc.PriceListSeqNum == color.PriceListSeqNum)
                                {
                                    pc.Merge(productColorModel);
                                    matched = true;
                                    break;
                                }
                            }
                        }
                        // Unmatched colors, and every color with ColorSeqNum 0, are appended;
                        // stored colors absent from the payload remain.
                        if (!matched)
                        {
                            model.Colors.Add(productColorModel);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the conversions, the copying or the merges replaces the
                // loaded product with a new empty one, built like the not-found case. Examples are
                // a null measurement object or a failing child GenerateModel. The exception is not
                // rethrown, so callers see only the empty product, and by then this instance's
                // cost and price properties may already have been converted out of display form.
                model = new Zenlavo.Model.Composite.Product(null, true, true, true, 0);
            }
            // The returned model is either the loaded or new product with the payload merged in,
            // or the empty product from the catch block.
            return model;
        }

        /// <summary>
        /// Returns the type name as a fixed string; no instance values appear in it.
        /// </summary>
        public override string ToString()
        {
          return "ProductCompositeJsonModel";
        }

        /// <summary>
        /// Equality is by SeqNum alone, matching GetHashCode. Two instances with the same SeqNum
        /// are equal even if every other value differs, and all instances still at SeqNum 0 equal
        /// each other, so a set keyed on these objects keeps only one of them. The is check also
        /// admits subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ProductCompositeJsonModel && ((ProductCompositeJsonModel) obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash is SeqNum's own hash, which for an int is the value itself. Since no method
            // here changes SeqNum after construction, an instance keeps its hash while it sits in
            // a collection.
            return this.SeqNum.GetHashCode();
        }
    }
}
