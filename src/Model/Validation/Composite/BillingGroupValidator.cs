/*
 * Validates a BillingGroup by returning an empty result list tagged with the operation and model.
 * It never calls base.Validate, so child validators added through AddValidator are not run.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class BillingGroupValidator : AbstractDataValidator
    {
        private BillingGroup _billingGroup;

        public BillingGroupValidator(BillingGroup billingGroup)
            : base(billingGroup)
        {
            this._billingGroup = billingGroup;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            return new ValidationResultList(operation, this._billingGroup);
        }
    }
}
