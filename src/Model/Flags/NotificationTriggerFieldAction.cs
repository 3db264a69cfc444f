/*
 * Numbers trigger field actions 0 to 11 consecutively; 0 is NoTriggerFieldAction, and 2 to 11
 * carry an OrderLine prefix.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum NotificationTriggerFieldAction
	{
		NoTriggerFieldAction = 0,
		Lead = 1,
		OrderLineGenPO = 2,
		OrderLineOnOrder = 3,
		OrderLineRequested = 4,
		OrderLineReserved = 5,
		OrderLineReservedFromOnOrder = 6,
		OrderLineCut = 7,
		OrderLineStaged = 8,
		OrderLineDelivered = 9,
		OrderLineInTransit = 10,
		OrderLineJobCosted = 11
	}
}
