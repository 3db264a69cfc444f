/*
 * Builds a new Personnel as a value-by-value copy of an existing one, with the option to keep or
 * drop the source's primary key. The parameterless constructor runs first. Then, when the source
 * is not null, each value is read through the source's property getter and stored twice: once in
 * the matching private field and once through this instance's property setter. SeqNum is copied
 * only when clearPrimaryKey is false. Every other listed value is carried over unchanged,
 * including audit stamps and year-to-date totals. AddOnInit(false) runs last, after everything is
 * in place, and a null source skips both the copy and that call.
 */
using Zenlavo.Locking;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
    public partial class Personnel: AbstractModel, IPersonnel, ILockable
    {
        /// <summary>
        /// Chaining to this() means the parameterless constructor finishes before this body runs.
        /// Any member not assigned below keeps the value that constructor left, and so does SeqNum
        /// when clearPrimaryKey is true. Because clearPrimaryKey defaults to true, new Personnel(p)
        /// yields a copy without p's SeqNum; pass false to keep it. If any getter on the source or
        /// setter on this instance throws, construction fails and no object is returned.
        /// </summary>
        public Personnel(Personnel personnel, bool clearPrimaryKey = true): this()
        {
            // A null source is accepted rather than rejected. The whole body is skipped, nothing
            // is thrown, and the result is exactly what this() produced. AddOnInit(false) sits
            // inside this block, so it does not run for a null source either, and code that
            // depends on AddOnInit having run gets an object on which it never ran.
            if ( personnel != null)
            {
                
                // Only SeqNum depends on this flag. Example: a source with SeqNum 42 and
                // clearPrimaryKey false gives a copy whose SeqNum is 42. With the default true
                // this branch is skipped and SeqNum stays at whatever this() set. EthnicitySeqNum,
                // JobCatSeqNum and SupplSeqNum are copied further down whatever the flag says.
                if ( !clearPrimaryKey)
                { 
                    // Every value below follows the pattern of these two lines. First the private
                    // backing field is set straight from the source, bypassing any setter; then
                    // the public property is assigned the value now held in that field. Reading
                    // personnel.SeqNum rather than a field of the source means any logic in the
                    // source's getter shapes what is copied.
                    this._seqNum = personnel.SeqNum;
                    // The setter runs after its backing field already holds the new value. A
                    // setter that compares its field with the incoming value therefore finds them
                    // equal. Swapping these two lines, or dropping either one, changes what such a
                    // setter sees and whether the field gets set at all.
                    this.SeqNum = this._seqNum;
                }
                // Identity and contact details are copied first. Setters run strictly in the
                // written order. A setter that reads another property sees the values already
                // copied above it, and sees this() values for anything below it, so reordering
                // these pairs can change what such a setter does.
                this._firstName = personnel.FirstName;
                this.FirstName = this._firstName;
                this._lastName = personnel.LastName;
                this.LastName = this._lastName;
                // Both address lines, city, state and zip are copied as separate values. Nothing
                // here joins, trims or checks them, so a blank or null in the source reaches the
                // copy's field as blank or null.
                this._address1 = personnel.Address1;
                this.Address1 = this._address1;
                this._address2 = personnel.Address2;
                this.Address2 = this._address2;
                this._city = personnel.City;
                this.City = this._city;
                this._state = personnel.State;
                this.State = this._state;
                this._zip = personnel.Zip;
                this.Zip = this._zip;
                // SS_Number is copied like any other value, so the new instance holds the same
                // number as the source unless the caller overwrites it after construction.
                this._sS_Number = personnel.SS_Number;
                this.SS_Number = this._sS_Number;
                this._dependents = personnel.Dependents;
                this.Dependents = this._dependents;
                this._marital = personnel.Marital;
                this.Marital = this._marital;
                // Active, Pay_Type, Tax_Type and Pay_Cycle are taken over as they stand, so the
                // copy has the same active state and pay setup as the source; none is reset to a
                // default here.
                this._active = personnel.Active;
                this.Active = this._active;
                this._pay_Type = personnel.Pay_Type;
                this.Pay_Type = this._pay_Type;
                this._tax_Type = personnel.Tax_Type;
                this.Tax_Type = this._tax_Type;
                this._pay_Cycle = personnel.Pay_Cycle;
                this.Pay_Cycle = this._pay_Cycle;
                // TaxOnPayToDate is copied as stored and not worked out from any other value,
                // which holds for every flag in this constructor.
                this._taxOnPayToDate = personnel.TaxOnPayToDate;
                this.TaxOnPayToDate = this._taxOnPayToDate;
                // The ten Earnings amounts open a family of ten-slot sets: Earnings, Earnings_Sub,
                // EarningsDesc, EarningsAct, Earnings_Type and Earnings_Exempt here, with
                // Earnings_Store further down. Slot n of each set is always read from slot n of
                // the source, so pairings survive. For example, whatever sits in Earnings3 stays
                // with EarningsDesc3, EarningsAct3 and Earnings_Type3 in the copy.
                this._earnings1 = personnel.Earnings1;
                this.Earnings1 = this._earnings1;
                this._earnings2 = personnel.Earnings2;
                this.Earnings2 = this._earnings2;
                this._earnings3 = personnel.Earnings3;
                this.Earnings3 = this._earnings3;
                this._earnings4 = personnel.Earnings4;
                this.Earnings4 = this._earnings4;
                this._earnings5 = personnel.Earnings5;
                this.Earnings5 = this._earnings5;
                this._earnings6 = personnel.Earnings6;
                this.Earnings6 = this._earnings6;
                this._earnings7 = personnel.Earnings7;
                this.Earnings7 = this._earnings7;
                this._earnings8 = personnel.Earnings8;
                this.Earnings8 = this._earnings8;
                this._earnings9 = personnel.Earnings9;
                this.Earnings9 = this._earnings9;
                this._earnings10 = personnel.Earnings10;
                this.Earnings10 = this._earnings10;
                // Earnings_Sub1 to Earnings_Sub10 follow the same index as the amounts above. All
                // ten are assigned whether or not a slot holds data, so an empty slot in the
                // source is also empty in the copy.
                this._earnings_Sub1 = personnel.Earnings_Sub1;
                this.Earnings_Sub1 = this._earnings_Sub1;
                this._earnings_Sub2 = personnel.Earnings_Sub2;
                this.Earnings_Sub2 = this._earnings_Sub2;
                this._earnings_Sub3 = personnel.Earnings_Sub3;
                this.Earnings_Sub3 = this._earnings_Sub3;
                this._earnings_Sub4 = personnel.Earnings_Sub4;
                this.Earnings_Sub4 = this._earnings_Sub4;
                this._earnings_Sub5 = personnel.Earnings_Sub5;
                this.Earnings_Sub5 = this._earnings_Sub5;
                this._earnings_Sub6 = personnel.Earnings_Sub6;
                this.Earnings_Sub6 = this._earnings_Sub6;
                this._earnings_Sub7 = personnel.Earnings_Sub7;
                this.Earnings_Sub7 = this._earnings_Sub7;
                this._earnings_Sub8 = personnel.Earnings_Sub8;
                this.Earnings_Sub8 = this._earnings_Sub8;
                this._earnings_Sub9 = personnel.Earnings_Sub9;
                this.Earnings_Sub9 = this._earnings_Sub9;
                this._earnings_Sub10 = personnel.Earnings_Sub10;
                this.Earnings_Sub10 = this._earnings_Sub10;
                // These are the descriptions for the ten earnings slots. If the class gains an
                // eleventh slot, each set here needs a matching pair of lines, or the copy's new
                // slot keeps its this() value.
                this._earningsDesc1 = personnel.EarningsDesc1;
                this.EarningsDesc1 = this._earningsDesc1;
                this._earningsDesc2 = personnel.EarningsDesc2;
                this.EarningsDesc2 = this._earningsDesc2;
                this._earningsDesc3 = personnel.EarningsDesc3;
                this.EarningsDesc3 = this._earningsDesc3;
                this._earningsDesc4 = personnel.EarningsDesc4;
                this.EarningsDesc4 = this._earningsDesc4;
                this._earningsDesc5 = personnel.EarningsDesc5;
                this.EarningsDesc5 = this._earningsDesc5;
                this._earningsDesc6 = personnel.EarningsDesc6;
                this.EarningsDesc6 = this._earningsDesc6;
                this._earningsDesc7 = personnel.EarningsDesc7;
                this.EarningsDesc7 = this._earningsDesc7;
                this._earningsDesc8 = personnel.EarningsDesc8;
                this.EarningsDesc8 = this._earningsDesc8;
                this._earningsDesc9 = personnel.EarningsDesc9;
                this.EarningsDesc9 = this._earningsDesc9;
                this._earningsDesc10 = personnel.EarningsDesc10;
                this.EarningsDesc10 = this._earningsDesc10;
                // EarningsAct1 to EarningsAct10 are copied in the same slot order as the amounts
                // and descriptions.
                this._earningsAct1 = personnel.EarningsAct1;
                this.EarningsAct1 = this._earningsAct1;
                this._earningsAct2 = personnel.EarningsAct2;
                this.EarningsAct2 = this._earningsAct2;
                this._earningsAct3 = personnel.EarningsAct3;
                this.EarningsAct3 = this._earningsAct3;
                this._earningsAct4 = personnel.EarningsAct4;
                this.EarningsAct4 = this._earningsAct4;
                this._earningsAct5 = personnel.EarningsAct5;
                this.EarningsAct5 = this._earningsAct5;
                this._earningsAct6 = personnel.EarningsAct6;
                this.EarningsAct6 = this._earningsAct6;
                this._earningsAct7 = personnel.EarningsAct7;
                this.EarningsAct7 = this._earningsAct7;
                this._earningsAct8 = personnel.EarningsAct8;
                this.EarningsAct8 = this._earningsAct8;
                this._earningsAct9 = personnel.EarningsAct9;
                this.EarningsAct9 = this._earningsAct9;
                this._earningsAct10 = personnel.EarningsAct10;
                this.EarningsAct10 = this._earningsAct10;
                // Earnings_Type1 to Earnings_Type10 are copied slot for slot, keeping each type
                // with its amount.
                this._earnings_Type1 = personnel.Earnings_Type1;
                this.Earnings_Type1 = this._earnings_Type1;
                this._earnings_Type2 = personnel.Earnings_Type2;
                this.Earnings_Type2 = this._earnings_Type2;
                this._earnings_Type3 = personnel.Earnings_Type3;
                this.Earnings_Type3 = this._earnings_Type3;
                this._earnings_Type4 = personnel.Earnings_Type4;
                this.Earnings_Type4 = this._earnings_Type4;
                this._earnings_Type5 = personnel.Earnings_Type5;
                this.Earnings_Type5 = this._earnings_Type5;
                this._earnings_Type6 = personnel.Earnings_Type6;
                this.Earnings_Type6 = this._earnings_Type6;
                this._earnings_Type7 = personnel.Earnings_Type7;
                this.Earnings_Type7 = this._earnings_Type7;
                this._earnings_Type8 = personnel.Earnings_Type8;
                this.Earnings_Type8 = this._earnings_Type8;
                this._earnings_Type9 = personnel.Earnings_Type9;
                this.Earnings_Type9 = this._earnings_Type9;
                this._earnings_Type10 = personnel.Earnings_Type10;
                this.Earnings_Type10 = this._earnings_Type10;
                // Earnings_Exempt closes the per-slot earnings settings. All ten values are copied
                // with no condition on what the other sets hold.
                this._earnings_Exempt1 = personnel.Earnings_Exempt1;
                this.Earnings_Exempt1 = this._earnings_Exempt1;
                this._earnings_Exempt2 = personnel.Earnings_Exempt2;
                this.Earnings_Exempt2 = this._earnings_Exempt2;
                this._earnings_Exempt3 = personnel.Earnings_Exempt3;
                this.Earnings_Exempt3 = this._earnings_Exempt3;
                this._earnings_Exempt4 = personnel.Earnings_Exempt4;
                this.Earnings_Exempt4 = this._earnings_Exempt4;
                this._earnings_Exempt5 = personnel.Earnings_Exempt5;
                this.Earnings_Exempt5 = this._earnings_Exempt5;
                this._earnings_Exempt6 = personnel.Earnings_Exempt6;
                this.Earnings_Exempt6 = this._earnings_Exempt6;
                this._earnings_Exempt7 = personnel.Earnings_Exempt7;
                this.Earnings_Exempt7 = this._earnings_Exempt7;
                this._earnings_Exempt8 = personnel.Earnings_Exempt8;
                this.Earnings_Exempt8 = this._earnings_Exempt8;
                this._earnings_Exempt9 = personnel.Earnings_Exempt9;
                this.Earnings_Exempt9 = this._earnings_Exempt9;
                this._earnings_Exempt10 = personnel.Earnings_Exempt10;
                this.Earnings_Exempt10 = this._earnings_Exempt10;
                // Hour_Rate is copied as stored. It is not derived here from Gross_Amt,
                // SalaryHours or any earnings slot.
                this._hour_Rate = personnel.Hour_Rate;
                this.Hour_Rate = this._hour_Rate;
                // EarnInState1 and EarnInState2 are the first of many two-slot values with
                // suffixes 1 and 2. Others include State_Rate, State_Method, Sta_Gross and
                // SWH_Tax, and each is copied slot for slot.
                this._earnInState1 = personnel.EarnInState1;
                this.EarnInState1 = this._earnInState1;
                this._earnInState2 = personnel.EarnInState2;
                this.EarnInState2 = this._earnInState2;
                // Current-period amounts are copied as stored and are not recomputed from the
                // earnings slots or from each other. Gross_Amt, Fed_Gross, Fica_Gross,
                // TotalStateGross, Local_Gross and Net_Amt therefore agree with one another in the
                // copy only as far as they agreed in the source.
                this._gross_Amt = personnel.Gross_Amt;
                this.Gross_Amt = this._gross_Amt;
                this._fed_Gross = personnel.Fed_Gross;
                this.Fed_Gross = this._fed_Gross;
                this._fica_Gross = personnel.Fica_Gross;
                this.Fica_Gross = this._fica_Gross;
                this._totalStateGross = personnel.TotalStateGross;
                this.TotalStateGross = this._totalStateGross;
                // Unused1 goes through the same field-then-setter pair as its neighbours, so the
                // copy matches the source on this member too.
                this._unused1 = personnel.Unused1;
                this.Unused1 = this._unused1;
                this._local_Gross = personnel.Local_Gross;
                this.Local_Gross = this._local_Gross;
                this._net_Amt = personnel.Net_Amt;
                this.Net_Amt = this._net_Amt;
                // Misc1 to Misc10 open the miscellaneous sets, which mirror the earnings layout:
                // Misc, Misc_Desc, Misc_Code, Misc_Sub, Misc_Type, Misc_Exempt and later
                // Misc_Store. Each has slots 1 to 10 copied index for index, so Misc4 stays paired
                // with Misc_Desc4, Misc_Code4 and the rest.
                this._misc1 = personnel.Misc1;
                this.Misc1 = this._misc1;
                this._misc2 = personnel.Misc2;
                this.Misc2 = this._misc2;
                this._misc3 = personnel.Misc3;
                this.Misc3 = this._misc3;
                this._misc4 = personnel.Misc4;
                this.Misc4 = this._misc4;
                this._misc5 = personnel.Misc5;
                this.Misc5 = this._misc5;
                this._misc6 = personnel.Misc6;
                this.Misc6 = this._misc6;
                this._misc7 = personnel.Misc7;
                this.Misc7 = this._misc7;
                this._misc8 = personnel.Misc8;
                this.Misc8 = this._misc8;
                this._misc9 = personnel.Misc9;
                this.Misc9 = this._misc9;
                this._misc10 = personnel.Misc10;
                this.Misc10 = this._misc10;
                // Misc_Desc1 to Misc_Desc10 are copied in the same slot order as the Misc amounts.
                this._misc_Desc1 = personnel.Misc_Desc1;
                this.Misc_Desc1 = this._misc_Desc1;
                this._misc_Desc2 = personnel.Misc_Desc2;
                this.Misc_Desc2 = this._misc_Desc2;
                this._misc_Desc3 = personnel.Misc_Desc3;
                this.Misc_Desc3 = this._misc_Desc3;
                this._misc_Desc4 = personnel.Misc_Desc4;
                this.Misc_Desc4 = this._misc_Desc4;
                this._misc_Desc5 = personnel.Misc_Desc5;
                this.Misc_Desc5 = this._misc_Desc5;
                this._misc_Desc6 = personnel.Misc_Desc6;
                this.Misc_Desc6 = this._misc_Desc6;
                this._misc_Desc7 = personnel.Misc_Desc7;
                this.Misc_Desc7 = this._misc_Desc7;
                this._misc_Desc8 = personnel.Misc_Desc8;
                this.Misc_Desc8 = this._misc_Desc8;
                this._misc_Desc9 = personnel.Misc_Desc9;
                this.Misc_Desc9 = this._misc_Desc9;
                this._misc_Desc10 = personnel.Misc_Desc10;
                this.Misc_Desc10 = this._misc_Desc10;
                // Misc_Code values per slot are copied so each code stays on the same index as its
                // amount and description.
                this._misc_Code1 = personnel.Misc_Code1;
                this.Misc_Code1 = this._misc_Code1;
                this._misc_Code2 = personnel.Misc_Code2;
                this.Misc_Code2 = this._misc_Code2;
                this._misc_Code3 = personnel.Misc_Code3;
                this.Misc_Code3 = this._misc_Code3;
                this._misc_Code4 = personnel.Misc_Code4;
                this.Misc_Code4 = this._misc_Code4;
                this._misc_Code5 = personnel.Misc_Code5;
                this.Misc_Code5 = this._misc_Code5;
                this._misc_Code6 = personnel.Misc_Code6;
                this.Misc_Code6 = this._misc_Code6;
                this._misc_Code7 = personnel.Misc_Code7;
                this.Misc_Code7 = this._misc_Code7;
                this._misc_Code8 = personnel.Misc_Code8;
                this.Misc_Code8 = this._misc_Code8;
                this._misc_Code9 = personnel.Misc_Code9;
                this.Misc_Code9 = this._misc_Code9;
                this._misc_Code10 = personnel.Misc_Code10;
                this.Misc_Code10 = this._misc_Code10;
                // Misc_Sub1 to Misc_Sub10 follow the same index as Misc1 to Misc10.
                this._misc_Sub1 = personnel.Misc_Sub1;
                this.Misc_Sub1 = this._misc_Sub1;
                this._misc_Sub2 = personnel.Misc_Sub2;
                this.Misc_Sub2 = this._misc_Sub2;
                this._misc_Sub3 = personnel.Misc_Sub3;
                this.Misc_Sub3 = this._misc_Sub3;
                this._misc_Sub4 = personnel.Misc_Sub4;
                this.Misc_Sub4 = this._misc_Sub4;
                this._misc_Sub5 = personnel.Misc_Sub5;
                this.Misc_Sub5 = this._misc_Sub5;
                this._misc_Sub6 = personnel.Misc_Sub6;
                this.Misc_Sub6 = this._misc_Sub6;
                this._misc_Sub7 = personnel.Misc_Sub7;
                this.Misc_Sub7 = this._misc_Sub7;
                this._misc_Sub8 = personnel.Misc_Sub8;
                this.Misc_Sub8 = this._misc_Sub8;
                this._misc_Sub9 = personnel.Misc_Sub9;
                this.Misc_Sub9 = this._misc_Sub9;
                this._misc_Sub10 = personnel.Misc_Sub10;
                this.Misc_Sub10 = this._misc_Sub10;
                // Misc_Type values are copied slot for slot, like Earnings_Type above.
                this._misc_Type1 = personnel.Misc_Type1;
                this.Misc_Type1 = this._misc_Type1;
                this._misc_Type2 = personnel.Misc_Type2;
                this.Misc_Type2 = this._misc_Type2;
                this._misc_Type3 = personnel.Misc_Type3;
                this.Misc_Type3 = this._misc_Type3;
                this._misc_Type4 = personnel.Misc_Type4;
                this.Misc_Type4 = this._misc_Type4;
                this._misc_Type5 = personnel.Misc_Type5;
                this.Misc_Type5 = this._misc_Type5;
                this._misc_Type6 = personnel.Misc_Type6;
                this.Misc_Type6 = this._misc_Type6;
                this._misc_Type7 = personnel.Misc_Type7;
                this.Misc_Type7 = this._misc_Type7;
                this._misc_Type8 = personnel.Misc_Type8;
                this.Misc_Type8 = this._misc_Type8;
                this._misc_Type9 = personnel.Misc_Type9;
                this.Misc_Type9 = this._misc_Type9;
                this._misc_Type10 = personnel.Misc_Type10;
                this.Misc_Type10 = this._misc_Type10;
                // Misc_Exempt closes the per-slot misc settings. All ten are copied with no
                // condition.
                this._misc_Exempt1 = personnel.Misc_Exempt1;
                this.Misc_Exempt1 = this._misc_Exempt1;
                this._misc_Exempt2 = personnel.Misc_Exempt2;
                this.Misc_Exempt2 = this._misc_Exempt2;
                this._misc_Exempt3 = personnel.Misc_Exempt3;
                this.Misc_Exempt3 = this._misc_Exempt3;
                this._misc_Exempt4 = personnel.Misc_Exempt4;
                this.Misc_Exempt4 = this._misc_Exempt4;
                this._misc_Exempt5 = personnel.Misc_Exempt5;
                this.Misc_Exempt5 = this._misc_Exempt5;
                this._misc_Exempt6 = personnel.Misc_Exempt6;
                this.Misc_Exempt6 = this._misc_Exempt6;
                this._misc_Exempt7 = personnel.Misc_Exempt7;
                this.Misc_Exempt7 = this._misc_Exempt7;
                this._misc_Exempt8 = personnel.Misc_Exempt8;
                this.Misc_Exempt8 = this._misc_Exempt8;
                this._misc_Exempt9 = personnel.Misc_Exempt9;
                this.Misc_Exempt9 = this._misc_Exempt9;
                this._misc_Exempt10 = personnel.Misc_Exempt10;
                this.Misc_Exempt10 = this._misc_Exempt10;
                // Comp_Code and Local_Tax are single values, copied before the withholding totals.
                this._comp_Code = personnel.Comp_Code;
                this.Comp_Code = this._comp_Code;
                this._local_Tax = personnel.Local_Tax;
                this.Local_Tax = this._local_Tax;
                // Withholding amounts and year-to-date totals come across unchanged, so the copy
                // starts from the source's running totals rather than from zero. Example: a source
                // whose YTD_Gross is 1200 gives a copy whose YTD_Gross is also 1200. Anything that
                // later adds the copy's pay to its totals counts up from 1200.
                this._totalSWH = personnel.TotalSWH;
                this.TotalSWH = this._totalSWH;
                this._unused2 = personnel.Unused2;
                this.Unused2 = this._unused2;
                // YTD_SWH1 and YTD_SWH2 are the year-to-date state withholding pair, kept in slot
                // order with the other 1 and 2 pairs.
                this._yTD_SWH1 = personnel.YTD_SWH1;
                this.YTD_SWH1 = this._yTD_SWH1;
                this._yTD_SWH2 = personnel.YTD_SWH2;
                this.YTD_SWH2 = this._yTD_SWH2;
                this._fWH_Tax = personnel.FWH_Tax;
                this.FWH_Tax = this._fWH_Tax;
                this._lWH_Tax = personnel.LWH_Tax;
                this.LWH_Tax = this._lWH_Tax;
                this._yTD_FWH = personnel.YTD_FWH;
                this.YTD_FWH = this._yTD_FWH;
                this._yTD_LWH = personnel.YTD_LWH;
                this.YTD_LWH = this._yTD_LWH;
                this._yTD_Net = personnel.YTD_Net;
                this.YTD_Net = this._yTD_Net;
                // YTD_Sta_Gross1 and YTD_Sta_Gross2 come next, followed by the YTD gross totals.
                // As with the current-period amounts, none is checked against another here.
                this._yTD_Sta_Gross1 = personnel.YTD_Sta_Gross1;
                this.YTD_Sta_Gross1 = this._yTD_Sta_Gross1;
                this._yTD_Sta_Gross2 = personnel.YTD_Sta_Gross2;
                this.YTD_Sta_Gross2 = this._yTD_Sta_Gross2;
                this._yTD_Gross = personnel.YTD_Gross;
                this.YTD_Gross = this._yTD_Gross;
                this._yTD_Fed_Gross = personnel.YTD_Fed_Gross;
                this.YTD_Fed_Gross = this._yTD_Fed_Gross;
                this._yTD_Fica_Gross = personnel.YTD_Fica_Gross;
                this.YTD_Fica_Gross = this._yTD_Fica_Gross;
                this._yTD_Local_Gross = personnel.YTD_Local_Gross;
                this.YTD_Local_Gross = this._yTD_Local_Gross;
                // Local_Rate is a single value, copied ahead of the ten-slot percentage sets.
                this._local_Rate = personnel.Local_Rate;
                this.Local_Rate = this._local_Rate;
                // PercAct, PercTaxes and YTD_PercTaxes form three more ten-slot sets. They are
                // copied index for index, so slot n of each stays together.
                this._percAct1 = personnel.PercAct1;
                this.PercAct1 = this._percAct1;
                this._percAct2 = personnel.PercAct2;
                this.PercAct2 = this._percAct2;
                this._percAct3 = personnel.PercAct3;
                this.PercAct3 = this._percAct3;
                this._percAct4 = personnel.PercAct4;
                this.PercAct4 = this._percAct4;
                this._percAct5 = personnel.PercAct5;
                this.PercAct5 = this._percAct5;
                this._percAct6 = personnel.PercAct6;
                this.PercAct6 = this._percAct6;
                this._percAct7 = personnel.PercAct7;
                this.PercAct7 = this._percAct7;
                this._percAct8 = personnel.PercAct8;
                this.PercAct8 = this._percAct8;
                this._percAct9 = personnel.PercAct9;
                this.PercAct9 = this._percAct9;
                this._percAct10 = personnel.PercAct10;
                this.PercAct10 = this._percAct10;
                // PercTaxes1 to PercTaxes10 keep the same slot numbering as PercAct1 to PercAct10
                // above.
                this._percTaxes1 = personnel.PercTaxes1;
                this.PercTaxes1 = this._percTaxes1;
                this._percTaxes2 = personnel.PercTaxes2;
                this.PercTaxes2 = this._percTaxes2;
                this._percTaxes3 = personnel.PercTaxes3;
                this.PercTaxes3 = this._percTaxes3;
                this._percTaxes4 = personnel.PercTaxes4;
                this.PercTaxes4 = this._percTaxes4;
                this._percTaxes5 = personnel.PercTaxes5;
                this.PercTaxes5 = this._percTaxes5;
                this._percTaxes6 = personnel.PercTaxes6;
                this.PercTaxes6 = this._percTaxes6;
                this._percTaxes7 = personnel.PercTaxes7;
                this.PercTaxes7 = this._percTaxes7;
                this._percTaxes8 = personnel.PercTaxes8;
                this.PercTaxes8 = this._percTaxes8;
                this._percTaxes9 = personnel.PercTaxes9;
                this.PercTaxes9 = this._percTaxes9;
                this._percTaxes10 = personnel.PercTaxes10;
                this.PercTaxes10 = this._percTaxes10;
                // YTD_PercTaxes carries the source's running total for each slot, just like the
                // other year-to-date values above.
                this._yTD_PercTaxes1 = personnel.YTD_PercTaxes1;
                this.YTD_PercTaxes1 = this._yTD_PercTaxes1;
                this._yTD_PercTaxes2 = personnel.YTD_PercTaxes2;
                this.YTD_PercTaxes2 = this._yTD_PercTaxes2;
                this._yTD_PercTaxes3 = personnel.YTD_PercTaxes3;
                this.YTD_PercTaxes3 = this._yTD_PercTaxes3;
                this._yTD_PercTaxes4 = personnel.YTD_PercTaxes4;
                this.YTD_PercTaxes4 = this._yTD_PercTaxes4;
                this._yTD_PercTaxes5 = personnel.YTD_PercTaxes5;
                this.YTD_PercTaxes5 = this._yTD_PercTaxes5;
                this._yTD_PercTaxes6 = personnel.YTD_PercTaxes6;
                this.YTD_PercTaxes6 = this._yTD_PercTaxes6;
                this._yTD_PercTaxes7 = personnel.YTD_PercTaxes7;
                this.YTD_PercTaxes7 = this._yTD_PercTaxes7;
                this._yTD_PercTaxes8 = personnel.YTD_PercTaxes8;
                this.YTD_PercTaxes8 = this._yTD_PercTaxes8;
                this._yTD_PercTaxes9 = personnel.YTD_PercTaxes9;
                this.YTD_PercTaxes9 = this._yTD_PercTaxes9;
                this._yTD_PercTaxes10 = personnel.YTD_PercTaxes10;
                this.YTD_PercTaxes10 = this._yTD_PercTaxes10;
                // Dates are copied as the getters return them, so the copy has the source's pay,
                // last pay, raise and hire dates. Nothing here sets any of them to the current
                // date.
                this._payDate = personnel.PayDate;
                this.PayDate = this._payDate;
                this._lastPayDate = personnel.LastPayDate;
                this.LastPayDate = this._lastPayDate;
                this._lastPayRaise = personnel.LastPayRaise;
                this.LastPayRaise = this._lastPayRaise;
                this._hireDate = personnel.HireDate;
                this.HireDate = this._hireDate;
                // StateHire1 and StateHire2 are another two-slot pair, copied slot for slot.
                this._stateHire1 = personnel.StateHire1;
                this.StateHire1 = this._stateHire1;
                this._stateHire2 = personnel.StateHire2;
                this.StateHire2 = this._stateHire2;
                // Chk_Num and Telephone are single values, copied unchanged.
                this._chk_Num = personnel.Chk_Num;
                this.Chk_Num = this._chk_Num;
                this._telephone = personnel.Telephone;
                this.Telephone = this._telephone;
                // Used leave and remaining leave are copied as two groups of four: sick, vacation,
                // holiday and other. The copy's remaining balances equal the source's and are not
                // recalculated from the used amounts.
                this._sick_Time = personnel.Sick_Time;
                this.Sick_Time = this._sick_Time;
                this._vacation_Time = personnel.Vacation_Time;
                this.Vacation_Time = this._vacation_Time;
                this._holiday_Time = personnel.Holiday_Time;
                this.Holiday_Time = this._holiday_Time;
                this._other_Leave = personnel.Other_Leave;
                this.Other_Leave = this._other_Leave;
                this._rem_Sick_Time = personnel.Rem_Sick_Time;
                this.Rem_Sick_Time = this._rem_Sick_Time;
                this._rem_Vacation_Tim = personnel.Rem_Vacation_Tim;
                this.Rem_Vacation_Tim = this._rem_Vacation_Tim;
                this._rem_Holiday_Time = personnel.Rem_Holiday_Time;
                this.Rem_Holiday_Time = this._rem_Holiday_Time;
                this._rem_Other_Leave = personnel.Rem_Other_Leave;
                this.Rem_Other_Leave = this._rem_Other_Leave;
                // The state settings come in pairs with suffixes 1 and 2. The order interleaves
                // them (State_Dependents1, Sta_Exempt1, State_Dependents2, Sta_Exempt2), but each
                // value is read from the same-named source property, so the interleaving does not
                // change where any value lands.
                this._state_Subst1 = personnel.State_Subst1;
                this.State_Subst1 = this._state_Subst1;
                this._state_Subst2 = personnel.State_Subst2;
                this.State_Subst2 = this._state_Subst2;
                this._state_Rate1 = personnel.State_Rate1;
                this.State_Rate1 = this._state_Rate1;
                this._state_Rate2 = personnel.State_Rate2;
                this.State_Rate2 = this._state_Rate2;
                this._state_Method1 = personnel.State_Method1;
                this.State_Method1 = this._state_Method1;
                this._state_Method2 = personnel.State_Method2;
                this.State_Method2 = this._state_Method2;
                this._state_Dependents1 = personnel.State_Dependents1;
                this.State_Dependents1 = this._state_Dependents1;
                this._sta_Exempt1 = personnel.Sta_Exempt1;
                this.Sta_Exempt1 = this._sta_Exempt1;
                this._state_Dependents2 = personnel.State_Dependents2;
                this.State_Dependents2 = this._state_Dependents2;
                this._sta_Exempt2 = personnel.Sta_Exempt2;
                this.Sta_Exempt2 = this._sta_Exempt2;
                // PD values form another group of two-slot pairs: description, rate, limit, cycle,
                // act, gross to use and exempt. Each is copied from the same-numbered source slot.
                this._pD_Desc1 = personnel.PD_Desc1;
                this.PD_Desc1 = this._pD_Desc1;
                this._pD_Desc2 = personnel.PD_Desc2;
                this.PD_Desc2 = this._pD_Desc2;
                this._pD_Rate1 = personnel.PD_Rate1;
                this.PD_Rate1 = this._pD_Rate1;
                this._pD_Rate2 = personnel.PD_Rate2;
                this.PD_Rate2 = this._pD_Rate2;
                this._pD_Limit1 = personnel.PD_Limit1;
                this.PD_Limit1 = this._pD_Limit1;
                this._pD_Limit2 = personnel.PD_Limit2;
                this.PD_Limit2 = this._pD_Limit2;
                this._pD_Cycle1 = personnel.PD_Cycle1;
                this.PD_Cycle1 = this._pD_Cycle1;
                this._pD_Cycle2 = personnel.PD_Cycle2;
                this.PD_Cycle2 = this._pD_Cycle2;
                this._pD_Act1 = personnel.PD_Act1;
                this.PD_Act1 = this._pD_Act1;
                this._pD_Act2 = personnel.PD_Act2;
                this.PD_Act2 = this._pD_Act2;
                this._pD_GrossToUse1 = personnel.PD_GrossToUse1;
                this.PD_GrossToUse1 = this._pD_GrossToUse1;
                this._pD_GrossToUse2 = personnel.PD_GrossToUse2;
                this.PD_GrossToUse2 = this._pD_GrossToUse2;
                this._pD_Exempt1 = personnel.PD_Exempt1;
                this.PD_Exempt1 = this._pD_Exempt1;
                this._pD_Exempt2 = personnel.PD_Exempt2;
                this.PD_Exempt2 = this._pD_Exempt2;
                // Union_ and the flags and percentages that follow, through Provider2HR, are
                // copied as plain values with no special handling.
                this._union_ = personnel.Union_;
                this.Union_ = this._union_;
                this._showInstaller = personnel.ShowInstaller;
                this.ShowInstaller = this._showInstaller;
                this._showScheduler = personnel.ShowScheduler;
                this.ShowScheduler = this._showScheduler;
                this._cleaning = personnel.Cleaning;
                this.Cleaning = this._cleaning;
                this._apprentice = personnel.Apprentice;
                this.Apprentice = this._apprentice;
                this._commissionPerc = personnel.CommissionPerc;
                this.CommissionPerc = this._commissionPerc;
                this._equipRentalPerc = personnel.EquipRentalPerc;
                this.EquipRentalPerc = this._equipRentalPerc;
                this._provider2HR = personnel.Provider2HR;
                this.Provider2HR = this._provider2HR;
                // Mp2_UserName and Mp2_Password are copied exactly as the getters return them, so
                // the copy holds the same pair as the source.
                this._mp2_UserName = personnel.Mp2_UserName;
                this.Mp2_UserName = this._mp2_UserName;
                this._mp2_Password = personnel.Mp2_Password;
                this.Mp2_Password = this._mp2_Password;
                // AutoPay, Sex, EthnicitySeqNum and JobCatSeqNum are copied. Both SeqNum values
                // here are copied even when clearPrimaryKey is true, because that flag only
                // governs this record's own SeqNum.
                this._autoPay = personnel.AutoPay;
                this.AutoPay = this._autoPay;
                this._sex = personnel.Sex;
                this.Sex = this._sex;
                this._ethnicitySeqNum = personnel.EthnicitySeqNum;
                this.EthnicitySeqNum = this._ethnicitySeqNum;
                this._jobCatSeqNum = personnel.JobCatSeqNum;
                this.JobCatSeqNum = this._jobCatSeqNum;
                // Earnings_Store1 to Earnings_Store10 complete the earnings sets, copied in the
                // same slot order, so slot n still lines up with Earnings n above.
                this._earnings_Store1 = personnel.Earnings_Store1;
                this.Earnings_Store1 = this._earnings_Store1;
                this._earnings_Store2 = personnel.Earnings_Store2;
                this.Earnings_Store2 = this._earnings_Store2;
                this._earnings_Store3 = personnel.Earnings_Store3;
                this.Earnings_Store3 = this._earnings_Store3;
                this._earnings_Store4 = personnel.Earnings_Store4;
                this.Earnings_Store4 = this._earnings_Store4;
                this._earnings_Store5 = personnel.Earnings_Store5;
                this.Earnings_Store5 = this._earnings_Store5;
                this._earnings_Store6 = personnel.Earnings_Store6;
                this.Earnings_Store6 = this._earnings_Store6;
                this._earnings_Store7 = personnel.Earnings_Store7;
                this.Earnings_Store7 = this._earnings_Store7;
                this._earnings_Store8 = personnel.Earnings_Store8;
                this.Earnings_Store8 = this._earnings_Store8;
                this._earnings_Store9 = personnel.Earnings_Store9;
                this.Earnings_Store9 = this._earnings_Store9;
                this._earnings_Store10 = personnel.Earnings_Store10;
                this.Earnings_Store10 = this._earnings_Store10;
                // Misc_Store1 to Misc_Store10 complete the misc sets in the same slot order.
                this._misc_Store1 = personnel.Misc_Store1;
                this.Misc_Store1 = this._misc_Store1;
                this._misc_Store2 = personnel.Misc_Store2;
                this.Misc_Store2 = this._misc_Store2;
                this._misc_Store3 = personnel.Misc_Store3;
                this.Misc_Store3 = this._misc_Store3;
                this._misc_Store4 = personnel.Misc_Store4;
                this.Misc_Store4 = this._misc_Store4;
                this._misc_Store5 = personnel.Misc_Store5;
                this.Misc_Store5 = this._misc_Store5;
                this._misc_Store6 = personnel.Misc_Store6;
                this.Misc_Store6 = this._misc_Store6;
                this._misc_Store7 = personnel.Misc_Store7;
                this.Misc_Store7 = this._misc_Store7;
                this._misc_Store8 = personnel.Misc_Store8;
                this.Misc_Store8 = this._misc_Store8;
                this._misc_Store9 = personnel.Misc_Store9;
                this.Misc_Store9 = this._misc_Store9;
                this._misc_Store10 = personnel.Misc_Store10;
                this.Misc_Store10 = this._misc_Store10;
                // WorkerID is copied like any other value, so both records hold the same WorkerID;
                // nothing in this constructor makes it unique.
                this._workerID = personnel.WorkerID;
                this.WorkerID = this._workerID;
                // Sta_Gross and SWH_Tax are the current-period counterparts of the year-to-date
                // state pairs above, copied slot for slot.
                this._sta_Gross1 = personnel.Sta_Gross1;
                this.Sta_Gross1 = this._sta_Gross1;
                this._sta_Gross2 = personnel.Sta_Gross2;
                this.Sta_Gross2 = this._sta_Gross2;
                this._sWH_Tax1 = personnel.SWH_Tax1;
                this.SWH_Tax1 = this._sWH_Tax1;
                this._sWH_Tax2 = personnel.SWH_Tax2;
                this.SWH_Tax2 = this._sWH_Tax2;
                // DoNotPay and DoNotAccrue are copied, so a source with either one set gives a
                // copy with the same setting.
                this._doNotPay = personnel.DoNotPay;
                this.DoNotPay = this._doNotPay;
                this._doNotAccrue = personnel.DoNotAccrue;
                this.DoNotAccrue = this._doNotAccrue;
                // Contribution and savings values are copied, along with ESCTRate and ESCTTax.
                // ESCTTax is copied as stored and not rederived from ESCTRate here.
                this._contributionPercent = personnel.ContributionPercent;
                this.ContributionPercent = this._contributionPercent;
                this._employerContribution = personnel.EmployerContribution;
                this.EmployerContribution = this._employerContribution;
                this._employerVoluntary = personnel.EmployerVoluntary;
                this.EmployerVoluntary = this._employerVoluntary;
                this._eSCTRate = personnel.ESCTRate;
                this.ESCTRate = this._eSCTRate;
                this._eSCTTax = personnel.ESCTTax;
                this.ESCTTax = this._eSCTTax;
                this._savingsAmount = personnel.SavingsAmount;
                this.SavingsAmount = this._savingsAmount;
                // SupplSeqNum is copied whatever clearPrimaryKey says, and so are EMail and
                // EmailStub.
                this._supplSeqNum = personnel.SupplSeqNum;
                this.SupplSeqNum = this._supplSeqNum;
                this._eMail = personnel.EMail;
                this.EMail = this._eMail;
                this._emailStub = personnel.EmailStub;
                this.EmailStub = this._emailStub;
                // EmployeeType, BatchPTOUpdate, PTO_Year and the four per-kind updated markers are
                // copied, so the copy has the same update state as the source.
                this._employeeType = personnel.EmployeeType;
                this.EmployeeType = this._employeeType;
                this._batchPTOUpdate = personnel.BatchPTOUpdate;
                this.BatchPTOUpdate = this._batchPTOUpdate;
                this._pTO_Year = personnel.PTO_Year;
                this.PTO_Year = this._pTO_Year;
                this._sickUpdated = personnel.SickUpdated;
                this.SickUpdated = this._sickUpdated;
                this._vacationUpdated = personnel.VacationUpdated;
                this.VacationUpdated = this._vacationUpdated;
                this._holidayUpdated = personnel.HolidayUpdated;
                this.HolidayUpdated = this._holidayUpdated;
                this._otherUpdated = personnel.OtherUpdated;
                this.OtherUpdated = this._otherUpdated;
                // ACA_All and the twelve monthly ACA values are each copied separately. Nothing
                // here keeps ACA_All in line with the months, so they agree in the copy only as
                // far as they did in the source.
                this._aCA_All = personnel.ACA_All;
                this.ACA_All = this._aCA_All;
                this._aCA_Jan = personnel.ACA_Jan;
                this.ACA_Jan = this._aCA_Jan;
                this._aCA_Feb = personnel.ACA_Feb;
                this.ACA_Feb = this._aCA_Feb;
                this._aCA_Mar = personnel.ACA_Mar;
                this.ACA_Mar = this._aCA_Mar;
                this._aCA_Apr = personnel.ACA_Apr;
                this.ACA_Apr = this._aCA_Apr;
                this._aCA_May = personnel.ACA_May;
                this.ACA_May = this._aCA_May;
                this._aCA_Jun = personnel.ACA_Jun;
                this.ACA_Jun = this._aCA_Jun;
                this._aCA_Jul = personnel.ACA_Jul;
                this.ACA_Jul = this._aCA_Jul;
                this._aCA_Aug = personnel.ACA_Aug;
                this.ACA_Aug = this._aCA_Aug;
                this._aCA_Sept = personnel.ACA_Sept;
                this.ACA_Sept = this._aCA_Sept;
                this._aCA_Oct = personnel.ACA_Oct;
                this.ACA_Oct = this._aCA_Oct;
                this._aCA_Nov = personnel.ACA_Nov;
                this.ACA_Nov = this._aCA_Nov;
                this._aCA_Dec = personnel.ACA_Dec;
                this.ACA_Dec = this._aCA_Dec;
                // The accrual values for the four leave kinds come across unchanged.
                this._sickAccrual = personnel.SickAccrual;
                this.SickAccrual = this._sickAccrual;
                this._vacationAccrual = personnel.VacationAccrual;
                this.VacationAccrual = this._vacationAccrual;
                this._holidayAccrual = personnel.HolidayAccrual;
                this.HolidayAccrual = this._holidayAccrual;
                this._otherAccrual = personnel.OtherAccrual;
                this.OtherAccrual = this._otherAccrual;
                // The post counts list OtherPostCount first. Order matters only to a setter that
                // reads another property, as noted near the top.
                this._otherPostCount = personnel.OtherPostCount;
                this.OtherPostCount = this._otherPostCount;
                this._sickPostCount = personnel.SickPostCount;
                this.SickPostCount = this._sickPostCount;
                this._vacationPostCount = personnel.VacationPostCount;
                this.VacationPostCount = this._vacationPostCount;
                this._holidayPostCount = personnel.HolidayPostCount;
                this.HolidayPostCount = this._holidayPostCount;
                // Audit values are copied from the source, not stamped fresh, so InsertedBy,
                // InsertedDateTime, LastChangedBy and LastChangedDateTime still describe the
                // source record until something overwrites them. With clearPrimaryKey true, the
                // result is a record without the source's SeqNum that still carries the source's
                // audit stamps.
                this._insertedBy = personnel.InsertedBy;
                this.InsertedBy = this._insertedBy;
                this._insertedDateTime = personnel.InsertedDateTime;
                this.InsertedDateTime = this._insertedDateTime;
                this._lastChangedBy = personnel.LastChangedBy;
                this.LastChangedBy = this._lastChangedBy;
                this._lastChangedDateTime = personnel.LastChangedDateTime;
                this.LastChangedDateTime = this._lastChangedDateTime;
                // GSTCalc, MobileTele, SalaryHours, BusinessName and Allowances are single values,
                // copied unchanged.
                this._gSTCalc = personnel.GSTCalc;
                this.GSTCalc = this._gSTCalc;
                this._mobileTele = personnel.MobileTele;
                this.MobileTele = this._mobileTele;
                this._salaryHours = personnel.SalaryHours;
                this.SalaryHours = this._salaryHours;
                this._businessName = personnel.BusinessName;
                this.BusinessName = this._businessName;
                this._allowances = personnel.Allowances;
                this.Allowances = this._allowances;
                // The W4 values (Step2C, other income, deductions, year and claimed dependents)
                // are copied as a set, so the copy keeps the same combination as the source.
                this._w4Step2C = personnel.W4Step2C;
                this.W4Step2C = this._w4Step2C;
                this._w4OtherIncome = personnel.W4OtherIncome;
                this.W4OtherIncome = this._w4OtherIncome;
                this._w4Deductions = personnel.W4Deductions;
                this.W4Deductions = this._w4Deductions;
                this._w4Year = personnel.W4Year;
                this.W4Year = this._w4Year;
                this._w4ClaimDependents = personnel.W4ClaimDependents;
                this.W4ClaimDependents = this._w4ClaimDependents;
                // AddOnInit(false) is the final step and runs only on the non-null path. It runs
                // after every field and setter above, so whatever it does sees the complete copy.
                // Moving it earlier would let it see this() values for members not yet copied.
                // This constructor always passes false.
                AddOnInit(false);


            }
        }
    }
}
