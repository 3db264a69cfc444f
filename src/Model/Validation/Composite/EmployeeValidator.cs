/*
 * Checks an employee composite before Insert, Update or Save against rules that depend on the
 * country code in the system configuration, and refuses Delete for an employee with pay history.
 * Canada requires an estimated annual pay for salaried and commissioned staff, and a valid union
 * dues account for employees of tax type Employee. Australia and New Zealand require a
 * superannuation supplier that can be loaded. The United States requires at least one state
 * withholding table. Every country requires a department. Base results come last.
 */
using System;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Validation.Composite
{
    public class EmployeeValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Employee _employee;

        public EmployeeValidator(Employee employee) :
            base(employee)
        {
            this._employee = employee;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _employee);
            
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
				// The two Canadian checks are independent, so one employee can collect both
				// results.
				if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
				{
                    if (_employee.Personnel.PayTypeEnum == EmployeePayType.SalaryAndCommissioned && _employee.PersonnelExtra.EstAnnualPay <= 0)
						validationResults.AddResult("EstAnnualPay","Commission based employees must have a value for Estimated Annual Pay");					


                    if (_employee.TaxType== EmployeeTaxType.Employee && !ChtActs.IsActCodeValid(_employee.UnionDuesAccountCode))
						validationResults.AddResult("UnionDuesAccountCode", "Employee with invalid Union Account Code");
				}
                

                // The supplier is looked up only when SupplSeqNum is positive. Zero or a negative
                // value means none is assigned, and that is reported instead.
                if (_employee.TaxType == EmployeeTaxType.Employee && Utilities.Inlist(DbLogon.SystemConfiguration.CommonSettings.CountryCode, Country.Australia, Country.NewZealand))
                {
                    if (_employee.Personnel.SupplSeqNum <= 0)
                        validationResults.AddResult("UnionDuesAccountCode", "This employee has not been assigned a Superannuation Fund.");
                    else
                    {
                        // A null return from Supplier.Get means no supplier matched the stored
                        // sequence number.
                        if (Supplier.Get(_employee.Personnel.SupplSeqNum) == null)
                            validationResults.AddResult("UnionDuesAccountCode", "Could not find supplier associate with the provided supplierseqnum");
                    }
                }

                if (_employee.TaxType == EmployeeTaxType.Employee && Utilities.Inlist(DbLogon.SystemConfiguration.CommonSettings.CountryCode, Country.UnitedStates))
                {
                    if (_employee.AssignedStateTaxRates.Count <= 0)
                        validationResults.AddResult("UnionDuesAccountCode", "This employee has not been assigned a State Withholding Table");
                }
				
				
				// A DepartmentSeqNum of zero counts as unassigned, whatever the country.
				if (_employee.DepartmentSeqNum == 0)
					validationResults.AddResult("PersonnelDept", "This employee has not been assigned a Department");				
			}
            else
            {
                if (operation == ModelOperation.Delete)
                {
                    if (_employee.HasPayHistory())
                        validationResults.AddResult("HasPayHistory", "This employee has Pay history");
                }
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
