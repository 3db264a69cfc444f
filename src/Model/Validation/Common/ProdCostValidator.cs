using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a product cost row; the only field rule is a start date.
    /// </summary>
    public class ProdCostValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        ProdCost _prodCost;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public ProdCostValidator(ProdCost prodCost)
            : base(prodCost) 
        {
            _prodCost = prodCost;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _prodCost);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Only a missing date is reported; any date value, past or future, is accepted.
                if (_prodCost.DateFrom == null)
                {
                    validationResults.AddResult("DateFrom", "DateFrom cannot be blank");
                }

            }
            // Base checks are merged for every operation, delete included.
            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
