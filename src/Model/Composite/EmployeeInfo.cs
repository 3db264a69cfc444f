using System;
using System.Collections.Generic;
using System.Linq;

using Zenlavo.BusinessLogic.Payroll.Employee;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// This is a composite model that viewmodel can take a load/work with all the employee data and interact
    /// to it. Each section is a separated buffer that viewmodel can use and decide which operation that make sense.
    /// </summary>
    public class EmployeeInfo : AbstractCompositeModel, ICommentRecSeqnumProvider
    {
        /// <summary>
        /// This builds an empty composite for a new employee. Every scalar section and list is
        /// non-null, so the property wrappers can be used at once without null checks.
        /// </summary>
        public EmployeeInfo() : base()
        {
            this.Personnel = new Model.Common.Personnel();
            this.PersonnelExtra = new Model.Common.PersonnelExtra();
            this.PersonnelDate = new Model.Common.PersonnelDate();

            this.LocalWithholding = new Model.Common.PersonnelLocal();
            this.PersonnelMulti = new Model.Common.PersonnelMulti();

            this.StateWithholdings = new List<Model.Common.PersonnelState>();
            this.PersonnelYTDs = new List<PersonnelYTD>();
            this.PersonalDeductions = new List<Deductions>();
            this.PerpetualDeductions = new List<Perpetual>();

            // Notes and year-to-date totals stay null for a new employee. They exist only once
            // there is a stored seqnum to load them by.
            this.PersonnelNotes = null;
            this.YearToDatePayrollTotals = null;

            // These flags are designed to indicate the viewmodel to update these sections
            // viewmodel must set them to true to be updated
            this.UpdatePayHistory = false;
            this.UpdatePerpetual = false;
        }

        /// <summary>
        /// This chains to the parameterless constructor first, so every section starts with an
        /// empty default. Each section is then replaced with what the database returns for this
        /// seqnum.
        /// </summary>
        private EmployeeInfo(int personnelSeqnum) : this()
        {
            this.Personnel = Model.Common.Personnel.Get(personnelSeqnum);
            this.PersonnelExtra = Model.Common.PersonnelExtra.GetBySeqNum(personnelSeqnum);
            this.PersonnelDate = Model.Common.PersonnelDate.GetBySeqNum(personnelSeqnum);

            this.LocalWithholding = Model.Common.PersonnelLocal.GetByPersonnelSeqNum(personnelSeqnum);
            this.PersonnelMulti = Model.Common.PersonnelMulti.GetByPersonnelSeqNum(personnelSeqnum);
            this.StateWithholdings = Model.Common.PersonnelState.GetByPersonnelSeqNum(personnelSeqnum);
            this.PersonnelYTDs = Model.Common.PersonnelYTD.GetByPersonnelSeqNum(personnelSeqnum);
            this.PersonalDeductions = Model.Common.Deductions.GetByPersonnelSeqNum(personnelSeqnum);
            this.PerpetualDeductions = Model.Common.Perpetual.GetByPersonnelSeqNum(personnelSeqnum);

            // The notes buffer takes this object as its ICommentRecSeqnumProvider, and
            // CommentRecordSeqNum reads Personnel. That is why Personnel must be loaded before
            // this line.
            this.PersonnelNotes = new CommentsBuffer(Flags.CommentType.PersonnelNote, this);
            // The year-to-date totals are built from the loaded Personnel record, so this must
            // stay after the Personnel load.
            this.YearToDatePayrollTotals = Zenlavo.BusinessLogic.Payroll.Employee.YearToDatePayrollTotals.Get(this.Personnel);
        }

        #region Data Component
        /// <summary>
        /// Table of Personnel
        /// </summary>
        private Model.Common.Personnel Personnel { get; set; }

        /// <summary>
        /// Table of PersonnelDept that this class will not expose since this class's buffer can take care PersonnelMulti section already.
        /// </summary>
        private Model.Common.PersonnelDept PersonnelDept { get; set; }

        /// <summary>
        /// Table of PersonnelExtra
        /// </summary>
        private Model.Common.PersonnelExtra PersonnelExtra { get; set; }

        /// <summary>
        /// Table of PersonnelDate
        /// </summary>
        private Model.Common.PersonnelDate PersonnelDate { get; set; }

        /// <summary>
        /// Table of PersonnelMulti
        /// </summary>
        private Model.Common.PersonnelMulti PersonnelMulti { get; set; }

        /// <summary>
        /// A list of PersonnelYTD
        /// </summary>
        private List<Common.PersonnelYTD> PersonnelYTDs { get; set; }
        #endregion Data Component

        #region Personnel Properties : EMPLOYEES LIST

        /// <summary>
        ///  Seqnum
        /// </summary>
        public int SeqNum
        {
            get
            {
                // Setting SeqNum changes only the Personnel record. The seqnums already used to
                // load the other sections are not updated.
                return this.Personnel.SeqNum;
            }

            set
            {
                this.Personnel.SeqNum = value;
            }
        }

        /// <summary>
        /// Employee work id
        /// </summary>
        public int WorkerId
        {
            get
            {
                return this.Personnel.WorkerID;
            }

            set
            {
                this.Personnel.WorkerID = value;
            }
        }


        /// <summary>
        /// Employee SSN, Social Security Number
        /// </summary>
        public string SSN
        {
            get
            {
                return this.Personnel.SS_Number;
            }

            set
            {
                this.Personnel.SS_Number = value;
            }
        }

        /// <summary>
        /// First Name
        /// </summary>
        public string FirstName
        {
            get
            {
                return this.Personnel.FirstName;
            }

            set
            {
                this.Personnel.FirstName = value;
            }
        }

        /// <summary>
        /// Last Name
        /// </summary>
        public string LastName
        {
            get
            {
                return this.Personnel.LastName;
            }

            set
            {
                this.Personnel.LastName = value;
            }
        }

        /// <summary>
        /// Business Name
        /// </summary>
        public string BusinessName
        {
            get
            {
                return this.Personnel.BusinessName;
            }

            set
            {
                this.Personnel.BusinessName = value;
            }
        }

        /// <summary>
        /// Address Line 1
        /// </summary>
        public string Address1
        {
            get
            {
                return this.Personnel.Address1;
            }

            set
            {
                this.Personnel.Address1 = value;
            }
        }

        /// <summary>
        /// Address Line 2
        /// </summary>
        public string Address2
        {
            get
            {
                return this.Personnel.Address2;
            }

            set
            {
                this.Personnel.Address2 = value;
            }
        }

        /// <summary>
        /// City
        /// </summary>
        public string City
        {
            get
            {
                return this.Personnel.City;
            }

            set
            {
                this.Personnel.City = value;
            }
        }

        /// <summary>
        /// State
        /// </summary>
        public string State
        {
            get
            {
                return this.Personnel.State;
            }

            set
            {
                this.Personnel.State = value;
            }
        }

        /// <summary>
        /// Zip code
        /// </summary>
        public string Zip
        {
            get
            {
                return this.Personnel.Zip;
            }

            set
            {
                this.Personnel.Zip = value;
            }
        }

        /// <summary>
        /// Number of Dependents
        /// </summary>
        public short FederalDependents
        {
            get
            {
                return this.Personnel.Dependents;
            }

            set
            {
                this.Personnel.Dependents = value;
            }
        }

        /// <summary>
        /// Marital status
        /// </summary>
        public Flags.Marital Marital
        {
            get
            {
                return this.Personnel.MaritalEnum;
            }

            set
            {
                this.Personnel.MaritalEnum = value;
            }
        }

        /// <summary>
        /// Home Telephone Number
        /// </summary>
        public string Telephone
        {
            get
            {
                return Personnel.Telephone;
            }

            set
            {
                Personnel.Telephone = value;
            }
        }

        /// <summary>
        /// Mobile Telephone Number
        /// </summary>
        public string MobileTelephone
        {
            get
            {
                return Personnel.MobileTele;
            }

            set
            {
                Personnel.MobileTele = value;
            }
        }

        /// <summary>
        /// Gender,  Sex Male / Female
        /// </summary>
        public Flags.Gender Sex
        {
            get
            {
                return this.Personnel.GenderEnum;
            }

            set
            {
                this.Personnel.GenderEnum = value;
            }
        }

        /// <summary>
        /// Driver license number
        /// </summary>
        public string DriverLicenseNumber
        {
            get
            {
                // The driver licence number is stored on PersonnelMulti, not on Personnel.
                return this.PersonnelMulti.DLNumber;
            }

            set
            {
                this.PersonnelMulti.DLNumber = value;
            }
        }

        /// <summary>
        /// Email Address
        /// </summary>
        public string Email
        {
            get
            {
                return this.Personnel.EMail;
            }

            set
            {
                this.Personnel.EMail = value;
            }
        }


        /// <summary>
        /// Flag to indicate that this employee will have their pay stub emailed to them at the end of
        /// the run.
        /// </summary>
        public bool IsEmailingStub
        {
            get
            {
                return this.Personnel.EmailStub;
            }

            set
            {
                this.Personnel.EmailStub = value;
            }
        }

        /// <summary>
        /// Commission percentage that need to give when the employee collect full installment invoice 
        /// </summary>
        public double CommissionPercent
        {
            get
            {
                return this.Personnel.CommissionPerc;
            }

            set
            {
                this.Personnel.CommissionPerc = value;
            }
        }


        /// <summary>
        /// Equipment rental percentage on COR invoices when the employee
        /// was completed by/installed by this employee.
        /// </summary>
        public double EquipmentRentalPercent
        {
            get
            {
                return this.Personnel.EquipRentalPerc;
            }

            set
            {
                this.Personnel.EquipRentalPerc = value;
            }
        }

        /// <summary>
        /// Hourly pay rate
        /// </summary>
        public double HourRate
        {
            get
            {
                return this.Personnel.Hour_Rate;
            }

            set
            {
                this.Personnel.Hour_Rate = value;
            }
        }


        /// <summary>
        /// Compensation code
        /// </summary>
        public string CompensationCode
        {
            get
            {
                return this.Personnel.Comp_Code;
            }

            set
            {
                this.Personnel.Comp_Code = value;
            }
        }


        /// <summary>
        /// Indicates if the employee's total net pay to date should be
        /// used for calculating federal taxes. If false then the pay period
        /// and yearly future net pay regular pay calculations will be
        /// used. (See PayrollController.AnnualizeTaxCalculation)
        /// </summary>
        public bool TaxOnPayToDate
        {
            // This shares its backing field with IsAnnualizingFederalTax.
            get
            {
                return this.Personnel.TaxOnPayToDate;
            }

            set
            {
                this.Personnel.TaxOnPayToDate = value;
            }
        }

        /// <summary>
        /// Pay Cycle, Pub 15 guideline, Weekly, Biweekly, Semimonthly, Monthly, Bimonthly, Quarterly
        /// </summary>
        public Flags.PayCycle PayCycle
        {
            get
            {
                return this.Personnel.PayCycleEnum;
            }

            set
            {
                this.Personnel.PayCycleEnum = value;
            }
        }


        /// <summary>
        /// Pay type, Regular employee / contractor
        /// </summary>
        public Flags.EmployeePayType PayType
        {
            get
            {
                return this.Personnel.PayTypeEnum;
            }

            set
            {
                this.Personnel.PayTypeEnum = value;
            }
        }


        /// <summary>
        /// Tax type, Regular employee, household employee, exempt
        /// </summary>
        public Flags.EmployeeTaxType TaxType
        {
            get
            {
                return this.Personnel.TaxTypeEnum;
            }

            set
            {
                this.Personnel.TaxTypeEnum = value;
            }
        }


        /// <summary>
        /// Department reference seqnum
        /// </summary>
        public int DepartmentSeqNum
        {
            get
            {
                // The department is stored on PersonnelMulti rather than Personnel. That is why
                // the PersonnelDept section is not exposed.
                return this.PersonnelMulti.DeptSeqNum;
            }

            set
            {
                this.PersonnelMulti.DeptSeqNum = value;
            }
        }


        /// <summary>
        /// Ethnicity reference seqnum
        /// </summary>
        public int EthnicitySeqNum
        {
            get
            {
                return this.Personnel.EthnicitySeqNum;
            }

            set
            {
                this.Personnel.EthnicitySeqNum = value;
            }
        }


        /// <summary>
        /// Job category reference seqnum
        /// </summary>
        public int JobCategorySeqNum
        {
            get
            {
                return this.Personnel.JobCatSeqNum;
            }

            set
            {
                this.Personnel.JobCatSeqNum = value;
            }
        }


        /// <summary>
        /// Pay status, Salary or Hourly
        /// </summary>
        public Flags.PayrollPayStatus PayStatus
        {
            get
            {
                return this.Personnel.PayStatusEnum;
            }

            set
            {
                this.Personnel.PayStatusEnum = value;
            }
        }


        /// <summary>
        /// Indicates whether to accrue PTO for this employee.
        /// </summary>
        public bool DoNotAccrue
        {
            get
            {
                return this.Personnel.DoNotAccrue;
            }

            set
            {
                this.Personnel.DoNotAccrue = value;
            }
        }

        /// <summary>
        /// Active status, True or False
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.Personnel.Active;
            }

            set
            {
                this.Personnel.Active = value;
            }
        }

        /// <summary>
        /// Indicates if this employee is a scheduler. Used by front-office/service
        /// and installation.
        /// </summary>
        public bool IsScheduler
        {
            get
            {
                return this.Personnel.ShowScheduler;
            }

            set
            {
                this.Personnel.ShowScheduler = value;
            }
        }

        /// <summary>
        /// Indicates if this employee is an installation service provider.
        /// </summary>
        public bool IsProvider
        {
            get
            {
                return this.Personnel.ShowInstaller;
            }

            set
            {
                this.Personnel.ShowInstaller = value;
            }
        }

        /// <summary>
        /// Indicates if this employee is a cleaning service provider.
        /// </summary>
        public bool IsCleaning
        {
            get
            {
                return this.Personnel.Cleaning;
            }

            set
            {
                this.Personnel.Cleaning = value;
            }
        }

        /// <summary>
        /// Indicates if this employee is a union member.
        /// </summary>
        public bool IsUnion
        {
            get
            {
                return this.Personnel.Union_;
            }

            set
            {
                this.Personnel.Union_ = value;
            }
        }

        /// <summary>
        /// Indicates if this employee is an apprentice.
        /// </summary>
        public bool IsApprentice
        {
            get
            {
                return this.Personnel.Apprentice;
            }

            set
            {
                this.Personnel.Apprentice = value;
            }
        }

        /// <summary>
        /// Indicates if employee annualizing federal tax
        /// </summary>
        public bool IsAnnualizingFederalTax
        {
            // This shares its backing field with TaxOnPayToDate. Setting either property changes
            // both.
            get
            {
                return this.Personnel.TaxOnPayToDate;
            }

            set
            {
                this.Personnel.TaxOnPayToDate = value;
            }
        }


        /// <summary>
        /// Indicates if this employee is a service provider, but is paid
        /// through human resources.
        /// </summary>
        public bool IsPostingProviderThroughHR
        {
            get
            {
                return this.Personnel.Provider2HR;
            }

            set
            {
                this.Personnel.Provider2HR = value;
            }
        }


        /// <summary>
        /// Indicates if we should use auto-pay on this employee.
        /// </summary>
        public bool IsAutoPay
        {
            get
            {
                return this.Personnel.AutoPay;
            }

            set
            {
                this.Personnel.AutoPay = value;
            }
        }


        /// <summary>
        /// Indicates if we should use 2020 tax calculations for this employee.
        /// </summary>
        public bool IsUsing2020W4
        {
            get
            {
                return this.Personnel.IsUsing2020W4;
            }

            set
            {
                this.Personnel.IsUsing2020W4 = value;
            }
        }

        /// <summary>
        /// Indicates that the multiple jobs checkbox is checked on the employee's
        /// W4 form.
        /// </summary>
        public bool W4Step2C
        {
            get
            {
                return this.Personnel.W4Step2C;
            }

            set
            {
                this.Personnel.W4Step2C = value;
            }
        }

        /// <summary>
        /// Holds the other income number on the employee's
        /// W4 form.
        /// </summary>
        public double W4OtherIncome
        {
            get
            {
                return this.Personnel.W4OtherIncome;
            }

            set
            {
                this.Personnel.W4OtherIncome = value;
            }
        }

        /// <summary>
        /// Holds the additional deductions amount on the employee's
        /// W4 form.
        /// </summary>
        public double W4Deductions
        {
            get
            {
                return this.Personnel.W4Deductions;
            }

            set
            {
                this.Personnel.W4Deductions = value;
            }
        }

        /// <summary>
        /// Holds the amount entered in step 3 on the employee's
        /// W4 form
        /// </summary>
        public double W4ClaimDependents
        {
            get
            {
                return this.Personnel.W4ClaimDependents;
            }

            set
            {
                this.Personnel.W4ClaimDependents = value;
            }
        }


        /// <summary>
        /// Last payroll processed date for this employee.
        /// </summary>
        public Model.Types.Date LastPayDate
        {
            get
            {
                return this.Personnel.LastPayDate;
            }

            set
            {
                this.Personnel.LastPayDate = value;
            }
        }

        /// <summary>
        /// Employee's birth date
        /// </summary>
        public Model.Types.Date BirthDate
        {
            get
            {
                // The birth date comes from PersonnelDate, while hire, last-raise and last-pay
                // dates come from Personnel.
                return this.PersonnelDate.BirthDate;
            }

            set
            {
                this.PersonnelDate.BirthDate = value;
            }
        }


        /// <summary>
        /// Last Pay Raise date
        /// </summary>
        public Model.Types.Date LastPayRaiseDate
        {
            get
            {
                return this.Personnel.LastPayRaise;
            }

            set
            {
                this.Personnel.LastPayRaise = value;
            }
        }


        /// <summary>
        /// Hire date
        /// </summary>
        public Model.Types.Date HireDate
        {
            get
            {
                return this.Personnel.HireDate;
            }

            set
            {
                this.Personnel.HireDate = value;
            }
        }

       
        /// <summary>
        /// Terminate date
        /// </summary>
        public Model.Types.Date TerminationDate
        {
            get
            {
                // The termination date is stored on PersonnelDate, not on Personnel like HireDate.
                return this.PersonnelDate.TerminateDate;
            }

            set
            {
                this.PersonnelDate.TerminateDate = value;
            }
        }


        /// <summary>
        /// User Date 1
        /// </summary>
        public Model.Types.Date UserDate1
        {
            get
            {
                return this.PersonnelDate.UserDate1;
            }

            set
            {
                this.PersonnelDate.UserDate1 = value;
            }
        }


        /// <summary>
        /// User Date 2
        /// </summary>
        public Model.Types.Date UserDate2
        {
            get
            {
                return this.PersonnelDate.UserDate2;
            }

            set
            {
                this.PersonnelDate.UserDate2 = value;
            }
        }


        /// <summary>
        /// User Date 3
        /// </summary>
        public Model.Types.Date UserDate3
        {
            get
            {
                return this.PersonnelDate.UserDate3;
            }

            set
            {
                this.PersonnelDate.UserDate3 = value;
            }
        }


        /// <summary>
        /// User Date 4
        /// </summary>
        public Model.Types.Date UserDate4
        {
            get
            {
                return this.PersonnelDate.UserDate4;
            }

            set
            {
                this.PersonnelDate.UserDate4 = value;
            }
        }


        /// <summary>
        /// User Date 5
        /// </summary>
        public Model.Types.Date UserDate5
        {
            get
            {
                return this.PersonnelDate.UserDate5;
            }

            set
            {
                this.PersonnelDate.UserDate5 = value;
            }
        }


        /// <summary>
        /// Sick time hours remaining
        /// </summary>
        public double SickTime
        {
            get
            {
                return this.Personnel.Rem_Sick_Time;
            }

            set
            {
                this.Personnel.Rem_Sick_Time = value;
            }
        }


        /// <summary>
        /// Vacation time hours remaining
        /// </summary>
        public double VacationTime
        {
            get
            {
                return this.Personnel.Rem_Vacation_Tim;
            }

            set
            {
                this.Personnel.Rem_Vacation_Tim = value;
            }
        }


        /// <summary>
        /// Holiday time remaining
        /// </summary>
        public double HolidayTime
        {
            get
            {
                return this.Personnel.Rem_Holiday_Time;
            }

            set
            {
                this.Personnel.Rem_Holiday_Time = value;
            }
        }


        /// <summary>
        /// Other leave time remaining
        /// </summary>
        public double OtherLeaveTime
        {
            get
            {
                return this.Personnel.Rem_Other_Leave;
            }

            set
            {
                this.Personnel.Rem_Other_Leave = value;
            }
        }

        /// <summary>
        /// Flag that indicates that the current
        /// configuration will allow for the Allow Auto PTO Updates
        /// checkbox to be checked in the Leave section
        /// </summary>
        public bool CanAutoUpdatePTO
        {
            get
            {
                return this.Personnel.BatchPTOUpdate;
            }

            set
            {
                this.Personnel.BatchPTOUpdate = value;
            }
        }


        /// <summary>
        /// Year used for PTO. 0 can be used for Jan 1 - Dec 31, or it can be
        /// set to a 2 digit number from 1 (Jan) to 12 (Dec).
        /// </summary>
        public int LeaveYear
        {
            get
            {
                // 0 means a calendar leave year. Values 1 to 12 name the month the leave year
                // starts. For example, 7 gives a July to June leave year.
                return this.Personnel.PTO_Year;
            }

            set
            {
                this.Personnel.PTO_Year = value;
            }
        }

        #endregion StateWithholding Properties : STATE TAXES WITHHOLDINGS

        /// <summary>
        /// A list of state withholding model
        /// </summary>
        public List<Common.PersonnelState> StateWithholdings { get; set; }

        #region LocalWithholding Properties : LOCAL TAXES WITHHOLDINGS
        /// <summary>
        /// Local withholding model where -1 is the seqnum checked in viewmodel
        /// </summary>
        public Model.Common.PersonnelLocal LocalWithholding { get; set; }
        #endregion PersonnelState Properties : STATE TAXES WITHHOLDINGS

        #region Deductions Properties : DEDUCTIONS
        /// <summary>
        /// Get A list of personal deductions
        /// </summary>
        public List<Model.Common.Deductions> PersonalDeductions { get; set; }
        /// <summary>
        /// Get a list of perpetual deductions
        /// </summary>
        public List<Model.Common.Perpetual> PerpetualDeductions { get; set; }

        #endregion Deductions Properties : DEDUCTIONS

        #region License and Certification

        /// <summary>
        /// The contractor license description.
        /// </summary>
        public string ContractorLicenseDescription
        {
            get
            {
                // All licence and insurance fields are read from and written to the PersonnelDate
                // record.
                return PersonnelDate.ContractorLic;
            }

            set
            {
                PersonnelDate.ContractorLic = value;
            }
        }


        /// <summary>
        /// The contractor license begin date.
        /// </summary>
        public Model.Types.Date ContractorLicenseBeginDate
        {
            get
            {
                return PersonnelDate.ContractorLicBegin;
            }

            set
            {
                PersonnelDate.ContractorLicBegin = value;
            }
        }


        /// <summary>
        /// The contractor license end date.
        /// </summary>
        public Model.Types.Date ContractorLicenseEndDate
        {
            get
            {
                return PersonnelDate.ContractorLicEnd;
            }

            set
            {
                PersonnelDate.ContractorLicEnd = value;
            }
        }


        /// <summary>
        /// The specialty license description.
        /// </summary>
        public string SpecialtyLicenseDescription
        {
            get
            {
                return PersonnelDate.SpecialtyLic;
            }

            set
            {
                PersonnelDate.SpecialtyLic = value;
            }
        }


        /// <summary>
        /// The specialty license begin date.
        /// </summary>
        public Model.Types.Date SpecialtyLicenseBeginDate
        {
            get
            {
                return PersonnelDate.SpecialtyLicBegin;
            }

            set
            {
                PersonnelDate.SpecialtyLicBegin = value;
            }
        }


        /// <summary>
        /// The specialty license end date.
        /// </summary>
        public Model.Types.Date SpecialtyLicenseEndDate
        {
            get
            {
                return PersonnelDate.SpecialtyLicEnd;
            }

            set
            {
                PersonnelDate.SpecialtyLicEnd = value;
            }
        }


        /// <summary>
        /// The self insurance description.
        /// </summary>
        public string SelfInsuranceDescription
        {
            get
            {
                return PersonnelDate.SelfInsCert;
            }

            set
            {
                PersonnelDate.SelfInsCert = value;
            }
        }

        /// <summary>
        /// The self insurance begin date
        /// </summary>
        public Model.Types.Date SelfInsuranceBeginDate
        {
            get
            {
                return PersonnelDate.SelfInsCertBegin;
            }

            set
            {
                PersonnelDate.SelfInsCertBegin = value;
            }
        }


        /// <summary>
        /// The self insurance end date
        /// </summary>
        public Model.Types.Date SelfInsuranceEndDate
        {
            get
            {
                return PersonnelDate.SelfInsCertEnd;
            }

            set
            {
                PersonnelDate.SelfInsCertEnd = value;
            }
        }


        /// <summary>
        /// The worker compensation policy description.
        /// </summary>
        public string WorkerCompensationDescription
        {
            get
            {
                return PersonnelDate.WorkCompPolicy;
            }

            set
            {
                PersonnelDate.WorkCompPolicy = value;
            }
        }


        /// <summary>
        /// The worker compensation policy begin date
        /// </summary>
        public Model.Types.Date WorkerCompensationBeginDate
        {
            get
            {
                return PersonnelDate.WorkCompPolicyBegin;
            }

            set
            {
                PersonnelDate.WorkCompPolicyBegin = value;
            }
        }


        /// <summary>
        /// The worker compensation policy end date
        /// </summary>
        public Model.Types.Date WorkerCompensationEndDate
        {
            get
            {
                return PersonnelDate.WorkCompPolicyEnd;
            }

            set
            {
                PersonnelDate.WorkCompPolicyEnd = value;
            }
        }

        #endregion License and Certification

        #region ICommentRecSeqnumProvider Properties
        /// <summary>
        /// Comments are keyed by the Personnel seqnum. Before Personnel is loaded, or for an
        /// unsaved employee, this is whatever SeqNum the empty Personnel holds.
        /// </summary>
        public int CommentRecordSeqNum => this.Personnel.SeqNum;
        public Model.Common.CommentsBuffer PersonnelNotes { get; set; }
        #endregion ICommentRecSeqnumProvider Properties

        #region Payroll Properties

        /// <summary>
        /// YTD total sheet.
        /// </summary>
        public YearToDatePayrollTotals YearToDatePayrollTotals { get; set; }

        /// <summary>
        /// Flag indicating whether to update the pay history.
        /// </summary>
        public bool UpdatePayHistory { get; set; }

        /// <summary>
        /// Flag indicating whether to update the perpetual deductions.
        /// </summary>
        public bool UpdatePerpetual { get; set; }

        #endregion Payroll Properties


        #region Audit Property

        /// <summary>
        /// Gets or sets the inserted date time for the personnel record.
        /// </summary>
        public DateTime? PersonnelInsertedDateTime
        {
            get
            {
                // Each audit property passes straight through to its own record. Personnel,
                // PersonnelMulti and PersonnelDate each keep separate insert and change stamps.
                return this.Personnel.InsertedDateTime;
            }

            set
            {
                this.Personnel.InsertedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the inserted by user ID for the personnel record.
        /// </summary>
        public string PersonnelInsertedBy
        {
            get
            {
                return this.Personnel.InsertedBy;
            }

            set
            {
                this.Personnel.InsertedBy = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed date time for the personnel record.
        /// </summary>
        public DateTime? PersonnelLastChangedDateTime
        {
            get
            {
                return this.Personnel.LastChangedDateTime;
            }

            set
            {
                this.Personnel.LastChangedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed by user ID for the personnel record.
        /// </summary>
        public string PersonnelLastChangedBy
        {
            get
            {
                return this.Personnel.LastChangedBy;
            }

            set
            {
                this.Personnel.LastChangedBy = value;
            }
        }

        /// <summary>
        /// Gets or sets the inserted date time for the personnel multi record.
        /// </summary>
        public DateTime? PersonnelMultiInsertedDateTime
        {
            get
            {
                // These stamps belong to the PersonnelMulti row only and can differ from the
                // Personnel stamps.
                return this.PersonnelMulti.InsertedDateTime;
            }

            set
            {
                this.PersonnelMulti.InsertedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the inserted by user ID for the personnel multi record.
        /// </summary>
        public string PersonnelMultiInsertedBy
        {
            get
            {
                return this.PersonnelMulti.InsertedBy;
            }

            set
            {
                this.PersonnelMulti.InsertedBy = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed date time for the personnel multi record.
        /// </summary>
        public DateTime? PersonnelMultiLastChangedDateTime
        {
            get
            {
                return this.PersonnelMulti.LastChangedDateTime;
            }

            set
            {
                this.PersonnelMulti.LastChangedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed by user ID for the personnel multi record.
        /// </summary>
        public string PersonnelMultiLastChangedBy
        {
            get
            {
                return this.PersonnelMulti.LastChangedBy;
            }

            set
            {
                this.PersonnelMulti.LastChangedBy = value;
            }
        }

        /// <summary>
        /// Gets or sets the inserted date time for the personnel date record.
        /// </summary>
        public DateTime? PersonnelDateInsertedDateTime
        {
            get
            {
                // These stamps belong to the PersonnelDate row only.
                return this.PersonnelDate.InsertedDateTime;
            }

            set
            {
                this.PersonnelDate.InsertedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the inserted by user ID for the personnel date record.
        /// </summary>
        public string PersonnelDateInsertedBy
        {
            get
            {
                return this.PersonnelDate.InsertedBy;
            }

            set
            {
                this.PersonnelDate.InsertedBy = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed date time for the personnel date record.
        /// </summary>
        public DateTime? PersonnelDateLastChangedDateTime
        {
            get
            {
                return this.PersonnelDate.LastChangedDateTime;
            }

            set
            {
                this.PersonnelDate.LastChangedDateTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the last changed by user ID for the personnel date record.
        /// </summary>
        public string PersonnelDateLastChangedBy
        {
            get
            {
                return this.PersonnelDate.LastChangedBy;
            }

            set
            {
                this.PersonnelDate.LastChangedBy = value;
            }
        }

        #endregion Audit Property

        #region AbstractComposite_Model Implementation

        /// <summary>
        /// ExistsInDatabase flag
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Only the Personnel row decides whether the employee exists. The other sections
                // may or may not have stored rows of their own.
                return (this.Personnel != null && this.Personnel.ExistsInDatabase);
            }
        }


        /// <summary>
        /// If this Employee object has not loaded from any record from Database, yet
        /// it will return true
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // This is the negation of ExistsInDatabase. A composite whose Personnel is null
                // also counts as an insert.
                if (this.ExistsInDatabase == false)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        ///  Default friendly name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return "EmployeeInfo";
            }

        }
        /// <summary>
        /// Default identification of this object in the message
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the Personnel seqnum alone, so any unsaved employee shows the
                // same value.
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// A logger
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EmployeeInfo).FullName);


        /// <summary>
        /// This delegates to Personnel. Only name and SSN fields held in that record are compared.
        /// </summary>
        public bool HasNameOrSSNChanged() => this.Personnel.HasNameOrSSNChanged();

        /// <summary>
        /// A static method to instantiate a new empty EmployeeInfo object
        /// this method is used for the view employee list opened up, user click new employee
        /// </summary>
        /// <returns></returns>
        public static EmployeeInfo Get()
        {
            try
            {
                // Construction errors are logged and reported as null, in the same way as
                // Get(int).
                return new EmployeeInfo();
            }
            catch (Exception ex)
            {
                // The exception is logged through the class logger before null is returned.
                LOG.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// A static method to instantiate a new EmployeeInfo object for update / delete purpose
        /// </summary>
        /// <param name="personnelSeqnum"></param>
        /// <returns></returns>
        public static EmployeeInfo Get(int personnelSeqnum)
        {
            try
            {
                // A failure in any of the section loads is caught, logged and turned into a null
                // return. Callers must check the result for null instead of catching an exception.
                return new EmployeeInfo(personnelSeqnum);
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// ReLoad the current data from database to override all the model inside this composite
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // MODEL SECTIONS
            bool succeed = true;
            // The &= operator does not short-circuit, so every section is refreshed even after an
            // earlier one fails. The result is true only if every Refresh call returned true.
            succeed &= this.Personnel.Refresh();
            succeed &= this.PersonnelMulti.Refresh();
            succeed &= this.PersonnelDate.Refresh();
            // PersonnelExtra and LocalWithholding are guarded because their loaders can return
            // null. Personnel, PersonnelMulti and PersonnelDate are used without a check, so they
            // must be non-null here.
            if(this.PersonnelExtra != null)
            {
                succeed &= this.PersonnelExtra.Refresh();
            }

            // Only the rows held in the list are refreshed. Rows added to or removed from the
            // database since loading are not picked up, because the list is not queried again.
            foreach(Common.PersonnelState state in this.StateWithholdings)
            {
                succeed &= state.Refresh();
            }
            if(this.LocalWithholding != null)
            {
                succeed &= this.LocalWithholding.Refresh();
            }
            // Like the state list, these refresh only the deduction rows already held and do not
            // query the database again for the set of rows.
            foreach(Model.Common.Deductions ded in this.PersonalDeductions)
            {
                succeed &= ded.Refresh();
            }
            foreach (Model.Common.Perpetual ded in this.PerpetualDeductions)
            {
                succeed &= ded.Refresh();
            }
            // PersonnelNotes is set only by the constructor that loads by seqnum. The
            // parameterless constructor leaves it null.
            if(this.PersonnelNotes != null)
            {
                succeed &= this.PersonnelNotes.Refresh();
            }

            return succeed;
        }

        /// <summary>
        /// Saves Personnel first, as its seqnum keys every other section, then the other sections
        /// stamped with that seqnum, and the notes, all in one transaction that any error rolls
        /// back. Perpetual deductions are written only with UpdatePerpetual set, and the
        /// year-to-date rows only with UpdatePayHistory set.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation operation = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList results = new OperationResponseList(operation, skipValidation, this);
            if (!skipValidation)
            {
                results.Validation = this.GetDataValidator().Validate(operation);
            }

            if (!results.IsError)
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        results.AddResults(this.Personnel.Save(true));
                        int seqNum = this.Personnel.SeqNum;
                        if (!results.IsError && this.PersonnelExtra != null)
                        {
                            this.PersonnelExtra.SeqNum = seqNum;
                            results.AddResults(this.PersonnelExtra.Save(true));
                        }
                        if (!results.IsError && this.PersonnelDate != null)
                        {
                            this.PersonnelDate.SeqNum = seqNum;
                            results.AddResults(this.PersonnelDate.Save(true));
                        }
                        if (!results.IsError && this.PersonnelMulti != null)
                        {
                            this.PersonnelMulti.PerSeqNum = seqNum;
                            results.AddResults(this.PersonnelMulti.Save(true));
                        }
                        if (!results.IsError && this.LocalWithholding != null)
                        {
                            this.LocalWithholding.PerSeqNum = seqNum;
                            results.AddResults(this.LocalWithholding.Save(true));
                        }
                        foreach (Common.PersonnelState state in this.StateWithholdings)
                        {
                            state.PerSeqNum = seqNum;
                            if (!results.IsError) results.AddResults(state.Save(true));
                        }
                        foreach (Model.Common.Deductions ded in this.PersonalDeductions)
                        {
                            ded.PerSeqNum = seqNum;
                            if (!results.IsError) results.AddResults(ded.Save(true));
                        }
                        if (this.UpdatePerpetual)
                        {
                            foreach (Model.Common.Perpetual ded in this.PerpetualDeductions)
                            {
                                if (!results.IsError) results.AddResults(ded.Save(true));
                            }
                        }
                        if (this.UpdatePayHistory)
                        {
                            foreach (Common.PersonnelYTD ytd in this.PersonnelYTDs)
                            {
                                ytd.PerSeqNum = seqNum;
                                if (!results.IsError) results.AddResults(ytd.Save(true));
                            }
                        }
                        if (!results.IsError && this.PersonnelNotes != null)
                        {
                            results.AddResults(this.PersonnelNotes.Save(true));
                        }

                        if (!results.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e, "Save EmployeeInfo");
                        results.AddResult("Save", e);
                        Database.DbLogon.RollBack(command);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Deletes the notes, deductions, withholdings, year-to-date rows and the extra, date and
        /// multi sections, then Personnel last, in one transaction that any error rolls back. Pay
        /// history is kept.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                results.Validation = this.GetDataValidator().Validate(ModelOperation.Delete);
            }

            if (!results.IsError && this.ExistsInDatabase)
            {
                List<IModel> sections = new List<IModel>();
                if (this.PersonnelNotes != null) sections.Add(this.PersonnelNotes);
                sections.AddRange(this.PerpetualDeductions);
                sections.AddRange(this.PersonalDeductions);
                sections.AddRange(this.StateWithholdings);
                sections.AddRange(this.PersonnelYTDs);
                if (this.LocalWithholding != null) sections.Add(this.LocalWithholding);
                if (this.PersonnelMulti != null) sections.Add(this.PersonnelMulti);
                if (this.PersonnelDate != null) sections.Add(this.PersonnelDate);
                if (this.PersonnelExtra != null) sections.Add(this.PersonnelExtra);
                sections.Add(this.Personnel);

                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        foreach (IModel section in sections)
                        {
                            if (section.ExistsInDatabase && !results.IsError)
                            {
                                results.AddResults(section.Delete(true));
                            }
                        }

                        if (!results.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e, "Delete EmployeeInfo");
                        results.AddResult("Delete", e);
                        Database.DbLogon.RollBack(command);
                    }
                }
            }

            return results;
        }

        #endregion AbstractComposite_Model Implementation
    }
}
