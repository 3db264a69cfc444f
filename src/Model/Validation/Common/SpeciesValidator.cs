using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.BusinessLogic.Products;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a species lookup entry; saves need a unique description and deletes need the entry
    /// to be unused.
    /// </summary>
    public class SpeciesValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private Species _species;

        /// <summary>
        /// constructor, required to set interface instance for validation
        /// </summary>
        /// <param name="species">Species to be validated</param>
        public SpeciesValidator(Species species) : base(species)
        {
            _species = species;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _species);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only descriptions count as blank.
                if (string.IsNullOrWhiteSpace(_species.Description))
                {
                    validationResults.AddResult("Description", "Description cannot be blank");
                }

                // SeqNum is passed so the record's own row is not counted as a duplicate on
                // update.
                if (DuplicateHelper.IsDuplicate("Species", _species.SeqNum, "Species", _species.Description))
                {
                    validationResults.AddResult("Description", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The delete is refused while any ProdAdd row still refers to this species by
                // SeqNum.
                if (!SupportTableHelper.CanDeleteSupportTableRec("Species", "ProdAdd", _species.SeqNum))
                {
                    //Require primary key SeqNum
                    validationResults.AddResult("Species", "Cannot Delete: Record is in use");
                }
            }

            // Base checks are merged for saves and deletes.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
