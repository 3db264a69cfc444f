using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.BusinessLogic.Products;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a quality lookup entry; saves need a unique description and deletes need the entry
    /// to be unused.
    /// </summary>
    public class QualityValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private Quality _quality;

        /// <summary>
        /// constructor, required to set interface instance for validation
        /// </summary>
        /// <param name="quality">Quality to be validated</param>
        public QualityValidator(Quality quality) : base(quality)
        {
            _quality = quality;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _quality);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only descriptions count as blank.
                if (string.IsNullOrWhiteSpace(_quality.Description))
                {
                    validationResults.AddResult("Description", "Description cannot be blank");
                }

                // SeqNum is passed so the record's own row is not counted as a duplicate on
                // update.
                if (DuplicateHelper.IsDuplicate("Quality", _quality.SeqNum, "Quality", _quality.Description))
                {
                    validationResults.AddResult("Quality", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The delete is refused while any price list row still refers to this quality by
                // SeqNum.
                if (!SupportTableHelper.CanDeleteSupportTableRec("Quality", "PriceList", _quality.SeqNum))
                {
                    //Require primary key SeqNum
                    validationResults.AddResult("Quality", "Cannot Delete: Record is in use");
                }
            }

            // Base checks are merged for saves and deletes.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
