#region Directives
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class LineExtraValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.LineExtra _lineExtra;
        #endregion

        #region Methods
        #region Instance
        public LineExtraValidator(Zenlavo.Model.Common.LineExtra lineExtra)
            : base(lineExtra) {
            _lineExtra = lineExtra;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _lineExtra);
            // Blank invoice numbers are rejected on Insert, Update and Save.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                if (string.IsNullOrWhiteSpace(_lineExtra.Inv_Num))
                    results.AddResult("Inv_Num", "Invoice number cannot be blank");
            }

            // Base checks also run on Delete.
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
