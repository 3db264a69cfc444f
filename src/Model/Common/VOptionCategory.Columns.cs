/*
 * Holds the database names and limits for the VOptionCategory model: the table name, one
 * column-name string for each of its 261 columns, length limits for its text columns, and
 * BASE_QUERY, a SELECT that lists all 261 columns from [dbo].[VOptionCategory]. The CN_ fields and
 * the query list the columns in the same order, so a column's 0-based position in the CN_ list is
 * its ordinal in any reader built from BASE_QUERY. The query text is written out by hand and is
 * not built from the CN_ fields, so adding, renaming or removing a column means editing both
 * places in step. BASE_QUERY ends with a space after the WITH(NOLOCK) table hint, so a WHERE or
 * ORDER BY clause can be appended directly. The NOLOCK hint makes SQL Server read without taking
 * shared locks. All members here are static, so every instance of the partial class shares them.
 */
#region

using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using NLog;
using Zenlavo.Model;

#endregion

namespace Zenlavo.Model.Common
{
    ///<summary>
    ///<Description: Model for Table VOptionCategory>
    /// </summary>
    public partial class VOptionCategory : AbstractModel
    {
        // Logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptionCategory).FullName);

        /// <summary>
        /// Holds the bare table name, with no schema or brackets, while BASE_QUERY spells out
        /// [dbo].[VOptionCategory] itself. Changing this value does not change the query text, and
        /// SQL built from this value alone carries no schema prefix.
        /// </summary>
        public static readonly string TABLE = "VOptionCategory";

