using System;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    /// <summary>
    /// Checks finance charge parameters on insert, update and save. Dates may be no more than 30
    /// days in the future, the GL post date must not fall in a closed period, and the percent must
    /// not be negative.
    /// </summary>
    public class FinanceChargeValidator : AbstractDataValidator
    {
        private FinanceChargeParameters _fcp;

        public FinanceChargeValidator(FinanceChargeParameters inFCP)
            : base(inFCP)
        {
            this._fcp = inFCP;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            var results = new ValidationResultList(operation, this._fcp);

            if (Utilities.Inlist(operation, new object[] 
            { 
                ModelOperation.Insert
                , ModelOperation.Update
                , ModelOperation.Save
            }))
            { 
                //GL Date should be within 30 days of today and not in a closed period
                if (this._fcp.GeneralLedgerPostDate != null)
                {
                    //Check if GL Post date is in a closed period
                    bool period = Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(this._fcp.GeneralLedgerPostDate);

                    // A closed-period failure and a too-far-ahead failure can both be added under
                    // the same key, and both messages are then shown.
                    if (period)
                    {
                        results.AddResult("GeneralLedgerPostDate", "Cannot have a date in a closed GL period");
                    }

                    System.DateTime now = System.DateTime.Today;
                    DateTime postDate = this._fcp.GeneralLedgerPostDate.ToDateTime();
                    // Only future dates are limited. Any past date passes this check. For example,
                    // today plus 31 days fails, while today plus 30 days passes.
                    if (postDate >= now)
                    {
                        var ts = postDate - now;

                        if (ts.TotalDays > 30)
                        {
                            results.AddResult("GeneralLedgerPostDate", "GL Post Date cannot be greater than 30 days from today");
                        }
                    }
                }

                //Stmt date should be within 30 days of today
                if (this._fcp.StatementDate != null)
                {
                    System.DateTime now = System.DateTime.Today;
                    DateTime stmtDate = this._fcp.StatementDate.ToDateTime();
                    if (stmtDate >= now)
                    {
                        var ts = stmtDate - now;

                        if (ts.TotalDays > 30)
                        {
                            results.AddResult("StatementDate", "Statement Date cannot be greater than 30 days from today");
                        }
                    }
                }

                //Finance Charge date should be within 30 days of today
                if (this._fcp.FinanceChargeDate != null)
                {
                    System.DateTime now = System.DateTime.Today;
                    DateTime fcDate = this._fcp.FinanceChargeDate.ToDateTime();
                    if (fcDate >= now)
                    {
                        var ts = fcDate - now;

                        if (ts.TotalDays > 30)
                        {
                            results.AddResult("FinanceChargeDate", "Finance Charge Date cannot be greater than 30 days from today");
                        }
                    }
                }

                //FC Percent should be >= 0; mainly bulletproofing since this can come from the DB as a negative
                if (this._fcp.FinanceChargePercent < 0)
                {
                    results.AddResult("FinanceChargePercent", "Finance Charge Percent cannot be less than zero");
                }

                
            }
            else
            { 
                //Other operations (Cut, Load, Delete, etc) should bypass special validation
            }
            
            //validate child data
            results.AddResults(base.Validate(operation));

            return results;
        }
    }
}
