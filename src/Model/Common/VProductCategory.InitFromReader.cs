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
        /// Fills every field from the current row of rs by column position, so the select list must
        /// return these 216 columns in exactly this order. Adding, removing or reordering a column
        /// shifts every later ordinal and puts values into the wrong members. The reader must
        /// already be positioned on a row by Read() before this is called.
        /// </summary>
        private void Init(SqlDataReader rs) 
        {
            // Each line sets the private backing copy first and then the public property from that
            // copy, so both start from the same value read once. A later change to the property
            // can then be compared with the stored copy. Keep both halves in step when editing a
            // line.
            _productCategoryID = (int)rs.GetInt32(0); ProductCategoryID = (int)_productCategoryID;
            _projectID = (int)rs.GetInt32(1); ProjectID = (int)_projectID;
            // Text columns go through EvalStringIgnoreTab rather than being stored raw, so all
            // string settings below get the same cleanup before they reach the fields.
            _zenlaVoProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(2)); ZENLAVOProductCode = (string)_zenlaVoProductCode;
            _productCategoryName = Utilities.EvalStringIgnoreTab(rs.GetString(3)); ProductCategoryName = (string)_productCategoryName;
            _productCategoryType = Utilities.EvalStringIgnoreTab(rs.GetString(4)); ProductCategoryType = (string)_productCategoryType;
            _padTakeoffType = Utilities.EvalStringIgnoreTab(rs.GetString(5)); PadTakeoffType = (string)_padTakeoffType;
            _participation = (double)rs.GetDouble(6); Participation = (double)_participation;
            _designFee = (double)rs.GetDouble(7); DesignFee = (double)_designFee;
            _deduct = (double)rs.GetDouble(8); Deduct = (double)_deduct;
            _tUDeduct = (double)rs.GetDouble(9); TUDeduct = (double)_tUDeduct;
            _sFIncrease = (double)rs.GetDouble(10); SFIncrease = (double)_sFIncrease;
            _diagSFIncrease = (double)rs.GetDouble(11); DiagSFIncrease = (double)_diagSFIncrease;
            _diagDefaultLabor = (double)rs.GetDouble(12); DiagDefaultLabor = (double)_diagDefaultLabor;
            _diagZENLAVODefLaborID = (int)rs.GetInt32(13); DiagZENLAVODefLaborID = (int)_diagZENLAVODefLaborID;
            _diagFBAIncrease = (double)rs.GetDouble(14); DiagFBAIncrease = (double)_diagFBAIncrease;
            _fBAStdGP = (double)rs.GetDouble(15); FBAStdGP = (double)_fBAStdGP;
            _fBAUpgGP = (double)rs.GetDouble(16); FBAUpgGP = (double)_fBAUpgGP;
            // Flag columns are read as a single byte each and turned into bool through
            // ConvertType, with false as the fallback value. The database column must therefore be
            // a tinyint; a bit column would make GetByte throw before the conversion runs.
            _tax = Utilities.ConvertType<bool>(rs.GetByte(17), false); Tax = (bool)_tax;
            _taxPrcnt = (double)rs.GetDouble(18); TaxPrcnt = (double)_taxPrcnt;
            _defaultGP = (double)rs.GetDouble(19); DefaultGP = (double)_defaultGP;
            _defaultLabor = (double)rs.GetDouble(20); DefaultLabor = (double)_defaultLabor;
            _zenlaVoDefLaborID = (int)rs.GetInt32(21); ZENLAVODefLaborID = (int)_zenlaVoDefLaborID;
            _userInstalled = Utilities.ConvertType<bool>(rs.GetByte(22), false); UserInstalled = (bool)_userInstalled;
            _tUNone = Utilities.ConvertType<bool>(rs.GetByte(23), false); TUNone = (bool)_tUNone;
            _grout = Utilities.ConvertType<bool>(rs.GetByte(24), false); Grout = (bool)_grout;
            _base = Utilities.ConvertType<bool>(rs.GetByte(25), false); Base = (bool)_base;
            _quarterRound = Utilities.ConvertType<bool>(rs.GetByte(26), false); QuarterRound = (bool)_quarterRound;
            _threshold = Utilities.ConvertType<bool>(rs.GetByte(27), false); Threshold = (bool)_threshold;
            _reducer = Utilities.ConvertType<bool>(rs.GetByte(28), false); Reducer = (bool)_reducer;
            _stairNosing = Utilities.ConvertType<bool>(rs.GetByte(29), false); StairNosing = (bool)_stairNosing;
            _tMolding = Utilities.ConvertType<bool>(rs.GetByte(30), false); TMolding = (bool)_tMolding;
            _otherTrim1 = Utilities.ConvertType<bool>(rs.GetByte(31), false); OtherTrim1 = (bool)_otherTrim1;
            _otherTrim2 = Utilities.ConvertType<bool>(rs.GetByte(32), false); OtherTrim2 = (bool)_otherTrim2;
            _otherTrim3 = Utilities.ConvertType<bool>(rs.GetByte(33), false); OtherTrim3 = (bool)_otherTrim3;
            _otherTrim4 = Utilities.ConvertType<bool>(rs.GetByte(34), false); OtherTrim4 = (bool)_otherTrim4;
            _otherTrim5 = Utilities.ConvertType<bool>(rs.GetByte(35), false); OtherTrim5 = (bool)_otherTrim5;
            _otherTrim6 = Utilities.ConvertType<bool>(rs.GetByte(36), false); OtherTrim6 = (bool)_otherTrim6;
            _otherTrim7 = Utilities.ConvertType<bool>(rs.GetByte(37), false); OtherTrim7 = (bool)_otherTrim7;
            _otherTrim8 = Utilities.ConvertType<bool>(rs.GetByte(38), false); OtherTrim8 = (bool)_otherTrim8;
            _otherTrim9 = Utilities.ConvertType<bool>(rs.GetByte(39), false); OtherTrim9 = (bool)_otherTrim9;
            _otherTrim10 = Utilities.ConvertType<bool>(rs.GetByte(40), false); OtherTrim10 = (bool)_otherTrim10;
            _pad = Utilities.ConvertType<bool>(rs.GetByte(41), false); Pad = (bool)_pad;
            _wHardiBacker = Utilities.ConvertType<bool>(rs.GetByte(42), false); WHardiBacker = (bool)_wHardiBacker;
            _wVinylMembrane = Utilities.ConvertType<bool>(rs.GetByte(43), false); WVinylMembrane = (bool)_wVinylMembrane;
            _wParticleBoard = Utilities.ConvertType<bool>(rs.GetByte(44), false); WParticleBoard = (bool)_wParticleBoard;
            _wOtherUnder1 = Utilities.ConvertType<bool>(rs.GetByte(45), false); WOtherUnder1 = (bool)_wOtherUnder1;
            _wOtherUnder2 = Utilities.ConvertType<bool>(rs.GetByte(46), false); WOtherUnder2 = (bool)_wOtherUnder2;
            _wOtherUnder3 = Utilities.ConvertType<bool>(rs.GetByte(47), false); WOtherUnder3 = (bool)_wOtherUnder3;
            _wOtherUnder4 = Utilities.ConvertType<bool>(rs.GetByte(48), false); WOtherUnder4 = (bool)_wOtherUnder4;
            _wOtherUnder5 = Utilities.ConvertType<bool>(rs.GetByte(49), false); WOtherUnder5 = (bool)_wOtherUnder5;
            _cHardiBacker = Utilities.ConvertType<bool>(rs.GetByte(50), false); CHardiBacker = (bool)_cHardiBacker;
            _cVinylMembrane = Utilities.ConvertType<bool>(rs.GetByte(51), false); CVinylMembrane = (bool)_cVinylMembrane;
            _cParticleBoard = Utilities.ConvertType<bool>(rs.GetByte(52), false); CParticleBoard = (bool)_cParticleBoard;
            _cOtherUnder1 = Utilities.ConvertType<bool>(rs.GetByte(53), false); COtherUnder1 = (bool)_cOtherUnder1;
            _cOtherUnder2 = Utilities.ConvertType<bool>(rs.GetByte(54), false); COtherUnder2 = (bool)_cOtherUnder2;
            _cOtherUnder3 = Utilities.ConvertType<bool>(rs.GetByte(55), false); COtherUnder3 = (bool)_cOtherUnder3;
            _cOtherUnder4 = Utilities.ConvertType<bool>(rs.GetByte(56), false); COtherUnder4 = (bool)_cOtherUnder4;
            _cOtherUnder5 = Utilities.ConvertType<bool>(rs.GetByte(57), false); COtherUnder5 = (bool)_cOtherUnder5;
            _manualDeduct = Utilities.ConvertType<bool>(rs.GetByte(58), false); ManualDeduct = (bool)_manualDeduct;
            // The install date is stored as text and parsed by Date.DateFromString. Whatever text
            // format the column holds has to be one that parser accepts.
            _estInstallDate = Date.DateFromString(rs.GetString(59)); EstInstallDate = (Date)_estInstallDate;
            // Columns 60 through 91 are the group codes: the standard group, group A, then groups
            // 1 to 30 in order. The profit rates starting at 94 and the participation rates
            // starting at 125 follow the same A, 1 to 30 sequence. For example, Grp5 is column 66,
            // FBAGP5 is column 99 and PRTCPTN5 is column 130. Each block sits at a fixed offset
            // from the next, so a group added to one block must be added to the others at the
            // matching position.
            _grpStd = Utilities.EvalStringIgnoreTab(rs.GetString(60)); GrpStd = (string)_grpStd;
            _grpA = Utilities.EvalStringIgnoreTab(rs.GetString(61)); GrpA = (string)_grpA;
            _grp1 = Utilities.EvalStringIgnoreTab(rs.GetString(62)); Grp1 = (string)_grp1;
            _grp2 = Utilities.EvalStringIgnoreTab(rs.GetString(63)); Grp2 = (string)_grp2;
            _grp3 = Utilities.EvalStringIgnoreTab(rs.GetString(64)); Grp3 = (string)_grp3;
            _grp4 = Utilities.EvalStringIgnoreTab(rs.GetString(65)); Grp4 = (string)_grp4;
            _grp5 = Utilities.EvalStringIgnoreTab(rs.GetString(66)); Grp5 = (string)_grp5;
            _grp6 = Utilities.EvalStringIgnoreTab(rs.GetString(67)); Grp6 = (string)_grp6;
            _grp7 = Utilities.EvalStringIgnoreTab(rs.GetString(68)); Grp7 = (string)_grp7;
            _grp8 = Utilities.EvalStringIgnoreTab(rs.GetString(69)); Grp8 = (string)_grp8;
            _grp9 = Utilities.EvalStringIgnoreTab(rs.GetString(70)); Grp9 = (string)_grp9;
            _grp10 = Utilities.EvalStringIgnoreTab(rs.GetString(71)); Grp10 = (string)_grp10;
            _grp11 = Utilities.EvalStringIgnoreTab(rs.GetString(72)); Grp11 = (string)_grp11;
            _grp12 = Utilities.EvalStringIgnoreTab(rs.GetString(73)); Grp12 = (string)_grp12;
            _grp13 = Utilities.EvalStringIgnoreTab(rs.GetString(74)); Grp13 = (string)_grp13;
            _grp14 = Utilities.EvalStringIgnoreTab(rs.GetString(75)); Grp14 = (string)_grp14;
            _grp15 = Utilities.EvalStringIgnoreTab(rs.GetString(76)); Grp15 = (string)_grp15;
            _grp16 = Utilities.EvalStringIgnoreTab(rs.GetString(77)); Grp16 = (string)_grp16;
            _grp17 = Utilities.EvalStringIgnoreTab(rs.GetString(78)); Grp17 = (string)_grp17;
            _grp18 = Utilities.EvalStringIgnoreTab(rs.GetString(79)); Grp18 = (string)_grp18;
            _grp19 = Utilities.EvalStringIgnoreTab(rs.GetString(80)); Grp19 = (string)_grp19;
            _grp20 = Utilities.EvalStringIgnoreTab(rs.GetString(81)); Grp20 = (string)_grp20;
            _grp21 = Utilities.EvalStringIgnoreTab(rs.GetString(82)); Grp21 = (string)_grp21;
            _grp22 = Utilities.EvalStringIgnoreTab(rs.GetString(83)); Grp22 = (string)_grp22;
            _grp23 = Utilities.EvalStringIgnoreTab(rs.GetString(84)); Grp23 = (string)_grp23;
            _grp24 = Utilities.EvalStringIgnoreTab(rs.GetString(85)); Grp24 = (string)_grp24;
            _grp25 = Utilities.EvalStringIgnoreTab(rs.GetString(86)); Grp25 = (string)_grp25;
            _grp26 = Utilities.EvalStringIgnoreTab(rs.GetString(87)); Grp26 = (string)_grp26;
            _grp27 = Utilities.EvalStringIgnoreTab(rs.GetString(88)); Grp27 = (string)_grp27;
            _grp28 = Utilities.EvalStringIgnoreTab(rs.GetString(89)); Grp28 = (string)_grp28;
            _grp29 = Utilities.EvalStringIgnoreTab(rs.GetString(90)); Grp29 = (string)_grp29;
            _grp30 = Utilities.EvalStringIgnoreTab(rs.GetString(91)); Grp30 = (string)_grp30;
            // The first grout pair is read here, at columns 92 and 93. Grout pairs 2 to 4 come
            // much later, at 156 through 161, each as a name followed by its ID.
            _zenlaVoGrout = Utilities.EvalStringIgnoreTab(rs.GetString(92)); ZENLAVOGrout = (string)_zenlaVoGrout;
            _zenlaVoGroutID = (int)rs.GetInt32(93); ZENLAVOGroutID = (int)_zenlaVoGroutID;
            _fBAGPA = (double)rs.GetDouble(94); FBAGPA = (double)_fBAGPA;
            _fBAGP1 = (double)rs.GetDouble(95); FBAGP1 = (double)_fBAGP1;
            _fBAGP2 = (double)rs.GetDouble(96); FBAGP2 = (double)_fBAGP2;
            _fBAGP3 = (double)rs.GetDouble(97); FBAGP3 = (double)_fBAGP3;
            _fBAGP4 = (double)rs.GetDouble(98); FBAGP4 = (double)_fBAGP4;
            _fBAGP5 = (double)rs.GetDouble(99); FBAGP5 = (double)_fBAGP5;
            _fBAGP6 = (double)rs.GetDouble(100); FBAGP6 = (double)_fBAGP6;
            _fBAGP7 = (double)rs.GetDouble(101); FBAGP7 = (double)_fBAGP7;
            _fBAGP8 = (double)rs.GetDouble(102); FBAGP8 = (double)_fBAGP8;
            _fBAGP9 = (double)rs.GetDouble(103); FBAGP9 = (double)_fBAGP9;
            _fBAGP10 = (double)rs.GetDouble(104); FBAGP10 = (double)_fBAGP10;
            _fBAGP11 = (double)rs.GetDouble(105); FBAGP11 = (double)_fBAGP11;
            _fBAGP12 = (double)rs.GetDouble(106); FBAGP12 = (double)_fBAGP12;
            _fBAGP13 = (double)rs.GetDouble(107); FBAGP13 = (double)_fBAGP13;
            _fBAGP14 = (double)rs.GetDouble(108); FBAGP14 = (double)_fBAGP14;
            _fBAGP15 = (double)rs.GetDouble(109); FBAGP15 = (double)_fBAGP15;
            _fBAGP16 = (double)rs.GetDouble(110); FBAGP16 = (double)_fBAGP16;
            _fBAGP17 = (double)rs.GetDouble(111); FBAGP17 = (double)_fBAGP17;
            _fBAGP18 = (double)rs.GetDouble(112); FBAGP18 = (double)_fBAGP18;
            _fBAGP19 = (double)rs.GetDouble(113); FBAGP19 = (double)_fBAGP19;
            _fBAGP20 = (double)rs.GetDouble(114); FBAGP20 = (double)_fBAGP20;
            _fBAGP21 = (double)rs.GetDouble(115); FBAGP21 = (double)_fBAGP21;
            _fBAGP22 = (double)rs.GetDouble(116); FBAGP22 = (double)_fBAGP22;
            _fBAGP23 = (double)rs.GetDouble(117); FBAGP23 = (double)_fBAGP23;
            _fBAGP24 = (double)rs.GetDouble(118); FBAGP24 = (double)_fBAGP24;
            _fBAGP25 = (double)rs.GetDouble(119); FBAGP25 = (double)_fBAGP25;
            _fBAGP26 = (double)rs.GetDouble(120); FBAGP26 = (double)_fBAGP26;
            _fBAGP27 = (double)rs.GetDouble(121); FBAGP27 = (double)_fBAGP27;
            _fBAGP28 = (double)rs.GetDouble(122); FBAGP28 = (double)_fBAGP28;
            _fBAGP29 = (double)rs.GetDouble(123); FBAGP29 = (double)_fBAGP29;
            _fBAGP30 = (double)rs.GetDouble(124); FBAGP30 = (double)_fBAGP30;
            // The participation block begins with the A entry and then runs 1 to 30, ending at
            // column 155.
            _pRTCPTNA = (double)rs.GetDouble(125); PRTCPTNA = (double)_pRTCPTNA;
            _pRTCPTN1 = (double)rs.GetDouble(126); PRTCPTN1 = (double)_pRTCPTN1;
            _pRTCPTN2 = (double)rs.GetDouble(127); PRTCPTN2 = (double)_pRTCPTN2;
            _pRTCPTN3 = (double)rs.GetDouble(128); PRTCPTN3 = (double)_pRTCPTN3;
            _pRTCPTN4 = (double)rs.GetDouble(129); PRTCPTN4 = (double)_pRTCPTN4;
            _pRTCPTN5 = (double)rs.GetDouble(130); PRTCPTN5 = (double)_pRTCPTN5;
            _pRTCPTN6 = (double)rs.GetDouble(131); PRTCPTN6 = (double)_pRTCPTN6;
            _pRTCPTN7 = (double)rs.GetDouble(132); PRTCPTN7 = (double)_pRTCPTN7;
            _pRTCPTN8 = (double)rs.GetDouble(133); PRTCPTN8 = (double)_pRTCPTN8;
            _pRTCPTN9 = (double)rs.GetDouble(134); PRTCPTN9 = (double)_pRTCPTN9;
            _pRTCPTN10 = (double)rs.GetDouble(135); PRTCPTN10 = (double)_pRTCPTN10;
            _pRTCPTN11 = (double)rs.GetDouble(136); PRTCPTN11 = (double)_pRTCPTN11;
            _pRTCPTN12 = (double)rs.GetDouble(137); PRTCPTN12 = (double)_pRTCPTN12;
            _pRTCPTN13 = (double)rs.GetDouble(138); PRTCPTN13 = (double)_pRTCPTN13;
            _pRTCPTN14 = (double)rs.GetDouble(139); PRTCPTN14 = (double)_pRTCPTN14;
            _pRTCPTN15 = (double)rs.GetDouble(140); PRTCPTN15 = (double)_pRTCPTN15;
            _pRTCPTN16 = (double)rs.GetDouble(141); PRTCPTN16 = (double)_pRTCPTN16;
            _pRTCPTN17 = (double)rs.GetDouble(142); PRTCPTN17 = (double)_pRTCPTN17;
            _pRTCPTN18 = (double)rs.GetDouble(143); PRTCPTN18 = (double)_pRTCPTN18;
            _pRTCPTN19 = (double)rs.GetDouble(144); PRTCPTN19 = (double)_pRTCPTN19;
            _pRTCPTN20 = (double)rs.GetDouble(145); PRTCPTN20 = (double)_pRTCPTN20;
            _pRTCPTN21 = (double)rs.GetDouble(146); PRTCPTN21 = (double)_pRTCPTN21;
            _pRTCPTN22 = (double)rs.GetDouble(147); PRTCPTN22 = (double)_pRTCPTN22;
            _pRTCPTN23 = (double)rs.GetDouble(148); PRTCPTN23 = (double)_pRTCPTN23;
            _pRTCPTN24 = (double)rs.GetDouble(149); PRTCPTN24 = (double)_pRTCPTN24;
            _pRTCPTN25 = (double)rs.GetDouble(150); PRTCPTN25 = (double)_pRTCPTN25;
            _pRTCPTN26 = (double)rs.GetDouble(151); PRTCPTN26 = (double)_pRTCPTN26;
            _pRTCPTN27 = (double)rs.GetDouble(152); PRTCPTN27 = (double)_pRTCPTN27;
            _pRTCPTN28 = (double)rs.GetDouble(153); PRTCPTN28 = (double)_pRTCPTN28;
            _pRTCPTN29 = (double)rs.GetDouble(154); PRTCPTN29 = (double)_pRTCPTN29;
            _pRTCPTN30 = (double)rs.GetDouble(155); PRTCPTN30 = (double)_pRTCPTN30;
            // These three grout name and ID pairs follow the same name-then-ID layout as the pair
            // at columns 92 and 93.
            _zenlaVoGrout2 = Utilities.EvalStringIgnoreTab(rs.GetString(156)); ZENLAVOGrout2 = (string)_zenlaVoGrout2;
            _zenlaVoGrout2ID = (int)rs.GetInt32(157); ZENLAVOGrout2ID = (int)_zenlaVoGrout2ID;
            _zenlaVoGrout3 = Utilities.EvalStringIgnoreTab(rs.GetString(158)); ZENLAVOGrout3 = (string)_zenlaVoGrout3;
            _zenlaVoGrout3ID = (int)rs.GetInt32(159); ZENLAVOGrout3ID = (int)_zenlaVoGrout3ID;
            _zenlaVoGrout4 = Utilities.EvalStringIgnoreTab(rs.GetString(160)); ZENLAVOGrout4 = (string)_zenlaVoGrout4;
            _zenlaVoGrout4ID = (int)rs.GetInt32(161); ZENLAVOGrout4ID = (int)_zenlaVoGrout4ID;
            // This column is read and stored like the others because its position holds later
            // columns at their ordinals. Dropping the read alone would not move those columns, but
            // dropping it from the query would.
            _pattern1Name = Utilities.EvalStringIgnoreTab(rs.GetString(162)); Pattern1Name = (string)_pattern1Name;
            _pattern2Name = Utilities.EvalStringIgnoreTab(rs.GetString(163)); Pattern2Name = (string)_pattern2Name;
            _pattern3Name = Utilities.EvalStringIgnoreTab(rs.GetString(164)); Pattern3Name = (string)_pattern3Name;
            // Patterns 1 to 3 are laid out by attribute rather than by pattern. All three names
            // come first, then all three increases, then the default labor values, then the
            // default labor IDs, then the FBA increases. For example, pattern 2's increase is
            // column 166 and its default labor ID is column 172.
            _pattern1Inc = (double)rs.GetDouble(165); Pattern1Inc = (double)_pattern1Inc;
            _pattern2Inc = (double)rs.GetDouble(166); Pattern2Inc = (double)_pattern2Inc;
            _pattern3Inc = (double)rs.GetDouble(167); Pattern3Inc = (double)_pattern3Inc;
            _pattern1DefLbr = (double)rs.GetDouble(168); Pattern1DefLbr = (double)_pattern1DefLbr;
            _pattern2DefLbr = (double)rs.GetDouble(169); Pattern2DefLbr = (double)_pattern2DefLbr;
            _pattern3DefLbr = (double)rs.GetDouble(170); Pattern3DefLbr = (double)_pattern3DefLbr;
            _pattern1DefLbrRFMSID = (int)rs.GetInt32(171); Pattern1DefLbrRFMSID = (int)_pattern1DefLbrRFMSID;
            _pattern2DefLbrRFMSID = (int)rs.GetInt32(172); Pattern2DefLbrRFMSID = (int)_pattern2DefLbrRFMSID;
            _pattern3DefLbrRFMSID = (int)rs.GetInt32(173); Pattern3DefLbrRFMSID = (int)_pattern3DefLbrRFMSID;
            _pattern1FBAInc = (double)rs.GetDouble(174); Pattern1FBAInc = (double)_pattern1FBAInc;
            _pattern2FBAInc = (double)rs.GetDouble(175); Pattern2FBAInc = (double)_pattern2FBAInc;
            _pattern3FBAInc = (double)rs.GetDouble(176); Pattern3FBAInc = (double)_pattern3FBAInc;
            _addtlDeductMethod = Utilities.ConvertType<bool>(rs.GetByte(177), false); AddtlDeductMethod = (bool)_addtlDeductMethod;
            _orderQtyMethod = Utilities.ConvertType<bool>(rs.GetByte(178), false); OrderQtyMethod = (bool)_orderQtyMethod;
            _oECatNote = Utilities.EvalStringIgnoreTab(rs.GetString(179)); OECatNote = (string)_oECatNote;
            _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(180)); UnusedString = (string)_unusedString;
            _standardPriceMethod = Utilities.ConvertType<bool>(rs.GetByte(181), false); StandardPriceMethod = (bool)_standardPriceMethod;
            _oEPrtcptn = Utilities.ConvertType<bool>(rs.GetByte(182), false); OEPrtcptn = (bool)_oEPrtcptn;
            _oEPrtcptnRFMSID = (int)rs.GetInt32(183); OEPrtcptnRFMSID = (int)_oEPrtcptnRFMSID;
            _oEPrtcptnProduct = Utilities.EvalStringIgnoreTab(rs.GetString(184)); OEPrtcptnProduct = (string)_oEPrtcptnProduct;
            _groutPC = Utilities.EvalStringIgnoreTab(rs.GetString(185)); GroutPC = (string)_groutPC;
            _padOrderQtyPrcnt = (double)rs.GetDouble(186); PadOrderQtyPrcnt = (double)_padOrderQtyPrcnt;
            _wAreaOrderQtyPrcnt = (double)rs.GetDouble(187); WAreaOrderQtyPrcnt = (double)_wAreaOrderQtyPrcnt;
            _standardDeductPrcnt = (double)rs.GetDouble(188); StandardDeductPrcnt = (double)_standardDeductPrcnt;
            _oELabor = Utilities.ConvertType<bool>(rs.GetByte(189), false); OELabor = (bool)_oELabor;
            // Pattern 4 was laid out differently from patterns 1 to 3. Its name, increase, default
            // labor, labor ID and FBA increase sit together at columns 190 to 194. The diagonal
            // values that follow return to the by-attribute layout for all four patterns.
            _pattern4Name = Utilities.EvalStringIgnoreTab(rs.GetString(190)); Pattern4Name = (string)_pattern4Name;
            _pattern4Inc = (double)rs.GetDouble(191); Pattern4Inc = (double)_pattern4Inc;
            _pattern4DefLbr = (double)rs.GetDouble(192); Pattern4DefLbr = (double)_pattern4DefLbr;
            _pattern4DefLbrRFMSID = (int)rs.GetInt32(193); Pattern4DefLbrRFMSID = (int)_pattern4DefLbrRFMSID;
            _pattern4FBAInc = (double)rs.GetDouble(194); Pattern4FBAInc = (double)_pattern4FBAInc;
            // Each diagonal attribute is a block of four columns, one per pattern, in pattern
            // order. Pattern 3's diagonal default labor is column 201, and its diagonal labor ID
            // is column 205.
            _pattern1DiagInc = (double)rs.GetDouble(195); Pattern1DiagInc = (double)_pattern1DiagInc;
            _pattern2DiagInc = (double)rs.GetDouble(196); Pattern2DiagInc = (double)_pattern2DiagInc;
            _pattern3DiagInc = (double)rs.GetDouble(197); Pattern3DiagInc = (double)_pattern3DiagInc;
            _pattern4DiagInc = (double)rs.GetDouble(198); Pattern4DiagInc = (double)_pattern4DiagInc;
            _pattern1DiagDefLbr = (double)rs.GetDouble(199); Pattern1DiagDefLbr = (double)_pattern1DiagDefLbr;
            _pattern2DiagDefLbr = (double)rs.GetDouble(200); Pattern2DiagDefLbr = (double)_pattern2DiagDefLbr;
            _pattern3DiagDefLbr = (double)rs.GetDouble(201); Pattern3DiagDefLbr = (double)_pattern3DiagDefLbr;
            _pattern4DiagDefLbr = (double)rs.GetDouble(202); Pattern4DiagDefLbr = (double)_pattern4DiagDefLbr;
            _pattern1DiagDefLbrRFMSID = (int)rs.GetInt32(203); Pattern1DiagDefLbrRFMSID = (int)_pattern1DiagDefLbrRFMSID;
            _pattern2DiagDefLbrRFMSID = (int)rs.GetInt32(204); Pattern2DiagDefLbrRFMSID = (int)_pattern2DiagDefLbrRFMSID;
            _pattern3DiagDefLbrRFMSID = (int)rs.GetInt32(205); Pattern3DiagDefLbrRFMSID = (int)_pattern3DiagDefLbrRFMSID;
            _pattern4DiagDefLbrRFMSID = (int)rs.GetInt32(206); Pattern4DiagDefLbrRFMSID = (int)_pattern4DiagDefLbrRFMSID;
            _pattern1FBADiagInc = (double)rs.GetDouble(207); Pattern1FBADiagInc = (double)_pattern1FBADiagInc;
            _pattern2FBADiagInc = (double)rs.GetDouble(208); Pattern2FBADiagInc = (double)_pattern2FBADiagInc;
            _pattern3FBADiagInc = (double)rs.GetDouble(209); Pattern3FBADiagInc = (double)_pattern3FBADiagInc;
            _pattern4FBADiagInc = (double)rs.GetDouble(210); Pattern4FBADiagInc = (double)_pattern4FBADiagInc;
            _underlaymentTakeoff = Utilities.ConvertType<bool>(rs.GetByte(211), false); UnderlaymentTakeoff = (bool)_underlaymentTakeoff;
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(212)); InsertedBy = (string)_insertedBy;
            // The two audit timestamps are the only values read through a null-tolerant helper and
            // stored as DateTime?. A row that has never been stamped can therefore load with these
            // fields empty. The audit user names beside them use the plain string getter, so they
            // must not be NULL.
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 213); InsertedDateTime = (DateTime?)_insertedDateTime;
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(214)); LastChangedBy = (string)_lastChangedBy;
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 215); LastChangedDateTime = (DateTime?)_lastChangedDateTime;
        }

    }
}
