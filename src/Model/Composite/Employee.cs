/*
 * Gathers an employee's payroll records behind one object and keeps them consistent when stored.
 * Loading reads the Personnel row, then fetches each dependent record by its SeqNum. Save walks
 * Parts() in order, copies the Personnel SeqNum into each record through Stamp, and saves them all
 * inside one CompositeTransaction; Delete walks the same list backwards. The flat properties read
 * and write straight through to Personnel, or to PersonnelExtra, which is created when first
 * written. SavePayrollInformation saves a PayHistMulti row, then a PayHistory row that points at
 * it, then rolls the run into the year-to-date figures through AddToYTD, all in one transaction of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// An employee as payroll works with it: the Personnel record, which holds the pay setup, the
    /// figures of the pay run being prepared and the year-to-date totals, together with the extra
    /// (country tax settings), date, multi (states, department, deduction slots) and time-off
    /// records, the state and local withholdings, the deductions, the perpetual deduction postings
    /// and the year-to-date rows. All of them are keyed by the Personnel SeqNum.
    /// </summary>
    public class Employee : AbstractCompositeModel, IEmployee
    {
        /// <summary>
        /// Used only by SavePayrollInformation, to log an exception before it is recorded in the
        /// results and the transaction is rolled back.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Employee).FullName);

        /// <summary>
        /// Private so that callers go through Get(). Every record and list starts empty rather than
        /// null, so the pass-through properties and Parts() work on a new employee. PersonnelDept,
        /// PersonalTimeOff and AssignedLocalTaxRate stay null here, so they are left out of Parts()
        /// until set.
        /// </summary>
        private Employee()
        {
            // Required: Parts() always puts it first, and every pass-through getter dereferences
            // it.
            Personnel = new Personnel();
            // Unlike Load, which may leave this null, a new employee starts with an extra record,
            // so the first Save stores one.
            PersonnelExtra = new PersonnelExtra();
            PersonnelDate = new PersonnelDate();
            PersonnelMulti = new PersonnelMulti();
            YTDTotals = new List<PersonnelYTD>();
            AssignedStateTaxRates = new List<PersonnelState>();
            Deductions = new List<Deductions>();
            Perpetuals = new List<Perpetual>();
        }

        #region Records

        /// <summary>
        /// Its SeqNum is the key that Stamp copies into every other record, so it must be saved
        /// before them.
        /// </summary>
        public Personnel Personnel { get; set; }

        /// <summary>
        /// Null for an employee stored without one; setting a country tax value then creates it.
        /// </summary>
        public PersonnelExtra PersonnelExtra { get; set; }

        /// <summary>
        /// Falls back to an empty record in Load, so it is always saved with the employee.
        /// </summary>
        public PersonnelDate PersonnelDate { get; set; }

        /// <summary>
        /// Holds the per-slot arrays for earnings states, deduction SeqNums, exempt states and tax
        /// states. SetEarnings, SetMiscDeductions and SavePayrollInformation dereference it without
        /// a null check.
        /// </summary>
        public PersonnelMulti PersonnelMulti { get; set; }

        /// <summary>
        /// The employee's department; saving assigns it through PersonnelMulti.DeptSeqNum.
        /// </summary>
        public PersonnelDept PersonnelDept { get; set; }

        /// <summary>
        /// A time-off entry to be saved with the employee; none is loaded.
        /// </summary>
        public PersonalTimeOff PersonalTimeOff { get; set; }

        /// <summary>
        /// Loaded rows are saved back with the employee. AddToYTD reads and writes PersonnelYTD
        /// rows straight from the database, so after a pay run this list holds the values as they
        /// were before it until Refresh reloads them.
        /// </summary>
        public List<PersonnelYTD> YTDTotals { get; set; }

        /// <summary>
        /// One record per assigned state. Each is stamped and saved with the employee, after the
        /// local rate and before the deductions.
        /// </summary>
        public List<PersonnelState> AssignedStateTaxRates { get; set; }

        /// <summary>
        /// A single record at most. When set, it is saved after the time-off entry and before the
        /// state records.
        /// </summary>
        public PersonnelLocal AssignedLocalTaxRate { get; set; }

        /// <summary>
        /// The deduction records as loaded. SavePayrollInformation fetches deductions again by
        /// SeqNum and saves those copies, so it does not update this list.
        /// </summary>
        public List<Deductions> Deductions { get; set; }

        /// <summary>
        /// Saved with the employee, but Stamp has no case for Perpetual, so each one keeps the
        /// DedSeqNum it was given.
        /// </summary>
        public List<Perpetual> Perpetuals { get; set; }

        /// <summary>
        /// The setters go through this, so writing any country tax value creates the record on
        /// demand. The getters read PersonnelExtra directly and never create it. Once created, the
        /// record is included in Parts() and saved.
        /// </summary>
        private PersonnelExtra Extra => PersonnelExtra ?? (PersonnelExtra = new PersonnelExtra());

        #endregion

        #region Personnel

        /// <summary>
        /// Setting this changes only Personnel; the other records take the value from Stamp during
        /// Save.
        /// </summary>
        public int SeqNum { get => Personnel.SeqNum; set => Personnel.SeqNum = value; }
        /// <summary>
        /// Read-only. The department changes through PersonnelDept, and Stamp copies that into
        /// PersonnelMulti only at Save, so until then this shows the old value. Gives 0 when there
        /// is no PersonnelMulti.
        /// </summary>
        public int DepartmentSeqNum => PersonnelMulti?.DeptSeqNum ?? 0;
        public int SupplierSeqNum { get => Personnel.SupplSeqNum; set => Personnel.SupplSeqNum = value; }
        public string SSN { get => Personnel.SS_Number; set => Personnel.SS_Number = value; }
        public string BusinessName { get => Personnel.BusinessName; set => Personnel.BusinessName = value; }
        public string FirstName { get => Personnel.FirstName; set => Personnel.FirstName = value; }
        public string LastName { get => Personnel.LastName; set => Personnel.LastName = value; }
        public string Address1 { get => Personnel.Address1; set => Personnel.Address1 = value; }
        public string Address2 { get => Personnel.Address2; set => Personnel.Address2 = value; }
        public string City { get => Personnel.City; set => Personnel.City = value; }
        public string State { get => Personnel.State; set => Personnel.State = value; }
        public string Zip { get => Personnel.Zip; set => Personnel.Zip = value; }
        public string Telephone { get => Personnel.Telephone; set => Personnel.Telephone = value; }
        public string MobileTelephone { get => Personnel.MobileTele; set => Personnel.MobileTele = value; }
        public int WorkerID { get => Personnel.WorkerID; set => Personnel.WorkerID = value; }
        public string Email { get => Personnel.EMail; set => Personnel.EMail = value; }
        public bool Active { get => Personnel.Active; set => Personnel.Active = value; }
        /// <summary>
        /// These map onto Personnel's enum properties. SavePayrollInformation copies the underlying
        /// Tax_Type, Pay_Type and Pay_Cycle fields into PayHistory instead.
        /// </summary>
        public PayCycle PayCycle { get => Personnel.PayCycleEnum; set => Personnel.PayCycleEnum = value; }
        public EmployeePayType PayType { get => Personnel.PayTypeEnum; set => Personnel.PayTypeEnum = value; }
        public EmployeeTaxType TaxType { get => Personnel.TaxTypeEnum; set => Personnel.TaxTypeEnum = value; }
        public Marital Marital { get => Personnel.MaritalEnum; set => Personnel.MaritalEnum = value; }
        public Date DateHired { get => Personnel.HireDate; set => Personnel.HireDate = value; }
        public short Dependents { get => Personnel.Dependents; set => Personnel.Dependents = value; }
        public double HourlyRate { get => Personnel.Hour_Rate; set => Personnel.Hour_Rate = value; }

        /// <summary>
        /// The gross figures and leave times of the pay run being prepared.
        /// </summary>
        public double GrossEarnings { get => Personnel.Gross_Amt; set => Personnel.Gross_Amt = value; }
        /// <summary>
        /// SavePayrollInformation copies these run figures from Personnel into PayHistory and adds
        /// them to the year-to-date totals. The history's gross comes from payrollTotals instead.
        /// </summary>
        public double FederalEarnings { get => Personnel.Fed_Gross; set => Personnel.Fed_Gross = value; }
        public double FICAEarnings { get => Personnel.Fica_Gross; set => Personnel.Fica_Gross = value; }
        public double TotalStateEarnings { get => Personnel.TotalStateGross; set => Personnel.TotalStateGross = value; }
        public double LocalEarnings { get => Personnel.Local_Gross; set => Personnel.Local_Gross = value; }
        /// <summary>
        /// Leave taken in this run. When the pay date is in the tax year, each amount is subtracted
        /// from the matching remaining balance.
        /// </summary>
        public double SickTime { get => Personnel.Sick_Time; set => Personnel.Sick_Time = value; }
        public double HolidayTime { get => Personnel.Holiday_Time; set => Personnel.Holiday_Time = value; }
        public double VacationTime { get => Personnel.Vacation_Time; set => Personnel.Vacation_Time = value; }
        public double OtherLeaveTime { get => Personnel.Other_Leave; set => Personnel.Other_Leave = value; }
        public double SalaryHours { get => Personnel.SalaryHours; set => Personnel.SalaryHours = value; }

        /// <summary>
        /// Running totals that SavePayrollInformation raises, each rounded with MathHelper.Round,
        /// when a run's pay date falls in the tax year.
        /// </summary>
        public double YTDGrossEarnings { get => Personnel.YTD_Gross; set => Personnel.YTD_Gross = value; }
        public double YTDFederalEarnings { get => Personnel.YTD_Fed_Gross; set => Personnel.YTD_Fed_Gross = value; }
        public double YTDFICAEarnings { get => Personnel.YTD_Fica_Gross; set => Personnel.YTD_Fica_Gross = value; }
        public double YTDLocalEarnings { get => Personnel.YTD_Local_Gross; set => Personnel.YTD_Local_Gross = value; }
        public double YTDFederalWithheldTaxes { get => Personnel.YTD_FWH; set => Personnel.YTD_FWH = value; }
        public double YTDNetEarnings { get => Personnel.YTD_Net; set => Personnel.YTD_Net = value; }
        public double? TotalSWH { get => Personnel.TotalSWH; set => Personnel.TotalSWH = value; }
        public string Unused2 { get => Personnel.Unused2; set => Personnel.Unused2 = value; }

        public bool TaxOnPayToDate { get => Personnel.TaxOnPayToDate; set => Personnel.TaxOnPayToDate = value; }
        public bool W4Step2C { get => Personnel.W4Step2C; set => Personnel.W4Step2C = value; }
        public double W4OtherIncome { get => Personnel.W4OtherIncome; set => Personnel.W4OtherIncome = value; }
        public double W4Deductions { get => Personnel.W4Deductions; set => Personnel.W4Deductions = value; }
        public int W4Year { get => Personnel.W4Year; set => Personnel.W4Year = value; }
        public double W4ClaimDependents { get => Personnel.W4ClaimDependents; set => Personnel.W4ClaimDependents = value; }
        public double ContributionPercent { get => Personnel.ContributionPercent; set => Personnel.ContributionPercent = value; }

        public DateTime? InsertedDateTime { get => Personnel.InsertedDateTime; set => Personnel.InsertedDateTime = value; }
        public string InsertedBy { get => Personnel.InsertedBy; set => Personnel.InsertedBy = value; }
        public DateTime? LastChangedDateTime { get => Personnel.LastChangedDateTime; set => Personnel.LastChangedDateTime = value; }
        public string LastChangedBy { get => Personnel.LastChangedBy; set => Personnel.LastChangedBy = value; }

        #endregion

        #region Country tax settings (PersonnelExtra)

        // Canada
        public string ProvinceForTax { get => PersonnelExtra?.ProvForTax; set => Extra.ProvForTax = value; }
        /// <summary>
        /// With no PersonnelExtra, every getter here gives its default: 0 for amounts, null for
        /// strings, false for flags. Reading never creates the record.
        /// </summary>
        public double FederalNetTaxCredit { get => PersonnelExtra?.NetTaxCredit ?? 0; set => Extra.NetTaxCredit = value; }
        public double TotalEstimatedAnnualPay { get => PersonnelExtra?.EstAnnualPay ?? 0; set => Extra.EstAnnualPay = value; }
        public double FederalFundsTaxCredit { get => PersonnelExtra?.FedFundsTaxCred ?? 0; set => Extra.FedFundsTaxCred = value; }
        public double RegisteredPensionPlan { get => PersonnelExtra?.PensionPlan ?? 0; set => Extra.PensionPlan = value; }
        public double AlimonyPayments { get => PersonnelExtra?.Alimony ?? 0; set => Extra.Alimony = value; }
        public double DesignatedAreaDeduction { get => PersonnelExtra?.DesigArea ?? 0; set => Extra.DesigArea = value; }
        public double DisabledDependentsAllowance { get => PersonnelExtra?.DisabledDepend ?? 0; set => Extra.DisabledDepend = value; }
        public double AnnualDeductions { get => PersonnelExtra?.AnnualDeducts ?? 0; set => Extra.AnnualDeducts = value; }
        public double TotalExpensesDeductions { get => PersonnelExtra?.TotExpDeducts ?? 0; set => Extra.TotExpDeducts = value; }
        public double OtherFederalTaxCredits { get => PersonnelExtra?.OtherFedTaxCred ?? 0; set => Extra.OtherFedTaxCred = value; }
        public double ProvinceNetTaxCredit { get => PersonnelExtra?.ProvNetTaxCredit ?? 0; set => Extra.ProvNetTaxCredit = value; }
        public double ProvinceFundsTaxCredit { get => PersonnelExtra?.ProvFundsTaxCred ?? 0; set => Extra.ProvFundsTaxCred = value; }
        /// <summary>
        /// SubcontractorAccountNumber, SuperannuationFund and KiwiSaverFund all read and write
        /// ActNo, so setting any one of them changes the other two.
        /// </summary>
        public string SubcontractorAccountNumber { get => PersonnelExtra?.ActNo; set => Extra.ActNo = value; }
        public string UnionDuesAccountCode { get => PersonnelExtra?.UnionAct; set => Extra.UnionAct = value; }

        // Australia
        public bool IsValidAustralianTaxFileNumber { get => PersonnelExtra?.ValidTFN ?? false; set => Extra.ValidTFN = value; }
        /// <summary>
        /// Like the Canadian values, these flags read false when no extra record exists.
        /// </summary>
        public bool IsAustralianResident { get => PersonnelExtra?.AustralianResident ?? false; set => Extra.AustralianResident = value; }
        public bool IsClaimingTaxFreeThreshhold { get => PersonnelExtra?.TaxFreeThreshold ?? false; set => Extra.TaxFreeThreshold = value; }
        public bool HasStudentLoanDebt { get => PersonnelExtra?.StudentLoan ?? false; set => Extra.StudentLoan = value; }
        public bool HasFinancialSupplementDebt { get => PersonnelExtra?.FinancialSupplement ?? false; set => Extra.FinancialSupplement = value; }
        public bool IsClaimingTaxOffset { get => PersonnelExtra?.TaxOffsets ?? false; set => Extra.TaxOffsets = value; }
        public double TaxOffsetAmount { get => PersonnelExtra?.TaxOffsetAmount ?? 0; set => Extra.TaxOffsetAmount = value; }
        public bool IsClaimingSeniorTaxOffset { get => PersonnelExtra?.SeniorsTaxOffset ?? false; set => Extra.SeniorsTaxOffset = value; }
        public bool IsClaimingSpouse { get => PersonnelExtra?.Spouse ?? false; set => Extra.Spouse = value; }
        public bool IsWeeklyIncomeLessThanTableARelevantAmount { get => PersonnelExtra?.CombinedWeeklyIncome ?? false; set => Extra.CombinedWeeklyIncome = value; }
        /// <summary>
        /// The same ActNo column as SubcontractorAccountNumber.
        /// </summary>
        public string SuperannuationFund { get => PersonnelExtra?.ActNo; set => Extra.ActNo = value; }

        // New Zealand: the record's columns serve one country at a time, so these share the
        // columns that hold the Australian file number check, the Canadian province and the account.
        public bool IsTaxCodeDeclarationComplete { get => PersonnelExtra?.ValidTFN ?? false; set => Extra.ValidTFN = value; }
        /// <summary>
        /// Writing a tax code overwrites ProvinceForTax, and the reverse.
        /// IsTaxCodeDeclarationComplete and IsValidAustralianTaxFileNumber are likewise one
        /// ValidTFN value.
        /// </summary>
        public string TaxCode { get => PersonnelExtra?.ProvForTax; set => Extra.ProvForTax = value; }
        public string KiwiSaverFund { get => PersonnelExtra?.ActNo; set => Extra.ActNo = value; }

        #endregion

        #region Earnings, deductions and percentage taxes

        /// <summary>
        /// Built by Earnings.Get from Personnel and PersonnelMulti. SetEarnings writes the same
        /// fields back.
        /// </summary>
        public Earnings[] GetEarnings() => Earnings.Get(Personnel, PersonnelMulti);

        /// <summary>
        /// Writes the ten earnings lines back to Personnel, and their states to PersonnelMulti.
        /// </summary>
        public void SetEarnings(Earnings[] earnings)
        {
            // Each field is projected across the whole array, so a null entry writes an empty
            // slot: amount 0, empty strings, the default type, store 0 and no exemptions. For
            // example, an entry with Amount 120.5 followed by a null gives amounts 120.5 and 0.
            Personnel.SetEarningsAmounts(earnings.Select(e => e?.Amount ?? 0).ToArray());
            Personnel.SetEarningsDescriptions(earnings.Select(e => e?.Description ?? "").ToArray());
            Personnel.SetEarningsAccountCodes(earnings.Select(e => e?.AccountCode ?? "").ToArray());
            Personnel.SetEarningsSubAccountCodes(earnings.Select(e => e?.SubAccountCode ?? 0).ToArray());
            Personnel.SetEarningsTypes(earnings.Select(e => e?.Type ?? default(EarningsType)).ToArray());
            Personnel.SetEarningsStores(earnings.Select(e => e?.Store ?? 0).ToArray());
            Personnel.SetEarningsExemptions(earnings.Select(e => e?.Exemptions ?? PayrollExemptions.None).ToArray());
            // The states are kept on PersonnelMulti rather than Personnel, so PersonnelMulti must
            // not be null here.
            PersonnelMulti.SetEarningsStates(earnings.Select(e => e?.State ?? "").ToArray());
        }

        public MiscDeduction[] GetMiscDeductions() => MiscDeduction.Get(Personnel, PersonnelMulti);

        /// <summary>
        /// Writes the ten miscellaneous deduction lines back to Personnel, and their deduction
        /// numbers and exempt states to PersonnelMulti.
        /// </summary>
        public void SetMiscDeductions(MiscDeduction[] miscDeductions)
        {
            // As in SetEarnings, a null entry clears its slot; its type becomes
            // MiscDeductionType.None.
            Personnel.SetMiscellaneousDeductionAmounts(miscDeductions.Select(m => m?.Amount ?? 0).ToArray());
            Personnel.SetMiscellaneousDeductionDescription(miscDeductions.Select(m => m?.Description ?? "").ToArray());
            Personnel.SetMiscellaneousDeductionAccountCodes(miscDeductions.Select(m => m?.AccountCode ?? "").ToArray());
            Personnel.SetMiscellaneousDeductionSubAccountCodes(miscDeductions.Select(m => m?.SubAccountCode ?? 0).ToArray());
            Personnel.SetMiscellaneousDeductionType(miscDeductions.Select(m => m?.Type ?? MiscDeductionType.None).ToArray());
            Personnel.SetMiscellaneousDeductionExemptions(miscDeductions.Select(m => m?.Exemptions ?? PayrollExemptions.None).ToArray());
            Personnel.SetMiscellaneousDeductionStore(miscDeductions.Select(m => m?.Store ?? 0).ToArray());
            // These SeqNums link each slot to a Deductions record. SavePayrollInformation uses
            // them to raise that deduction's running amount and to post perpetual entries.
            PersonnelMulti.SetDeductionSeqNums(miscDeductions.Select(m => m?.DeductionSeqNum ?? 0).ToArray());
            PersonnelMulti.SetMiscellaneousExemptStates(miscDeductions.Select(m => m?.StateExempt ?? "").ToArray());
        }

        /// <summary>
        /// A straight pass-through to Personnel's year-to-date percentage tax amounts.
        /// </summary>
        public double[] GetYTDPercentageTaxes() => Personnel.GetYTDPercentageTaxRateAmounts();

        public void SetYTDPercentageTaxes(double[] ytdPercentageTaxes) => Personnel.SetYTDPercentageTaxRateAmounts(ytdPercentageTaxes);

        public double EarningsLine(int index) => Personnel.EarningsLine(index);

        /// <summary>
        /// This is also what SavePayrollInformation adds to YTD_Gross, instead of the run's
        /// GrossEarnings.
        /// </summary>
        public double TotalEarnings() => Personnel.TotalEarnings();

        /// <summary>
        /// Queries PayHistory by the current SeqNum, so only stored runs count, not one still being
        /// prepared.
        /// </summary>
        public bool HasPayHistory() => PayHistory.HasPayHistory(SeqNum);

        #endregion

        #region Loading

        /// <summary>
        /// A new, unsaved employee.
        /// </summary>
        public static Employee Get()
        {
            // Starts with empty records. Save then picks Insert or Update from Personnel's
            // ExistsInDatabase.
            return new Employee();
        }

        /// <summary>
        /// The employee with the given Personnel SeqNum and all its records, or null when there is
        /// no such Personnel record.
        /// </summary>
        public static Employee Get(int personnelSeqNum)
        {
            // Only the Personnel lookup decides whether the result is null; missing dependent
            // records do not.
            Personnel personnel = Personnel.Get(personnelSeqNum);
            return personnel == null ? null : Load(personnel);
        }

        /// <summary>
        /// Every stored employee, each with all its records.
        /// </summary>
        public static List<Employee> GetList()
        {
            // Load runs once per Personnel row, and each call queries every dependent table.
            return Personnel.GetAll().Select(Load).ToList();
        }

        /// <summary>
        /// Fills every record from its table by the Personnel SeqNum. PersonnelDate and
        /// PersonnelMulti fall back to new, empty records, but PersonnelExtra, PersonnelDept and
        /// AssignedLocalTaxRate may be null. A fallback record is included in Parts() and saved on
        /// the next Save, under the key that Stamp gives it.
        /// </summary>
        private static Employee Load(Personnel personnel)
        {
            int seqNum = personnel.SeqNum;
            Employee employee = new Employee();
            employee.Personnel = personnel;
            employee.PersonnelExtra = PersonnelExtra.GetBySeqNum(seqNum);
            employee.PersonnelDate = PersonnelDate.GetBySeqNum(seqNum) ?? new PersonnelDate();
            employee.PersonnelMulti = PersonnelMulti.GetByPersonnelSeqNum(seqNum) ?? new PersonnelMulti();
            // A department SeqNum of 0 means none. PersonnelDept is then null, and Stamp leaves
            // DeptSeqNum as loaded.
            employee.PersonnelDept = employee.PersonnelMulti.DeptSeqNum != 0 ? PersonnelDept.Get(employee.PersonnelMulti.DeptSeqNum) : null;
            employee.YTDTotals = PersonnelYTD.GetByPersonnelSeqNum(seqNum);
            employee.AssignedStateTaxRates = PersonnelState.GetByPersonnelSeqNum(seqNum);
            employee.AssignedLocalTaxRate = PersonnelLocal.GetByPersonnelSeqNum(seqNum);
            // Qualified because, inside this class, the bare name Deductions refers to the list
            // property.
            employee.Deductions = Model.Common.Deductions.GetByPersonnelSeqNum(seqNum);
            employee.Perpetuals = Perpetual.GetByPersonnelSeqNum(seqNum);
            return employee;
        }

        #endregion

        #region Model operations

        /// <summary>
        /// Depends on Personnel alone: the employee counts as stored when its Personnel row is,
        /// whatever the state of the other records.
        /// </summary>
        public override bool ExistsInDatabase => Personnel != null && Personnel.ExistsInDatabase;

        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyName => "Employee";

        public override string DefaultFriendlyIdentity => SeqNum.ToString();

        /// <summary>
        /// Combines the employee validator with the validator of each part that is an
        /// AbstractBaseModel. Save and Delete can then validate every record once up front and pass
        /// skipValidation as true to each part.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            EmployeeValidator validator = new EmployeeValidator(this);
            foreach (IModel part in Parts().Where(part => part is AbstractBaseModel))
            {
                validator.AddValidator(((AbstractBaseModel)part).GetDataValidator());
            }
            return validator;
        }

        /// <summary>
        /// The employee's own records in save order, Personnel first since its SeqNum keys the rest.
        /// </summary>
        private List<IModel> Parts()
        {
            // Personnel comes first, then the single records, then the lists; a null list counts
            // as empty. Delete reverses this order so that dependent rows go before Personnel.
            // PersonnelDept is never a part, so it is neither saved nor deleted from here.
            List<IModel> parts = new List<IModel>() { Personnel };
            if (PersonnelExtra != null) parts.Add(PersonnelExtra);
            if (PersonnelDate != null) parts.Add(PersonnelDate);
            if (PersonnelMulti != null) parts.Add(PersonnelMulti);
            if (PersonalTimeOff != null) parts.Add(PersonalTimeOff);
            if (AssignedLocalTaxRate != null) parts.Add(AssignedLocalTaxRate);
            parts.AddRange(AssignedStateTaxRates ?? new List<PersonnelState>());
            parts.AddRange(Deductions ?? new List<Deductions>());
            parts.AddRange(Perpetuals ?? new List<Perpetual>());
            parts.AddRange(YTDTotals ?? new List<PersonnelYTD>());
            return parts;
        }

        /// <summary>
        /// Points a record at the employee before it is saved.
        /// </summary>
        private void Stamp(IModel part)
        {
            // Read each time a part is stamped, not once before the loop, so every later part gets
            // the SeqNum that Personnel holds after its own save earlier in the same run.
            int seqNum = Personnel.SeqNum;
            switch (part)
            {
                // PersonnelExtra and PersonnelDate take the key in SeqNum, the others in
                // PerSeqNum. Personnel and Perpetual match no case and are saved unchanged.
                case PersonnelExtra extra: extra.SeqNum = seqNum; break;
                case PersonnelDate date: date.SeqNum = seqNum; break;
                case PersonnelMulti multi:
                    multi.PerSeqNum = seqNum;
                    // The department is applied only here, so setting PersonnelDept has no stored
                    // effect until Save. While PersonnelDept is null, the existing DeptSeqNum is
                    // kept.
                    if (PersonnelDept != null) multi.DeptSeqNum = PersonnelDept.SeqNum;
                    break;
                case PersonalTimeOff timeOff: timeOff.PerSeqNum = seqNum; break;
                case PersonnelLocal local: local.PerSeqNum = seqNum; break;
                case PersonnelState state: state.PerSeqNum = seqNum; break;
                case Deductions deduction: deduction.PerSeqNum = seqNum; break;
                case PersonnelYTD ytd: ytd.PerSeqNum = seqNum; break;
            }
        }

        /// <summary>
        /// Validates the whole employee, then saves Personnel and every other record pointed at
        /// it, in one transaction.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Decided once from Personnel. All parts are validated for this one operation,
            // including records that are new while Personnel is already stored.
            ModelOperation operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList results = new OperationResponseList(operation, skipValidation, this);
            if (!skipValidation)
            {
                // Runs before any database work. A validation error returns below without opening
                // a transaction.
                results.Validation = GetDataValidator().Validate(operation);
            }
            if (results.IsError)
            {
                return results;
            }
            // Each part skips its own validation because the combined validator has already run,
            // or was skipped on purpose. Stamping just before each save lets the part see the
            // latest SeqNum.
            return CompositeTransaction.Run(results, Parts(), part => { Stamp(part); return part.Save(true); });
        }

        /// <summary>
        /// Deletes the employee's stored records, Personnel last, in one transaction; pay history
        /// and the department are kept.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                // The same combined validator, run for Delete.
                results.Validation = GetDataValidator().Validate(ModelOperation.Delete);
            }
            if (results.IsError)
            {
                return results;
            }
            // Only stored records are deleted, so new records held only in memory are skipped.
            // Reversing puts Personnel last; for example, Personnel, extra, multi and two states
            // become state 2, state 1, multi, extra, Personnel.
            List<IModel> parts = Parts().Where(part => part.ExistsInDatabase).ToList();
            parts.Reverse();
            return CompositeTransaction.Run(results, parts, part => part.Delete(true));
        }

        /// <summary>
        /// Loads the stored employee again and takes its records in place of the ones held,
        /// dropping unsaved changes; false when it is not stored.
        /// </summary>
        public override bool Refresh()
        {
            // Goes through Get, so a Personnel row that is no longer stored also gives false.
            // PersonalTimeOff is not replaced and keeps its current value.
            Employee stored = ExistsInDatabase ? Get(SeqNum) : null;
            if (stored == null)
            {
                return false;
            }
            Personnel = stored.Personnel;
            PersonnelExtra = stored.PersonnelExtra;
            PersonnelDate = stored.PersonnelDate;
            PersonnelMulti = stored.PersonnelMulti;
            PersonnelDept = stored.PersonnelDept;
            YTDTotals = stored.YTDTotals;
            AssignedStateTaxRates = stored.AssignedStateTaxRates;
            AssignedLocalTaxRate = stored.AssignedLocalTaxRate;
            Deductions = stored.Deductions;
            Perpetuals = stored.Perpetuals;
            return true;
        }

        #endregion

        #region Payroll

        /// <summary>
        /// Records the pay run being prepared: a PayHistory row built from Personnel's pay setup
        /// and run figures with the taxes, deductions and net of payrollTotals, and its PayHistMulti
        /// row of states, department and deduction slots. For a pay date in the tax year of
        /// taxRateGroup, the run is then added to the year-to-date figures: Personnel's totals and
        /// remaining leave, the year-to-date rows (G earnings by state, W state withholding, P
        /// percentage taxes, D deductions), each deduction's amount taken so far and a posting for
        /// each perpetual deduction; this is the reverse of PayHistory.VoidPayrollCheck. A
        /// year-to-date adjustment writes no check number, and its net goes to
        /// ytdAdjustmentAccountCode when one is given. Everything runs in one transaction.
        /// </summary>
        public OperationResponseList SavePayrollInformation(IPayrollTotals payrollTotals, Date payDate, ITaxRateGroup taxRateGroup, bool isYTDAdjustment, string ytdAdjustmentAccountCode = null)
        {
            // Records the operation on the results only; GetDataValidator is not called in this
            // method.
            OperationResponseList results = new OperationResponseList(ModelOperation.Save, false, this);

            // A missing array stands for ten empty slots. The loops below index 0 to 9, so every
            // slot array read here must hold at least ten entries.
            CalculatedPayrollTax[] stateTaxes = payrollTotals.StateWithholdingTax ?? new CalculatedPayrollTax[10];
            CalculatedPayrollTax[] percentageTaxes = payrollTotals.PercentageTaxRates ?? new CalculatedPayrollTax[10];
            string[] taxStates = PersonnelMulti.GetTaxStates();
            double[] stateWithheld = new double[10];
            // A calculated state replaces the configured tax state for its slot; a blank one keeps
            // the configured state. For example, configured states CA and blank, with only slot 1
            // calculated as NV 25.00, give tax states CA and NV and withheld amounts 0 and 25.00.
            for (int i = 0; i < 10; i++)
            {
                stateWithheld[i] = stateTaxes[i]?.Amount ?? 0;
                if (!string.IsNullOrWhiteSpace(stateTaxes[i]?.State)) taxStates[i] = stateTaxes[i].State;
            }
            // A null percentage entry gives amount 0, an empty account and sub-account 0.
            // Sub-accounts are cast to byte for storage.
            double[] percentageAmounts = percentageTaxes.Select(t => t?.Amount ?? 0).ToArray();
            string[] percentageAccounts = percentageTaxes.Select(t => t?.AccountCode ?? "").ToArray();
            byte[] percentageSubAccounts = percentageTaxes.Select(t => (byte)(t?.SubAccountCode ?? 0)).ToArray();

            // Copies the current slot layout from PersonnelMulti, so the history keeps this run's
            // states and deduction links, with the tax states and withheld amounts worked out
            // above.
            PayHistMulti multi = new PayHistMulti() { PayDate = payDate, DeptSeqNum = PersonnelMulti.DeptSeqNum };
            multi.SetDeductionSeqNums(PersonnelMulti.GetDeductionSeqNums());
            multi.SetEarningsStates(PersonnelMulti.GetEarningsStates());
            multi.SetEarningsStateGrosses(PersonnelMulti.GetEarningsStateGrosses());
            multi.SetMiscellaneousNetDeduction(PersonnelMulti.GetMiscellaneousNetDeduction());
            multi.SetMiscellaneousExemptStates(PersonnelMulti.GetMiscellaneousExemptStates());
            multi.SetTaxStates(taxStates);
            multi.SetStateWithheldTaxes(stateWithheld);
            multi.SetPercentageTaxRateSubAccountCodes(percentageSubAccounts);

            // Identity, pay setup, the federal, FICA, state and local grosses, and leave all come
            // from Personnel. Gross, federal, total state and local withholding, and net come from
            // payrollTotals. Only state slots 1 and 2 get their own SWH_Tax columns here; all ten
            // slots are kept on the multi row.
            PayHistory history = new PayHistory()
            {
                SeqNum = Personnel.SeqNum,
                FirstName = Personnel.FirstName,
                LastName = Personnel.LastName,
                SS_Number = Personnel.SS_Number,
                Tax_Type = Personnel.Tax_Type,
                Pay_Type = Personnel.Pay_Type,
                PayCycle = Personnel.Pay_Cycle,
                PayDate = payDate,
                Chk_Num = isYTDAdjustment ? "" : Personnel.Chk_Num,
                Hour_Rate = Personnel.Hour_Rate,
                Gross_Amt = payrollTotals.GrossEarnings,
                Fed_Gross = Personnel.Fed_Gross,
                Fica_Gross = Personnel.Fica_Gross,
                TotalStateGross = Personnel.TotalStateGross,
                Local_Gross = Personnel.Local_Gross,
                Sta_Gross1 = Personnel.Sta_Gross1,
                Sta_Gross2 = Personnel.Sta_Gross2,
                FWH_Tax = payrollTotals.FederalWithholdingTax,
                SWH_Tax1 = stateWithheld[0],
                SWH_Tax2 = stateWithheld[1],
                TotalSWH = payrollTotals.TotalStateWithheldTax,
                LWH_Tax = payrollTotals.LocalWithheldTax,
                Net_Amt = payrollTotals.NetEarnings,
                Comp_Code = Personnel.Comp_Code,
                SickTime = Personnel.Sick_Time,
                Vacation_Time = Personnel.Vacation_Time,
                Holiday_Time = Personnel.Holiday_Time,
                Other_Leave = Personnel.Other_Leave,
                SalaryHours = Personnel.SalaryHours,
                Union_ = Personnel.Union_,
                EthnicitySeqNum = Personnel.EthnicitySeqNum,
                JobCatSeqNum = Personnel.JobCatSeqNum,
                SupplSeqNum = Personnel.SupplSeqNum,
                ContributionPercent = Personnel.ContributionPercent,
                EmployerContribution = Personnel.EmployerContribution,
                EmployerVoluntary = Personnel.EmployerVoluntary,
                ESCTRate = Personnel.ESCTRate,
                ESCTTax = Personnel.ESCTTax,
                SavingsAmount = Personnel.SavingsAmount,
            };
            // Only an adjustment with a non-blank account code sets Net_Act; otherwise PayHistory
            // keeps its own value.
            if (isYTDAdjustment && !string.IsNullOrWhiteSpace(ytdAdjustmentAccountCode))
            {
                history.Net_Act = ytdAdjustmentAccountCode;
            }
            // Read once and reused for both the history and the year-to-date loop, so both see the
            // same slot values.
            double[] earningsAmounts = Personnel.GetEarningsAmounts();
            string[] earningsAccounts = Personnel.GetEarningsAccountCodes();
            short[] earningsSubAccounts = Personnel.GetEarningsSubAccountCodes();
            double[] miscAmounts = Personnel.GetMiscellaneousDeductionAmounts();
            string[] miscAccounts = Personnel.GetMiscellaneousDeductionAccountCodes();
            short[] miscSubAccounts = Personnel.GetMiscellaneousDeductionSubAccountCodes();
            history.SetEarningsAmounts(earningsAmounts);
            history.SetEarningsDescriptions(Personnel.GetEarningsDescriptions());
            history.SetEarningsAccountCodes(earningsAccounts);
            history.SetEarningsSubAccountCodes(earningsSubAccounts);
            history.SetEarningsStores(Personnel.GetEarningsStores());
            history.SetEarningsTypes(Personnel.GetEarningsTypes());
            history.SetMiscellaneousDeductionAmounts(miscAmounts);
            history.SetMiscellaneousDeductionDescription(Personnel.GetMiscellaneousDeductionDescription());
            history.SetMiscellaneousDeductionAccountCodes(miscAccounts);
            history.SetMiscellaneousDeductionSubAccountCodes(miscSubAccounts);
            history.SetMiscellaneousDeductionStore(Personnel.GetMiscellaneousDeductionStore());
            history.SetPercentageTaxRateAmounts(percentageAmounts);
            history.SetPercentageTaxRateAccountCodes(percentageAccounts);

            using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(command);
                try
                {
                    // The multi row is saved first because its SeqNum, read back after the save,
                    // links the history to it. If that save fails, the history is not attempted.
                    results.AddResults(multi.Save(true));
                    if (!results.IsError)
                    {
                        history.PayHistMultSeqNum = multi.SeqNum;
                        results.AddResults(history.Save(true));
                    }

                    // Without a rate group, the configured payroll tax year applies. For example,
                    // with a tax year of Y, a pay date in Y updates the totals, while one in Y-1
                    // is only recorded in history. A null pay date skips the update.
                    int taxYear = taxRateGroup?.TaxYear ?? DbLogon.SystemConfiguration.PayrollSettings.TaxYear;
                    if (!results.IsError && payDate != null && payDate.Year == taxYear)
                    {
                        Personnel p = Personnel;
                        // Gross is added from TotalEarnings(), while the other totals come from
                        // the history row just built. For example, YTD_Net of 1000.00 plus a net
                        // of 412.35 gives 1412.35.
                        p.YTD_Gross = MathHelper.Round(p.YTD_Gross + Personnel.TotalEarnings());
                        p.YTD_Fed_Gross = MathHelper.Round(p.YTD_Fed_Gross + history.Fed_Gross);
                        p.YTD_Fica_Gross = MathHelper.Round(p.YTD_Fica_Gross + history.Fica_Gross);
                        p.YTD_Local_Gross = MathHelper.Round(p.YTD_Local_Gross + history.Local_Gross);
                        // The first state year-to-date gross and withholding take the all-states
                        // totals; the second take slot 2's own figures.
                        p.YTD_Sta_Gross1 = MathHelper.Round(p.YTD_Sta_Gross1 + history.TotalStateGross);
                        p.YTD_Sta_Gross2 = MathHelper.Round(p.YTD_Sta_Gross2 + history.Sta_Gross2);
                        p.YTD_SWH1 = MathHelper.Round(p.YTD_SWH1 + history.TotalSWH);
                        p.YTD_SWH2 = MathHelper.Round(p.YTD_SWH2 + history.SWH_Tax2);
                        p.YTD_FWH = MathHelper.Round(p.YTD_FWH + history.FWH_Tax);
                        p.YTD_LWH = MathHelper.Round(p.YTD_LWH + history.LWH_Tax);
                        p.YTD_Net = MathHelper.Round(p.YTD_Net + history.Net_Amt);
                        // Leave is subtracted without rounding and without a lower bound.
                        p.Rem_Sick_Time -= history.SickTime;
                        p.Rem_Vacation_Tim -= history.Vacation_Time;
                        p.Rem_Holiday_Time -= history.Holiday_Time;
                        p.Rem_Other_Leave -= history.Other_Leave;

                        // The earnings states come from the employee's own slots, whereas
                        // withholding below uses the tax states, which may have been replaced.
                        string[] earningsStates = PersonnelMulti.GetEarningsStates();
                        double[] earningsStateGrosses = PersonnelMulti.GetEarningsStateGrosses();
                        int[] deductionSeqNums = PersonnelMulti.GetDeductionSeqNums();
                        // Stops at the first error, so no further rows are written; the
                        // transaction then rolls back the rows already written.
                        for (int i = 0; i < 10 && !results.IsError; i++)
                        {
                            // G rows are keyed by the earnings state and account. AddToYTD ignores
                            // zero amounts and account codes that are not numbers.
                            AddToYTD(results, "G", earningsStates[i], earningsAccounts[i], earningsSubAccounts[i], earningsStateGrosses[i]);
                            // Only a slot with tax withheld looks up the state's withholding
                            // deduction, whose account and sub-account key the W row. If there is
                            // no such deduction, no W row is written.
                            Deductions withholding = stateWithheld[i] != 0 ? Model.Common.Deductions.GetWithHoldingForState(taxStates[i]) : null;
                            if (withholding != null)
                            {
                                AddToYTD(results, "W", withholding.TaxState, withholding.Act.ToString(), withholding.Sub, stateWithheld[i]);
                            }
                            // Personnel's percentage slot total is raised even when AddToYTD
                            // writes no P row because the account is not a number.
                            p.SetYTDPercTax(i, MathHelper.Round(p.GetYTDPercTax(i) + percentageAmounts[i]));
                            AddToYTD(results, "P", "", percentageAccounts[i], percentageSubAccounts[i], percentageAmounts[i]);
                            AddToYTD(results, "D", "", miscAccounts[i], miscSubAccounts[i], miscAmounts[i]);

                            // A deduction is changed only when its slot links to one and had an
                            // amount in this run. MaxDeduction is raised by that amount, so 150.00
                            // plus 25.00 gives 175.00. A perpetual deduction also gets a posting
                            // dated on the pay date.
                            Deductions deduction = (deductionSeqNums[i] != 0 && miscAmounts[i] != 0) ? Model.Common.Deductions.Get(deductionSeqNums[i]) : null;
                            if (deduction != null)
                            {
                                deduction.MaxDeduction = MathHelper.Round(deduction.MaxDeduction + miscAmounts[i]);
                                results.AddResults(deduction.Save(true));
                                if (deduction.Perpetual)
                                {
                                    results.AddResults(new Perpetual() { DedSeqNum = deduction.SeqNum, TransDate = payDate, Amount = miscAmounts[i], Description = "PAYROLL DEDUCTION" }.Save(true));
                                }
                            }
                        }
                    }

                    // Saved last, after the year-to-date fields were changed in memory, so its
                    // totals and LastPayDate are stored only when every step before succeeded.
                    if (!results.IsError)
                    {
                        Personnel.LastPayDate = payDate;
                        results.AddResults(Personnel.Save(true));
                    }

                    // On a rollback, the in-memory Personnel keeps the raised totals and
                    // LastPayDate; Refresh reloads the stored values.
                    if (results.IsError)
                    {
                        DbLogon.RollBack(command);
                    }
                    else
                    {
                        DbLogon.Commit(command);
                    }
                }
                catch (Exception e)
                {
                    // The exception is both logged and added to the results, so the caller sees it
                    // without rethrowing.
                    LOG.Error(e, "SavePayrollInformation");
                    results.AddResult("SavePayrollInformation", e);
                    DbLogon.RollBack(command);
                }
            }

            return results;
        }

        /// <summary>
        /// Adds amount to the employee's year-to-date row of that type, state, account and
        /// sub-account, creating the row when there is none; a zero amount or an account code that
        /// is not a number changes nothing.
        /// </summary>
        private void AddToYTD(OperationResponseList results, string type, string state, string accountCode, int subAccount, double amount)
        {
            // The amount is checked after rounding, so one that rounds to zero writes nothing.
            // Account codes are stored as integers: "4010" becomes 4010, while "" or "40A" leaves
            // every row unchanged.
            if (MathHelper.Round(amount) == 0 || !int.TryParse(accountCode, out int act))
            {
                return;
            }
            // Matches on employee, type, state, account and sub-account, and takes the first
            // match. A null state counts as empty in both the lookup and a new row, and a new
            // row's sub-account is cast to byte.
            PersonnelYTD ytd = PersonnelYTD.Get(SeqNum, type, state ?? "", act, subAccount).FirstOrDefault()
                ?? new PersonnelYTD() { PerSeqNum = SeqNum, Type = type, State = state ?? "", Act = act, Sub = (byte)subAccount, Amount = 0 };
            // A null stored amount counts as 0. For example, an existing G row of 3200.00 plus
            // 800.00 becomes 4000.00. Each row is saved at once, while the caller's transaction is
            // open.
            ytd.Amount = MathHelper.Round((ytd.Amount ?? 0) + amount);
            results.AddResults(ytd.Save(true));
        }

        #endregion
    }
}
