/*
 * Describes an employee for payroll: identity and contact data, pay cycle, pay type and tax setup,
 * current and year-to-date earnings, leave balances, and linked records such as YTD totals,
 * assigned state and local tax rates, deductions and perpetuals. W4 fields, province fields and
 * fields named for Australian rules all sit side by side on the one interface. Save persists the
 * record, while SavePayrollInformation takes one pay run's totals with its pay date and tax rate
 * group; both return an OperationResponseList, and Refresh returns a bool.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;


namespace Zenlavo.Model.Interfaces
{
    public interface IEmployee
    {
        /// <summary>
        /// SeqNum and DepartmentSeqNum are get-only, whereas SupplierSeqNum can be set through this
        /// interface.
        /// </summary>
        int SeqNum { get; }

        int DepartmentSeqNum { get; }

        int SupplierSeqNum { get; set; }

        string SSN { get; set; }

        string BusinessName { get; set; }

        string FirstName { get; set; }

        string LastName { get; set; }

        string Address1 { get; set; }

        string Address2 { get; set; }

        string City { get; set; }

        string State { get; set; }

        string Zip { get; set; }

        string Telephone { get; set; }

        string MobileTelephone { get; set; }

        int WorkerID { get; set; }

        string Email { get; set; }

        bool Active { get; set; }

        PayCycle PayCycle { get; set; }

        EmployeePayType PayType { get; set; }

        EmployeeTaxType TaxType { get; set; }

        Marital Marital { get; set; }

        /// <summary>
        /// DateHired uses the Date type, whereas the audit stamps near the end are nullable
        /// DateTime.
        /// </summary>
        Date DateHired { get; set; }

        short Dependents { get; set; }

        double HourlyRate { get; set; }

        double GrossEarnings { get; set; }

        double FederalEarnings { get; set; }

        double FICAEarnings { get; set; }

        double TotalStateEarnings { get; set; }

        double LocalEarnings { get; set; }

        double YTDGrossEarnings { get; set; }

        double YTDFederalEarnings { get; set; }

        double YTDFICAEarnings { get; set; }

        double YTDLocalEarnings { get; set; }

        double YTDFederalWithheldTaxes { get; set; }

        double YTDNetEarnings { get; set; }

        /// <summary>
        /// TotalSWH is the only nullable total, so null stays distinct from a zero amount.
        /// </summary>
        double? TotalSWH { get; set; }

        string Unused2 { get; set; }

        List<PersonnelYTD> YTDTotals { get; set; }

        PersonnelMulti PersonnelMulti { get; set; }

        PersonnelExtra PersonnelExtra { get; set; }

        double SickTime { get; set; }

        double HolidayTime { get; set; }

        double VacationTime { get; set; }

        double OtherLeaveTime { get; set; }

        double SalaryHours { get; set; }

        List<PersonnelState> AssignedStateTaxRates { get; set; }

        PersonnelLocal AssignedLocalTaxRate { get; set; }

        bool TaxOnPayToDate { get; set; }

        bool W4Step2C { get; set; }

        double W4OtherIncome { get; set; }

        double W4Deductions { get; set; }

        int W4Year { get; set; }

        double W4ClaimDependents { get; set; }

        double ContributionPercent { get; set; }

        string ProvinceForTax { get; set; }

        double FederalNetTaxCredit { get; set; }

        double TotalEstimatedAnnualPay { get; set; }

        double FederalFundsTaxCredit { get; set; }

        double RegisteredPensionPlan { get; set; }

        double AlimonyPayments { get; set; }

        double DesignatedAreaDeduction { get; set; }

        double DisabledDependentsAllowance { get; set; }

        double AnnualDeductions { get; set; }

        double TotalExpensesDeductions { get; set; }

        double OtherFederalTaxCredits { get; set; }

        double ProvinceNetTaxCredit { get; set; }

        double ProvinceFundsTaxCredit { get; set; }

        string SubcontractorAccountNumber { get; set; }

        string UnionDuesAccountCode { get; set; }

        /// <summary>
        /// These flags, together with TaxOffsetAmount and SuperannuationFund, are part of every
        /// implementer whether or not they apply to a given employee.
        /// </summary>
        bool IsValidAustralianTaxFileNumber { get; set; }

        bool IsAustralianResident { get; set; }

        bool IsClaimingTaxFreeThreshhold { get; set; }

        bool HasStudentLoanDebt { get; set; }

        bool HasFinancialSupplementDebt { get; set; }

        bool IsClaimingTaxOffset { get; set; }

        double TaxOffsetAmount { get; set; }

        bool IsClaimingSeniorTaxOffset { get; set; }

        bool IsClaimingSpouse { get; set; }

        bool IsWeeklyIncomeLessThanTableARelevantAmount { get; set; }

        string SuperannuationFund { get; set; }

        bool IsTaxCodeDeclarationComplete { get; set; }

        string TaxCode { get; set; }

        string KiwiSaverFund { get; set; }

        /// <summary>
        /// Unlike in IDeductions and IPerpetual, the audit fields here have setters, so callers can
        /// write them.
        /// </summary>
        DateTime? InsertedDateTime { get; set; }

        string InsertedBy { get; set; }

        DateTime? LastChangedDateTime { get; set; }

        string LastChangedBy { get; set; }

        List<Deductions> Deductions { get; set; }

        List<Perpetual> Perpetuals { get; set; }

        PersonnelDate PersonnelDate { get; set; }

        PersonnelDept PersonnelDept { get; set; }

        PersonalTimeOff PersonalTimeOff { get; set; }

        bool HasPayHistory();

        /// <summary>
        /// Earnings, miscellaneous deductions and YTD percentage taxes are exchanged as arrays
        /// through paired Get and Set methods rather than as properties.
        /// </summary>
        Earnings[] GetEarnings();

        void SetEarnings(Earnings[] earnings);

        MiscDeduction[] GetMiscDeductions();

        void SetMiscDeductions(MiscDeduction[] miscDeductions);

        double[] GetYTDPercentageTaxes();

        void SetYTDPercentageTaxes(double[] ytdPercentageTaxes);

        double EarningsLine(int index);

        double TotalEarnings();

        /// <summary>
        /// ytdAdjustmentAccountCode is optional and is null when omitted; skipValidation on Save
        /// likewise defaults to false.
        /// </summary>
        OperationResponseList SavePayrollInformation(IPayrollTotals payrollTotals, Date payDate, ITaxRateGroup taxRateGroup, bool isYTDAdjustment, string ytdAdjustmentAccountCode = null);

        OperationResponseList Save(bool skipValidation = false);

        bool Refresh();
    }
}
