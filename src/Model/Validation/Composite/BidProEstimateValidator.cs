using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    /// <summary>
    /// Validates a BidPro estimate. For insert, update and save there are currently no checks of
    /// its own, so the result comes only from child validators.
    /// </summary>
    public class BidProEstimateValidator : AbstractDataValidator
    {
        private BidProEstimate _estimate;

        public BidProEstimateValidator(BidProEstimate estimate)
            : base(estimate)
        {
            this._estimate = estimate;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            var results = new ValidationResultList(operation, this._estimate);

            // Inlist decides which operations get the model's own checks. The other operations
            // still run child validation below.
            if (Utilities.Inlist(operation, new object[] 
            { 
                ModelOperation.Insert
                , ModelOperation.Update
                , ModelOperation.Save
            }))
            { 
                //This is where special case validation would occur
            }
            else
            { 
                //Other operations (Cut, Load, Delete, etc) should bypass special validation
            }

            //validate child data
            results.AddResults(base.Validate(operation));

            return results;
        }
    }
}
