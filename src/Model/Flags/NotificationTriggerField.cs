/*
 * Numbers trigger fields 1 to 10 by table prefix, with 0 as NoTriggerField.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum NotificationTriggerField
	{
		NoTriggerField = 0,
		CustomerRenewalDate = 1,
		CustomerTaxExpireDate = 2,
		OrderMeasureDate = 3,
		OrderEstDelDate = 4,
		OrderDeliveredDate = 5,
		/// <summary>
		/// NotificationTriggerActions.OrderLineStatus is 54, not 6, so a cast between the two enums
		/// does not keep this name.
		/// </summary>
		OrderLineStatus = 6,
		ScheduleProScheduledStartDate = 7,
		ScheduleProScheduledEndDate = 8,
		ScheduleProActualStartDate = 9,
		ScheduleProActualEndDate = 10
	}
}
