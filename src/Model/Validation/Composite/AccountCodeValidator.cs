/*
 * Validates an account code composite for a model operation. It binds a result list to the
 * operation and the account code, adds no checks of its own in either branch, and returns that
 * list with whatever the base validator reports appended to it.
 */
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class AccountCodeValidator :  AbstractDataValidator
    {
        private Zenlavo.Model.Composite.AccountCode _accountCode;

        public AccountCodeValidator(Zenlavo.Model.Composite.AccountCode accountCode) :
            base(accountCode)
        {
            this._accountCode = accountCode;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, this._accountCode);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {

            }
            else
            {

            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
