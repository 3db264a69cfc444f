/*
 * Builds a new record by giving every backing field a default value and then writing that same
 * value through its matching property, so the field and the property start out in agreement. Text
 * fields start as empty strings, numeric fields as 0, the single flag as false, and six date or
 * sequence fields as null. The fields and properties are declared in other parts of this partial
 * class. Once all defaults are in place, the constructor calls AddOnInit(true), its one hook for
 * further setup on a fully defaulted instance.
 */
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {
        /// <summary>
        /// The base AbstractModel constructor runs before this body, so any value it gives to
        /// members assigned below is replaced by the defaults set here.
        /// </summary>
        public PayHistory()
        {
            // Every pair follows one pattern. The field is set first, then the property is
            // assigned from the field rather than from the literal, so both receive the identical
            // default. If a setter has side effects, they run here once per property, with that
            // default, in the order written. When a field is added to the class, both lines of its
            // pair belong here to keep this rule.
            _sysID = 0;
            SysID = _sysID;
            _seqNum = 0;
            SeqNum = _seqNum;
            // Strings start as "" rather than null, so code reading a fresh instance can call
            // string members on them without a null check, provided the setters and AddOnInit
            // leave them unchanged.
            _firstName = "";
            FirstName = _firstName;
            _lastName = "";
            LastName = _lastName;
            _sS_Number = "";
            SS_Number = _sS_Number;
            _tax_Type = "";
            Tax_Type = _tax_Type;
            // PayDate starts as null, not as a placeholder date, so its type must accept null, and
            // callers reading a new record must handle the no-value case. The same holds for the
            // audit stamps and period dates further down.
            _payDate = null;
            PayDate = _payDate;
            _chk_Num = "";
            Chk_Num = _chk_Num;
            _pay_Type = "";
            Pay_Type = _pay_Type;
            // The numbered groups from here on come in sets of ten, slots 1 through 10, and every
            // slot in a set gets the same default. A set that grows needs its new slots added as
            // pairs in the same order.
            _earnings1 = 0;
            Earnings1 = _earnings1;
            _earnings2 = 0;
            Earnings2 = _earnings2;
            _earnings3 = 0;
            Earnings3 = _earnings3;
            _earnings4 = 0;
            Earnings4 = _earnings4;
            _earnings5 = 0;
            Earnings5 = _earnings5;
            _earnings6 = 0;
            Earnings6 = _earnings6;
            _earnings7 = 0;
            Earnings7 = _earnings7;
            _earnings8 = 0;
            Earnings8 = _earnings8;
            _earnings9 = 0;
            Earnings9 = _earnings9;
            _earnings10 = 0;
            Earnings10 = _earnings10;
            _earnings_Sub1 = 0;
            Earnings_Sub1 = _earnings_Sub1;
            _earnings_Sub2 = 0;
            Earnings_Sub2 = _earnings_Sub2;
            _earnings_Sub3 = 0;
            Earnings_Sub3 = _earnings_Sub3;
            _earnings_Sub4 = 0;
            Earnings_Sub4 = _earnings_Sub4;
            _earnings_Sub5 = 0;
            Earnings_Sub5 = _earnings_Sub5;
            _earnings_Sub6 = 0;
            Earnings_Sub6 = _earnings_Sub6;
            _earnings_Sub7 = 0;
            Earnings_Sub7 = _earnings_Sub7;
            _earnings_Sub8 = 0;
            Earnings_Sub8 = _earnings_Sub8;
            _earnings_Sub9 = 0;
            Earnings_Sub9 = _earnings_Sub9;
            _earnings_Sub10 = 0;
            Earnings_Sub10 = _earnings_Sub10;
            // The Desc, Act and Type sets are text and start empty, while the Earnings and
            // Earnings_Sub sets above are numeric and start at 0. For one slot number, say 3, a
            // new record therefore holds 0 in Earnings3 and Earnings_Sub3 and "" in EarningsDesc3,
            // EarningsAct3 and Earnings_Type3.
            _earningsDesc1 = "";
            EarningsDesc1 = _earningsDesc1;
            _earningsDesc2 = "";
            EarningsDesc2 = _earningsDesc2;
            _earningsDesc3 = "";
            EarningsDesc3 = _earningsDesc3;
            _earningsDesc4 = "";
            EarningsDesc4 = _earningsDesc4;
            _earningsDesc5 = "";
            EarningsDesc5 = _earningsDesc5;
            _earningsDesc6 = "";
            EarningsDesc6 = _earningsDesc6;
            _earningsDesc7 = "";
            EarningsDesc7 = _earningsDesc7;
            _earningsDesc8 = "";
            EarningsDesc8 = _earningsDesc8;
            _earningsDesc9 = "";
            EarningsDesc9 = _earningsDesc9;
            _earningsDesc10 = "";
            EarningsDesc10 = _earningsDesc10;
            _earningsAct1 = "";
            EarningsAct1 = _earningsAct1;
            _earningsAct2 = "";
            EarningsAct2 = _earningsAct2;
            _earningsAct3 = "";
            EarningsAct3 = _earningsAct3;
            _earningsAct4 = "";
            EarningsAct4 = _earningsAct4;
            _earningsAct5 = "";
            EarningsAct5 = _earningsAct5;
            _earningsAct6 = "";
            EarningsAct6 = _earningsAct6;
            _earningsAct7 = "";
            EarningsAct7 = _earningsAct7;
            _earningsAct8 = "";
            EarningsAct8 = _earningsAct8;
            _earningsAct9 = "";
            EarningsAct9 = _earningsAct9;
            _earningsAct10 = "";
            EarningsAct10 = _earningsAct10;
            _earnings_Type1 = "";
            Earnings_Type1 = _earnings_Type1;
            _earnings_Type2 = "";
            Earnings_Type2 = _earnings_Type2;
            _earnings_Type3 = "";
            Earnings_Type3 = _earnings_Type3;
            _earnings_Type4 = "";
            Earnings_Type4 = _earnings_Type4;
            _earnings_Type5 = "";
            Earnings_Type5 = _earnings_Type5;
            _earnings_Type6 = "";
            Earnings_Type6 = _earnings_Type6;
            _earnings_Type7 = "";
            Earnings_Type7 = _earnings_Type7;
            _earnings_Type8 = "";
            Earnings_Type8 = _earnings_Type8;
            _earnings_Type9 = "";
            Earnings_Type9 = _earnings_Type9;
            _earnings_Type10 = "";
            Earnings_Type10 = _earnings_Type10;
            // Rates, gross figures and amounts all start at 0, so adding up any of them on a new
            // record gives 0 until values are loaded.
            _hour_Rate = 0;
            Hour_Rate = _hour_Rate;
            _gross_Amt = 0;
            Gross_Amt = _gross_Amt;
            _fed_Gross = 0;
            Fed_Gross = _fed_Gross;
            _totalStateGross = 0;
            TotalStateGross = _totalStateGross;
            _payHistMultSeqNum = 0;
            PayHistMultSeqNum = _payHistMultSeqNum;
            _unUsed1 = "";
            UnUsed1 = _unUsed1;
            _fica_Gross = 0;
            Fica_Gross = _fica_Gross;
            _local_Gross = 0;
            Local_Gross = _local_Gross;
            // Net_Act is text and starts as "", while Net_Amt is numeric and starts at 0. The
            // Act-suffixed members in this constructor always take string defaults.
            _net_Act = "";
            Net_Act = _net_Act;
            _net_Amt = 0;
            Net_Amt = _net_Amt;
            _comp_Amt = 0;
            Comp_Amt = _comp_Amt;
            _comp_Code = "";
            Comp_Code = _comp_Code;
            _misc1 = 0;
            Misc1 = _misc1;
            _misc2 = 0;
            Misc2 = _misc2;
            _misc3 = 0;
            Misc3 = _misc3;
            _misc4 = 0;
            Misc4 = _misc4;
            _misc5 = 0;
            Misc5 = _misc5;
            _misc6 = 0;
            Misc6 = _misc6;
            _misc7 = 0;
            Misc7 = _misc7;
            _misc8 = 0;
            Misc8 = _misc8;
            _misc9 = 0;
            Misc9 = _misc9;
            _misc10 = 0;
            Misc10 = _misc10;
            _misc_Desc1 = "";
            Misc_Desc1 = _misc_Desc1;
            _misc_Desc2 = "";
            Misc_Desc2 = _misc_Desc2;
            _misc_Desc3 = "";
            Misc_Desc3 = _misc_Desc3;
            _misc_Desc4 = "";
            Misc_Desc4 = _misc_Desc4;
            _misc_Desc5 = "";
            Misc_Desc5 = _misc_Desc5;
            _misc_Desc6 = "";
            Misc_Desc6 = _misc_Desc6;
            _misc_Desc7 = "";
            Misc_Desc7 = _misc_Desc7;
            _misc_Desc8 = "";
            Misc_Desc8 = _misc_Desc8;
            _misc_Desc9 = "";
            Misc_Desc9 = _misc_Desc9;
            _misc_Desc10 = "";
            Misc_Desc10 = _misc_Desc10;
            _misc_Code1 = "";
            Misc_Code1 = _misc_Code1;
            _misc_Code2 = "";
            Misc_Code2 = _misc_Code2;
            _misc_Code3 = "";
            Misc_Code3 = _misc_Code3;
            _misc_Code4 = "";
            Misc_Code4 = _misc_Code4;
            _misc_Code5 = "";
            Misc_Code5 = _misc_Code5;
            _misc_Code6 = "";
            Misc_Code6 = _misc_Code6;
            _misc_Code7 = "";
            Misc_Code7 = _misc_Code7;
            _misc_Code8 = "";
            Misc_Code8 = _misc_Code8;
            _misc_Code9 = "";
            Misc_Code9 = _misc_Code9;
            _misc_Code10 = "";
            Misc_Code10 = _misc_Code10;
            _misc_Sub1 = 0;
            Misc_Sub1 = _misc_Sub1;
            _misc_Sub2 = 0;
            Misc_Sub2 = _misc_Sub2;
            _misc_Sub3 = 0;
            Misc_Sub3 = _misc_Sub3;
            _misc_Sub4 = 0;
            Misc_Sub4 = _misc_Sub4;
            _misc_Sub5 = 0;
            Misc_Sub5 = _misc_Sub5;
            _misc_Sub6 = 0;
            Misc_Sub6 = _misc_Sub6;
            _misc_Sub7 = 0;
            Misc_Sub7 = _misc_Sub7;
            _misc_Sub8 = 0;
            Misc_Sub8 = _misc_Sub8;
            _misc_Sub9 = 0;
            Misc_Sub9 = _misc_Sub9;
            _misc_Sub10 = 0;
            Misc_Sub10 = _misc_Sub10;
            _fWH_Tax = 0;
            FWH_Tax = _fWH_Tax;
            _totalSWH = 0;
            TotalSWH = _totalSWH;
            // EthnicitySeqNum starts at 0 but JobCatSeqNum starts at null, so these two fields
            // show "no value" in different ways. Code checking whether either one is set must test
            // the first against 0 and the second against null.
            _ethnicitySeqNum = 0;
            EthnicitySeqNum = _ethnicitySeqNum;
            _jobCatSeqNum = null;
            JobCatSeqNum = _jobCatSeqNum;
            _lWH_Tax = 0;
            LWH_Tax = _lWH_Tax;
            _percAct1 = "";
            PercAct1 = _percAct1;
            _percAct2 = "";
            PercAct2 = _percAct2;
            _percAct3 = "";
            PercAct3 = _percAct3;
            _percAct4 = "";
            PercAct4 = _percAct4;
            _percAct5 = "";
            PercAct5 = _percAct5;
            _percAct6 = "";
            PercAct6 = _percAct6;
            _percAct7 = "";
            PercAct7 = _percAct7;
            _percAct8 = "";
            PercAct8 = _percAct8;
            _percAct9 = "";
            PercAct9 = _percAct9;
            _percAct10 = "";
            PercAct10 = _percAct10;
            // The PercAct set is text and the PercTaxes set is numeric. For slot n, a new record
            // holds "" in PercActn and 0 in PercTaxesn.
            _percTaxes1 = 0;
            PercTaxes1 = _percTaxes1;
            _percTaxes2 = 0;
            PercTaxes2 = _percTaxes2;
            _percTaxes3 = 0;
            PercTaxes3 = _percTaxes3;
            _percTaxes4 = 0;
            PercTaxes4 = _percTaxes4;
            _percTaxes5 = 0;
            PercTaxes5 = _percTaxes5;
            _percTaxes6 = 0;
            PercTaxes6 = _percTaxes6;
            _percTaxes7 = 0;
            PercTaxes7 = _percTaxes7;
            _percTaxes8 = 0;
            PercTaxes8 = _percTaxes8;
            _percTaxes9 = 0;
            PercTaxes9 = _percTaxes9;
            _percTaxes10 = 0;
            PercTaxes10 = _percTaxes10;
            _description = "";
            Description = _description;
            _sickTime = 0;
            SickTime = _sickTime;
            _vacation_Time = 0;
            Vacation_Time = _vacation_Time;
            _holiday_Time = 0;
            Holiday_Time = _holiday_Time;
            _other_Leave = 0;
            Other_Leave = _other_Leave;
            // Union_ is the only boolean assigned in this constructor, and it starts as false.
            _union_ = false;
            Union_ = _union_;
            _earnings_Store1 = 0;
            Earnings_Store1 = _earnings_Store1;
            _earnings_Store2 = 0;
            Earnings_Store2 = _earnings_Store2;
            _earnings_Store3 = 0;
            Earnings_Store3 = _earnings_Store3;
            _earnings_Store4 = 0;
            Earnings_Store4 = _earnings_Store4;
            _earnings_Store5 = 0;
            Earnings_Store5 = _earnings_Store5;
            _earnings_Store6 = 0;
            Earnings_Store6 = _earnings_Store6;
            _earnings_Store7 = 0;
            Earnings_Store7 = _earnings_Store7;
            _earnings_Store8 = 0;
            Earnings_Store8 = _earnings_Store8;
            _earnings_Store9 = 0;
            Earnings_Store9 = _earnings_Store9;
            _earnings_Store10 = 0;
            Earnings_Store10 = _earnings_Store10;
            _misc_Store1 = 0;
            Misc_Store1 = _misc_Store1;
            _misc_Store2 = 0;
            Misc_Store2 = _misc_Store2;
            _misc_Store3 = 0;
            Misc_Store3 = _misc_Store3;
            _misc_Store4 = 0;
            Misc_Store4 = _misc_Store4;
            _misc_Store5 = 0;
            Misc_Store5 = _misc_Store5;
            _misc_Store6 = 0;
            Misc_Store6 = _misc_Store6;
            _misc_Store7 = 0;
            Misc_Store7 = _misc_Store7;
            _misc_Store8 = 0;
            Misc_Store8 = _misc_Store8;
            _misc_Store9 = 0;
            Misc_Store9 = _misc_Store9;
            _misc_Store10 = 0;
            Misc_Store10 = _misc_Store10;
            // Sta_Gross and SWH_Tax have only two slots each, unlike the ten-slot groups above, so
            // code that loops over slot numbers cannot use one upper bound for all groups.
            _sta_Gross1 = 0;
            Sta_Gross1 = _sta_Gross1;
            _sta_Gross2 = 0;
            Sta_Gross2 = _sta_Gross2;
            _sWH_Tax1 = 0;
            SWH_Tax1 = _sWH_Tax1;
            _sWH_Tax2 = 0;
            SWH_Tax2 = _sWH_Tax2;
            _lWH_Act = "";
            LWH_Act = _lWH_Act;
            _batchNo = 0;
            BatchNo = _batchNo;
            _contributionPercent = 0;
            ContributionPercent = _contributionPercent;
            _employerContribution = 0;
            EmployerContribution = _employerContribution;
            _employerVoluntary = 0;
            EmployerVoluntary = _employerVoluntary;
            _eSCTRate = 0;
            ESCTRate = _eSCTRate;
            _eSCTTax = 0;
            ESCTTax = _eSCTTax;
            _savingsAmount = 0;
            SavingsAmount = _savingsAmount;
            // SupplSeqNum starts at 0, like SysID, SeqNum and PayHistMultSeqNum, while
            // JobCatSeqNum is the one sequence field set to null.
            _supplSeqNum = 0;
            SupplSeqNum = _supplSeqNum;
            _insertedBy = "";
            InsertedBy = _insertedBy;
            // The insert and change stamps start empty, with user names as "" and timestamps as
            // null, so a new instance carries no audit data until something assigns it.
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;
            _salaryHours = 0;
            SalaryHours = _salaryHours;
            _payCycle = "";
            PayCycle = _payCycle;
            _rem_Sick_Time = 0;
            Rem_Sick_Time = _rem_Sick_Time;
            _rem_Vacation_Time = 0;
            Rem_Vacation_Time = _rem_Vacation_Time;
            _rem_Holiday_Time = 0;
            Rem_Holiday_Time = _rem_Holiday_Time;
            _rem_Other_Leave = 0;
            Rem_Other_Leave = _rem_Other_Leave;
            // Both period bounds start as null, so a new record has no period until each one is
            // set. Nothing here checks that the begin date comes before the end date.
            _periodBeginDate = null;
            PeriodBeginDate = _periodBeginDate;
            _periodEndDate = null;
            PeriodEndDate = _periodEndDate;
            // AddOnInit runs last, after every field and property holds its default, so any value
            // it assigns replaces the defaults above. Moving this call earlier would let the later
            // default assignments overwrite its work. This constructor passes the literal true.
            AddOnInit(true);
        }
    }
}
