/*
 * Adds no checks of its own to a WorkOrderLine. The Insert, Update and Save region is empty, so
 * for every operation the returned list holds only what base.Validate reports for the same line.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class WorkOrderLineValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.WorkOrderLine _workOrderLine;

        public WorkOrderLineValidator(Zenlavo.Model.Composite.WorkOrderLine workOrderLine) : base(workOrderLine)
        {
            _workOrderLine = workOrderLine;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _workOrderLine);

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
