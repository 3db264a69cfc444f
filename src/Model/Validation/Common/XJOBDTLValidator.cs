#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using System.Data.SqlClient;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class XJOBDTLValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.XJOBDTL _xJobDtl;
        #endregion

        #region Methods
        #region Instance
        public XJOBDTLValidator(Zenlavo.Model.Common.XJOBDTL xJobDtl)
            : base(xJobDtl) {
            _xJobDtl = xJobDtl;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _xJobDtl);
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                // The unit check applies only to lines that deduct capacity.
                if (_xJobDtl.DeductCapacity) {
                    XMATTYPE materialType = XMATTYPE.Get(_xJobDtl.MaterialType);
                    // An unknown material type skips the check; otherwise the line's unit code
                    // must equal that type's unit code.
                    if (materialType != null && _xJobDtl.UnitCode != materialType.UnitCode )
                        results.AddResult("UnitCode", "A line has a conflicting unit type with the job type");
                }
            }

            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
