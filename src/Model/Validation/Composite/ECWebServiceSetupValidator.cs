/*
 * Validates an EC web service setup for a model operation. It ties a result list to the operation
 * and the setup, adds no checks of its own on either branch, and returns that list with the base
 * validator's results appended to it.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class ECWebServiceSetupValidator : AbstractDataValidator
    {
        private ECWebServiceSetup _ecWebServiceSetup;
        
        public ECWebServiceSetupValidator(ECWebServiceSetup ecWebServiceSetup) : 
            base(ecWebServiceSetup)
        {
            this._ecWebServiceSetup = ecWebServiceSetup;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _ecWebServiceSetup);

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
