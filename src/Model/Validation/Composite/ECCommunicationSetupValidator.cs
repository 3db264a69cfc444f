/*
 * Validates an EC communication setup. Unlike most validators here, Insert is split off from
 * Update and Save, so a duplicate-supplier check runs only when a new setup is inserted. Update,
 * Save and other operations add nothing of their own, and base results are appended last.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class ECCommunicationSetupValidator : AbstractDataValidator
    {
        private ECCommunicationSetup _ecCommunicationSetup;

        public ECCommunicationSetupValidator(ECCommunicationSetup ecCommunicationSetup) : 
            base(ecCommunicationSetup)
        {
            this._ecCommunicationSetup = ecCommunicationSetup;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _ecCommunicationSetup);

            if (Utilities.Inlist(operation, ModelOperation.Update, ModelOperation.Save))
            {
                
            }
            else
            {
                if (operation == ModelOperation.Insert)
                {
                    // The setup itself decides whether a supplier counts as a duplicate, not this
                    // validator.
                    if (_ecCommunicationSetup.IsDuplicateSupplier())
                    {
                        validationResults.AddResult("Supplier", "Duplicate Supplier");
                    }
                }
                else
                {

                }
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
