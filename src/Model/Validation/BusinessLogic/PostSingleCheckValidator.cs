/*
 * Validates posting of a single check for insert, update or save. The supplier and payee must be
 * given, and the supplier must be active. The check date must be outside a closed GL period,
 * inside the date range a checking account reports for the check number, and accepted by the
 * register-month rule. The amount must not be negative. Base validation results are appended at
 * the end.
 */
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.BusinessLogic.Accounting.GeneralLedger;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class PostSingleCheckValidator : AbstractDataValidator
    {
        private BankingPostSingleCheck _bpsc;

        public PostSingleCheckValidator(BankingPostSingleCheck inBPSC)
            : base(inBPSC)
        { 
            this._bpsc = inBPSC; 
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _bpsc);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (String.IsNullOrEmpty(_bpsc.Parameters.Supplier))
                {
                    results.AddResult("Supplier", "Supplier cannot be blank");
                }
                // A blank supplier is still passed to SupplierActive.
                if(!Supplier.SupplierActive(_bpsc.Parameters.Supplier))
                {
                    results.AddResult("Supplier", "Supplier cannot be inactive");
                }
                if(String.IsNullOrEmpty(_bpsc.Parameters.Payee))
                {
                    results.AddResult("Payee", "Payee cannot be blank");
                }

                if (Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(_bpsc.Parameters.CheckDate))
                {
                    results.AddResult("CheckDate", "Cannot have a date in a closed GL period");
                }


                // A new CheckingAccount is created to look up the valid date range for this check
                // number.
                var accountObj = new CheckingAccount();
                ValueRange<Date> checkDateRange = accountObj.GetCheckDateRangeForCheckRun(_bpsc.Parameters.CheckNumber);
                // The check date and both range ends are converted to DateTime so the range test
                // compares them directly.
                DateTime postingDateTime = _bpsc.Parameters.CheckDate.ToDateTime();
                DateTime validCheckDateRangeFrom = checkDateRange.From.ToDateTime();
                DateTime validCheckDateRangeTo = checkDateRange.To.ToDateTime();

                    // Both ends are inclusive, so a date equal to From or To passes.
                    if (!(postingDateTime >= validCheckDateRangeFrom && postingDateTime <= validCheckDateRangeTo))
                {
                    results.AddResult("CheckDate", "Not a valid date of this check number");
                }
                else if (!CheckWriting.CheckRegisterMonthOk(_bpsc.Parameters.CheckDate, _bpsc.Parameters.FutureDateOk))
                {
                    results.AddResult("CheckDate", "Check date cannot be in the future");
                }

                // Zero is allowed; only negative amounts fail.
                if (_bpsc.Parameters.Amount < 0)
                {
                    results.AddResult("Amount", "Check amount cannot be less than zero");
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
