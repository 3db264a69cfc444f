/*
 * Holds one record as a long list of plain auto-properties (strings, doubles, integer codes, flags
 * and dates) and lets one instance take on another's values through Merge. Merge assigns each
 * property declared here except SeqNum from the argument onto this instance, then calls
 * AddOnInit(false) whether or not the argument was null. SeqNum is a database-generated identity
 * with an internal setter, and three of the overriding members read only it: ExistsInDatabase
 * tests it against 0, IsInsert negates that test, and DefaultFriendlyIdentity formats it. The
 * audit name properties carry attributes that name their companion timestamp properties, and all
 * four audit values can be set only inside the assembly.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;


namespace Zenlavo.Model.Common
{
    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, Attachments.IAttachmentParameterProvider
    {
        /// <summary>
        /// Overwrites this instance's values with those of pricelist, one assignment per property
        /// and with no comparison or filtering. A default on the source (0, false, null, an empty
        /// string) replaces whatever the target held, so merging a partly filled object clears the
        /// target's other values. SeqNum is never assigned. The target therefore keeps its own
        /// identity, and its ExistsInDatabase, IsInsert and DefaultFriendlyIdentity answers are the
        /// same after the merge as before, even when the source has a different SeqNum.
        /// </summary>
        public void Merge(PriceList pricelist)
        {
            // On null the whole copy block is skipped and every value on the target stays as it
            // was. Execution still falls through to AddOnInit(false) below, so Merge(null) is not
            // a no-op: it runs that call on the unchanged instance.
            if (pricelist != null)
            {
                // The assignments run in the same order as the property declarations below, which
                // makes a side-by-side check easy. A property added to the class is copied only if
                // a matching line is added here as well. Nothing in the compiler reports a
                // property that was left out.
                this.Supplier = pricelist.Supplier;
                this.Supplier_Style = pricelist.Supplier_Style;
                this.Private_Style = pricelist.Private_Style;
                this.FiberManf = pricelist.FiberManf;
                this.Roll_Price = pricelist.Roll_Price;
                this.Cut_Price = pricelist.Cut_Price;
                this.Contract_Labor = pricelist.Contract_Labor;
                this.Retail_Labor = pricelist.Retail_Labor;
                this.Pr_Code = pricelist.Pr_Code;
                this.StyleType = pricelist.StyleType;
                this.SampleType = pricelist.SampleType;
                this.FiberType = pricelist.FiberType;
                this.AdhesiveType = pricelist.AdhesiveType;
                this.SeamSealer = pricelist.SeamSealer;
                this.Load = pricelist.Load;
                this.FreeNumeric = pricelist.FreeNumeric;
                this.FreeText_ = pricelist.FreeText_;
                this.Quality = pricelist.Quality;
                this.Warranty = pricelist.Warranty;
                this.Freight_Factor = pricelist.Freight_Factor;
                this.Round = pricelist.Round;
                this.Formula1 = pricelist.Formula1;
                this.Formula2 = pricelist.Formula2;
                this.Formula3 = pricelist.Formula3;
                this.Formula4 = pricelist.Formula4;
                this.Formula5 = pricelist.Formula5;
                this.Formula6 = pricelist.Formula6;
                this.Price1 = pricelist.Price1;
                this.Price2 = pricelist.Price2;
                this.Price3 = pricelist.Price3;
                this.Price4 = pricelist.Price4;
                this.Price5 = pricelist.Price5;
                this.Price6 = pricelist.Price6;
                this.Commission1 = pricelist.Commission1;
                this.Commission2 = pricelist.Commission2;
                this.Commission3 = pricelist.Commission3;
                this.Commission4 = pricelist.Commission4;
                this.Commission5 = pricelist.Commission5;
                this.Commission6 = pricelist.Commission6;
                this.PadCost = pricelist.PadCost;
                this.SpecialRoll = pricelist.SpecialRoll;
                this.SpecialCut = pricelist.SpecialCut;
                this.PurRebate = pricelist.PurRebate;
                this.AdvRebate = pricelist.AdvRebate;
                this.YarnType = pricelist.YarnType;
                this.StyleNum = pricelist.StyleNum;
                this.Manufacturer = pricelist.Manufacturer;
                this.PrivLabelCo = pricelist.PrivLabelCo;
                this.Units = pricelist.Units;
                // TransDate, like the other Types.Date members, is assigned directly from the
                // source with no conversion. The integer, double and bool values in this block are
                // value types, so each of them lands on the target as an independent copy.
                this.TransDate = pricelist.TransDate;
                this.SerialNo = pricelist.SerialNo;
                this.PrivStyleNum = pricelist.PrivStyleNum;
                this.ProdType = pricelist.ProdType;
                this.ItemLength = pricelist.ItemLength;
                this.ItemWidth = pricelist.ItemWidth;
                this.BAProd = pricelist.BAProd;
                this.ProdSpec1 = pricelist.ProdSpec1;
                this.ProdSpec2 = pricelist.ProdSpec2;
                this.ProdSpec3 = pricelist.ProdSpec3;
                this.RoundDollarsLow = pricelist.RoundDollarsLow;
                this.FreeSpace = pricelist.FreeSpace;
                this.FHANum = pricelist.FHANum;
                this.MSRP = pricelist.MSRP;
                this.EquipmentRental = pricelist.EquipmentRental;
                this.NonCommission = pricelist.NonCommission;
                this.MP2 = pricelist.MP2;
                this.ActLength = pricelist.ActLength;
                this.ActWidth = pricelist.ActWidth;
                this.ActLengthUnits = pricelist.ActLengthUnits;
                this.ActWidthUnits = pricelist.ActWidthUnits;
                this.Price7 = pricelist.Price7;
                this.Price8 = pricelist.Price8;
                this.Price9 = pricelist.Price9;
                this.Price10 = pricelist.Price10;
                this.Price11 = pricelist.Price11;
                this.Price12 = pricelist.Price12;
                this.Formula7 = pricelist.Formula7;
                this.Formula8 = pricelist.Formula8;
                this.Formula9 = pricelist.Formula9;
                this.Formula10 = pricelist.Formula10;
                this.Formula11 = pricelist.Formula11;
                this.Formula12 = pricelist.Formula12;
                this.Commission7 = pricelist.Commission7;
                this.Commission8 = pricelist.Commission8;
                this.Commission9 = pricelist.Commission9;
                this.Commission10 = pricelist.Commission10;
                this.Commission11 = pricelist.Commission11;
                this.Commission12 = pricelist.Commission12;
                this.RoundCent = pricelist.RoundCent;
                this.RoundDollar = pricelist.RoundDollar;
                this.RoundDollarsHigh = pricelist.RoundDollarsHigh;
                this.RoundCentsHigh = pricelist.RoundCentsHigh;
                this.RoundCentsLow = pricelist.RoundCentsLow;
                this.RoundToDollarReg = pricelist.RoundToDollarReg;
                this.RoundToCentReg = pricelist.RoundToCentReg;
                this.Store_Code = pricelist.Store_Code;
                this.Comm7 = pricelist.Comm7;
                this.Comm8 = pricelist.Comm8;
                this.Comm9 = pricelist.Comm9;
                this.Comm10 = pricelist.Comm10;
                this.Comm11 = pricelist.Comm11;
                this.Comm12 = pricelist.Comm12;
                this.ECDownLoadFileName = pricelist.ECDownLoadFileName;
                this.ECProductID = pricelist.ECProductID;
                this.SRPFormula = pricelist.SRPFormula;
                this.PatternLength = pricelist.PatternLength;
                this.PatternWidth = pricelist.PatternWidth;
                this.PatternDrop = pricelist.PatternDrop;
                this.BerberType = pricelist.BerberType;
                // OldSeqNum is an ordinary int column and is copied like any other value, unlike
                // SeqNum. After a merge the target carries the source's OldSeqNum while still
                // keeping its own SeqNum, so the two numbers on one instance can come from
                // different records.
                this.OldSeqNum = pricelist.OldSeqNum;
                this.EcSizeID = pricelist.EcSizeID;
                this.XWarranty = pricelist.XWarranty;
                this.XRank = pricelist.XRank;
                this.XRanking = pricelist.XRanking;
                this.LastPriceChangeSRP = pricelist.LastPriceChangeSRP;
                this.LastPriceChangePrice1 = pricelist.LastPriceChangePrice1;
                this.LastPriceChangePrice2 = pricelist.LastPriceChangePrice2;
                this.LastPriceChangePrice3 = pricelist.LastPriceChangePrice3;
                this.LastPriceChangePrice4 = pricelist.LastPriceChangePrice4;
                this.LastPriceChangePrice5 = pricelist.LastPriceChangePrice5;
                this.LastPriceChangePrice6 = pricelist.LastPriceChangePrice6;
                this.LastPriceChangePrice7 = pricelist.LastPriceChangePrice7;
                this.LastPriceChangePrice8 = pricelist.LastPriceChangePrice8;
                this.LastPriceChangePrice9 = pricelist.LastPriceChangePrice9;
                this.LastPriceChangePrice10 = pricelist.LastPriceChangePrice10;
                this.LastPriceChangePrice11 = pricelist.LastPriceChangePrice11;
                this.LastPriceChangePrice12 = pricelist.LastPriceChangePrice12;
                this.LastTagPrintedSRP = pricelist.LastTagPrintedSRP;
                this.LastTagPrintedPrice1 = pricelist.LastTagPrintedPrice1;
                this.LastTagPrintedPrice2 = pricelist.LastTagPrintedPrice2;
                this.LastTagPrintedPrice3 = pricelist.LastTagPrintedPrice3;
                this.LastTagPrintedPrice4 = pricelist.LastTagPrintedPrice4;
                this.LastTagPrintedPrice5 = pricelist.LastTagPrintedPrice5;
                this.LastTagPrintedPrice6 = pricelist.LastTagPrintedPrice6;
                this.LastTagPrintedPrice7 = pricelist.LastTagPrintedPrice7;
                this.LastTagPrintedPrice8 = pricelist.LastTagPrintedPrice8;
                this.LastTagPrintedPrice9 = pricelist.LastTagPrintedPrice9;
                this.LastTagPrintedPrice10 = pricelist.LastTagPrintedPrice10;
                this.LastTagPrintedPrice11 = pricelist.LastTagPrintedPrice11;
                this.LastTagPrintedPrice12 = pricelist.LastTagPrintedPrice12;
                this.User1 = pricelist.User1;
                this.User2 = pricelist.User2;
                this.User3 = pricelist.User3;
                this.User4 = pricelist.User4;
                this.User5 = pricelist.User5;
                this.PtGroup = pricelist.PtGroup;
                this.RegRollPrice = pricelist.RegRollPrice;
                this.RegCutPrice = pricelist.RegCutPrice;
                this.PromoRollPrice = pricelist.PromoRollPrice;
                this.PromoCutPrice = pricelist.PromoCutPrice;
                this.UserReal1 = pricelist.UserReal1;
                this.ECUniqueID = pricelist.ECUniqueID;
                this.ECPriComponent = pricelist.ECPriComponent;
                this.ECComposition = pricelist.ECComposition;
                this.ECType = pricelist.ECType;
                this.ECShipWeight = pricelist.ECShipWeight;
                this.ECShipWeightUOM = pricelist.ECShipWeightUOM;
                this.RegularStartDate = pricelist.RegularStartDate;
                this.PromoStartDate = pricelist.PromoStartDate;
                this.PromoEndDate = pricelist.PromoEndDate;
                this.LastCostUsed = pricelist.LastCostUsed;
                this.LastRollCostUsed = pricelist.LastRollCostUsed;
                this.LastCostDate = pricelist.LastCostDate;
                this.LastPricingDate = pricelist.LastPricingDate;
                this.GWPrivStyleName = pricelist.GWPrivStyleName;
                this.GWPrivStyleNum = pricelist.GWPrivStyleNum;
                this.OldRollCost = pricelist.OldRollCost;
                this.OldCutCost = pricelist.OldCutCost;
                this.OldPrice1 = pricelist.OldPrice1;
                this.OldPrice2 = pricelist.OldPrice2;
                this.OldPrice3 = pricelist.OldPrice3;
                this.OldPrice4 = pricelist.OldPrice4;
                this.OldPrice5 = pricelist.OldPrice5;
                this.OldPrice6 = pricelist.OldPrice6;
                this.OldPrice7 = pricelist.OldPrice7;
                this.OldPrice8 = pricelist.OldPrice8;
                this.OldPrice9 = pricelist.OldPrice9;
                this.OldPrice10 = pricelist.OldPrice10;
                this.OldPrice11 = pricelist.OldPrice11;
                this.OldPrice12 = pricelist.OldPrice12;
                this.OldPriceSRP = pricelist.OldPriceSRP;
                this.PriceCode = pricelist.PriceCode;
                this.Construction = pricelist.Construction;
                this.CountryofOrigin = pricelist.CountryofOrigin;
                this.LastUpdateEC = pricelist.LastUpdateEC;
                this.LastUpdateGW = pricelist.LastUpdateGW;
                // Each of the twelve numbered PTLockPrice flags, and PTLockPrice_SRP further down,
                // is copied as a separate bool. Merge gives no flag special treatment: a locked
                // value on the target is overwritten like any other value.
                this.PTLockPrice_1 = pricelist.PTLockPrice_1;
                this.PTLockPrice_2 = pricelist.PTLockPrice_2;
                this.PTLockPrice_3 = pricelist.PTLockPrice_3;
                this.PTLockPrice_4 = pricelist.PTLockPrice_4;
                this.PTLockPrice_5 = pricelist.PTLockPrice_5;
                this.PTLockPrice_6 = pricelist.PTLockPrice_6;
                this.PTLockPrice_7 = pricelist.PTLockPrice_7;
                this.PTLockPrice_8 = pricelist.PTLockPrice_8;
                this.PTLockPrice_9 = pricelist.PTLockPrice_9;
                this.PTLockPrice_10 = pricelist.PTLockPrice_10;
                this.PTLockPrice_11 = pricelist.PTLockPrice_11;
                this.PTLockPrice_12 = pricelist.PTLockPrice_12;
                this.GWFusionBaseStyle = pricelist.GWFusionBaseStyle;
                this.PTLockPrice_SRP = pricelist.PTLockPrice_SRP;
                this.NetCalcPercent = pricelist.NetCalcPercent;
                this.MeasureProduct = pricelist.MeasureProduct;
                this.EstimatingUOM = pricelist.EstimatingUOM;
                this.WasteFactor = pricelist.WasteFactor;
                this.TSeams = pricelist.TSeams;
                this.WasteFactorType = pricelist.WasteFactorType;
                // These four audit properties have internal setters, which Merge can use because
                // it is inside the class. The source's inserted-by and last-changed user names and
                // timestamps therefore replace the target's own audit values instead of being
                // kept.
                this.InsertedBy = pricelist.InsertedBy;
                this.InsertedDateTime = pricelist.InsertedDateTime;
                this.LastChangedBy = pricelist.LastChangedBy;
                this.LastChangedDateTime = pricelist.LastChangedDateTime;
                this.UseTaxRule = pricelist.UseTaxRule;
                this.MinPlank_Length = pricelist.MinPlank_Length;
                this.WasteRotation = pricelist.WasteRotation;
            }
            // Runs after the copy and outside the null check, so it sees the merged values when
            // pricelist is not null, and the untouched values when it is. The argument false is
            // passed on every call.
            AddOnInit(false);
        }

        /// <summary>
        /// This attribute, from System.ComponentModel.DataAnnotations.Schema, marks SeqNum as an
        /// identity column whose value the database produces on insert. The internal setter stops
        /// code outside this assembly from assigning it. An instance that has not been given a
        /// value keeps the int default of 0, which is the value ExistsInDatabase tests for.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int SeqNum { internal set; get; }
        public string Supplier { get; set; }
        public string Supplier_Style { get; set; }
        public string Private_Style { get; set; }
        /// <summary>
        /// FiberManf, StyleType, SampleType, FiberType, AdhesiveType, SeamSealer, Quality and
        /// Warranty are plain ints. Nothing in this class checks their range or maps them to
        /// anything, and Merge copies them exactly as they are.
        /// </summary>
        public int FiberManf { get; set; }
        /// <summary>
        /// Prices, labor and cost amounts are stored as double, so a value such as 0.1 is not exact
        /// in binary. Two amounts that should be equal after arithmetic can differ by a tiny
        /// fraction, so comparing them with == can fail.
        /// </summary>
        public double Roll_Price { get; set; }
        public double Cut_Price { get; set; }
        public double Contract_Labor { get; set; }
        public double Retail_Labor { get; set; }
        public string Pr_Code { get; set; }
        public int StyleType { get; set; }
        public int SampleType { get; set; }
        public int FiberType { get; set; }
        public int AdhesiveType { get; set; }
        public int SeamSealer { get; set; }
        public double Load { get; set; }
        public double FreeNumeric { get; set; }
        public string FreeText_ { get; set; }
        public int Quality { get; set; }
        public int Warranty { get; set; }
        public double Freight_Factor { get; set; }
        public string Round { get; set; }
        /// <summary>
        /// Formula1 to Formula6, and Formula7 to Formula12 and SRPFormula further down, are plain
        /// strings. Nothing in this class parses or evaluates them. Merge copies them as text,
        /// nulls included.
        /// </summary>
        public string Formula1 { get; set; }
        public string Formula2 { get; set; }
        public string Formula3 { get; set; }
        public string Formula4 { get; set; }
        public string Formula5 { get; set; }
        public string Formula6 { get; set; }
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Price3 { get; set; }
        public double Price4 { get; set; }
        public double Price5 { get; set; }
        public double Price6 { get; set; }
        public double Commission1 { get; set; }
        public double Commission2 { get; set; }
        public double Commission3 { get; set; }
        public double Commission4 { get; set; }
        public double Commission5 { get; set; }
        public double Commission6 { get; set; }
        public double PadCost { get; set; }
        public double SpecialRoll { get; set; }
        public double SpecialCut { get; set; }
        public double PurRebate { get; set; }
        public double AdvRebate { get; set; }
        public string YarnType { get; set; }
        public string StyleNum { get; set; }
        public string Manufacturer { get; set; }
        public string PrivLabelCo { get; set; }
        /// <summary>
        /// Units, ActLengthUnits, ActWidthUnits, EstimatingUOM and ECShipWeightUOM hold units as
        /// free text. Nothing here checks them against a fixed set of values.
        /// </summary>
        public string Units { get; set; }
        public Types.Date TransDate { get; set; }
        public string SerialNo { get; set; }
        public string PrivStyleNum { get; set; }
        public string ProdType { get; set; }
        /// <summary>
        /// ItemLength and ItemWidth are strings, while ActLength and ActWidth below are doubles.
        /// The class stores both forms side by side and does nothing to keep them consistent with
        /// each other.
        /// </summary>
        public string ItemLength { get; set; }
        public string ItemWidth { get; set; }
        public bool BAProd { get; set; }
        public int ProdSpec1 { get; set; }
        public int ProdSpec2 { get; set; }
        public int ProdSpec3 { get; set; }
        /// <summary>
        /// RoundDollarsLow is a byte, so it can only hold 0 to 255. Assigning a larger int needs an
        /// explicit cast, and in an unchecked context that cast wraps: 300 becomes 300 − 256 = 44.
        /// </summary>
        public byte RoundDollarsLow { get; set; }
        public string FreeSpace { get; set; }
        public string FHANum { get; set; }
        public double MSRP { get; set; }
        public bool EquipmentRental { get; set; }
        public bool NonCommission { get; set; }
        public bool MP2 { get; set; }
        public double ActLength { get; set; }
        public double ActWidth { get; set; }
        public string ActLengthUnits { get; set; }
        public string ActWidthUnits { get; set; }
        public double Price7 { get; set; }
        public double Price8 { get; set; }
        public double Price9 { get; set; }
        public double Price10 { get; set; }
        public double Price11 { get; set; }
        public double Price12 { get; set; }
        public string Formula7 { get; set; }
        public string Formula8 { get; set; }
        public string Formula9 { get; set; }
        public string Formula10 { get; set; }
        public string Formula11 { get; set; }
        public string Formula12 { get; set; }
        public double Commission7 { get; set; }
        public double Commission8 { get; set; }
        public double Commission9 { get; set; }
        public double Commission10 { get; set; }
        public double Commission11 { get; set; }
        public double Commission12 { get; set; }
        public bool RoundCent { get; set; }
        public bool RoundDollar { get; set; }
        /// <summary>
        /// RoundDollarsHigh is also a byte (0 to 255). The cent bounds RoundCentsHigh and
        /// RoundCentsLow are doubles, and RoundToDollarReg and RoundToCentReg are shorts (−32768 to
        /// 32767). The rounding settings therefore use three different numeric types.
        /// </summary>
        public byte RoundDollarsHigh { get; set; }
        public double RoundCentsHigh { get; set; }
        public double RoundCentsLow { get; set; }
        public short RoundToDollarReg { get; set; }
        public short RoundToCentReg { get; set; }
        public int Store_Code { get; set; }
        public double Comm7 { get; set; }
        public double Comm8 { get; set; }
        public double Comm9 { get; set; }
        public double Comm10 { get; set; }
        public double Comm11 { get; set; }
        public double Comm12 { get; set; }
        public string ECDownLoadFileName { get; set; }
        public string ECProductID { get; set; }
        public string SRPFormula { get; set; }
        public double PatternLength { get; set; }
        public double PatternWidth { get; set; }
        public double PatternDrop { get; set; }
        public bool BerberType { get; set; }
        /// <summary>
        /// OldSeqNum is a normal settable int with no identity attribute. Unlike SeqNum, callers
        /// anywhere can write it.
        /// </summary>
        public int OldSeqNum { get; set; }
        public string EcSizeID { get; set; }
        public int XWarranty { get; set; }
        public int XRank { get; set; }
        public string XRanking { get; set; }
        /// <summary>
        /// The LastPriceChange and LastTagPrinted timestamps are nullable DateTime values. Null is
        /// a separate "no value" state rather than DateTime.MinValue, and Merge copies a null from
        /// the source over a real timestamp on the target.
        /// </summary>
        public DateTime? LastPriceChangeSRP { get; set; }
        public DateTime? LastPriceChangePrice1 { get; set; }
        public DateTime? LastPriceChangePrice2 { get; set; }
        public DateTime? LastPriceChangePrice3 { get; set; }
        public DateTime? LastPriceChangePrice4 { get; set; }
        public DateTime? LastPriceChangePrice5 { get; set; }
        public DateTime? LastPriceChangePrice6 { get; set; }
        public DateTime? LastPriceChangePrice7 { get; set; }
        public DateTime? LastPriceChangePrice8 { get; set; }
        public DateTime? LastPriceChangePrice9 { get; set; }
        public DateTime? LastPriceChangePrice10 { get; set; }
        public DateTime? LastPriceChangePrice11 { get; set; }
        public DateTime? LastPriceChangePrice12 { get; set; }
        public DateTime? LastTagPrintedSRP { get; set; }
        public DateTime? LastTagPrintedPrice1 { get; set; }
        public DateTime? LastTagPrintedPrice2 { get; set; }
        public DateTime? LastTagPrintedPrice3 { get; set; }
        public DateTime? LastTagPrintedPrice4 { get; set; }
        public DateTime? LastTagPrintedPrice5 { get; set; }
        public DateTime? LastTagPrintedPrice6 { get; set; }
        public DateTime? LastTagPrintedPrice7 { get; set; }
        public DateTime? LastTagPrintedPrice8 { get; set; }
        public DateTime? LastTagPrintedPrice9 { get; set; }
        public DateTime? LastTagPrintedPrice10 { get; set; }
        public DateTime? LastTagPrintedPrice11 { get; set; }
        public DateTime? LastTagPrintedPrice12 { get; set; }
        /// <summary>
        /// User1 to User5 and UserReal1 are untyped-purpose doubles. This class attaches no meaning
        /// or range to them.
        /// </summary>
        public double User1 { get; set; }
        public double User2 { get; set; }
        public double User3 { get; set; }
        public double User4 { get; set; }
        public double User5 { get; set; }
        public string PtGroup { get; set; }
        public double RegRollPrice { get; set; }
        public double RegCutPrice { get; set; }
        public double PromoRollPrice { get; set; }
        public double PromoCutPrice { get; set; }
        public double UserReal1 { get; set; }
        public string ECUniqueID { get; set; }
        public string ECPriComponent { get; set; }
        public string ECComposition { get; set; }
        public string ECType { get; set; }
        public double ECShipWeight { get; set; }
        public string ECShipWeightUOM { get; set; }
        /// <summary>
        /// These dates use Types.Date, whereas the price-change timestamps above use DateTime?.
        /// Code that reads dates from this class has to handle both representations.
        /// </summary>
        public Types.Date RegularStartDate { get; set; }
        public Types.Date PromoStartDate { get; set; }
        public Types.Date PromoEndDate { get; set; }
        public double LastCostUsed { get; set; }
        public double LastRollCostUsed { get; set; }
        public Types.Date LastCostDate { get; set; }
        public Types.Date LastPricingDate { get; set; }
        public bool GWPrivStyleName { get; set; }
        public bool GWPrivStyleNum { get; set; }
        public double OldRollCost { get; set; }
        public double OldCutCost { get; set; }
        public double OldPrice1 { get; set; }
        public double OldPrice2 { get; set; }
        public double OldPrice3 { get; set; }
        public double OldPrice4 { get; set; }
        public double OldPrice5 { get; set; }
        public double OldPrice6 { get; set; }
        public double OldPrice7 { get; set; }
        public double OldPrice8 { get; set; }
        public double OldPrice9 { get; set; }
        public double OldPrice10 { get; set; }
        public double OldPrice11 { get; set; }
        public double OldPrice12 { get; set; }
        public double OldPriceSRP { get; set; }
        public string PriceCode { get; set; }
        public string Construction { get; set; }
        /// <summary>
        /// CountryofOrigin is an int code, not a name string. Merge copies it verbatim.
        /// </summary>
        public int CountryofOrigin { get; set; }
        public Types.Date LastUpdateEC { get; set; }
        public Types.Date LastUpdateGW { get; set; }
        /// <summary>
        /// PTLockPrice_1 to PTLockPrice_12 are numbered flags. PTLockPrice_SRP belongs to the same
        /// name group but is declared after GWFusionBaseStyle, outside the numbered run.
        /// </summary>
        public bool PTLockPrice_1 { get; set; }
        public bool PTLockPrice_2 { get; set; }
        public bool PTLockPrice_3 { get; set; }
        public bool PTLockPrice_4 { get; set; }
        public bool PTLockPrice_5 { get; set; }
        public bool PTLockPrice_6 { get; set; }
        public bool PTLockPrice_7 { get; set; }
        public bool PTLockPrice_8 { get; set; }
        public bool PTLockPrice_9 { get; set; }
        public bool PTLockPrice_10 { get; set; }
        public bool PTLockPrice_11 { get; set; }
        public bool PTLockPrice_12 { get; set; }
        public string GWFusionBaseStyle { get; set; }
        public bool PTLockPrice_SRP { get; set; }
        public double NetCalcPercent { get; set; }
        /// <summary>
        /// MeasureProduct is a byte, so values above 255 cannot be stored in it.
        /// </summary>
        public byte MeasureProduct { get; set; }
        public string EstimatingUOM { get; set; }
        public double WasteFactor { get; set; }
        public int TSeams { get; set; }
        public string WasteFactorType { get; set; }
        /// <summary>
        /// DateEntered names InsertedDateTime as the companion of InsertedBy, and DateChanged names
        /// LastChangedDateTime as the companion of LastChangedBy. Both arguments are plain string
        /// literals, so the compiler will not flag a renamed date property that no longer matches.
        /// </summary>
        [DateEntered("InsertedDateTime")]
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// The setter is internal, so this value is read-only outside the assembly. It is nullable,
        /// so a record that was never stamped reads as null rather than as a default date.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        [DateChanged("LastChangedDateTime")]
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Pairs with LastChangedBy through the DateChanged attribute above. Like InsertedDateTime,
        /// it is nullable and can be set only inside the assembly.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// UseTaxRule is bool?, so it has three states: true, false and null for unset. A plain if
        /// (UseTaxRule) does not compile, so callers must test == true or use GetValueOrDefault().
        /// </summary>
        public bool? UseTaxRule { get; set; }
        public int MinPlank_Length { get; set; }
        public int WasteRotation { get; set; }
        /// <summary>
        /// Reports whether SeqNum is non-zero. A new instance keeps the int default of 0 and gives
        /// false. Once SeqNum holds, say, 42, it gives true. Any other non-zero value, negative
        /// ones included, also counts as present.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return this.SeqNum != 0;
            }
        }
        /// <summary>
        /// IsInsert is defined as the negation of ExistsInDatabase, so the two can never disagree.
        /// Both change only when SeqNum crosses between zero and non-zero.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }
        /// <summary>
        /// Uses SeqNum's default ToString. A SeqNum of 42 gives "42", and every instance without a
        /// value gives "0", so this text does not tell apart instances that have not been assigned
        /// an identity yet.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns TABLE whatever the instance's state is, so every PriceList reports the same
        /// friendly name. DefaultFriendlyIdentity, not this property, is the one that tells records
        /// apart.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
    }
}
