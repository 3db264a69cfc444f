/*
 * Copies one database row into a Personnel object, as part of the partial Personnel class. The
 * single method, Init, reads the columns of an already positioned SqlDataReader by fixed ordinal,
 * 0 through 325, and for each column stores the value in an underscore field and then assigns the
 * same value to the matching property. Values pass through a converter chosen per column:
 * EvalStringIgnoreTab for most text, ConvertType<bool> for flag bytes, Date.DateFromString for
 * dates held as text, and SqlHelper getters for the few columns that may be null. The ordinals tie
 * the code to the exact column order of the query that produced the reader.
 */
namespace Zenlavo.Model.Common
{
    public partial class Personnel : Zenlavo.Model.AbstractModel, Zenlavo.Model.Interfaces.IPersonnel, Zenlavo.Locking.ILockable
    {
        /// <summary>
        /// Precondition: rs must already sit on a row, so the caller has called Read and it
        /// returned true; otherwise the first typed getter throws InvalidOperationException. Init
        /// neither advances nor closes the reader, so the caller keeps ownership and decides when
        /// to move on or dispose it. The row needs at least 326 columns, and any columns past
        /// ordinal 325 are ignored. Inserting a column anywhere in the query shifts every later
        /// ordinal. The typed getters then either throw InvalidCastException on a type mismatch or
        /// quietly load a neighbour's value when the types happen to agree.
        /// </summary>
        void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            // SqlDataReader typed getters do no conversion. GetInt32 needs an int column, GetInt16
            // a smallint, GetByte a tinyint, GetDouble a float and GetString a character column.
            // Any other SQL type throws InvalidCastException. A NULL in a column read this way
            // throws SqlNullValueException, so only the ordinals read through the SqlHelper
            // helpers may hold NULL.
            this._seqNum = rs.GetInt32(0);
            // Any logic in a property setter runs after its field already holds the loaded value.
            // When adding a column, keep the field line before its property line and keep the two
            // lines together.
            this.SeqNum = this._seqNum;
            // Text read through GetString never reaches EvalStringIgnoreTab when the column is
            // NULL, because GetString throws first. Only the raw result of that call is passed on,
            // and the helper's return value is what gets stored.
            this._firstName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.FirstName = this._firstName;
            this._lastName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.LastName = this._lastName;
            this._address1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Address1 = this._address1;
            this._address2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.Address2 = this._address2;
            this._city = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.City = this._city;
            this._state = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.State = this._state;
            this._zip = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.Zip = this._zip;
            this._sS_Number = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.SS_Number = this._sS_Number;
            // Dependents is read as a 16-bit value, so the column must be smallint and its range
            // is limited to what smallint holds, at most 32767.
            this._dependents = rs.GetInt16(9);
            this.Dependents = this._dependents;
            this._marital = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.Marital = this._marital;
            // Flag columns are stored as tinyint and read with GetByte, then turned into bool by
            // ConvertType<bool>, with false passed as its second argument. The same pattern
            // repeats for TaxOnPayToDate, the EarnInState pair and the many flags further down. A
            // bit column at any of these ordinals would throw InvalidCastException, since GetByte
            // does not read bit.
            this._active = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(11), false);
            this.Active = this._active;
            this._pay_Type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Pay_Type = this._pay_Type;
            this._tax_Type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.Tax_Type = this._tax_Type;
            this._pay_Cycle = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.Pay_Cycle = this._pay_Cycle;
            this._taxOnPayToDate = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(15), false);
            this.TaxOnPayToDate = this._taxOnPayToDate;
            // The ten earnings amounts occupy ordinals 16 to 25, so slot n sits at 15 + n;
            // Earnings3, for example, is read from 18. The Sub, Desc, Act, Type and Exempt groups
            // that follow each hold ten slots, and each starts ten ordinals after the previous
            // group.
            this._earnings1 = rs.GetDouble(16);
            this.Earnings1 = this._earnings1;
            this._earnings2 = rs.GetDouble(17);
            this.Earnings2 = this._earnings2;
            this._earnings3 = rs.GetDouble(18);
            this.Earnings3 = this._earnings3;
            this._earnings4 = rs.GetDouble(19);
            this.Earnings4 = this._earnings4;
            this._earnings5 = rs.GetDouble(20);
            this.Earnings5 = this._earnings5;
            this._earnings6 = rs.GetDouble(21);
            this.Earnings6 = this._earnings6;
            this._earnings7 = rs.GetDouble(22);
            this.Earnings7 = this._earnings7;
            this._earnings8 = rs.GetDouble(23);
            this.Earnings8 = this._earnings8;
            this._earnings9 = rs.GetDouble(24);
            this.Earnings9 = this._earnings9;
            this._earnings10 = rs.GetDouble(25);
            this.Earnings10 = this._earnings10;
            // Earnings_Sub slots are 16-bit values at 26 to 35, slot n at 25 + n, so
            // Earnings_Sub10 comes from 35.
            this._earnings_Sub1 = rs.GetInt16(26);
            this.Earnings_Sub1 = this._earnings_Sub1;
            this._earnings_Sub2 = rs.GetInt16(27);
            this.Earnings_Sub2 = this._earnings_Sub2;
            this._earnings_Sub3 = rs.GetInt16(28);
            this.Earnings_Sub3 = this._earnings_Sub3;
            this._earnings_Sub4 = rs.GetInt16(29);
            this.Earnings_Sub4 = this._earnings_Sub4;
            this._earnings_Sub5 = rs.GetInt16(30);
            this.Earnings_Sub5 = this._earnings_Sub5;
            this._earnings_Sub6 = rs.GetInt16(31);
            this.Earnings_Sub6 = this._earnings_Sub6;
            this._earnings_Sub7 = rs.GetInt16(32);
            this.Earnings_Sub7 = this._earnings_Sub7;
            this._earnings_Sub8 = rs.GetInt16(33);
            this.Earnings_Sub8 = this._earnings_Sub8;
            this._earnings_Sub9 = rs.GetInt16(34);
            this.Earnings_Sub9 = this._earnings_Sub9;
            this._earnings_Sub10 = rs.GetInt16(35);
            this.Earnings_Sub10 = this._earnings_Sub10;
            // Earnings descriptions run from 36 to 45, slot n at 35 + n. They are followed
            // directly by the Act texts at 46 to 55, so EarningsDesc1 is 36 and EarningsAct1 is
            // 46.
            this._earningsDesc1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(36));
            this.EarningsDesc1 = this._earningsDesc1;
            this._earningsDesc2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(37));
            this.EarningsDesc2 = this._earningsDesc2;
            this._earningsDesc3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(38));
            this.EarningsDesc3 = this._earningsDesc3;
            this._earningsDesc4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(39));
            this.EarningsDesc4 = this._earningsDesc4;
            this._earningsDesc5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(40));
            this.EarningsDesc5 = this._earningsDesc5;
            this._earningsDesc6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(41));
            this.EarningsDesc6 = this._earningsDesc6;
            this._earningsDesc7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(42));
            this.EarningsDesc7 = this._earningsDesc7;
            this._earningsDesc8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(43));
            this.EarningsDesc8 = this._earningsDesc8;
            this._earningsDesc9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(44));
            this.EarningsDesc9 = this._earningsDesc9;
            this._earningsDesc10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(45));
            this.EarningsDesc10 = this._earningsDesc10;
            // EarningsAct slot n is at 45 + n, so EarningsAct7 is read from 52.
            this._earningsAct1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(46));
            this.EarningsAct1 = this._earningsAct1;
            this._earningsAct2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(47));
            this.EarningsAct2 = this._earningsAct2;
            this._earningsAct3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(48));
            this.EarningsAct3 = this._earningsAct3;
            this._earningsAct4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(49));
            this.EarningsAct4 = this._earningsAct4;
            this._earningsAct5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(50));
            this.EarningsAct5 = this._earningsAct5;
            this._earningsAct6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(51));
            this.EarningsAct6 = this._earningsAct6;
            this._earningsAct7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(52));
            this.EarningsAct7 = this._earningsAct7;
            this._earningsAct8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(53));
            this.EarningsAct8 = this._earningsAct8;
            this._earningsAct9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(54));
            this.EarningsAct9 = this._earningsAct9;
            this._earningsAct10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(55));
            this.EarningsAct10 = this._earningsAct10;
            // Earnings_Type texts fill 56 to 65, slot n at 55 + n.
            this._earnings_Type1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(56));
            this.Earnings_Type1 = this._earnings_Type1;
            this._earnings_Type2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(57));
            this.Earnings_Type2 = this._earnings_Type2;
            this._earnings_Type3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(58));
            this.Earnings_Type3 = this._earnings_Type3;
            this._earnings_Type4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(59));
            this.Earnings_Type4 = this._earnings_Type4;
            this._earnings_Type5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(60));
            this.Earnings_Type5 = this._earnings_Type5;
            this._earnings_Type6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(61));
            this.Earnings_Type6 = this._earnings_Type6;
            this._earnings_Type7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(62));
            this.Earnings_Type7 = this._earnings_Type7;
            this._earnings_Type8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(63));
            this.Earnings_Type8 = this._earnings_Type8;
            this._earnings_Type9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(64));
            this.Earnings_Type9 = this._earnings_Type9;
            this._earnings_Type10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(65));
            this.Earnings_Type10 = this._earnings_Type10;
            // The Earnings_Exempt values at 66 to 75 are kept as raw bytes and are not converted
            // to bool, unlike the ConvertType<bool> flags elsewhere. Any value from 0 to 255
            // reaches the field unchanged, so code reading these members works with bytes rather
            // than bools.
            this._earnings_Exempt1 = rs.GetByte(66);
            this.Earnings_Exempt1 = this._earnings_Exempt1;
            this._earnings_Exempt2 = rs.GetByte(67);
            this.Earnings_Exempt2 = this._earnings_Exempt2;
            this._earnings_Exempt3 = rs.GetByte(68);
            this.Earnings_Exempt3 = this._earnings_Exempt3;
            this._earnings_Exempt4 = rs.GetByte(69);
            this.Earnings_Exempt4 = this._earnings_Exempt4;
            this._earnings_Exempt5 = rs.GetByte(70);
            this.Earnings_Exempt5 = this._earnings_Exempt5;
            this._earnings_Exempt6 = rs.GetByte(71);
            this.Earnings_Exempt6 = this._earnings_Exempt6;
            this._earnings_Exempt7 = rs.GetByte(72);
            this.Earnings_Exempt7 = this._earnings_Exempt7;
            this._earnings_Exempt8 = rs.GetByte(73);
            this.Earnings_Exempt8 = this._earnings_Exempt8;
            this._earnings_Exempt9 = rs.GetByte(74);
            this.Earnings_Exempt9 = this._earnings_Exempt9;
            this._earnings_Exempt10 = rs.GetByte(75);
            this.Earnings_Exempt10 = this._earnings_Exempt10;
            // Hour_Rate at 76 is a lone double between the earnings block and the state flags.
            this._hour_Rate = rs.GetDouble(76);
            this.Hour_Rate = this._hour_Rate;
            // EarnInState1 and EarnInState2, at 77 and 78, are the first of many numbered pairs.
            // In each pair the 1 member is read before the 2 member, at consecutive ordinals
            // unless noted below.
            this._earnInState1 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(77), false);
            this.EarnInState1 = this._earnInState1;
            this._earnInState2 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(78), false);
            this.EarnInState2 = this._earnInState2;
            // The four gross totals at 79 to 82 are copied as stored. Init does not compare them
            // with the earnings amounts or with each other.
            this._gross_Amt = rs.GetDouble(79);
            this.Gross_Amt = this._gross_Amt;
            this._fed_Gross = rs.GetDouble(80);
            this.Fed_Gross = this._fed_Gross;
            this._fica_Gross = rs.GetDouble(81);
            this.Fica_Gross = this._fica_Gross;
            this._totalStateGross = rs.GetDouble(82);
            this.TotalStateGross = this._totalStateGross;
            // Unused1 at 83 sits between TotalStateGross and Local_Gross. Dropping it from the
            // query would shift Local_Gross and everything after it by one. It is read with
            // GetString, so it must not be NULL, unlike Unused2 later.
            this._unused1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(83));
            this.Unused1 = this._unused1;
            this._local_Gross = rs.GetDouble(84);
            this.Local_Gross = this._local_Gross;
            this._net_Amt = rs.GetDouble(85);
            this.Net_Amt = this._net_Amt;
            // The misc block has six groups of ten like the earnings block, but in a different
            // order: amounts 86–95, Desc 96–105, Code 106–115, Sub 116–125, Type 126–135 and
            // Exempt 136–145. The earnings block instead puts Sub directly after the amounts. For
            // slot 4 that gives Misc4 at 89, Misc_Desc4 99, Misc_Code4 109, Misc_Sub4 119,
            // Misc_Type4 129 and Misc_Exempt4 139.
            this._misc1 = rs.GetDouble(86);
            this.Misc1 = this._misc1;
            this._misc2 = rs.GetDouble(87);
            this.Misc2 = this._misc2;
            this._misc3 = rs.GetDouble(88);
            this.Misc3 = this._misc3;
            this._misc4 = rs.GetDouble(89);
            this.Misc4 = this._misc4;
            this._misc5 = rs.GetDouble(90);
            this.Misc5 = this._misc5;
            this._misc6 = rs.GetDouble(91);
            this.Misc6 = this._misc6;
            this._misc7 = rs.GetDouble(92);
            this.Misc7 = this._misc7;
            this._misc8 = rs.GetDouble(93);
            this.Misc8 = this._misc8;
            this._misc9 = rs.GetDouble(94);
            this.Misc9 = this._misc9;
            this._misc10 = rs.GetDouble(95);
            this.Misc10 = this._misc10;
            // Misc_Desc slot n is at 95 + n.
            this._misc_Desc1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(96));
            this.Misc_Desc1 = this._misc_Desc1;
            this._misc_Desc2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(97));
            this.Misc_Desc2 = this._misc_Desc2;
            this._misc_Desc3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(98));
            this.Misc_Desc3 = this._misc_Desc3;
            this._misc_Desc4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(99));
            this.Misc_Desc4 = this._misc_Desc4;
            this._misc_Desc5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(100));
            this.Misc_Desc5 = this._misc_Desc5;
            this._misc_Desc6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(101));
            this.Misc_Desc6 = this._misc_Desc6;
            this._misc_Desc7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(102));
            this.Misc_Desc7 = this._misc_Desc7;
            this._misc_Desc8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(103));
            this.Misc_Desc8 = this._misc_Desc8;
            this._misc_Desc9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(104));
            this.Misc_Desc9 = this._misc_Desc9;
            this._misc_Desc10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(105));
            this.Misc_Desc10 = this._misc_Desc10;
            // Misc_Code texts at 106 to 115 have no counterpart among the earnings groups, and the
            // misc block has no Act group.
            this._misc_Code1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(106));
            this.Misc_Code1 = this._misc_Code1;
            this._misc_Code2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(107));
            this.Misc_Code2 = this._misc_Code2;
            this._misc_Code3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(108));
            this.Misc_Code3 = this._misc_Code3;
            this._misc_Code4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(109));
            this.Misc_Code4 = this._misc_Code4;
            this._misc_Code5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(110));
            this.Misc_Code5 = this._misc_Code5;
            this._misc_Code6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(111));
            this.Misc_Code6 = this._misc_Code6;
            this._misc_Code7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(112));
            this.Misc_Code7 = this._misc_Code7;
            this._misc_Code8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(113));
            this.Misc_Code8 = this._misc_Code8;
            this._misc_Code9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(114));
            this.Misc_Code9 = this._misc_Code9;
            this._misc_Code10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(115));
            this.Misc_Code10 = this._misc_Code10;
            // Misc_Sub slots are 16-bit values like Earnings_Sub, so these columns must be
            // smallint.
            this._misc_Sub1 = rs.GetInt16(116);
            this.Misc_Sub1 = this._misc_Sub1;
            this._misc_Sub2 = rs.GetInt16(117);
            this.Misc_Sub2 = this._misc_Sub2;
            this._misc_Sub3 = rs.GetInt16(118);
            this.Misc_Sub3 = this._misc_Sub3;
            this._misc_Sub4 = rs.GetInt16(119);
            this.Misc_Sub4 = this._misc_Sub4;
            this._misc_Sub5 = rs.GetInt16(120);
            this.Misc_Sub5 = this._misc_Sub5;
            this._misc_Sub6 = rs.GetInt16(121);
            this.Misc_Sub6 = this._misc_Sub6;
            this._misc_Sub7 = rs.GetInt16(122);
            this.Misc_Sub7 = this._misc_Sub7;
            this._misc_Sub8 = rs.GetInt16(123);
            this.Misc_Sub8 = this._misc_Sub8;
            this._misc_Sub9 = rs.GetInt16(124);
            this.Misc_Sub9 = this._misc_Sub9;
            this._misc_Sub10 = rs.GetInt16(125);
            this.Misc_Sub10 = this._misc_Sub10;
            // Misc_Type slot n is at 125 + n.
            this._misc_Type1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(126));
            this.Misc_Type1 = this._misc_Type1;
            this._misc_Type2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(127));
            this.Misc_Type2 = this._misc_Type2;
            this._misc_Type3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(128));
            this.Misc_Type3 = this._misc_Type3;
            this._misc_Type4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(129));
            this.Misc_Type4 = this._misc_Type4;
            this._misc_Type5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(130));
            this.Misc_Type5 = this._misc_Type5;
            this._misc_Type6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(131));
            this.Misc_Type6 = this._misc_Type6;
            this._misc_Type7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(132));
            this.Misc_Type7 = this._misc_Type7;
            this._misc_Type8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(133));
            this.Misc_Type8 = this._misc_Type8;
            this._misc_Type9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(134));
            this.Misc_Type9 = this._misc_Type9;
            this._misc_Type10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(135));
            this.Misc_Type10 = this._misc_Type10;
            // Like Earnings_Exempt, the Misc_Exempt values at 136 to 145 stay raw bytes rather
            // than becoming bool.
            this._misc_Exempt1 = rs.GetByte(136);
            this.Misc_Exempt1 = this._misc_Exempt1;
            this._misc_Exempt2 = rs.GetByte(137);
            this.Misc_Exempt2 = this._misc_Exempt2;
            this._misc_Exempt3 = rs.GetByte(138);
            this.Misc_Exempt3 = this._misc_Exempt3;
            this._misc_Exempt4 = rs.GetByte(139);
            this.Misc_Exempt4 = this._misc_Exempt4;
            this._misc_Exempt5 = rs.GetByte(140);
            this.Misc_Exempt5 = this._misc_Exempt5;
            this._misc_Exempt6 = rs.GetByte(141);
            this.Misc_Exempt6 = this._misc_Exempt6;
            this._misc_Exempt7 = rs.GetByte(142);
            this.Misc_Exempt7 = this._misc_Exempt7;
            this._misc_Exempt8 = rs.GetByte(143);
            this.Misc_Exempt8 = this._misc_Exempt8;
            this._misc_Exempt9 = rs.GetByte(144);
            this.Misc_Exempt9 = this._misc_Exempt9;
            this._misc_Exempt10 = rs.GetByte(145);
            this.Misc_Exempt10 = this._misc_Exempt10;
            // Comp_Code at 146 and Local_Tax at 147 close the per-slot blocks. From here on the
            // columns are single values or numbered pairs.
            this._comp_Code = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(146));
            this.Comp_Code = this._comp_Code;
            this._local_Tax = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(147), false);
            this.Local_Tax = this._local_Tax;
            // TotalSWH at 148 is the first column read through a SqlHelper getter, so it may hold
            // NULL without an exception. The other five nullable reads are Unused2,
            // InsertedDateTime, LastChangedDateTime, MobileTele and BusinessName.
            this._totalSWH = Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 148);
            this.TotalSWH = this._totalSWH;
            // Unused2 goes through GetNullableString and not EvalStringIgnoreTab, and so do
            // MobileTele and BusinessName. Their stored text is exactly what that helper returns.
            this._unused2 = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 149);
            this.Unused2 = this._unused2;
            // YTD_SWH1 and YTD_SWH2 at 150 and 151 are plain GetDouble reads, so unlike TotalSWH
            // they throw on NULL.
            this._yTD_SWH1 = rs.GetDouble(150);
            this.YTD_SWH1 = this._yTD_SWH1;
            this._yTD_SWH2 = rs.GetDouble(151);
            this.YTD_SWH2 = this._yTD_SWH2;
            this._fWH_Tax = rs.GetDouble(152);
            this.FWH_Tax = this._fWH_Tax;
            this._lWH_Tax = rs.GetDouble(153);
            this.LWH_Tax = this._lWH_Tax;
            this._yTD_FWH = rs.GetDouble(154);
            this.YTD_FWH = this._yTD_FWH;
            this._yTD_LWH = rs.GetDouble(155);
            this.YTD_LWH = this._yTD_LWH;
            this._yTD_Net = rs.GetDouble(156);
            this.YTD_Net = this._yTD_Net;
            // YTD_Sta_Gross1 and YTD_Sta_Gross2 at 157 and 158 sit between YTD_Net and YTD_Gross.
            // The per-state Sta_Gross pair comes much later, at 269 and 270.
            this._yTD_Sta_Gross1 = rs.GetDouble(157);
            this.YTD_Sta_Gross1 = this._yTD_Sta_Gross1;
            this._yTD_Sta_Gross2 = rs.GetDouble(158);
            this.YTD_Sta_Gross2 = this._yTD_Sta_Gross2;
            this._yTD_Gross = rs.GetDouble(159);
            this.YTD_Gross = this._yTD_Gross;
            this._yTD_Fed_Gross = rs.GetDouble(160);
            this.YTD_Fed_Gross = this._yTD_Fed_Gross;
            this._yTD_Fica_Gross = rs.GetDouble(161);
            this.YTD_Fica_Gross = this._yTD_Fica_Gross;
            this._yTD_Local_Gross = rs.GetDouble(162);
            this.YTD_Local_Gross = this._yTD_Local_Gross;
            this._local_Rate = rs.GetDouble(163);
            this.Local_Rate = this._local_Rate;
            // PercAct texts occupy 164 to 173, slot n at 163 + n. PercTaxes follow at 174 to 183
            // and YTD_PercTaxes at 184 to 193, so slot 5 reads 168, 178 and 188.
            this._percAct1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(164));
            this.PercAct1 = this._percAct1;
            this._percAct2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(165));
            this.PercAct2 = this._percAct2;
            this._percAct3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(166));
            this.PercAct3 = this._percAct3;
            this._percAct4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(167));
            this.PercAct4 = this._percAct4;
            this._percAct5 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(168));
            this.PercAct5 = this._percAct5;
            this._percAct6 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(169));
            this.PercAct6 = this._percAct6;
            this._percAct7 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(170));
            this.PercAct7 = this._percAct7;
            this._percAct8 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(171));
            this.PercAct8 = this._percAct8;
            this._percAct9 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(172));
            this.PercAct9 = this._percAct9;
            this._percAct10 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(173));
            this.PercAct10 = this._percAct10;
            // PercTaxes slot n is at 173 + n.
            this._percTaxes1 = rs.GetDouble(174);
            this.PercTaxes1 = this._percTaxes1;
            this._percTaxes2 = rs.GetDouble(175);
            this.PercTaxes2 = this._percTaxes2;
            this._percTaxes3 = rs.GetDouble(176);
            this.PercTaxes3 = this._percTaxes3;
            this._percTaxes4 = rs.GetDouble(177);
            this.PercTaxes4 = this._percTaxes4;
            this._percTaxes5 = rs.GetDouble(178);
            this.PercTaxes5 = this._percTaxes5;
            this._percTaxes6 = rs.GetDouble(179);
            this.PercTaxes6 = this._percTaxes6;
            this._percTaxes7 = rs.GetDouble(180);
            this.PercTaxes7 = this._percTaxes7;
            this._percTaxes8 = rs.GetDouble(181);
            this.PercTaxes8 = this._percTaxes8;
            this._percTaxes9 = rs.GetDouble(182);
            this.PercTaxes9 = this._percTaxes9;
            this._percTaxes10 = rs.GetDouble(183);
            this.PercTaxes10 = this._percTaxes10;
            // YTD_PercTaxes slot n is at 183 + n, ten ordinals past its PercTaxes partner.
            this._yTD_PercTaxes1 = rs.GetDouble(184);
            this.YTD_PercTaxes1 = this._yTD_PercTaxes1;
            this._yTD_PercTaxes2 = rs.GetDouble(185);
            this.YTD_PercTaxes2 = this._yTD_PercTaxes2;
            this._yTD_PercTaxes3 = rs.GetDouble(186);
            this.YTD_PercTaxes3 = this._yTD_PercTaxes3;
            this._yTD_PercTaxes4 = rs.GetDouble(187);
            this.YTD_PercTaxes4 = this._yTD_PercTaxes4;
            this._yTD_PercTaxes5 = rs.GetDouble(188);
            this.YTD_PercTaxes5 = this._yTD_PercTaxes5;
            this._yTD_PercTaxes6 = rs.GetDouble(189);
            this.YTD_PercTaxes6 = this._yTD_PercTaxes6;
            this._yTD_PercTaxes7 = rs.GetDouble(190);
            this.YTD_PercTaxes7 = this._yTD_PercTaxes7;
            this._yTD_PercTaxes8 = rs.GetDouble(191);
            this.YTD_PercTaxes8 = this._yTD_PercTaxes8;
            this._yTD_PercTaxes9 = rs.GetDouble(192);
            this.YTD_PercTaxes9 = this._yTD_PercTaxes9;
            this._yTD_PercTaxes10 = rs.GetDouble(193);
            this.YTD_PercTaxes10 = this._yTD_PercTaxes10;
            // PayDate, LastPayDate, LastPayRaise and HireDate (194 to 197) are read as text and
            // parsed by Date.DateFromString. These columns must therefore be character types and
            // not NULL; GetString on a datetime column throws InvalidCastException. The audit
            // timestamps at 313 and 315 use GetNullableDate instead.
            this._payDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(194));
            this.PayDate = this._payDate;
            this._lastPayDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(195));
            this.LastPayDate = this._lastPayDate;
            this._lastPayRaise = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(196));
            this.LastPayRaise = this._lastPayRaise;
            this._hireDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(197));
            this.HireDate = this._hireDate;
            // StateHire1 and StateHire2 at 198 and 199 go through EvalStringIgnoreTab like other
            // text, not through the date parser.
            this._stateHire1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(198));
            this.StateHire1 = this._stateHire1;
            this._stateHire2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(199));
            this.StateHire2 = this._stateHire2;
            this._chk_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(200));
            this.Chk_Num = this._chk_Num;
            this._telephone = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(201));
            this.Telephone = this._telephone;
            // Leave values come in two groups of four, both ordered sick, vacation, holiday,
            // other: Sick_Time to Other_Leave at 202 to 205, then the Rem_ values at 206 to 209.
            // Kind k of the first group is at 201 + k and its Rem_ partner sits four later, so
            // Vacation_Time is 203 and Rem_Vacation_Tim 207.
            this._sick_Time = rs.GetDouble(202);
            this.Sick_Time = this._sick_Time;
            this._vacation_Time = rs.GetDouble(203);
            this.Vacation_Time = this._vacation_Time;
            this._holiday_Time = rs.GetDouble(204);
            this.Holiday_Time = this._holiday_Time;
            this._other_Leave = rs.GetDouble(205);
            this.Other_Leave = this._other_Leave;
            this._rem_Sick_Time = rs.GetDouble(206);
            this.Rem_Sick_Time = this._rem_Sick_Time;
            this._rem_Vacation_Tim = rs.GetDouble(207);
            this.Rem_Vacation_Tim = this._rem_Vacation_Tim;
            this._rem_Holiday_Time = rs.GetDouble(208);
            this.Rem_Holiday_Time = this._rem_Holiday_Time;
            this._rem_Other_Leave = rs.GetDouble(209);
            this.Rem_Other_Leave = this._rem_Other_Leave;
            // The State_Subst, State_Rate and State_Method pairs run consecutively from 210 to
            // 215.
            this._state_Subst1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(210));
            this.State_Subst1 = this._state_Subst1;
            this._state_Subst2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(211));
            this.State_Subst2 = this._state_Subst2;
            this._state_Rate1 = rs.GetDouble(212);
            this.State_Rate1 = this._state_Rate1;
            this._state_Rate2 = rs.GetDouble(213);
            this.State_Rate2 = this._state_Rate2;
            this._state_Method1 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(214), false);
            this.State_Method1 = this._state_Method1;
            this._state_Method2 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(215), false);
            this.State_Method2 = this._state_Method2;
            // From 216 to 219 the order alternates by state rather than by kind:
            // State_Dependents1, Sta_Exempt1, State_Dependents2, Sta_Exempt2. Unlike the earnings
            // and misc exempt bytes, Sta_Exempt values are converted to bool.
            this._state_Dependents1 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(216), false);
            this.State_Dependents1 = this._state_Dependents1;
            this._sta_Exempt1 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(217), false);
            this.Sta_Exempt1 = this._sta_Exempt1;
            this._state_Dependents2 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(218), false);
            this.State_Dependents2 = this._state_Dependents2;
            this._sta_Exempt2 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(219), false);
            this.Sta_Exempt2 = this._sta_Exempt2;
            // The PD_ pairs fill 220 to 233 in the order Desc, Rate, Limit, Cycle, Act,
            // GrossToUse, Exempt, each with its 1 member before its 2 member; PD_Limit2, for
            // example, is 225.
            this._pD_Desc1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(220));
            this.PD_Desc1 = this._pD_Desc1;
            this._pD_Desc2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(221));
            this.PD_Desc2 = this._pD_Desc2;
            this._pD_Rate1 = rs.GetDouble(222);
            this.PD_Rate1 = this._pD_Rate1;
            this._pD_Rate2 = rs.GetDouble(223);
            this.PD_Rate2 = this._pD_Rate2;
            this._pD_Limit1 = rs.GetDouble(224);
            this.PD_Limit1 = this._pD_Limit1;
            this._pD_Limit2 = rs.GetDouble(225);
            this.PD_Limit2 = this._pD_Limit2;
            this._pD_Cycle1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(226));
            this.PD_Cycle1 = this._pD_Cycle1;
            this._pD_Cycle2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(227));
            this.PD_Cycle2 = this._pD_Cycle2;
            this._pD_Act1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(228));
            this.PD_Act1 = this._pD_Act1;
            this._pD_Act2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(229));
            this.PD_Act2 = this._pD_Act2;
            this._pD_GrossToUse1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(230));
            this.PD_GrossToUse1 = this._pD_GrossToUse1;
            this._pD_GrossToUse2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(231));
            this.PD_GrossToUse2 = this._pD_GrossToUse2;
            // The PD_Exempt pair becomes bool, unlike the byte-valued Earnings_Exempt and
            // Misc_Exempt slots.
            this._pD_Exempt1 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(232), false);
            this.PD_Exempt1 = this._pD_Exempt1;
            this._pD_Exempt2 = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(233), false);
            this.PD_Exempt2 = this._pD_Exempt2;
            // Ordinals 234 to 238 are five consecutive flag bytes, each converted with
            // ConvertType<bool>.
            this._union_ = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(234), false);
            this.Union_ = this._union_;
            this._showInstaller = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(235), false);
            this.ShowInstaller = this._showInstaller;
            this._showScheduler = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(236), false);
            this.ShowScheduler = this._showScheduler;
            this._cleaning = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(237), false);
            this.Cleaning = this._cleaning;
            this._apprentice = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(238), false);
            this.Apprentice = this._apprentice;
            // CommissionPerc and EquipRentalPerc at 239 and 240 are copied exactly as stored, with
            // no scaling or range check.
            this._commissionPerc = rs.GetDouble(239);
            this.CommissionPerc = this._commissionPerc;
            this._equipRentalPerc = rs.GetDouble(240);
            this.EquipRentalPerc = this._equipRentalPerc;
            // Provider2HR at 241 is a flag byte. Mp2_UserName and Mp2_Password at 242 and 243 are
            // ordinary text passed through EvalStringIgnoreTab.
            this._provider2HR = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(241), false);
            this.Provider2HR = this._provider2HR;
            this._mp2_UserName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(242));
            this.Mp2_UserName = this._mp2_UserName;
            this._mp2_Password = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(243));
            this.Mp2_Password = this._mp2_Password;
            this._autoPay = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(244), false);
            this.AutoPay = this._autoPay;
            this._sex = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(245));
            this.Sex = this._sex;
            // EthnicitySeqNum and JobCatSeqNum are 32-bit values, the same width as SeqNum at
            // ordinal 0, and wider than the 16-bit Sub slots.
            this._ethnicitySeqNum = rs.GetInt32(246);
            this.EthnicitySeqNum = this._ethnicitySeqNum;
            this._jobCatSeqNum = rs.GetInt32(247);
            this.JobCatSeqNum = this._jobCatSeqNum;
            // Earnings_Store slots are 32-bit values at 248 to 257, slot n at 247 + n. Misc_Store
            // follows at 258 to 267, slot n at 257 + n, so Earnings_Store6 is 253 and Misc_Store6
            // is 263.
            this._earnings_Store1 = rs.GetInt32(248);
            this.Earnings_Store1 = this._earnings_Store1;
            this._earnings_Store2 = rs.GetInt32(249);
            this.Earnings_Store2 = this._earnings_Store2;
            this._earnings_Store3 = rs.GetInt32(250);
            this.Earnings_Store3 = this._earnings_Store3;
            this._earnings_Store4 = rs.GetInt32(251);
            this.Earnings_Store4 = this._earnings_Store4;
            this._earnings_Store5 = rs.GetInt32(252);
            this.Earnings_Store5 = this._earnings_Store5;
            this._earnings_Store6 = rs.GetInt32(253);
            this.Earnings_Store6 = this._earnings_Store6;
            this._earnings_Store7 = rs.GetInt32(254);
            this.Earnings_Store7 = this._earnings_Store7;
            this._earnings_Store8 = rs.GetInt32(255);
            this.Earnings_Store8 = this._earnings_Store8;
            this._earnings_Store9 = rs.GetInt32(256);
            this.Earnings_Store9 = this._earnings_Store9;
            this._earnings_Store10 = rs.GetInt32(257);
            this.Earnings_Store10 = this._earnings_Store10;
            // Each Misc_Store slot sits exactly ten ordinals past the Earnings_Store slot with the
            // same number.
            this._misc_Store1 = rs.GetInt32(258);
            this.Misc_Store1 = this._misc_Store1;
            this._misc_Store2 = rs.GetInt32(259);
            this.Misc_Store2 = this._misc_Store2;
            this._misc_Store3 = rs.GetInt32(260);
            this.Misc_Store3 = this._misc_Store3;
            this._misc_Store4 = rs.GetInt32(261);
            this.Misc_Store4 = this._misc_Store4;
            this._misc_Store5 = rs.GetInt32(262);
            this.Misc_Store5 = this._misc_Store5;
            this._misc_Store6 = rs.GetInt32(263);
            this.Misc_Store6 = this._misc_Store6;
            this._misc_Store7 = rs.GetInt32(264);
            this.Misc_Store7 = this._misc_Store7;
            this._misc_Store8 = rs.GetInt32(265);
            this.Misc_Store8 = this._misc_Store8;
            this._misc_Store9 = rs.GetInt32(266);
            this.Misc_Store9 = this._misc_Store9;
            this._misc_Store10 = rs.GetInt32(267);
            this.Misc_Store10 = this._misc_Store10;
            // WorkerID at 268 separates the store blocks from the second set of state amounts.
            this._workerID = rs.GetInt32(268);
            this.WorkerID = this._workerID;
            // The Sta_Gross and SWH_Tax pairs at 269 to 272 are plain doubles that throw on NULL,
            // unlike TotalSWH at 148.
            this._sta_Gross1 = rs.GetDouble(269);
            this.Sta_Gross1 = this._sta_Gross1;
            this._sta_Gross2 = rs.GetDouble(270);
            this.Sta_Gross2 = this._sta_Gross2;
            this._sWH_Tax1 = rs.GetDouble(271);
            this.SWH_Tax1 = this._sWH_Tax1;
            this._sWH_Tax2 = rs.GetDouble(272);
            this.SWH_Tax2 = this._sWH_Tax2;
            // DoNotPay is kept as a raw byte, while DoNotAccrue right after it is converted to
            // bool. Code testing DoNotPay therefore compares numbers, not a bool.
            this._doNotPay = rs.GetByte(273);
            this.DoNotPay = this._doNotPay;
            this._doNotAccrue = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(274), false);
            this.DoNotAccrue = this._doNotAccrue;
            // Six doubles at 275 to 280, ContributionPercent through SavingsAmount, are copied
            // without conversion.
            this._contributionPercent = rs.GetDouble(275);
            this.ContributionPercent = this._contributionPercent;
            this._employerContribution = rs.GetDouble(276);
            this.EmployerContribution = this._employerContribution;
            this._employerVoluntary = rs.GetDouble(277);
            this.EmployerVoluntary = this._employerVoluntary;
            this._eSCTRate = rs.GetDouble(278);
            this.ESCTRate = this._eSCTRate;
            this._eSCTTax = rs.GetDouble(279);
            this.ESCTTax = this._eSCTTax;
            this._savingsAmount = rs.GetDouble(280);
            this.SavingsAmount = this._savingsAmount;
            // SupplSeqNum at 281 is a 32-bit value and must not be NULL, since GetInt32 throws on
            // DBNull.
            this._supplSeqNum = rs.GetInt32(281);
            this.SupplSeqNum = this._supplSeqNum;
            this._eMail = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(282));
            this.EMail = this._eMail;
            this._emailStub = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(283), false);
            this.EmailStub = this._emailStub;
            this._employeeType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(284));
            this.EmployeeType = this._employeeType;
            this._batchPTOUpdate = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(285), false);
            this.BatchPTOUpdate = this._batchPTOUpdate;
            // PTO_Year at 286 is a 32-bit integer. It sits between the BatchPTOUpdate flag and
            // four Updated flags at 287 to 290, ordered sick, vacation, holiday, other.
            this._pTO_Year = rs.GetInt32(286);
            this.PTO_Year = this._pTO_Year;
            this._sickUpdated = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(287), false);
            this.SickUpdated = this._sickUpdated;
            this._vacationUpdated = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(288), false);
            this.VacationUpdated = this._vacationUpdated;
            this._holidayUpdated = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(289), false);
            this.HolidayUpdated = this._holidayUpdated;
            this._otherUpdated = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(290), false);
            this.OtherUpdated = this._otherUpdated;
            // ACA_All at 291 is followed by twelve monthly flags. Month m, with January as 1, is
            // therefore at 291 + m: ACA_Jan is 292, ACA_Jun 297, ACA_Sept 300 and ACA_Dec 303.
            this._aCA_All = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(291), false);
            this.ACA_All = this._aCA_All;
            this._aCA_Jan = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(292), false);
            this.ACA_Jan = this._aCA_Jan;
            this._aCA_Feb = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(293), false);
            this.ACA_Feb = this._aCA_Feb;
            this._aCA_Mar = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(294), false);
            this.ACA_Mar = this._aCA_Mar;
            this._aCA_Apr = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(295), false);
            this.ACA_Apr = this._aCA_Apr;
            this._aCA_May = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(296), false);
            this.ACA_May = this._aCA_May;
            this._aCA_Jun = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(297), false);
            this.ACA_Jun = this._aCA_Jun;
            this._aCA_Jul = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(298), false);
            this.ACA_Jul = this._aCA_Jul;
            this._aCA_Aug = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(299), false);
            this.ACA_Aug = this._aCA_Aug;
            this._aCA_Sept = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(300), false);
            this.ACA_Sept = this._aCA_Sept;
            this._aCA_Oct = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(301), false);
            this.ACA_Oct = this._aCA_Oct;
            this._aCA_Nov = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(302), false);
            this.ACA_Nov = this._aCA_Nov;
            this._aCA_Dec = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(303), false);
            this.ACA_Dec = this._aCA_Dec;
            // Accrual values at 304 to 307 are ordered sick, vacation, holiday, other. The
            // PostCount flags at 308 to 311 start with other instead: other, sick, vacation,
            // holiday. Pairing them by position would match the wrong kinds; SickAccrual is 304
            // while SickPostCount is 309.
            this._sickAccrual = rs.GetInt32(304);
            this.SickAccrual = this._sickAccrual;
            this._vacationAccrual = rs.GetInt32(305);
            this.VacationAccrual = this._vacationAccrual;
            this._holidayAccrual = rs.GetInt32(306);
            this.HolidayAccrual = this._holidayAccrual;
            this._otherAccrual = rs.GetInt32(307);
            this.OtherAccrual = this._otherAccrual;
            this._otherPostCount = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(308), false);
            this.OtherPostCount = this._otherPostCount;
            this._sickPostCount = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(309), false);
            this.SickPostCount = this._sickPostCount;
            this._vacationPostCount = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(310), false);
            this.VacationPostCount = this._vacationPostCount;
            this._holidayPostCount = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(311), false);
            this.HolidayPostCount = this._holidayPostCount;
            // InsertedBy and LastChangedBy are read with GetString and must not be NULL. Their
            // timestamps at 313 and 315 come through GetNullableDate and may be NULL.
            this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(312));
            this.InsertedBy = this._insertedBy;
            this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 313);
            this.InsertedDateTime = this._insertedDateTime;
            this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(314));
            this.LastChangedBy = this._lastChangedBy;
            this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 315);
            this.LastChangedDateTime = this._lastChangedDateTime;
            // GSTCalc at 316 is a flag byte between the audit columns and the nullable MobileTele
            // at 317.
            this._gSTCalc = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(316), false);
            this.GSTCalc = this._gSTCalc;
            this._mobileTele = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 317);
            this.MobileTele = this._mobileTele;
            // SalaryHours at 318 is a plain double. BusinessName at 319 is the last of the
            // nullable reads.
            this._salaryHours = rs.GetDouble(318);
            this.SalaryHours = this._salaryHours;
            this._businessName = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 319);
            this.BusinessName = this._businessName;
            // Allowances at 320 is a 32-bit integer, wider than Dependents at ordinal 9, which is
            // 16-bit.
            this._allowances = rs.GetInt32(320);
            this.Allowances = this._allowances;
            // The W4 group closes the row. It has the W4Step2C flag at 321, the doubles
            // W4OtherIncome and W4Deductions at 322 and 323, the 32-bit W4Year at 324, and the
            // double W4ClaimDependents at 325, the highest ordinal read. A column appended to the
            // query would be ordinal 326 and needs its own read after these lines.
            this._w4Step2C = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(321), false);
            this.W4Step2C = this._w4Step2C;
            this._w4OtherIncome = rs.GetDouble(322);
            this.W4OtherIncome = this._w4OtherIncome;
            this._w4Deductions = rs.GetDouble(323);
            this.W4Deductions = this._w4Deductions;
            this._w4Year = rs.GetInt32(324);
            this.W4Year = this._w4Year;
            this._w4ClaimDependents = rs.GetDouble(325);
            this.W4ClaimDependents = this._w4ClaimDependents;
        }
    }
}
