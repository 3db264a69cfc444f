/*
 * Requires a non-blank LastName when a record is inserted, updated or saved. The base validator's
 * results are appended for every operation, including operations this class does not check.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class CMCNTCTSValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.CMCNTCTS _cmcntcts;

        public CMCNTCTSValidator(Zenlavo.Model.Common.CMCNTCTS cmcntcts) : base(cmcntcts)
        {
            _cmcntcts = cmcntcts;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _cmcntcts);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // IsNullOrWhiteSpace also rejects values made only of spaces, so " " fails the
                // same way as null or empty.
                if (string.IsNullOrWhiteSpace(_cmcntcts.LastName))
                {
                    retVal.AddResult("LastName", "Last Name cannot be blank");
                }

                #endregion "Model Validation"
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
