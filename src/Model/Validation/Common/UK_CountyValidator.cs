#region Directives

#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class UK_CountyValidator : AbstractDataValidator {
        #region Fields
        /// <summary>
        /// County record under validation; only Save and Insert read it.
        /// </summary>
        private Zenlavo.Model.Common.UK_County _uK_County;

        #endregion

        #region Methods
        #region Instance
        public UK_CountyValidator(Zenlavo.Model.Common.UK_County uK_County)
            : base(uK_County) {
            _uK_County = uK_County;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _uK_County);
            // Update and Delete add no messages here, and the base validator is never called for
            // this type.
            if (operation == ModelOperation.Save || operation == ModelOperation.Insert) {
                // A match on the county name counts as a clash; on Save the record's own row does
                // not, so re-saving an unchanged county passes.
                Zenlavo.Model.Common.UK_County match = Zenlavo.Model.Common.UK_County.GetMatch(_uK_County.County);
                if (operation == ModelOperation.Insert && match != null) {
                    results.AddResult("County", "County must be unique");
                }
                else if (operation == ModelOperation.Save && match != null && match.SeqNum != _uK_County.SeqNum) {
                    results.AddResult("County", "County must be unique");
                }

                // Same rule for the abbreviation: any other row with it is reported.
                Zenlavo.Model.Common.UK_County duplicateAbbreviation =Zenlavo.Model.Common.UK_County.DuplicateAbbreviation(_uK_County.Abbreviation);
                if (operation == ModelOperation.Insert &&  duplicateAbbreviation != null) {
                    results.AddResult("Abbreviation", "Abbreviation must be unique");
                }
                else if (operation == ModelOperation.Save &&   duplicateAbbreviation != null && duplicateAbbreviation.SeqNum != _uK_County.SeqNum) {
                    results.AddResult("Abbreviation", "Abbreviation must be unique");
                }

            }

            return results;
        }
        #endregion
        #endregion
    }
}
