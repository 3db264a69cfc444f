/*
 * Validates a warranty. On insert, update or save, Description must be non-blank and not
 * duplicated in the Warranty table. On delete, the record must not be in use by PriceList. Base
 * validation results are appended.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class WarrantyValidator : AbstractDataValidator
    {
        private Warranty _warranty;

        public WarrantyValidator(Warranty warranty)
            : base(warranty)
        {
            _warranty = warranty;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _warranty);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (string.IsNullOrWhiteSpace(_warranty.Description))
                {
                    results.AddResult("Description", "Description cannot be blank");
                }
                // The third argument is "Warranty", where the other validators pass the name of
                // the field being tested.
                if (DuplicateHelper.IsDuplicate("Warranty", _warranty.SeqNum, "Warranty", _warranty.Description))
                {
                    results.AddResult("Description", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("Warranty", "PriceList", _warranty.SeqNum))
                {
                    // An in-use error is reported under the SeqNum key.
                    results.AddResult("SeqNum", "Cannot Delete: Record is in use");
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
