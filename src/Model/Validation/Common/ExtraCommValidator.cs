#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class ExtraCommValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.ExtraComm _extraComm;
        #endregion

        #region Methods
        #region Instance
        public ExtraCommValidator(Zenlavo.Model.Common.ExtraComm extraComm)
            : base(extraComm) {
            _extraComm = extraComm;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _extraComm);
            // Names must be unique on insert.
            if (operation == ModelOperation.Insert) {  // if insert operation then check if ExtraComm record exists
                if (Zenlavo.Model.Common.ExtraComm.ExtraCommExists(_extraComm.Name)) // extra comm record already exists
                    results.AddResult("Name", "Extra commission already exists for this name");
            }
            else if (operation == ModelOperation.Delete) { // if delete operation then check if ExtraComm record exists
                // Deleting needs an existing record with this name.
                if (!Zenlavo.Model.Common.ExtraComm.ExtraCommExists(_extraComm.Name)) // extra comm record doesn't exits
                    results.AddResult("Name", "No extra commission found for this name");
            }
            // The base validator is not consulted, so only these name checks apply.
            return results;
        }

        #endregion
        #endregion
    }
}
