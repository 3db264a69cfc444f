#region Directives
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class RFMSMAILValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.RFMSMAIL _zenlavoMail;
        #endregion

        #region Methods
        #region Instance
        public RFMSMAILValidator(Zenlavo.Model.Common.RFMSMAIL zenlavoMail)
            : base(zenlavoMail) {
            _zenlavoMail = zenlavoMail;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _zenlavoMail);
            // Mail can only be inserted, updated or deleted.
            if (operation == ModelOperation.Insert || operation == ModelOperation.Update) {
                if (string.IsNullOrWhiteSpace(_zenlavoMail.Source))
                    results.AddResult("Source", "Source is required");
                // Either a Dest value or at least one sending destination is enough.
                if (string.IsNullOrWhiteSpace(_zenlavoMail.Dest) && _zenlavoMail.SendingDestinations.Count == 0)
                    results.AddResult("Dest", "Destination is required");
            }
            else if (operation != ModelOperation.Delete) {
                results.AddResult("RFMSMAIL", "Operation not allowed");
            }
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
