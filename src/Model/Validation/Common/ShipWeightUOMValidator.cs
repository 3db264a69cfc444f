using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.BusinessLogic.Products;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a shipping weight unit; saves need a unique unit and a description, and deletes
    /// need the unit to be unused.
    /// </summary>
    public class ShipWeightUOMValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private ShipWeightUOM _shipWeightUOM;

        /// <summary>
        /// constructor, required to set interface instance for validation
        /// </summary>
        /// <param name="shipWeightUOM">ShipWeightUOM to be validated</param>
        public ShipWeightUOMValidator(ShipWeightUOM shipWeightUOM) : base(shipWeightUOM)
        {
            _shipWeightUOM = shipWeightUOM;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _shipWeightUOM);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only units count as blank.
                if (string.IsNullOrWhiteSpace(_shipWeightUOM.UOM))
                {
                    validationResults.AddResult("UOM", "UOM cannot be blank");
                }

                // Seqnum is passed so the record's own row is not counted as a duplicate on
                // update.
                if (DuplicateHelper.IsDuplicate("ShipWeightUOM", _shipWeightUOM.Seqnum, "ShipWeightUOM", _shipWeightUOM.UOM))
                {
                    validationResults.AddResult("ShipWeightUOM", "UOM cannot be duplicated");
                }

                // The description is required even when the unit itself is valid.
                if (string.IsNullOrWhiteSpace(_shipWeightUOM.ShipWeightDescription))
                {
                    validationResults.AddResult("ShipWeightDescription", "ship weight description cannot be blank");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The usage check looks at ProdAdd rather than PriceList, so only product add-on
                // rows block the delete.
                if (!SupportTableHelper.CanDeleteSupportTableRec("ShipWeightUOM", "ProdAdd", _shipWeightUOM.Seqnum))
                {
                    //Require primary key SeqNum
                    validationResults.AddResult("ShipWeightUOM", "Cannot Delete: Record is in use");
                }
            }

            // Base checks are merged for saves and deletes.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
