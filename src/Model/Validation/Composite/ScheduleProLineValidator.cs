/*
 * Adds no checks of its own to a ScheduleProLine. The Insert, Update and Save region is empty and
 * the else branch does nothing, so every operation returns only the base validator's results,
 * wrapped in a list tied to this line and operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class ScheduleProLineValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.ScheduleProLine _scheduleProLine;

        public ScheduleProLineValidator(Zenlavo.Model.Composite.ScheduleProLine scheduleProLine) : base(scheduleProLine)
        {
            _scheduleProLine = scheduleProLine;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _scheduleProLine);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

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
