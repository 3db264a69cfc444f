/*
 * Builds one employee's payroll record by loading the stored record for a prepared entry's pay
 * date and personnel number. It then lays the prepared earnings, deductions, taxable earnings
 * bases and leave hours over that record's employee. The object returned is the loaded record with
 * those values changed.
 */
using Zenlavo.BusinessLogic.Payroll.PreparePay;
using Zenlavo.Logging;
using Zenlavo.Model.Composite;

namespace Zenlavo.Repositories
{
    public class EmployeePayrollRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EmployeePayrollRepository).FullName);

        public EmployeePayrollRepository() { }

        #region 'GET'

        public EmployeePayroll Get(PreparePayroll preparePayroll)
        {
            // The loaded record decides which employee object is changed; every assignment below
            // replaces the value it was loaded with.
            var employeePayroll = EmployeePayroll.Get(preparePayroll.PayDate, preparePayroll.PersonnelSeqNum);
            // Earnings and miscellaneous deductions go in through setter methods, while the gross,
            // federal, FICA, state and local bases and the hour totals are plain assignments.
            employeePayroll.Employee.SetEarnings(preparePayroll.Earnings);
            employeePayroll.Employee.SetMiscDeductions(preparePayroll.MiscDeductions);

            employeePayroll.Employee.GrossEarnings = preparePayroll.Gross;
            employeePayroll.Employee.FederalEarnings = preparePayroll.FederalEarnings;
            employeePayroll.Employee.FICAEarnings = preparePayroll.FicaEarnings;
            employeePayroll.Employee.TotalStateEarnings = preparePayroll.TotalStateEarnings;
            employeePayroll.Employee.LocalEarnings = preparePayroll.LocalEarnings;
            employeePayroll.Employee.SalaryHours = preparePayroll.SalaryHours;
            employeePayroll.Employee.SickTime = preparePayroll.SickTime;
            employeePayroll.Employee.VacationTime = preparePayroll.VacationTime;
            employeePayroll.Employee.HolidayTime = preparePayroll.HolidayTime;
            employeePayroll.Employee.OtherLeaveTime = preparePayroll.OtherLeave;
            var isYTDAdjustment = preparePayroll.isYTDAdjustment;
            var accountNum = preparePayroll.AdjustmentAccountCode;

            return employeePayroll;
        }

        #endregion
    }
}
