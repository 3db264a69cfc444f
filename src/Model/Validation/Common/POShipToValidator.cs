/*
 * Performs no field checks of its own for POShipTo. The Insert, Update and Save branch is empty,
 * so every operation returns just the base validator's results in a list tied to this record and
 * operation.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
    public class POShipToValidator : AbstractDataValidator
    {
        private POShipTo _poShipTo;

        public POShipToValidator(POShipTo poShipTo) : base(poShipTo)
        {
            _poShipTo = poShipTo;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _poShipTo);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"



                #endregion "Model Validation"
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
