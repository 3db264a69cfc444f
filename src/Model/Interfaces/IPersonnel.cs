/*
 * Declares the contract for a large record of pay, tax, leave and contact data for one person,
 * along with its persistence operations. Most fields come in numbered families: ten earnings
 * slots, ten misc slots and ten percentage-tax slots, each held as parallel properties with the
 * same numeric suffix. State data comes in two slots, and PD data also comes in two. Only
 * ExistsInDatabase, SeqNum, the four inserted/changed audit members, MaxMisc and PersonnelYTDs
 * lack setters, so code working through this interface can read them but never assign them.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.Model.Interfaces
{
   /// <summary>
   /// Equals, GetHashCode and ToString are redeclared below, but every class already inherits them
   /// from object. An implementer therefore satisfies them even without overriding, and callers get
   /// reference equality unless the class overrides Equals.
   /// </summary>
   public interface IPersonnel
   {
      /// <summary>
      /// ACA_All sits beside twelve per-month flags, with September spelled Sept. Nothing in the
      /// contract says whether setting ACA_All changes the monthly flags or the reverse.
      /// </summary>
      bool ACA_All { get; set; }
      bool ACA_Apr { get; set; }
      bool ACA_Aug { get; set; }
      bool ACA_Dec { get; set; }
      bool ACA_Feb { get; set; }
      bool ACA_Jan { get; set; }
      bool ACA_Jul { get; set; }
      bool ACA_Jun { get; set; }
      bool ACA_Mar { get; set; }
      bool ACA_May { get; set; }
      bool ACA_Nov { get; set; }
      bool ACA_Oct { get; set; }
      bool ACA_Sept { get; set; }
      bool Active { get; set; }
      string Address1 { get; set; }
      string Address2 { get; set; }
      int Allowances { get; set; }
      bool Apprentice { get; set; }
      bool AutoPay { get; set; }
      bool BatchPTOUpdate { get; set; }
      string BusinessName { get; set; }
      string Chk_Num { get; set; }
      string City { get; set; }
      bool Cleaning { get; set; }
      double CommissionPerc { get; set; }
      string Comp_Code { get; set; }
      double ContributionPercent { get; set; }
      short Dependents { get; set; }
      bool DoNotAccrue { get; set; }
      /// <summary>
      /// DoNotPay is a byte, not a bool, so it can carry values other than 0 and 1.
      /// </summary>
      byte DoNotPay { get; set; }
      /// <summary>
      /// Earnings slot N is the set of seven members ending in N: Earnings_ExemptN,
      /// Earnings_StoreN, Earnings_SubN, Earnings_TypeN, EarningsN (the amount), EarningsActN and
      /// EarningsDescN. For example, slot 3 is Earnings_Exempt3 through EarningsDesc3. The exempt
      /// part is a byte rather than a bool.
      /// </summary>
      byte Earnings_Exempt1 { get; set; }
      byte Earnings_Exempt10 { get; set; }
      byte Earnings_Exempt2 { get; set; }
      byte Earnings_Exempt3 { get; set; }
      byte Earnings_Exempt4 { get; set; }
      byte Earnings_Exempt5 { get; set; }
      byte Earnings_Exempt6 { get; set; }
      byte Earnings_Exempt7 { get; set; }
      byte Earnings_Exempt8 { get; set; }
      byte Earnings_Exempt9 { get; set; }
      int Earnings_Store1 { get; set; }
      int Earnings_Store10 { get; set; }
      int Earnings_Store2 { get; set; }
      int Earnings_Store3 { get; set; }
      int Earnings_Store4 { get; set; }
      int Earnings_Store5 { get; set; }
      int Earnings_Store6 { get; set; }
      int Earnings_Store7 { get; set; }
      int Earnings_Store8 { get; set; }
      int Earnings_Store9 { get; set; }
      short Earnings_Sub1 { get; set; }
      short Earnings_Sub10 { get; set; }
      short Earnings_Sub2 { get; set; }
      short Earnings_Sub3 { get; set; }
      short Earnings_Sub4 { get; set; }
      short Earnings_Sub5 { get; set; }
      short Earnings_Sub6 { get; set; }
      short Earnings_Sub7 { get; set; }
      short Earnings_Sub8 { get; set; }
      short Earnings_Sub9 { get; set; }
      string Earnings_Type1 { get; set; }
      string Earnings_Type10 { get; set; }
      string Earnings_Type2 { get; set; }
      string Earnings_Type3 { get; set; }
      string Earnings_Type4 { get; set; }
      string Earnings_Type5 { get; set; }
      string Earnings_Type6 { get; set; }
      string Earnings_Type7 { get; set; }
      string Earnings_Type8 { get; set; }
      string Earnings_Type9 { get; set; }
      double Earnings1 { get; set; }
      double Earnings10 { get; set; }
      double Earnings2 { get; set; }
      double Earnings3 { get; set; }
      double Earnings4 { get; set; }
      double Earnings5 { get; set; }
      double Earnings6 { get; set; }
      double Earnings7 { get; set; }
      double Earnings8 { get; set; }
      double Earnings9 { get; set; }
      string EarningsAct1 { get; set; }
      string EarningsAct10 { get; set; }
      string EarningsAct2 { get; set; }
      string EarningsAct3 { get; set; }
      string EarningsAct4 { get; set; }
      string EarningsAct5 { get; set; }
      string EarningsAct6 { get; set; }
      string EarningsAct7 { get; set; }
      string EarningsAct8 { get; set; }
      string EarningsAct9 { get; set; }
      string EarningsDesc1 { get; set; }
      string EarningsDesc10 { get; set; }
      string EarningsDesc2 { get; set; }
      string EarningsDesc3 { get; set; }
      string EarningsDesc4 { get; set; }
      string EarningsDesc5 { get; set; }
      string EarningsDesc6 { get; set; }
      string EarningsDesc7 { get; set; }
      string EarningsDesc8 { get; set; }
      string EarningsDesc9 { get; set; }
      /// <summary>
      /// Both state slots use the suffixes 1 and 2 and no others. EarnInState, Sta_Exempt,
      /// Sta_Gross, State_Dependents, State_Method, State_Rate, State_Subst, StateHire, SWH_Tax,
      /// YTD_Sta_Gross and YTD_SWH all come in exactly this pair.
      /// </summary>
      bool EarnInState1 { get; set; }
      bool EarnInState2 { get; set; }
      string EMail { get; set; }
      bool EmailStub { get; set; }
      string EmployeeType { get; set; }
      double EmployerContribution { get; set; } 
      double EmployerVoluntary { get; set; }
      double EquipRentalPerc { get; set; }
      double ESCTRate { get; set; }
      double ESCTTax { get; set; }
      int EthnicitySeqNum { get; set; }
      /// <summary>
      /// ExistsInDatabase has no setter, so only the implementation decides it. Callers can read it
      /// to tell a stored record from a new one, but cannot force it.
      /// </summary>
      bool ExistsInDatabase { get; }
      double Fed_Gross { get; set; }
      double Fica_Gross { get; set; }
      string FirstName { get; set; }
      double FWH_Tax { get; set; }
      double Gross_Amt { get; set; }
      bool GSTCalc { get; set; }
      Date HireDate { get; set; }
      double Holiday_Time { get; set; }
      int HolidayAccrual { get; set; }
      bool HolidayPostCount { get; set; }
      bool HolidayUpdated { get; set; }
      double Hour_Rate { get; set; }
      string InsertedBy { get; }
      /// <summary>
      /// Audit timestamps are nullable System.DateTime, unlike the Date type used for hire and pay
      /// dates. Code reading them must handle null.
      /// </summary>
      System.DateTime? InsertedDateTime { get; }
      int JobCatSeqNum { get; set; }
      string LastChangedBy { get; }
      System.DateTime? LastChangedDateTime { get; }
      string LastName { get; set; }
      Date LastPayDate { get; set; }
      Date LastPayRaise { get; set; }
      double Local_Gross { get; set; }
      double Local_Rate { get; set; }
      bool Local_Tax { get; set; }
      double LWH_Tax { get; set; }
      string Marital { get; set; }
      double MaxMisc { get; }
      /// <summary>
      /// Misc slot N mirrors the earnings layout with seven members: Misc_CodeN, Misc_DescN,
      /// Misc_ExemptN (a byte), Misc_StoreN, Misc_SubN, Misc_TypeN and MiscN (the amount). Unlike
      /// earnings, misc slots have no Act member.
      /// </summary>
      string Misc_Code1 { get; set; }
      string Misc_Code10 { get; set; }
      string Misc_Code2 { get; set; }
      string Misc_Code3 { get; set; }
      string Misc_Code4 { get; set; }
      string Misc_Code5 { get; set; }
      string Misc_Code6 { get; set; }
      string Misc_Code7 { get; set; }
      string Misc_Code8 { get; set; }
      string Misc_Code9 { get; set; }
      string Misc_Desc1 { get; set; }
      string Misc_Desc10 { get; set; }
      string Misc_Desc2 { get; set; }
      string Misc_Desc3 { get; set; }
      string Misc_Desc4 { get; set; }
      string Misc_Desc5 { get; set; }
      string Misc_Desc6 { get; set; }
      string Misc_Desc7 { get; set; }
      string Misc_Desc8 { get; set; }
      string Misc_Desc9 { get; set; }
      byte Misc_Exempt1 { get; set; }
      byte Misc_Exempt10 { get; set; }
      byte Misc_Exempt2 { get; set; }
      byte Misc_Exempt3 { get; set; }
      byte Misc_Exempt4 { get; set; }
      byte Misc_Exempt5 { get; set; }
      byte Misc_Exempt6 { get; set; }
      byte Misc_Exempt7 { get; set; }
      byte Misc_Exempt8 { get; set; }
      byte Misc_Exempt9 { get; set; }
      int Misc_Store1 { get; set; }
      int Misc_Store10 { get; set; }
      int Misc_Store2 { get; set; }
      int Misc_Store3 { get; set; }
      int Misc_Store4 { get; set; }
      int Misc_Store5 { get; set; }
      int Misc_Store6 { get; set; }
      int Misc_Store7 { get; set; }
      int Misc_Store8 { get; set; }
      int Misc_Store9 { get; set; }
      short Misc_Sub1 { get; set; }
      short Misc_Sub10 { get; set; }
      short Misc_Sub2 { get; set; }
      short Misc_Sub3 { get; set; }
      short Misc_Sub4 { get; set; }
      short Misc_Sub5 { get; set; }
      short Misc_Sub6 { get; set; }
      short Misc_Sub7 { get; set; }
      short Misc_Sub8 { get; set; }
      short Misc_Sub9 { get; set; }
      string Misc_Type1 { get; set; }
      string Misc_Type10 { get; set; }
      string Misc_Type2 { get; set; }
      string Misc_Type3 { get; set; }
      string Misc_Type4 { get; set; }
      string Misc_Type5 { get; set; }
      string Misc_Type6 { get; set; }
      string Misc_Type7 { get; set; }
      string Misc_Type8 { get; set; }
      string Misc_Type9 { get; set; }
      double Misc1 { get; set; }
      double Misc10 { get; set; }
      double Misc2 { get; set; }
      double Misc3 { get; set; }
      double Misc4 { get; set; }
      double Misc5 { get; set; }
      double Misc6 { get; set; }
      double Misc7 { get; set; }
      double Misc8 { get; set; }
      double Misc9 { get; set; }
      string MobileTele { get; set; }
      string Mp2_Password { get; set; }
      string Mp2_UserName { get; set; }
      double Net_Amt { get; set; }
      double Other_Leave { get; set; }
      int OtherAccrual { get; set; }
      bool OtherPostCount { get; set; }
      bool OtherUpdated { get; set; }
      /// <summary>
      /// Pay_Cycle and PayCycleEnum each have their own setter, as do Pay_Type and PayTypeEnum.
      /// Nothing in this contract keeps the string and enum forms in step, so code that sets one
      /// should check how the implementing class relates them.
      /// </summary>
      string Pay_Cycle { get; set; }
      string Pay_Type { get; set; }
      PayCycle PayCycleEnum { get; set; }
      Date PayDate { get; set; }
      EmployeePayType PayTypeEnum { get; set; }
      /// <summary>
      /// The two PD slots differ from the earnings and misc slots in two ways: PD_ExemptN is a
      /// bool, and each slot has its own rate, limit, cycle and GrossToUse string.
      /// </summary>
      string PD_Act1 { get; set; }
      string PD_Act2 { get; set; }
      string PD_Cycle1 { get; set; }
      string PD_Cycle2 { get; set; }
      string PD_Desc1 { get; set; }
      string PD_Desc2 { get; set; }
      bool PD_Exempt1 { get; set; }
      bool PD_Exempt2 { get; set; }
      string PD_GrossToUse1 { get; set; }
      string PD_GrossToUse2 { get; set; }
      double PD_Limit1 { get; set; }
      double PD_Limit2 { get; set; }
      double PD_Rate1 { get; set; }
      double PD_Rate2 { get; set; }
      /// <summary>
      /// Percentage-tax slot N pairs PercActN with PercTaxesN. YTD_PercTaxesN holds the
      /// year-to-date figure for the same slot, and GetYTDPercTax reads a year-to-date value by an
      /// int index.
      /// </summary>
      string PercAct1 { get; set; }
      string PercAct10 { get; set; }
      string PercAct2 { get; set; }
      string PercAct3 { get; set; }
      string PercAct4 { get; set; }
      string PercAct5 { get; set; }
      string PercAct6 { get; set; }
      string PercAct7 { get; set; }
      string PercAct8 { get; set; }
      string PercAct9 { get; set; }
      double PercTaxes1 { get; set; }
      double PercTaxes10 { get; set; }
      double PercTaxes2 { get; set; }
      double PercTaxes3 { get; set; }
      double PercTaxes4 { get; set; }
      double PercTaxes5 { get; set; }
      double PercTaxes6 { get; set; }
      double PercTaxes7 { get; set; }
      double PercTaxes8 { get; set; }
      double PercTaxes9 { get; set; }
      /// <summary>
      /// PersonnelYTDs has no setter, but List&lt;T&gt; itself is mutable. The interface therefore
      /// does not stop a caller from adding to or removing from whatever list the getter returns.
      /// </summary>
      List<PersonnelYTD> PersonnelYTDs { get; }
      bool Provider2HR { get; set; }
      int PTO_Year { get; set; }
      double Rem_Holiday_Time { get; set; }
      double Rem_Other_Leave { get; set; }
      double Rem_Sick_Time { get; set; }
      double Rem_Vacation_Tim { get; set; }
      double SalaryHours { get; set; }
      double SavingsAmount { get; set; }
      /// <summary>
      /// SeqNum has no setter, so this contract cannot assign the record's key.
      /// </summary>
      int SeqNum { get; }
      string Sex { get; set; }
      bool ShowInstaller { get; set; }
      bool ShowScheduler { get; set; }
      double Sick_Time { get; set; }
      int SickAccrual { get; set; }
      bool SickPostCount { get; set; }
      bool SickUpdated { get; set; }
      string SS_Number { get; set; }
      bool Sta_Exempt1 { get; set; }
      bool Sta_Exempt2 { get; set; }
      double Sta_Gross1 { get; set; }
      double Sta_Gross2 { get; set; }
      string State { get; set; }
      bool State_Dependents1 { get; set; }
      bool State_Dependents2 { get; set; }
      bool State_Method1 { get; set; }
      bool State_Method2 { get; set; }
      double State_Rate1 { get; set; }
      double State_Rate2 { get; set; }
      string State_Subst1 { get; set; }
      string State_Subst2 { get; set; }
      string StateHire1 { get; set; }
      string StateHire2 { get; set; }
      int SupplSeqNum { get; set; }
      double SWH_Tax1 { get; set; }
      double SWH_Tax2 { get; set; }
      string Tax_Type { get; set; }
      bool TaxOnPayToDate { get; set; }
      string Telephone { get; set; }
      double TotalStateGross { get; set; }
      /// <summary>
      /// TotalSWH is the only nullable amount in this interface. Null is therefore a possible value
      /// that sums and comparisons must handle, while every other amount is a plain double.
      /// </summary>
      double? TotalSWH { get; set; }
      bool Union_ { get; set; }
      string Unused1 { get; set; }
      string Unused2 { get; set; }
      double Vacation_Time { get; set; }
      int VacationAccrual { get; set; }
      bool VacationPostCount { get; set; }
      bool VacationUpdated { get; set; }
      /// <summary>
      /// The W4 members sit beside the older Allowances and Dependents fields. All of them are
      /// settable, and the contract does not say which of them the tax calculation uses.
      /// </summary>
      double W4ClaimDependents { get; set; }
      double W4Deductions { get; set; }
      double W4OtherIncome { get; set; }
      bool W4Step2C { get; set; }
      int W4Year { get; set; }
      int WorkerID { get; set; }
      double YTD_Fed_Gross { get; set; }
      double YTD_Fica_Gross { get; set; }
      double YTD_FWH { get; set; }
      double YTD_Gross { get; set; }
      double YTD_Local_Gross { get; set; }
      double YTD_LWH { get; set; }
      double YTD_Net { get; set; }
      double YTD_PercTaxes1 { get; set; }
      double YTD_PercTaxes10 { get; set; }
      double YTD_PercTaxes2 { get; set; }
      double YTD_PercTaxes3 { get; set; }
      double YTD_PercTaxes4 { get; set; }
      double YTD_PercTaxes5 { get; set; }
      double YTD_PercTaxes6 { get; set; }
      double YTD_PercTaxes7 { get; set; }
      double YTD_PercTaxes8 { get; set; }
      double YTD_PercTaxes9 { get; set; }
      double YTD_Sta_Gross1 { get; set; }
      double YTD_Sta_Gross2 { get; set; }
      double YTD_SWH1 { get; set; }
      double YTD_SWH2 { get; set; }
      string Zip { get; set; }
      void ClearMisc();
      /// <summary>
      /// The default of false for skipValidation is read from the type used at the call site. A
      /// call through IPersonnel uses this default, while a call through the class uses whatever
      /// default the class declares.
      /// </summary>
      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      /// <summary>
      /// Returns void, so whatever history is loaded for the startDate to endDate range is not
      /// handed back to the caller as a return value.
      /// </summary>
      void GetPayHistory(Date startDate, Date endDate);
      /// <summary>
      /// The contract does not fix whether index counts from 0 or 1 against the ten PercTaxes
      /// slots, or what happens outside that range.
      /// </summary>
      double GetYTDPercTax(int index);
      /// <summary>
      /// Takes a slot index and a PayrollExemptions value and answers for one earnings slot. The
      /// valid range of index is not fixed by this interface.
      /// </summary>
      bool IsEarningsExempt(int index, PayrollExemptions exemptionFlag);
      /// <summary>
      /// Takes the same argument pair as IsEarningsExempt but applies to a misc slot.
      /// </summary>
      bool IsMiscDeductionReduced(int index, PayrollExemptions exemptionFlag);
      /// <summary>
      /// Refresh reports success as a bool, while Save and Delete return an OperationResponseList.
      /// </summary>
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
      /// <summary>
      /// Takes a string code and returns a double. The interface says nothing about a null or
      /// unmatched code.
      /// </summary>
      double TotalActFromMisc(string actCode);
   }
}
