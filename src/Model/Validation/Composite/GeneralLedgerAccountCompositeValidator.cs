/*
 * Refuses to insert, update or save a general ledger account composite when its GLH account's
 * validation hash code already appears in the account hash held by the grandparent composite. The
 * message reports the account code and the header sequence number. Other operations add nothing,
 * and base results follow.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class GeneralLedgerAccountCompositeValidator : AbstractDataValidator
    {
        private GeneralLedgerAccountComposite _generalLedgerAccountComposite;
        
        public GeneralLedgerAccountCompositeValidator(GeneralLedgerAccountComposite generalLedgerAccountComposite) : 
            base(generalLedgerAccountComposite)
        {
            this._generalLedgerAccountComposite = generalLedgerAccountComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _generalLedgerAccountComposite);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // The lookup goes two levels up, through _grandParent, so the grandparent and its
                // hash must be set before Validate runs.
                if(_generalLedgerAccountComposite._grandParent.dbActCompositeHash.ContainsKey(_generalLedgerAccountComposite._gLHAct.GetValidationHashCode()))
                {
                    validationResults.AddResult("GLHAct", string.Format("Another entry in the GLHActs table with the same ActCode exists for the same HeaderSeqNum, delete that entry before continuing. {0},{1} ", _generalLedgerAccountComposite.AccountCode, _generalLedgerAccountComposite.GLHeaderSeqNum));
                }
            }
            else
            {

            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
