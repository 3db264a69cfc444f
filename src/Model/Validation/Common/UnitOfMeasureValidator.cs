/*
 * Validates a unit of measure. Insert, update and save require a description and a code. They also
 * reject either value when DuplicateHelper, given the table name, this record's SeqNum, the column
 * name and the value, reports a duplicate. Delete is refused when SupportTableHelper, given
 * "Units", "Pricelist" and the code, reports that the record cannot be deleted. The base
 * validator's results are appended for every operation.
 */
#region Directives
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class UnitOfMeasureValidator : AbstractDataValidator {
        #region Fields
        private UnitOfMeasure _unitOfMeasure;
        #endregion

        #region Methods
        #region Instance
        public UnitOfMeasureValidator(UnitOfMeasure units)
            : base(units) {
            _unitOfMeasure = units;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _unitOfMeasure);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                if (String.IsNullOrWhiteSpace(_unitOfMeasure.Description))
                    results.AddResult("Description", "Unit of Measure description cannot be blank");
                if (String.IsNullOrWhiteSpace(_unitOfMeasure.Code))
                    results.AddResult("Code", "Unit of Measure code cannot be blank");
                // Both duplicate errors use the key "UnitOfMeasure" rather than the property name.
                // Blank values still reach these checks after the blank-value results above.
                if (DuplicateHelper.IsDuplicate("UnitOfMeasure", _unitOfMeasure.SeqNum, "Description", _unitOfMeasure.Description))
                    results.AddResult("UnitOfMeasure", "Unit of Measure description cannot be duplicated");
                if (DuplicateHelper.IsDuplicate("UnitOfMeasure", _unitOfMeasure.SeqNum, "Code", _unitOfMeasure.Code))
                    results.AddResult("UnitOfMeasure", "Unit of Measure code cannot be duplicated");
            }
            else if (operation == ModelOperation.Delete) {
                // Only the code is checked for deletion; the description plays no part.
                if (!SupportTableHelper.CanDeleteSupportTableRecForStrings("Units", "Pricelist", _unitOfMeasure.Code))
                    results.AddResult("UnitOfMeasure", "Unit of Measure cannot be deleted: Record is in use");
            }

            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion
        #endregion
    }
}
