#region Directives
using Zenlavo.Model.Common;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is responsible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class XBCOEValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.XBCOE _xBCOE;
        #endregion

        #region Methods
        #region Instance
        public XBCOEValidator(Zenlavo.Model.Common.XBCOE xBCOE)
            : base(xBCOE) {
            _xBCOE = xBCOE;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _xBCOE);
            // Only inserts are checked; updates and deletes get just the base checks.
            if (operation == ModelOperation.Insert) {
                // The duplicate alert check applies only when NewOrder is set.
                if (_xBCOE.NewOrder) {  //order
                    // A second To Be Scheduled alert for the same invoice is rejected.
                    if (_xBCOE.IsDuplicateToBeScheduledAlert()) {
                        results.AddResult("NewOrder", "To Be Scheduled alert already exists for this invoice number");
                    }
                }
            }
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
