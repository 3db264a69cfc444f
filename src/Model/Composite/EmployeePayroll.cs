using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.Model.Composite {
    /// <summary>
    /// This is a composite that aggregates all of the data that is
    /// needed for generating a payroll.
    /// </summary>
    public class EmployeePayroll: IEmployeePayroll {
        /// <summary>
        /// Private instantiation
        /// </summary>
        private EmployeePayroll() {
            // Defaults leave the tax group, local rate and employee null; only the parameterised
            // Get fills them.
            PayDate = new Date();
            TaxRateGroup = null;
            FederalTaxRate = new TaxRates();
            StateTaxRates = new List<TaxRates>();
            LocalTaxRate = null;
            Employee = null;
            Country = Country.NoCountrySelected;
        }

        /// <summary>
        /// The pay date
        /// </summary>
        public Date PayDate { get; set; }

        /// <summary>
        /// The tax rate group for the employee
        /// </summary>
        public ITaxRateGroup TaxRateGroup { get; set; }

        /// <summary>
        /// The federal tax rate
        /// </summary>
        public TaxRates FederalTaxRate { get; set; }

        /// <summary>
        /// The employee state tax rates
        /// </summary>
        public List<TaxRates> StateTaxRates { get; set; }

        /// <summary>
        /// The local tax rate
        /// </summary>
        public TaxRates LocalTaxRate { get; set; }

        /// <summary>
        /// The information about the employee
        /// </summary>
        public IEmployee Employee { get; set; }

        /// <summary>
        /// The country payroll is run in
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Instantiate a payroll
        /// </summary>
        /// <returns>The payroll</returns>
        public static EmployeePayroll Get() {
            return new EmployeePayroll();
        }

        /// <summary>
        /// Populate a payroll
        /// </summary>
        /// <param name="payDate"></param>
        /// <param name="employeeSeqNum"></param>
        /// <returns></returns>
        public static EmployeePayroll Get(Date payDate, int employeeSeqNum) {
            // Order matters: Country and Employee must be set before the federal and state rate
            // lookups that take them.
            EmployeePayroll retVal = new EmployeePayroll();

            // Set the pay date
            retVal.PayDate = payDate;

            // Set the tax rate group
            retVal.TaxRateGroup
                = Zenlavo.Model.Composite.TaxRateGroup.Get(employeeSeqNum);

            // Set the country
            retVal.Country = DbLogon.SystemConfiguration.CommonSettings.CountryCode;

            // Set the employee
            retVal.Employee = Zenlavo.Model.Composite.Employee.Get(employeeSeqNum);

            // Set the Federal Tax Rate
            retVal.FederalTaxRate
                = TaxRates.GetFederalTaxRate(retVal.Country, retVal.Employee);

            // Set the state tax rate
            retVal.StateTaxRates
                = TaxRates.GetStateTaxRates(retVal.Country, retVal.Employee);

            // Set the local tax rate, if it has one
            if (retVal.Employee.AssignedLocalTaxRate != null
                && retVal.Employee.AssignedLocalTaxRate.Method > 0) {
                retVal.LocalTaxRate = TaxRates.GetBySubstCode
                    (retVal.Employee.AssignedLocalTaxRate.State_Subst);
            }

            return retVal;
        }
    }
}
