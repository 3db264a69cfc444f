/*
 * Validates FiberManf support-table rows. On write operations the description must be non-blank
 * and not already used by another row. On delete, the row must not still be referenced. Both
 * lookups go through helper classes, which receive table and column names as strings together with
 * the row's SeqNum. Base results are appended for every operation.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// FiberManf data validator class
    /// </summary>
    public class FiberManfValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// FiberManf object to be validated
        /// </summary>
        private FiberManf _fiberManf;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a FiberManfValidator
        /// </summary>
        /// <param name="fiberManf">FiberManf object to be validated</param>
        public FiberManfValidator(FiberManf fiberManf) : base(fiberManf)
        {
            // The typed field gives Validate access to Description and SeqNum.
            _fiberManf = fiberManf;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the FiberManf instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _fiberManf);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // This check does not stop the duplicate check below, which still runs for a blank
                // description.
                if (String.IsNullOrWhiteSpace(_fiberManf.Description))
                {
                    results.AddResult("Description", "Description cannot be blank");
                }
                // The row's SeqNum is passed with the description to the helper. A match is
                // reported under the "FiberManf" key rather than "Description".
                if (DuplicateHelper.IsDuplicate("FiberManf", _fiberManf.SeqNum, "FiberManf", _fiberManf.Description)) //Duplicate check
                {
                    results.AddResult("FiberManf", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // Delete is the only other operation with rules. The arguments name this table, a
                // referencing table and this row's SeqNum, and a false answer adds a result that
                // blocks the delete.
                if (!SupportTableHelper.CanDeleteSupportTableRec("FiberManf", "PriceList", _fiberManf.SeqNum)) //Delete check
                {
                    results.AddResult("FiberManf", "Cannot Delete: Record is in use");
                }
            }
            // The base results are appended whichever branch ran, or when neither did.
            results.AddResults(base.Validate(operation));

            return results;
        }

        #endregion IDataValidator Implementations
    }
}
