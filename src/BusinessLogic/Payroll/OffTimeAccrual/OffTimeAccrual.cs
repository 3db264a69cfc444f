/*
 * Resets employees' yearly leave balances for four categories from parameter sets read out of
 * payroll settings: index 0 is sick, 1 vacation, 2 holiday and 3 other. UpdateOffTimeYearStart
 * stores the year and calls SetAccruedLeaveTime, which may first clear the four Updated flags of
 * each batch-eligible employee and then runs ResetAccrualValues. That method gives each selected
 * employee a lookahead date based on pay cycle, passes it through the four Process methods in
 * index order, and saves the employee. The Updated flags are the state shared between runs:
 * anniversary-based processing skips a category marked updated until the flags are cleared again.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace  Zenlavo.BusinessLogic.Payroll.OffTimeAccrual
{
    public class OffTimeAccrual
    {
        private OffTimeAccrual()
        {
        }

        /// <summary>
        /// The only public constructor. Every settings read and every personnel query or save in
        /// this class goes through the stored context.
        /// </summary>
        public OffTimeAccrual(IPayrollDBContext payrollDBContext)
            : this()
        {
            _payrollDBContext = payrollDBContext;
        }

        private IPayrollDBContext _payrollDBContext { get; set; }

        /// <summary>
        /// Does nothing unless at least one category is enabled and year is positive. Otherwise it
        /// records the year in payroll settings and recalculates balances.
        /// </summary>
        public void UpdateOffTimeYearStart(int year, int personnelSeqNum, bool canResetAccrualFlags)
        {
            List<OffTimeAccrualParameters> otaParameters = RetrieveLeaveTimeParameters();
            // IsAccrualActive reads entries 0 to 3 directly, so the parameter list must already
            // hold at least four entries here.
            if (IsAccrualActive(otaParameters))
            {
                if (year > 0)
                {
                    UpdatePayrollYearStart(year);
                    SetAccruedLeaveTime(year, personnelSeqNum, canResetAccrualFlags);
                }
            }
        }

        private void UpdatePayrollYearStart(int year)
        {
            _payrollDBContext.SystemConfiguration.PayrollSettings.UpdateLeaveParametersYear = year;
        }

        /// <summary>
        /// Public entry that skips the enabled and year checks of UpdateOffTimeYearStart. It throws
        /// when no parameters come back.
        /// </summary>
        public void SetAccruedLeaveTime(int payrollYear, int personnelSeqNum, bool canResetAccrualFlags)
        {
            List<OffTimeAccrualParameters> otaParameters = RetrieveLeaveTimeParameters();
            if (otaParameters.Count == 0)
            {
                throw new Exception("Unable to retrieve off time accrual parameters.");
            }

            // Flags are cleared before balances are recalculated because anniversary-based
            // categories are only processed while their Updated flag is false, and an accrual
            // category whose flag is false is zeroed rather than capped.
            if (canResetAccrualFlags)
            {
                ResetAccrualUpdatedFlagsToFalse(payrollYear);
            }

            ResetAccrualValues(personnelSeqNum, payrollYear, otaParameters);
        }

        private List<OffTimeAccrualParameters> RetrieveLeaveTimeParameters()
        {
            return _payrollDBContext.SystemConfiguration.PayrollSettings.LeaveParametersUpdateLeaveParameters;
        }

        private bool IsAccrualActive(List<OffTimeAccrualParameters> otaParameters)
        {
            return (otaParameters[0].IsEnabled || otaParameters[1].IsEnabled ||
                    otaParameters[2].IsEnabled || otaParameters[3].IsEnabled);
        }

        private void ResetAccrualUpdatedFlagsToFalse(int payrollYear)
        {
            // Collects the result of each save, so that a failure anywhere raises a single
            // exception after every employee has been tried.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, typeof(Zenlavo.Core.Api.SchedulePro.Personnel));
            foreach (Zenlavo.Model.Common.Personnel personnel in GetPersonnelToResetAccrualFlags())
            {
                // Stamps the year and clears all four flags, so each category becomes eligible
                // again on the next balance run.
                personnel.PTO_Year = payrollYear;
                personnel.SickUpdated = false;
                personnel.VacationUpdated = false;
                personnel.HolidayUpdated = false;
                personnel.OtherUpdated = false;
                response.AddResults(personnel.Save(false));
            }
            if (response.IsError) throw new Exception("Unable to reset accrual values.");
        }

        private List<Zenlavo.Model.Common.Personnel> GetPersonnelToResetAccrualFlags()
        {
            // Only active employees of the Employee tax type who allow batch updates have their
            // flags cleared.
            PersonnelFind personnelFind = new PersonnelFind()
            {
                TaxType = Zenlavo.Model.Flags.EmployeeTaxType.Employee,
                IsActive = true,
                CanBatchPTOUpdate = true,
            };

            return _payrollDBContext.PersonnelRepository.Get(personnelFind);
        }

        private List<Zenlavo.Model.Common.Personnel> GetPersonnelToSetAccrualValues(int personnelSeqNum, int payrollYear)
        {
            return _payrollDBContext.PersonnelRepository.GetPersonnelToResetAccrualValues(personnelSeqNum, payrollYear);
        }

        private void ResetAccrualValues(int personnelSeqNum, int taxYear, List<OffTimeAccrualParameters> otaParameters)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, typeof(Zenlavo.Core.Api.SchedulePro.Personnel));
            // Each employee the repository returns for this sequence number and year is processed
            // and saved in turn.
            foreach (Zenlavo.Model.Common.Personnel personnel in _payrollDBContext.PersonnelRepository.GetPersonnelToResetAccrualValues(personnelSeqNum, taxYear))
            {
                // Calculate the date this update will affect.

                int daysToAdd;

                // Picks a lookahead of roughly one pay period. Any cycle not listed here is
                // treated as weekly.
                switch (personnel.PayCycleEnum)
                {
                    case Zenlavo.Model.Flags.PayCycle.Weekly:
                        daysToAdd = 7;
                        break;

                    case Zenlavo.Model.Flags.PayCycle.BiWeekly:
                        daysToAdd = 14;
                        break;

                    case Zenlavo.Model.Flags.PayCycle.SemiMonthly:
                        daysToAdd = 16;
                        break;

                    case Zenlavo.Model.Flags.PayCycle.Monthly:
                        daysToAdd = 31;
                        break;

                    case Zenlavo.Model.Flags.PayCycle.Quarterly:
                        daysToAdd = 92;
                        break;

                    default:
                        daysToAdd = 7;
                        break;
                }

                // For example, a monthly employee processed on day D gets D plus 31 days. An
                // anniversary-based category then applies once its anniversary in the parameter
                // year falls on or before that date.
                Date adjustedHireDate = new Date(DateTime.Now.AddDays(daysToAdd));

                // Parameter entries are matched to categories by position, so the list order must
                // stay sick, vacation, holiday, other.
                ProcessSickTime(otaParameters[0], personnel, adjustedHireDate);
                ProcessVacationTime(otaParameters[1], personnel, adjustedHireDate);
                ProcessHolidayTime(otaParameters[2], personnel, adjustedHireDate);
                ProcessOtherTime(otaParameters[3], personnel, adjustedHireDate);

                // Every processed employee is saved, whether or not any category changed.
                response.AddResults(_payrollDBContext.PersonnelRepository.Save(personnel));
            }
            if (response.IsError) throw new Exception("Unable to set accrual values.");
        }

        /// <summary>
        /// The hire anniversary in the parameter year, on the month's last day when that year has
        /// no such day (a Feb 29 hire in a non-leap year); null with no hire date.
        /// </summary>
        private static Date YearlyStartDate(OffTimeAccrualParameters parameters, Zenlavo.Model.Common.Personnel personnel)
        {
            if (personnel.HireDate == null)
            {
                return null;
            }
            // The year comes from the category's PayrollYear, not from the clock or from the year
            // argument of the public methods.
            int year = parameters.PayrollYear.Year;
            return new Date(year, personnel.HireDate.Month, Math.Min(personnel.HireDate.Day, DateTime.DaysInMonth(year, personnel.HireDate.Month)));
        }

        private void ProcessSickTime(OffTimeAccrualParameters sickTimeParameters, Zenlavo.Model.Common.Personnel personnel, Date adjustedHireDate)
        {
            Date yearlyStartDate = YearlyStartDate(sickTimeParameters, personnel);
            // Period 1 processes on every run while enabled. Period 2 requires a hire date, its
            // anniversary on or before the lookahead date, and SickUpdated still false. Any other
            // period value skips sick time.
            if (sickTimeParameters.IsEnabled && (sickTimeParameters.YearlyPeriod == 1 || (sickTimeParameters.YearlyPeriod == 2 && yearlyStartDate != null && adjustedHireDate >= yearlyStartDate && personnel.SickUpdated == false)))
            {
                if (sickTimeParameters.Accrual > 0)
                {
                    // Rollover limit in hours: for example, 3 days at 7.5 hours per day gives
                    // 22.5.
                    double rollOverHourValue = MathHelper.Round(sickTimeParameters.RollOverDays * sickTimeParameters.WorkDayHours, 2);
                    // Because period 2 requires SickUpdated to be false, this capping path is
                    // reached only under period 1, after an earlier run set the flag.
                    if (personnel.SickUpdated)
                    {
                        if (personnel.Rem_Sick_Time > rollOverHourValue)
                        {
                            personnel.Rem_Sick_Time = rollOverHourValue;
                        }
                    }
                    else
                    {
                        // First pass for the year: zeroes Sick_Time and SickAccrual and marks the
                        // category done.
                        personnel.Sick_Time = 0;
                        personnel.SickAccrual = 0;
                        personnel.SickUpdated = true;
                    }
                }
                else
                {
                    // Without accrual the new balance is granted up front. A negative remainder
                    // counts as 0, the remainder is converted to days and capped at RollOverDays,
                    // then DaysPerYear is added and the total is converted back to hours. For
                    // example, 20 hours at 8 hours a day is 2.5 days, capped at 2; adding 5 days
                    // per year gives 7 days, or 56 hours.
                    if (personnel.Rem_Sick_Time < 0)
                    {
                        personnel.Rem_Sick_Time = 0;
                    }

                    double rollOverHour = MathHelper.Round(personnel.Rem_Sick_Time / sickTimeParameters.WorkDayHours, 2);
                    if (rollOverHour > sickTimeParameters.RollOverDays)
                    {
                        rollOverHour = sickTimeParameters.RollOverDays;
                    }

                    personnel.Rem_Sick_Time = MathHelper.Round((sickTimeParameters.DaysPerYear + rollOverHour) * sickTimeParameters.WorkDayHours, 2);
                    personnel.Sick_Time = 0;
                    personnel.SickUpdated = true;
                }

                }
        }

        private void ProcessVacationTime(OffTimeAccrualParameters vacationTimeParameters, Zenlavo.Model.Common.Personnel personnel, Date adjustedHireDate)
        {
            Date yearlyStartDate = YearlyStartDate(vacationTimeParameters, personnel);
            // Same eligibility pattern as sick time, using VacationUpdated.
            if (vacationTimeParameters.IsEnabled && (vacationTimeParameters.YearlyPeriod == 1 || (vacationTimeParameters.YearlyPeriod == 2 && adjustedHireDate >= yearlyStartDate && personnel.VacationUpdated == false)))
            {
                // Starts from 0, so an employee with no hire date or no matching matrix row ends
                // with no remaining vacation and nothing carried over.
                personnel.Rem_Vacation_Tim = 0;

                if (personnel.HireDate != null)
                {
                    double limit, days;
                    TimeSpan ts = DateTime.UtcNow - personnel.HireDate.ToDateTime();
                    // Whole years of service, truncated: 1,800 days divided by 365.2425 is about
                    // 4.93, giving 4.
                    double numOfYears = (int)(ts.TotalDays / 365.2425);

                    // Scans rows 9 down to 0, so the matrix needs ten rows. Rows with limit 0 are
                    // ignored, and the first row whose limit is strictly below the years of
                    // service sets the balance. For example, with limits 1, 3 and 5 in rows 0 to 2
                    // and zeros above, 4 years matches limit 3, and exactly 5 years still matches
                    // 3.
                    for (int row = 9; row >= 0; row--)
                    {
                        limit = vacationTimeParameters.VacationMatrix[row].Item1;
                        days = vacationTimeParameters.VacationMatrix[row].Item2;
                        if (limit > 0 && numOfYears > limit)
                        {
                            personnel.Rem_Vacation_Tim = days;
                            break;
                        }
                    }
                }

                personnel.Vacation_Time = 0;
                personnel.VacationUpdated = true;
            }

        }

        private void ProcessHolidayTime(OffTimeAccrualParameters holidayTimeParameters, Zenlavo.Model.Common.Personnel personnel, Date adjustedHireDate)
        {
            Date yearlyStartDate = YearlyStartDate(holidayTimeParameters, personnel);
            if (holidayTimeParameters.IsEnabled && (holidayTimeParameters.YearlyPeriod == 1 || (holidayTimeParameters.YearlyPeriod == 2 && adjustedHireDate >= yearlyStartDate && personnel.HolidayUpdated == false)))
            {
                // The holiday balance is replaced by the yearly allowance, with nothing carried
                // over from the previous balance.
                personnel.Rem_Holiday_Time = holidayTimeParameters.DaysPerYear;
                personnel.Holiday_Time = 0;
                personnel.HolidayUpdated = true;
            }
        }

        private void ProcessOtherTime(OffTimeAccrualParameters otherTimeParameters, Zenlavo.Model.Common.Personnel personnel, Date adjustedHireDate)
        {
            Date yearlyStartDate = YearlyStartDate(otherTimeParameters, personnel);
            if (otherTimeParameters.IsEnabled && (otherTimeParameters.YearlyPeriod == 1 || (otherTimeParameters.YearlyPeriod == 2 && adjustedHireDate >= yearlyStartDate && personnel.OtherUpdated == false)))
            {
                // Follows sick time, but RollOverDays and DaysPerYear are applied directly,
                // without converting through WorkDayHours.
                if (otherTimeParameters.Accrual > 0)
                {
                    if (personnel.OtherUpdated)
                    {
                        if (personnel.Rem_Other_Leave > otherTimeParameters.RollOverDays)
                        {
                            personnel.Rem_Other_Leave = otherTimeParameters.RollOverDays;
                        }
                    }
                    else
                    {
                        personnel.Other_Leave = 0;
                        personnel.OtherAccrual = 0;
                        personnel.OtherUpdated = true;
                    }
                }
                else
                {
                    // For example, a remainder of 7 is capped at a rollover of 3, and a yearly
                    // allowance of 2 then gives 5.
                    if (personnel.Rem_Other_Leave < 0)
                    {
                        personnel.Rem_Other_Leave = 0;
                    }
                    if (personnel.Rem_Other_Leave > otherTimeParameters.RollOverDays)
                    {
                        personnel.Rem_Other_Leave = otherTimeParameters.RollOverDays;
                    }
                    personnel.Rem_Other_Leave = MathHelper.Round(otherTimeParameters.DaysPerYear + personnel.Rem_Other_Leave, 2);
                    personnel.Other_Leave = 0;
                    personnel.OtherUpdated = true;
                }
            }
        }

        /// <summary>
        /// Saves each wrapper with the given validation flag. The returned response lists are
        /// discarded.
        /// </summary>
        private void SaveAccruedTimeChanges(List<EmployeeOffTime> employeeOffTimeList, bool skipValidation)
        {
            foreach (EmployeeOffTime employee in employeeOffTimeList)
            {
                employee.Save(skipValidation);
            }
        }
    }
}
