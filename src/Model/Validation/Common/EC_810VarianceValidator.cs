/*
 * Guards four values on an EC_810Variance record: roll quantity, roll price, item quantity and
 * item price, each paired with a type code. A value of zero is accepted only when its type code is
 * 0 or 3, the codes named in the messages. Any other type code with a zero value adds a result
 * keyed to the value's field. The four pairs are checked independently on write operations, and
 * base results follow for every operation.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// EC_810 Variance data validator class
    /// </summary>
    public class EC_810VarianceValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// EC810Variance object to be validated
        /// </summary>
        private EC_810Variance _ec810Variance;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a EC_810Variance validator
        /// </summary>
        /// <param name="ec810Variance">EC_810Variance object to be validated</param>
        public EC_810VarianceValidator(EC_810Variance ec810Variance) : base(ec810Variance)
        {
            // The typed field gives Validate direct access to the value and type-code pairs.
            _ec810Variance = ec810Variance;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the EC_810Variance instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _ec810Variance);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // For example, R_Qty 0 with R_Qty_Type 1 fails, while R_Qty 0 with type 3 or type
                // 0 passes. R_Qty 5 passes whatever the type, because only a zero value is tested.
                if (_ec810Variance.R_Qty == 0 && _ec810Variance.R_Qty_Type != 3 && _ec810Variance.R_Qty_Type != 0)
                {
                    results.AddResult("R_Qty", "A Roll Quantity must be entered if the Roll Quantity Type is not Exact(3) or Unknown(0).");
                }

                if (_ec810Variance.R_Price == 0 && _ec810Variance.R_Price_Type != 3 && _ec810Variance.R_Price_Type != 0)
                {
                    results.AddResult("R_Price", "A Roll Price must be entered if the Roll Price Type is not Exact(3) or Unknown(0).");
                }

                // The item pairs follow the same rule as the roll pairs; each pair can add at most
                // one result.
                if (_ec810Variance.I_Qty == 0 && _ec810Variance.I_Qty_Type != 3 && _ec810Variance.I_Qty_Type != 0)
                {
                    results.AddResult("I_Qty", "A Item Quantity must be entered if the Item Quantity Type is not Exact(3) or Unknown(0).");
                }
                // Any nonzero price passes, including a negative one, since only equality with
                // zero is tested.
                if (_ec810Variance.I_Price == 0 && _ec810Variance.I_Price_Type != 3 && _ec810Variance.I_Price_Type != 0)
                {
                    results.AddResult("I_Price", "A Item Price must be entered if the Item Price Type is not Exact(3) or Unknown(0).");
                }
            }
            // Base results are added for every operation, including those that skip the pair
            // checks.
            results.AddResults(base.Validate(operation));

            return results;
        }

        #endregion IDataValidator Implementations
    }
}
