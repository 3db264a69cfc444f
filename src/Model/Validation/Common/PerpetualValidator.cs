/*
 * Stops a Perpetual record that already exists in the database from being inserted, updated or
 * saved with SeqNum 0. The base validator's results are then appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class PerpetualValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.Perpetual _perpetual;

        public PerpetualValidator(Zenlavo.Model.Common.Perpetual perpetual) : base(perpetual)
        {
            _perpetual = perpetual;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _perpetual);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // Both conditions are required. A new record with SeqNum 0 passes because
                // ExistsInDatabase is false, while a stored record whose SeqNum has become 0
                // fails.
                if (_perpetual.SeqNum == 0 && _perpetual.ExistsInDatabase)
                {
                    retVal.AddResult("SeqNum", "Seqnum can not be updated to 0.");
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
