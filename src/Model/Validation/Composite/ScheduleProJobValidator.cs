/*
 * Validates a scheduled job and its lines for Insert, Update or Save. At least one job line is
 * needed, and each line's install date must fall within the header's start and complete dates. An
 * order number requires an order type other than None or NoOrder. Base results are appended for
 * every operation.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Validation.Composite
{
    public class ScheduleProJobValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.ScheduleProJob _scheduleProJob;

        public ScheduleProJobValidator(Zenlavo.Model.Composite.ScheduleProJob scheduleProJob) : base(scheduleProJob)
        {
            _scheduleProJob = scheduleProJob;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _scheduleProJob);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                if (_scheduleProJob.JobLines.Count == 0)
                {
                    retVal.AddResult("ScheduledUnits", "Nothing has been entered to schedule");
                }

                // Line dates are checked only when the header range is itself ordered, so no line
                // check runs if start is after complete. Equal dates count as inside the range, so
                // a line on the start or complete date passes.
                if (_scheduleProJob.ScheduledStartDate <= _scheduleProJob.ScheduledCompleteDate)
                {
                    foreach (Zenlavo.Model.Composite.ScheduleProLine job_line in _scheduleProJob.JobLines)
                    {
                        if (job_line.ScheduledInstallDate < _scheduleProJob.ScheduledStartDate)
                        {
                            retVal.AddResult("ScheduledStartDate", "A line has a scheduled install date which occurs prior to the job header start date");
                            // The loop stops at the first out-of-range line, so at most one
                            // line-date result is added however many lines fail. Example: with a
                            // range from the 1st to the 5th and lines on the 3rd and 7th, the
                            // after-complete message appears once.
                            break;
                        }

                        if (job_line.ScheduledInstallDate > _scheduleProJob.ScheduledCompleteDate)
                        {
                            retVal.AddResult("ScheduledStartDate", "A line has a scheduled install date which occurs after the job header complete date");
                            break;
                        }
                    }
                }

                // A blank OrderNumber accepts any OrderType, while a non-blank one fails with None
                // or NoOrder.
                if (!string.IsNullOrWhiteSpace(_scheduleProJob.OrderNumber) && (_scheduleProJob.OrderType == ScheduleProOrderType.None || _scheduleProJob.OrderType == ScheduleProOrderType.NoOrder))
                {
                    retVal.AddResult("Order Type", "Invalid OrderType for OrderNumber: " + _scheduleProJob.OrderNumber);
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
