#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class CheckValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.Check _check;
        #endregion

        #region Methods
        #region Instance
        public CheckValidator(Zenlavo.Model.Common.Check check)
            : base(check) {
            _check = check;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            // No rules of its own; the result holds only what the base validator reports.
            ValidationResultList results = new ValidationResultList(operation, _check);

            // Base messages are merged into this list so callers read a single result.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion
        #endregion
    }
}
