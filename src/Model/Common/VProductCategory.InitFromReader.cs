/*
 * Fills one VProductCategory from the current row of a SqlDataReader by reading 216 columns by
 * fixed ordinal, 0 through 215. Each value is stored first in a private backing field and then
 * copied from that field into the matching property. Text columns pass through
 * Utilities.EvalStringIgnoreTab, and byte columns become booleans through
 * Utilities.ConvertType<bool>. One text column becomes a date through Date.DateFromString, and the
 * two audit timestamps go through SqlHelper.GetNullableDate. Nothing is read by column name, so
 * the query feeding the reader must return its columns in exactly this order and with these SQL
 * types.
 */
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    public partial class VProductCategory : AbstractModel
    {
        /// <summary>
        /// Expects rs to be open and already moved onto a row by a successful Read call, because
        /// SqlDataReader throws if a getter is called before the first Read or after Read has
        /// returned false. The method never calls Read itself, so a caller handling several rows
        /// advances the reader and calls Init once per row. Failures show up only as reader
        /// exceptions escaping, and the fields assigned before the failing line keep their new
        /// values while later ones keep their old ones.
        /// </summary>
        private void Init(SqlDataReader rs) 
        {
            // The typed SqlDataReader getters do no conversion. GetInt32 needs an SQL int column,
            // GetDouble a float, GetByte a tinyint and GetString a character column, and each
            // throws on a database NULL. Every ordinal here therefore needs a non-null value of
            // that exact type, apart from ordinals 213 and 215, which are read through SqlHelper
            // instead of a typed getter.
            _productCategoryID = rs.GetInt32(0); ProductCategoryID = _productCategoryID;
            _projectID = rs.GetInt32(1); ProjectID = _projectID;
            // Every string column, here and below, passes through Utilities.EvalStringIgnoreTab
            // before it is stored, so the field holds that method's result rather than the raw
            // column text; GetString has already thrown if the column was NULL.
            _zenlaVoProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(2)); ZENLAVOProductCode = _zenlaVoProductCode;
            _productCategoryName = Utilities.EvalStringIgnoreTab(rs.GetString(3)); ProductCategoryName = _productCategoryName;
            _productCategoryType = Utilities.EvalStringIgnoreTab(rs.GetString(4)); ProductCategoryType = _productCategoryType;
            _padTakeoffType = Utilities.EvalStringIgnoreTab(rs.GetString(5)); PadTakeoffType = _padTakeoffType;
            // Ordinals 6 through 16 are read with GetDouble, so in the query they must be SQL
            // float columns; a real, decimal or money column at any of these positions makes
            // GetDouble throw InvalidCastException instead of converting.
            _participation = rs.GetDouble(6); Participation = _participation;
            _designFee = rs.GetDouble(7); DesignFee = _designFee;
            _deduct = rs.GetDouble(8); Deduct = _deduct;
            _tUDeduct = rs.GetDouble(9); TUDeduct = _tUDeduct;
            _sFIncrease = rs.GetDouble(10); SFIncrease = _sFIncrease;
            _diagSFIncrease = rs.GetDouble(11); DiagSFIncrease = _diagSFIncrease;
            _diagDefaultLabor = rs.GetDouble(12); DiagDefaultLabor = _diagDefaultLabor;
            // Ordinal 13 is an integer ID in the middle of a run of doubles; if the query swaps it
            // with a neighbour, both GetInt32 and GetDouble throw, since neither converts between
            // int and float.
            _diagZENLAVODefLaborID = rs.GetInt32(13); DiagZENLAVODefLaborID = _diagZENLAVODefLaborID;
            _diagFBAIncrease = rs.GetDouble(14); DiagFBAIncrease = _diagFBAIncrease;
            _fBAStdGP = rs.GetDouble(15); FBAStdGP = _fBAStdGP;
            _fBAUpgGP = rs.GetDouble(16); FBAUpgGP = _fBAUpgGP;
            // Boolean flags are stored as single bytes: GetByte reads ordinal 17 as a tinyint and
            // Utilities.ConvertType<bool> turns it into the bool, with false passed as its second
            // argument. A bit column at this ordinal would fail, since GetByte does not convert
            // from bit.
            _tax = Utilities.ConvertType<bool>(rs.GetByte(17), false); Tax = _tax;
            _taxPrcnt = rs.GetDouble(18); TaxPrcnt = _taxPrcnt;
            _defaultGP = rs.GetDouble(19); DefaultGP = _defaultGP;
            _defaultLabor = rs.GetDouble(20); DefaultLabor = _defaultLabor;
            _zenlaVoDefLaborID = rs.GetInt32(21); ZENLAVODefLaborID = _zenlaVoDefLaborID;
            // Ordinals 22 through 58 form one unbroken run of 37 byte flags read the same way as
            // ordinal 17. A column added or dropped inside that run still type-checks for its
            // neighbours and shifts every later flag onto the wrong property. It only throws at
            // the end of the run, where ordinal 59 is expected to be a string.
            _userInstalled = Utilities.ConvertType<bool>(rs.GetByte(22), false); UserInstalled = _userInstalled;
            _tUNone = Utilities.ConvertType<bool>(rs.GetByte(23), false); TUNone = _tUNone;
            _grout = Utilities.ConvertType<bool>(rs.GetByte(24), false); Grout = _grout;
            _base = Utilities.ConvertType<bool>(rs.GetByte(25), false); Base = _base;
            _quarterRound = Utilities.ConvertType<bool>(rs.GetByte(26), false); QuarterRound = _quarterRound;
            _threshold = Utilities.ConvertType<bool>(rs.GetByte(27), false); Threshold = _threshold;
            _reducer = Utilities.ConvertType<bool>(rs.GetByte(28), false); Reducer = _reducer;
            _stairNosing = Utilities.ConvertType<bool>(rs.GetByte(29), false); StairNosing = _stairNosing;
            _tMolding = Utilities.ConvertType<bool>(rs.GetByte(30), false); TMolding = _tMolding;
            // OtherTrim1 to OtherTrim10 occupy ordinals 31 to 40 in numeric order, so OtherTrimN
            // is at ordinal 30 + N; OtherTrim7, for example, reads ordinal 37.
            _otherTrim1 = Utilities.ConvertType<bool>(rs.GetByte(31), false); OtherTrim1 = _otherTrim1;
            _otherTrim2 = Utilities.ConvertType<bool>(rs.GetByte(32), false); OtherTrim2 = _otherTrim2;
            _otherTrim3 = Utilities.ConvertType<bool>(rs.GetByte(33), false); OtherTrim3 = _otherTrim3;
            _otherTrim4 = Utilities.ConvertType<bool>(rs.GetByte(34), false); OtherTrim4 = _otherTrim4;
            _otherTrim5 = Utilities.ConvertType<bool>(rs.GetByte(35), false); OtherTrim5 = _otherTrim5;
            _otherTrim6 = Utilities.ConvertType<bool>(rs.GetByte(36), false); OtherTrim6 = _otherTrim6;
            _otherTrim7 = Utilities.ConvertType<bool>(rs.GetByte(37), false); OtherTrim7 = _otherTrim7;
            _otherTrim8 = Utilities.ConvertType<bool>(rs.GetByte(38), false); OtherTrim8 = _otherTrim8;
            _otherTrim9 = Utilities.ConvertType<bool>(rs.GetByte(39), false); OtherTrim9 = _otherTrim9;
            _otherTrim10 = Utilities.ConvertType<bool>(rs.GetByte(40), false); OtherTrim10 = _otherTrim10;
            _pad = Utilities.ConvertType<bool>(rs.GetByte(41), false); Pad = _pad;
            // The underlayment flags come as two parallel sets with the same members in the same
            // order, the W set at 42 to 49 and the C set at 50 to 57. Each C flag therefore sits
            // exactly eight ordinals after its W counterpart, for example WParticleBoard at 44 and
            // CParticleBoard at 52.
            _wHardiBacker = Utilities.ConvertType<bool>(rs.GetByte(42), false); WHardiBacker = _wHardiBacker;
            _wVinylMembrane = Utilities.ConvertType<bool>(rs.GetByte(43), false); WVinylMembrane = _wVinylMembrane;
            _wParticleBoard = Utilities.ConvertType<bool>(rs.GetByte(44), false); WParticleBoard = _wParticleBoard;
            _wOtherUnder1 = Utilities.ConvertType<bool>(rs.GetByte(45), false); WOtherUnder1 = _wOtherUnder1;
            _wOtherUnder2 = Utilities.ConvertType<bool>(rs.GetByte(46), false); WOtherUnder2 = _wOtherUnder2;
            _wOtherUnder3 = Utilities.ConvertType<bool>(rs.GetByte(47), false); WOtherUnder3 = _wOtherUnder3;
            _wOtherUnder4 = Utilities.ConvertType<bool>(rs.GetByte(48), false); WOtherUnder4 = _wOtherUnder4;
            _wOtherUnder5 = Utilities.ConvertType<bool>(rs.GetByte(49), false); WOtherUnder5 = _wOtherUnder5;
            _cHardiBacker = Utilities.ConvertType<bool>(rs.GetByte(50), false); CHardiBacker = _cHardiBacker;
            _cVinylMembrane = Utilities.ConvertType<bool>(rs.GetByte(51), false); CVinylMembrane = _cVinylMembrane;
            _cParticleBoard = Utilities.ConvertType<bool>(rs.GetByte(52), false); CParticleBoard = _cParticleBoard;
            _cOtherUnder1 = Utilities.ConvertType<bool>(rs.GetByte(53), false); COtherUnder1 = _cOtherUnder1;
            _cOtherUnder2 = Utilities.ConvertType<bool>(rs.GetByte(54), false); COtherUnder2 = _cOtherUnder2;
            _cOtherUnder3 = Utilities.ConvertType<bool>(rs.GetByte(55), false); COtherUnder3 = _cOtherUnder3;
            _cOtherUnder4 = Utilities.ConvertType<bool>(rs.GetByte(56), false); COtherUnder4 = _cOtherUnder4;
            _cOtherUnder5 = Utilities.ConvertType<bool>(rs.GetByte(57), false); COtherUnder5 = _cOtherUnder5;
            // ManualDeduct closes the flag run at ordinal 58, and the next column changes type, so
            // this is the boundary to check after editing the run.
            _manualDeduct = Utilities.ConvertType<bool>(rs.GetByte(58), false); ManualDeduct = _manualDeduct;
            // The estimated install date arrives as a character column, not a date column, and is
            // converted by Date.DateFromString. How an empty or malformed string is handled is up
            // to that method, but a NULL never reaches it because GetString throws first.
            _estInstallDate = Date.DateFromString(rs.GetString(59)); EstInstallDate = _estInstallDate;
            // Ordinals 60 to 91 hold 32 group strings in the order Std, A, then 1 through 30, so
            // GrpN is at ordinal 61 + N; Grp12, for example, reads ordinal 73.
            _grpStd = Utilities.EvalStringIgnoreTab(rs.GetString(60)); GrpStd = _grpStd;
            _grpA = Utilities.EvalStringIgnoreTab(rs.GetString(61)); GrpA = _grpA;
            _grp1 = Utilities.EvalStringIgnoreTab(rs.GetString(62)); Grp1 = _grp1;
            _grp2 = Utilities.EvalStringIgnoreTab(rs.GetString(63)); Grp2 = _grp2;
            _grp3 = Utilities.EvalStringIgnoreTab(rs.GetString(64)); Grp3 = _grp3;
            _grp4 = Utilities.EvalStringIgnoreTab(rs.GetString(65)); Grp4 = _grp4;
            _grp5 = Utilities.EvalStringIgnoreTab(rs.GetString(66)); Grp5 = _grp5;
            _grp6 = Utilities.EvalStringIgnoreTab(rs.GetString(67)); Grp6 = _grp6;
            _grp7 = Utilities.EvalStringIgnoreTab(rs.GetString(68)); Grp7 = _grp7;
            _grp8 = Utilities.EvalStringIgnoreTab(rs.GetString(69)); Grp8 = _grp8;
            _grp9 = Utilities.EvalStringIgnoreTab(rs.GetString(70)); Grp9 = _grp9;
            _grp10 = Utilities.EvalStringIgnoreTab(rs.GetString(71)); Grp10 = _grp10;
            _grp11 = Utilities.EvalStringIgnoreTab(rs.GetString(72)); Grp11 = _grp11;
            _grp12 = Utilities.EvalStringIgnoreTab(rs.GetString(73)); Grp12 = _grp12;
            _grp13 = Utilities.EvalStringIgnoreTab(rs.GetString(74)); Grp13 = _grp13;
            _grp14 = Utilities.EvalStringIgnoreTab(rs.GetString(75)); Grp14 = _grp14;
            _grp15 = Utilities.EvalStringIgnoreTab(rs.GetString(76)); Grp15 = _grp15;
            _grp16 = Utilities.EvalStringIgnoreTab(rs.GetString(77)); Grp16 = _grp16;
            _grp17 = Utilities.EvalStringIgnoreTab(rs.GetString(78)); Grp17 = _grp17;
            _grp18 = Utilities.EvalStringIgnoreTab(rs.GetString(79)); Grp18 = _grp18;
            _grp19 = Utilities.EvalStringIgnoreTab(rs.GetString(80)); Grp19 = _grp19;
            _grp20 = Utilities.EvalStringIgnoreTab(rs.GetString(81)); Grp20 = _grp20;
            _grp21 = Utilities.EvalStringIgnoreTab(rs.GetString(82)); Grp21 = _grp21;
            _grp22 = Utilities.EvalStringIgnoreTab(rs.GetString(83)); Grp22 = _grp22;
            _grp23 = Utilities.EvalStringIgnoreTab(rs.GetString(84)); Grp23 = _grp23;
            _grp24 = Utilities.EvalStringIgnoreTab(rs.GetString(85)); Grp24 = _grp24;
            _grp25 = Utilities.EvalStringIgnoreTab(rs.GetString(86)); Grp25 = _grp25;
            _grp26 = Utilities.EvalStringIgnoreTab(rs.GetString(87)); Grp26 = _grp26;
            _grp27 = Utilities.EvalStringIgnoreTab(rs.GetString(88)); Grp27 = _grp27;
            _grp28 = Utilities.EvalStringIgnoreTab(rs.GetString(89)); Grp28 = _grp28;
            _grp29 = Utilities.EvalStringIgnoreTab(rs.GetString(90)); Grp29 = _grp29;
            _grp30 = Utilities.EvalStringIgnoreTab(rs.GetString(91)); Grp30 = _grp30;
            // The grout name and its ID are a string and int pair. The further pairs for grout 2
            // to 4 come much later, at ordinals 156 to 161, in the same name-then-ID order.
            _zenlaVoGrout = Utilities.EvalStringIgnoreTab(rs.GetString(92)); ZENLAVOGrout = _zenlaVoGrout;
            _zenlaVoGroutID = rs.GetInt32(93); ZENLAVOGroutID = _zenlaVoGroutID;
            // FBAGPA and FBAGP1 to FBAGP30 fill ordinals 94 to 124, so FBAGPN is at 94 + N;
            // FBAGP15 reads ordinal 109. This block has no Std entry, unlike the group strings, so
            // it has 31 columns against their 32.
            _fBAGPA = rs.GetDouble(94); FBAGPA = _fBAGPA;
            _fBAGP1 = rs.GetDouble(95); FBAGP1 = _fBAGP1;
            _fBAGP2 = rs.GetDouble(96); FBAGP2 = _fBAGP2;
            _fBAGP3 = rs.GetDouble(97); FBAGP3 = _fBAGP3;
            _fBAGP4 = rs.GetDouble(98); FBAGP4 = _fBAGP4;
            _fBAGP5 = rs.GetDouble(99); FBAGP5 = _fBAGP5;
            _fBAGP6 = rs.GetDouble(100); FBAGP6 = _fBAGP6;
            _fBAGP7 = rs.GetDouble(101); FBAGP7 = _fBAGP7;
            _fBAGP8 = rs.GetDouble(102); FBAGP8 = _fBAGP8;
            _fBAGP9 = rs.GetDouble(103); FBAGP9 = _fBAGP9;
            _fBAGP10 = rs.GetDouble(104); FBAGP10 = _fBAGP10;
            _fBAGP11 = rs.GetDouble(105); FBAGP11 = _fBAGP11;
            _fBAGP12 = rs.GetDouble(106); FBAGP12 = _fBAGP12;
            _fBAGP13 = rs.GetDouble(107); FBAGP13 = _fBAGP13;
            _fBAGP14 = rs.GetDouble(108); FBAGP14 = _fBAGP14;
            _fBAGP15 = rs.GetDouble(109); FBAGP15 = _fBAGP15;
            _fBAGP16 = rs.GetDouble(110); FBAGP16 = _fBAGP16;
            _fBAGP17 = rs.GetDouble(111); FBAGP17 = _fBAGP17;
            _fBAGP18 = rs.GetDouble(112); FBAGP18 = _fBAGP18;
            _fBAGP19 = rs.GetDouble(113); FBAGP19 = _fBAGP19;
            _fBAGP20 = rs.GetDouble(114); FBAGP20 = _fBAGP20;
            _fBAGP21 = rs.GetDouble(115); FBAGP21 = _fBAGP21;
            _fBAGP22 = rs.GetDouble(116); FBAGP22 = _fBAGP22;
            _fBAGP23 = rs.GetDouble(117); FBAGP23 = _fBAGP23;
            _fBAGP24 = rs.GetDouble(118); FBAGP24 = _fBAGP24;
            _fBAGP25 = rs.GetDouble(119); FBAGP25 = _fBAGP25;
            _fBAGP26 = rs.GetDouble(120); FBAGP26 = _fBAGP26;
            _fBAGP27 = rs.GetDouble(121); FBAGP27 = _fBAGP27;
            _fBAGP28 = rs.GetDouble(122); FBAGP28 = _fBAGP28;
            _fBAGP29 = rs.GetDouble(123); FBAGP29 = _fBAGP29;
            _fBAGP30 = rs.GetDouble(124); FBAGP30 = _fBAGP30;
            // PRTCPTNA and PRTCPTN1 to PRTCPTN30 follow directly at 125 to 155 with the same
            // A-then-1-to-30 layout. PRTCPTNN is therefore at 125 + N, exactly 31 ordinals after
            // the FBAGP value with the same suffix; PRTCPTN15 reads 140, and FBAGP15 reads 109.
            _pRTCPTNA = rs.GetDouble(125); PRTCPTNA = _pRTCPTNA;
            _pRTCPTN1 = rs.GetDouble(126); PRTCPTN1 = _pRTCPTN1;
            _pRTCPTN2 = rs.GetDouble(127); PRTCPTN2 = _pRTCPTN2;
            _pRTCPTN3 = rs.GetDouble(128); PRTCPTN3 = _pRTCPTN3;
            _pRTCPTN4 = rs.GetDouble(129); PRTCPTN4 = _pRTCPTN4;
            _pRTCPTN5 = rs.GetDouble(130); PRTCPTN5 = _pRTCPTN5;
            _pRTCPTN6 = rs.GetDouble(131); PRTCPTN6 = _pRTCPTN6;
            _pRTCPTN7 = rs.GetDouble(132); PRTCPTN7 = _pRTCPTN7;
            _pRTCPTN8 = rs.GetDouble(133); PRTCPTN8 = _pRTCPTN8;
            _pRTCPTN9 = rs.GetDouble(134); PRTCPTN9 = _pRTCPTN9;
            _pRTCPTN10 = rs.GetDouble(135); PRTCPTN10 = _pRTCPTN10;
            _pRTCPTN11 = rs.GetDouble(136); PRTCPTN11 = _pRTCPTN11;
            _pRTCPTN12 = rs.GetDouble(137); PRTCPTN12 = _pRTCPTN12;
            _pRTCPTN13 = rs.GetDouble(138); PRTCPTN13 = _pRTCPTN13;
            _pRTCPTN14 = rs.GetDouble(139); PRTCPTN14 = _pRTCPTN14;
            _pRTCPTN15 = rs.GetDouble(140); PRTCPTN15 = _pRTCPTN15;
            _pRTCPTN16 = rs.GetDouble(141); PRTCPTN16 = _pRTCPTN16;
            _pRTCPTN17 = rs.GetDouble(142); PRTCPTN17 = _pRTCPTN17;
            _pRTCPTN18 = rs.GetDouble(143); PRTCPTN18 = _pRTCPTN18;
            _pRTCPTN19 = rs.GetDouble(144); PRTCPTN19 = _pRTCPTN19;
            _pRTCPTN20 = rs.GetDouble(145); PRTCPTN20 = _pRTCPTN20;
            _pRTCPTN21 = rs.GetDouble(146); PRTCPTN21 = _pRTCPTN21;
            _pRTCPTN22 = rs.GetDouble(147); PRTCPTN22 = _pRTCPTN22;
            _pRTCPTN23 = rs.GetDouble(148); PRTCPTN23 = _pRTCPTN23;
            _pRTCPTN24 = rs.GetDouble(149); PRTCPTN24 = _pRTCPTN24;
            _pRTCPTN25 = rs.GetDouble(150); PRTCPTN25 = _pRTCPTN25;
            _pRTCPTN26 = rs.GetDouble(151); PRTCPTN26 = _pRTCPTN26;
            _pRTCPTN27 = rs.GetDouble(152); PRTCPTN27 = _pRTCPTN27;
            _pRTCPTN28 = rs.GetDouble(153); PRTCPTN28 = _pRTCPTN28;
            _pRTCPTN29 = rs.GetDouble(154); PRTCPTN29 = _pRTCPTN29;
            _pRTCPTN30 = rs.GetDouble(155); PRTCPTN30 = _pRTCPTN30;
            _zenlaVoGrout2 = Utilities.EvalStringIgnoreTab(rs.GetString(156)); ZENLAVOGrout2 = _zenlaVoGrout2;
            _zenlaVoGrout2ID = rs.GetInt32(157); ZENLAVOGrout2ID = _zenlaVoGrout2ID;
            _zenlaVoGrout3 = Utilities.EvalStringIgnoreTab(rs.GetString(158)); ZENLAVOGrout3 = _zenlaVoGrout3;
            _zenlaVoGrout3ID = rs.GetInt32(159); ZENLAVOGrout3ID = _zenlaVoGrout3ID;
            _zenlaVoGrout4 = Utilities.EvalStringIgnoreTab(rs.GetString(160)); ZENLAVOGrout4 = _zenlaVoGrout4;
            _zenlaVoGrout4ID = rs.GetInt32(161); ZENLAVOGrout4ID = _zenlaVoGrout4ID;
            // Patterns 1 to 3 are read attribute by attribute, not pattern by pattern. The order
            // is three names at 162 to 164, then three Inc doubles, three DefLbr doubles, three
            // DefLbrRFMSID integers and three FBAInc doubles, ending at 176. Pattern 4 is not in
            // this block.
            _pattern1Name = Utilities.EvalStringIgnoreTab(rs.GetString(162)); Pattern1Name = _pattern1Name;
            _pattern2Name = Utilities.EvalStringIgnoreTab(rs.GetString(163)); Pattern2Name = _pattern2Name;
            _pattern3Name = Utilities.EvalStringIgnoreTab(rs.GetString(164)); Pattern3Name = _pattern3Name;
            _pattern1Inc = rs.GetDouble(165); Pattern1Inc = _pattern1Inc;
            _pattern2Inc = rs.GetDouble(166); Pattern2Inc = _pattern2Inc;
            _pattern3Inc = rs.GetDouble(167); Pattern3Inc = _pattern3Inc;
            _pattern1DefLbr = rs.GetDouble(168); Pattern1DefLbr = _pattern1DefLbr;
            _pattern2DefLbr = rs.GetDouble(169); Pattern2DefLbr = _pattern2DefLbr;
            _pattern3DefLbr = rs.GetDouble(170); Pattern3DefLbr = _pattern3DefLbr;
            // The three DefLbrRFMSID integers sit between runs of doubles, so a shift by one
            // column at either edge of this trio is caught by a cast exception, while a swap among
            // the three is not.
            _pattern1DefLbrRFMSID = rs.GetInt32(171); Pattern1DefLbrRFMSID = _pattern1DefLbrRFMSID;
            _pattern2DefLbrRFMSID = rs.GetInt32(172); Pattern2DefLbrRFMSID = _pattern2DefLbrRFMSID;
            _pattern3DefLbrRFMSID = rs.GetInt32(173); Pattern3DefLbrRFMSID = _pattern3DefLbrRFMSID;
            _pattern1FBAInc = rs.GetDouble(174); Pattern1FBAInc = _pattern1FBAInc;
            _pattern2FBAInc = rs.GetDouble(175); Pattern2FBAInc = _pattern2FBAInc;
            _pattern3FBAInc = rs.GetDouble(176); Pattern3FBAInc = _pattern3FBAInc;
            // AddtlDeductMethod and OrderQtyMethod reuse the byte-to-bool conversion, as do
            // StandardPriceMethod, OEPrtcptn, OELabor and UnderlaymentTakeoff further down, and
            // all of them need tinyint columns at their ordinals.
            _addtlDeductMethod = Utilities.ConvertType<bool>(rs.GetByte(177), false); AddtlDeductMethod = _addtlDeductMethod;
            _orderQtyMethod = Utilities.ConvertType<bool>(rs.GetByte(178), false); OrderQtyMethod = _orderQtyMethod;
            _oECatNote = Utilities.EvalStringIgnoreTab(rs.GetString(179)); OECatNote = _oECatNote;
            _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(180)); UnusedString = _unusedString;
            _standardPriceMethod = Utilities.ConvertType<bool>(rs.GetByte(181), false); StandardPriceMethod = _standardPriceMethod;
            _oEPrtcptn = Utilities.ConvertType<bool>(rs.GetByte(182), false); OEPrtcptn = _oEPrtcptn;
            // OEPrtcptnRFMSID is an int between a flag and a string, so ordinals 182 to 184 form a
            // byte, int, string sequence whose types must all line up.
            _oEPrtcptnRFMSID = rs.GetInt32(183); OEPrtcptnRFMSID = _oEPrtcptnRFMSID;
            _oEPrtcptnProduct = Utilities.EvalStringIgnoreTab(rs.GetString(184)); OEPrtcptnProduct = _oEPrtcptnProduct;
            _groutPC = Utilities.EvalStringIgnoreTab(rs.GetString(185)); GroutPC = _groutPC;
            // The three percentages at 186 to 188 are plain doubles copied as read. Nothing here
            // scales or range-checks them, so the properties hold whatever unit the query returns.
            _padOrderQtyPrcnt = rs.GetDouble(186); PadOrderQtyPrcnt = _padOrderQtyPrcnt;
            _wAreaOrderQtyPrcnt = rs.GetDouble(187); WAreaOrderQtyPrcnt = _wAreaOrderQtyPrcnt;
            _standardDeductPrcnt = rs.GetDouble(188); StandardDeductPrcnt = _standardDeductPrcnt;
            _oELabor = Utilities.ConvertType<bool>(rs.GetByte(189), false); OELabor = _oELabor;
            // Pattern 4's five values sit at 190 to 194 in the same Name, Inc, DefLbr,
            // DefLbrRFMSID, FBAInc order used for patterns 1 to 3, after the unrelated columns
            // from 177 to 189.
            _pattern4Name = Utilities.EvalStringIgnoreTab(rs.GetString(190)); Pattern4Name = _pattern4Name;
            _pattern4Inc = rs.GetDouble(191); Pattern4Inc = _pattern4Inc;
            _pattern4DefLbr = rs.GetDouble(192); Pattern4DefLbr = _pattern4DefLbr;
            _pattern4DefLbrRFMSID = rs.GetInt32(193); Pattern4DefLbrRFMSID = _pattern4DefLbrRFMSID;
            _pattern4FBAInc = rs.GetDouble(194); Pattern4FBAInc = _pattern4FBAInc;
            // The diagonal values for all four patterns follow in blocks of four, one block per
            // attribute: DiagInc at 195 to 198, DiagDefLbr at 199 to 202, DiagDefLbrRFMSID at 203
            // to 206 and FBADiagInc at 207 to 210. PatternK's value in a block is at the block
            // start + K - 1, so Pattern3DiagDefLbr, for instance, is at 199 + 2 = 201.
            _pattern1DiagInc = rs.GetDouble(195); Pattern1DiagInc = _pattern1DiagInc;
            _pattern2DiagInc = rs.GetDouble(196); Pattern2DiagInc = _pattern2DiagInc;
            _pattern3DiagInc = rs.GetDouble(197); Pattern3DiagInc = _pattern3DiagInc;
            _pattern4DiagInc = rs.GetDouble(198); Pattern4DiagInc = _pattern4DiagInc;
            _pattern1DiagDefLbr = rs.GetDouble(199); Pattern1DiagDefLbr = _pattern1DiagDefLbr;
            _pattern2DiagDefLbr = rs.GetDouble(200); Pattern2DiagDefLbr = _pattern2DiagDefLbr;
            _pattern3DiagDefLbr = rs.GetDouble(201); Pattern3DiagDefLbr = _pattern3DiagDefLbr;
            _pattern4DiagDefLbr = rs.GetDouble(202); Pattern4DiagDefLbr = _pattern4DiagDefLbr;
            // This block of four is integers lying between two blocks of doubles. A one-column
            // shift at its edges throws, while a swap of two patterns inside any same-typed block
            // passes unnoticed and mixes their values.
            _pattern1DiagDefLbrRFMSID = rs.GetInt32(203); Pattern1DiagDefLbrRFMSID = _pattern1DiagDefLbrRFMSID;
            _pattern2DiagDefLbrRFMSID = rs.GetInt32(204); Pattern2DiagDefLbrRFMSID = _pattern2DiagDefLbrRFMSID;
            _pattern3DiagDefLbrRFMSID = rs.GetInt32(205); Pattern3DiagDefLbrRFMSID = _pattern3DiagDefLbrRFMSID;
            _pattern4DiagDefLbrRFMSID = rs.GetInt32(206); Pattern4DiagDefLbrRFMSID = _pattern4DiagDefLbrRFMSID;
            _pattern1FBADiagInc = rs.GetDouble(207); Pattern1FBADiagInc = _pattern1FBADiagInc;
            _pattern2FBADiagInc = rs.GetDouble(208); Pattern2FBADiagInc = _pattern2FBADiagInc;
            _pattern3FBADiagInc = rs.GetDouble(209); Pattern3FBADiagInc = _pattern3FBADiagInc;
            _pattern4FBADiagInc = rs.GetDouble(210); Pattern4FBADiagInc = _pattern4FBADiagInc;
            _underlaymentTakeoff = Utilities.ConvertType<bool>(rs.GetByte(211), false); UnderlaymentTakeoff = _underlaymentTakeoff;
            // The audit columns close the row. InsertedBy and LastChangedBy are strings read like
            // the others, while the timestamps at 213 and 215 are passed to
            // SqlHelper.GetNullableDate with the reader and ordinal, not read with a typed getter.
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(212)); InsertedBy = _insertedBy;
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 213); InsertedDateTime = _insertedDateTime;
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(214)); LastChangedBy = _lastChangedBy;
            // 215 is the highest ordinal read, so the query must return at least 216 columns. With
            // fewer, the reader throws IndexOutOfRangeException at the first missing ordinal,
            // while extra trailing columns are never read and cause no error.
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 215); LastChangedDateTime = _lastChangedDateTime;
        }

    }
}
