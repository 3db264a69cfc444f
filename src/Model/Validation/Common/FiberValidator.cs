using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Fiber data validator class
    /// </summary>
    public class FiberValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Fiber object to be validated
        /// </summary>
        private Fiber _fiber;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a FiberValidator
        /// </summary>
        /// <param name="fiber">Fiber object to be validated</param>
        public FiberValidator(Fiber fiber) : base(fiber)
        {
            _fiber = fiber;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Fiber instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _fiber);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Blank and duplicate checks both run, so an empty description can yield two
                // errors.
                if (String.IsNullOrWhiteSpace(_fiber.Description))
                {
                    results.AddResult("Description", "Description cannot be blank");
                }
                // SeqNum excludes the record itself from the duplicate search, which lets an
                // unchanged description be saved again.
                if (DuplicateHelper.IsDuplicate("Fiber", _fiber.SeqNum, "Fiber", _fiber.Description)) //Duplicate check
                {
                    results.AddResult("Fiber", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The in-use lookup uses the name "FiberType" for this table while the duplicate
                // check uses "Fiber". Both strings go to the helpers exactly as written.
                if (!SupportTableHelper.CanDeleteSupportTableRec("FiberType", "PriceList", _fiber.SeqNum)) //Delete check
                {
                    results.AddResult("Fiber", "Cannot Delete: Record is in use");
                }
            }
            results.AddResults(base.Validate(operation));

            return results;
        }

        #endregion IDataValidator Implementations
    }
}
