/*
 * Validates a payable detail for a model operation. It ties a result list to the operation and the
 * detail, adds no checks of its own in either branch, and returns the list with the base
 * validator's results appended to it.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class PayableDetailValidator : AbstractDataValidator
    {
        private PayableDetail _payableDetail;
        
        public PayableDetailValidator(PayableDetail payableDetail) : 
            base(payableDetail)
        {
            this._payableDetail = payableDetail;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _payableDetail);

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
