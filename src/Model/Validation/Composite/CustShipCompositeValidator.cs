/*
 * Validates a customer ship composite for a model operation. It builds a result list tied to the
 * operation and the composite, runs no checks of its own on either branch, and returns that list
 * with the base validator's results appended to it.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class CustShipCompositeValidator : AbstractDataValidator
    {
        private CustShipComposite _custShipComposite;
        
        public CustShipCompositeValidator(CustShipComposite custShipComposite) : 
            base(custShipComposite)
        {
            this._custShipComposite = custShipComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _custShipComposite);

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