        /// <summary>
        /// Each CN_ value is its field name with the CN_ prefix removed; for example,
        /// CN_OptionCategoryID holds "OptionCategoryID". The fields are static readonly rather than
        /// const, so they cannot serve as switch case labels or attribute arguments. Their values
        /// are read at run time instead of being copied into callers when those are compiled.
        /// OptionCategoryID is first in the list and in the query, at ordinal 0.
        /// </summary>
        public static readonly string CN_OptionCategoryID = "OptionCategoryID";
        /// <summary>
        /// Ordinal 1 in BASE_QUERY. It has no size constant below, so this class gives no length
        /// for it.
        /// </summary>
        public static readonly string CN_ProjectID = "ProjectID";
        /// <summary>
        /// Ordinal 2. The only product-code length below is RFMSPRODUCTCODE_SIZE, which is 21. It
        /// uses an RFMS prefix instead of ZENLAVO, so a search on this column's name will not find
        /// its limit.
        /// </summary>
        public static readonly string CN_ZENLAVOProductCode = "ZENLAVOProductCode";
        /// <summary>
        /// CategoryName is at ordinal 3 with a length of 30, and CategoryType is at ordinal 4 with
        /// a length of 10.
        /// </summary>
        public static readonly string CN_CategoryName = "CategoryName";
        public static readonly string CN_CategoryType = "CategoryType";
        /// <summary>
        /// Participation at ordinal 5 is a single column, separate from the PRTCPTNA to PRTCPTN30
        /// block and from the OEPrtcptn group further down. None of these three has a size
        /// constant.
        /// </summary>
        public static readonly string CN_Participation = "Participation";
        /// <summary>
        /// DesignFee, SFIncrease and DiagSFIncrease take ordinals 6, 7 and 8.
        /// </summary>
        public static readonly string CN_DesignFee = "DesignFee";
        public static readonly string CN_SFIncrease = "SFIncrease";
        public static readonly string CN_DiagSFIncrease = "DiagSFIncrease";
        /// <summary>
        /// DiagDefaultLabor at ordinal 9 and DefaultLabor at ordinal 17 are separate columns. Each
        /// is followed by its own ID column.
        /// </summary>
        public static readonly string CN_DiagDefaultLabor = "DiagDefaultLabor";
        /// <summary>
        /// The word order here is Diag, Def, ZENLAVO, LaborID, while the non-Diag ID column at
        /// ordinal 18 is ZENLAVODefLaborID, with ZENLAVO before Def. Copying one name pattern to
        /// make the other gives a column that does not exist.
        /// </summary>
        public static readonly string CN_DiagDefZENLAVOLaborID = "DiagDefZENLAVOLaborID";
        /// <summary>
        /// DiagOBIIncrease is at ordinal 11.
        /// </summary>
        public static readonly string CN_DiagOBIIncrease = "DiagOBIIncrease";
        /// <summary>
        /// OBIStdGP and OBIUpgGP take ordinals 12 and 13. OBIStdGP is the only Std entry for OBI;
        /// the numbered OBIGP block further down starts at OBIGPA and has no Std member.
        /// </summary>
        public static readonly string CN_OBIStdGP = "OBIStdGP";
        public static readonly string CN_OBIUpgGP = "OBIUpgGP";
        /// <summary>
        /// Tax and TaxPercent are two columns, at ordinals 14 and 15, with no size constants.
        /// </summary>
        public static readonly string CN_Tax = "Tax";
        public static readonly string CN_TaxPercent = "TaxPercent";
        /// <summary>
        /// DefaultGP, DefaultLabor and ZENLAVODefLaborID take ordinals 16, 17 and 18.
        /// </summary>
        public static readonly string CN_DefaultGP = "DefaultGP";
        public static readonly string CN_DefaultLabor = "DefaultLabor";
        public static readonly string CN_ZENLAVODefLaborID = "ZENLAVODefLaborID";
        /// <summary>
        /// UserInstalled is at ordinal 19, the last column before the grout and group block.
        /// </summary>
        public static readonly string CN_UserInstalled = "UserInstalled";
        /// <summary>
        /// Grout at ordinal 20 is a single column, distinct from the four ZENLAVOGrout name and ID
        /// pairs and from GroutPC.
        /// </summary>
        public static readonly string CN_Grout = "Grout";
        /// <summary>
        /// The group block is 32 columns: GrpStd at ordinal 21, GrpA at ordinal 22, then Grp1 to
        /// Grp30. Each of the 32 has a length of 20 in the sizes below.
        /// </summary>
        public static readonly string CN_GrpStd = "GrpStd";
        public static readonly string CN_GrpA = "GrpA";
        /// <summary>
        /// GrpN sits at ordinal N + 22. For example, Grp1 is at 23 and Grp10 is at 32.
        /// </summary>
        public static readonly string CN_Grp1 = "Grp1";
        public static readonly string CN_Grp2 = "Grp2";
        public static readonly string CN_Grp3 = "Grp3";
        public static readonly string CN_Grp4 = "Grp4";
        public static readonly string CN_Grp5 = "Grp5";
        public static readonly string CN_Grp6 = "Grp6";
        public static readonly string CN_Grp7 = "Grp7";
        public static readonly string CN_Grp8 = "Grp8";
        public static readonly string CN_Grp9 = "Grp9";
        public static readonly string CN_Grp10 = "Grp10";
        public static readonly string CN_Grp11 = "Grp11";
        public static readonly string CN_Grp12 = "Grp12";
        public static readonly string CN_Grp13 = "Grp13";
        public static readonly string CN_Grp14 = "Grp14";
        public static readonly string CN_Grp15 = "Grp15";
        public static readonly string CN_Grp16 = "Grp16";
        public static readonly string CN_Grp17 = "Grp17";
        public static readonly string CN_Grp18 = "Grp18";
        public static readonly string CN_Grp19 = "Grp19";
        public static readonly string CN_Grp20 = "Grp20";
        public static readonly string CN_Grp21 = "Grp21";
        public static readonly string CN_Grp22 = "Grp22";
        public static readonly string CN_Grp23 = "Grp23";
        public static readonly string CN_Grp24 = "Grp24";
        public static readonly string CN_Grp25 = "Grp25";
        public static readonly string CN_Grp26 = "Grp26";
        public static readonly string CN_Grp27 = "Grp27";
        public static readonly string CN_Grp28 = "Grp28";
        public static readonly string CN_Grp29 = "Grp29";
        /// <summary>
        /// Grp30 closes the group block at ordinal 52. The first grout pair follows at ordinals 53
        /// and 54.
        /// </summary>
        public static readonly string CN_Grp30 = "Grp30";
        /// <summary>
        /// Grout comes in four name and ID pairs: ZENLAVOGrout, then ZENLAVOGrout2 to
        /// ZENLAVOGrout4. The unnumbered pair is the first one, and there is no ZENLAVOGrout1.
        /// </summary>
        public static readonly string CN_ZENLAVOGrout = "ZENLAVOGrout";
        /// <summary>
        /// ZENLAVOGroutID is at ordinal 54, right after its name column. None of the grout ID
        /// columns has a size constant, so only the name half of each pair has a length here.
        /// </summary>
        public static readonly string CN_ZENLAVOGroutID = "ZENLAVOGroutID";
        /// <summary>
        /// The OBIGP block is 31 columns: OBIGPA at ordinal 55, then OBIGP1 to OBIGP30. Unlike the
        /// group block there is no Std entry, and none of these columns has a size constant.
        /// </summary>
        public static readonly string CN_OBIGPA = "OBIGPA";
        /// <summary>
        /// OBIGPN sits at ordinal N + 55. For example, OBIGP1 is at 56 and OBIGP30 is at 85.
        /// </summary>
        public static readonly string CN_OBIGP1 = "OBIGP1";
        public static readonly string CN_OBIGP2 = "OBIGP2";
        public static readonly string CN_OBIGP3 = "OBIGP3";
        public static readonly string CN_OBIGP4 = "OBIGP4";
        public static readonly string CN_OBIGP5 = "OBIGP5";
        public static readonly string CN_OBIGP6 = "OBIGP6";
        public static readonly string CN_OBIGP7 = "OBIGP7";
        public static readonly string CN_OBIGP8 = "OBIGP8";
        public static readonly string CN_OBIGP9 = "OBIGP9";
        public static readonly string CN_OBIGP10 = "OBIGP10";
        public static readonly string CN_OBIGP11 = "OBIGP11";
        public static readonly string CN_OBIGP12 = "OBIGP12";
        public static readonly string CN_OBIGP13 = "OBIGP13";
        public static readonly string CN_OBIGP14 = "OBIGP14";
        public static readonly string CN_OBIGP15 = "OBIGP15";
        public static readonly string CN_OBIGP16 = "OBIGP16";
        public static readonly string CN_OBIGP17 = "OBIGP17";
        public static readonly string CN_OBIGP18 = "OBIGP18";
        public static readonly string CN_OBIGP19 = "OBIGP19";
        public static readonly string CN_OBIGP20 = "OBIGP20";
        public static readonly string CN_OBIGP21 = "OBIGP21";
        public static readonly string CN_OBIGP22 = "OBIGP22";
        public static readonly string CN_OBIGP23 = "OBIGP23";
        public static readonly string CN_OBIGP24 = "OBIGP24";
        public static readonly string CN_OBIGP25 = "OBIGP25";
        public static readonly string CN_OBIGP26 = "OBIGP26";
        public static readonly string CN_OBIGP27 = "OBIGP27";
        public static readonly string CN_OBIGP28 = "OBIGP28";
        public static readonly string CN_OBIGP29 = "OBIGP29";
        /// <summary>
        /// OBIGP30 closes the OBIGP block at ordinal 85.
        /// </summary>
        public static readonly string CN_OBIGP30 = "OBIGP30";
        /// <summary>
        /// The PRTCPTN block follows the same A-then-1-to-30 shape as OBIGP: 31 columns starting
        /// with PRTCPTNA at ordinal 86.
        /// </summary>
        public static readonly string CN_PRTCPTNA = "PRTCPTNA";
        /// <summary>
        /// PRTCPTNN sits at ordinal N + 86. For example, PRTCPTN5 is at 91.
        /// </summary>
        public static readonly string CN_PRTCPTN1 = "PRTCPTN1";
        public static readonly string CN_PRTCPTN2 = "PRTCPTN2";
        public static readonly string CN_PRTCPTN3 = "PRTCPTN3";
        public static readonly string CN_PRTCPTN4 = "PRTCPTN4";
        public static readonly string CN_PRTCPTN5 = "PRTCPTN5";
        public static readonly string CN_PRTCPTN6 = "PRTCPTN6";
        public static readonly string CN_PRTCPTN7 = "PRTCPTN7";
        public static readonly string CN_PRTCPTN8 = "PRTCPTN8";
        public static readonly string CN_PRTCPTN9 = "PRTCPTN9";
        public static readonly string CN_PRTCPTN10 = "PRTCPTN10";
        public static readonly string CN_PRTCPTN11 = "PRTCPTN11";
        public static readonly string CN_PRTCPTN12 = "PRTCPTN12";
        public static readonly string CN_PRTCPTN13 = "PRTCPTN13";
        public static readonly string CN_PRTCPTN14 = "PRTCPTN14";
        public static readonly string CN_PRTCPTN15 = "PRTCPTN15";
        public static readonly string CN_PRTCPTN16 = "PRTCPTN16";
        public static readonly string CN_PRTCPTN17 = "PRTCPTN17";
        public static readonly string CN_PRTCPTN18 = "PRTCPTN18";
        public static readonly string CN_PRTCPTN19 = "PRTCPTN19";
        public static readonly string CN_PRTCPTN20 = "PRTCPTN20";
        public static readonly string CN_PRTCPTN21 = "PRTCPTN21";
        public static readonly string CN_PRTCPTN22 = "PRTCPTN22";
        public static readonly string CN_PRTCPTN23 = "PRTCPTN23";
        public static readonly string CN_PRTCPTN24 = "PRTCPTN24";
        public static readonly string CN_PRTCPTN25 = "PRTCPTN25";
        public static readonly string CN_PRTCPTN26 = "PRTCPTN26";
        public static readonly string CN_PRTCPTN27 = "PRTCPTN27";
        public static readonly string CN_PRTCPTN28 = "PRTCPTN28";
        public static readonly string CN_PRTCPTN29 = "PRTCPTN29";
        /// <summary>
        /// PRTCPTN30 closes the block at ordinal 116.
        /// </summary>
        public static readonly string CN_PRTCPTN30 = "PRTCPTN30";
        /// <summary>
        /// These continue the grout pairs started by ZENLAVOGrout and ZENLAVOGroutID. Each name
        /// column has an 80-character limit in the sizes below.
        /// </summary>
        public static readonly string CN_ZENLAVOGrout2 = "ZENLAVOGrout2";
        /// <summary>
        /// These three pairs take ordinals 117 to 122, with the name before the ID in each pair.
        /// ZENLAVOGrout2 is at 117 and ZENLAVOGrout4ID is at 122. The first pair sits far earlier,
        /// at 53 and 54, so the four pairs are not adjacent in the column order.
        /// </summary>
        public static readonly string CN_ZENLAVOGrout2ID = "ZENLAVOGrout2ID";
        public static readonly string CN_ZENLAVOGrout3 = "ZENLAVOGrout3";
        public static readonly string CN_ZENLAVOGrout3ID = "ZENLAVOGrout3ID";
        public static readonly string CN_ZENLAVOGrout4 = "ZENLAVOGrout4";
        public static readonly string CN_ZENLAVOGrout4ID = "ZENLAVOGrout4ID";
        /// <summary>
        /// OECatNote is at ordinal 123 and has a length of 75.
        /// </summary>
        public static readonly string CN_OECatNote = "OECatNote";
        /// <summary>
        /// EstInstallDate is at ordinal 124 and has a length of 9. InsertedDateTime and
        /// LastChangedDateTime have no size entry.
        /// </summary>
        public static readonly string CN_EstInstallDate = "EstInstallDate";
        /// <summary>
        /// BASE_QUERY selects this column like any other, at ordinal 125. Dropping it from the
        /// query shifts the ordinal of every later column down by one.
        /// </summary>
        public static readonly string CN_UnusedString = "UnusedString";
        /// <summary>
        /// OEPrtcptn, OEPrtcptnRFMSID and OEPrtcptnProduct take ordinals 126 to 128. Only the
        /// Product column has a size, 80.
        /// </summary>
        public static readonly string CN_OEPrtcptn = "OEPrtcptn";
        public static readonly string CN_OEPrtcptnRFMSID = "OEPrtcptnRFMSID";
        public static readonly string CN_OEPrtcptnProduct = "OEPrtcptnProduct";
        /// <summary>
        /// GroutPC is at ordinal 129, and its size of 2 is the smallest in this class.
        /// </summary>
        public static readonly string CN_GroutPC = "GroutPC";
        /// <summary>
        /// The three Standard columns take ordinals 130 to 132.
        /// </summary>
        public static readonly string CN_StandardPricingMethod = "StandardPricingMethod";
        public static readonly string CN_StandardDeductMethod = "StandardDeductMethod";
        public static readonly string CN_StandardDeductPercent = "StandardDeductPercent";
        /// <summary>
        /// OELabor, ProdCatID, IndependentCat and WasteIncrease take ordinals 133 to 136.
        /// </summary>
        public static readonly string CN_OELabor = "OELabor";
        public static readonly string CN_ProdCatID = "ProdCatID";
        public static readonly string CN_IndependentCat = "IndependentCat";
        public static readonly string CN_WasteIncrease = "WasteIncrease";
        /// <summary>
        /// All ten TU names come first, then all ten TU unit types; the two lists are not
        /// interleaved. TUNName sits at ordinal N + 136, so TU1Name is at 137 and TU10Name is at
        /// 146. Each name has a length of 15.
        /// </summary>
        public static readonly string CN_TU1Name = "TU1Name";
        public static readonly string CN_TU2Name = "TU2Name";
        public static readonly string CN_TU3Name = "TU3Name";
        public static readonly string CN_TU4Name = "TU4Name";
        public static readonly string CN_TU5Name = "TU5Name";
        public static readonly string CN_TU6Name = "TU6Name";
        public static readonly string CN_TU7Name = "TU7Name";
        public static readonly string CN_TU8Name = "TU8Name";
        public static readonly string CN_TU9Name = "TU9Name";
        public static readonly string CN_TU10Name = "TU10Name";
        /// <summary>
        /// TUNUnitType sits at ordinal N + 146. The matching name and unit type for one index are
        /// ten columns apart; for example, TU3Name is at 139 and TU3UnitType is at 149. Each unit
        /// type has a length of 5.
        /// </summary>
        public static readonly string CN_TU1UnitType = "TU1UnitType";
        public static readonly string CN_TU2UnitType = "TU2UnitType";
        public static readonly string CN_TU3UnitType = "TU3UnitType";
        public static readonly string CN_TU4UnitType = "TU4UnitType";
        public static readonly string CN_TU5UnitType = "TU5UnitType";
        public static readonly string CN_TU6UnitType = "TU6UnitType";
        public static readonly string CN_TU7UnitType = "TU7UnitType";
        public static readonly string CN_TU8UnitType = "TU8UnitType";
        public static readonly string CN_TU9UnitType = "TU9UnitType";
        public static readonly string CN_TU10UnitType = "TU10UnitType";
        /// <summary>
        /// Each of the ten pattern blocks has the same ten columns in the same order: Name, Inc,
        /// DefLbr, DefLbrRFMSID, DiagName, DiagInc, DiagDefLbr, DiagDefLbrRFMSID, OBIInc,
        /// OBIDiagInc. Block k starts at ordinal 157 + 10 × (k − 1). For example, Pattern3DiagInc
        /// is at 157 + 20 + 5 = 182.
        /// </summary>
        public static readonly string CN_Pattern1Name = "Pattern1Name";
        /// <summary>
        /// The offsets within a block run from 0 to 9. Inc is at offset 1, DefLbr at 2 and
        /// DefLbrRFMSID at 3.
        /// </summary>
        public static readonly string CN_Pattern1Inc = "Pattern1Inc";
        public static readonly string CN_Pattern1DefLbr = "Pattern1DefLbr";
        public static readonly string CN_Pattern1DefLbrRFMSID = "Pattern1DefLbrRFMSID";
        /// <summary>
        /// DiagName at offset 4 has the same length of 30 as Name. The other eight columns in the
        /// block have no size constant.
        /// </summary>
        public static readonly string CN_Pattern1DiagName = "Pattern1DiagName";
        public static readonly string CN_Pattern1DiagInc = "Pattern1DiagInc";
        public static readonly string CN_Pattern1DiagDefLbr = "Pattern1DiagDefLbr";
        public static readonly string CN_Pattern1DiagDefLbrRFMSID = "Pattern1DiagDefLbrRFMSID";
        /// <summary>
        /// OBIInc and OBIDiagInc are always the last two columns of a block, at offsets 8 and 9.
        /// Pattern1OBIDiagInc is therefore at ordinal 166.
        /// </summary>
        public static readonly string CN_Pattern1OBIInc = "Pattern1OBIInc";
        public static readonly string CN_Pattern1OBIDiagInc = "Pattern1OBIDiagInc";
        /// <summary>
        /// Pattern2 starts at ordinal 167. Adding a column to one block but not the others breaks
        /// the fixed 10-column stride that every later ordinal depends on.
        /// </summary>
        public static readonly string CN_Pattern2Name = "Pattern2Name";
        public static readonly string CN_Pattern2Inc = "Pattern2Inc";
        public static readonly string CN_Pattern2DefLbr = "Pattern2DefLbr";
        public static readonly string CN_Pattern2DefLbrRFMSID = "Pattern2DefLbrRFMSID";
        public static readonly string CN_Pattern2DiagName = "Pattern2DiagName";
        public static readonly string CN_Pattern2DiagInc = "Pattern2DiagInc";
        public static readonly string CN_Pattern2DiagDefLbr = "Pattern2DiagDefLbr";
        public static readonly string CN_Pattern2DiagDefLbrRFMSID = "Pattern2DiagDefLbrRFMSID";
        public static readonly string CN_Pattern2OBIInc = "Pattern2OBIInc";
        public static readonly string CN_Pattern2OBIDiagInc = "Pattern2OBIDiagInc";
        public static readonly string CN_Pattern3Name = "Pattern3Name";
        public static readonly string CN_Pattern3Inc = "Pattern3Inc";
        public static readonly string CN_Pattern3DefLbr = "Pattern3DefLbr";
        public static readonly string CN_Pattern3DefLbrRFMSID = "Pattern3DefLbrRFMSID";
        public static readonly string CN_Pattern3DiagName = "Pattern3DiagName";
        public static readonly string CN_Pattern3DiagInc = "Pattern3DiagInc";
        public static readonly string CN_Pattern3DiagDefLbr = "Pattern3DiagDefLbr";
        public static readonly string CN_Pattern3DiagDefLbrRFMSID = "Pattern3DiagDefLbrRFMSID";
        public static readonly string CN_Pattern3OBIInc = "Pattern3OBIInc";
        public static readonly string CN_Pattern3OBIDiagInc = "Pattern3OBIDiagInc";
        public static readonly string CN_Pattern4Name = "Pattern4Name";
        public static readonly string CN_Pattern4Inc = "Pattern4Inc";
        public static readonly string CN_Pattern4DefLbr = "Pattern4DefLbr";
        public static readonly string CN_Pattern4DefLbrRFMSID = "Pattern4DefLbrRFMSID";
        public static readonly string CN_Pattern4DiagName = "Pattern4DiagName";
        public static readonly string CN_Pattern4DiagInc = "Pattern4DiagInc";
        public static readonly string CN_Pattern4DiagDefLbr = "Pattern4DiagDefLbr";
        public static readonly string CN_Pattern4DiagDefLbrRFMSID = "Pattern4DiagDefLbrRFMSID";
        public static readonly string CN_Pattern4OBIInc = "Pattern4OBIInc";
        public static readonly string CN_Pattern4OBIDiagInc = "Pattern4OBIDiagInc";
        public static readonly string CN_Pattern5Name = "Pattern5Name";
        public static readonly string CN_Pattern5Inc = "Pattern5Inc";
        public static readonly string CN_Pattern5DefLbr = "Pattern5DefLbr";
        public static readonly string CN_Pattern5DefLbrRFMSID = "Pattern5DefLbrRFMSID";
        public static readonly string CN_Pattern5DiagName = "Pattern5DiagName";
        public static readonly string CN_Pattern5DiagInc = "Pattern5DiagInc";
        public static readonly string CN_Pattern5DiagDefLbr = "Pattern5DiagDefLbr";
        public static readonly string CN_Pattern5DiagDefLbrRFMSID = "Pattern5DiagDefLbrRFMSID";
        public static readonly string CN_Pattern5OBIInc = "Pattern5OBIInc";
        public static readonly string CN_Pattern5OBIDiagInc = "Pattern5OBIDiagInc";
        public static readonly string CN_Pattern6Name = "Pattern6Name";
        public static readonly string CN_Pattern6Inc = "Pattern6Inc";
        public static readonly string CN_Pattern6DefLbr = "Pattern6DefLbr";
        public static readonly string CN_Pattern6DefLbrRFMSID = "Pattern6DefLbrRFMSID";
        public static readonly string CN_Pattern6DiagName = "Pattern6DiagName";
        public static readonly string CN_Pattern6DiagInc = "Pattern6DiagInc";
        public static readonly string CN_Pattern6DiagDefLbr = "Pattern6DiagDefLbr";
        public static readonly string CN_Pattern6DiagDefLbrRFMSID = "Pattern6DiagDefLbrRFMSID";
        public static readonly string CN_Pattern6OBIInc = "Pattern6OBIInc";
        public static readonly string CN_Pattern6OBIDiagInc = "Pattern6OBIDiagInc";
        public static readonly string CN_Pattern7Name = "Pattern7Name";
        public static readonly string CN_Pattern7Inc = "Pattern7Inc";
        public static readonly string CN_Pattern7DefLbr = "Pattern7DefLbr";
        public static readonly string CN_Pattern7DefLbrRFMSID = "Pattern7DefLbrRFMSID";
        public static readonly string CN_Pattern7DiagName = "Pattern7DiagName";
        public static readonly string CN_Pattern7DiagInc = "Pattern7DiagInc";
        public static readonly string CN_Pattern7DiagDefLbr = "Pattern7DiagDefLbr";
        public static readonly string CN_Pattern7DiagDefLbrRFMSID = "Pattern7DiagDefLbrRFMSID";
        public static readonly string CN_Pattern7OBIInc = "Pattern7OBIInc";
        public static readonly string CN_Pattern7OBIDiagInc = "Pattern7OBIDiagInc";
        public static readonly string CN_Pattern8Name = "Pattern8Name";
        public static readonly string CN_Pattern8Inc = "Pattern8Inc";
        public static readonly string CN_Pattern8DefLbr = "Pattern8DefLbr";
        public static readonly string CN_Pattern8DefLbrRFMSID = "Pattern8DefLbrRFMSID";
        public static readonly string CN_Pattern8DiagName = "Pattern8DiagName";
        public static readonly string CN_Pattern8DiagInc = "Pattern8DiagInc";
        public static readonly string CN_Pattern8DiagDefLbr = "Pattern8DiagDefLbr";
        public static readonly string CN_Pattern8DiagDefLbrRFMSID = "Pattern8DiagDefLbrRFMSID";
        public static readonly string CN_Pattern8OBIInc = "Pattern8OBIInc";
        public static readonly string CN_Pattern8OBIDiagInc = "Pattern8OBIDiagInc";
        public static readonly string CN_Pattern9Name = "Pattern9Name";
        public static readonly string CN_Pattern9Inc = "Pattern9Inc";
        public static readonly string CN_Pattern9DefLbr = "Pattern9DefLbr";
        public static readonly string CN_Pattern9DefLbrRFMSID = "Pattern9DefLbrRFMSID";
        public static readonly string CN_Pattern9DiagName = "Pattern9DiagName";
        public static readonly string CN_Pattern9DiagInc = "Pattern9DiagInc";
        public static readonly string CN_Pattern9DiagDefLbr = "Pattern9DiagDefLbr";
        public static readonly string CN_Pattern9DiagDefLbrRFMSID = "Pattern9DiagDefLbrRFMSID";
        public static readonly string CN_Pattern9OBIInc = "Pattern9OBIInc";
        public static readonly string CN_Pattern9OBIDiagInc = "Pattern9OBIDiagInc";
        /// <summary>
        /// Pattern10 is the last block, at ordinals 247 to 256.
        /// </summary>
        public static readonly string CN_Pattern10Name = "Pattern10Name";
        public static readonly string CN_Pattern10Inc = "Pattern10Inc";
        public static readonly string CN_Pattern10DefLbr = "Pattern10DefLbr";
        public static readonly string CN_Pattern10DefLbrRFMSID = "Pattern10DefLbrRFMSID";
        public static readonly string CN_Pattern10DiagName = "Pattern10DiagName";
        public static readonly string CN_Pattern10DiagInc = "Pattern10DiagInc";
        public static readonly string CN_Pattern10DiagDefLbr = "Pattern10DiagDefLbr";
        public static readonly string CN_Pattern10DiagDefLbrRFMSID = "Pattern10DiagDefLbrRFMSID";
        public static readonly string CN_Pattern10OBIInc = "Pattern10OBIInc";
        public static readonly string CN_Pattern10OBIDiagInc = "Pattern10OBIDiagInc";
        /// <summary>
        /// The four audit columns close the list: InsertedBy at 257, InsertedDateTime at 258,
        /// LastChangedBy at 259 and LastChangedDateTime at 260. Only the two By columns have a
        /// size, 100.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// LastChangedDateTime is the final column, at ordinal 260. In BASE_QUERY it is the only
        /// column followed by a space instead of a comma, so appending a column there means adding
        /// a comma before it.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// size of fields
        public static readonly int RFMSPRODUCTCODE_SIZE = 21;
        /// <summary>
        /// Most size names are the column name in capitals plus _SIZE. The exceptions are the
        /// product-code and grout limits, which use RFMS in place of ZENLAVO. Nothing in this class
        /// trims or checks values against these limits. Like the CN_ fields they are static
        /// readonly, not const.
        /// </summary>
        public static readonly int CATEGORYNAME_SIZE = 30;
        /// <summary>
        /// CategoryType has a length of 10, a third of the 30 allowed for CategoryName.
        /// </summary>
        public static readonly int CATEGORYTYPE_SIZE = 10;
        /// <summary>
        /// GrpStd, GrpA and Grp1 to Grp30 all share the length of 20, which gives 32 group size
        /// entries.
        /// </summary>
        public static readonly int GRPSTD_SIZE = 20;
        public static readonly int GRPA_SIZE = 20;
        public static readonly int GRP1_SIZE = 20;
        public static readonly int GRP2_SIZE = 20;
        public static readonly int GRP3_SIZE = 20;
        public static readonly int GRP4_SIZE = 20;
        public static readonly int GRP5_SIZE = 20;
        public static readonly int GRP6_SIZE = 20;
        public static readonly int GRP7_SIZE = 20;
        public static readonly int GRP8_SIZE = 20;
        public static readonly int GRP9_SIZE = 20;
        public static readonly int GRP10_SIZE = 20;
        public static readonly int GRP11_SIZE = 20;
        public static readonly int GRP12_SIZE = 20;
        public static readonly int GRP13_SIZE = 20;
        public static readonly int GRP14_SIZE = 20;
        public static readonly int GRP15_SIZE = 20;
        public static readonly int GRP16_SIZE = 20;
        public static readonly int GRP17_SIZE = 20;
        public static readonly int GRP18_SIZE = 20;
        public static readonly int GRP19_SIZE = 20;
        public static readonly int GRP20_SIZE = 20;
        public static readonly int GRP21_SIZE = 20;
        public static readonly int GRP22_SIZE = 20;
        public static readonly int GRP23_SIZE = 20;
        public static readonly int GRP24_SIZE = 20;
        public static readonly int GRP25_SIZE = 20;
        public static readonly int GRP26_SIZE = 20;
        public static readonly int GRP27_SIZE = 20;
        public static readonly int GRP28_SIZE = 20;
        public static readonly int GRP29_SIZE = 20;
        public static readonly int GRP30_SIZE = 20;
        /// <summary>
        /// These four 80-length limits belong to the name columns ZENLAVOGrout to ZENLAVOGrout4;
        /// here the first one is simply RFMSGROUT, with no number. Their ID partners have no entry.
        /// </summary>
        public static readonly int RFMSGROUT_SIZE = 80;
        public static readonly int RFMSGROUT2_SIZE = 80;
        public static readonly int RFMSGROUT3_SIZE = 80;
        public static readonly int RFMSGROUT4_SIZE = 80;
        /// <summary>
        /// The OECatNote column has a length of 75.
        /// </summary>
        public static readonly int OECATNOTE_SIZE = 75;
        /// <summary>
        /// The EstInstallDate column has a length of 9.
        /// </summary>
        public static readonly int ESTINSTALLDATE_SIZE = 9;
        /// <summary>
        /// The OEPrtcptnProduct column shares the 80 length of the grout names.
        /// </summary>
        public static readonly int OEPRTCPTNPRODUCT_SIZE = 80;
        /// <summary>
        /// The GroutPC column has a length of 2, the smallest limit in this class.
        /// </summary>
        public static readonly int GROUTPC_SIZE = 2;
        /// <summary>
        /// The TU name limits come first, all ten at 15, followed by the unit type limits.
        /// </summary>
        public static readonly int TU1NAME_SIZE = 15;
        public static readonly int TU2NAME_SIZE = 15;
        public static readonly int TU3NAME_SIZE = 15;
        public static readonly int TU4NAME_SIZE = 15;
        public static readonly int TU5NAME_SIZE = 15;
        public static readonly int TU6NAME_SIZE = 15;
        public static readonly int TU7NAME_SIZE = 15;
        public static readonly int TU8NAME_SIZE = 15;
        public static readonly int TU9NAME_SIZE = 15;
        public static readonly int TU10NAME_SIZE = 15;
        /// <summary>
        /// All ten TU unit type limits are 5.
        /// </summary>
        public static readonly int TU1UNITTYPE_SIZE = 5;
        public static readonly int TU2UNITTYPE_SIZE = 5;
        public static readonly int TU3UNITTYPE_SIZE = 5;
        public static readonly int TU4UNITTYPE_SIZE = 5;
        public static readonly int TU5UNITTYPE_SIZE = 5;
        public static readonly int TU6UNITTYPE_SIZE = 5;
        public static readonly int TU7UNITTYPE_SIZE = 5;
        public static readonly int TU8UNITTYPE_SIZE = 5;
        public static readonly int TU9UNITTYPE_SIZE = 5;
        public static readonly int TU10UNITTYPE_SIZE = 5;
        /// <summary>
        /// The size list pairs Name and DiagName for each pattern, while the column list puts three
        /// other columns between them. Both limits are 30 for all ten patterns.
        /// </summary>
        public static readonly int PATTERN1NAME_SIZE = 30;
        public static readonly int PATTERN1DIAGNAME_SIZE = 30;
        public static readonly int PATTERN2NAME_SIZE = 30;
        public static readonly int PATTERN2DIAGNAME_SIZE = 30;
        public static readonly int PATTERN3NAME_SIZE = 30;
        public static readonly int PATTERN3DIAGNAME_SIZE = 30;
        public static readonly int PATTERN4NAME_SIZE = 30;
        public static readonly int PATTERN4DIAGNAME_SIZE = 30;
        public static readonly int PATTERN5NAME_SIZE = 30;
        public static readonly int PATTERN5DIAGNAME_SIZE = 30;
        public static readonly int PATTERN6NAME_SIZE = 30;
        public static readonly int PATTERN6DIAGNAME_SIZE = 30;
        public static readonly int PATTERN7NAME_SIZE = 30;
        public static readonly int PATTERN7DIAGNAME_SIZE = 30;
        public static readonly int PATTERN8NAME_SIZE = 30;
        public static readonly int PATTERN8DIAGNAME_SIZE = 30;
        public static readonly int PATTERN9NAME_SIZE = 30;
        public static readonly int PATTERN9DIAGNAME_SIZE = 30;
        public static readonly int PATTERN10NAME_SIZE = 30;
        public static readonly int PATTERN10DIAGNAME_SIZE = 30;
        /// <summary>
        /// InsertedBy and LastChangedBy share the largest limit in this class, 100.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// select string
        internal static string BASE_QUERY = "" +
            "SELECT " +
            "[VOptionCategory].[OptionCategoryID]," +
            "[VOptionCategory].[ProjectID]," +
            "[VOptionCategory].[ZENLAVOProductCode]," +
            "[VOptionCategory].[CategoryName]," +
            "[VOptionCategory].[CategoryType]," +
            "[VOptionCategory].[Participation]," +
            "[VOptionCategory].[DesignFee]," +
            "[VOptionCategory].[SFIncrease]," +
            "[VOptionCategory].[DiagSFIncrease]," +
            "[VOptionCategory].[DiagDefaultLabor]," +
            "[VOptionCategory].[DiagDefZENLAVOLaborID]," +
            "[VOptionCategory].[DiagOBIIncrease]," +
            "[VOptionCategory].[OBIStdGP]," +
            "[VOptionCategory].[OBIUpgGP]," +
            "[VOptionCategory].[Tax]," +
            "[VOptionCategory].[TaxPercent]," +
            "[VOptionCategory].[DefaultGP]," +
            "[VOptionCategory].[DefaultLabor]," +
            "[VOptionCategory].[ZENLAVODefLaborID]," +
            "[VOptionCategory].[UserInstalled]," +
            "[VOptionCategory].[Grout]," +
            "[VOptionCategory].[GrpStd]," +
            "[VOptionCategory].[GrpA]," +
            "[VOptionCategory].[Grp1]," +
            "[VOptionCategory].[Grp2]," +
            "[VOptionCategory].[Grp3]," +
            "[VOptionCategory].[Grp4]," +
            "[VOptionCategory].[Grp5]," +
            "[VOptionCategory].[Grp6]," +
            "[VOptionCategory].[Grp7]," +
            "[VOptionCategory].[Grp8]," +
            "[VOptionCategory].[Grp9]," +
            "[VOptionCategory].[Grp10]," +
            "[VOptionCategory].[Grp11]," +
            "[VOptionCategory].[Grp12]," +
            "[VOptionCategory].[Grp13]," +
            "[VOptionCategory].[Grp14]," +
            "[VOptionCategory].[Grp15]," +
            "[VOptionCategory].[Grp16]," +
            "[VOptionCategory].[Grp17]," +
            "[VOptionCategory].[Grp18]," +
            "[VOptionCategory].[Grp19]," +
            "[VOptionCategory].[Grp20]," +
            "[VOptionCategory].[Grp21]," +
            "[VOptionCategory].[Grp22]," +
            "[VOptionCategory].[Grp23]," +
            "[VOptionCategory].[Grp24]," +
            "[VOptionCategory].[Grp25]," +
            "[VOptionCategory].[Grp26]," +
            "[VOptionCategory].[Grp27]," +
            "[VOptionCategory].[Grp28]," +
            "[VOptionCategory].[Grp29]," +
            "[VOptionCategory].[Grp30]," +
            "[VOptionCategory].[ZENLAVOGrout]," +
            "[VOptionCategory].[ZENLAVOGroutID]," +
            "[VOptionCategory].[OBIGPA]," +
            "[VOptionCategory].[OBIGP1]," +
            "[VOptionCategory].[OBIGP2]," +
            "[VOptionCategory].[OBIGP3]," +
            "[VOptionCategory].[OBIGP4]," +
            "[VOptionCategory].[OBIGP5]," +
            "[VOptionCategory].[OBIGP6]," +
            "[VOptionCategory].[OBIGP7]," +
            "[VOptionCategory].[OBIGP8]," +
            "[VOptionCategory].[OBIGP9]," +
            "[VOptionCategory].[OBIGP10]," +
            "[VOptionCategory].[OBIGP11]," +
            "[VOptionCategory].[OBIGP12]," +
            "[VOptionCategory].[OBIGP13]," +
            "[VOptionCategory].[OBIGP14]," +
            "[VOptionCategory].[OBIGP15]," +
            "[VOptionCategory].[OBIGP16]," +
            "[VOptionCategory].[OBIGP17]," +
            "[VOptionCategory].[OBIGP18]," +
            "[VOptionCategory].[OBIGP19]," +
            "[VOptionCategory].[OBIGP20]," +
            "[VOptionCategory].[OBIGP21]," +
            "[VOptionCategory].[OBIGP22]," +
            "[VOptionCategory].[OBIGP23]," +
            "[VOptionCategory].[OBIGP24]," +
            "[VOptionCategory].[OBIGP25]," +
            "[VOptionCategory].[OBIGP26]," +
            "[VOptionCategory].[OBIGP27]," +
            "[VOptionCategory].[OBIGP28]," +
            "[VOptionCategory].[OBIGP29]," +
            "[VOptionCategory].[OBIGP30]," +
            "[VOptionCategory].[PRTCPTNA]," +
            "[VOptionCategory].[PRTCPTN1]," +
            "[VOptionCategory].[PRTCPTN2]," +
            "[VOptionCategory].[PRTCPTN3]," +
            "[VOptionCategory].[PRTCPTN4]," +
            "[VOptionCategory].[PRTCPTN5]," +
            "[VOptionCategory].[PRTCPTN6]," +
            "[VOptionCategory].[PRTCPTN7]," +
            "[VOptionCategory].[PRTCPTN8]," +
            "[VOptionCategory].[PRTCPTN9]," +
            "[VOptionCategory].[PRTCPTN10]," +
            "[VOptionCategory].[PRTCPTN11]," +
            "[VOptionCategory].[PRTCPTN12]," +
            "[VOptionCategory].[PRTCPTN13]," +
            "[VOptionCategory].[PRTCPTN14]," +
            "[VOptionCategory].[PRTCPTN15]," +
            "[VOptionCategory].[PRTCPTN16]," +
            "[VOptionCategory].[PRTCPTN17]," +
            "[VOptionCategory].[PRTCPTN18]," +
            "[VOptionCategory].[PRTCPTN19]," +
            "[VOptionCategory].[PRTCPTN20]," +
            "[VOptionCategory].[PRTCPTN21]," +
            "[VOptionCategory].[PRTCPTN22]," +
            "[VOptionCategory].[PRTCPTN23]," +
            "[VOptionCategory].[PRTCPTN24]," +
            "[VOptionCategory].[PRTCPTN25]," +
            "[VOptionCategory].[PRTCPTN26]," +
            "[VOptionCategory].[PRTCPTN27]," +
            "[VOptionCategory].[PRTCPTN28]," +
            "[VOptionCategory].[PRTCPTN29]," +
            "[VOptionCategory].[PRTCPTN30]," +
            "[VOptionCategory].[ZENLAVOGrout2]," +
            "[VOptionCategory].[ZENLAVOGrout2ID]," +
            "[VOptionCategory].[ZENLAVOGrout3]," +
            "[VOptionCategory].[ZENLAVOGrout3ID]," +
            "[VOptionCategory].[ZENLAVOGrout4]," +
            "[VOptionCategory].[ZENLAVOGrout4ID]," +
            "[VOptionCategory].[OECatNote]," +
            "[VOptionCategory].[EstInstallDate]," +
            "[VOptionCategory].[UnusedString]," +
            "[VOptionCategory].[OEPrtcptn]," +
            "[VOptionCategory].[OEPrtcptnRFMSID]," +
            "[VOptionCategory].[OEPrtcptnProduct]," +
            "[VOptionCategory].[GroutPC]," +
            "[VOptionCategory].[StandardPricingMethod]," +
            "[VOptionCategory].[StandardDeductMethod]," +
            "[VOptionCategory].[StandardDeductPercent]," +
            "[VOptionCategory].[OELabor]," +
            "[VOptionCategory].[ProdCatID]," +
            "[VOptionCategory].[IndependentCat]," +
            "[VOptionCategory].[WasteIncrease]," +
            "[VOptionCategory].[TU1Name]," +
            "[VOptionCategory].[TU2Name]," +
            "[VOptionCategory].[TU3Name]," +
            "[VOptionCategory].[TU4Name]," +
            "[VOptionCategory].[TU5Name]," +
            "[VOptionCategory].[TU6Name]," +
            "[VOptionCategory].[TU7Name]," +
            "[VOptionCategory].[TU8Name]," +
            "[VOptionCategory].[TU9Name]," +
            "[VOptionCategory].[TU10Name]," +
            "[VOptionCategory].[TU1UnitType]," +
            "[VOptionCategory].[TU2UnitType]," +
            "[VOptionCategory].[TU3UnitType]," +
            "[VOptionCategory].[TU4UnitType]," +
            "[VOptionCategory].[TU5UnitType]," +
            "[VOptionCategory].[TU6UnitType]," +
            "[VOptionCategory].[TU7UnitType]," +
            "[VOptionCategory].[TU8UnitType]," +
            "[VOptionCategory].[TU9UnitType]," +
            "[VOptionCategory].[TU10UnitType]," +
            "[VOptionCategory].[Pattern1Name]," +
            "[VOptionCategory].[Pattern1Inc]," +
            "[VOptionCategory].[Pattern1DefLbr]," +
            "[VOptionCategory].[Pattern1DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern1DiagName]," +
            "[VOptionCategory].[Pattern1DiagInc]," +
            "[VOptionCategory].[Pattern1DiagDefLbr]," +
            "[VOptionCategory].[Pattern1DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern1OBIInc]," +
            "[VOptionCategory].[Pattern1OBIDiagInc]," +
            "[VOptionCategory].[Pattern2Name]," +
            "[VOptionCategory].[Pattern2Inc]," +
            "[VOptionCategory].[Pattern2DefLbr]," +
            "[VOptionCategory].[Pattern2DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern2DiagName]," +
            "[VOptionCategory].[Pattern2DiagInc]," +
            "[VOptionCategory].[Pattern2DiagDefLbr]," +
            "[VOptionCategory].[Pattern2DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern2OBIInc]," +
            "[VOptionCategory].[Pattern2OBIDiagInc]," +
            "[VOptionCategory].[Pattern3Name]," +
            "[VOptionCategory].[Pattern3Inc]," +
            "[VOptionCategory].[Pattern3DefLbr]," +
            "[VOptionCategory].[Pattern3DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern3DiagName]," +
            "[VOptionCategory].[Pattern3DiagInc]," +
            "[VOptionCategory].[Pattern3DiagDefLbr]," +
            "[VOptionCategory].[Pattern3DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern3OBIInc]," +
            "[VOptionCategory].[Pattern3OBIDiagInc]," +
            "[VOptionCategory].[Pattern4Name]," +
            "[VOptionCategory].[Pattern4Inc]," +
            "[VOptionCategory].[Pattern4DefLbr]," +
            "[VOptionCategory].[Pattern4DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern4DiagName]," +
            "[VOptionCategory].[Pattern4DiagInc]," +
            "[VOptionCategory].[Pattern4DiagDefLbr]," +
            "[VOptionCategory].[Pattern4DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern4OBIInc]," +
            "[VOptionCategory].[Pattern4OBIDiagInc]," +
            "[VOptionCategory].[Pattern5Name]," +
            "[VOptionCategory].[Pattern5Inc]," +
            "[VOptionCategory].[Pattern5DefLbr]," +
            "[VOptionCategory].[Pattern5DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern5DiagName]," +
            "[VOptionCategory].[Pattern5DiagInc]," +
            "[VOptionCategory].[Pattern5DiagDefLbr]," +
            "[VOptionCategory].[Pattern5DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern5OBIInc]," +
            "[VOptionCategory].[Pattern5OBIDiagInc]," +
            "[VOptionCategory].[Pattern6Name]," +
            "[VOptionCategory].[Pattern6Inc]," +
            "[VOptionCategory].[Pattern6DefLbr]," +
            "[VOptionCategory].[Pattern6DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern6DiagName]," +
            "[VOptionCategory].[Pattern6DiagInc]," +
            "[VOptionCategory].[Pattern6DiagDefLbr]," +
            "[VOptionCategory].[Pattern6DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern6OBIInc]," +
            "[VOptionCategory].[Pattern6OBIDiagInc]," +
            "[VOptionCategory].[Pattern7Name]," +
            "[VOptionCategory].[Pattern7Inc]," +
            "[VOptionCategory].[Pattern7DefLbr]," +
            "[VOptionCategory].[Pattern7DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern7DiagName]," +
            "[VOptionCategory].[Pattern7DiagInc]," +
            "[VOptionCategory].[Pattern7DiagDefLbr]," +
            "[VOptionCategory].[Pattern7DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern7OBIInc]," +
            "[VOptionCategory].[Pattern7OBIDiagInc]," +
            "[VOptionCategory].[Pattern8Name]," +
            "[VOptionCategory].[Pattern8Inc]," +
            "[VOptionCategory].[Pattern8DefLbr]," +
            "[VOptionCategory].[Pattern8DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern8DiagName]," +
            "[VOptionCategory].[Pattern8DiagInc]," +
            "[VOptionCategory].[Pattern8DiagDefLbr]," +
            "[VOptionCategory].[Pattern8DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern8OBIInc]," +
            "[VOptionCategory].[Pattern8OBIDiagInc]," +
            "[VOptionCategory].[Pattern9Name]," +
            "[VOptionCategory].[Pattern9Inc]," +
            "[VOptionCategory].[Pattern9DefLbr]," +
            "[VOptionCategory].[Pattern9DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern9DiagName]," +
            "[VOptionCategory].[Pattern9DiagInc]," +
            "[VOptionCategory].[Pattern9DiagDefLbr]," +
            "[VOptionCategory].[Pattern9DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern9OBIInc]," +
            "[VOptionCategory].[Pattern9OBIDiagInc]," +
            "[VOptionCategory].[Pattern10Name]," +
            "[VOptionCategory].[Pattern10Inc]," +
            "[VOptionCategory].[Pattern10DefLbr]," +
            "[VOptionCategory].[Pattern10DefLbrRFMSID]," +
            "[VOptionCategory].[Pattern10DiagName]," +
            "[VOptionCategory].[Pattern10DiagInc]," +
            "[VOptionCategory].[Pattern10DiagDefLbr]," +
            "[VOptionCategory].[Pattern10DiagDefLbrRFMSID]," +
            "[VOptionCategory].[Pattern10OBIInc]," +
            "[VOptionCategory].[Pattern10OBIDiagInc]," +
            "[VOptionCategory].[InsertedBy]," +
            "[VOptionCategory].[InsertedDateTime]," +
            "[VOptionCategory].[LastChangedBy]," +
            "[VOptionCategory].[LastChangedDateTime] " +
            "FROM [dbo].[VOptionCategory] WITH(NOLOCK) ";
    }
}
