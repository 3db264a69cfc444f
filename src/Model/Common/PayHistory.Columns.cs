/*
 * Holds the static schema data that the rest of the partial class PayHistory shares. Each column
 * gets a CN_ name string, and some text columns get a _SIZE length limit. BASE_QUERY is a SELECT
 * of every column, each written as [PayHistory].[name], from [dbo].[PayHistory]. No method here
 * checks the limits or builds statements, so code elsewhere has to apply them before writing rows.
 * BASE_QUERY ends with the WITH(NOLOCK) table hint and a trailing space, so a clause such as WHERE
 * can be appended directly. Under that hint SQL Server reads without shared locks and can return
 * rows that are not yet committed. All members are static, so every instance sees the same values.
 */
namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {
        /// <summary>
        /// Gets the logger for this class from NLog through a static field, so it is created once
        /// per AppDomain and shared by all instances.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayHistory).FullName);
        /// <summary>
        /// The table name used in queries. BASE_QUERY writes it out in full as [dbo].[PayHistory],
        /// so a rename has to be made in both places.
        /// </summary>
        public static readonly string TABLE = "PayHistory";

        /// <summary>
        /// Each CN_ constant holds a column name exactly as it is spelled in the database. Code
        /// that builds SQL or reads result columns by name depends on these spellings, so changing
        /// one renames nothing in the table. It only breaks lookups.
        /// </summary>
        public static readonly string CN_SysID = "SysID";
        /// <summary>
        /// SysID and SeqNum are the first two columns BASE_QUERY selects. A reader that takes
        /// results by zero-based position finds them at 0 and 1. Each later column sits one
        /// position further on, in declaration order.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// All of these are static readonly fields rather than const. Other assemblies therefore
        /// read each value at run time instead of copying it into their own code when they compile,
        /// and a changed value here reaches them without rebuilding them.
        /// </summary>
        public static readonly string CN_FirstName = "FirstName";
        /// <summary>
        /// Each _SIZE constant is the largest text length the matching column accepts. Input longer
        /// than this should be cut or rejected before saving, or the database will refuse the
        /// write. For example, a 30-character first name is too long for FIRSTNAME_SIZE of 25.
        /// </summary>
        public static readonly int FIRSTNAME_SIZE = 25; //25
        public static readonly string CN_LastName = "LastName";
        /// <summary>
        /// Equal to FIRSTNAME_SIZE but kept as its own field. A name built from both parts with one
        /// space between can reach 25 + 1 + 25 = 51 characters, which fits neither column, so a
        /// combined name must not be saved back into either one. The trailing comment repeats the
        /// number, so change both together.
        /// </summary>
        public static readonly int LASTNAME_SIZE = 25; //25
        public static readonly string CN_SS_Number = "SS_Number";
        /// <summary>
        /// Allows 11 characters, which fits a nine-digit number written with two separators, as in
        /// 123-45-6789.
        /// </summary>
        public static readonly int SS_NUMBER_SIZE = 11; //11
        /// <summary>
        /// Tax_Type and Pay_Type have no _SIZE constant, so this file gives nothing to check their
        /// values against before saving. Only columns that have a matching _SIZE field carry a
        /// stated limit here.
        /// </summary>
        public static readonly string CN_Tax_Type = "Tax_Type";
        public static readonly string CN_PayDate = "PayDate";
        /// <summary>
        /// PayDate is stored as text of up to 9 characters rather than as a date type. Values must
        /// be formatted by the caller, and sorting or comparing them follows text order, not date
        /// order.
        /// </summary>
        public static readonly int PAYDATE_SIZE = 9; //9
        public static readonly string CN_Chk_Num = "Chk_Num";
        /// <summary>
        /// Chk_Num is text of at most 6 characters: "123456" fits and "1234567" is one too long.
        /// Because it is text, it orders character by character, so "99" sorts after "100" because
        /// '9' comes after '1'. Numeric order needs a conversion first.
        /// </summary>
        public static readonly int CHK_NUM_SIZE = 6; //6
        public static readonly string CN_Pay_Type = "Pay_Type";
        /// <summary>
        /// The earnings fields come in ten numbered slots, and each slot spans several column
        /// groups (Earnings, Earnings_Sub, EarningsDesc, EarningsAct, Earnings_Type and
        /// Earnings_Store). Slot n in one group belongs with slot n in the others, so any code that
        /// loops over slots must use the same index in every group.
        /// </summary>
        public static readonly string CN_Earnings1 = "Earnings1";
        public static readonly string CN_Earnings2 = "Earnings2";
        public static readonly string CN_Earnings3 = "Earnings3";
        public static readonly string CN_Earnings4 = "Earnings4";
        public static readonly string CN_Earnings5 = "Earnings5";
        public static readonly string CN_Earnings6 = "Earnings6";
        public static readonly string CN_Earnings7 = "Earnings7";
        public static readonly string CN_Earnings8 = "Earnings8";
        public static readonly string CN_Earnings9 = "Earnings9";
        public static readonly string CN_Earnings10 = "Earnings10";
        /// <summary>
        /// The slot groups sit back to back in BASE_QUERY, ten columns each. Read by zero-based
        /// position, Earnings n is at 8 + n, Earnings_Sub n at 18 + n, EarningsDesc n at 28 + n,
        /// EarningsAct n at 38 + n and Earnings_Type n at 48 + n. For slot 3 that gives 11, 21, 31,
        /// 41 and 51.
        /// </summary>
        public static readonly string CN_Earnings_Sub1 = "Earnings_Sub1";
        public static readonly string CN_Earnings_Sub2 = "Earnings_Sub2";
        public static readonly string CN_Earnings_Sub3 = "Earnings_Sub3";
        public static readonly string CN_Earnings_Sub4 = "Earnings_Sub4";
        public static readonly string CN_Earnings_Sub5 = "Earnings_Sub5";
        public static readonly string CN_Earnings_Sub6 = "Earnings_Sub6";
        public static readonly string CN_Earnings_Sub7 = "Earnings_Sub7";
        public static readonly string CN_Earnings_Sub8 = "Earnings_Sub8";
        public static readonly string CN_Earnings_Sub9 = "Earnings_Sub9";
        public static readonly string CN_Earnings_Sub10 = "Earnings_Sub10";
        /// <summary>
        /// Every EarningsDesc slot has its own size constant, and all ten are set to 12. A loop
        /// over the slots must read the constant for its own index, because a change to one slot's
        /// limit touches only that field. "Regular Wage" is exactly 12 characters and fits, while
        /// "Holiday Premium" at 15 does not.
        /// </summary>
        public static readonly string CN_EarningsDesc1 = "EarningsDesc1";
        public static readonly int EARNINGSDESC1_SIZE = 12; //12
        public static readonly string CN_EarningsDesc2 = "EarningsDesc2";
        public static readonly int EARNINGSDESC2_SIZE = 12; //12
        public static readonly string CN_EarningsDesc3 = "EarningsDesc3";
        public static readonly int EARNINGSDESC3_SIZE = 12; //12
        public static readonly string CN_EarningsDesc4 = "EarningsDesc4";
        public static readonly int EARNINGSDESC4_SIZE = 12; //12
        public static readonly string CN_EarningsDesc5 = "EarningsDesc5";
        public static readonly int EARNINGSDESC5_SIZE = 12; //12
        public static readonly string CN_EarningsDesc6 = "EarningsDesc6";
        public static readonly int EARNINGSDESC6_SIZE = 12; //12
        public static readonly string CN_EarningsDesc7 = "EarningsDesc7";
        public static readonly int EARNINGSDESC7_SIZE = 12; //12
        public static readonly string CN_EarningsDesc8 = "EarningsDesc8";
        public static readonly int EARNINGSDESC8_SIZE = 12; //12
        public static readonly string CN_EarningsDesc9 = "EarningsDesc9";
        public static readonly int EARNINGSDESC9_SIZE = 12; //12
        public static readonly string CN_EarningsDesc10 = "EarningsDesc10";
        public static readonly int EARNINGSDESC10_SIZE = 12; //12
        /// <summary>
        /// The EarningsAct slots allow 6 characters. Net_Act, Comp_Code, the Misc_Code and PercAct
        /// slots, LWH_Act and Chk_Num have the same limit. Each has its own constant, so a value
        /// must be checked against the limit of the column it goes into, not against one constant
        /// chosen for all.
        /// </summary>
        public static readonly string CN_EarningsAct1 = "EarningsAct1";
        public static readonly int EARNINGSACT1_SIZE = 6; //6
        public static readonly string CN_EarningsAct2 = "EarningsAct2";
        public static readonly int EARNINGSACT2_SIZE = 6; //6
        public static readonly string CN_EarningsAct3 = "EarningsAct3";
        public static readonly int EARNINGSACT3_SIZE = 6; //6
        public static readonly string CN_EarningsAct4 = "EarningsAct4";
        public static readonly int EARNINGSACT4_SIZE = 6; //6
        public static readonly string CN_EarningsAct5 = "EarningsAct5";
        public static readonly int EARNINGSACT5_SIZE = 6; //6
        public static readonly string CN_EarningsAct6 = "EarningsAct6";
        public static readonly int EARNINGSACT6_SIZE = 6; //6
        public static readonly string CN_EarningsAct7 = "EarningsAct7";
        public static readonly int EARNINGSACT7_SIZE = 6; //6
        public static readonly string CN_EarningsAct8 = "EarningsAct8";
        public static readonly int EARNINGSACT8_SIZE = 6; //6
        public static readonly string CN_EarningsAct9 = "EarningsAct9";
        public static readonly int EARNINGSACT9_SIZE = 6; //6
        public static readonly string CN_EarningsAct10 = "EarningsAct10";
        public static readonly int EARNINGSACT10_SIZE = 6; //6
        /// <summary>
        /// Earnings_Type, like Earnings and Earnings_Sub, has no _SIZE constant, so no length rule
        /// is stated for these slots here.
        /// </summary>
        public static readonly string CN_Earnings_Type1 = "Earnings_Type1";
        public static readonly string CN_Earnings_Type2 = "Earnings_Type2";
        public static readonly string CN_Earnings_Type3 = "Earnings_Type3";
        public static readonly string CN_Earnings_Type4 = "Earnings_Type4";
        public static readonly string CN_Earnings_Type5 = "Earnings_Type5";
        public static readonly string CN_Earnings_Type6 = "Earnings_Type6";
        public static readonly string CN_Earnings_Type7 = "Earnings_Type7";
        public static readonly string CN_Earnings_Type8 = "Earnings_Type8";
        public static readonly string CN_Earnings_Type9 = "Earnings_Type9";
        public static readonly string CN_Earnings_Type10 = "Earnings_Type10";
        /// <summary>
        /// Hour_Rate through Comp_Code are single columns, not slots. They sit at positions 59 to
        /// 70 in BASE_QUERY, between Earnings_Type10 at 58 and Misc1 at 71.
        /// </summary>
        public static readonly string CN_Hour_Rate = "Hour_Rate";
        public static readonly string CN_Gross_Amt = "Gross_Amt";
        public static readonly string CN_Fed_Gross = "Fed_Gross";
        public static readonly string CN_TotalStateGross = "TotalStateGross";
        public static readonly string CN_PayHistMultSeqNum = "PayHistMultSeqNum";
        /// <summary>
        /// UnUsed1 is still a real column. BASE_QUERY selects it, so it cannot be dropped from the
        /// constants alone while the query still names it.
        /// </summary>
        public static readonly string CN_UnUsed1 = "UnUsed1";
        public static readonly string CN_Fica_Gross = "Fica_Gross";
        public static readonly string CN_Local_Gross = "Local_Gross";
        public static readonly string CN_Net_Act = "Net_Act";
        /// <summary>
        /// Net_Act allows 6 characters. Net_Amt, declared next, has no size constant, so only
        /// Net_Act has a length to check here.
        /// </summary>
        public static readonly int NET_ACT_SIZE = 6; //6
        public static readonly string CN_Net_Amt = "Net_Amt";
        public static readonly string CN_Comp_Amt = "Comp_Amt";
        public static readonly string CN_Comp_Code = "Comp_Code";
        /// <summary>
        /// Comp_Code allows 6 characters, like Net_Act. Comp_Amt, declared just before it, has no
        /// size constant.
        /// </summary>
        public static readonly int COMP_CODE_SIZE = 6; //6
        /// <summary>
        /// The Misc fields use the same ten-slot layout as the earnings fields, spread across Misc,
        /// Misc_Desc, Misc_Code, Misc_Sub and Misc_Store. Index n lines up across all of these
        /// groups.
        /// </summary>
        public static readonly string CN_Misc1 = "Misc1";
        public static readonly string CN_Misc2 = "Misc2";
        public static readonly string CN_Misc3 = "Misc3";
        public static readonly string CN_Misc4 = "Misc4";
        public static readonly string CN_Misc5 = "Misc5";
        public static readonly string CN_Misc6 = "Misc6";
        public static readonly string CN_Misc7 = "Misc7";
        public static readonly string CN_Misc8 = "Misc8";
        public static readonly string CN_Misc9 = "Misc9";
        public static readonly string CN_Misc10 = "Misc10";
        /// <summary>
        /// The Misc_Desc slots share the 12-character limit of the EarningsDesc slots, so a
        /// description that fits one kind fits the other. As with the earnings slots, each slot
        /// reads its own constant.
        /// </summary>
        public static readonly string CN_Misc_Desc1 = "Misc_Desc1";
        public static readonly int MISC_DESC1_SIZE = 12; //12
        public static readonly string CN_Misc_Desc2 = "Misc_Desc2";
        public static readonly int MISC_DESC2_SIZE = 12; //12
        public static readonly string CN_Misc_Desc3 = "Misc_Desc3";
        public static readonly int MISC_DESC3_SIZE = 12; //12
        public static readonly string CN_Misc_Desc4 = "Misc_Desc4";
        public static readonly int MISC_DESC4_SIZE = 12; //12
        public static readonly string CN_Misc_Desc5 = "Misc_Desc5";
        public static readonly int MISC_DESC5_SIZE = 12; //12
        public static readonly string CN_Misc_Desc6 = "Misc_Desc6";
        public static readonly int MISC_DESC6_SIZE = 12; //12
        public static readonly string CN_Misc_Desc7 = "Misc_Desc7";
        public static readonly int MISC_DESC7_SIZE = 12; //12
        public static readonly string CN_Misc_Desc8 = "Misc_Desc8";
        public static readonly int MISC_DESC8_SIZE = 12; //12
        public static readonly string CN_Misc_Desc9 = "Misc_Desc9";
        public static readonly int MISC_DESC9_SIZE = 12; //12
        public static readonly string CN_Misc_Desc10 = "Misc_Desc10";
        public static readonly int MISC_DESC10_SIZE = 12; //12
        /// <summary>
        /// Misc_Code slots allow 6 characters each, so a code such as "ABC1234", at 7 characters,
        /// is one too long for any slot.
        /// </summary>
        public static readonly string CN_Misc_Code1 = "Misc_Code1";
        public static readonly int MISC_CODE1_SIZE = 6; //6
        public static readonly string CN_Misc_Code2 = "Misc_Code2";
        public static readonly int MISC_CODE2_SIZE = 6; //6
        public static readonly string CN_Misc_Code3 = "Misc_Code3";
        public static readonly int MISC_CODE3_SIZE = 6; //6
        public static readonly string CN_Misc_Code4 = "Misc_Code4";
        public static readonly int MISC_CODE4_SIZE = 6; //6
        public static readonly string CN_Misc_Code5 = "Misc_Code5";
        public static readonly int MISC_CODE5_SIZE = 6; //6
        public static readonly string CN_Misc_Code6 = "Misc_Code6";
        public static readonly int MISC_CODE6_SIZE = 6; //6
        public static readonly string CN_Misc_Code7 = "Misc_Code7";
        public static readonly int MISC_CODE7_SIZE = 6; //6
        public static readonly string CN_Misc_Code8 = "Misc_Code8";
        public static readonly int MISC_CODE8_SIZE = 6; //6
        public static readonly string CN_Misc_Code9 = "Misc_Code9";
        public static readonly int MISC_CODE9_SIZE = 6; //6
        public static readonly string CN_Misc_Code10 = "Misc_Code10";
        public static readonly int MISC_CODE10_SIZE = 6; //6
        /// <summary>
        /// Read by zero-based position, Misc n is at 70 + n, Misc_Desc n at 80 + n, Misc_Code n at
        /// 90 + n and Misc_Sub n at 100 + n, which gives 71, 81, 91 and 101 for slot 1. Misc_Store
        /// n is much later, at 151 + n, after the PercTaxes group.
        /// </summary>
        public static readonly string CN_Misc_Sub1 = "Misc_Sub1";
        public static readonly string CN_Misc_Sub2 = "Misc_Sub2";
        public static readonly string CN_Misc_Sub3 = "Misc_Sub3";
        public static readonly string CN_Misc_Sub4 = "Misc_Sub4";
        public static readonly string CN_Misc_Sub5 = "Misc_Sub5";
        public static readonly string CN_Misc_Sub6 = "Misc_Sub6";
        public static readonly string CN_Misc_Sub7 = "Misc_Sub7";
        public static readonly string CN_Misc_Sub8 = "Misc_Sub8";
        public static readonly string CN_Misc_Sub9 = "Misc_Sub9";
        public static readonly string CN_Misc_Sub10 = "Misc_Sub10";
        /// <summary>
        /// FWH_Tax, TotalSWH, EthnicitySeqNum, JobCatSeqNum and LWH_Tax sit between Misc_Sub10 and
        /// PercAct1, both in the constants and in BASE_QUERY. In the query they are at positions
        /// 111 to 115.
        /// </summary>
        public static readonly string CN_FWH_Tax = "FWH_Tax";
        public static readonly string CN_TotalSWH = "TotalSWH";
        public static readonly string CN_EthnicitySeqNum = "EthnicitySeqNum";
        public static readonly string CN_JobCatSeqNum = "JobCatSeqNum";
        public static readonly string CN_LWH_Tax = "LWH_Tax";
        /// <summary>
        /// PercAct and PercTaxes form ten matching slots. Index n in one group goes with index n in
        /// the other.
        /// </summary>
        public static readonly string CN_PercAct1 = "PercAct1";
        /// <summary>
        /// PercAct slots allow 6 characters each. The PercTaxes slots they pair with have no size
        /// constant.
        /// </summary>
        public static readonly int PERCACT1_SIZE = 6; //6
        public static readonly string CN_PercAct2 = "PercAct2";
        public static readonly int PERCACT2_SIZE = 6; //6
        public static readonly string CN_PercAct3 = "PercAct3";
        public static readonly int PERCACT3_SIZE = 6; //6
        public static readonly string CN_PercAct4 = "PercAct4";
        public static readonly int PERCACT4_SIZE = 6; //6
        public static readonly string CN_PercAct5 = "PercAct5";
        public static readonly int PERCACT5_SIZE = 6; //6
        public static readonly string CN_PercAct6 = "PercAct6";
        public static readonly int PERCACT6_SIZE = 6; //6
        public static readonly string CN_PercAct7 = "PercAct7";
        public static readonly int PERCACT7_SIZE = 6; //6
        public static readonly string CN_PercAct8 = "PercAct8";
        public static readonly int PERCACT8_SIZE = 6; //6
        public static readonly string CN_PercAct9 = "PercAct9";
        public static readonly int PERCACT9_SIZE = 6; //6
        public static readonly string CN_PercAct10 = "PercAct10";
        public static readonly int PERCACT10_SIZE = 6; //6
        /// <summary>
        /// By position, PercAct n is at 115 + n and PercTaxes n at 125 + n, so slot 10 of each
        /// group is at 125 and 135.
        /// </summary>
        public static readonly string CN_PercTaxes1 = "PercTaxes1";
        public static readonly string CN_PercTaxes2 = "PercTaxes2";
        public static readonly string CN_PercTaxes3 = "PercTaxes3";
        public static readonly string CN_PercTaxes4 = "PercTaxes4";
        public static readonly string CN_PercTaxes5 = "PercTaxes5";
        public static readonly string CN_PercTaxes6 = "PercTaxes6";
        public static readonly string CN_PercTaxes7 = "PercTaxes7";
        public static readonly string CN_PercTaxes8 = "PercTaxes8";
        public static readonly string CN_PercTaxes9 = "PercTaxes9";
        public static readonly string CN_PercTaxes10 = "PercTaxes10";
        /// <summary>
        /// Description has no _SIZE constant, unlike the EarningsDesc and Misc_Desc slots, so this
        /// file states no limit to check it against.
        /// </summary>
        public static readonly string CN_Description = "Description";
        /// <summary>
        /// SickTime, Vacation_Time, Holiday_Time and Other_Leave are at positions 137 to 140. The
        /// Rem_ columns with matching names come much later, at 181 to 184, so code reading both
        /// sets by position needs two separate offsets.
        /// </summary>
        public static readonly string CN_SickTime = "SickTime";
        public static readonly string CN_Vacation_Time = "Vacation_Time";
        public static readonly string CN_Holiday_Time = "Holiday_Time";
        public static readonly string CN_Other_Leave = "Other_Leave";
        /// <summary>
        /// The trailing underscore is part of the real column name, so it must not be trimmed when
        /// building SQL.
        /// </summary>
        public static readonly string CN_Union_ = "Union_";
        /// <summary>
        /// Read by position, Earnings_Store n is at 141 + n, not beside Earnings n at 8 + n. Slot n
        /// must therefore be matched across groups by index, not by neighbouring position; for slot
        /// 1 the two positions are 142 and 9.
        /// </summary>
        public static readonly string CN_Earnings_Store1 = "Earnings_Store1";
        public static readonly string CN_Earnings_Store2 = "Earnings_Store2";
        public static readonly string CN_Earnings_Store3 = "Earnings_Store3";
        public static readonly string CN_Earnings_Store4 = "Earnings_Store4";
        public static readonly string CN_Earnings_Store5 = "Earnings_Store5";
        public static readonly string CN_Earnings_Store6 = "Earnings_Store6";
        public static readonly string CN_Earnings_Store7 = "Earnings_Store7";
        public static readonly string CN_Earnings_Store8 = "Earnings_Store8";
        public static readonly string CN_Earnings_Store9 = "Earnings_Store9";
        public static readonly string CN_Earnings_Store10 = "Earnings_Store10";
        public static readonly string CN_Misc_Store1 = "Misc_Store1";
        public static readonly string CN_Misc_Store2 = "Misc_Store2";
        public static readonly string CN_Misc_Store3 = "Misc_Store3";
        public static readonly string CN_Misc_Store4 = "Misc_Store4";
        public static readonly string CN_Misc_Store5 = "Misc_Store5";
        public static readonly string CN_Misc_Store6 = "Misc_Store6";
        public static readonly string CN_Misc_Store7 = "Misc_Store7";
        public static readonly string CN_Misc_Store8 = "Misc_Store8";
        public static readonly string CN_Misc_Store9 = "Misc_Store9";
        public static readonly string CN_Misc_Store10 = "Misc_Store10";
        /// <summary>
        /// State gross and state withholding have only two numbered slots each, unlike the ten-slot
        /// groups above.
        /// </summary>
        public static readonly string CN_Sta_Gross1 = "Sta_Gross1";
        /// <summary>
        /// Sta_Gross1 and Sta_Gross2 are at positions 162 and 163, with SWH_Tax1 and SWH_Tax2 right
        /// after at 164 and 165. A loop written for the ten-slot groups must stop at 2 here.
        /// </summary>
        public static readonly string CN_Sta_Gross2 = "Sta_Gross2";
        public static readonly string CN_SWH_Tax1 = "SWH_Tax1";
        public static readonly string CN_SWH_Tax2 = "SWH_Tax2";
        public static readonly string CN_LWH_Act = "LWH_Act";
        /// <summary>
        /// LWH_Act allows 6 characters. LWH_Tax, declared much earlier and read at position 115,
        /// has no size constant.
        /// </summary>
        public static readonly int LWH_ACT_SIZE = 6; //6
        /// <summary>
        /// BatchNo through SupplSeqNum are single columns at positions 167 to 174, and none of them
        /// has a size constant.
        /// </summary>
        public static readonly string CN_BatchNo = "BatchNo";
        public static readonly string CN_ContributionPercent = "ContributionPercent";
        public static readonly string CN_EmployerContribution = "EmployerContribution";
        public static readonly string CN_EmployerVoluntary = "EmployerVoluntary";
        public static readonly string CN_ESCTRate = "ESCTRate";
        public static readonly string CN_ESCTTax = "ESCTTax";
        public static readonly string CN_SavingsAmount = "SavingsAmount";
        public static readonly string CN_SupplSeqNum = "SupplSeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// The audit columns allow up to 100 characters for the name of whoever inserted or last
        /// changed the row. Longer names must be shortened before saving.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100; //100
        /// <summary>
        /// InsertedDateTime and LastChangedDateTime have no size constant, unlike PayDate and the
        /// period date columns, which this file limits to 9 and 8 characters.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Has the same 100-character limit as INSERTEDBY_SIZE but is its own field. A name that
        /// fits one column fits the other only while the two constants stay equal.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100; //100
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// SalaryHours and PayCycle are at positions 179 and 180, between LastChangedDateTime at
        /// 178 and Rem_Sick_Time at 181.
        /// </summary>
        public static readonly string CN_SalaryHours = "SalaryHours";
        public static readonly string CN_PayCycle = "PayCycle";
        public static readonly string CN_Rem_Sick_Time = "Rem_Sick_Time";
        public static readonly string CN_Rem_Vacation_Time = "Rem_Vacation_Time";
        public static readonly string CN_Rem_Holiday_Time = "Rem_Holiday_Time";
        public static readonly string CN_Rem_Other_Leave = "Rem_Other_Leave";
        public static readonly string CN_PeriodBeginDate = "PeriodBeginDate";
        /// <summary>
        /// The period dates allow up to 8 characters, one fewer than PayDate's 9. The two kinds of
        /// date therefore cannot share one text format unless it fits in 8 characters.
        /// </summary>
        public static readonly int PERIODBEGINDATE_SIZE = 8; //8
        public static readonly string CN_PeriodEndDate = "PeriodEndDate";
        /// <summary>
        /// PeriodEndDate is the last constant and the last column selected, at position 186, right
        /// before FROM. A new column added after it here must also go after
        /// [PayHistory].[PeriodEndDate] in BASE_QUERY, before FROM. That keeps positions 0 to 186
        /// of the existing columns where they are.
        /// </summary>
        public static readonly int PERIODENDDATE_SIZE = 8; //8

        /// <summary>
        /// Reads every column of the table in the same order as the CN_ constants are declared, so
        /// any column added to or removed from the constants must also be changed here. Otherwise
        /// code that expects the two lists to match will read the wrong columns or miss one.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PayHistory].[SysID],[PayHistory].[SeqNum],[PayHistory].[FirstName],[PayHistory].[LastName],[PayHistory].[SS_Number],[PayHistory].[Tax_Type],[PayHistory].[PayDate],[PayHistory].[Chk_Num],[PayHistory].[Pay_Type],[PayHistory].[Earnings1],[PayHistory].[Earnings2],[PayHistory].[Earnings3],[PayHistory].[Earnings4],[PayHistory].[Earnings5],[PayHistory].[Earnings6],[PayHistory].[Earnings7],[PayHistory].[Earnings8],[PayHistory].[Earnings9],[PayHistory].[Earnings10],[PayHistory].[Earnings_Sub1],[PayHistory].[Earnings_Sub2],[PayHistory].[Earnings_Sub3],[PayHistory].[Earnings_Sub4],[PayHistory].[Earnings_Sub5],[PayHistory].[Earnings_Sub6],[PayHistory].[Earnings_Sub7],[PayHistory].[Earnings_Sub8],[PayHistory].[Earnings_Sub9],[PayHistory].[Earnings_Sub10],[PayHistory].[EarningsDesc1],[PayHistory].[EarningsDesc2],[PayHistory].[EarningsDesc3],[PayHistory].[EarningsDesc4],[PayHistory].[EarningsDesc5],[PayHistory].[EarningsDesc6],[PayHistory].[EarningsDesc7],[PayHistory].[EarningsDesc8],[PayHistory].[EarningsDesc9],[PayHistory].[EarningsDesc10],[PayHistory].[EarningsAct1],[PayHistory].[EarningsAct2],[PayHistory].[EarningsAct3],[PayHistory].[EarningsAct4],[PayHistory].[EarningsAct5],[PayHistory].[EarningsAct6],[PayHistory].[EarningsAct7],[PayHistory].[EarningsAct8],[PayHistory].[EarningsAct9],[PayHistory].[EarningsAct10],[PayHistory].[Earnings_Type1],[PayHistory].[Earnings_Type2],[PayHistory].[Earnings_Type3],[PayHistory].[Earnings_Type4],[PayHistory].[Earnings_Type5],[PayHistory].[Earnings_Type6],[PayHistory].[Earnings_Type7],[PayHistory].[Earnings_Type8],[PayHistory].[Earnings_Type9],[PayHistory].[Earnings_Type10],[PayHistory].[Hour_Rate],[PayHistory].[Gross_Amt],[PayHistory].[Fed_Gross],[PayHistory].[TotalStateGross],[PayHistory].[PayHistMultSeqNum],[PayHistory].[UnUsed1],[PayHistory].[Fica_Gross],[PayHistory].[Local_Gross],[PayHistory].[Net_Act],[PayHistory].[Net_Amt],[PayHistory].[Comp_Amt],[PayHistory].[Comp_Code],[PayHistory].[Misc1],[PayHistory].[Misc2],[PayHistory].[Misc3],[PayHistory].[Misc4],[PayHistory].[Misc5],[PayHistory].[Misc6],[PayHistory].[Misc7],[PayHistory].[Misc8],[PayHistory].[Misc9],[PayHistory].[Misc10],[PayHistory].[Misc_Desc1],[PayHistory].[Misc_Desc2],[PayHistory].[Misc_Desc3],[PayHistory].[Misc_Desc4],[PayHistory].[Misc_Desc5],[PayHistory].[Misc_Desc6],[PayHistory].[Misc_Desc7],[PayHistory].[Misc_Desc8],[PayHistory].[Misc_Desc9],[PayHistory].[Misc_Desc10],[PayHistory].[Misc_Code1],[PayHistory].[Misc_Code2],[PayHistory].[Misc_Code3],[PayHistory].[Misc_Code4],[PayHistory].[Misc_Code5],[PayHistory].[Misc_Code6],[PayHistory].[Misc_Code7],[PayHistory].[Misc_Code8],[PayHistory].[Misc_Code9],[PayHistory].[Misc_Code10],[PayHistory].[Misc_Sub1],[PayHistory].[Misc_Sub2],[PayHistory].[Misc_Sub3],[PayHistory].[Misc_Sub4],[PayHistory].[Misc_Sub5],[PayHistory].[Misc_Sub6],[PayHistory].[Misc_Sub7],[PayHistory].[Misc_Sub8],[PayHistory].[Misc_Sub9],[PayHistory].[Misc_Sub10],[PayHistory].[FWH_Tax],[PayHistory].[TotalSWH],[PayHistory].[EthnicitySeqNum],[PayHistory].[JobCatSeqNum],[PayHistory].[LWH_Tax],[PayHistory].[PercAct1],[PayHistory].[PercAct2],[PayHistory].[PercAct3],[PayHistory].[PercAct4],[PayHistory].[PercAct5],[PayHistory].[PercAct6],[PayHistory].[PercAct7],[PayHistory].[PercAct8],[PayHistory].[PercAct9],[PayHistory].[PercAct10],[PayHistory].[PercTaxes1],[PayHistory].[PercTaxes2],[PayHistory].[PercTaxes3],[PayHistory].[PercTaxes4],[PayHistory].[PercTaxes5],[PayHistory].[PercTaxes6],[PayHistory].[PercTaxes7],[PayHistory].[PercTaxes8],[PayHistory].[PercTaxes9],[PayHistory].[PercTaxes10],[PayHistory].[Description],[PayHistory].[SickTime],[PayHistory].[Vacation_Time],[PayHistory].[Holiday_Time],[PayHistory].[Other_Leave],[PayHistory].[Union_],[PayHistory].[Earnings_Store1],[PayHistory].[Earnings_Store2],[PayHistory].[Earnings_Store3],[PayHistory].[Earnings_Store4],[PayHistory].[Earnings_Store5],[PayHistory].[Earnings_Store6],[PayHistory].[Earnings_Store7],[PayHistory].[Earnings_Store8],[PayHistory].[Earnings_Store9],[PayHistory].[Earnings_Store10],[PayHistory].[Misc_Store1],[PayHistory].[Misc_Store2],[PayHistory].[Misc_Store3],[PayHistory].[Misc_Store4],[PayHistory].[Misc_Store5],[PayHistory].[Misc_Store6],[PayHistory].[Misc_Store7],[PayHistory].[Misc_Store8],[PayHistory].[Misc_Store9],[PayHistory].[Misc_Store10],[PayHistory].[Sta_Gross1],[PayHistory].[Sta_Gross2],[PayHistory].[SWH_Tax1],[PayHistory].[SWH_Tax2],[PayHistory].[LWH_Act],[PayHistory].[BatchNo],[PayHistory].[ContributionPercent],[PayHistory].[EmployerContribution],[PayHistory].[EmployerVoluntary],[PayHistory].[ESCTRate],[PayHistory].[ESCTTax],[PayHistory].[SavingsAmount],[PayHistory].[SupplSeqNum],[PayHistory].[InsertedBy],[PayHistory].[InsertedDateTime],[PayHistory].[LastChangedBy],[PayHistory].[LastChangedDateTime],[PayHistory].[SalaryHours],[PayHistory].[PayCycle],[PayHistory].[Rem_Sick_Time],[PayHistory].[Rem_Vacation_Time],[PayHistory].[Rem_Holiday_Time],[PayHistory].[Rem_Other_Leave],[PayHistory].[PeriodBeginDate],[PayHistory].[PeriodEndDate] FROM [dbo].[PayHistory] WITH(NOLOCK) ";
    }
}
