/*
 * Builds a new PriceList from an existing one, member by member. The constructor first runs the
 * parameterless constructor. When a source is given, it copies each listed value from the source
 * into both the private backing field and the public property, then calls AddOnInit(false). SeqNum
 * is the one member whose copy is optional: by default it keeps whatever the parameterless
 * constructor set, so the copy can stand as a separate record. With a null source the result is
 * exactly what this() produces.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, Zenlavo.Model.Common.Attachments.IAttachmentParameterProvider
    {
        /// <summary>
        /// clearPrimaryKey defaults to true, so new PriceList(existing) yields a copy without the
        /// source's SeqNum. Pass false to keep the same key: a source with SeqNum 42 gives a copy
        /// with SeqNum 42. The chained this() runs before this body, so any defaults it sets are in
        /// place first and are then overwritten by the copied values below.
        /// </summary>
        public PriceList(PriceList pricelist, bool clearPrimaryKey = true) : this()
        {
            // A null source is not treated as an error. The whole body is skipped, no member is
            // copied and AddOnInit is not called, so the caller gets the object exactly as this()
            // left it.
            if (pricelist != null)
            {
                // SeqNum is copied only when the caller asks to keep the key. In the default case
                // this block is skipped and SeqNum keeps the value this() gave it.
                if (!clearPrimaryKey)
                {
                    // As on every line below, the chained assignment stores the source value in
                    // the backing field first and then passes that same value to the property
                    // setter. The field therefore already holds the new value by the time the
                    // setter runs.
                    SeqNum = this._seqNum = pricelist.SeqNum;
                }

                // Each line follows one pattern: read the source property, write it to the
                // matching backing field, then assign the same value to this object's property.
                // Writing the property with or without the this. prefix makes no difference here.
                // Nothing in this constructor clones what it reads, so each target member receives
                // exactly the value the source property returns.
                this.Supplier = this._supplier = pricelist.Supplier;
                this.Supplier_Style = this._supplier_Style = pricelist.Supplier_Style;
                this.Private_Style = this._private_Style = pricelist.Private_Style;
                this.FiberManf = this._fiberManf = pricelist.FiberManf;
                // Roll and cut prices are copied as they stand. No formula or rounding is applied
                // during the copy, so the new record starts with the same figures as its source.
                this.Roll_Price = this._roll_Price = pricelist.Roll_Price;
                this.Cut_Price = this._cut_Price = pricelist.Cut_Price;
                this.Contract_Labor = this._contract_Labor = pricelist.Contract_Labor;
                this.Retail_Labor = this._retail_Labor = pricelist.Retail_Labor;
                this.Pr_Code = this._pr_Code = pricelist.Pr_Code;
                this.StyleType = this._styleType = pricelist.StyleType;
                this.SampleType = this._sampleType = pricelist.SampleType;
                // From here most properties are written without the this. prefix. Inside the
                // constructor the unqualified name refers to the same instance property, so the
                // effect is identical to the lines above.
                FiberType = this._fiberType = pricelist.FiberType;
                AdhesiveType = this._adhesiveType = pricelist.AdhesiveType;
                this.SeamSealer = this._seamSealer = pricelist.SeamSealer;
                Load = this._load = pricelist.Load;
                FreeNumeric = this._freeNumeric = pricelist.FreeNumeric;
                FreeText_ = this._freeText_ = pricelist.FreeText_;
                this.Quality = this._quality = pricelist.Quality;
                this.Warranty = this._warranty = pricelist.Warranty;
                // Freight_Factor and Round are copied alongside the Formula1 to Formula6 and
                // Price1 to Price6 groups. Those groups continue at Price7 to Price12 and Formula7
                // to Formula12 further down.
                Freight_Factor = this._freight_Factor = pricelist.Freight_Factor;
                Round = this._round = pricelist.Round;
                Formula1 = this._formula1 = pricelist.Formula1;
                Formula2 = this._formula2 = pricelist.Formula2;
                Formula3 = this._formula3 = pricelist.Formula3;
                Formula4 = this._formula4 = pricelist.Formula4;
                Formula5 = this._formula5 = pricelist.Formula5;
                Formula6 = this._formula6 = pricelist.Formula6;
                Price1 = this._price1 = pricelist.Price1;
                Price2 = this._price2 = pricelist.Price2;
                Price3 = this._price3 = pricelist.Price3;
                Price4 = this._price4 = pricelist.Price4;
                Price5 = this._price5 = pricelist.Price5;
                Price6 = this._price6 = pricelist.Price6;
                // Commission1 to Commission6 are copied here. Commission7 to Commission12 and a
                // separate Comm7 to Comm12 set come later, so a new tier would need a line in each
                // of these groups.
                Commission1 = this._commission1 = pricelist.Commission1;
                Commission2 = this._commission2 = pricelist.Commission2;
                Commission3 = this._commission3 = pricelist.Commission3;
                Commission4 = this._commission4 = pricelist.Commission4;
                Commission5 = this._commission5 = pricelist.Commission5;
                Commission6 = this._commission6 = pricelist.Commission6;
                PadCost = this._padCost = pricelist.PadCost;
                SpecialRoll = this._specialRoll = pricelist.SpecialRoll;
                SpecialCut = this._specialCut = pricelist.SpecialCut;
                PurRebate = this._purRebate = pricelist.PurRebate;
                AdvRebate = this._advRebate = pricelist.AdvRebate;
                YarnType = this._yarnType = pricelist.YarnType;
                StyleNum = this._styleNum = pricelist.StyleNum;
                this.Manufacturer = this._manufacturer = pricelist.Manufacturer;
                PrivLabelCo = this._privLabelCo = pricelist.PrivLabelCo;
                Units = this._units = pricelist.Units;
                // TransDate is carried over from the source rather than reset when the copy is
                // made.
                TransDate = this._transDate = pricelist.TransDate;
                SerialNo = this._serialNo = pricelist.SerialNo;
                PrivStyleNum = this._privStyleNum = pricelist.PrivStyleNum;
                ProdType = this._prodType = pricelist.ProdType;
                ItemLength = this._itemLength = pricelist.ItemLength;
                ItemWidth = this._itemWidth = pricelist.ItemWidth;
                BAProd = this._bAProd = pricelist.BAProd;
                ProdSpec1 = this._prodSpec1 = pricelist.ProdSpec1;
                ProdSpec2 = this._prodSpec2 = pricelist.ProdSpec2;
                ProdSpec3 = this._prodSpec3 = pricelist.ProdSpec3;
                // RoundDollarsLow is copied here, apart from the other rounding members grouped
                // further down. Its place in the list does not matter, because each line writes a
                // distinct member and reads only from the source.
                RoundDollarsLow = this._roundDollarsLow = pricelist.RoundDollarsLow;
                FreeSpace = this._freeSpace = pricelist.FreeSpace;
                FHANum = this._fHANum = pricelist.FHANum;
                MSRP = this._mSRP = pricelist.MSRP;
                EquipmentRental = this._equipmentRental = pricelist.EquipmentRental;
                NonCommission = this._nonCommission = pricelist.NonCommission;
                MP2 = this._mP2 = pricelist.MP2;
                ActLength = this._actLength = pricelist.ActLength;
                ActWidth = this._actWidth = pricelist.ActWidth;
                ActLengthUnits = this._actLengthUnits = pricelist.ActLengthUnits;
                ActWidthUnits = this._actWidthUnits = pricelist.ActWidthUnits;
                // Tiers 7 to 12 of prices, formulas and commissions follow, matching the first six
                // tiers copied above.
                Price7 = this._price7 = pricelist.Price7;
                Price8 = this._price8 = pricelist.Price8;
                Price9 = this._price9 = pricelist.Price9;
                Price10 = this._price10 = pricelist.Price10;
                Price11 = this._price11 = pricelist.Price11;
                Price12 = this._price12 = pricelist.Price12;
                Formula7 = this._formula7 = pricelist.Formula7;
                Formula8 = this._formula8 = pricelist.Formula8;
                Formula9 = this._formula9 = pricelist.Formula9;
                Formula10 = this._formula10 = pricelist.Formula10;
                Formula11 = this._formula11 = pricelist.Formula11;
                Formula12 = this._formula12 = pricelist.Formula12;
                Commission7 = this._commission7 = pricelist.Commission7;
                Commission8 = this._commission8 = pricelist.Commission8;
                Commission9 = this._commission9 = pricelist.Commission9;
                Commission10 = this._commission10 = pricelist.Commission10;
                Commission11 = this._commission11 = pricelist.Commission11;
                Commission12 = this._commission12 = pricelist.Commission12;
                // These rounding members, together with Round and RoundDollarsLow above, make up
                // the full set of rounding values the copy inherits.
                RoundCent = this._roundCent = pricelist.RoundCent;
                RoundDollar = this._roundDollar = pricelist.RoundDollar;
                RoundDollarsHigh = this._roundDollarsHigh = pricelist.RoundDollarsHigh;
                RoundCentsHigh = this._roundCentsHigh = pricelist.RoundCentsHigh;
                RoundCentsLow = this._roundCentsLow = pricelist.RoundCentsLow;
                RoundToDollarReg = this._roundToDollarReg = pricelist.RoundToDollarReg;
                RoundToCentReg = this._roundToCentReg = pricelist.RoundToCentReg;
                Store_Code = this._store_Code = pricelist.Store_Code;
                Comm7 = this._comm7 = pricelist.Comm7;
                Comm8 = this._comm8 = pricelist.Comm8;
                Comm9 = this._comm9 = pricelist.Comm9;
                Comm10 = this._comm10 = pricelist.Comm10;
                Comm11 = this._comm11 = pricelist.Comm11;
                Comm12 = this._comm12 = pricelist.Comm12;
                ECDownLoadFileName = this._eCDownLoadFileName = pricelist.ECDownLoadFileName;
                ECProductID = this._eCProductID = pricelist.ECProductID;
                SRPFormula = this._sRPFormula = pricelist.SRPFormula;
                PatternLength = this._patternLength = pricelist.PatternLength;
                PatternWidth = this._patternWidth = pricelist.PatternWidth;
                PatternDrop = this._patternDrop = pricelist.PatternDrop;
                BerberType = this._berberType = pricelist.BerberType;
                // OldSeqNum is copied whatever clearPrimaryKey says. A copy made with the default
                // therefore still carries the source's OldSeqNum, even though its own SeqNum was
                // not taken from the source.
                OldSeqNum = this._oldSeqNum = pricelist.OldSeqNum;
                EcSizeID = this._ecSizeID = pricelist.EcSizeID;
                XWarranty = this._xWarranty = pricelist.XWarranty;
                XRank = this._xRank = pricelist.XRank;
                XRanking = this._xRanking = pricelist.XRanking;
                // The LastPriceChange and LastTagPrinted groups each cover SRP plus tiers 1 to 12.
                // The copy therefore holds the same values as the source in all thirteen members
                // of each group.
                LastPriceChangeSRP = this._lastPriceChangeSRP = pricelist.LastPriceChangeSRP;
                LastPriceChangePrice1 = this._lastPriceChangePrice1 = pricelist.LastPriceChangePrice1;
                LastPriceChangePrice2 = this._lastPriceChangePrice2 = pricelist.LastPriceChangePrice2;
                LastPriceChangePrice3 = this._lastPriceChangePrice3 = pricelist.LastPriceChangePrice3;
                LastPriceChangePrice4 = this._lastPriceChangePrice4 = pricelist.LastPriceChangePrice4;
                LastPriceChangePrice5 = this._lastPriceChangePrice5 = pricelist.LastPriceChangePrice5;
                LastPriceChangePrice6 = this._lastPriceChangePrice6 = pricelist.LastPriceChangePrice6;
                LastPriceChangePrice7 = this._lastPriceChangePrice7 = pricelist.LastPriceChangePrice7;
                LastPriceChangePrice8 = this._lastPriceChangePrice8 = pricelist.LastPriceChangePrice8;
                LastPriceChangePrice9 = this._lastPriceChangePrice9 = pricelist.LastPriceChangePrice9;
                LastPriceChangePrice10 = this._lastPriceChangePrice10 = pricelist.LastPriceChangePrice10;
                LastPriceChangePrice11 = this._lastPriceChangePrice11 = pricelist.LastPriceChangePrice11;
                LastPriceChangePrice12 = this._lastPriceChangePrice12 = pricelist.LastPriceChangePrice12;
                LastTagPrintedSRP = this._lastTagPrintedSRP = pricelist.LastTagPrintedSRP;
                LastTagPrintedPrice1 = this._lastTagPrintedPrice1 = pricelist.LastTagPrintedPrice1;
                LastTagPrintedPrice2 = this._lastTagPrintedPrice2 = pricelist.LastTagPrintedPrice2;
                LastTagPrintedPrice3 = this._lastTagPrintedPrice3 = pricelist.LastTagPrintedPrice3;
                LastTagPrintedPrice4 = this._lastTagPrintedPrice4 = pricelist.LastTagPrintedPrice4;
                LastTagPrintedPrice5 = this._lastTagPrintedPrice5 = pricelist.LastTagPrintedPrice5;
                LastTagPrintedPrice6 = this._lastTagPrintedPrice6 = pricelist.LastTagPrintedPrice6;
                LastTagPrintedPrice7 = this._lastTagPrintedPrice7 = pricelist.LastTagPrintedPrice7;
                LastTagPrintedPrice8 = this._lastTagPrintedPrice8 = pricelist.LastTagPrintedPrice8;
                LastTagPrintedPrice9 = this._lastTagPrintedPrice9 = pricelist.LastTagPrintedPrice9;
                LastTagPrintedPrice10 = this._lastTagPrintedPrice10 = pricelist.LastTagPrintedPrice10;
                LastTagPrintedPrice11 = this._lastTagPrintedPrice11 = pricelist.LastTagPrintedPrice11;
                LastTagPrintedPrice12 = this._lastTagPrintedPrice12 = pricelist.LastTagPrintedPrice12;
                // User1 to User5, and UserReal1 a little further down, are copied like any other
                // member, with no conversion between them.
                User1 = this._user1 = pricelist.User1;
                User2 = this._user2 = pricelist.User2;
                User3 = this._user3 = pricelist.User3;
                User4 = this._user4 = pricelist.User4;
                User5 = this._user5 = pricelist.User5;
                PtGroup = this._ptGroup = pricelist.PtGroup;
                RegRollPrice = this._regRollPrice = pricelist.RegRollPrice;
                RegCutPrice = this._regCutPrice = pricelist.RegCutPrice;
                PromoRollPrice = this._promoRollPrice = pricelist.PromoRollPrice;
                PromoCutPrice = this._promoCutPrice = pricelist.PromoCutPrice;
                UserReal1 = this._userReal1 = pricelist.UserReal1;
                ECUniqueID = this._eCUniqueID = pricelist.ECUniqueID;
                ECPriComponent = this._eCPriComponent = pricelist.ECPriComponent;
                ECComposition = this._eCComposition = pricelist.ECComposition;
                ECType = this._eCType = pricelist.ECType;
                ECShipWeight = this._eCShipWeight = pricelist.ECShipWeight;
                ECShipWeightUOM = this._eCShipWeightUOM = pricelist.ECShipWeightUOM;
                // RegularStartDate, PromoStartDate and PromoEndDate are copied together, so
                // whatever ordering the source's dates have carries over unchanged to the copy.
                RegularStartDate = this._regularStartDate = pricelist.RegularStartDate;
                PromoStartDate = this._promoStartDate = pricelist.PromoStartDate;
                PromoEndDate = this._promoEndDate = pricelist.PromoEndDate;
                LastCostUsed = this._lastCostUsed = pricelist.LastCostUsed;
                LastRollCostUsed = this._lastRollCostUsed = pricelist.LastRollCostUsed;
                LastCostDate = this._lastCostDate = pricelist.LastCostDate;
                LastPricingDate = this._lastPricingDate = pricelist.LastPricingDate;
                GWPrivStyleName = this._gWPrivStyleName = pricelist.GWPrivStyleName;
                GWPrivStyleNum = this._gWPrivStyleNum = pricelist.GWPrivStyleNum;
                // The Old members are copied as well: roll and cut cost, tiers 1 to 12 and SRP, so
                // the copy starts with the same previous values as its source.
                OldRollCost = this._oldRollCost = pricelist.OldRollCost;
                OldCutCost = this._oldCutCost = pricelist.OldCutCost;
                OldPrice1 = this._oldPrice1 = pricelist.OldPrice1;
                OldPrice2 = this._oldPrice2 = pricelist.OldPrice2;
                OldPrice3 = this._oldPrice3 = pricelist.OldPrice3;
                OldPrice4 = this._oldPrice4 = pricelist.OldPrice4;
                OldPrice5 = this._oldPrice5 = pricelist.OldPrice5;
                OldPrice6 = this._oldPrice6 = pricelist.OldPrice6;
                OldPrice7 = this._oldPrice7 = pricelist.OldPrice7;
                OldPrice8 = this._oldPrice8 = pricelist.OldPrice8;
                OldPrice9 = this._oldPrice9 = pricelist.OldPrice9;
                OldPrice10 = this._oldPrice10 = pricelist.OldPrice10;
                OldPrice11 = this._oldPrice11 = pricelist.OldPrice11;
                OldPrice12 = this._oldPrice12 = pricelist.OldPrice12;
                OldPriceSRP = this._oldPriceSRP = pricelist.OldPriceSRP;
                PriceCode = this._priceCode = pricelist.PriceCode;
                Construction = this._construction = pricelist.Construction;
                CountryofOrigin = this._countryofOrigin = pricelist.CountryofOrigin;
                LastUpdateEC = this._lastUpdateEC = pricelist.LastUpdateEC;
                LastUpdateGW = this._lastUpdateGW = pricelist.LastUpdateGW;
                // PTLockPrice covers tiers 1 to 12 and SRP. GWFusionBaseStyle sits between tier 12
                // and SRP in this list, which has no effect, since every line writes a different
                // member.
                PTLockPrice_1 = this._pTLockPrice_1 = pricelist.PTLockPrice_1;
                PTLockPrice_2 = this._pTLockPrice_2 = pricelist.PTLockPrice_2;
                PTLockPrice_3 = this._pTLockPrice_3 = pricelist.PTLockPrice_3;
                PTLockPrice_4 = this._pTLockPrice_4 = pricelist.PTLockPrice_4;
                PTLockPrice_5 = this._pTLockPrice_5 = pricelist.PTLockPrice_5;
                PTLockPrice_6 = this._pTLockPrice_6 = pricelist.PTLockPrice_6;
                PTLockPrice_7 = this._pTLockPrice_7 = pricelist.PTLockPrice_7;
                PTLockPrice_8 = this._pTLockPrice_8 = pricelist.PTLockPrice_8;
                PTLockPrice_9 = this._pTLockPrice_9 = pricelist.PTLockPrice_9;
                PTLockPrice_10 = this._pTLockPrice_10 = pricelist.PTLockPrice_10;
                PTLockPrice_11 = this._pTLockPrice_11 = pricelist.PTLockPrice_11;
                PTLockPrice_12 = this._pTLockPrice_12 = pricelist.PTLockPrice_12;
                GWFusionBaseStyle = this._gWFusionBaseStyle = pricelist.GWFusionBaseStyle;
                PTLockPrice_SRP = this._pTLockPrice_SRP = pricelist.PTLockPrice_SRP;
                NetCalcPercent = this._netCalcPercent = pricelist.NetCalcPercent;
                // The measuring and waste members through WasteRotation are copied one by one.
                // WasteFactor and WasteFactorType therefore arrive together with the same pairing
                // they had on the source.
                MeasureProduct = this._measureProduct = pricelist.MeasureProduct;
                EstimatingUOM = this._estimatingUOM = pricelist.EstimatingUOM;
                WasteFactor = this._wasteFactor = pricelist.WasteFactor;
                TSeams = this._tSeams = pricelist.TSeams;
                WasteFactorType = this._wasteFactorType = pricelist.WasteFactorType;
                // The inserted and last-changed members are copied from the source too. Until
                // something else writes them, the copy shows the source's values for who inserted
                // and changed it and when.
                InsertedBy = this._insertedBy = pricelist.InsertedBy;
                InsertedDateTime = this._insertedDateTime = pricelist.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = pricelist.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = pricelist.LastChangedDateTime;
                UseTaxRule = this._useTaxRule = pricelist.UseTaxRule;
                MinPlank_Length = this._minPlank_Length = pricelist.MinPlank_Length;
                WasteRotation = this._wasteRotation = pricelist.WasteRotation;
                // AddOnInit(false) runs last, after every member has been set, so it sees the
                // fully copied state. It is reached only for a non-null source.
                AddOnInit(false);
            }
        }
    }
}
