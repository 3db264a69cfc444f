/*
 * Copies one row of a SqlDataReader into a PriceList, reading 214 columns by fixed ordinal, 0
 * through 213, in one pass. Each value goes first into its private field and then into the
 * matching public property, so both start from the same loaded value. Text columns pass through
 * Utilities.EvalStringIgnoreTab. Tinyint flags go through Utilities.ConvertType<bool>. Text dates
 * are parsed by Date.DateFromString, and nullable timestamps come through SqlHelper. The caller
 * owns the reader and must have it on a row, and the query's column order must match every ordinal
 * used here.
 */
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Common
{

    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// Private to PriceList, so only code of this class calls it. It neither calls Read nor
        /// closes the reader, and SqlDataReader throws InvalidOperationException when there is no
        /// current row. The typed getters do no conversion, so each column's SQL type must match
        /// its getter exactly, or an InvalidCastException is thrown: int for GetInt32, float for
        /// GetDouble, tinyint for GetByte, smallint for GetInt16, bit for GetBoolean and a
        /// character type for GetString. If any getter throws, the fields already assigned keep
        /// their new values and the rest keep what they held before, which leaves the object partly
        /// loaded.
        /// </summary>
        void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            // Ordinal 0 is the sequence number, and it goes through the field and then the
            // property like every other column.
            _seqNum = rs.GetInt32(0);
            this.SeqNum = _seqNum;
            // Ordinals 1 to 3 are text. GetString throws SqlNullValueException on a NULL column,
            // so each string column read this way must be non-null in the query result. The
            // SqlHelper calls further down are the only reads here that do not go straight to a
            // typed getter.
            this._supplier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.Supplier = this._supplier;
            this._supplier_Style = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Supplier_Style = this._supplier_Style;
            this._private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Private_Style = this._private_Style;
            // Ordinal 4 is an int column kept as the raw number; no lookup or range check happens
            // here, so any int value is accepted.
            this._fiberManf = rs.GetInt32(4);
            this.FiberManf = this._fiberManf;
            // Ordinals 5 to 8 are float columns read as double; a SQL real column would fail here,
            // because GetDouble does not widen it.
            this._roll_Price = rs.GetDouble(5);
            this.Roll_Price = this._roll_Price;
            this._cut_Price = rs.GetDouble(6);
            this.Cut_Price = this._cut_Price;
            this._contract_Labor = rs.GetDouble(7);
            this.Contract_Labor = this._contract_Labor;
            this._retail_Labor = rs.GetDouble(8);
            this.Retail_Labor = this._retail_Labor;
            // Ordinal 9 is text, placed between the four doubles before it and the block of int
            // columns at 10 to 14.
            this._pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.Pr_Code = this._pr_Code;
            this._styleType = rs.GetInt32(10);
            this.StyleType = this._styleType;
            this._sampleType = rs.GetInt32(11);
            this.SampleType = this._sampleType;
            this._fiberType = rs.GetInt32(12);
            this.FiberType = this._fiberType;
            this._adhesiveType = rs.GetInt32(13);
            this.AdhesiveType = this._adhesiveType;
            this._seamSealer = rs.GetInt32(14);
            this.SeamSealer = this._seamSealer;
            // Ordinals 15 and 16 are doubles and 17 is text. Because the getter type switches
            // here, a column moved in the query fails with InvalidCastException instead of loading
            // the wrong value, unless the types happen to match.
            this._load = rs.GetDouble(15);
            this.Load = this._load;
            this._freeNumeric = rs.GetDouble(16);
            this.FreeNumeric = this._freeNumeric;
            this._freeText_ = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.FreeText_ = this._freeText_;
            // Ordinals 18 and 19 are ints and 20 is a double, read before the run of text columns
            // that starts at 21.
            this._quality = rs.GetInt32(18);
            this.Quality = this._quality;
            this._warranty = rs.GetInt32(19);
            this.Warranty = this._warranty;
            this._freight_Factor = rs.GetDouble(20);
            this.Freight_Factor = this._freight_Factor;
            // Ordinals 21 to 27 are text: Round, then Formula1 to Formula6 at ordinal 21 + n, so
            // Formula3 is at 24. Formula7 to Formula12 do not follow on; they sit at 77 to 82.
            this._round = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.Round = this._round;
            this._formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            this.Formula1 = this._formula1;
            this._formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.Formula2 = this._formula2;
            this._formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            this.Formula3 = this._formula3;
            this._formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            this.Formula4 = this._formula4;
            this._formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            this.Formula5 = this._formula5;
            this._formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.Formula6 = this._formula6;
            // Price1 to Price6 take ordinals 28 to 33, that is 27 + n, so Price4 is at 31. Price7
            // to Price12 come much later at 71 to 76, so no single offset covers prices 1 to 12.
            this._price1 = rs.GetDouble(28);
            this.Price1 = this._price1;
            this._price2 = rs.GetDouble(29);
            this.Price2 = this._price2;
            this._price3 = rs.GetDouble(30);
            this.Price3 = this._price3;
            this._price4 = rs.GetDouble(31);
            this.Price4 = this._price4;
            this._price5 = rs.GetDouble(32);
            this.Price5 = this._price5;
            this._price6 = rs.GetDouble(33);
            this.Price6 = this._price6;
            // Commission1 to Commission6 take ordinals 34 to 39, that is 33 + n. Commission7 to
            // Commission12 are at 83 to 88.
            this._commission1 = rs.GetDouble(34);
            this.Commission1 = this._commission1;
            this._commission2 = rs.GetDouble(35);
            this.Commission2 = this._commission2;
            this._commission3 = rs.GetDouble(36);
            this.Commission3 = this._commission3;
            this._commission4 = rs.GetDouble(37);
            this.Commission4 = this._commission4;
            this._commission5 = rs.GetDouble(38);
            this.Commission5 = this._commission5;
            this._commission6 = rs.GetDouble(39);
            this.Commission6 = this._commission6;
            // Ordinals 40 to 44 are five doubles in a row. In a stretch like this a shifted column
            // still passes the type check and loads its neighbour's value.
            this._padCost = rs.GetDouble(40);
            this.PadCost = this._padCost;
            this._specialRoll = rs.GetDouble(41);
            this.SpecialRoll = this._specialRoll;
            this._specialCut = rs.GetDouble(42);
            this.SpecialCut = this._specialCut;
            this._purRebate = rs.GetDouble(43);
            this.PurRebate = this._purRebate;
            this._advRebate = rs.GetDouble(44);
            this.AdvRebate = this._advRebate;
            // Ordinals 45 to 49 are text columns, each passed through
            // Utilities.EvalStringIgnoreTab before it is stored.
            this._yarnType = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            this.YarnType = this._yarnType;
            this._styleNum = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            this.StyleNum = this._styleNum;
            this._manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            this.Manufacturer = this._manufacturer;
            this._privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            this.PrivLabelCo = this._privLabelCo;
            this._units = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            this.Units = this._units;
            // TransDate is stored as text and parsed by Date.DateFromString into the model's Date
            // type. The timestamp columns from 115 on are read as nullable DateTime instead. A
            // NULL here throws in GetString before parsing starts.
            this._transDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(50));
            this.TransDate = this._transDate;
            // Ordinals 51 to 55 are text. ItemLength and ItemWidth are strings here, while
            // ActLength and ActWidth at 67 and 68 are doubles.
            this._serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            this.SerialNo = this._serialNo;
            this._privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            this.PrivStyleNum = this._privStyleNum;
            this._prodType = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            this.ProdType = this._prodType;
            this._itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            this.ItemLength = this._itemLength;
            this._itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            this.ItemWidth = this._itemWidth;
            // Ordinal 56 is a tinyint read with GetByte and turned into bool by
            // Utilities.ConvertType<bool> with false as the second argument. Every bool read from
            // a byte column below uses the same pattern; UseTaxRule first goes through a nullable
            // read.
            this._bAProd = Utilities.ConvertType<bool>(rs.GetByte(56), false);
            this.BAProd = this._bAProd;
            // ProdSpec1 to ProdSpec3 are ints at ordinals 57 to 59, that is 56 + n.
            this._prodSpec1 = rs.GetInt32(57);
            this.ProdSpec1 = this._prodSpec1;
            this._prodSpec2 = rs.GetInt32(58);
            this.ProdSpec2 = this._prodSpec2;
            this._prodSpec3 = rs.GetInt32(59);
            this.ProdSpec3 = this._prodSpec3;
            // RoundDollarsLow is a tinyint kept as a raw byte, not converted to bool, so it can
            // hold 0 to 255. Its partner RoundDollarsHigh is at ordinal 91.
            this._roundDollarsLow = rs.GetByte(60);
            this.RoundDollarsLow = this._roundDollarsLow;
            // Ordinals 61 and 62 are text and 63 is a double.
            this._freeSpace = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            this.FreeSpace = this._freeSpace;
            this._fHANum = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            this.FHANum = this._fHANum;
            this._mSRP = rs.GetDouble(63);
            this.MSRP = this._mSRP;
            // Ordinals 64 and 65 are tinyint flags, converted to bool in the same way as ordinal
            // 56.
            this._equipmentRental = Utilities.ConvertType<bool>(rs.GetByte(64), false);
            this.EquipmentRental = this._equipmentRental;
            this._nonCommission = Utilities.ConvertType<bool>(rs.GetByte(65), false);
            this.NonCommission = this._nonCommission;
            // MP2 is the only field read with GetBoolean, so ordinal 66 must be a SQL bit column
            // and a tinyint there throws InvalidCastException. The flags read with GetByte around
            // it must be tinyint, not bit.
            this._mP2 = rs.GetBoolean(66);
            this.MP2 = this._mP2;
            // ActLength and ActWidth are doubles at 67 and 68. Their unit strings follow at 69 and
            // 70 in the same order, length first.
            this._actLength = rs.GetDouble(67);
            this.ActLength = this._actLength;
            this._actWidth = rs.GetDouble(68);
            this.ActWidth = this._actWidth;
            this._actLengthUnits = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            this.ActLengthUnits = this._actLengthUnits;
            this._actWidthUnits = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            this.ActWidthUnits = this._actWidthUnits;
            // Price7 to Price12 take ordinals 71 to 76, that is 64 + n, so Price10 is at 74.
            this._price7 = rs.GetDouble(71);
            this.Price7 = this._price7;
            this._price8 = rs.GetDouble(72);
            this.Price8 = this._price8;
            this._price9 = rs.GetDouble(73);
            this.Price9 = this._price9;
            this._price10 = rs.GetDouble(74);
            this.Price10 = this._price10;
            this._price11 = rs.GetDouble(75);
            this.Price11 = this._price11;
            this._price12 = rs.GetDouble(76);
            this.Price12 = this._price12;
            // Formula7 to Formula12 take ordinals 77 to 82, that is 70 + n, so Formula9 is at 79.
            this._formula7 = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            this.Formula7 = this._formula7;
            this._formula8 = Utilities.EvalStringIgnoreTab(rs.GetString(78));
            this.Formula8 = this._formula8;
            this._formula9 = Utilities.EvalStringIgnoreTab(rs.GetString(79));
            this.Formula9 = this._formula9;
            this._formula10 = Utilities.EvalStringIgnoreTab(rs.GetString(80));
            this.Formula10 = this._formula10;
            this._formula11 = Utilities.EvalStringIgnoreTab(rs.GetString(81));
            this.Formula11 = this._formula11;
            this._formula12 = Utilities.EvalStringIgnoreTab(rs.GetString(82));
            this.Formula12 = this._formula12;
            // Commission7 to Commission12 take ordinals 83 to 88, that is 76 + n. They are
            // separate fields from Comm7 to Comm12 at 97 to 102.
            this._commission7 = rs.GetDouble(83);
            this.Commission7 = this._commission7;
            this._commission8 = rs.GetDouble(84);
            this.Commission8 = this._commission8;
            this._commission9 = rs.GetDouble(85);
            this.Commission9 = this._commission9;
            this._commission10 = rs.GetDouble(86);
            this.Commission10 = this._commission10;
            this._commission11 = rs.GetDouble(87);
            this.Commission11 = this._commission11;
            this._commission12 = rs.GetDouble(88);
            this.Commission12 = this._commission12;
            // Ordinals 89 and 90 are tinyint flags converted to bool.
            this._roundCent = Utilities.ConvertType<bool>(rs.GetByte(89), false);
            this.RoundCent = this._roundCent;
            this._roundDollar = Utilities.ConvertType<bool>(rs.GetByte(90), false);
            this.RoundDollar = this._roundDollar;
            // RoundDollarsHigh is a raw byte like RoundDollarsLow at 60, while the two cents
            // bounds at 92 and 93 are doubles. The dollar bounds and the cent bounds therefore
            // have different types.
            this._roundDollarsHigh = rs.GetByte(91);
            this.RoundDollarsHigh = this._roundDollarsHigh;
            this._roundCentsHigh = rs.GetDouble(92);
            this.RoundCentsHigh = this._roundCentsHigh;
            this._roundCentsLow = rs.GetDouble(93);
            this.RoundCentsLow = this._roundCentsLow;
            // Ordinals 94 and 95 are smallint columns read with GetInt16. GetInt32 would throw
            // here, because SqlDataReader does not widen.
            this._roundToDollarReg = rs.GetInt16(94);
            this.RoundToDollarReg = this._roundToDollarReg;
            this._roundToCentReg = rs.GetInt16(95);
            this.RoundToCentReg = this._roundToCentReg;
            // Ordinal 96 is an int, read just before the Comm block.
            this._store_Code = rs.GetInt32(96);
            this.Store_Code = this._store_Code;
            // Comm7 to Comm12 are doubles at ordinals 97 to 102, that is 90 + n.
            this._comm7 = rs.GetDouble(97);
            this.Comm7 = this._comm7;
            this._comm8 = rs.GetDouble(98);
            this.Comm8 = this._comm8;
            this._comm9 = rs.GetDouble(99);
            this.Comm9 = this._comm9;
            this._comm10 = rs.GetDouble(100);
            this.Comm10 = this._comm10;
            this._comm11 = rs.GetDouble(101);
            this.Comm11 = this._comm11;
            this._comm12 = rs.GetDouble(102);
            this.Comm12 = this._comm12;
            // Ordinals 103 to 105 are text.
            this._eCDownLoadFileName = Utilities.EvalStringIgnoreTab(rs.GetString(103));
            this.ECDownLoadFileName = this._eCDownLoadFileName;
            this._eCProductID = Utilities.EvalStringIgnoreTab(rs.GetString(104));
            this.ECProductID = this._eCProductID;
            this._sRPFormula = Utilities.EvalStringIgnoreTab(rs.GetString(105));
            this.SRPFormula = this._sRPFormula;
            // The three pattern measures at 106 to 108 are doubles, followed by a tinyint flag at
            // 109.
            this._patternLength = rs.GetDouble(106);
            this.PatternLength = this._patternLength;
            this._patternWidth = rs.GetDouble(107);
            this.PatternWidth = this._patternWidth;
            this._patternDrop = rs.GetDouble(108);
            this.PatternDrop = this._patternDrop;
            this._berberType = Utilities.ConvertType<bool>(rs.GetByte(109), false);
            this.BerberType = this._berberType;
            // Ordinal 110 is an int kept apart from SeqNum at ordinal 0. Both are loaded, and this
            // method does not compare them.
            this._oldSeqNum = rs.GetInt32(110);
            this.OldSeqNum = this._oldSeqNum;
            // Ordinals 111 to 114 alternate: 111 is text, 112 and 113 are ints and 114 is text.
            this._ecSizeID = Utilities.EvalStringIgnoreTab(rs.GetString(111));
            this.EcSizeID = this._ecSizeID;
            this._xWarranty = rs.GetInt32(112);
            this.XWarranty = this._xWarranty;
            this._xRank = rs.GetInt32(113);
            this.XRank = this._xRank;
            this._xRanking = Utilities.EvalStringIgnoreTab(rs.GetString(114));
            this.XRanking = this._xRanking;
            // Ordinals 115 to 127 are read through SqlHelper.GetNullableDate and cast to
            // DateTime?, so these fields can hold null. The SRP entry comes first at 115, then
            // Price n at 115 + n, so Price12 is at 127.
            this._lastPriceChangeSRP = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 115); ;
            this.LastPriceChangeSRP = this._lastPriceChangeSRP;
            this._lastPriceChangePrice1 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 116); ;
            this.LastPriceChangePrice1 = this._lastPriceChangePrice1;
            this._lastPriceChangePrice2 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 117); ;
            this.LastPriceChangePrice2 = this._lastPriceChangePrice2;
            this._lastPriceChangePrice3 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 118); ;
            this.LastPriceChangePrice3 = this._lastPriceChangePrice3;
            this._lastPriceChangePrice4 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 119); ;
            this.LastPriceChangePrice4 = this._lastPriceChangePrice4;
            this._lastPriceChangePrice5 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 120); ;
            this.LastPriceChangePrice5 = this._lastPriceChangePrice5;
            this._lastPriceChangePrice6 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 121); ;
            this.LastPriceChangePrice6 = this._lastPriceChangePrice6;
            this._lastPriceChangePrice7 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 122); ;
            this.LastPriceChangePrice7 = this._lastPriceChangePrice7;
            this._lastPriceChangePrice8 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 123); ;
            this.LastPriceChangePrice8 = this._lastPriceChangePrice8;
            this._lastPriceChangePrice9 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 124); ;
            this.LastPriceChangePrice9 = this._lastPriceChangePrice9;
            this._lastPriceChangePrice10 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 125); ;
            this.LastPriceChangePrice10 = this._lastPriceChangePrice10;
            this._lastPriceChangePrice11 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 126); ;
            this.LastPriceChangePrice11 = this._lastPriceChangePrice11;
            this._lastPriceChangePrice12 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 127); ;
            this.LastPriceChangePrice12 = this._lastPriceChangePrice12;
            // The tag-printed timestamps follow the same layout at 128 to 140: SRP at 128, then
            // Price n at 128 + n, so Price5 is at 133.
            this._lastTagPrintedSRP = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 128); ;
            this.LastTagPrintedSRP = this._lastTagPrintedSRP;
            this._lastTagPrintedPrice1 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 129); ;
            this.LastTagPrintedPrice1 = this._lastTagPrintedPrice1;
            this._lastTagPrintedPrice2 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 130); ;
            this.LastTagPrintedPrice2 = this._lastTagPrintedPrice2;
            this._lastTagPrintedPrice3 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 131); ;
            this.LastTagPrintedPrice3 = this._lastTagPrintedPrice3;
            this._lastTagPrintedPrice4 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 132); ;
            this.LastTagPrintedPrice4 = this._lastTagPrintedPrice4;
            this._lastTagPrintedPrice5 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 133); ;
            this.LastTagPrintedPrice5 = this._lastTagPrintedPrice5;
            this._lastTagPrintedPrice6 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 134); ;
            this.LastTagPrintedPrice6 = this._lastTagPrintedPrice6;
            this._lastTagPrintedPrice7 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 135); ;
            this.LastTagPrintedPrice7 = this._lastTagPrintedPrice7;
            this._lastTagPrintedPrice8 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 136); ;
            this.LastTagPrintedPrice8 = this._lastTagPrintedPrice8;
            this._lastTagPrintedPrice9 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 137); ;
            this.LastTagPrintedPrice9 = this._lastTagPrintedPrice9;
            this._lastTagPrintedPrice10 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 138); ;
            this.LastTagPrintedPrice10 = this._lastTagPrintedPrice10;
            this._lastTagPrintedPrice11 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 139); ;
            this.LastTagPrintedPrice11 = this._lastTagPrintedPrice11;
            this._lastTagPrintedPrice12 = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 140); ;
            this.LastTagPrintedPrice12 = this._lastTagPrintedPrice12;
            // User1 to User5 are doubles at ordinals 141 to 145, that is 140 + n.
            this._user1 = rs.GetDouble(141);
            this.User1 = this._user1;
            this._user2 = rs.GetDouble(142);
            this.User2 = this._user2;
            this._user3 = rs.GetDouble(143);
            this.User3 = this._user3;
            this._user4 = rs.GetDouble(144);
            this.User4 = this._user4;
            this._user5 = rs.GetDouble(145);
            this.User5 = this._user5;
            // Ordinal 146 is text. The four doubles at 147 to 150 come in the order regular roll,
            // regular cut, promo roll, promo cut.
            this._ptGroup = Utilities.EvalStringIgnoreTab(rs.GetString(146));
            this.PtGroup = this._ptGroup;
            this._regRollPrice = rs.GetDouble(147);
            this.RegRollPrice = this._regRollPrice;
            this._regCutPrice = rs.GetDouble(148);
            this.RegCutPrice = this._regCutPrice;
            this._promoRollPrice = rs.GetDouble(149);
            this.PromoRollPrice = this._promoRollPrice;
            this._promoCutPrice = rs.GetDouble(150);
            this.PromoCutPrice = this._promoCutPrice;
            // Ordinal 151 is a double, followed by four text columns at 152 to 155.
            this._userReal1 = rs.GetDouble(151);
            this.UserReal1 = this._userReal1;
            this._eCUniqueID = Utilities.EvalStringIgnoreTab(rs.GetString(152));
            this.ECUniqueID = this._eCUniqueID;
            this._eCPriComponent = Utilities.EvalStringIgnoreTab(rs.GetString(153));
            this.ECPriComponent = this._eCPriComponent;
            this._eCComposition = Utilities.EvalStringIgnoreTab(rs.GetString(154));
            this.ECComposition = this._eCComposition;
            this._eCType = Utilities.EvalStringIgnoreTab(rs.GetString(155));
            this.ECType = this._eCType;
            // The ship weight at 156 is a double, and its unit string is at 157.
            this._eCShipWeight = rs.GetDouble(156);
            this.ECShipWeight = this._eCShipWeight;
            this._eCShipWeightUOM = Utilities.EvalStringIgnoreTab(rs.GetString(157));
            this.ECShipWeightUOM = this._eCShipWeightUOM;
            // Ordinals 158 to 160 are text dates parsed by Date.DateFromString like TransDate, not
            // nullable timestamps, so a NULL in any of them throws in GetString.
            this._regularStartDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(158));
            this.RegularStartDate = this._regularStartDate;
            this._promoStartDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(159));
            this.PromoStartDate = this._promoStartDate;
            this._promoEndDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(160));
            this.PromoEndDate = this._promoEndDate;
            // Ordinals 161 and 162 are doubles, and 163 and 164 are two more text dates parsed the
            // same way.
            this._lastCostUsed = rs.GetDouble(161);
            this.LastCostUsed = this._lastCostUsed;
            this._lastRollCostUsed = rs.GetDouble(162);
            this.LastRollCostUsed = this._lastRollCostUsed;
            this._lastCostDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(163));
            this.LastCostDate = this._lastCostDate;
            this._lastPricingDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(164));
            this.LastPricingDate = this._lastPricingDate;
            // Ordinals 165 and 166 are tinyint flags converted to bool.
            this._gWPrivStyleName = Utilities.ConvertType<bool>(rs.GetByte(165), false);
            this.GWPrivStyleName = this._gWPrivStyleName;
            this._gWPrivStyleNum = Utilities.ConvertType<bool>(rs.GetByte(166), false);
            this.GWPrivStyleNum = this._gWPrivStyleNum;
            // OldRollCost and OldCutCost are at 167 and 168, and OldPrice n sits at 168 + n, so
            // OldPrice1 is at 169 and OldPrice12 at 180. Unlike the current prices, the twelve old
            // prices are contiguous.
            this._oldRollCost = rs.GetDouble(167);
            this.OldRollCost = this._oldRollCost;
            this._oldCutCost = rs.GetDouble(168);
            this.OldCutCost = this._oldCutCost;
            this._oldPrice1 = rs.GetDouble(169);
            this.OldPrice1 = this._oldPrice1;
            this._oldPrice2 = rs.GetDouble(170);
            this.OldPrice2 = this._oldPrice2;
            this._oldPrice3 = rs.GetDouble(171);
            this.OldPrice3 = this._oldPrice3;
            this._oldPrice4 = rs.GetDouble(172);
            this.OldPrice4 = this._oldPrice4;
            this._oldPrice5 = rs.GetDouble(173);
            this.OldPrice5 = this._oldPrice5;
            this._oldPrice6 = rs.GetDouble(174);
            this.OldPrice6 = this._oldPrice6;
            this._oldPrice7 = rs.GetDouble(175);
            this.OldPrice7 = this._oldPrice7;
            this._oldPrice8 = rs.GetDouble(176);
            this.OldPrice8 = this._oldPrice8;
            this._oldPrice9 = rs.GetDouble(177);
            this.OldPrice9 = this._oldPrice9;
            this._oldPrice10 = rs.GetDouble(178);
            this.OldPrice10 = this._oldPrice10;
            this._oldPrice11 = rs.GetDouble(179);
            this.OldPrice11 = this._oldPrice11;
            this._oldPrice12 = rs.GetDouble(180);
            this.OldPrice12 = this._oldPrice12;
            // OldPriceSRP comes after the twelve old prices at 181, whereas in the timestamp
            // blocks the SRP entry comes before the price entries.
            this._oldPriceSRP = rs.GetDouble(181);
            this.OldPriceSRP = this._oldPriceSRP;
            // Ordinals 182 and 183 are text and 184 is an int.
            this._priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(182));
            this.PriceCode = this._priceCode;
            this._construction = Utilities.EvalStringIgnoreTab(rs.GetString(183));
            this.Construction = this._construction;
            this._countryofOrigin = rs.GetInt32(184);
            this.CountryofOrigin = this._countryofOrigin;
            // Ordinals 185 and 186 are the last text dates parsed with Date.DateFromString.
            this._lastUpdateEC = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(185));
            this.LastUpdateEC = this._lastUpdateEC;
            this._lastUpdateGW = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(186));
            this.LastUpdateGW = this._lastUpdateGW;
            // PTLockPrice_1 to PTLockPrice_12 are tinyint flags at ordinals 187 to 198, that is
            // 186 + n. PTLockPrice_SRP does not follow them directly; it sits at 200, after a text
            // column at 199.
            this._pTLockPrice_1 = Utilities.ConvertType<bool>(rs.GetByte(187), false);
            this.PTLockPrice_1 = this._pTLockPrice_1;
            this._pTLockPrice_2 = Utilities.ConvertType<bool>(rs.GetByte(188), false);
            this.PTLockPrice_2 = this._pTLockPrice_2;
            this._pTLockPrice_3 = Utilities.ConvertType<bool>(rs.GetByte(189), false);
            this.PTLockPrice_3 = this._pTLockPrice_3;
            this._pTLockPrice_4 = Utilities.ConvertType<bool>(rs.GetByte(190), false);
            this.PTLockPrice_4 = this._pTLockPrice_4;
            this._pTLockPrice_5 = Utilities.ConvertType<bool>(rs.GetByte(191), false);
            this.PTLockPrice_5 = this._pTLockPrice_5;
            this._pTLockPrice_6 = Utilities.ConvertType<bool>(rs.GetByte(192), false);
            this.PTLockPrice_6 = this._pTLockPrice_6;
            this._pTLockPrice_7 = Utilities.ConvertType<bool>(rs.GetByte(193), false);
            this.PTLockPrice_7 = this._pTLockPrice_7;
            this._pTLockPrice_8 = Utilities.ConvertType<bool>(rs.GetByte(194), false);
            this.PTLockPrice_8 = this._pTLockPrice_8;
            this._pTLockPrice_9 = Utilities.ConvertType<bool>(rs.GetByte(195), false);
            this.PTLockPrice_9 = this._pTLockPrice_9;
            this._pTLockPrice_10 = Utilities.ConvertType<bool>(rs.GetByte(196), false);
            this.PTLockPrice_10 = this._pTLockPrice_10;
            this._pTLockPrice_11 = Utilities.ConvertType<bool>(rs.GetByte(197), false);
            this.PTLockPrice_11 = this._pTLockPrice_11;
            this._pTLockPrice_12 = Utilities.ConvertType<bool>(rs.GetByte(198), false);
            this.PTLockPrice_12 = this._pTLockPrice_12;
            this._gWFusionBaseStyle = Utilities.EvalStringIgnoreTab(rs.GetString(199));
            this.GWFusionBaseStyle = this._gWFusionBaseStyle;
            this._pTLockPrice_SRP = Utilities.ConvertType<bool>(rs.GetByte(200), false);
            this.PTLockPrice_SRP = this._pTLockPrice_SRP;
            // NetCalcPercent is stored as read; nothing here scales it or checks its range.
            this._netCalcPercent = rs.GetDouble(201);
            this.NetCalcPercent = this._netCalcPercent;
            // MeasureProduct is a tinyint kept as a raw byte and not converted to bool, so values
            // above 1 are kept as they are.
            this._measureProduct = rs.GetByte(202);
            this.MeasureProduct = this._measureProduct;
            // Ordinals 203 to 207 mix types: text, double, int, text, text.
            this._estimatingUOM = Utilities.EvalStringIgnoreTab(rs.GetString(203));
            this.EstimatingUOM = this._estimatingUOM;
            this._wasteFactor = rs.GetDouble(204);
            this.WasteFactor = this._wasteFactor;
            this._tSeams = rs.GetInt32(205);
            this.TSeams = this._tSeams;
            this._wasteFactorType = Utilities.EvalStringIgnoreTab(rs.GetString(206));
            this.WasteFactorType = this._wasteFactorType;
            this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(207));
            this.InsertedBy = this._insertedBy;
            // The timestamps at 208 and 210 use the nullable date helper, while the names at 207
            // and 209 are text read with GetString.
            this._insertedDateTime = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 208); ;
            this.InsertedDateTime = this._insertedDateTime;
            this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(209));
            this.LastChangedBy = this._lastChangedBy;
            this._lastChangedDateTime = (System.Nullable<System.DateTime>)Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 210); ;
            this.LastChangedDateTime = this._lastChangedDateTime;
            // UseTaxRule is the only tri-state flag. A NULL column stays null (no setting
            // chosen); any other value is converted to bool.
            byte? useTaxRule = Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 211);
            // The cast on the true branch gives both branches the common type bool?, which the
            // conditional operator needs when the other branch is null.
            this._useTaxRule = useTaxRule.HasValue ? (System.Nullable<System.Boolean>)Zenlavo.Utility.Utilities.ConvertType<bool>(useTaxRule.Value, false) : null;
            this.UseTaxRule = this._useTaxRule;
            // MinPlank_Length and WasteRotation at 212 and 213 are ints and the last columns read.
            // Extra trailing columns in the query are ignored, but a query with fewer columns
            // throws IndexOutOfRangeException at the first missing ordinal.
            this._minPlank_Length = rs.GetInt32(212);
            this.MinPlank_Length = this._minPlank_Length;
            this._wasteRotation = rs.GetInt32(213);
            this.WasteRotation = this._wasteRotation;
        }
    }
}
