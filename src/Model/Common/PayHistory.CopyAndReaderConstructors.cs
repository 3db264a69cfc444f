/*
 * Builds PayHistory instances in two ways: by duplicating another PayHistory member by member, or
 * by passing a SqlDataReader to Init. Both constructors first chain to the parameterless
 * constructor, so whatever defaults it sets are already in place before values are copied or read.
 * The copy path writes each value into the private backing field and then hands the same value to
 * the public property setter. It carries SysID across only when the caller asks to keep the
 * primary key. Both paths end with AddOnInit(false), though the copy path reaches it only when a
 * source object was given.
 */
using System.Data.SqlClient;
using System.Linq;

using Zenlavo.Model.Types;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {

        #region Constructors
        #region Construction from another object

        /// <summary>
        /// Copy constructor:  This will essentially clone an exisitng object allowing you to override specific properties
        /// before calling Save()
        /// </summary>
        /// <param name="payhistory">An existing object that should be cloned</param>
        /// <param name="clearPrimaryKey">In most cases this is true, under very rare circumstances you may not
        /// want to clear the primary key.</param>
        public PayHistory(PayHistory payhistory, bool clearPrimaryKey = true) : this()
        {
            // A null source is not rejected. The new object stays exactly as the parameterless
            // constructor left it, and AddOnInit is not called in that case, unlike on every other
            // path through these constructors.
            if (payhistory != null)
            {
                // SysID is the only member guarded by a flag. With the default clearPrimaryKey =
                // true it is skipped, so the clone keeps whatever SysID this() gave it. Passing
                // false makes the clone carry the source's key: a source with SysID 42 yields a
                // clone whose SysID is also 42.
                if (!clearPrimaryKey)
                {
                    // In each chained assignment the source property is read once and stored into
                    // the field. That value is then passed to the property setter, so the setter
                    // runs while the field already holds the new value.
                    this.SysID = this._sysID = payhistory.SysID;
                }

                // From here on every member is copied whatever the flag says. SeqNum is taken from
                // the source even when SysID is not, so any different SeqNum has to be set on the
                // new object after construction.
                this.SeqNum = this._seqNum = payhistory.SeqNum;
                this.FirstName = this._firstName = payhistory.FirstName;
                this.LastName = this._lastName = payhistory.LastName;
                this.SS_Number = this._sS_Number = payhistory.SS_Number;
                this.Tax_Type = this._tax_Type = payhistory.Tax_Type;
                this.PayDate = this._payDate = payhistory.PayDate;
                this.Chk_Num = this._chk_Num = payhistory.Chk_Num;
                this.Pay_Type = this._pay_Type = payhistory.Pay_Type;
                // Earnings values come in numbered sets of ten: amount, Sub, Desc, Act, Type and,
                // further down, Store. Each set is copied index for index, so slot 3 of the source
                // lands in slot 3 of the clone, and no set is reordered or compacted.
                this.Earnings1 = this._earnings1 = payhistory.Earnings1;
                this.Earnings2 = this._earnings2 = payhistory.Earnings2;
                this.Earnings3 = this._earnings3 = payhistory.Earnings3;
                this.Earnings4 = this._earnings4 = payhistory.Earnings4;
                this.Earnings5 = this._earnings5 = payhistory.Earnings5;
                this.Earnings6 = this._earnings6 = payhistory.Earnings6;
                this.Earnings7 = this._earnings7 = payhistory.Earnings7;
                this.Earnings8 = this._earnings8 = payhistory.Earnings8;
                this.Earnings9 = this._earnings9 = payhistory.Earnings9;
                this.Earnings10 = this._earnings10 = payhistory.Earnings10;
                // Nothing loops over these indexes. Adding an eleventh slot to any set means
                // adding a line here as well; a missed line leaves that member at its constructor
                // default on every clone.
                this.Earnings_Sub1 = this._earnings_Sub1 = payhistory.Earnings_Sub1;
                this.Earnings_Sub2 = this._earnings_Sub2 = payhistory.Earnings_Sub2;
                this.Earnings_Sub3 = this._earnings_Sub3 = payhistory.Earnings_Sub3;
                this.Earnings_Sub4 = this._earnings_Sub4 = payhistory.Earnings_Sub4;
                this.Earnings_Sub5 = this._earnings_Sub5 = payhistory.Earnings_Sub5;
                this.Earnings_Sub6 = this._earnings_Sub6 = payhistory.Earnings_Sub6;
                this.Earnings_Sub7 = this._earnings_Sub7 = payhistory.Earnings_Sub7;
                this.Earnings_Sub8 = this._earnings_Sub8 = payhistory.Earnings_Sub8;
                this.Earnings_Sub9 = this._earnings_Sub9 = payhistory.Earnings_Sub9;
                this.Earnings_Sub10 = this._earnings_Sub10 = payhistory.Earnings_Sub10;
                this.EarningsDesc1 = this._earningsDesc1 = payhistory.EarningsDesc1;
                this.EarningsDesc2 = this._earningsDesc2 = payhistory.EarningsDesc2;
                this.EarningsDesc3 = this._earningsDesc3 = payhistory.EarningsDesc3;
                this.EarningsDesc4 = this._earningsDesc4 = payhistory.EarningsDesc4;
                this.EarningsDesc5 = this._earningsDesc5 = payhistory.EarningsDesc5;
                this.EarningsDesc6 = this._earningsDesc6 = payhistory.EarningsDesc6;
                this.EarningsDesc7 = this._earningsDesc7 = payhistory.EarningsDesc7;
                this.EarningsDesc8 = this._earningsDesc8 = payhistory.EarningsDesc8;
                this.EarningsDesc9 = this._earningsDesc9 = payhistory.EarningsDesc9;
                this.EarningsDesc10 = this._earningsDesc10 = payhistory.EarningsDesc10;
                // The Act set is copied separately from the Desc set above it, so a source whose
                // Act and Desc slots disagree produces a clone with the same disagreement.
                this.EarningsAct1 = this._earningsAct1 = payhistory.EarningsAct1;
                this.EarningsAct2 = this._earningsAct2 = payhistory.EarningsAct2;
                this.EarningsAct3 = this._earningsAct3 = payhistory.EarningsAct3;
                this.EarningsAct4 = this._earningsAct4 = payhistory.EarningsAct4;
                this.EarningsAct5 = this._earningsAct5 = payhistory.EarningsAct5;
                this.EarningsAct6 = this._earningsAct6 = payhistory.EarningsAct6;
                this.EarningsAct7 = this._earningsAct7 = payhistory.EarningsAct7;
                this.EarningsAct8 = this._earningsAct8 = payhistory.EarningsAct8;
                this.EarningsAct9 = this._earningsAct9 = payhistory.EarningsAct9;
                this.EarningsAct10 = this._earningsAct10 = payhistory.EarningsAct10;
                this.Earnings_Type1 = this._earnings_Type1 = payhistory.Earnings_Type1;
                this.Earnings_Type2 = this._earnings_Type2 = payhistory.Earnings_Type2;
                this.Earnings_Type3 = this._earnings_Type3 = payhistory.Earnings_Type3;
                this.Earnings_Type4 = this._earnings_Type4 = payhistory.Earnings_Type4;
                this.Earnings_Type5 = this._earnings_Type5 = payhistory.Earnings_Type5;
                this.Earnings_Type6 = this._earnings_Type6 = payhistory.Earnings_Type6;
                this.Earnings_Type7 = this._earnings_Type7 = payhistory.Earnings_Type7;
                this.Earnings_Type8 = this._earnings_Type8 = payhistory.Earnings_Type8;
                this.Earnings_Type9 = this._earnings_Type9 = payhistory.Earnings_Type9;
                this.Earnings_Type10 = this._earnings_Type10 = payhistory.Earnings_Type10;
                // Totals such as Gross_Amt, Fed_Gross, TotalStateGross and Net_Amt are copied as
                // stored values. This constructor does not recompute them from the earnings slots
                // above, so editing those slots on the clone afterwards does not change these
                // totals here.
                this.Hour_Rate = this._hour_Rate = payhistory.Hour_Rate;
                this.Gross_Amt = this._gross_Amt = payhistory.Gross_Amt;
                this.Fed_Gross = this._fed_Gross = payhistory.Fed_Gross;
                this.TotalStateGross = this._totalStateGross = payhistory.TotalStateGross;
                // PayHistMultSeqNum, like the other SeqNum members copied below, is passed through
                // without any lookup or check that the referenced value exists.
                this.PayHistMultSeqNum = this._payHistMultSeqNum = payhistory.PayHistMultSeqNum;
                this.UnUsed1 = this._unUsed1 = payhistory.UnUsed1;
                this.Fica_Gross = this._fica_Gross = payhistory.Fica_Gross;
                this.Local_Gross = this._local_Gross = payhistory.Local_Gross;
                this.Net_Act = this._net_Act = payhistory.Net_Act;
                this.Net_Amt = this._net_Amt = payhistory.Net_Amt;
                this.Comp_Amt = this._comp_Amt = payhistory.Comp_Amt;
                this.Comp_Code = this._comp_Code = payhistory.Comp_Code;
                // The Misc sets (value, Desc, Code, Sub and, later, Store) follow the same pattern
                // as the earnings sets: ten numbered slots each, copied by matching index.
                this.Misc1 = this._misc1 = payhistory.Misc1;
                this.Misc2 = this._misc2 = payhistory.Misc2;
                this.Misc3 = this._misc3 = payhistory.Misc3;
                this.Misc4 = this._misc4 = payhistory.Misc4;
                this.Misc5 = this._misc5 = payhistory.Misc5;
                this.Misc6 = this._misc6 = payhistory.Misc6;
                this.Misc7 = this._misc7 = payhistory.Misc7;
                this.Misc8 = this._misc8 = payhistory.Misc8;
                this.Misc9 = this._misc9 = payhistory.Misc9;
                this.Misc10 = this._misc10 = payhistory.Misc10;
                this.Misc_Desc1 = this._misc_Desc1 = payhistory.Misc_Desc1;
                this.Misc_Desc2 = this._misc_Desc2 = payhistory.Misc_Desc2;
                this.Misc_Desc3 = this._misc_Desc3 = payhistory.Misc_Desc3;
                this.Misc_Desc4 = this._misc_Desc4 = payhistory.Misc_Desc4;
                this.Misc_Desc5 = this._misc_Desc5 = payhistory.Misc_Desc5;
                this.Misc_Desc6 = this._misc_Desc6 = payhistory.Misc_Desc6;
                this.Misc_Desc7 = this._misc_Desc7 = payhistory.Misc_Desc7;
                this.Misc_Desc8 = this._misc_Desc8 = payhistory.Misc_Desc8;
                this.Misc_Desc9 = this._misc_Desc9 = payhistory.Misc_Desc9;
                this.Misc_Desc10 = this._misc_Desc10 = payhistory.Misc_Desc10;
                this.Misc_Code1 = this._misc_Code1 = payhistory.Misc_Code1;
                this.Misc_Code2 = this._misc_Code2 = payhistory.Misc_Code2;
                this.Misc_Code3 = this._misc_Code3 = payhistory.Misc_Code3;
                this.Misc_Code4 = this._misc_Code4 = payhistory.Misc_Code4;
                this.Misc_Code5 = this._misc_Code5 = payhistory.Misc_Code5;
                this.Misc_Code6 = this._misc_Code6 = payhistory.Misc_Code6;
                this.Misc_Code7 = this._misc_Code7 = payhistory.Misc_Code7;
                this.Misc_Code8 = this._misc_Code8 = payhistory.Misc_Code8;
                this.Misc_Code9 = this._misc_Code9 = payhistory.Misc_Code9;
                this.Misc_Code10 = this._misc_Code10 = payhistory.Misc_Code10;
                this.Misc_Sub1 = this._misc_Sub1 = payhistory.Misc_Sub1;
                this.Misc_Sub2 = this._misc_Sub2 = payhistory.Misc_Sub2;
                this.Misc_Sub3 = this._misc_Sub3 = payhistory.Misc_Sub3;
                this.Misc_Sub4 = this._misc_Sub4 = payhistory.Misc_Sub4;
                this.Misc_Sub5 = this._misc_Sub5 = payhistory.Misc_Sub5;
                this.Misc_Sub6 = this._misc_Sub6 = payhistory.Misc_Sub6;
                this.Misc_Sub7 = this._misc_Sub7 = payhistory.Misc_Sub7;
                this.Misc_Sub8 = this._misc_Sub8 = payhistory.Misc_Sub8;
                this.Misc_Sub9 = this._misc_Sub9 = payhistory.Misc_Sub9;
                this.Misc_Sub10 = this._misc_Sub10 = payhistory.Misc_Sub10;
                // Withholding amounts are copied as they stand. The constructor makes no check
                // that TotalSWH agrees with SWH_Tax1 and SWH_Tax2 further down, or that FWH_Tax
                // fits Fed_Gross.
                this.FWH_Tax = this._fWH_Tax = payhistory.FWH_Tax;
                this.TotalSWH = this._totalSWH = payhistory.TotalSWH;
                this.EthnicitySeqNum = this._ethnicitySeqNum = payhistory.EthnicitySeqNum;
                this.JobCatSeqNum = this._jobCatSeqNum = payhistory.JobCatSeqNum;
                this.LWH_Tax = this._lWH_Tax = payhistory.LWH_Tax;
                // PercAct and PercTaxes are two more ten-slot sets. Their values pass through
                // untouched, so whatever scale the source used carries over unchanged.
                this.PercAct1 = this._percAct1 = payhistory.PercAct1;
                this.PercAct2 = this._percAct2 = payhistory.PercAct2;
                this.PercAct3 = this._percAct3 = payhistory.PercAct3;
                this.PercAct4 = this._percAct4 = payhistory.PercAct4;
                this.PercAct5 = this._percAct5 = payhistory.PercAct5;
                this.PercAct6 = this._percAct6 = payhistory.PercAct6;
                this.PercAct7 = this._percAct7 = payhistory.PercAct7;
                this.PercAct8 = this._percAct8 = payhistory.PercAct8;
                this.PercAct9 = this._percAct9 = payhistory.PercAct9;
                this.PercAct10 = this._percAct10 = payhistory.PercAct10;
                this.PercTaxes1 = this._percTaxes1 = payhistory.PercTaxes1;
                this.PercTaxes2 = this._percTaxes2 = payhistory.PercTaxes2;
                this.PercTaxes3 = this._percTaxes3 = payhistory.PercTaxes3;
                this.PercTaxes4 = this._percTaxes4 = payhistory.PercTaxes4;
                this.PercTaxes5 = this._percTaxes5 = payhistory.PercTaxes5;
                this.PercTaxes6 = this._percTaxes6 = payhistory.PercTaxes6;
                this.PercTaxes7 = this._percTaxes7 = payhistory.PercTaxes7;
                this.PercTaxes8 = this._percTaxes8 = payhistory.PercTaxes8;
                this.PercTaxes9 = this._percTaxes9 = payhistory.PercTaxes9;
                this.PercTaxes10 = this._percTaxes10 = payhistory.PercTaxes10;
                // Description and the leave members below are copied the same way. Taken leave
                // here and the Rem_ balances further down are separate members, and both come from
                // the source as they stand.
                this.Description = this._description = payhistory.Description;
                this.SickTime = this._sickTime = payhistory.SickTime;
                this.Vacation_Time = this._vacation_Time = payhistory.Vacation_Time;
                this.Holiday_Time = this._holiday_Time = payhistory.Holiday_Time;
                this.Other_Leave = this._other_Leave = payhistory.Other_Leave;
                this.Union_ = this._union_ = payhistory.Union_;
                // The Store sets are copied last among the numbered sets. They keep the same index
                // pairing, so Earnings_Store4 on the clone comes from Earnings_Store4 on the
                // source.
                this.Earnings_Store1 = this._earnings_Store1 = payhistory.Earnings_Store1;
                this.Earnings_Store2 = this._earnings_Store2 = payhistory.Earnings_Store2;
                this.Earnings_Store3 = this._earnings_Store3 = payhistory.Earnings_Store3;
                this.Earnings_Store4 = this._earnings_Store4 = payhistory.Earnings_Store4;
                this.Earnings_Store5 = this._earnings_Store5 = payhistory.Earnings_Store5;
                this.Earnings_Store6 = this._earnings_Store6 = payhistory.Earnings_Store6;
                this.Earnings_Store7 = this._earnings_Store7 = payhistory.Earnings_Store7;
                this.Earnings_Store8 = this._earnings_Store8 = payhistory.Earnings_Store8;
                this.Earnings_Store9 = this._earnings_Store9 = payhistory.Earnings_Store9;
                this.Earnings_Store10 = this._earnings_Store10 = payhistory.Earnings_Store10;
                this.Misc_Store1 = this._misc_Store1 = payhistory.Misc_Store1;
                this.Misc_Store2 = this._misc_Store2 = payhistory.Misc_Store2;
                this.Misc_Store3 = this._misc_Store3 = payhistory.Misc_Store3;
                this.Misc_Store4 = this._misc_Store4 = payhistory.Misc_Store4;
                this.Misc_Store5 = this._misc_Store5 = payhistory.Misc_Store5;
                this.Misc_Store6 = this._misc_Store6 = payhistory.Misc_Store6;
                this.Misc_Store7 = this._misc_Store7 = payhistory.Misc_Store7;
                this.Misc_Store8 = this._misc_Store8 = payhistory.Misc_Store8;
                this.Misc_Store9 = this._misc_Store9 = payhistory.Misc_Store9;
                this.Misc_Store10 = this._misc_Store10 = payhistory.Misc_Store10;
                // Only two state gross and two state withholding slots exist, unlike the ten-slot
                // sets above. Both pairs are copied index for index.
                this.Sta_Gross1 = this._sta_Gross1 = payhistory.Sta_Gross1;
                this.Sta_Gross2 = this._sta_Gross2 = payhistory.Sta_Gross2;
                this.SWH_Tax1 = this._sWH_Tax1 = payhistory.SWH_Tax1;
                this.SWH_Tax2 = this._sWH_Tax2 = payhistory.SWH_Tax2;
                this.LWH_Act = this._lWH_Act = payhistory.LWH_Act;
                // BatchNo is copied too, so a clone starts in the same batch as its source unless
                // it is changed before it is saved.
                this.BatchNo = this._batchNo = payhistory.BatchNo;
                // The contribution, ESCT and savings values are copied without any recalculation,
                // so ESCTTax on the clone matches the source's value even if ESCTRate is changed
                // afterwards.
                this.ContributionPercent = this._contributionPercent = payhistory.ContributionPercent;
                this.EmployerContribution = this._employerContribution = payhistory.EmployerContribution;
                this.EmployerVoluntary = this._employerVoluntary = payhistory.EmployerVoluntary;
                this.ESCTRate = this._eSCTRate = payhistory.ESCTRate;
                this.ESCTTax = this._eSCTTax = payhistory.ESCTTax;
                this.SavingsAmount = this._savingsAmount = payhistory.SavingsAmount;
                this.SupplSeqNum = this._supplSeqNum = payhistory.SupplSeqNum;
                // The audit members InsertedBy, InsertedDateTime, LastChangedBy and
                // LastChangedDateTime are copied from the source as well. Right after construction
                // the clone reports the source's author and timestamps, and nothing in this
                // constructor refreshes them.
                this.InsertedBy = this._insertedBy = payhistory.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = payhistory.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = payhistory.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = payhistory.LastChangedDateTime;
                // SalaryHours and PayCycle are copied as plain values, and no pay-cycle rule is
                // applied to them here.
                this.SalaryHours = this._salaryHours = payhistory.SalaryHours;
                this.PayCycle = this._payCycle = payhistory.PayCycle;
                this.Rem_Sick_Time = this._rem_Sick_Time = payhistory.Rem_Sick_Time;
                this.Rem_Vacation_Time = this._rem_Vacation_Time = payhistory.Rem_Vacation_Time;
                this.Rem_Holiday_Time = this._rem_Holiday_Time = payhistory.Rem_Holiday_Time;
                this.Rem_Other_Leave = this._rem_Other_Leave = payhistory.Rem_Other_Leave;
                // PeriodBeginDate and PeriodEndDate are copied as a pair without any check that
                // the begin date precedes the end date.
                this.PeriodBeginDate = this._periodBeginDate = payhistory.PeriodBeginDate;
                this.PeriodEndDate = this._periodEndDate = payhistory.PeriodEndDate;
                // AddOnInit(false) runs last, after every member above has been assigned, so it
                // sees the fully copied state. It sits inside the null check, which is why a null
                // source skips it.
                AddOnInit(false);
            }
        }
        #endregion

        #region Construction from dataReader
        /// <summary>
        /// Construction from dataReader.
        /// </summary>
        internal PayHistory(SqlDataReader rs) : this()
        {
            // Init receives the reader only after this() has run, so what it sets lands on top of
            // the defaults. This constructor takes no other action on rs. Being internal, it can
            // be called only from code in the same assembly.
            Init(rs);
            // AddOnInit(false) is called with the same argument as on the copy path, and only
            // after Init returns. If Init throws, AddOnInit is never reached and no object is
            // produced.
            AddOnInit(false);
        }
        #endregion
        #endregion
    }
}
