/*
 * Copies one row from a SqlDataReader into a VOptionCategory by reading 261 columns at fixed
 * ordinals, in ascending order from 0 to 260. For every column, the value goes first into an
 * underscore-prefixed backing field and is then copied into the matching public property, so the
 * reader is touched once per column. Strings are stored as returned by
 * Utilities.EvalStringIgnoreTab, tinyint flags as returned by Utilities.ConvertType<bool>, one
 * text date as returned by Date.DateFromString, and the two audit timestamps as returned by
 * SqlHelper.GetNullableDate. Init is private, so the caller inside the class must supply a reader
 * already on a row and keeps ownership of it afterwards. A getter that throws partway leaves the
 * earlier fields updated and the later ones untouched.
 */
namespace Zenlavo.Model.Common
{
    using Zenlavo.Model.Types;
    using Zenlavo.Utility;
    using System.Data.SqlClient;

    public partial class VOptionCategory : AbstractModel
    {
        /// <summary>
        /// Fills every field from the current row of rs, reading each column by position rather
        /// than by name. The SELECT that produced rs must return exactly these 261 columns
        /// (ordinals 0 to 260) in this order, with these SQL types. Inserting, removing or
        /// reordering a column in the query shifts every later ordinal and puts values into the
        /// wrong fields. The reader must already be positioned on a row, since Init never calls
        /// Read. SqlDataReader's typed getters do no conversion. GetInt32 needs an int column,
        /// GetDouble a float column, GetByte a tinyint column and GetString a character column; any
        /// other type throws InvalidCastException. GetString, GetInt32, GetDouble and GetByte all
        /// throw SqlNullValueException on a database NULL. So every column read this way must be
        /// non-null, or the query must replace NULL with a default such as ISNULL. Only the two
        /// audit timestamps at 258 and 260 go through SqlHelper.GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Column 0 is the first read. If it is not an int (a bigint key, for example),
            // GetInt32 throws before any field of this object has been changed. Reads stay in
            // strictly ascending ordinal order all the way down. That order matters if the reader
            // was opened with CommandBehavior.SequentialAccess, where going back to a lower
            // ordinal throws.
            this._optionCategoryID = rs.GetInt32(0);
            // The property is assigned from the field just set, not from a second reader call.
            // Every column below repeats this two-step pattern, so after Init each property starts
            // with the same value as its backing field.
            this.OptionCategoryID = this._optionCategoryID;
            // ProjectID at ordinal 1 is the second int. It is read the same way as the key, and
            // NULL is not allowed.
            this._projectID = rs.GetInt32(1);
            this.ProjectID = this._projectID;
            // The raw text is passed through Utilities.EvalStringIgnoreTab, and both field and
            // property receive that helper's return value, not the column text itself. A NULL here
            // throws in GetString before the helper is reached, so no null handling inside the
            // helper applies to this read.
            this._zenlaVoProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.ZENLAVOProductCode = this._zenlaVoProductCode;
            // CategoryName at 3 and CategoryType at 4 are plain string columns that follow the
            // product code. Like every GetString read here, each must be a character column and
            // non-null.
            this._categoryName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.CategoryName = this._categoryName;
            this._categoryType = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.CategoryType = this._categoryType;
            // Ordinals 5 to 9 are a run of five float columns: Participation, DesignFee,
            // SFIncrease, DiagSFIncrease and DiagDefaultLabor. Participation at 5 is a single
            // value, separate from the PRTCPTN block that starts at 86.
            this._participation = rs.GetDouble(5);
            this.Participation = this._participation;
            this._designFee = rs.GetDouble(6);
            this.DesignFee = this._designFee;
            this._sFIncrease = rs.GetDouble(7);
            this.SFIncrease = this._sFIncrease;
            this._diagSFIncrease = rs.GetDouble(8);
            this.DiagSFIncrease = this._diagSFIncrease;
            this._diagDefaultLabor = rs.GetDouble(9);
            this.DiagDefaultLabor = this._diagDefaultLabor;
            // An int sits inside the float run at 10, between DiagDefaultLabor at 9 and
            // DiagOBIIncrease at 11. A query that returns this ID as float, or that swaps it with
            // a neighbour, throws InvalidCastException here.
            this._diagDefZENLAVOLaborID = rs.GetInt32(10);
            this.DiagDefZENLAVOLaborID = this._diagDefZENLAVOLaborID;
            // The floats resume at 11 to 13. OBIStdGP and OBIUpgGP at 12 and 13 are single
            // columns, distinct from the OBIGP block at 55 to 85.
            this._diagOBIIncrease = rs.GetDouble(11);
            this.DiagOBIIncrease = this._diagOBIIncrease;
            this._oBIStdGP = rs.GetDouble(12);
            this.OBIStdGP = this._oBIStdGP;
            this._oBIUpgGP = rs.GetDouble(13);
            this.OBIUpgGP = this._oBIUpgGP;
            // Tax is the first tinyint flag. The byte from GetByte is handed to
            // Utilities.ConvertType<bool> together with false. SqlClient returns a SQL bit column
            // as Boolean, so if this column became bit, GetByte would throw InvalidCastException
            // and the read would have to change to GetBoolean.
            this._tax = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            this.Tax = this._tax;
            // TaxPercent at 15 is read whatever the Tax flag holds, because nothing in Init makes
            // one read depend on another.
            this._taxPercent = rs.GetDouble(15);
            this.TaxPercent = this._taxPercent;
            // DefaultGP at 16 and DefaultLabor at 17 are floats.
            this._defaultGP = rs.GetDouble(16);
            this.DefaultGP = this._defaultGP;
            this._defaultLabor = rs.GetDouble(17);
            this.DefaultLabor = this._defaultLabor;
            // ZENLAVODefLaborID at 18 follows DefaultLabor at 17. This mirrors the pair
            // DiagDefaultLabor at 9 and DiagDefZENLAVOLaborID at 10: a float labor value, then an
            // int ID.
            this._zenlaVoDefLaborID = rs.GetInt32(18);
            this.ZENLAVODefLaborID = this._zenlaVoDefLaborID;
            // UserInstalled at 19 and Grout at 20 are tinyint flags converted like Tax. The Grout
            // flag is a separate column from the grout code strings at 53, 117, 119 and 121 and
            // from GroutPC at 129.
            this._userInstalled = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            this.UserInstalled = this._userInstalled;
            this._grout = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            this.Grout = this._grout;
            // The group names take 32 consecutive columns, from 21 to 52: GrpStd,
            // then GrpA, then Grp1 to Grp30. Grp n is at ordinal 22 + n, so Grp8 is at 30 and
            // Grp30 is at 52.
            this._grpStd = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            // GrpStd at 21 and GrpA at 22 come before Grp1, so the order is not numeric from the
            // start of the block. Reordering them in the SELECT would swap their values without
            // any error, because both are strings.
            this.GrpStd = this._grpStd;
            this._grpA = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            this.GrpA = this._grpA;
            this._grp1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.Grp1 = this._grp1;
            this._grp2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            this.Grp2 = this._grp2;
            this._grp3 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            this.Grp3 = this._grp3;
            this._grp4 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            this.Grp4 = this._grp4;
            this._grp5 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.Grp5 = this._grp5;
            this._grp6 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            this.Grp6 = this._grp6;
            this._grp7 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            this.Grp7 = this._grp7;
            this._grp8 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            this.Grp8 = this._grp8;
            this._grp9 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            this.Grp9 = this._grp9;
            this._grp10 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            this.Grp10 = this._grp10;
            this._grp11 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            this.Grp11 = this._grp11;
            this._grp12 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            this.Grp12 = this._grp12;
            this._grp13 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            this.Grp13 = this._grp13;
            this._grp14 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            this.Grp14 = this._grp14;
            this._grp15 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            this.Grp15 = this._grp15;
            this._grp16 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            this.Grp16 = this._grp16;
            this._grp17 = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            this.Grp17 = this._grp17;
            this._grp18 = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            this.Grp18 = this._grp18;
            this._grp19 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            this.Grp19 = this._grp19;
            this._grp20 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            this.Grp20 = this._grp20;
            this._grp21 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            this.Grp21 = this._grp21;
            this._grp22 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            this.Grp22 = this._grp22;
            this._grp23 = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            this.Grp23 = this._grp23;
            this._grp24 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            this.Grp24 = this._grp24;
            this._grp25 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            this.Grp25 = this._grp25;
            this._grp26 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            this.Grp26 = this._grp26;
            this._grp27 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            this.Grp27 = this._grp27;
            this._grp28 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            this.Grp28 = this._grp28;
            this._grp29 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            this.Grp29 = this._grp29;
            // Grp30 at 52 is the last group name, and ordinal 53 belongs to the first grout code.
            // Adding a Grp31 would mean inserting a column at 53 and raising every later ordinal
            // in this method by one.
            this._grp30 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            this.Grp30 = this._grp30;
            // The first grout code and its ID sit at 53 and 54, between the group
            // names and the OBIGP columns. Grout 2 to 4 appear much later, at 117 to 122.
            this._zenlaVoGrout = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            this.ZENLAVOGrout = this._zenlaVoGrout;
            // The grout ID at 54 is an int read right after its code at 53. Init stores the two
            // independently and does not check one against the other.
            this._zenlaVoGroutID = rs.GetInt32(54);
            this.ZENLAVOGroutID = this._zenlaVoGroutID;
            // The OBIGP values take 31 consecutive float columns, from 55 to 85.
            // OBIGPA comes first, and OBIGP n is at ordinal 55 + n, so OBIGP5 is at 60 and OBIGP30
            // is at 85.
            this._oBIGPA = rs.GetDouble(55);
            // OBIGPA at 55 is the first float after the int at 54. If the query puts OBIGPA before
            // the grout ID, both reads throw InvalidCastException rather than silently swapping.
            this.OBIGPA = this._oBIGPA;
            this._oBIGP1 = rs.GetDouble(56);
            this.OBIGP1 = this._oBIGP1;
            this._oBIGP2 = rs.GetDouble(57);
            this.OBIGP2 = this._oBIGP2;
            this._oBIGP3 = rs.GetDouble(58);
            this.OBIGP3 = this._oBIGP3;
            this._oBIGP4 = rs.GetDouble(59);
            this.OBIGP4 = this._oBIGP4;
            this._oBIGP5 = rs.GetDouble(60);
            this.OBIGP5 = this._oBIGP5;
            this._oBIGP6 = rs.GetDouble(61);
            this.OBIGP6 = this._oBIGP6;
            this._oBIGP7 = rs.GetDouble(62);
            this.OBIGP7 = this._oBIGP7;
            this._oBIGP8 = rs.GetDouble(63);
            this.OBIGP8 = this._oBIGP8;
            this._oBIGP9 = rs.GetDouble(64);
            this.OBIGP9 = this._oBIGP9;
            this._oBIGP10 = rs.GetDouble(65);
            this.OBIGP10 = this._oBIGP10;
            this._oBIGP11 = rs.GetDouble(66);
            this.OBIGP11 = this._oBIGP11;
            this._oBIGP12 = rs.GetDouble(67);
            this.OBIGP12 = this._oBIGP12;
            this._oBIGP13 = rs.GetDouble(68);
            this.OBIGP13 = this._oBIGP13;
            this._oBIGP14 = rs.GetDouble(69);
            this.OBIGP14 = this._oBIGP14;
            this._oBIGP15 = rs.GetDouble(70);
            this.OBIGP15 = this._oBIGP15;
            this._oBIGP16 = rs.GetDouble(71);
            this.OBIGP16 = this._oBIGP16;
            this._oBIGP17 = rs.GetDouble(72);
            this.OBIGP17 = this._oBIGP17;
            this._oBIGP18 = rs.GetDouble(73);
            this.OBIGP18 = this._oBIGP18;
            this._oBIGP19 = rs.GetDouble(74);
            this.OBIGP19 = this._oBIGP19;
            this._oBIGP20 = rs.GetDouble(75);
            this.OBIGP20 = this._oBIGP20;
            this._oBIGP21 = rs.GetDouble(76);
            this.OBIGP21 = this._oBIGP21;
            this._oBIGP22 = rs.GetDouble(77);
            this.OBIGP22 = this._oBIGP22;
            this._oBIGP23 = rs.GetDouble(78);
            this.OBIGP23 = this._oBIGP23;
            this._oBIGP24 = rs.GetDouble(79);
            this.OBIGP24 = this._oBIGP24;
            this._oBIGP25 = rs.GetDouble(80);
            this.OBIGP25 = this._oBIGP25;
            this._oBIGP26 = rs.GetDouble(81);
            this.OBIGP26 = this._oBIGP26;
            this._oBIGP27 = rs.GetDouble(82);
            this.OBIGP27 = this._oBIGP27;
            this._oBIGP28 = rs.GetDouble(83);
            this.OBIGP28 = this._oBIGP28;
            this._oBIGP29 = rs.GetDouble(84);
            this.OBIGP29 = this._oBIGP29;
            // OBIGP30 at 85 closes the OBIGP block. The very next ordinal, 86, starts the PRTCPTN
            // block with its A entry.
            this._oBIGP30 = rs.GetDouble(85);
            this.OBIGP30 = this._oBIGP30;
            // The PRTCPTN values take 31 consecutive float columns, from 86 to 116.
            // PRTCPTNA comes first, and PRTCPTN n is at ordinal 86 + n, so PRTCPTN14 is at 100 and
            // PRTCPTN30 is at 116.
            this._pRTCPTNA = rs.GetDouble(86);
            // The PRTCPTN block has the same shape as the OBIGP block, shifted by 31. The ordinal
            // of PRTCPTN n is the ordinal of OBIGP n plus 31, so OBIGP14 at 69 pairs with
            // PRTCPTN14 at 100. Both blocks are all floats, so a query that swaps them reads
            // without error but fills the wrong properties.
            this.PRTCPTNA = this._pRTCPTNA;
            this._pRTCPTN1 = rs.GetDouble(87);
            this.PRTCPTN1 = this._pRTCPTN1;
            this._pRTCPTN2 = rs.GetDouble(88);
            this.PRTCPTN2 = this._pRTCPTN2;
            this._pRTCPTN3 = rs.GetDouble(89);
            this.PRTCPTN3 = this._pRTCPTN3;
            this._pRTCPTN4 = rs.GetDouble(90);
            this.PRTCPTN4 = this._pRTCPTN4;
            this._pRTCPTN5 = rs.GetDouble(91);
            this.PRTCPTN5 = this._pRTCPTN5;
            this._pRTCPTN6 = rs.GetDouble(92);
            this.PRTCPTN6 = this._pRTCPTN6;
            this._pRTCPTN7 = rs.GetDouble(93);
            this.PRTCPTN7 = this._pRTCPTN7;
            this._pRTCPTN8 = rs.GetDouble(94);
            this.PRTCPTN8 = this._pRTCPTN8;
            this._pRTCPTN9 = rs.GetDouble(95);
            this.PRTCPTN9 = this._pRTCPTN9;
            this._pRTCPTN10 = rs.GetDouble(96);
            this.PRTCPTN10 = this._pRTCPTN10;
            this._pRTCPTN11 = rs.GetDouble(97);
            this.PRTCPTN11 = this._pRTCPTN11;
            this._pRTCPTN12 = rs.GetDouble(98);
            this.PRTCPTN12 = this._pRTCPTN12;
            this._pRTCPTN13 = rs.GetDouble(99);
            this.PRTCPTN13 = this._pRTCPTN13;
            this._pRTCPTN14 = rs.GetDouble(100);
            this.PRTCPTN14 = this._pRTCPTN14;
            this._pRTCPTN15 = rs.GetDouble(101);
            this.PRTCPTN15 = this._pRTCPTN15;
            this._pRTCPTN16 = rs.GetDouble(102);
            this.PRTCPTN16 = this._pRTCPTN16;
            this._pRTCPTN17 = rs.GetDouble(103);
            this.PRTCPTN17 = this._pRTCPTN17;
            this._pRTCPTN18 = rs.GetDouble(104);
            this.PRTCPTN18 = this._pRTCPTN18;
            this._pRTCPTN19 = rs.GetDouble(105);
            this.PRTCPTN19 = this._pRTCPTN19;
            this._pRTCPTN20 = rs.GetDouble(106);
            this.PRTCPTN20 = this._pRTCPTN20;
            this._pRTCPTN21 = rs.GetDouble(107);
            this.PRTCPTN21 = this._pRTCPTN21;
            this._pRTCPTN22 = rs.GetDouble(108);
            this.PRTCPTN22 = this._pRTCPTN22;
            this._pRTCPTN23 = rs.GetDouble(109);
            this.PRTCPTN23 = this._pRTCPTN23;
            this._pRTCPTN24 = rs.GetDouble(110);
            this.PRTCPTN24 = this._pRTCPTN24;
            this._pRTCPTN25 = rs.GetDouble(111);
            this.PRTCPTN25 = this._pRTCPTN25;
            this._pRTCPTN26 = rs.GetDouble(112);
            this.PRTCPTN26 = this._pRTCPTN26;
            this._pRTCPTN27 = rs.GetDouble(113);
            this.PRTCPTN27 = this._pRTCPTN27;
            this._pRTCPTN28 = rs.GetDouble(114);
            this.PRTCPTN28 = this._pRTCPTN28;
            this._pRTCPTN29 = rs.GetDouble(115);
            this.PRTCPTN29 = this._pRTCPTN29;
            // PRTCPTN30 at 116 ends the last float block. Ordinal 117 switches to a string, so an
            // extra float inserted here would throw at the next GetString.
            this._pRTCPTN30 = rs.GetDouble(116);
            this.PRTCPTN30 = this._pRTCPTN30;
            // Grout codes 2 to 4 come in string-then-int pairs. The code for grout k is at 113 +
            // 2k and its ID at 114 + 2k, so grout 2 uses 117 and 118 and grout 4 uses 121 and 122.
            // The first grout, at 53 and 54, does not follow this formula.
            this._zenlaVoGrout2 = Utilities.EvalStringIgnoreTab(rs.GetString(117));
            this.ZENLAVOGrout2 = this._zenlaVoGrout2;
            this._zenlaVoGrout2ID = rs.GetInt32(118);
            this.ZENLAVOGrout2ID = this._zenlaVoGrout2ID;
            this._zenlaVoGrout3 = Utilities.EvalStringIgnoreTab(rs.GetString(119));
            this.ZENLAVOGrout3 = this._zenlaVoGrout3;
            this._zenlaVoGrout3ID = rs.GetInt32(120);
            this.ZENLAVOGrout3ID = this._zenlaVoGrout3ID;
            this._zenlaVoGrout4 = Utilities.EvalStringIgnoreTab(rs.GetString(121));
            this.ZENLAVOGrout4 = this._zenlaVoGrout4;
            this._zenlaVoGrout4ID = rs.GetInt32(122);
            this.ZENLAVOGrout4ID = this._zenlaVoGrout4ID;
            // OECatNote at 123 is free text, but it is still read with GetString. An empty note
            // must therefore arrive as an empty string or through ISNULL, never as NULL.
            this._oECatNote = Utilities.EvalStringIgnoreTab(rs.GetString(123));
            this.OECatNote = this._oECatNote;
            // EstInstallDate comes from a character column and is turned into a date by
            // Date.DateFromString. If the column were date or datetime, GetString would throw
            // InvalidCastException. How empty or unparseable text comes out is decided inside
            // Date.DateFromString. Unlike the audit timestamps, this read has no nullable path.
            this._estInstallDate = Date.DateFromString(rs.GetString(124));
            this.EstInstallDate = this._estInstallDate;
            // UnusedString is still read from 125, so the column must stay in the SELECT at this
            // position. Dropping it would shift OEPrtcptn and everything after it down by one
            // ordinal.
            this._unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(125));
            this.UnusedString = this._unusedString;
            // OEPrtcptn opens a group of three columns in order: a tinyint flag at 126, its RFMSID
            // int at 127 and its product string at 128.
            this._oEPrtcptn = Utilities.ConvertType<bool>(rs.GetByte(126), false);
            this.OEPrtcptn = this._oEPrtcptn;
            // The RFMSID at 127 is read even when the OEPrtcptn flag is false, so the column still
            // needs a non-null int value.
            this._oEPrtcptnRFMSID = rs.GetInt32(127);
            this.OEPrtcptnRFMSID = this._oEPrtcptnRFMSID;
            this._oEPrtcptnProduct = Utilities.EvalStringIgnoreTab(rs.GetString(128));
            this.OEPrtcptnProduct = this._oEPrtcptnProduct;
            // GroutPC at 129 is one more grout-related string, stored separately from the four
            // grout code and ID pairs.
            this._groutPC = Utilities.EvalStringIgnoreTab(rs.GetString(129));
            this.GroutPC = this._groutPC;
            // StandardPricingMethod at 130 and StandardDeductMethod at 131 are tinyint flags.
            // StandardDeductPercent follows as a float at 132 and is read regardless of either
            // flag.
            this._standardPricingMethod = Utilities.ConvertType<bool>(rs.GetByte(130), false);
            this.StandardPricingMethod = this._standardPricingMethod;
            this._standardDeductMethod = Utilities.ConvertType<bool>(rs.GetByte(131), false);
            this.StandardDeductMethod = this._standardDeductMethod;
            this._standardDeductPercent = rs.GetDouble(132);
            this.StandardDeductPercent = this._standardDeductPercent;
            // OELabor at 133 is another tinyint flag converted through ConvertType<bool>.
            this._oELabor = Utilities.ConvertType<bool>(rs.GetByte(133), false);
            this.OELabor = this._oELabor;
            // ProdCatID is an int at 134. It is followed by the IndependentCat flag at 135 and
            // WasteIncrease as a float at 136, the last single values before the TU blocks.
            this._prodCatID = rs.GetInt32(134);
            this.ProdCatID = this._prodCatID;
            this._independentCat = Utilities.ConvertType<bool>(rs.GetByte(135), false);
            this.IndependentCat = this._independentCat;
            this._wasteIncrease = rs.GetDouble(136);
            this.WasteIncrease = this._wasteIncrease;
            // The take-up unit columns come in two blocks of ten. The names are at 137 to 146,
            // and then the unit types are at 147 to 156. TU n's name
            // is at 136 + n and its unit type at 146 + n, so TU4 uses 140 and 150.
            this._tU1Name = Utilities.EvalStringIgnoreTab(rs.GetString(137));
            // Unlike the pattern blocks, the TU columns are not interleaved: all ten names come
            // before all ten unit types. TU1's name at 137 and its unit type at 147 are ten
            // ordinals apart.
            this.TU1Name = this._tU1Name;
            this._tU2Name = Utilities.EvalStringIgnoreTab(rs.GetString(138));
            this.TU2Name = this._tU2Name;
            this._tU3Name = Utilities.EvalStringIgnoreTab(rs.GetString(139));
            this.TU3Name = this._tU3Name;
            this._tU4Name = Utilities.EvalStringIgnoreTab(rs.GetString(140));
            this.TU4Name = this._tU4Name;
            this._tU5Name = Utilities.EvalStringIgnoreTab(rs.GetString(141));
            this.TU5Name = this._tU5Name;
            this._tU6Name = Utilities.EvalStringIgnoreTab(rs.GetString(142));
            this.TU6Name = this._tU6Name;
            this._tU7Name = Utilities.EvalStringIgnoreTab(rs.GetString(143));
            this.TU7Name = this._tU7Name;
            this._tU8Name = Utilities.EvalStringIgnoreTab(rs.GetString(144));
            this.TU8Name = this._tU8Name;
            this._tU9Name = Utilities.EvalStringIgnoreTab(rs.GetString(145));
            this.TU9Name = this._tU9Name;
            // TU10Name at 146 ends the name block. The next read is TU1UnitType, not an eleventh
            // name, so adding a TU11 would need one new column here and another after 156.
            this._tU10Name = Utilities.EvalStringIgnoreTab(rs.GetString(146));
            this.TU10Name = this._tU10Name;
            this._tU1UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(147));
            this.TU1UnitType = this._tU1UnitType;
            this._tU2UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(148));
            this.TU2UnitType = this._tU2UnitType;
            this._tU3UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(149));
            this.TU3UnitType = this._tU3UnitType;
            this._tU4UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(150));
            this.TU4UnitType = this._tU4UnitType;
            this._tU5UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(151));
            this.TU5UnitType = this._tU5UnitType;
            this._tU6UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(152));
            this.TU6UnitType = this._tU6UnitType;
            this._tU7UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(153));
            this.TU7UnitType = this._tU7UnitType;
            this._tU8UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(154));
            this.TU8UnitType = this._tU8UnitType;
            this._tU9UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(155));
            this.TU9UnitType = this._tU9UnitType;
            // TU10UnitType at 156 is the last TU column, and Pattern 1 begins at the following
            // ordinal, 157.
            this._tU10UnitType = Utilities.EvalStringIgnoreTab(rs.GetString(156));
            this.TU10UnitType = this._tU10UnitType;
            // The patterns are ten blocks of ten columns each, with this layout: Name, Inc,
            // DefLbr, DefLbrRFMSID, DiagName, DiagInc, DiagDefLbr, DiagDefLbrRFMSID, OBIInc and
            // OBIDiagInc. Pattern n starts at ordinal 157 + 10 × (n − 1). For example, Pattern 3
            // starts at 177, and its DefLbrRFMSID is at 180. Pattern 10 starts at 247 and
            // ends at 256. A pattern added or removed here must keep the
            // ten-column stride.
            this._pattern1Name = Utilities.EvalStringIgnoreTab(rs.GetString(157));
            // Inside each pattern block, the offsets from the block start have fixed types.
            // Offsets 0 and 4 are strings, offsets 3 and 7 are ints, and offsets 1, 2, 5, 6, 8 and
            // 9 are floats. A column out of place inside a block usually throws on a type
            // mismatch, except when two floats trade places.
            this.Pattern1Name = this._pattern1Name;
            this._pattern1Inc = rs.GetDouble(158);
            this.Pattern1Inc = this._pattern1Inc;
            this._pattern1DefLbr = rs.GetDouble(159);
            this.Pattern1DefLbr = this._pattern1DefLbr;
            // DefLbrRFMSID is the first int in a block, at the start plus 3. For Pattern 1 that is
            // 157 + 3 = 160.
            this._pattern1DefLbrRFMSID = rs.GetInt32(160);
            this.Pattern1DefLbrRFMSID = this._pattern1DefLbrRFMSID;
            // The diag half, at offsets 4 to 7, repeats the shape of the first half, at 0 to 3:
            // name, increase, default labor, then RFMSID. Pattern 1's DiagName is at 157 + 4 =
            // 161.
            this._pattern1DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(161));
            this.Pattern1DiagName = this._pattern1DiagName;
            this._pattern1DiagInc = rs.GetDouble(162);
            this.Pattern1DiagInc = this._pattern1DiagInc;
            this._pattern1DiagDefLbr = rs.GetDouble(163);
            this.Pattern1DiagDefLbr = this._pattern1DiagDefLbr;
            // DiagDefLbrRFMSID is the second int in each pattern block, at the block start plus 7.
            // For Pattern 1 that is 157 + 7 = 164.
            this._pattern1DiagDefLbrRFMSID = rs.GetInt32(164);
            this.Pattern1DiagDefLbrRFMSID = this._pattern1DiagDefLbrRFMSID;
            // OBIInc at offset 8 and OBIDiagInc at offset 9 end each block as two floats with no
            // string or int partner. For Pattern 1 they are at 165 and 166.
            this._pattern1OBIInc = rs.GetDouble(165);
            this.Pattern1OBIInc = this._pattern1OBIInc;
            this._pattern1OBIDiagInc = rs.GetDouble(166);
            this.Pattern1OBIDiagInc = this._pattern1OBIDiagInc;
            // Pattern 2 starts at 167, which is 157 + 10, directly after Pattern 1's OBIDiagInc at
            // 166.
            this._pattern2Name = Utilities.EvalStringIgnoreTab(rs.GetString(167));
            this.Pattern2Name = this._pattern2Name;
            this._pattern2Inc = rs.GetDouble(168);
            this.Pattern2Inc = this._pattern2Inc;
            this._pattern2DefLbr = rs.GetDouble(169);
            this.Pattern2DefLbr = this._pattern2DefLbr;
            this._pattern2DefLbrRFMSID = rs.GetInt32(170);
            this.Pattern2DefLbrRFMSID = this._pattern2DefLbrRFMSID;
            this._pattern2DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(171));
            this.Pattern2DiagName = this._pattern2DiagName;
            this._pattern2DiagInc = rs.GetDouble(172);
            this.Pattern2DiagInc = this._pattern2DiagInc;
            this._pattern2DiagDefLbr = rs.GetDouble(173);
            this.Pattern2DiagDefLbr = this._pattern2DiagDefLbr;
            this._pattern2DiagDefLbrRFMSID = rs.GetInt32(174);
            this.Pattern2DiagDefLbrRFMSID = this._pattern2DiagDefLbrRFMSID;
            this._pattern2OBIInc = rs.GetDouble(175);
            this.Pattern2OBIInc = this._pattern2OBIInc;
            this._pattern2OBIDiagInc = rs.GetDouble(176);
            this.Pattern2OBIDiagInc = this._pattern2OBIDiagInc;
            this._pattern3Name = Utilities.EvalStringIgnoreTab(rs.GetString(177));
            this.Pattern3Name = this._pattern3Name;
            this._pattern3Inc = rs.GetDouble(178);
            this.Pattern3Inc = this._pattern3Inc;
            this._pattern3DefLbr = rs.GetDouble(179);
            this.Pattern3DefLbr = this._pattern3DefLbr;
            this._pattern3DefLbrRFMSID = rs.GetInt32(180);
            this.Pattern3DefLbrRFMSID = this._pattern3DefLbrRFMSID;
            this._pattern3DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(181));
            this.Pattern3DiagName = this._pattern3DiagName;
            this._pattern3DiagInc = rs.GetDouble(182);
            this.Pattern3DiagInc = this._pattern3DiagInc;
            this._pattern3DiagDefLbr = rs.GetDouble(183);
            this.Pattern3DiagDefLbr = this._pattern3DiagDefLbr;
            this._pattern3DiagDefLbrRFMSID = rs.GetInt32(184);
            this.Pattern3DiagDefLbrRFMSID = this._pattern3DiagDefLbrRFMSID;
            this._pattern3OBIInc = rs.GetDouble(185);
            this.Pattern3OBIInc = this._pattern3OBIInc;
            this._pattern3OBIDiagInc = rs.GetDouble(186);
            this.Pattern3OBIDiagInc = this._pattern3OBIDiagInc;
            this._pattern4Name = Utilities.EvalStringIgnoreTab(rs.GetString(187));
            this.Pattern4Name = this._pattern4Name;
            this._pattern4Inc = rs.GetDouble(188);
            this.Pattern4Inc = this._pattern4Inc;
            this._pattern4DefLbr = rs.GetDouble(189);
            this.Pattern4DefLbr = this._pattern4DefLbr;
            this._pattern4DefLbrRFMSID = rs.GetInt32(190);
            this.Pattern4DefLbrRFMSID = this._pattern4DefLbrRFMSID;
            this._pattern4DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(191));
            this.Pattern4DiagName = this._pattern4DiagName;
            this._pattern4DiagInc = rs.GetDouble(192);
            this.Pattern4DiagInc = this._pattern4DiagInc;
            this._pattern4DiagDefLbr = rs.GetDouble(193);
            this.Pattern4DiagDefLbr = this._pattern4DiagDefLbr;
            this._pattern4DiagDefLbrRFMSID = rs.GetInt32(194);
            this.Pattern4DiagDefLbrRFMSID = this._pattern4DiagDefLbrRFMSID;
            this._pattern4OBIInc = rs.GetDouble(195);
            this.Pattern4OBIInc = this._pattern4OBIInc;
            this._pattern4OBIDiagInc = rs.GetDouble(196);
            this.Pattern4OBIDiagInc = this._pattern4OBIDiagInc;
            // Pattern 5 starts at 157 + 10 × 4 = 197, so its DefLbrRFMSID is at 200 and its
            // DiagDefLbrRFMSID at 204.
            this._pattern5Name = Utilities.EvalStringIgnoreTab(rs.GetString(197));
            this.Pattern5Name = this._pattern5Name;
            this._pattern5Inc = rs.GetDouble(198);
            this.Pattern5Inc = this._pattern5Inc;
            this._pattern5DefLbr = rs.GetDouble(199);
            this.Pattern5DefLbr = this._pattern5DefLbr;
            this._pattern5DefLbrRFMSID = rs.GetInt32(200);
            this.Pattern5DefLbrRFMSID = this._pattern5DefLbrRFMSID;
            this._pattern5DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(201));
            this.Pattern5DiagName = this._pattern5DiagName;
            this._pattern5DiagInc = rs.GetDouble(202);
            this.Pattern5DiagInc = this._pattern5DiagInc;
            this._pattern5DiagDefLbr = rs.GetDouble(203);
            this.Pattern5DiagDefLbr = this._pattern5DiagDefLbr;
            this._pattern5DiagDefLbrRFMSID = rs.GetInt32(204);
            this.Pattern5DiagDefLbrRFMSID = this._pattern5DiagDefLbrRFMSID;
            this._pattern5OBIInc = rs.GetDouble(205);
            this.Pattern5OBIInc = this._pattern5OBIInc;
            this._pattern5OBIDiagInc = rs.GetDouble(206);
            this.Pattern5OBIDiagInc = this._pattern5OBIDiagInc;
            this._pattern6Name = Utilities.EvalStringIgnoreTab(rs.GetString(207));
            this.Pattern6Name = this._pattern6Name;
            this._pattern6Inc = rs.GetDouble(208);
            this.Pattern6Inc = this._pattern6Inc;
            this._pattern6DefLbr = rs.GetDouble(209);
            this.Pattern6DefLbr = this._pattern6DefLbr;
            this._pattern6DefLbrRFMSID = rs.GetInt32(210);
            this.Pattern6DefLbrRFMSID = this._pattern6DefLbrRFMSID;
            this._pattern6DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(211));
            this.Pattern6DiagName = this._pattern6DiagName;
            this._pattern6DiagInc = rs.GetDouble(212);
            this.Pattern6DiagInc = this._pattern6DiagInc;
            this._pattern6DiagDefLbr = rs.GetDouble(213);
            this.Pattern6DiagDefLbr = this._pattern6DiagDefLbr;
            this._pattern6DiagDefLbrRFMSID = rs.GetInt32(214);
            this.Pattern6DiagDefLbrRFMSID = this._pattern6DiagDefLbrRFMSID;
            this._pattern6OBIInc = rs.GetDouble(215);
            this.Pattern6OBIInc = this._pattern6OBIInc;
            this._pattern6OBIDiagInc = rs.GetDouble(216);
            this.Pattern6OBIDiagInc = this._pattern6OBIDiagInc;
            this._pattern7Name = Utilities.EvalStringIgnoreTab(rs.GetString(217));
            this.Pattern7Name = this._pattern7Name;
            this._pattern7Inc = rs.GetDouble(218);
            this.Pattern7Inc = this._pattern7Inc;
            this._pattern7DefLbr = rs.GetDouble(219);
            this.Pattern7DefLbr = this._pattern7DefLbr;
            this._pattern7DefLbrRFMSID = rs.GetInt32(220);
            this.Pattern7DefLbrRFMSID = this._pattern7DefLbrRFMSID;
            this._pattern7DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(221));
            this.Pattern7DiagName = this._pattern7DiagName;
            this._pattern7DiagInc = rs.GetDouble(222);
            this.Pattern7DiagInc = this._pattern7DiagInc;
            this._pattern7DiagDefLbr = rs.GetDouble(223);
            this.Pattern7DiagDefLbr = this._pattern7DiagDefLbr;
            this._pattern7DiagDefLbrRFMSID = rs.GetInt32(224);
            this.Pattern7DiagDefLbrRFMSID = this._pattern7DiagDefLbrRFMSID;
            this._pattern7OBIInc = rs.GetDouble(225);
            this.Pattern7OBIInc = this._pattern7OBIInc;
            this._pattern7OBIDiagInc = rs.GetDouble(226);
            this.Pattern7OBIDiagInc = this._pattern7OBIDiagInc;
            this._pattern8Name = Utilities.EvalStringIgnoreTab(rs.GetString(227));
            this.Pattern8Name = this._pattern8Name;
            this._pattern8Inc = rs.GetDouble(228);
            this.Pattern8Inc = this._pattern8Inc;
            this._pattern8DefLbr = rs.GetDouble(229);
            this.Pattern8DefLbr = this._pattern8DefLbr;
            this._pattern8DefLbrRFMSID = rs.GetInt32(230);
            this.Pattern8DefLbrRFMSID = this._pattern8DefLbrRFMSID;
            this._pattern8DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(231));
            this.Pattern8DiagName = this._pattern8DiagName;
            this._pattern8DiagInc = rs.GetDouble(232);
            this.Pattern8DiagInc = this._pattern8DiagInc;
            this._pattern8DiagDefLbr = rs.GetDouble(233);
            this.Pattern8DiagDefLbr = this._pattern8DiagDefLbr;
            this._pattern8DiagDefLbrRFMSID = rs.GetInt32(234);
            this.Pattern8DiagDefLbrRFMSID = this._pattern8DiagDefLbrRFMSID;
            this._pattern8OBIInc = rs.GetDouble(235);
            this.Pattern8OBIInc = this._pattern8OBIInc;
            this._pattern8OBIDiagInc = rs.GetDouble(236);
            this.Pattern8OBIDiagInc = this._pattern8OBIDiagInc;
            this._pattern9Name = Utilities.EvalStringIgnoreTab(rs.GetString(237));
            this.Pattern9Name = this._pattern9Name;
            this._pattern9Inc = rs.GetDouble(238);
            this.Pattern9Inc = this._pattern9Inc;
            this._pattern9DefLbr = rs.GetDouble(239);
            this.Pattern9DefLbr = this._pattern9DefLbr;
            this._pattern9DefLbrRFMSID = rs.GetInt32(240);
            this.Pattern9DefLbrRFMSID = this._pattern9DefLbrRFMSID;
            this._pattern9DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(241));
            this.Pattern9DiagName = this._pattern9DiagName;
            this._pattern9DiagInc = rs.GetDouble(242);
            this.Pattern9DiagInc = this._pattern9DiagInc;
            this._pattern9DiagDefLbr = rs.GetDouble(243);
            this.Pattern9DiagDefLbr = this._pattern9DiagDefLbr;
            this._pattern9DiagDefLbrRFMSID = rs.GetInt32(244);
            this.Pattern9DiagDefLbrRFMSID = this._pattern9DiagDefLbrRFMSID;
            this._pattern9OBIInc = rs.GetDouble(245);
            this.Pattern9OBIInc = this._pattern9OBIInc;
            this._pattern9OBIDiagInc = rs.GetDouble(246);
            this.Pattern9OBIDiagInc = this._pattern9OBIDiagInc;
            // Pattern 10's two ints are at 247 + 3 = 250 and 247 + 7 = 254.
            this._pattern10Name = Utilities.EvalStringIgnoreTab(rs.GetString(247));
            this.Pattern10Name = this._pattern10Name;
            this._pattern10Inc = rs.GetDouble(248);
            this.Pattern10Inc = this._pattern10Inc;
            this._pattern10DefLbr = rs.GetDouble(249);
            this.Pattern10DefLbr = this._pattern10DefLbr;
            this._pattern10DefLbrRFMSID = rs.GetInt32(250);
            this.Pattern10DefLbrRFMSID = this._pattern10DefLbrRFMSID;
            this._pattern10DiagName = Utilities.EvalStringIgnoreTab(rs.GetString(251));
            this.Pattern10DiagName = this._pattern10DiagName;
            this._pattern10DiagInc = rs.GetDouble(252);
            this.Pattern10DiagInc = this._pattern10DiagInc;
            this._pattern10DiagDefLbr = rs.GetDouble(253);
            this.Pattern10DiagDefLbr = this._pattern10DiagDefLbr;
            this._pattern10DiagDefLbrRFMSID = rs.GetInt32(254);
            this.Pattern10DiagDefLbrRFMSID = this._pattern10DiagDefLbrRFMSID;
            this._pattern10OBIInc = rs.GetDouble(255);
            this.Pattern10OBIInc = this._pattern10OBIInc;
            // Pattern 10's OBIDiagInc at 256 = 247 + 9 is the last pattern column. Ordinal 257
            // belongs to the audit data.
            this._pattern10OBIDiagInc = rs.GetDouble(256);
            this.Pattern10OBIDiagInc = this._pattern10OBIDiagInc;
            // The audit columns close the row at 257 to 260. The user names go through GetString
            // and must be non-null. The timestamps are read through SqlHelper.GetNullableDate,
            // which receives the reader and the ordinal instead of calling a typed getter here.
            this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(257));
            // InsertedBy at 257 is a plain GetString read, so this column cannot be NULL even
            // though the timestamp next to it is read through a nullable path.
            this.InsertedBy = this._insertedBy;
            // How a NULL at 258 is turned into a value, and which type is returned, is decided
            // inside SqlHelper.GetNullableDate. The backing field holds whatever that helper
            // returns.
            this._insertedDateTime = SqlHelper.GetNullableDate(rs, 258);
            this.InsertedDateTime = this._insertedDateTime;
            // LastChangedBy at 259 has the same rules as InsertedBy: a non-null character column
            // passed through EvalStringIgnoreTab.
            this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(259));
            this.LastChangedBy = this._lastChangedBy;
            // Ordinal 260 is the highest read. Extra columns after it in the query are never
            // looked at, but any column inserted before it shifts this read and all earlier reads
            // past the insertion point.
            this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 260);
            // Init returns without calling Read, Close or Dispose on rs. The caller still owns the
            // reader and decides whether to move to the next row or release it.
            this.LastChangedDateTime = this._lastChangedDateTime;
        }
    }
}
