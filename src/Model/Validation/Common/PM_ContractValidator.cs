/*
 * Checks a PM_Contract's expiration date before it is written, then appends whatever the base
 * validator reports for the same operation.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Validation.Common
{
    public class PM_ContractValidator : AbstractDataValidator
    {
        private PM_Contract _pm_Contract;

        public PM_ContractValidator(PM_Contract pm_Contract)
            : base(pm_Contract) 
        {
            _pm_Contract = pm_Contract;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _pm_Contract);

            // The date rules run only when the operation is Insert, Update or Save. Other
            // operations go straight to the base checks.
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_pm_Contract.ExpirationDate == null)
                {
                    validationResults.AddResult("ExpirationDate", "No date provided (Contract)");
                }
                else if (_pm_Contract.ExpirationDate < Date.Now)
                {
                    validationResults.AddResult("ExpirationDate", "Date must be greater than today");
                }
            }

            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
