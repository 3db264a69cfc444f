/*
 * Requires a non-blank EstNum when a record is inserted, updated or saved. Base validator results
 * are then appended for every operation, so other operations return only those.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class JeHdrWinValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.JeHdrWin _jeHdrWin;

        public JeHdrWinValidator(Zenlavo.Model.Common.JeHdrWin jeHdrWin) : base(jeHdrWin)
        {
            _jeHdrWin = jeHdrWin;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _jeHdrWin);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // EstNum is the only field checked here. Every other rule for this record comes
                // from base.Validate, which runs for every operation.
                if (string.IsNullOrWhiteSpace(_jeHdrWin.EstNum))
                {
                    retVal.AddResult("EstNum", "Estimate number cannot be blank");
                }

                #endregion "Model Validation"
            }
            else
            {
                
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
