/*
 * Validates a customer composite for a model operation. It creates a result list bound to the
 * operation and the customer composite, adds nothing of its own for Insert, Update, Save or any
 * other operation, and returns it with base validation results appended.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Validation.Composite
{
    public class CustomerCompositeValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.CustomerComposite _customerComposite;
        
        public CustomerCompositeValidator(Zenlavo.Model.Composite.CustomerComposite customerComposite) : 
            base(customerComposite)
        {
            this._customerComposite = customerComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _customerComposite);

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
