/*
 * Adds no rules of its own for LineShip. For any operation it returns a new result list holding
 * only what base.Validate reports for the same record.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
    public class LineShipValidator : AbstractDataValidator
    {
        private LineShip _lineShip;

        public LineShipValidator(LineShip lineShip) : base (lineShip)
        {
            _lineShip = lineShip;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _lineShip);

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
