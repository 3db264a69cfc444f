#region Directives
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class EstLineValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.EstLine _estLine;
        #endregion

        #region Methods
        #region Instance
        public EstLineValidator(Zenlavo.Model.Common.EstLine estLine)
            : base(estLine) {
            // Line being checked; only its invoice number is examined.
            _estLine = estLine;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _estLine);
            // Delete runs only the base checks.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                // Blank or whitespace-only invoice numbers are rejected.
                if (string.IsNullOrWhiteSpace(_estLine.Inv_Num))
                    results.AddResult("Inv_Num", "Invoice number cannot be blank");
            }

            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
