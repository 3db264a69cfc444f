/*
 * Fills one PayHistory instance from the current row of a SqlDataReader, reading 187 columns by
 * fixed ordinal, 0 through 186. The single method Init copies each column into both a property and
 * its underscore-prefixed backing field. Text columns pass through Utilities.EvalStringIgnoreTab,
 * text dates through Date.DateFromString, and three nullable columns through SqlHelper. The caller
 * owns the reader and must have advanced it onto a row with Read before calling, since Init
 * neither moves nor closes it. Because every value is found by position, the query feeding this
 * reader must list its columns in exactly this order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model.Types;
using NLog;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {
        /// <summary>
        /// Private by default, so only other parts of this partial class can call it. Every typed
        /// getter here throws if its column is DBNull or has a different SQL type, since
        /// SqlDataReader does no conversion: GetInt32 needs int, GetInt16 smallint, GetByte
        /// tinyint, GetDouble float, and GetString a character type. A failure part-way leaves the
        /// earlier properties already set and the later ones untouched.
        /// </summary>
        void Init(SqlDataReader rs)
        {
            // Each line assigns the value to the underscore field first and then the same value to
            // the property, so right after Init each pair agrees, while the property setter still
            // runs.
            SysID = _sysID = rs.GetInt32(0);
            SeqNum = _seqNum = rs.GetInt32(1);
            // Every text column goes through EvalStringIgnoreTab before being stored, so the
            // stored strings are its result rather than the raw column text; a new text column
            // should follow the same pattern to stay consistent with the rest.
            FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            SS_Number = _sS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Tax_Type = _tax_Type = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            // The pay date arrives as a string column, not a SQL date type, and
            // Date.DateFromString turns it into the property's type; the same conversion is used
            // for PeriodBeginDate and PeriodEndDate at ordinals 185 and 186.
            PayDate = _payDate = Date.DateFromString(rs.GetString(6));
            Chk_Num = _chk_Num = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Pay_Type = _pay_Type = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // Earnings data is five blocks of ten consecutive ordinals: amounts at 9, Sub values
            // at 19, descriptions at 29, Act strings at 39 and types at 49. Slot n of a block sits
            // at base plus n minus 1, so Earnings7 is ordinal 15 and EarningsDesc7 is 35. Adding
            // an eleventh slot would shift every later ordinal.
            Earnings1 = _earnings1 = rs.GetDouble(9);
            Earnings2 = _earnings2 = rs.GetDouble(10);
            Earnings3 = _earnings3 = rs.GetDouble(11);
            Earnings4 = _earnings4 = rs.GetDouble(12);
            Earnings5 = _earnings5 = rs.GetDouble(13);
            Earnings6 = _earnings6 = rs.GetDouble(14);
            Earnings7 = _earnings7 = rs.GetDouble(15);
            Earnings8 = _earnings8 = rs.GetDouble(16);
            Earnings9 = _earnings9 = rs.GetDouble(17);
            Earnings10 = _earnings10 = rs.GetDouble(18);
            // The Sub columns are read as Int16, so the database columns must be smallint;
            // widening one to int would make GetInt16 throw InvalidCastException.
            Earnings_Sub1 = _earnings_Sub1 = rs.GetInt16(19);
            Earnings_Sub2 = _earnings_Sub2 = rs.GetInt16(20);
            Earnings_Sub3 = _earnings_Sub3 = rs.GetInt16(21);
            Earnings_Sub4 = _earnings_Sub4 = rs.GetInt16(22);
            Earnings_Sub5 = _earnings_Sub5 = rs.GetInt16(23);
            Earnings_Sub6 = _earnings_Sub6 = rs.GetInt16(24);
            Earnings_Sub7 = _earnings_Sub7 = rs.GetInt16(25);
            Earnings_Sub8 = _earnings_Sub8 = rs.GetInt16(26);
            Earnings_Sub9 = _earnings_Sub9 = rs.GetInt16(27);
            Earnings_Sub10 = _earnings_Sub10 = rs.GetInt16(28);
            EarningsDesc1 = _earningsDesc1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            EarningsDesc2 = _earningsDesc2 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            EarningsDesc3 = _earningsDesc3 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            EarningsDesc4 = _earningsDesc4 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            EarningsDesc5 = _earningsDesc5 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            EarningsDesc6 = _earningsDesc6 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            EarningsDesc7 = _earningsDesc7 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            EarningsDesc8 = _earningsDesc8 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            EarningsDesc9 = _earningsDesc9 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            EarningsDesc10 = _earningsDesc10 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            EarningsAct1 = _earningsAct1 = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            EarningsAct2 = _earningsAct2 = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            EarningsAct3 = _earningsAct3 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            EarningsAct4 = _earningsAct4 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            EarningsAct5 = _earningsAct5 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            EarningsAct6 = _earningsAct6 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            EarningsAct7 = _earningsAct7 = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            EarningsAct8 = _earningsAct8 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            EarningsAct9 = _earningsAct9 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            EarningsAct10 = _earningsAct10 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            Earnings_Type1 = _earnings_Type1 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            Earnings_Type2 = _earnings_Type2 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            Earnings_Type3 = _earnings_Type3 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            Earnings_Type4 = _earnings_Type4 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            Earnings_Type5 = _earnings_Type5 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            Earnings_Type6 = _earnings_Type6 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            Earnings_Type7 = _earnings_Type7 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            Earnings_Type8 = _earnings_Type8 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            Earnings_Type9 = _earnings_Type9 = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            Earnings_Type10 = _earnings_Type10 = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            // After the earnings blocks come single totals and rates at 59 to 70, with
            // PayHistMultSeqNum (63) and UnUsed1 (64) sitting between the gross amounts and the
            // FICA and local gross.
            Hour_Rate = _hour_Rate = rs.GetDouble(59);
            Gross_Amt = _gross_Amt = rs.GetDouble(60);
            Fed_Gross = _fed_Gross = rs.GetDouble(61);
            TotalStateGross = _totalStateGross = rs.GetDouble(62);
            PayHistMultSeqNum = _payHistMultSeqNum = rs.GetInt32(63);
            UnUsed1 = _unUsed1 = Utilities.EvalStringIgnoreTab(rs.GetString(64));
            Fica_Gross = _fica_Gross = rs.GetDouble(65);
            Local_Gross = _local_Gross = rs.GetDouble(66);
            Net_Act = _net_Act = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            Net_Amt = _net_Amt = rs.GetDouble(68);
            Comp_Amt = _comp_Amt = rs.GetDouble(69);
            Comp_Code = _comp_Code = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            // Misc data repeats the earnings layout in four blocks of ten: amounts at 71,
            // descriptions at 81, codes at 91 and Sub values at 101; Misc7, for example, is
            // ordinal 77 and Misc_Code7 is 97.
            Misc1 = _misc1 = rs.GetDouble(71);
            Misc2 = _misc2 = rs.GetDouble(72);
            Misc3 = _misc3 = rs.GetDouble(73);
            Misc4 = _misc4 = rs.GetDouble(74);
            Misc5 = _misc5 = rs.GetDouble(75);
            Misc6 = _misc6 = rs.GetDouble(76);
            Misc7 = _misc7 = rs.GetDouble(77);
            Misc8 = _misc8 = rs.GetDouble(78);
            Misc9 = _misc9 = rs.GetDouble(79);
            Misc10 = _misc10 = rs.GetDouble(80);
            Misc_Desc1 = _misc_Desc1 = Utilities.EvalStringIgnoreTab(rs.GetString(81));
            Misc_Desc2 = _misc_Desc2 = Utilities.EvalStringIgnoreTab(rs.GetString(82));
            Misc_Desc3 = _misc_Desc3 = Utilities.EvalStringIgnoreTab(rs.GetString(83));
            Misc_Desc4 = _misc_Desc4 = Utilities.EvalStringIgnoreTab(rs.GetString(84));
            Misc_Desc5 = _misc_Desc5 = Utilities.EvalStringIgnoreTab(rs.GetString(85));
            Misc_Desc6 = _misc_Desc6 = Utilities.EvalStringIgnoreTab(rs.GetString(86));
            Misc_Desc7 = _misc_Desc7 = Utilities.EvalStringIgnoreTab(rs.GetString(87));
            Misc_Desc8 = _misc_Desc8 = Utilities.EvalStringIgnoreTab(rs.GetString(88));
            Misc_Desc9 = _misc_Desc9 = Utilities.EvalStringIgnoreTab(rs.GetString(89));
            Misc_Desc10 = _misc_Desc10 = Utilities.EvalStringIgnoreTab(rs.GetString(90));
            Misc_Code1 = _misc_Code1 = Utilities.EvalStringIgnoreTab(rs.GetString(91));
            Misc_Code2 = _misc_Code2 = Utilities.EvalStringIgnoreTab(rs.GetString(92));
            Misc_Code3 = _misc_Code3 = Utilities.EvalStringIgnoreTab(rs.GetString(93));
            Misc_Code4 = _misc_Code4 = Utilities.EvalStringIgnoreTab(rs.GetString(94));
            Misc_Code5 = _misc_Code5 = Utilities.EvalStringIgnoreTab(rs.GetString(95));
            Misc_Code6 = _misc_Code6 = Utilities.EvalStringIgnoreTab(rs.GetString(96));
            Misc_Code7 = _misc_Code7 = Utilities.EvalStringIgnoreTab(rs.GetString(97));
            Misc_Code8 = _misc_Code8 = Utilities.EvalStringIgnoreTab(rs.GetString(98));
            Misc_Code9 = _misc_Code9 = Utilities.EvalStringIgnoreTab(rs.GetString(99));
            Misc_Code10 = _misc_Code10 = Utilities.EvalStringIgnoreTab(rs.GetString(100));
            Misc_Sub1 = _misc_Sub1 = rs.GetInt16(101);
            Misc_Sub2 = _misc_Sub2 = rs.GetInt16(102);
            Misc_Sub3 = _misc_Sub3 = rs.GetInt16(103);
            Misc_Sub4 = _misc_Sub4 = rs.GetInt16(104);
            Misc_Sub5 = _misc_Sub5 = rs.GetInt16(105);
            Misc_Sub6 = _misc_Sub6 = rs.GetInt16(106);
            Misc_Sub7 = _misc_Sub7 = rs.GetInt16(107);
            Misc_Sub8 = _misc_Sub8 = rs.GetInt16(108);
            Misc_Sub9 = _misc_Sub9 = rs.GetInt16(109);
            Misc_Sub10 = _misc_Sub10 = rs.GetInt16(110);
            FWH_Tax = _fWH_Tax = rs.GetDouble(111);
            TotalSWH = _totalSWH = rs.GetDouble(112);
            EthnicitySeqNum = _ethnicitySeqNum = rs.GetInt32(113);
            // JobCatSeqNum is the one integer read through SqlHelper.GetNullableInt instead of
            // GetInt32, so what a NULL at ordinal 114 produces is decided by that helper. Its
            // neighbours at 113 and 115 use direct getters and throw on NULL.
            JobCatSeqNum = _jobCatSeqNum = SqlHelper.GetNullableInt(rs, 114);
            LWH_Tax = _lWH_Tax = rs.GetDouble(115);
            // Ten PercAct strings at 116 to 125 are followed by ten PercTaxes doubles at 126 to
            // 135, so matching slots are ten ordinals apart, e.g. PercAct3 at 118 and PercTaxes3
            // at 128.
            PercAct1 = _percAct1 = Utilities.EvalStringIgnoreTab(rs.GetString(116));
            PercAct2 = _percAct2 = Utilities.EvalStringIgnoreTab(rs.GetString(117));
            PercAct3 = _percAct3 = Utilities.EvalStringIgnoreTab(rs.GetString(118));
            PercAct4 = _percAct4 = Utilities.EvalStringIgnoreTab(rs.GetString(119));
            PercAct5 = _percAct5 = Utilities.EvalStringIgnoreTab(rs.GetString(120));
            PercAct6 = _percAct6 = Utilities.EvalStringIgnoreTab(rs.GetString(121));
            PercAct7 = _percAct7 = Utilities.EvalStringIgnoreTab(rs.GetString(122));
            PercAct8 = _percAct8 = Utilities.EvalStringIgnoreTab(rs.GetString(123));
            PercAct9 = _percAct9 = Utilities.EvalStringIgnoreTab(rs.GetString(124));
            PercAct10 = _percAct10 = Utilities.EvalStringIgnoreTab(rs.GetString(125));
            PercTaxes1 = _percTaxes1 = rs.GetDouble(126);
            PercTaxes2 = _percTaxes2 = rs.GetDouble(127);
            PercTaxes3 = _percTaxes3 = rs.GetDouble(128);
            PercTaxes4 = _percTaxes4 = rs.GetDouble(129);
            PercTaxes5 = _percTaxes5 = rs.GetDouble(130);
            PercTaxes6 = _percTaxes6 = rs.GetDouble(131);
            PercTaxes7 = _percTaxes7 = rs.GetDouble(132);
            PercTaxes8 = _percTaxes8 = rs.GetDouble(133);
            PercTaxes9 = _percTaxes9 = rs.GetDouble(134);
            PercTaxes10 = _percTaxes10 = rs.GetDouble(135);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(136));
            SickTime = _sickTime = rs.GetDouble(137);
            Vacation_Time = _vacation_Time = rs.GetDouble(138);
            Holiday_Time = _holiday_Time = rs.GetDouble(139);
            Other_Leave = _other_Leave = rs.GetDouble(140);
            // The union flag is stored as a tinyint and converted to bool by
            // Utilities.ConvertType, with false passed as its second argument.
            Union_ = _union_ = Utilities.ConvertType<bool>(rs.GetByte(141), false);
            // Store columns form two more ten-slot blocks of Int32 values, Earnings_Store at 142
            // and Misc_Store at 152, numbered like the earnings and misc blocks above.
            Earnings_Store1 = _earnings_Store1 = rs.GetInt32(142);
            Earnings_Store2 = _earnings_Store2 = rs.GetInt32(143);
            Earnings_Store3 = _earnings_Store3 = rs.GetInt32(144);
            Earnings_Store4 = _earnings_Store4 = rs.GetInt32(145);
            Earnings_Store5 = _earnings_Store5 = rs.GetInt32(146);
            Earnings_Store6 = _earnings_Store6 = rs.GetInt32(147);
            Earnings_Store7 = _earnings_Store7 = rs.GetInt32(148);
            Earnings_Store8 = _earnings_Store8 = rs.GetInt32(149);
            Earnings_Store9 = _earnings_Store9 = rs.GetInt32(150);
            Earnings_Store10 = _earnings_Store10 = rs.GetInt32(151);
            Misc_Store1 = _misc_Store1 = rs.GetInt32(152);
            Misc_Store2 = _misc_Store2 = rs.GetInt32(153);
            Misc_Store3 = _misc_Store3 = rs.GetInt32(154);
            Misc_Store4 = _misc_Store4 = rs.GetInt32(155);
            Misc_Store5 = _misc_Store5 = rs.GetInt32(156);
            Misc_Store6 = _misc_Store6 = rs.GetInt32(157);
            Misc_Store7 = _misc_Store7 = rs.GetInt32(158);
            Misc_Store8 = _misc_Store8 = rs.GetInt32(159);
            Misc_Store9 = _misc_Store9 = rs.GetInt32(160);
            Misc_Store10 = _misc_Store10 = rs.GetInt32(161);
            // Only two state gross and two state withholding values are read, at 162 to 165,
            // unlike the ten-slot blocks elsewhere.
            Sta_Gross1 = _sta_Gross1 = rs.GetDouble(162);
            Sta_Gross2 = _sta_Gross2 = rs.GetDouble(163);
            SWH_Tax1 = _sWH_Tax1 = rs.GetDouble(164);
            SWH_Tax2 = _sWH_Tax2 = rs.GetDouble(165);
            LWH_Act = _lWH_Act = Utilities.EvalStringIgnoreTab(rs.GetString(166));
            BatchNo = _batchNo = rs.GetInt32(167);
            ContributionPercent = _contributionPercent = rs.GetDouble(168);
            EmployerContribution = _employerContribution = rs.GetDouble(169);
            EmployerVoluntary = _employerVoluntary = rs.GetDouble(170);
            ESCTRate = _eSCTRate = rs.GetDouble(171);
            ESCTTax = _eSCTTax = rs.GetDouble(172);
            SavingsAmount = _savingsAmount = rs.GetDouble(173);
            SupplSeqNum = _supplSeqNum = rs.GetInt32(174);
            // Audit columns alternate a user string and a timestamp; the timestamps at 176 and 178
            // go through SqlHelper.GetNullableDate, while the user names at 175 and 177 use
            // GetString, which throws if either is NULL.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(175));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 176);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(177));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 178);
            SalaryHours = _salaryHours = rs.GetDouble(179);
            PayCycle = _payCycle = Utilities.EvalStringIgnoreTab(rs.GetString(180));
            // The four Rem leave balances at 181 to 184 mirror the leave amounts read at 137 to
            // 140, in the same order: sick, vacation, holiday, other.
            Rem_Sick_Time = _rem_Sick_Time = rs.GetDouble(181);
            Rem_Vacation_Time = _rem_Vacation_Time = rs.GetDouble(182);
            Rem_Holiday_Time = _rem_Holiday_Time = rs.GetDouble(183);
            Rem_Other_Leave = _rem_Other_Leave = rs.GetDouble(184);
            // These last two ordinals end the column list; a reader with fewer than 187 columns
            // fails here or earlier with IndexOutOfRangeException.
            PeriodBeginDate = _periodBeginDate = Date.DateFromString(rs.GetString(185));
            PeriodEndDate = _periodEndDate = Date.DateFromString(rs.GetString(186));
        }
    }
}
