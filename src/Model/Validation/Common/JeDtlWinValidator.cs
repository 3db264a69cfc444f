/*
 * Requires a non-blank Pr_Code when a record is inserted, updated or saved, and other operations
 * add no check of their own. Base validator results are appended after the field check for every
 * operation, so the caller receives both sets in one list.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
    public class JeDtlWinValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.JeDtlWin _jeDtlWin;

        public JeDtlWinValidator(Zenlavo.Model.Common.JeDtlWin jeDtlWin) : base(jeDtlWin)
        {
            _jeDtlWin = jeDtlWin;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _jeDtlWin);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // Whitespace-only codes fail as well as null or empty ones.
                if (string.IsNullOrWhiteSpace(_jeDtlWin.Pr_Code))
                {
                    retVal.AddResult("Pr_Code", "Product code cannot be blank");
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
