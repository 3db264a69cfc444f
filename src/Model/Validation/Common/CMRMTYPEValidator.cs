using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class CMRMTYPEValidator : AbstractDataValidator
    {
        #region Fields
        private Zenlavo.Model.Common.CMRMTYPE _remarkType;

        #endregion

        #region Methods
        #region Instance
        public CMRMTYPEValidator(Zenlavo.Model.Common.CMRMTYPE remarkType)
            : base(remarkType)
        {
            _remarkType = remarkType;
        }

        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _remarkType);
            // Each operation is refused when the remark type is system generated.
            if (operation == ModelOperation.Insert)
            {
                if (_remarkType.IsSystemGenerated)
                    results.AddResult("CreatedBy", "Cannot insert a system genereted remark type");
            }
            else if (operation == ModelOperation.Update)
            {
                if (_remarkType.IsSystemGenerated)
                    results.AddResult("CreatedBy", "Cannot update a system genereted remark type");
            }
            else if (operation == ModelOperation.Delete)
            {
                if (_remarkType.IsSystemGenerated)
                    results.AddResult("CreatedBy", "Cannot delete a system genereted remark type");
            }
            else
            {
                // Messages are keyed to CreatedBy and CMRMTYPE, so a caller looking for a
                // field-level message will not find one here.
                results.AddResult("CMRMTYPE", "Operation not allowed (" + Utilities.EnumToString<ModelOperation>(operation) + ")");
            }
            // Base checks still run even after the operation is refused.
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
