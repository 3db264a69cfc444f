/*
 * Defines part of the Personnel model: a long run of auto-implemented properties and a Merge
 * method that overwrites this instance's values with those of another Personnel. The properties
 * cover names, address, pay settings, ten numbered earnings and misc slots, tax and gross figures,
 * dates, leave balances and state and PD pairs. Merge is a flat assignment, one line per property,
 * with no validation, conversion or comparison, so the target ends up with exactly the source's
 * values, including nulls, empty strings and zeros. SeqNum is the only property declared here that
 * Merge does not copy. AddOnInit(false) runs at the end of every Merge call, with or without a
 * source.
 */
using Zenlavo.Locking;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Model.Common
{

    public partial class Personnel : AbstractModel, IPersonnel, ILockable
    {

        /// <summary>
        /// Overwrites rather than fills in: nothing is compared or skipped, so a source Earnings1
        /// of 0 replaces a target Earnings1 of 125.5, and a source FirstName of null replaces a
        /// filled one. Callers who want to keep some of the target's values must save them before
        /// the call and restore them after it. Each property is assigned on its own line, so a new
        /// property needs both a declaration and an assignment here, or Merge will not carry it.
        /// </summary>
        public void Merge(Personnel personnel)
        {

            // A null source is not an error: every property keeps its current value, and control
            // falls through to AddOnInit(false) below all the same.
            if (personnel != null)
            {

                // Name and address strings are assigned as they are, with no trimming, casing or
                // length check. Whatever the source holds, null included, becomes this object's
                // value.
                FirstName = personnel.FirstName;
                LastName = personnel.LastName;
                Address1 = personnel.Address1;
                Address2 = personnel.Address2;
                City = personnel.City;
                State = personnel.State;
                Zip = personnel.Zip;
                // SS_Number is copied like any other string; no format is checked at this point.
                SS_Number = personnel.SS_Number;
                // Dependents is Int16, so any value from -32768 to 32767 passes through unchanged,
                // negative values included.
                Dependents = personnel.Dependents;
                Marital = personnel.Marital;
                Active = personnel.Active;
                Pay_Type = personnel.Pay_Type;
                Tax_Type = personnel.Tax_Type;
                Pay_Cycle = personnel.Pay_Cycle;
                TaxOnPayToDate = personnel.TaxOnPayToDate;
                // The ten numbered Earnings slots and their _Sub, Desc, Act, _Type, _Exempt and
                // _Store companions are all assigned separately. Nothing here keeps slot 3 of one
                // group in step with slot 3 of another, so they match only if the source's
                // matched.
                Earnings1 = personnel.Earnings1;
                Earnings2 = personnel.Earnings2;
                Earnings3 = personnel.Earnings3;
                Earnings4 = personnel.Earnings4;
                Earnings5 = personnel.Earnings5;
                Earnings6 = personnel.Earnings6;
                Earnings7 = personnel.Earnings7;
                Earnings8 = personnel.Earnings8;
                Earnings9 = personnel.Earnings9;
                Earnings10 = personnel.Earnings10;
                Earnings_Sub1 = personnel.Earnings_Sub1;
                Earnings_Sub2 = personnel.Earnings_Sub2;
                Earnings_Sub3 = personnel.Earnings_Sub3;
                Earnings_Sub4 = personnel.Earnings_Sub4;
                Earnings_Sub5 = personnel.Earnings_Sub5;
                Earnings_Sub6 = personnel.Earnings_Sub6;
                Earnings_Sub7 = personnel.Earnings_Sub7;
                Earnings_Sub8 = personnel.Earnings_Sub8;
                Earnings_Sub9 = personnel.Earnings_Sub9;
                Earnings_Sub10 = personnel.Earnings_Sub10;
                EarningsDesc1 = personnel.EarningsDesc1;
                EarningsDesc2 = personnel.EarningsDesc2;
                EarningsDesc3 = personnel.EarningsDesc3;
                EarningsDesc4 = personnel.EarningsDesc4;
                EarningsDesc5 = personnel.EarningsDesc5;
                EarningsDesc6 = personnel.EarningsDesc6;
                EarningsDesc7 = personnel.EarningsDesc7;
                EarningsDesc8 = personnel.EarningsDesc8;
                EarningsDesc9 = personnel.EarningsDesc9;
                EarningsDesc10 = personnel.EarningsDesc10;
                EarningsAct1 = personnel.EarningsAct1;
                EarningsAct2 = personnel.EarningsAct2;
                EarningsAct3 = personnel.EarningsAct3;
                EarningsAct4 = personnel.EarningsAct4;
                EarningsAct5 = personnel.EarningsAct5;
                EarningsAct6 = personnel.EarningsAct6;
                EarningsAct7 = personnel.EarningsAct7;
                EarningsAct8 = personnel.EarningsAct8;
                EarningsAct9 = personnel.EarningsAct9;
                EarningsAct10 = personnel.EarningsAct10;
                Earnings_Type1 = personnel.Earnings_Type1;
                Earnings_Type2 = personnel.Earnings_Type2;
                Earnings_Type3 = personnel.Earnings_Type3;
                Earnings_Type4 = personnel.Earnings_Type4;
                Earnings_Type5 = personnel.Earnings_Type5;
                Earnings_Type6 = personnel.Earnings_Type6;
                Earnings_Type7 = personnel.Earnings_Type7;
                Earnings_Type8 = personnel.Earnings_Type8;
                Earnings_Type9 = personnel.Earnings_Type9;
                Earnings_Type10 = personnel.Earnings_Type10;
                // Earnings_Exempt values are byte on both sides, so the copy cannot overflow; the
                // range is 0 to 255.
                Earnings_Exempt1 = personnel.Earnings_Exempt1;
                Earnings_Exempt2 = personnel.Earnings_Exempt2;
                Earnings_Exempt3 = personnel.Earnings_Exempt3;
                Earnings_Exempt4 = personnel.Earnings_Exempt4;
                Earnings_Exempt5 = personnel.Earnings_Exempt5;
                Earnings_Exempt6 = personnel.Earnings_Exempt6;
                Earnings_Exempt7 = personnel.Earnings_Exempt7;
                Earnings_Exempt8 = personnel.Earnings_Exempt8;
                Earnings_Exempt9 = personnel.Earnings_Exempt9;
                Earnings_Exempt10 = personnel.Earnings_Exempt10;
                // Rates, gross and net amounts are copied as stored values. Merge does not
                // recompute Net_Amt or any gross from Hour_Rate or the earnings slots, so a source
                // whose totals disagree with its rates gives a target with the same disagreement.
                Hour_Rate = personnel.Hour_Rate;
                EarnInState1 = personnel.EarnInState1;
                EarnInState2 = personnel.EarnInState2;
                Gross_Amt = personnel.Gross_Amt;
                Fed_Gross = personnel.Fed_Gross;
                Fica_Gross = personnel.Fica_Gross;
                TotalStateGross = personnel.TotalStateGross;
                Unused1 = personnel.Unused1;
                Local_Gross = personnel.Local_Gross;
                Net_Amt = personnel.Net_Amt;
                // The Misc group has the same layout as the Earnings group: ten slots each for the
                // amount, Desc, Code, Sub, Type and Exempt, each copied on its own line.
                Misc1 = personnel.Misc1;
                Misc2 = personnel.Misc2;
                Misc3 = personnel.Misc3;
                Misc4 = personnel.Misc4;
                Misc5 = personnel.Misc5;
                Misc6 = personnel.Misc6;
                Misc7 = personnel.Misc7;
                Misc8 = personnel.Misc8;
                Misc9 = personnel.Misc9;
                Misc10 = personnel.Misc10;
                Misc_Desc1 = personnel.Misc_Desc1;
                Misc_Desc2 = personnel.Misc_Desc2;
                Misc_Desc3 = personnel.Misc_Desc3;
                Misc_Desc4 = personnel.Misc_Desc4;
                Misc_Desc5 = personnel.Misc_Desc5;
                Misc_Desc6 = personnel.Misc_Desc6;
                Misc_Desc7 = personnel.Misc_Desc7;
                Misc_Desc8 = personnel.Misc_Desc8;
                Misc_Desc9 = personnel.Misc_Desc9;
                Misc_Desc10 = personnel.Misc_Desc10;
                Misc_Code1 = personnel.Misc_Code1;
                Misc_Code2 = personnel.Misc_Code2;
                Misc_Code3 = personnel.Misc_Code3;
                Misc_Code4 = personnel.Misc_Code4;
                Misc_Code5 = personnel.Misc_Code5;
                Misc_Code6 = personnel.Misc_Code6;
                Misc_Code7 = personnel.Misc_Code7;
                Misc_Code8 = personnel.Misc_Code8;
                Misc_Code9 = personnel.Misc_Code9;
                Misc_Code10 = personnel.Misc_Code10;
                Misc_Sub1 = personnel.Misc_Sub1;
                Misc_Sub2 = personnel.Misc_Sub2;
                Misc_Sub3 = personnel.Misc_Sub3;
                Misc_Sub4 = personnel.Misc_Sub4;
                Misc_Sub5 = personnel.Misc_Sub5;
                Misc_Sub6 = personnel.Misc_Sub6;
                Misc_Sub7 = personnel.Misc_Sub7;
                Misc_Sub8 = personnel.Misc_Sub8;
                Misc_Sub9 = personnel.Misc_Sub9;
                Misc_Sub10 = personnel.Misc_Sub10;
                Misc_Type1 = personnel.Misc_Type1;
                Misc_Type2 = personnel.Misc_Type2;
                Misc_Type3 = personnel.Misc_Type3;
                Misc_Type4 = personnel.Misc_Type4;
                Misc_Type5 = personnel.Misc_Type5;
                Misc_Type6 = personnel.Misc_Type6;
                Misc_Type7 = personnel.Misc_Type7;
                Misc_Type8 = personnel.Misc_Type8;
                Misc_Type9 = personnel.Misc_Type9;
                Misc_Type10 = personnel.Misc_Type10;
                Misc_Exempt1 = personnel.Misc_Exempt1;
                Misc_Exempt2 = personnel.Misc_Exempt2;
                Misc_Exempt3 = personnel.Misc_Exempt3;
                Misc_Exempt4 = personnel.Misc_Exempt4;
                Misc_Exempt5 = personnel.Misc_Exempt5;
                Misc_Exempt6 = personnel.Misc_Exempt6;
                Misc_Exempt7 = personnel.Misc_Exempt7;
                Misc_Exempt8 = personnel.Misc_Exempt8;
                Misc_Exempt9 = personnel.Misc_Exempt9;
                Misc_Exempt10 = personnel.Misc_Exempt10;
                Comp_Code = personnel.Comp_Code;
                Local_Tax = personnel.Local_Tax;
                // TotalSWH is double?, so a source with no value sets this one back to null, not
                // to 0. Code that reads it after a merge must allow for null.
                TotalSWH = personnel.TotalSWH;
                Unused2 = personnel.Unused2;
                // YTD_ totals are replaced, not added to. A target YTD_Gross of 40000 merged with
                // a source YTD_Gross of 1500 ends at 1500, not 41500.
                YTD_SWH1 = personnel.YTD_SWH1;
                YTD_SWH2 = personnel.YTD_SWH2;
                FWH_Tax = personnel.FWH_Tax;
                LWH_Tax = personnel.LWH_Tax;
                YTD_FWH = personnel.YTD_FWH;
                YTD_LWH = personnel.YTD_LWH;
                YTD_Net = personnel.YTD_Net;
                YTD_Sta_Gross1 = personnel.YTD_Sta_Gross1;
                YTD_Sta_Gross2 = personnel.YTD_Sta_Gross2;
                YTD_Gross = personnel.YTD_Gross;
                YTD_Fed_Gross = personnel.YTD_Fed_Gross;
                YTD_Fica_Gross = personnel.YTD_Fica_Gross;
                YTD_Local_Gross = personnel.YTD_Local_Gross;
                Local_Rate = personnel.Local_Rate;
                // PercAct, PercTaxes and YTD_PercTaxes each have ten numbered slots. They are
                // copied independently of one another and of the Earnings and Misc slots.
                PercAct1 = personnel.PercAct1;
                PercAct2 = personnel.PercAct2;
                PercAct3 = personnel.PercAct3;
                PercAct4 = personnel.PercAct4;
                PercAct5 = personnel.PercAct5;
                PercAct6 = personnel.PercAct6;
                PercAct7 = personnel.PercAct7;
                PercAct8 = personnel.PercAct8;
                PercAct9 = personnel.PercAct9;
                PercAct10 = personnel.PercAct10;
                PercTaxes1 = personnel.PercTaxes1;
                PercTaxes2 = personnel.PercTaxes2;
                PercTaxes3 = personnel.PercTaxes3;
                PercTaxes4 = personnel.PercTaxes4;
                PercTaxes5 = personnel.PercTaxes5;
                PercTaxes6 = personnel.PercTaxes6;
                PercTaxes7 = personnel.PercTaxes7;
                PercTaxes8 = personnel.PercTaxes8;
                PercTaxes9 = personnel.PercTaxes9;
                PercTaxes10 = personnel.PercTaxes10;
                YTD_PercTaxes1 = personnel.YTD_PercTaxes1;
                YTD_PercTaxes2 = personnel.YTD_PercTaxes2;
                YTD_PercTaxes3 = personnel.YTD_PercTaxes3;
                YTD_PercTaxes4 = personnel.YTD_PercTaxes4;
                YTD_PercTaxes5 = personnel.YTD_PercTaxes5;
                YTD_PercTaxes6 = personnel.YTD_PercTaxes6;
                YTD_PercTaxes7 = personnel.YTD_PercTaxes7;
                YTD_PercTaxes8 = personnel.YTD_PercTaxes8;
                YTD_PercTaxes9 = personnel.YTD_PercTaxes9;
                YTD_PercTaxes10 = personnel.YTD_PercTaxes10;
                // Dates are assigned directly with no range or order check. A LastPayDate earlier
                // than HireDate is accepted as it is.
                PayDate = personnel.PayDate;
                LastPayDate = personnel.LastPayDate;
                LastPayRaise = personnel.LastPayRaise;
                HireDate = personnel.HireDate;
                StateHire1 = personnel.StateHire1;
                StateHire2 = personnel.StateHire2;
                Chk_Num = personnel.Chk_Num;
                Telephone = personnel.Telephone;
                // Leave totals and their Rem_ counterparts are copied separately. Merge does not
                // derive one from the other, so they agree only if the source's agreed.
                Sick_Time = personnel.Sick_Time;
                Vacation_Time = personnel.Vacation_Time;
                Holiday_Time = personnel.Holiday_Time;
                Other_Leave = personnel.Other_Leave;
                Rem_Sick_Time = personnel.Rem_Sick_Time;
                Rem_Vacation_Tim = personnel.Rem_Vacation_Tim;
                Rem_Holiday_Time = personnel.Rem_Holiday_Time;
                Rem_Other_Leave = personnel.Rem_Other_Leave;
                // State settings come in pairs ending in 1 and 2, and each member of a pair is
                // assigned on its own line. Swapping the suffixes in a new line would cross the
                // two states' values without any error.
                State_Subst1 = personnel.State_Subst1;
                State_Subst2 = personnel.State_Subst2;
                State_Rate1 = personnel.State_Rate1;
                State_Rate2 = personnel.State_Rate2;
                State_Method1 = personnel.State_Method1;
                State_Method2 = personnel.State_Method2;
                State_Dependents1 = personnel.State_Dependents1;
                Sta_Exempt1 = personnel.Sta_Exempt1;
                State_Dependents2 = personnel.State_Dependents2;
                Sta_Exempt2 = personnel.Sta_Exempt2;
                // The PD pairs follow the same rule as the State pairs. Desc, Rate, Limit, Cycle,
                // Act, GrossToUse and Exempt for slot 1 never feed slot 2.
                PD_Desc1 = personnel.PD_Desc1;
                PD_Desc2 = personnel.PD_Desc2;
                PD_Rate1 = personnel.PD_Rate1;
                PD_Rate2 = personnel.PD_Rate2;
                PD_Limit1 = personnel.PD_Limit1;
                PD_Limit2 = personnel.PD_Limit2;
                PD_Cycle1 = personnel.PD_Cycle1;
                PD_Cycle2 = personnel.PD_Cycle2;
                PD_Act1 = personnel.PD_Act1;
                PD_Act2 = personnel.PD_Act2;
                PD_GrossToUse1 = personnel.PD_GrossToUse1;
                PD_GrossToUse2 = personnel.PD_GrossToUse2;
                PD_Exempt1 = personnel.PD_Exempt1;
                PD_Exempt2 = personnel.PD_Exempt2;
                Union_ = personnel.Union_;
                ShowInstaller = personnel.ShowInstaller;
                ShowScheduler = personnel.ShowScheduler;
                Cleaning = personnel.Cleaning;
                Apprentice = personnel.Apprentice;
                CommissionPerc = personnel.CommissionPerc;
                EquipRentalPerc = personnel.EquipRentalPerc;
                Provider2HR = personnel.Provider2HR;
                // Mp2_UserName and Mp2_Password are overwritten like the other strings. A merge
                // from a record that lacks them clears them on the target.
                Mp2_UserName = personnel.Mp2_UserName;
                Mp2_Password = personnel.Mp2_Password;
                AutoPay = personnel.AutoPay;
                Sex = personnel.Sex;
                EthnicitySeqNum = personnel.EthnicitySeqNum;
                JobCatSeqNum = personnel.JobCatSeqNum;
                Earnings_Store1 = personnel.Earnings_Store1;
                Earnings_Store2 = personnel.Earnings_Store2;
                Earnings_Store3 = personnel.Earnings_Store3;
                Earnings_Store4 = personnel.Earnings_Store4;
                Earnings_Store5 = personnel.Earnings_Store5;
                Earnings_Store6 = personnel.Earnings_Store6;
                Earnings_Store7 = personnel.Earnings_Store7;
                Earnings_Store8 = personnel.Earnings_Store8;
                Earnings_Store9 = personnel.Earnings_Store9;
                Earnings_Store10 = personnel.Earnings_Store10;
                Misc_Store1 = personnel.Misc_Store1;
                Misc_Store2 = personnel.Misc_Store2;
                Misc_Store3 = personnel.Misc_Store3;
                Misc_Store4 = personnel.Misc_Store4;
                Misc_Store5 = personnel.Misc_Store5;
                Misc_Store6 = personnel.Misc_Store6;
                Misc_Store7 = personnel.Misc_Store7;
                Misc_Store8 = personnel.Misc_Store8;
                Misc_Store9 = personnel.Misc_Store9;
                Misc_Store10 = personnel.Misc_Store10;
                // WorkerID is taken from the source while SeqNum is not. After merging record B
                // into record A, A keeps its own SeqNum but carries B's WorkerID.
                WorkerID = personnel.WorkerID;
                Sta_Gross1 = personnel.Sta_Gross1;
                Sta_Gross2 = personnel.Sta_Gross2;
                SWH_Tax1 = personnel.SWH_Tax1;
                SWH_Tax2 = personnel.SWH_Tax2;
                DoNotPay = personnel.DoNotPay;
                DoNotAccrue = personnel.DoNotAccrue;
                ContributionPercent = personnel.ContributionPercent;
                EmployerContribution = personnel.EmployerContribution;
                EmployerVoluntary = personnel.EmployerVoluntary;
                ESCTRate = personnel.ESCTRate;
                ESCTTax = personnel.ESCTTax;
                SavingsAmount = personnel.SavingsAmount;
                SupplSeqNum = personnel.SupplSeqNum;
                EMail = personnel.EMail;
                EmailStub = personnel.EmailStub;
                EmployeeType = personnel.EmployeeType;
                // The PTO update flags and PTO_Year are copied as plain values; Merge runs no
                // accrual or reset logic based on them.
                BatchPTOUpdate = personnel.BatchPTOUpdate;
                PTO_Year = personnel.PTO_Year;
                SickUpdated = personnel.SickUpdated;
                VacationUpdated = personnel.VacationUpdated;
                HolidayUpdated = personnel.HolidayUpdated;
                OtherUpdated = personnel.OtherUpdated;
                // ACA_All and the twelve monthly ACA values are copied separately. Merge does not
                // derive the months from ACA_All or the reverse.
                ACA_All = personnel.ACA_All;
                ACA_Jan = personnel.ACA_Jan;
                ACA_Feb = personnel.ACA_Feb;
                ACA_Mar = personnel.ACA_Mar;
                ACA_Apr = personnel.ACA_Apr;
                ACA_May = personnel.ACA_May;
                ACA_Jun = personnel.ACA_Jun;
                ACA_Jul = personnel.ACA_Jul;
                ACA_Aug = personnel.ACA_Aug;
                ACA_Sept = personnel.ACA_Sept;
                ACA_Oct = personnel.ACA_Oct;
                ACA_Nov = personnel.ACA_Nov;
                ACA_Dec = personnel.ACA_Dec;
                // Accrual settings and post counts are replaced, not summed. A target
                // SickPostCount of 4 merged with a source count of 1 ends at 1.
                SickAccrual = personnel.SickAccrual;
                VacationAccrual = personnel.VacationAccrual;
                HolidayAccrual = personnel.HolidayAccrual;
                OtherAccrual = personnel.OtherAccrual;
                OtherPostCount = personnel.OtherPostCount;
                SickPostCount = personnel.SickPostCount;
                VacationPostCount = personnel.VacationPostCount;
                HolidayPostCount = personnel.HolidayPostCount;
                // The Inserted and LastChanged fields come from the source too, so Merge does not
                // mark the target as changed. Any such marking has to happen around the call.
                InsertedBy = personnel.InsertedBy;
                InsertedDateTime = personnel.InsertedDateTime;
                LastChangedBy = personnel.LastChangedBy;
                LastChangedDateTime = personnel.LastChangedDateTime;
                GSTCalc = personnel.GSTCalc;
                MobileTele = personnel.MobileTele;
                SalaryHours = personnel.SalaryHours;
                BusinessName = personnel.BusinessName;
                Allowances = personnel.Allowances;
                // The W4 fields are assigned last in the block, with no check that W4Year and the
                // other W4 values belong together.
                W4Step2C = personnel.W4Step2C;
                W4OtherIncome = personnel.W4OtherIncome;
                W4Deductions = personnel.W4Deductions;
                W4Year = personnel.W4Year;
                W4ClaimDependents = personnel.W4ClaimDependents;
            }

            // Runs after all assignments, so whatever it does sees the merged values; moving it
            // above the copy block would make it act on the old ones. It also runs when personnel
            // was null.
            AddOnInit(false);
        }

        /// <summary>
        /// Anyone can read SeqNum, but only code in the same assembly can set it. Merge never
        /// assigns it, so a merged object keeps its own SeqNum.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// These properties have no initializer and no setter logic. A value is stored exactly as
        /// given, and nothing is validated when it is set.
        /// </summary>
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string SS_Number { get; set; }
        /// <summary>
        /// Int16 here limits Dependents to -32768 to 32767. Assigning an int needs an explicit
        /// cast, which wraps silently outside that range in an unchecked context.
        /// </summary>
        public Int16 Dependents { get; set; }
        public string Marital { get; set; }
        /// <summary>
        /// Active is a plain bool. Merge copies it like any other flag, so merging can switch a
        /// record between active and inactive.
        /// </summary>
        public bool Active { get; set; }
        public string Pay_Type { get; set; }
        public string Tax_Type { get; set; }
        public string Pay_Cycle { get; set; }
        public bool TaxOnPayToDate { get; set; }
        /// <summary>
        /// Money amounts are double, so sums can carry binary rounding error: 0.1 + 0.2 gives
        /// 0.30000000000000004. Any rounding to cents is left to the code that computes or shows
        /// them.
        /// </summary>
        public double Earnings1 { get; set; }
        public double Earnings2 { get; set; }
        public double Earnings3 { get; set; }
        public double Earnings4 { get; set; }
        public double Earnings5 { get; set; }
        public double Earnings6 { get; set; }
        public double Earnings7 { get; set; }
        public double Earnings8 { get; set; }
        public double Earnings9 { get; set; }
        public double Earnings10 { get; set; }
        /// <summary>
        /// The _Sub values are Int16. Assigning an int needs a cast, and a value above 32767 would
        /// wrap in an unchecked context.
        /// </summary>
        public Int16 Earnings_Sub1 { get; set; }
        public Int16 Earnings_Sub2 { get; set; }
        public Int16 Earnings_Sub3 { get; set; }
        public Int16 Earnings_Sub4 { get; set; }
        public Int16 Earnings_Sub5 { get; set; }
        public Int16 Earnings_Sub6 { get; set; }
        public Int16 Earnings_Sub7 { get; set; }
        public Int16 Earnings_Sub8 { get; set; }
        public Int16 Earnings_Sub9 { get; set; }
        public Int16 Earnings_Sub10 { get; set; }
        public string EarningsDesc1 { get; set; }
        public string EarningsDesc2 { get; set; }
        public string EarningsDesc3 { get; set; }
        public string EarningsDesc4 { get; set; }
        public string EarningsDesc5 { get; set; }
        public string EarningsDesc6 { get; set; }
        public string EarningsDesc7 { get; set; }
        public string EarningsDesc8 { get; set; }
        public string EarningsDesc9 { get; set; }
        public string EarningsDesc10 { get; set; }
        public string EarningsAct1 { get; set; }
        public string EarningsAct2 { get; set; }
        public string EarningsAct3 { get; set; }
        public string EarningsAct4 { get; set; }
        public string EarningsAct5 { get; set; }
        public string EarningsAct6 { get; set; }
        public string EarningsAct7 { get; set; }
        public string EarningsAct8 { get; set; }
        public string EarningsAct9 { get; set; }
        public string EarningsAct10 { get; set; }
        public string Earnings_Type1 { get; set; }
        public string Earnings_Type2 { get; set; }
        public string Earnings_Type3 { get; set; }
        public string Earnings_Type4 { get; set; }
        public string Earnings_Type5 { get; set; }
        public string Earnings_Type6 { get; set; }
        public string Earnings_Type7 { get; set; }
        public string Earnings_Type8 { get; set; }
        public string Earnings_Type9 { get; set; }
        public string Earnings_Type10 { get; set; }
        /// <summary>
        /// The _Exempt values are byte, so only 0 to 255 fit. An int needs a cast, and 256 would
        /// become 0 in an unchecked context.
        /// </summary>
        public byte Earnings_Exempt1 { get; set; }
        public byte Earnings_Exempt2 { get; set; }
        public byte Earnings_Exempt3 { get; set; }
        public byte Earnings_Exempt4 { get; set; }
        public byte Earnings_Exempt5 { get; set; }
        public byte Earnings_Exempt6 { get; set; }
        public byte Earnings_Exempt7 { get; set; }
        public byte Earnings_Exempt8 { get; set; }
        public byte Earnings_Exempt9 { get; set; }
        public byte Earnings_Exempt10 { get; set; }
        public double Hour_Rate { get; set; }
        public bool EarnInState1 { get; set; }
        public bool EarnInState2 { get; set; }
        public double Gross_Amt { get; set; }
        public double Fed_Gross { get; set; }
        public double Fica_Gross { get; set; }
        public double TotalStateGross { get; set; }
        public string Unused1 { get; set; }
        public double Local_Gross { get; set; }
        public double Net_Amt { get; set; }
        public double Misc1 { get; set; }
        public double Misc2 { get; set; }
        public double Misc3 { get; set; }
        public double Misc4 { get; set; }
        public double Misc5 { get; set; }
        public double Misc6 { get; set; }
        public double Misc7 { get; set; }
        public double Misc8 { get; set; }
        public double Misc9 { get; set; }
        public double Misc10 { get; set; }
        public string Misc_Desc1 { get; set; }
        public string Misc_Desc2 { get; set; }
        public string Misc_Desc3 { get; set; }
        public string Misc_Desc4 { get; set; }
        public string Misc_Desc5 { get; set; }
        public string Misc_Desc6 { get; set; }
        public string Misc_Desc7 { get; set; }
        public string Misc_Desc8 { get; set; }
        public string Misc_Desc9 { get; set; }
        public string Misc_Desc10 { get; set; }
        public string Misc_Code1 { get; set; }
        public string Misc_Code2 { get; set; }
        public string Misc_Code3 { get; set; }
        public string Misc_Code4 { get; set; }
        public string Misc_Code5 { get; set; }
        public string Misc_Code6 { get; set; }
        public string Misc_Code7 { get; set; }
        public string Misc_Code8 { get; set; }
        public string Misc_Code9 { get; set; }
        public string Misc_Code10 { get; set; }
        public Int16 Misc_Sub1 { get; set; }
        public Int16 Misc_Sub2 { get; set; }
        public Int16 Misc_Sub3 { get; set; }
        public Int16 Misc_Sub4 { get; set; }
        public Int16 Misc_Sub5 { get; set; }
        public Int16 Misc_Sub6 { get; set; }
        public Int16 Misc_Sub7 { get; set; }
        public Int16 Misc_Sub8 { get; set; }
        public Int16 Misc_Sub9 { get; set; }
        public Int16 Misc_Sub10 { get; set; }
        public string Misc_Type1 { get; set; }
        public string Misc_Type2 { get; set; }
        public string Misc_Type3 { get; set; }
        public string Misc_Type4 { get; set; }
        public string Misc_Type5 { get; set; }
        public string Misc_Type6 { get; set; }
        public string Misc_Type7 { get; set; }
        public string Misc_Type8 { get; set; }
        public string Misc_Type9 { get; set; }
        public string Misc_Type10 { get; set; }
        public byte Misc_Exempt1 { get; set; }
        public byte Misc_Exempt2 { get; set; }
        public byte Misc_Exempt3 { get; set; }
        public byte Misc_Exempt4 { get; set; }
        public byte Misc_Exempt5 { get; set; }
        public byte Misc_Exempt6 { get; set; }
        public byte Misc_Exempt7 { get; set; }
        public byte Misc_Exempt8 { get; set; }
        public byte Misc_Exempt9 { get; set; }
        public byte Misc_Exempt10 { get; set; }
        public string Comp_Code { get; set; }
        public bool Local_Tax { get; set; }
        /// <summary>
        /// TotalSWH is the only nullable numeric property in this list. Reading .Value while it is
        /// null throws InvalidOperationException, so use a null check or GetValueOrDefault.
        /// </summary>
        public double? TotalSWH { get; set; }
        public string Unused2 { get; set; }
        public double YTD_SWH1 { get; set; }
        public double YTD_SWH2 { get; set; }
        public double FWH_Tax { get; set; }
        public double LWH_Tax { get; set; }
        public double YTD_FWH { get; set; }
        public double YTD_LWH { get; set; }
        public double YTD_Net { get; set; }
        public double YTD_Sta_Gross1 { get; set; }
        public double YTD_Sta_Gross2 { get; set; }
        public double YTD_Gross { get; set; }
        public double YTD_Fed_Gross { get; set; }
        public double YTD_Fica_Gross { get; set; }
        public double YTD_Local_Gross { get; set; }
        public double Local_Rate { get; set; }
        public string PercAct1 { get; set; }
        public string PercAct2 { get; set; }
        public string PercAct3 { get; set; }
        public string PercAct4 { get; set; }
        public string PercAct5 { get; set; }
        public string PercAct6 { get; set; }
        public string PercAct7 { get; set; }
        public string PercAct8 { get; set; }
        public string PercAct9 { get; set; }
        public string PercAct10 { get; set; }
        public double PercTaxes1 { get; set; }
        public double PercTaxes2 { get; set; }
        public double PercTaxes3 { get; set; }
        public double PercTaxes4 { get; set; }
        public double PercTaxes5 { get; set; }
        public double PercTaxes6 { get; set; }
        public double PercTaxes7 { get; set; }
        public double PercTaxes8 { get; set; }
        public double PercTaxes9 { get; set; }
        public double PercTaxes10 { get; set; }
        public double YTD_PercTaxes1 { get; set; }
        public double YTD_PercTaxes2 { get; set; }
        public double YTD_PercTaxes3 { get; set; }
        public double YTD_PercTaxes4 { get; set; }
        public double YTD_PercTaxes5 { get; set; }
        public double YTD_PercTaxes6 { get; set; }
        public double YTD_PercTaxes7 { get; set; }
        public double YTD_PercTaxes8 { get; set; }
        public double YTD_PercTaxes9 { get; set; }
        public double YTD_PercTaxes10 { get; set; }
        /// <summary>
        /// PayDate, LastPayDate, LastPayRaise and HireDate use the Date type, not DateTime. Code
        /// that compares them with DateTime values has to convert one side.
        /// </summary>
        public Date PayDate { get; set; }
        public Date LastPayDate { get; set; }
        public Date LastPayRaise { get; set; }
        public Date HireDate { get; set; }
        public string StateHire1 { get; set; }
        public string StateHire2 { get; set; }
        public string Chk_Num { get; set; }
        public string Telephone { get; set; }
        public double Sick_Time { get; set; }
        public double Vacation_Time { get; set; }
        public double Holiday_Time { get; set; }
        public double Other_Leave { get; set; }
        public double Rem_Sick_Time { get; set; }
        /// <summary>
        /// Rem_Vacation_Tim is spelled this way in its declaration and in Merge. A rename must
        /// change both places, or the class no longer compiles.
        /// </summary>
        public double Rem_Vacation_Tim { get; set; }
        public double Rem_Holiday_Time { get; set; }
        public double Rem_Other_Leave { get; set; }
        public string State_Subst1 { get; set; }
        public string State_Subst2 { get; set; }
        public double State_Rate1 { get; set; }
        public double State_Rate2 { get; set; }
        /// <summary>
        /// State_Method, State_Dependents and Sta_Exempt are bool per state. Suffix 1 always pairs
        /// with the other suffix-1 values, and suffix 2 with suffix 2.
        /// </summary>
        public bool State_Method1 { get; set; }
        public bool State_Method2 { get; set; }
        public bool State_Dependents1 { get; set; }
        public bool Sta_Exempt1 { get; set; }
        public bool State_Dependents2 { get; set; }
        public bool Sta_Exempt2 { get; set; }
        public string PD_Desc1 { get; set; }
        public string PD_Desc2 { get; set; }
        /// <summary>
        /// PD_Rate and PD_Limit are double and have no range check. A negative limit or a rate
        /// above 1 is stored as given.
        /// </summary>
        public double PD_Rate1 { get; set; }
        public double PD_Rate2 { get; set; }
        public double PD_Limit1 { get; set; }
        public double PD_Limit2 { get; set; }
        public string PD_Cycle1 { get; set; }
        public string PD_Cycle2 { get; set; }
        public string PD_Act1 { get; set; }
        public string PD_Act2 { get; set; }
        public string PD_GrossToUse1 { get; set; }
        public string PD_GrossToUse2 { get; set; }
        public bool PD_Exempt1 { get; set; }
        public bool PD_Exempt2 { get; set; }
        /// <summary>
        /// Union_ and ShowInstaller are plain bool flags. Like every property here, they are
        /// overwritten by Merge with no regard to their current value.
        /// </summary>
        public bool Union_ { get; set; }
        public bool ShowInstaller { get; set; }
    }

}
