/*
 * Carries one price list record between the model layer and JSON. The public constructor copies a
 * Zenlavo.Model.Common.PriceList into the JSON-facing properties. On the way, it turns stored
 * costs, prices and units into display form, keyed by the record's product code. GenerateModel
 * goes the other way: it loads the stored record by SeqNum or creates one, then writes every
 * property back through the matching from-display conversions. Json.NET builds instances through
 * the private constructor, so its defaults fill any gap in a payload. Equality and hashing rest on
 * SeqNum alone, and ToJsonModel maps a whole list.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
   /// <summary>
   /// The class uses Json.NET's default opt-out member serialization, so every public property is
   /// read and written; the explicit JsonProperty attributes keep each one included even under
   /// opt-in. No attribute gives a name, so each JSON key is exactly the C# property name, and
   /// renaming a property changes the wire format for every client.
   /// </summary>
   [JsonObject]
   public class PriceListJsonModel
   {
      #region [ Constructors ]

      /// <summary>
      /// Json.NET calls this constructor, despite it being private, because of the JsonConstructor
      /// attribute. It then assigns only the keys present in the payload, so every field left out
      /// keeps the value seeded here. The public constructor chains here first, which is how a null
      /// source record still produces a fully initialised object.
      /// </summary>
      [JsonConstructor]
      private PriceListJsonModel ()
      {
         // SeqNum starts at 0, so a model deserialized from JSON without a SeqNum key makes
         // GenerateModel look the record up with key 0.
         SeqNum = 0;
         // Strings start as empty rather than null, so string properties of a fresh or
         // deserialized instance are non-null unless the JSON carries an explicit null for that
         // key.
         Supplier = "";
         SupplierStyle = "";
         PrivateStyle = "";
         // Numeric fields, whether int, double, byte or short, all start at zero.
         FiberManufacturer = 0;
         RollCost = 0;
         CutCost = 0;
         ContractLabor = 0;
         ReatilLabor = 0;
         // ProductCode starts empty, and that empty code is what the unit and price conversions in
         // GenerateModel receive if the JSON omits it.
         ProductCode = "";
         StyleType = 0;
         SampleType = 0;
         FiberType = 0;
         AdhesiveType = 0;
         SeamSealer = 0;
         Load = 0;
         LoadPercent = 0;
         UserLabel = "";
         Quality = 0;
         Warranty = 0;
         FreightFactor = 0;
         Round = "";
         Formula1 = "";
         Formula2 = "";
         Formula3 = "";
         Formula4 = "";
         Formula5 = "";
         Formula6 = "";
         // Display prices default to zero here; GenerateModel still passes those zeros through the
         // from-display conversion.
         Price1 = 0;
         Price2 = 0;
         Price3 = 0;
         Price4 = 0;
         Price5 = 0;
         Price6 = 0;
         Commission1 = 0;
         Commission2 = 0;
         Commission3 = 0;
         Commission4 = 0;
         Commission5 = 0;
         Commission6 = 0;
         PadCost = 0;
         SpecialRollCost = 0;
         SpecialCutCost = 0;
         PurchaseRebate = 0;
         AdvertisingRebate = 0;
         YarnType = "";
         StyleNumber = "";
         Manufacturer = "";
         PrivateSupplier = "";
         Units = "";
         // Properties of the Date type start as null, not as any particular calendar date.
         TransactionDate = null;
         SerialNumber = "";
         PrivateStyleNumber = "";
         ProductType = "";
         ItemLength = "";
         ItemWidth = "";
         // Flags start false, so an omitted flag in the JSON turns off the matching model flag
         // once GenerateModel runs.
         NHMS = false;
         ProdSpec1 = 0;
         ProdSpec2 = 0;
         ProdSpec3 = 0;
         RoundDollarsLow = 0;
         FreeSpace = "";
         FHANumber = "";
         MSRP = 0;
         EquipmentRental = false;
         NonCommission = false;
         MP2 = false;
         ActualLength = 0;
         ActualWidth = 0;
         ActualLengthUnits = "";
         ActualWidthUnits = "";
         Price7 = 0;
         Price8 = 0;
         Price9 = 0;
         Price10 = 0;
         Price11 = 0;
         Price12 = 0;
         Formula7 = "";
         Formula8 = "";
         Formula9 = "";
         Formula10 = "";
         Formula11 = "";
         Formula12 = "";
         Commission7 = 0;
         Commission8 = 0;
         Commission9 = 0;
         Commission10 = 0;
         Commission11 = 0;
         Commission12 = 0;
         RoundCent = false;
         RoundDollar = false;
         RoundDollarsHigh = 0;
         RoundCentsHigh = 0;
         RoundCentsLow = 0;
         RoundToDollarReg = 0;
         RoundToCentReg = 0;
         StoreCode = 0;
         Comm7 = 0;
         Comm8 = 0;
         Comm9 = 0;
         Comm10 = 0;
         Comm11 = 0;
         Comm12 = 0;
         ECDownLoadFileName = "";
         ECProductID = "";
         SRPFormula = "";
         PatternLength = 0;
         PatternWidth = 0;
         PatternDrop = 0;
         BerberType = false;
         OldSeqNum = 0;
         EcSizeID = "";
         XWarranty = 0;
         XRank = 0;
         XRanking = "";
         // The nullable DateTime timestamps start as null, so a missing timestamp stays absent and
         // serializes as a JSON null rather than a default date.
         LastPriceChangeSRP = null;
         LastPriceChangePrice1 = null;
         LastPriceChangePrice2 = null;
         LastPriceChangePrice3 = null;
         LastPriceChangePrice4 = null;
         LastPriceChangePrice5 = null;
         LastPriceChangePrice6 = null;
         LastPriceChangePrice7 = null;
         LastPriceChangePrice8 = null;
         LastPriceChangePrice9 = null;
         LastPriceChangePrice10 = null;
         LastPriceChangePrice11 = null;
         LastPriceChangePrice12 = null;
         LastTagPrintedSRP = null;
         LastTagPrintedPrice1 = null;
         LastTagPrintedPrice2 = null;
         LastTagPrintedPrice3 = null;
         LastTagPrintedPrice4 = null;
         LastTagPrintedPrice5 = null;
         LastTagPrintedPrice6 = null;
         LastTagPrintedPrice7 = null;
         LastTagPrintedPrice8 = null;
         LastTagPrintedPrice9 = null;
         LastTagPrintedPrice10 = null;
         LastTagPrintedPrice11 = null;
         LastTagPrintedPrice12 = null;
         // The User numeric fields start at zero like the other numbers.
         User1 = 0;
         User2 = 0;
         User3 = 0;
         User4 = 0;
         User5 = 0;
         PriceTaggingGroup = "";
         RegularRollPrice = 0;
         RegularCutPrice = 0;
         PromotionalRollPrice = 0;
         PromotionalCutPrice = 0;
         UserReal1 = 0;
         ECUniqueID = "";
         ECPriceComponent = "";
         ECComposition = "";
         ECType = "";
         ECShipWeight = 0;
         ECShipWeightUOM = "";
         // The regular and promotional dates use the Date type and start null, like
         // TransactionDate.
         RegularStartDate = null;
         PromotionalStartDate = null;
         PromotionalEndDate = null;
         LastCostUsed = 0;
         LastRollCostUsed = 0;
         LastCostDate = null;
         LastPricingDate = null;
         GWPrivateStyleName = false;
         GWPrivateStyleNumber = false;
         OldRollCost = 0;
         OldCutCost = 0;
         OldPrice1 = 0;
         OldPrice2 = 0;
         OldPrice3 = 0;
         OldPrice4 = 0;
         OldPrice5 = 0;
         OldPrice6 = 0;
         OldPrice7 = 0;
         OldPrice8 = 0;
         OldPrice9 = 0;
         OldPrice10 = 0;
         OldPrice11 = 0;
         OldPrice12 = 0;
         OldPriceSRP = 0;
         PriceCode = "";
         Construction = "";
         CountryofOrigin = 0;
         LastUpdateEC = null;
         LastUpdateGW = null;
         // Every PTLockPrice flag starts false, including PTLockPriceSRP below.
         PTLockPrice1 = false;
         PTLockPrice2 = false;
         PTLockPrice3 = false;
         PTLockPrice4 = false;
         PTLockPrice5 = false;
         PTLockPrice6 = false;
         PTLockPrice7 = false;
         PTLockPrice8 = false;
         PTLockPrice9 = false;
         PTLockPrice10 = false;
         PTLockPrice11 = false;
         PTLockPrice12 = false;
         GWFusionBaseStyle = "";
         PTLockPriceSRP = false;
         NetCalcPercent = 0;
         MeasureProduct = 0;
         EstimatingUOM = "";
         WasteFactor = 0;
         TSeams = 0;
         WasteFactorType = "";
         InsertedBy = "";
         // Audit timestamps start null and the audit names start empty.
         InsertedDateTime = null;
         LastChangedBy = "";
         LastChangedDateTime = null;
         // UseTaxRule is a nullable bool, so it starts in a third state, null, that is distinct
         // from both true and false.
         UseTaxRule = null;
         MinimumPlankLength = 0;
         WasteRotation = 0;
      }

      /// <summary>
      /// Builds the JSON form of a stored price list. A null argument does not throw: the chained
      /// private constructor has already set every default, so the result is an empty model with
      /// SeqNum 0.
      /// </summary>
      public PriceListJsonModel ( Zenlavo.Model.Common.PriceList pricelist )
         : this ()
      {
         // When pricelist is null, the whole copy is skipped and the defaults from the private
         // constructor stand.
         if ( pricelist != null )
         {
            // The copies follow the property order. No assignment depends on an earlier one,
            // because each conversion reads pricelist.Pr_Code directly rather than the ProductCode
            // property, which is set further down.
            SeqNum = pricelist.SeqNum;
            Supplier = pricelist.Supplier;
            SupplierStyle = pricelist.Supplier_Style;
            PrivateStyle = pricelist.Private_Style;
            FiberManufacturer = pricelist.FiberManf;
            // Cost fields pass through AdjustCostToDisplay with the record's product code, so the
            // JSON holds the display form of each cost. GenerateModel applies
            // AdjustCostFromDisplay with the code from the JSON on the way back. A new cost field
            // needs this pair in both methods, or it will be converted in one direction only.
            RollCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.Roll_Price);
            CutCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.Cut_Price);
            ContractLabor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.Contract_Labor);
            // ReatilLabor is filled from the model's Retail_Labor. The JSON key follows the
            // property's own spelling, ReatilLabor.
            ReatilLabor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.Retail_Labor);
            // The code is copied unchanged. It is the key that every conversion in this
            // constructor and in GenerateModel uses.
            ProductCode = pricelist.Pr_Code;
            StyleType = pricelist.StyleType;
            SampleType = pricelist.SampleType;
            FiberType = pricelist.FiberType;
            AdhesiveType = pricelist.AdhesiveType;
            SeamSealer = pricelist.SeamSealer;
            Load = pricelist.Load;
            // Two names change here: LoadPercent comes from FreeNumeric and UserLabel from
            // FreeText_. GenerateModel maps them back along the same pairs.
            LoadPercent = pricelist.FreeNumeric;
            UserLabel = pricelist.FreeText_;
            Quality = pricelist.Quality;
            Warranty = pricelist.Warranty;
            // FreightFactor is treated as a cost and converted with the cost helper.
            FreightFactor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.Freight_Factor);
            Round = pricelist.Round;
            Formula1 = pricelist.Formula1;
            Formula2 = pricelist.Formula2;
            Formula3 = pricelist.Formula3;
            Formula4 = pricelist.Formula4;
            Formula5 = pricelist.Formula5;
            Formula6 = pricelist.Formula6;
            // Sell prices use AdjustPriceToDisplay, a separate helper from the one used for costs.
            // GenerateModel reverses them with AdjustPriceFromDisplay.
            Price1 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price1);
            Price2 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price2);
            Price3 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price3);
            Price4 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price4);
            Price5 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price5);
            Price6 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price6);
            // Commission values are copied unconverted; the product code does not affect them in
            // either direction.
            Commission1 = pricelist.Commission1;
            Commission2 = pricelist.Commission2;
            Commission3 = pricelist.Commission3;
            Commission4 = pricelist.Commission4;
            Commission5 = pricelist.Commission5;
            Commission6 = pricelist.Commission6;
            // Pad, special roll and special cut costs, and both rebates, all go through the cost
            // helper.
            PadCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.PadCost);
            SpecialRollCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.SpecialRoll);
            SpecialCutCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.SpecialCut);
            PurchaseRebate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.PurRebate);
            AdvertisingRebate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.AdvRebate);
            YarnType = pricelist.YarnType;
            StyleNumber = pricelist.StyleNum;
            Manufacturer = pricelist.Manufacturer;
            // PrivateSupplier is filled from the model's PrivLabelCo.
            PrivateSupplier = pricelist.PrivLabelCo;
            // Units is a string, and it too is converted, by AdjustUnitsToDisplay keyed by the
            // product code. GenerateModel reverses it with AdjustUnitsFromDisplay.
            Units = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustUnitsToDisplay(pricelist.Pr_Code, pricelist.Units);
            // TransDate is copied as a Date reference; a null date stays null.
            TransactionDate = pricelist.TransDate;
            SerialNumber = pricelist.SerialNo;
            PrivateStyleNumber = pricelist.PrivStyleNum;
            ProductType = pricelist.ProdType;
            ItemLength = pricelist.ItemLength;
            ItemWidth = pricelist.ItemWidth;
            // NHMS is filled from the model's BAProd flag, and GenerateModel writes it back to
            // BAProd.
            NHMS = pricelist.BAProd;
            ProdSpec1 = pricelist.ProdSpec1;
            ProdSpec2 = pricelist.ProdSpec2;
            ProdSpec3 = pricelist.ProdSpec3;
            RoundDollarsLow = pricelist.RoundDollarsLow;
            FreeSpace = pricelist.FreeSpace;
            FHANumber = pricelist.FHANum;
            // MSRP is converted with the price helper, like Price1 to Price12.
            MSRP = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.MSRP);
            EquipmentRental = pricelist.EquipmentRental;
            NonCommission = pricelist.NonCommission;
            MP2 = pricelist.MP2;
            ActualLength = pricelist.ActLength;
            ActualWidth = pricelist.ActWidth;
            ActualLengthUnits = pricelist.ActLengthUnits;
            ActualWidthUnits = pricelist.ActWidthUnits;
            // Prices 7 to 12 follow the same price conversion as prices 1 to 6.
            Price7 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price7);
            Price8 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price8);
            Price9 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price9);
            Price10 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price10);
            Price11 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price11);
            Price12 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.Price12);
            Formula7 = pricelist.Formula7;
            Formula8 = pricelist.Formula8;
            Formula9 = pricelist.Formula9;
            Formula10 = pricelist.Formula10;
            Formula11 = pricelist.Formula11;
            Formula12 = pricelist.Formula12;
            // Commission7 to Commission12 and Comm7 to Comm12 are separate model fields, and each
            // is copied to its own property.
            Commission7 = pricelist.Commission7;
            Commission8 = pricelist.Commission8;
            Commission9 = pricelist.Commission9;
            Commission10 = pricelist.Commission10;
            Commission11 = pricelist.Commission11;
            Commission12 = pricelist.Commission12;
            // The rounding settings are copied unchanged. RoundDollarsLow, RoundDollarsHigh,
            // RoundToDollarReg and RoundToCentReg keep their narrow byte and short types.
            RoundCent = pricelist.RoundCent;
            RoundDollar = pricelist.RoundDollar;
            RoundDollarsHigh = pricelist.RoundDollarsHigh;
            RoundCentsHigh = pricelist.RoundCentsHigh;
            RoundCentsLow = pricelist.RoundCentsLow;
            RoundToDollarReg = pricelist.RoundToDollarReg;
            RoundToCentReg = pricelist.RoundToCentReg;
            StoreCode = pricelist.Store_Code;
            Comm7 = pricelist.Comm7;
            Comm8 = pricelist.Comm8;
            Comm9 = pricelist.Comm9;
            Comm10 = pricelist.Comm10;
            Comm11 = pricelist.Comm11;
            Comm12 = pricelist.Comm12;
            // These string fields are copied verbatim.
            ECDownLoadFileName = pricelist.ECDownLoadFileName;
            ECProductID = pricelist.ECProductID;
            SRPFormula = pricelist.SRPFormula;
            // The pattern dimensions are plain doubles with no unit conversion, unlike the costs.
            PatternLength = pricelist.PatternLength;
            PatternWidth = pricelist.PatternWidth;
            PatternDrop = pricelist.PatternDrop;
            BerberType = pricelist.BerberType;
            // OldSeqNum is an ordinary copied number; nothing in this class looks records up by
            // it.
            OldSeqNum = pricelist.OldSeqNum;
            EcSizeID = pricelist.EcSizeID;
            XWarranty = pricelist.XWarranty;
            XRank = pricelist.XRank;
            XRanking = pricelist.XRanking;
            // The price-change and tag-printed timestamps are copied as nullable DateTime values.
            LastPriceChangeSRP = pricelist.LastPriceChangeSRP;
            LastPriceChangePrice1 = pricelist.LastPriceChangePrice1;
            LastPriceChangePrice2 = pricelist.LastPriceChangePrice2;
            LastPriceChangePrice3 = pricelist.LastPriceChangePrice3;
            LastPriceChangePrice4 = pricelist.LastPriceChangePrice4;
            LastPriceChangePrice5 = pricelist.LastPriceChangePrice5;
            LastPriceChangePrice6 = pricelist.LastPriceChangePrice6;
            LastPriceChangePrice7 = pricelist.LastPriceChangePrice7;
            LastPriceChangePrice8 = pricelist.LastPriceChangePrice8;
            LastPriceChangePrice9 = pricelist.LastPriceChangePrice9;
            LastPriceChangePrice10 = pricelist.LastPriceChangePrice10;
            LastPriceChangePrice11 = pricelist.LastPriceChangePrice11;
            LastPriceChangePrice12 = pricelist.LastPriceChangePrice12;
            LastTagPrintedSRP = pricelist.LastTagPrintedSRP;
            LastTagPrintedPrice1 = pricelist.LastTagPrintedPrice1;
            LastTagPrintedPrice2 = pricelist.LastTagPrintedPrice2;
            LastTagPrintedPrice3 = pricelist.LastTagPrintedPrice3;
            LastTagPrintedPrice4 = pricelist.LastTagPrintedPrice4;
            LastTagPrintedPrice5 = pricelist.LastTagPrintedPrice5;
            LastTagPrintedPrice6 = pricelist.LastTagPrintedPrice6;
            LastTagPrintedPrice7 = pricelist.LastTagPrintedPrice7;
            LastTagPrintedPrice8 = pricelist.LastTagPrintedPrice8;
            LastTagPrintedPrice9 = pricelist.LastTagPrintedPrice9;
            LastTagPrintedPrice10 = pricelist.LastTagPrintedPrice10;
            LastTagPrintedPrice11 = pricelist.LastTagPrintedPrice11;
            LastTagPrintedPrice12 = pricelist.LastTagPrintedPrice12;
            // The User values are copied unchanged.
            User1 = pricelist.User1;
            User2 = pricelist.User2;
            User3 = pricelist.User3;
            User4 = pricelist.User4;
            User5 = pricelist.User5;
            // PriceTaggingGroup is filled from the model's PtGroup.
            PriceTaggingGroup = pricelist.PtGroup;
            // The regular and promotional roll and cut prices use the cost helper, the same one as
            // RollCost, not the price helper. GenerateModel reverses them with
            // AdjustCostFromDisplay, so both directions match.
            RegularRollPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.RegRollPrice);
            RegularCutPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.RegCutPrice);
            PromotionalRollPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.PromoRollPrice);
            PromotionalCutPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.PromoCutPrice);
            UserReal1 = pricelist.UserReal1;
            ECUniqueID = pricelist.ECUniqueID;
            // ECPriceComponent is filled from the model's ECPriComponent.
            ECPriceComponent = pricelist.ECPriComponent;
            ECComposition = pricelist.ECComposition;
            ECType = pricelist.ECType;
            ECShipWeight = pricelist.ECShipWeight;
            ECShipWeightUOM = pricelist.ECShipWeightUOM;
            // RegularStartDate is copied under the same name. PromotionalStartDate and
            // PromotionalEndDate come from PromoStartDate and PromoEndDate.
            RegularStartDate = pricelist.RegularStartDate;
            PromotionalStartDate = pricelist.PromoStartDate;
            PromotionalEndDate = pricelist.PromoEndDate;
            // Both last-used costs are converted with the cost helper. Their dates below are
            // copied unchanged.
            LastCostUsed = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.LastCostUsed);
            LastRollCostUsed = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.LastRollCostUsed);
            LastCostDate = pricelist.LastCostDate;
            LastPricingDate = pricelist.LastPricingDate;
            // The two GW flags are filled from GWPrivStyleName and GWPrivStyleNum.
            GWPrivateStyleName = pricelist.GWPrivStyleName;
            GWPrivateStyleNumber = pricelist.GWPrivStyleNum;
            // The previous roll and cut costs use the cost helper.
            OldRollCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.OldRollCost);
            OldCutCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(pricelist.Pr_Code, pricelist.OldCutCost);
            // The previous prices, including OldPriceSRP, use the price helper, matching the
            // current prices.
            OldPrice1 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice1);
            OldPrice2 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice2);
            OldPrice3 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice3);
            OldPrice4 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice4);
            OldPrice5 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice5);
            OldPrice6 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice6);
            OldPrice7 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice7);
            OldPrice8 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice8);
            OldPrice9 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice9);
            OldPrice10 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice10);
            OldPrice11 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice11);
            OldPrice12 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPrice12);
            OldPriceSRP = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(pricelist.Pr_Code, pricelist.OldPriceSRP);
            PriceCode = pricelist.PriceCode;
            Construction = pricelist.Construction;
            CountryofOrigin = pricelist.CountryofOrigin;
            LastUpdateEC = pricelist.LastUpdateEC;
            LastUpdateGW = pricelist.LastUpdateGW;
            // The model's lock flags carry an underscore, PTLockPrice_1 and so on; the JSON names
            // drop it.
            PTLockPrice1 = pricelist.PTLockPrice_1;
            PTLockPrice2 = pricelist.PTLockPrice_2;
            PTLockPrice3 = pricelist.PTLockPrice_3;
            PTLockPrice4 = pricelist.PTLockPrice_4;
            PTLockPrice5 = pricelist.PTLockPrice_5;
            PTLockPrice6 = pricelist.PTLockPrice_6;
            PTLockPrice7 = pricelist.PTLockPrice_7;
            PTLockPrice8 = pricelist.PTLockPrice_8;
            PTLockPrice9 = pricelist.PTLockPrice_9;
            PTLockPrice10 = pricelist.PTLockPrice_10;
            PTLockPrice11 = pricelist.PTLockPrice_11;
            PTLockPrice12 = pricelist.PTLockPrice_12;
            GWFusionBaseStyle = pricelist.GWFusionBaseStyle;
            PTLockPriceSRP = pricelist.PTLockPrice_SRP;
            NetCalcPercent = pricelist.NetCalcPercent;
            // MeasureProduct is a byte on both sides and is copied unchanged.
            MeasureProduct = pricelist.MeasureProduct;
            EstimatingUOM = pricelist.EstimatingUOM;
            WasteFactor = pricelist.WasteFactor;
            TSeams = pricelist.TSeams;
            WasteFactorType = pricelist.WasteFactorType;
            // The audit fields are copied into the JSON, so clients can see them. GenerateModel
            // also writes them back from whatever the payload holds.
            InsertedBy = pricelist.InsertedBy;
            InsertedDateTime = pricelist.InsertedDateTime;
            LastChangedBy = pricelist.LastChangedBy;
            LastChangedDateTime = pricelist.LastChangedDateTime;
            UseTaxRule = pricelist.UseTaxRule;
            // MinimumPlankLength is filled from the model's MinPlank_Length.
            MinimumPlankLength = pricelist.MinPlank_Length;
            WasteRotation = pricelist.WasteRotation;
         }
      }

      #endregion

      #region [ Properties ]

      /// <summary>
      /// Record key. GenerateModel looks up the stored record by this value, and Equals and
      /// GetHashCode compare only this value.
      /// </summary>
      [JsonProperty]
      public int SeqNum
      { get; set; }

      [JsonProperty]
      public string Supplier
      { get; set; }

      [JsonProperty]
      public string SupplierStyle
      { get; set; }

      [JsonProperty]
      public string PrivateStyle
      { get; set; }

      [JsonProperty]
      public int FiberManufacturer
      { get; set; }

      /// <summary>
      /// Cost in display form, produced by AdjustCostToDisplay for ProductCode. GenerateModel
      /// converts it back before storing it.
      /// </summary>
      [JsonProperty]
      public double RollCost
      { get; set; }

      [JsonProperty]
      public double CutCost
      { get; set; }

      [JsonProperty]
      public double ContractLabor
      { get; set; }

      /// <summary>
      /// Retail labor cost in display form. Clients must send the key with this exact spelling, or
      /// the value stays at zero.
      /// </summary>
      [JsonProperty]
      public double ReatilLabor
      { get; set; }

      /// <summary>
      /// Product code that keys every cost, price and unit conversion in both directions. If a
      /// client changes it, GenerateModel converts all incoming display values under the new code.
      /// </summary>
      [JsonProperty]
      public string ProductCode
      { get; set; }

      [JsonProperty]
      public int StyleType
      { get; set; }

      [JsonProperty]
      public int SampleType
      { get; set; }

      [JsonProperty]
      public int FiberType
      { get; set; }

      [JsonProperty]
      public int AdhesiveType
      { get; set; }

      [JsonProperty]
      public int SeamSealer
      { get; set; }

      [JsonProperty]
      public double Load
      { get; set; }

      /// <summary>
      /// Maps to the model's FreeNumeric.
      /// </summary>
      [JsonProperty]
      public double LoadPercent
      { get; set; }

      /// <summary>
      /// Maps to the model's FreeText_.
      /// </summary>
      [JsonProperty]
      public string UserLabel
      { get; set; }

      [JsonProperty]
      public int Quality
      { get; set; }

      [JsonProperty]
      public int Warranty
      { get; set; }

      /// <summary>
      /// Converted like the other costs, by the cost helper with ProductCode.
      /// </summary>
      [JsonProperty]
      public double FreightFactor
      { get; set; }

      [JsonProperty]
      public string Round
      { get; set; }

      /// <summary>
      /// Formula strings are stored verbatim; nothing in this class parses or checks them.
      /// </summary>
      [JsonProperty]
      public string Formula1
      { get; set; }

      [JsonProperty]
      public string Formula2
      { get; set; }

      [JsonProperty]
      public string Formula3
      { get; set; }

      [JsonProperty]
      public string Formula4
      { get; set; }

      [JsonProperty]
      public string Formula5
      { get; set; }

      [JsonProperty]
      public string Formula6
      { get; set; }

      /// <summary>
      /// Sell price in display form, converted by the price helper. Prices 2 to 12 and MSRP work
      /// the same way.
      /// </summary>
      [JsonProperty]
      public double Price1
      { get; set; }

      [JsonProperty]
      public double Price2
      { get; set; }

      [JsonProperty]
      public double Price3
      { get; set; }

      [JsonProperty]
      public double Price4
      { get; set; }

      [JsonProperty]
      public double Price5
      { get; set; }

      [JsonProperty]
      public double Price6
      { get; set; }

      /// <summary>
      /// Stored and returned without conversion.
      /// </summary>
      [JsonProperty]
      public double Commission1
      { get; set; }

      [JsonProperty]
      public double Commission2
      { get; set; }

      [JsonProperty]
      public double Commission3
      { get; set; }

      [JsonProperty]
      public double Commission4
      { get; set; }

      [JsonProperty]
      public double Commission5
      { get; set; }

      [JsonProperty]
      public double Commission6
      { get; set; }

      /// <summary>
      /// Display-form cost; it goes through the cost helper in both directions.
      /// </summary>
      [JsonProperty]
      public double PadCost
      { get; set; }

      [JsonProperty]
      public double SpecialRollCost
      { get; set; }

      [JsonProperty]
      public double SpecialCutCost
      { get; set; }

      [JsonProperty]
      public double PurchaseRebate
      { get; set; }

      [JsonProperty]
      public double AdvertisingRebate
      { get; set; }

      [JsonProperty]
      public string YarnType
      { get; set; }

      [JsonProperty]
      public string StyleNumber
      { get; set; }

      [JsonProperty]
      public string Manufacturer
      { get; set; }

      [JsonProperty]
      public string PrivateSupplier
      { get; set; }

      /// <summary>
      /// Display-form units string, converted by the units helper keyed by ProductCode.
      /// </summary>
      [JsonProperty]
      public string Units
      { get; set; }

      /// <summary>
      /// Date values go through ZenlavoDateConverter, not Json.NET's default date handling. The
      /// same attribute is needed on every Date-typed property to keep the JSON format consistent.
      /// </summary>
      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date TransactionDate
      { get; set; }

      [JsonProperty]
      public string SerialNumber
      { get; set; }

      [JsonProperty]
      public string PrivateStyleNumber
      { get; set; }

      [JsonProperty]
      public string ProductType
      { get; set; }

      [JsonProperty]
      public string ItemLength
      { get; set; }

      [JsonProperty]
      public string ItemWidth
      { get; set; }

      /// <summary>
      /// Maps to the model's BAProd.
      /// </summary>
      [JsonProperty]
      public bool NHMS
      { get; set; }

      [JsonProperty]
      public int ProdSpec1
      { get; set; }

      [JsonProperty]
      public int ProdSpec2
      { get; set; }

      [JsonProperty]
      public int ProdSpec3
      { get; set; }

      /// <summary>
      /// Held as a byte, so it can only carry values from 0 to 255.
      /// </summary>
      [JsonProperty]
      public byte RoundDollarsLow
      { get; set; }

      [JsonProperty]
      public string FreeSpace
      { get; set; }

      [JsonProperty]
      public string FHANumber
      { get; set; }

      /// <summary>
      /// Converted with the price helper, not the cost helper.
      /// </summary>
      [JsonProperty]
      public double MSRP
      { get; set; }

      [JsonProperty]
      public bool EquipmentRental
      { get; set; }

      [JsonProperty]
      public bool NonCommission
      { get; set; }

      [JsonProperty]
      public bool MP2
      { get; set; }

      [JsonProperty]
      public double ActualLength
      { get; set; }

      [JsonProperty]
      public double ActualWidth
      { get; set; }

      [JsonProperty]
      public string ActualLengthUnits
      { get; set; }

      [JsonProperty]
      public string ActualWidthUnits
      { get; set; }

      [JsonProperty]
      public double Price7
      { get; set; }

      [JsonProperty]
      public double Price8
      { get; set; }

      [JsonProperty]
      public double Price9
      { get; set; }

      [JsonProperty]
      public double Price10
      { get; set; }

      [JsonProperty]
      public double Price11
      { get; set; }

      [JsonProperty]
      public double Price12
      { get; set; }

      [JsonProperty]
      public string Formula7
      { get; set; }

      [JsonProperty]
      public string Formula8
      { get; set; }

      [JsonProperty]
      public string Formula9
      { get; set; }

      [JsonProperty]
      public string Formula10
      { get; set; }

      [JsonProperty]
      public string Formula11
      { get; set; }

      [JsonProperty]
      public string Formula12
      { get; set; }

      [JsonProperty]
      public double Commission7
      { get; set; }

      [JsonProperty]
      public double Commission8
      { get; set; }

      [JsonProperty]
      public double Commission9
      { get; set; }

      [JsonProperty]
      public double Commission10
      { get; set; }

      [JsonProperty]
      public double Commission11
      { get; set; }

      [JsonProperty]
      public double Commission12
      { get; set; }

      [JsonProperty]
      public bool RoundCent
      { get; set; }

      [JsonProperty]
      public bool RoundDollar
      { get; set; }

      /// <summary>
      /// Another byte field, limited to 0 to 255 like RoundDollarsLow.
      /// </summary>
      [JsonProperty]
      public byte RoundDollarsHigh
      { get; set; }

      [JsonProperty]
      public double RoundCentsHigh
      { get; set; }

      [JsonProperty]
      public double RoundCentsLow
      { get; set; }

      /// <summary>
      /// Held as a short, so it can only carry values from -32768 to 32767; RoundToCentReg is the
      /// same.
      /// </summary>
      [JsonProperty]
      public short RoundToDollarReg
      { get; set; }

      [JsonProperty]
      public short RoundToCentReg
      { get; set; }

      [JsonProperty]
      public int StoreCode
      { get; set; }

      /// <summary>
      /// Stored separately from Commission7 and copied without conversion.
      /// </summary>
      [JsonProperty]
      public double Comm7
      { get; set; }

      [JsonProperty]
      public double Comm8
      { get; set; }

      [JsonProperty]
      public double Comm9
      { get; set; }

      [JsonProperty]
      public double Comm10
      { get; set; }

      [JsonProperty]
      public double Comm11
      { get; set; }

      [JsonProperty]
      public double Comm12
      { get; set; }

      [JsonProperty]
      public string ECDownLoadFileName
      { get; set; }

      [JsonProperty]
      public string ECProductID
      { get; set; }

      [JsonProperty]
      public string SRPFormula
      { get; set; }

      [JsonProperty]
      public double PatternLength
      { get; set; }

      [JsonProperty]
      public double PatternWidth
      { get; set; }

      [JsonProperty]
      public double PatternDrop
      { get; set; }

      [JsonProperty]
      public bool BerberType
      { get; set; }

      /// <summary>
      /// Carried through as data only; the lookup in GenerateModel uses SeqNum, never this value.
      /// </summary>
      [JsonProperty]
      public int OldSeqNum
      { get; set; }

      [JsonProperty]
      public string EcSizeID
      { get; set; }

      [JsonProperty]
      public int XWarranty
      { get; set; }

      [JsonProperty]
      public int XRank
      { get; set; }

      [JsonProperty]
      public string XRanking
      { get; set; }

      /// <summary>
      /// This and the other LastPriceChange and LastTagPrinted values are nullable DateTime, so
      /// they use Json.NET's own date handling rather than ZenlavoDateConverter.
      /// </summary>
      [JsonProperty]
      public System.DateTime? LastPriceChangeSRP
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice1
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice2
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice3
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice4
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice5
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice6
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice7
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice8
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice9
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice10
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice11
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastPriceChangePrice12
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedSRP
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice1
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice2
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice3
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice4
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice5
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice6
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice7
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice8
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice9
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice10
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice11
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastTagPrintedPrice12
      { get; set; }

      [JsonProperty]
      public double User1
      { get; set; }

      [JsonProperty]
      public double User2
      { get; set; }

      [JsonProperty]
      public double User3
      { get; set; }

      [JsonProperty]
      public double User4
      { get; set; }

      [JsonProperty]
      public double User5
      { get; set; }

      /// <summary>
      /// Maps to the model's PtGroup.
      /// </summary>
      [JsonProperty]
      public string PriceTaggingGroup
      { get; set; }

      /// <summary>
      /// Converted with the cost helper in both directions, like the other regular and promotional
      /// roll and cut prices.
      /// </summary>
      [JsonProperty]
      public double RegularRollPrice
      { get; set; }

      [JsonProperty]
      public double RegularCutPrice
      { get; set; }

      [JsonProperty]
      public double PromotionalRollPrice
      { get; set; }

      [JsonProperty]
      public double PromotionalCutPrice
      { get; set; }

      [JsonProperty]
      public double UserReal1
      { get; set; }

      [JsonProperty]
      public string ECUniqueID
      { get; set; }

      [JsonProperty]
      public string ECPriceComponent
      { get; set; }

      [JsonProperty]
      public string ECComposition
      { get; set; }

      [JsonProperty]
      public string ECType
      { get; set; }

      [JsonProperty]
      public double ECShipWeight
      { get; set; }

      [JsonProperty]
      public string ECShipWeightUOM
      { get; set; }

      /// <summary>
      /// A Date like TransactionDate, serialized through ZenlavoDateConverter.
      /// </summary>
      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date RegularStartDate
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date PromotionalStartDate
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date PromotionalEndDate
      { get; set; }

      /// <summary>
      /// Display-form cost; LastRollCostUsed is converted the same way.
      /// </summary>
      [JsonProperty]
      public double LastCostUsed
      { get; set; }

      [JsonProperty]
      public double LastRollCostUsed
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date LastCostDate
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date LastPricingDate
      { get; set; }

      [JsonProperty]
      public bool GWPrivateStyleName
      { get; set; }

      [JsonProperty]
      public bool GWPrivateStyleNumber
      { get; set; }

      [JsonProperty]
      public double OldRollCost
      { get; set; }

      [JsonProperty]
      public double OldCutCost
      { get; set; }

      /// <summary>
      /// Previous price in display form, converted with the price helper like the current prices.
      /// </summary>
      [JsonProperty]
      public double OldPrice1
      { get; set; }

      [JsonProperty]
      public double OldPrice2
      { get; set; }

      [JsonProperty]
      public double OldPrice3
      { get; set; }

      [JsonProperty]
      public double OldPrice4
      { get; set; }

      [JsonProperty]
      public double OldPrice5
      { get; set; }

      [JsonProperty]
      public double OldPrice6
      { get; set; }

      [JsonProperty]
      public double OldPrice7
      { get; set; }

      [JsonProperty]
      public double OldPrice8
      { get; set; }

      [JsonProperty]
      public double OldPrice9
      { get; set; }

      [JsonProperty]
      public double OldPrice10
      { get; set; }

      [JsonProperty]
      public double OldPrice11
      { get; set; }

      [JsonProperty]
      public double OldPrice12
      { get; set; }

      [JsonProperty]
      public double OldPriceSRP
      { get; set; }

      [JsonProperty]
      public string PriceCode
      { get; set; }

      [JsonProperty]
      public string Construction
      { get; set; }

      [JsonProperty]
      public int CountryofOrigin
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date LastUpdateEC
      { get; set; }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoDateConverter))]
      public Date LastUpdateGW
      { get; set; }

      /// <summary>
      /// Maps to the model's PTLockPrice_1; the other lock flags pair the same way.
      /// </summary>
      [JsonProperty]
      public bool PTLockPrice1
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice2
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice3
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice4
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice5
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice6
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice7
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice8
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice9
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice10
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice11
      { get; set; }

      [JsonProperty]
      public bool PTLockPrice12
      { get; set; }

      [JsonProperty]
      public string GWFusionBaseStyle
      { get; set; }

      [JsonProperty]
      public bool PTLockPriceSRP
      { get; set; }

      [JsonProperty]
      public double NetCalcPercent
      { get; set; }

      /// <summary>
      /// Byte field, limited to 0 to 255.
      /// </summary>
      [JsonProperty]
      public byte MeasureProduct
      { get; set; }

      [JsonProperty]
      public string EstimatingUOM
      { get; set; }

      [JsonProperty]
      public double WasteFactor
      { get; set; }

      [JsonProperty]
      public int TSeams
      { get; set; }

      [JsonProperty]
      public string WasteFactorType
      { get; set; }

      [JsonProperty]
      public string InsertedBy
      { get; set; }

      /// <summary>
      /// Audit timestamps are plain nullable DateTime and use Json.NET's default date format, not
      /// ZenlavoDateConverter.
      /// </summary>
      [JsonProperty]
      public System.DateTime? InsertedDateTime
      { get; set; }

      [JsonProperty]
      public string LastChangedBy
      { get; set; }

      [JsonProperty]
      public System.DateTime? LastChangedDateTime
      { get; set; }

      /// <summary>
      /// Nullable, so JSON can send true, false or null, and GenerateModel passes null through to
      /// the model unchanged.
      /// </summary>
      [JsonProperty]
      public bool? UseTaxRule
      { get; set; }

      /// <summary>
      /// Maps to the model's MinPlank_Length.
      /// </summary>
      [JsonProperty]
      public int MinimumPlankLength
      { get; set; }

      [JsonProperty]
      public int WasteRotation
      { get; set; }

      #endregion

      #region [ Methods ]

      /// <summary>
      /// Generates a model from the json model.  If the model already exists,
      /// the json model will be used to update the current model.
      /// </summary>
      public Zenlavo.Model.Common.PriceList GenerateModel ()
      {
         // Loads the stored record for this SeqNum, so an update edits the existing instance
         // instead of building a fresh one.
         Zenlavo.Model.Common.PriceList _priceList = Model.Common.PriceList.Get(SeqNum);

         // No stored record was found, so a new model instance takes the values. Nothing in this
         // method saves it; persisting is up to the caller.
         if ( _priceList == null )
         {
            _priceList = new Model.Common.PriceList();
         }

         // Every mapped field is overwritten without condition. Properties the JSON omitted arrive
         // here with the private constructor's defaults and replace the stored values, so a
         // partial update needs the full set of fields in the JSON.
         _priceList.SeqNum = SeqNum;
         _priceList.Supplier = Supplier;
         _priceList.Supplier_Style = SupplierStyle;
         _priceList.Private_Style = PrivateStyle;
         _priceList.FiberManf = FiberManufacturer;
         // The conversions read this object's ProductCode, not _priceList.Pr_Code, so assigning
         // Pr_Code a few lines later does not affect them. Example: if the stored record has code
         // A and the JSON carries ProductCode B, RollCost is converted under B and Pr_Code then
         // becomes B.
         _priceList.Roll_Price = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, RollCost);
         _priceList.Cut_Price = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, CutCost);
         _priceList.Contract_Labor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, ContractLabor);
         _priceList.Retail_Labor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, ReatilLabor);
         // The stored product code is replaced by the one from the JSON, even when it is empty.
         _priceList.Pr_Code = ProductCode;
         _priceList.StyleType = StyleType;
         _priceList.SampleType = SampleType;
         _priceList.FiberType = FiberType;
         _priceList.AdhesiveType = AdhesiveType;
         _priceList.SeamSealer = SeamSealer;
         _priceList.Load = Load;
         // LoadPercent goes back to FreeNumeric and UserLabel to FreeText_, reversing the
         // constructor's mapping.
         _priceList.FreeNumeric = LoadPercent;
         _priceList.FreeText_ = UserLabel;
         _priceList.Quality = Quality;
         _priceList.Warranty = Warranty;
         // The freight factor is reversed with the cost helper, matching the constructor.
         _priceList.Freight_Factor = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, FreightFactor);
         _priceList.Round = Round;
         _priceList.Formula1 = Formula1;
         _priceList.Formula2 = Formula2;
         _priceList.Formula3 = Formula3;
         _priceList.Formula4 = Formula4;
         _priceList.Formula5 = Formula5;
         _priceList.Formula6 = Formula6;
         // The display prices are turned back into stored prices with AdjustPriceFromDisplay.
         _priceList.Price1 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price1);
         _priceList.Price2 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price2);
         _priceList.Price3 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price3);
         _priceList.Price4 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price4);
         _priceList.Price5 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price5);
         _priceList.Price6 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price6);
         // Commissions go back unchanged, since the constructor did not convert them.
         _priceList.Commission1 = Commission1;
         _priceList.Commission2 = Commission2;
         _priceList.Commission3 = Commission3;
         _priceList.Commission4 = Commission4;
         _priceList.Commission5 = Commission5;
         _priceList.Commission6 = Commission6;
         // The pad, special and rebate costs go back through AdjustCostFromDisplay.
         _priceList.PadCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, PadCost);
         _priceList.SpecialRoll = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, SpecialRollCost);
         _priceList.SpecialCut = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, SpecialCutCost);
         _priceList.PurRebate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, PurchaseRebate);
         _priceList.AdvRebate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, AdvertisingRebate);
         _priceList.YarnType = YarnType;
         _priceList.StyleNum = StyleNumber;
         _priceList.Manufacturer = Manufacturer;
         _priceList.PrivLabelCo = PrivateSupplier;
         // The units string goes back through AdjustUnitsFromDisplay with the same ProductCode.
         _priceList.Units = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
         // The Date reference is assigned directly; a null from the JSON clears the stored date.
         _priceList.TransDate = TransactionDate;
         _priceList.SerialNo = SerialNumber;
         _priceList.PrivStyleNum = PrivateStyleNumber;
         _priceList.ProdType = ProductType;
         _priceList.ItemLength = ItemLength;
         _priceList.ItemWidth = ItemWidth;
         // NHMS goes back to BAProd.
         _priceList.BAProd = NHMS;
         _priceList.ProdSpec1 = ProdSpec1;
         _priceList.ProdSpec2 = ProdSpec2;
         _priceList.ProdSpec3 = ProdSpec3;
         _priceList.RoundDollarsLow = RoundDollarsLow;
         _priceList.FreeSpace = FreeSpace;
         _priceList.FHANum = FHANumber;
         // MSRP is reversed with the price helper.
         _priceList.MSRP = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, MSRP);
         _priceList.EquipmentRental = EquipmentRental;
         _priceList.NonCommission = NonCommission;
         _priceList.MP2 = MP2;
         _priceList.ActLength = ActualLength;
         _priceList.ActWidth = ActualWidth;
         _priceList.ActLengthUnits = ActualLengthUnits;
         _priceList.ActWidthUnits = ActualWidthUnits;
         // Prices 7 to 12 are reversed in the same way as prices 1 to 6.
         _priceList.Price7 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price7);
         _priceList.Price8 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price8);
         _priceList.Price9 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price9);
         _priceList.Price10 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price10);
         _priceList.Price11 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price11);
         _priceList.Price12 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Price12);
         _priceList.Formula7 = Formula7;
         _priceList.Formula8 = Formula8;
         _priceList.Formula9 = Formula9;
         _priceList.Formula10 = Formula10;
         _priceList.Formula11 = Formula11;
         _priceList.Formula12 = Formula12;
         // Commission7 to Commission12 and Comm7 to Comm12 go back to their own separate fields
         // without conversion.
         _priceList.Commission7 = Commission7;
         _priceList.Commission8 = Commission8;
         _priceList.Commission9 = Commission9;
         _priceList.Commission10 = Commission10;
         _priceList.Commission11 = Commission11;
         _priceList.Commission12 = Commission12;
         // The rounding settings go back unchanged, with their byte and short types matching the
         // model.
         _priceList.RoundCent = RoundCent;
         _priceList.RoundDollar = RoundDollar;
         _priceList.RoundDollarsHigh = RoundDollarsHigh;
         _priceList.RoundCentsHigh = RoundCentsHigh;
         _priceList.RoundCentsLow = RoundCentsLow;
         _priceList.RoundToDollarReg = RoundToDollarReg;
         _priceList.RoundToCentReg = RoundToCentReg;
         _priceList.Store_Code = StoreCode;
         _priceList.Comm7 = Comm7;
         _priceList.Comm8 = Comm8;
         _priceList.Comm9 = Comm9;
         _priceList.Comm10 = Comm10;
         _priceList.Comm11 = Comm11;
         _priceList.Comm12 = Comm12;
         _priceList.ECDownLoadFileName = ECDownLoadFileName;
         _priceList.ECProductID = ECProductID;
         _priceList.SRPFormula = SRPFormula;
         _priceList.PatternLength = PatternLength;
         _priceList.PatternWidth = PatternWidth;
         _priceList.PatternDrop = PatternDrop;
         _priceList.BerberType = BerberType;
         // OldSeqNum is written as data; the record was chosen by SeqNum above.
         _priceList.OldSeqNum = OldSeqNum;
         _priceList.EcSizeID = EcSizeID;
         _priceList.XWarranty = XWarranty;
         _priceList.XRank = XRank;
         _priceList.XRanking = XRanking;
         // The nullable timestamps go back as they are, so a null in the JSON clears the stored
         // value.
         _priceList.LastPriceChangeSRP = LastPriceChangeSRP;
         _priceList.LastPriceChangePrice1 = LastPriceChangePrice1;
         _priceList.LastPriceChangePrice2 = LastPriceChangePrice2;
         _priceList.LastPriceChangePrice3 = LastPriceChangePrice3;
         _priceList.LastPriceChangePrice4 = LastPriceChangePrice4;
         _priceList.LastPriceChangePrice5 = LastPriceChangePrice5;
         _priceList.LastPriceChangePrice6 = LastPriceChangePrice6;
         _priceList.LastPriceChangePrice7 = LastPriceChangePrice7;
         _priceList.LastPriceChangePrice8 = LastPriceChangePrice8;
         _priceList.LastPriceChangePrice9 = LastPriceChangePrice9;
         _priceList.LastPriceChangePrice10 = LastPriceChangePrice10;
         _priceList.LastPriceChangePrice11 = LastPriceChangePrice11;
         _priceList.LastPriceChangePrice12 = LastPriceChangePrice12;
         _priceList.LastTagPrintedSRP = LastTagPrintedSRP;
         _priceList.LastTagPrintedPrice1 = LastTagPrintedPrice1;
         _priceList.LastTagPrintedPrice2 = LastTagPrintedPrice2;
         _priceList.LastTagPrintedPrice3 = LastTagPrintedPrice3;
         _priceList.LastTagPrintedPrice4 = LastTagPrintedPrice4;
         _priceList.LastTagPrintedPrice5 = LastTagPrintedPrice5;
         _priceList.LastTagPrintedPrice6 = LastTagPrintedPrice6;
         _priceList.LastTagPrintedPrice7 = LastTagPrintedPrice7;
         _priceList.LastTagPrintedPrice8 = LastTagPrintedPrice8;
         _priceList.LastTagPrintedPrice9 = LastTagPrintedPrice9;
         _priceList.LastTagPrintedPrice10 = LastTagPrintedPrice10;
         _priceList.LastTagPrintedPrice11 = LastTagPrintedPrice11;
         _priceList.LastTagPrintedPrice12 = LastTagPrintedPrice12;
         _priceList.User1 = User1;
         _priceList.User2 = User2;
         _priceList.User3 = User3;
         _priceList.User4 = User4;
         _priceList.User5 = User5;
         // PriceTaggingGroup goes back to PtGroup.
         _priceList.PtGroup = PriceTaggingGroup;
         // The regular and promotional roll and cut prices are reversed with the cost helper, the
         // counterpart of the constructor's AdjustCostToDisplay.
         _priceList.RegRollPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, RegularRollPrice);
         _priceList.RegCutPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, RegularCutPrice);
         _priceList.PromoRollPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, PromotionalRollPrice);
         _priceList.PromoCutPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, PromotionalCutPrice);
         _priceList.UserReal1 = UserReal1;
         _priceList.ECUniqueID = ECUniqueID;
         _priceList.ECPriComponent = ECPriceComponent;
         _priceList.ECComposition = ECComposition;
         _priceList.ECType = ECType;
         _priceList.ECShipWeight = ECShipWeight;
         _priceList.ECShipWeightUOM = ECShipWeightUOM;
         // The three Dates go back under the model names RegularStartDate, PromoStartDate and
         // PromoEndDate.
         _priceList.RegularStartDate = RegularStartDate;
         _priceList.PromoStartDate = PromotionalStartDate;
         _priceList.PromoEndDate = PromotionalEndDate;
         // Both last-used costs are reversed with the cost helper.
         _priceList.LastCostUsed = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, LastCostUsed);
         _priceList.LastRollCostUsed = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, LastRollCostUsed);
         _priceList.LastCostDate = LastCostDate;
         _priceList.LastPricingDate = LastPricingDate;
         _priceList.GWPrivStyleName = GWPrivateStyleName;
         _priceList.GWPrivStyleNum = GWPrivateStyleNumber;
         // The previous costs use the cost helper and the previous prices the price helper,
         // mirroring the constructor one for one.
         _priceList.OldRollCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, OldRollCost);
         _priceList.OldCutCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, OldCutCost);
         _priceList.OldPrice1 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice1);
         _priceList.OldPrice2 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice2);
         _priceList.OldPrice3 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice3);
         _priceList.OldPrice4 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice4);
         _priceList.OldPrice5 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice5);
         _priceList.OldPrice6 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice6);
         _priceList.OldPrice7 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice7);
         _priceList.OldPrice8 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice8);
         _priceList.OldPrice9 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice9);
         _priceList.OldPrice10 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice10);
         _priceList.OldPrice11 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice11);
         _priceList.OldPrice12 = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPrice12);
         _priceList.OldPriceSRP = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, OldPriceSRP);
         _priceList.PriceCode = PriceCode;
         _priceList.Construction = Construction;
         _priceList.CountryofOrigin = CountryofOrigin;
         _priceList.LastUpdateEC = LastUpdateEC;
         _priceList.LastUpdateGW = LastUpdateGW;
         // Each lock flag goes back to its underscored model name.
         _priceList.PTLockPrice_1 = PTLockPrice1;
         _priceList.PTLockPrice_2 = PTLockPrice2;
         _priceList.PTLockPrice_3 = PTLockPrice3;
         _priceList.PTLockPrice_4 = PTLockPrice4;
         _priceList.PTLockPrice_5 = PTLockPrice5;
         _priceList.PTLockPrice_6 = PTLockPrice6;
         _priceList.PTLockPrice_7 = PTLockPrice7;
         _priceList.PTLockPrice_8 = PTLockPrice8;
         _priceList.PTLockPrice_9 = PTLockPrice9;
         _priceList.PTLockPrice_10 = PTLockPrice10;
         _priceList.PTLockPrice_11 = PTLockPrice11;
         _priceList.PTLockPrice_12 = PTLockPrice12;
         _priceList.GWFusionBaseStyle = GWFusionBaseStyle;
         _priceList.PTLockPrice_SRP = PTLockPriceSRP;
         _priceList.NetCalcPercent = NetCalcPercent;
         _priceList.MeasureProduct = MeasureProduct;
         _priceList.EstimatingUOM = EstimatingUOM;
         _priceList.WasteFactor = WasteFactor;
         _priceList.TSeams = TSeams;
         _priceList.WasteFactorType = WasteFactorType;
         // The audit names and timestamps come from the JSON like any other field. This method
         // sets no audit values of its own, so whatever the payload carries, or the defaults if it
         // omits them, lands on the model.
         _priceList.InsertedBy = InsertedBy;
         _priceList.InsertedDateTime = InsertedDateTime;
         _priceList.LastChangedBy = LastChangedBy;
         _priceList.LastChangedDateTime = LastChangedDateTime;
         // A null UseTaxRule from the JSON is passed through as null.
         _priceList.UseTaxRule = UseTaxRule;
         _priceList.MinPlank_Length = MinimumPlankLength;
         _priceList.WasteRotation = WasteRotation;

         // Returns the same instance that Get returned when one was found, so the caller receives
         // the stored object with all changes applied.
         return _priceList;
      }

      /// <summary>
      /// Returns a fixed label that does not include SeqNum or any other field.
      /// </summary>
      public override string ToString ()
      {
         return "PriceListJsonModel";
      }

      /// <summary>
      /// Two models are equal when obj is a PriceListJsonModel with the same SeqNum, whatever their
      /// other fields hold. Two models built from null, or from JSON without a SeqNum, both have 0
      /// and therefore compare equal.
      /// </summary>
      public override bool Equals ( object obj )
      {
         return ( obj != null && obj is PriceListJsonModel && ( (PriceListJsonModel) obj ).SeqNum == SeqNum );
      }

      /// <summary>
      /// Hashes SeqNum alone, consistent with Equals. SeqNum has a public setter, so changing it
      /// while the instance sits in a hash-based collection leaves the entry filed under the old
      /// hash.
      /// </summary>
      public override int GetHashCode ()
      {
         return SeqNum.GetHashCode();
      }

      /// <summary>
      /// Maps stored price lists to their JSON models. The result has one entry per input element,
      /// in the same order, duplicates included.
      /// </summary>
      public static List<PriceListJsonModel> ToJsonModel ( List<Zenlavo.Model.Common.PriceList> models )
      {
         List<PriceListJsonModel> _JsonModels = new List<PriceListJsonModel>();
         // A null input list gives an empty list, not null.
         if ( models != null )
         {
            foreach ( Zenlavo.Model.Common.PriceList _priceList in models )
            {
               // A null element does not throw; the constructor's null check turns it into a model
               // with all defaults and SeqNum 0.
               _JsonModels.Add(new PriceListJsonModel(_priceList));
            }
         }

         // The returned list is newly created here on every call.
         return _JsonModels;
      }

      #endregion
   }
}
