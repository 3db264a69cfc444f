/*
 * Copies one pay history record's values onto another and declares the record's properties, along
 * with the overrides that tell the shared model base whether the record is already stored. Merge
 * assigns every property declared here from the source, except SysID, and then calls
 * AddOnInit(false) whether or not a source was given. SysID can only be set from inside the
 * assembly and is never touched by Merge, so a merged object keeps its own stored identity.
 * ExistsInDatabase and IsInsert both come from SysID alone, so whether the base treats the record
 * as new or existing depends only on that one value.
 */
using System;

namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {
        /// <summary>
        /// Overwrites this record's values with those of payhistory, one property at a time, and
        /// keeps this object's own SysID. For example, merging a source with SysID 7 into a target
        /// with SysID 42 leaves the target at 42, so ExistsInDatabase stays true and IsInsert stays
        /// false. Merging a stored record into a fresh object with SysID 0 leaves IsInsert true.
        /// Merge copies only the properties it names, so a property added to the class stays out of
        /// the merge until it gets its own assignment here.
        /// </summary>
        public void Merge(PayHistory payhistory)
        {
            // A null source skips every assignment and leaves all current values as they were.
            // Execution still reaches the AddOnInit call below, so the call is made either way.
            if (payhistory != null)
            {
                // Values are replaced outright, with no check on whether the source value is zero,
                // empty or null. A source Earnings1 of 0 overwrites a target's 150.5, and a null
                // FirstName replaces an existing name.
                this.SeqNum = payhistory.SeqNum;
                this.FirstName = payhistory.FirstName;
                this.LastName = payhistory.LastName;
                this.SS_Number = payhistory.SS_Number;
                this.Tax_Type = payhistory.Tax_Type;
                this.PayDate = payhistory.PayDate;
                this.Chk_Num = payhistory.Chk_Num;
                this.Pay_Type = payhistory.Pay_Type;
                this.Earnings1 = payhistory.Earnings1;
                this.Earnings2 = payhistory.Earnings2;
                this.Earnings3 = payhistory.Earnings3;
                this.Earnings4 = payhistory.Earnings4;
                this.Earnings5 = payhistory.Earnings5;
                this.Earnings6 = payhistory.Earnings6;
                this.Earnings7 = payhistory.Earnings7;
                this.Earnings8 = payhistory.Earnings8;
                this.Earnings9 = payhistory.Earnings9;
                this.Earnings10 = payhistory.Earnings10;
                this.Earnings_Sub1 = payhistory.Earnings_Sub1;
                this.Earnings_Sub2 = payhistory.Earnings_Sub2;
                this.Earnings_Sub3 = payhistory.Earnings_Sub3;
                this.Earnings_Sub4 = payhistory.Earnings_Sub4;
                this.Earnings_Sub5 = payhistory.Earnings_Sub5;
                this.Earnings_Sub6 = payhistory.Earnings_Sub6;
                this.Earnings_Sub7 = payhistory.Earnings_Sub7;
                this.Earnings_Sub8 = payhistory.Earnings_Sub8;
                this.Earnings_Sub9 = payhistory.Earnings_Sub9;
                this.Earnings_Sub10 = payhistory.Earnings_Sub10;
                this.EarningsDesc1 = payhistory.EarningsDesc1;
                this.EarningsDesc2 = payhistory.EarningsDesc2;
                this.EarningsDesc3 = payhistory.EarningsDesc3;
                this.EarningsDesc4 = payhistory.EarningsDesc4;
                this.EarningsDesc5 = payhistory.EarningsDesc5;
                this.EarningsDesc6 = payhistory.EarningsDesc6;
                this.EarningsDesc7 = payhistory.EarningsDesc7;
                this.EarningsDesc8 = payhistory.EarningsDesc8;
                this.EarningsDesc9 = payhistory.EarningsDesc9;
                this.EarningsDesc10 = payhistory.EarningsDesc10;
                this.EarningsAct1 = payhistory.EarningsAct1;
                this.EarningsAct2 = payhistory.EarningsAct2;
                this.EarningsAct3 = payhistory.EarningsAct3;
                this.EarningsAct4 = payhistory.EarningsAct4;
                this.EarningsAct5 = payhistory.EarningsAct5;
                this.EarningsAct6 = payhistory.EarningsAct6;
                this.EarningsAct7 = payhistory.EarningsAct7;
                this.EarningsAct8 = payhistory.EarningsAct8;
                this.EarningsAct9 = payhistory.EarningsAct9;
                this.EarningsAct10 = payhistory.EarningsAct10;
                this.Earnings_Type1 = payhistory.Earnings_Type1;
                this.Earnings_Type2 = payhistory.Earnings_Type2;
                this.Earnings_Type3 = payhistory.Earnings_Type3;
                this.Earnings_Type4 = payhistory.Earnings_Type4;
                this.Earnings_Type5 = payhistory.Earnings_Type5;
                this.Earnings_Type6 = payhistory.Earnings_Type6;
                this.Earnings_Type7 = payhistory.Earnings_Type7;
                this.Earnings_Type8 = payhistory.Earnings_Type8;
                this.Earnings_Type9 = payhistory.Earnings_Type9;
                this.Earnings_Type10 = payhistory.Earnings_Type10;
                this.Hour_Rate = payhistory.Hour_Rate;
                this.Gross_Amt = payhistory.Gross_Amt;
                this.Fed_Gross = payhistory.Fed_Gross;
                this.TotalStateGross = payhistory.TotalStateGross;
                // PayHistMultSeqNum is copied like every other field. After a merge, any link this
                // value carries comes from the source record.
                this.PayHistMultSeqNum = payhistory.PayHistMultSeqNum;
                this.UnUsed1 = payhistory.UnUsed1;
                this.Fica_Gross = payhistory.Fica_Gross;
                this.Local_Gross = payhistory.Local_Gross;
                this.Net_Act = payhistory.Net_Act;
                this.Net_Amt = payhistory.Net_Amt;
                this.Comp_Amt = payhistory.Comp_Amt;
                this.Comp_Code = payhistory.Comp_Code;
                this.Misc1 = payhistory.Misc1;
                this.Misc2 = payhistory.Misc2;
                this.Misc3 = payhistory.Misc3;
                this.Misc4 = payhistory.Misc4;
                this.Misc5 = payhistory.Misc5;
                this.Misc6 = payhistory.Misc6;
                this.Misc7 = payhistory.Misc7;
                this.Misc8 = payhistory.Misc8;
                this.Misc9 = payhistory.Misc9;
                this.Misc10 = payhistory.Misc10;
                this.Misc_Desc1 = payhistory.Misc_Desc1;
                this.Misc_Desc2 = payhistory.Misc_Desc2;
                this.Misc_Desc3 = payhistory.Misc_Desc3;
                this.Misc_Desc4 = payhistory.Misc_Desc4;
                this.Misc_Desc5 = payhistory.Misc_Desc5;
                this.Misc_Desc6 = payhistory.Misc_Desc6;
                this.Misc_Desc7 = payhistory.Misc_Desc7;
                this.Misc_Desc8 = payhistory.Misc_Desc8;
                this.Misc_Desc9 = payhistory.Misc_Desc9;
                this.Misc_Desc10 = payhistory.Misc_Desc10;
                this.Misc_Code1 = payhistory.Misc_Code1;
                this.Misc_Code2 = payhistory.Misc_Code2;
                this.Misc_Code3 = payhistory.Misc_Code3;
                this.Misc_Code4 = payhistory.Misc_Code4;
                this.Misc_Code5 = payhistory.Misc_Code5;
                this.Misc_Code6 = payhistory.Misc_Code6;
                this.Misc_Code7 = payhistory.Misc_Code7;
                this.Misc_Code8 = payhistory.Misc_Code8;
                this.Misc_Code9 = payhistory.Misc_Code9;
                this.Misc_Code10 = payhistory.Misc_Code10;
                this.Misc_Sub1 = payhistory.Misc_Sub1;
                this.Misc_Sub2 = payhistory.Misc_Sub2;
                this.Misc_Sub3 = payhistory.Misc_Sub3;
                this.Misc_Sub4 = payhistory.Misc_Sub4;
                this.Misc_Sub5 = payhistory.Misc_Sub5;
                this.Misc_Sub6 = payhistory.Misc_Sub6;
                this.Misc_Sub7 = payhistory.Misc_Sub7;
                this.Misc_Sub8 = payhistory.Misc_Sub8;
                this.Misc_Sub9 = payhistory.Misc_Sub9;
                this.Misc_Sub10 = payhistory.Misc_Sub10;
                this.FWH_Tax = payhistory.FWH_Tax;
                this.TotalSWH = payhistory.TotalSWH;
                // JobCatSeqNum is a nullable int, so a null source value is copied as null rather
                // than turned into 0.
                this.EthnicitySeqNum = payhistory.EthnicitySeqNum;
                this.JobCatSeqNum = payhistory.JobCatSeqNum;
                this.LWH_Tax = payhistory.LWH_Tax;
                this.PercAct1 = payhistory.PercAct1;
                this.PercAct2 = payhistory.PercAct2;
                this.PercAct3 = payhistory.PercAct3;
                this.PercAct4 = payhistory.PercAct4;
                this.PercAct5 = payhistory.PercAct5;
                this.PercAct6 = payhistory.PercAct6;
                this.PercAct7 = payhistory.PercAct7;
                this.PercAct8 = payhistory.PercAct8;
                this.PercAct9 = payhistory.PercAct9;
                this.PercAct10 = payhistory.PercAct10;
                this.PercTaxes1 = payhistory.PercTaxes1;
                this.PercTaxes2 = payhistory.PercTaxes2;
                this.PercTaxes3 = payhistory.PercTaxes3;
                this.PercTaxes4 = payhistory.PercTaxes4;
                this.PercTaxes5 = payhistory.PercTaxes5;
                this.PercTaxes6 = payhistory.PercTaxes6;
                this.PercTaxes7 = payhistory.PercTaxes7;
                this.PercTaxes8 = payhistory.PercTaxes8;
                this.PercTaxes9 = payhistory.PercTaxes9;
                this.PercTaxes10 = payhistory.PercTaxes10;
                // Description and the leave amounts below are single values, not numbered slot
                // groups, so each one needs its own assignment.
                this.Description = payhistory.Description;
                this.SickTime = payhistory.SickTime;
                this.Vacation_Time = payhistory.Vacation_Time;
                this.Holiday_Time = payhistory.Holiday_Time;
                this.Other_Leave = payhistory.Other_Leave;
                this.Union_ = payhistory.Union_;
                this.Earnings_Store1 = payhistory.Earnings_Store1;
                this.Earnings_Store2 = payhistory.Earnings_Store2;
                this.Earnings_Store3 = payhistory.Earnings_Store3;
                this.Earnings_Store4 = payhistory.Earnings_Store4;
                this.Earnings_Store5 = payhistory.Earnings_Store5;
                this.Earnings_Store6 = payhistory.Earnings_Store6;
                this.Earnings_Store7 = payhistory.Earnings_Store7;
                this.Earnings_Store8 = payhistory.Earnings_Store8;
                this.Earnings_Store9 = payhistory.Earnings_Store9;
                this.Earnings_Store10 = payhistory.Earnings_Store10;
                this.Misc_Store1 = payhistory.Misc_Store1;
                this.Misc_Store2 = payhistory.Misc_Store2;
                this.Misc_Store3 = payhistory.Misc_Store3;
                this.Misc_Store4 = payhistory.Misc_Store4;
                this.Misc_Store5 = payhistory.Misc_Store5;
                this.Misc_Store6 = payhistory.Misc_Store6;
                this.Misc_Store7 = payhistory.Misc_Store7;
                this.Misc_Store8 = payhistory.Misc_Store8;
                this.Misc_Store9 = payhistory.Misc_Store9;
                this.Misc_Store10 = payhistory.Misc_Store10;
                this.Sta_Gross1 = payhistory.Sta_Gross1;
                this.Sta_Gross2 = payhistory.Sta_Gross2;
                this.SWH_Tax1 = payhistory.SWH_Tax1;
                this.SWH_Tax2 = payhistory.SWH_Tax2;
                this.LWH_Act = payhistory.LWH_Act;
                // BatchNo and SupplSeqNum come from the source too. After a merge, the target
                // takes on the source's batch and supplement numbers along with its amounts.
                this.BatchNo = payhistory.BatchNo;
                this.ContributionPercent = payhistory.ContributionPercent;
                this.EmployerContribution = payhistory.EmployerContribution;
                this.EmployerVoluntary = payhistory.EmployerVoluntary;
                this.ESCTRate = payhistory.ESCTRate;
                this.ESCTTax = payhistory.ESCTTax;
                this.SavingsAmount = payhistory.SavingsAmount;
                this.SupplSeqNum = payhistory.SupplSeqNum;
                // The audit fields have internal setters and can only be set from inside the
                // assembly, but Merge is a member of the class and can assign them. After a merge,
                // the target reports the source's creator and change times, not its own.
                this.InsertedBy = payhistory.InsertedBy;
                this.InsertedDateTime = payhistory.InsertedDateTime;
                this.LastChangedBy = payhistory.LastChangedBy;
                this.LastChangedDateTime = payhistory.LastChangedDateTime;
                this.SalaryHours = payhistory.SalaryHours;
                this.PayCycle = payhistory.PayCycle;
                this.Rem_Sick_Time = payhistory.Rem_Sick_Time;
                this.Rem_Vacation_Time = payhistory.Rem_Vacation_Time;
                this.Rem_Holiday_Time = payhistory.Rem_Holiday_Time;
                this.Rem_Other_Leave = payhistory.Rem_Other_Leave;
                // Both period dates are taken from the source together, so the target cannot be
                // left with a begin date from one record and an end date from another.
                this.PeriodBeginDate = payhistory.PeriodBeginDate;
                this.PeriodEndDate = payhistory.PeriodEndDate;
            }
            // Runs after the copy, and also when payhistory is null. The false argument is always
            // passed from here.
            AddOnInit(false);
        }

        /// <summary>
        /// Zero means the record has no stored identity. ExistsInDatabase, IsInsert and
        /// DefaultFriendlyIdentity all read this value, and only code in the same assembly can set
        /// it.
        /// </summary>
        public int SysID { get; internal set; }

        public int SeqNum { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string SS_Number { get; set; }

        public string Tax_Type { get; set; }

        /// <summary>
        /// PayDate, PeriodBeginDate and PeriodEndDate use the project's own Types.Date type rather
        /// than DateTime. The audit timestamps further down use nullable DateTime instead.
        /// </summary>
        public Types.Date PayDate { get; set; }

        public string Chk_Num { get; set; }

        public string Pay_Type { get; set; }

        /// <summary>
        /// The ten amounts in each numbered group below are separate properties, not an array. Any
        /// code that walks them by index has to name each one, as Merge does.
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
        /// The Sub slots are short, so each can hold only values from -32768 to 32767. A value
        /// outside that range cannot be stored in them.
        /// </summary>
        public short Earnings_Sub1 { get; set; }
        public short Earnings_Sub2 { get; set; }
        public short Earnings_Sub3 { get; set; }
        public short Earnings_Sub4 { get; set; }
        public short Earnings_Sub5 { get; set; }
        public short Earnings_Sub6 { get; set; }
        public short Earnings_Sub7 { get; set; }
        public short Earnings_Sub8 { get; set; }
        public short Earnings_Sub9 { get; set; }
        public short Earnings_Sub10 { get; set; }


        /// <summary>
        /// The Desc, Act and Type slots hold strings and may be null. Merge copies that null
        /// through unchanged.
        /// </summary>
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

        public double Hour_Rate { get; set; }
        public double Gross_Amt { get; set; }
        public double Fed_Gross { get; set; }
        public double TotalStateGross { get; set; }
        /// <summary>
        /// PayHistMultSeqNum is declared as Int32, which is the same type as int. The alias has no
        /// effect on the value's range.
        /// </summary>
        public Int32 PayHistMultSeqNum { get; set; }
        public string UnUsed1 { get; set; }
        public double Fica_Gross { get; set; }
        public double Local_Gross { get; set; }
        public string Net_Act { get; set; }
        public double Net_Amt { get; set; }
        public double Comp_Amt { get; set; }
        public string Comp_Code { get; set; }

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

        public short Misc_Sub1 { get; set; }
        public short Misc_Sub2 { get; set; }
        public short Misc_Sub3 { get; set; }
        public short Misc_Sub4 { get; set; }
        public short Misc_Sub5 { get; set; }
        public short Misc_Sub6 { get; set; }
        public short Misc_Sub7 { get; set; }
        public short Misc_Sub8 { get; set; }
        public short Misc_Sub9 { get; set; }
        public short Misc_Sub10 { get; set; }

        public double FWH_Tax { get; set; }
        public double TotalSWH { get; set; }
        public int EthnicitySeqNum { get; set; }
        /// <summary>
        /// This is the only nullable sequence number in the class. EthnicitySeqNum just above is a
        /// plain int and defaults to 0 when unset.
        /// </summary>
        public int? JobCatSeqNum { get; set; }
        public double LWH_Tax { get; set; }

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

        public string Description { get; set; }
        public double SickTime { get; set; }
        public double Vacation_Time { get; set; }
        public double Holiday_Time { get; set; }
        public double Other_Leave { get; set; }
        /// <summary>
        /// The trailing underscore is part of the property's name here. Merge copies it under that
        /// same name.
        /// </summary>
        public bool Union_ { get; set; }

        /// <summary>
        /// The Store slots are integers, while the matching Earnings and Misc amount slots are
        /// doubles.
        /// </summary>
        public Int32 Earnings_Store1 { get; set; }
        public Int32 Earnings_Store2 { get; set; }
        public Int32 Earnings_Store3 { get; set; }
        public Int32 Earnings_Store4 { get; set; }
        public Int32 Earnings_Store5 { get; set; }
        public Int32 Earnings_Store6 { get; set; }
        public Int32 Earnings_Store7 { get; set; }
        public Int32 Earnings_Store8 { get; set; }
        public Int32 Earnings_Store9 { get; set; }
        public Int32 Earnings_Store10 { get; set; }

        public Int32 Misc_Store1 { get; set; }
        public Int32 Misc_Store2 { get; set; }
        public Int32 Misc_Store3 { get; set; }
        public Int32 Misc_Store4 { get; set; }
        public Int32 Misc_Store5 { get; set; }
        public Int32 Misc_Store6 { get; set; }
        public Int32 Misc_Store7 { get; set; }
        public Int32 Misc_Store8 { get; set; }
        public Int32 Misc_Store9 { get; set; }
        public Int32 Misc_Store10 { get; set; }

        /// <summary>
        /// Only two state gross and state withholding slots exist. TotalStateGross and TotalSWH are
        /// kept as separate properties and are not calculated from these two anywhere in this code.
        /// </summary>
        public double Sta_Gross1 { get; set; }
        public double Sta_Gross2 { get; set; }
        public double SWH_Tax1 { get; set; }
        public double SWH_Tax2 { get; set; }
        public string LWH_Act { get; set; }
        public Int32 BatchNo { get; set; }
        public double ContributionPercent { get; set; }
        public double EmployerContribution { get; set; }
        public double EmployerVoluntary { get; set; }
        public double ESCTRate { get; set; }
        public double ESCTTax { get; set; }
        public double SavingsAmount { get; set; }
        public Int32 SupplSeqNum { get; set; }

        /// <summary>
        /// The setter is internal, so code outside the assembly can read the creator but cannot
        /// change it. Inside the assembly, Merge changes it by copying from the source.
        /// </summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// This is nullable, so an object that has never been stored can have no insert time. Merge
        /// copies that null unchanged.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public double SalaryHours { get; set; }
        public string PayCycle { get; set; }
        public double Rem_Sick_Time { get; set; }
        public double Rem_Vacation_Time { get; set; }
        public double Rem_Holiday_Time { get; set; }
        public double Rem_Other_Leave { get; set; }
        public Types.Date PeriodBeginDate { get; set; }
        public Types.Date PeriodEndDate { get; set; }

        /// <summary>
        /// Any nonzero SysID counts as stored, including a negative one. Only exactly 0 makes this
        /// false.
        /// </summary>
        public override bool ExistsInDatabase { get { return SysID != 0; } }
        /// <summary>
        /// This is always the inverse of ExistsInDatabase, so it is true exactly when SysID is 0.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives the numeric SysID as text. A record that has not been stored yet reports
                // "0".
                return SysID.ToString();
            }
        }
        /// <summary>
        /// Gives the value of the TABLE member, not a name built from this record's data, so every
        /// PayHistory object returns the same text.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }
    }
}
