/*
 * Stops a PersonnelMulti record that already exists in the database from being inserted, updated
 * or saved with SysID 0. The base validator's results are then appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class PersonnelMultiValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.PersonnelMulti _personnelMulti;

        public PersonnelMultiValidator(Zenlavo.Model.Common.PersonnelMulti personnelMulti) : base(personnelMulti)
        {
            _personnelMulti = personnelMulti;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _personnelMulti);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // Both conditions are required. A record not yet in the database may have SysID 0,
                // while a stored record whose SysID has become 0 fails.
                if (_personnelMulti.SysID == 0 && _personnelMulti.ExistsInDatabase)
                {
                    retVal.AddResult("SysID", "Seqnum can not be updated to 0.");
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
