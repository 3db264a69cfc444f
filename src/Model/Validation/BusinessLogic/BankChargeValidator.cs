/*
 * Validates a bank charge before it is inserted, updated or saved. The charge date must be
 * present, outside a closed GL period and accepted by the check-register month rule, and the
 * charge amount must equal the sum of its payable details. Each problem is added to one
 * ValidationResultList as a field and message pair, and the base validator's results are appended
 * before the list is returned.
 */
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.BusinessLogic.Accounting.GeneralLedger;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class BankChargeValidator : AbstractDataValidator
    {
        private BankCharge _bankCharge;

        public BankChargeValidator(BankCharge bankCharge) 
            : base(bankCharge)
        {
            this._bankCharge = bankCharge;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _bankCharge);

            // Other operations, such as Delete, skip these checks and get only the base
            // validation.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_bankCharge.Parameters.BankChargeDate == null)
                {
                    results.AddResult("BankChargeDate", "BankChargeDate is null");
                }
                else
                {
                    if (Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(_bankCharge.Parameters.BankChargeDate))
                    {
                        results.AddResult("BankChargeDate", "Cannot have a date in a closed GL period");
                    }
                    // FutureDateOk is passed through, so the register-month rule can accept a
                    // future date when the caller allows it.
                    if(CheckWriting.CheckRegisterMonthOk(_bankCharge.Parameters.BankChargeDate, _bankCharge.Parameters.FutureDateOk) == false)
                    {
                        results.AddResult("BankChargeDate", "Bank Charge cannot be in the future");
                    }
                }

                double taDebitTotal = 0;

                for (int i = 0; i < _bankCharge.Parameters.PayableDetails.Count; i++)
                {
                    // Each detail is rounded before it is added, and the total is rounded again,
                    // so rounded figures are compared rather than raw doubles. With no details the
                    // total is 0, so any nonzero Amount fails.
                    taDebitTotal += _bankCharge.Parameters.PayableDetails[i].Amount.Round();
                }

                if(taDebitTotal.Round() != _bankCharge.Parameters.Amount.Round())
                {
                    results.AddResult("Amount", "Amount must equal the sum of detail amounts");
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
