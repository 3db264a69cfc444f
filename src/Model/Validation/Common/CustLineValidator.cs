#region Directives
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class CustLineValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.CustLine _custLine;

        #endregion

        #region Methods
        #region Instance
        public CustLineValidator(Zenlavo.Model.Common.CustLine custLine)
            : base(custLine) {
            _custLine = custLine;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _custLine);

            // Delete skips the invoice number check and runs only the base checks.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                // Whitespace-only invoice numbers count as blank.
                if (string.IsNullOrWhiteSpace(_custLine.Inv_Num))
                    results.AddResult("Inv_Num", "Invoice number cannot be blank");
            }

            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }

}
