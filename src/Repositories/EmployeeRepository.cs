/*
 * Reads, saves, deletes and searches employees by passing each call to the Employee model's own
 * static or instance methods. The search turns personnel matches into full employee records.
 * Payroll totals are saved through the employee held by a payroll record.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenlavo.Logging;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common;

namespace Zenlavo.Repositories
{
    public class EmployeeRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EmployeeRepository).FullName);

        public EmployeeRepository() { }

        #region 'GET'

        /// <summary>
        /// Delete and Save both pass false to the model; what that flag does is decided inside
        /// Employee.
        /// </summary>
        public OperationResponseList Delete(Employee employee)
        {
            return employee.Delete(false);
        }
        public List<Employee> GetList(int personnelSeqNum)
        {
            return Employee.GetList();
        }
        public Employee Get(int personnelSeqNum)
        {
            return Employee.Get(personnelSeqNum);
        }


        #endregion

        #region 'SAVE'
        public OperationResponseList Save(Employee employee)
        {
            return employee.Save(false);
        }

        #endregion

        #region 'SEARCH'

        /// <summary>
        /// Runs the personnel search, then loads each match again as an Employee by its sequence
        /// number. N matches mean N more loads, the order follows the personnel results, and an
        /// empty search gives an empty list.
        /// </summary>
        public List<Employee> Search(PersonnelFind personnelFind)
        {
            List<Employee> employees = new List<Employee>();

            foreach (Personnel _personnel in Personnel.Get(personnelFind))
            {
                employees.Add(Employee.Get(_personnel.SeqNum));
            }

            return employees;
        }

        #endregion

        #region 'Special Operations'

        /// <summary>
        /// Takes the pay date and tax rate group from the payroll record, so callers supply only
        /// the totals and the year-to-date adjustment choice and account code.
        /// </summary>
        public OperationResponseList SavePayrollInformation(IPayrollTotals payrollTotals, IEmployeePayroll employeePayroll, bool isYTDAdjustment, string ytdAdjustmentAccountCode)
        {
            return employeePayroll.Employee.SavePayrollInformation(payrollTotals, employeePayroll.PayDate, employeePayroll.TaxRateGroup, isYTDAdjustment, ytdAdjustmentAccountCode);
        }

        public bool Refresh(IEmployee employee)
        {
            return employee.Refresh();
        }

        #endregion
    }
}
