using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// EC_832SupplierXRef data validator class
    /// </summary>
    public class EC_832SupplierXRefValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// EC_832SupplierXRef object to be validated
        /// </summary>
        private EC_832SupplierXRef _ec832SupplierXref;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs an EC_832SupplierXRefValidator
        /// </summary>
        /// <param name="ec832SupplierXref">EC_832SupplierXRef object to be validated</param>
        public EC_832SupplierXRefValidator(EC_832SupplierXRef ec832SupplierXref) : base(ec832SupplierXref)
        {
            _ec832SupplierXref = ec832SupplierXref;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the EC_832SupplierXRef instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _ec832SupplierXref);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // One of the two names is enough. The error is filed under SupplierName even when
                // only the private name was expected.
                if (String.IsNullOrWhiteSpace(_ec832SupplierXref.SupplierName) && String.IsNullOrWhiteSpace(_ec832SupplierXref.PrivateSupplierName))
                {
                    results.AddResult("SupplierName", "Both Supplier and Private Supplier cannot be blank");
                }
            }
            // Base validation runs after the cross-reference rule, whatever the operation.
            results.AddResults(base.Validate(operation));

            return results;
        }

        #endregion IDataValidator Implementations
    }
}
