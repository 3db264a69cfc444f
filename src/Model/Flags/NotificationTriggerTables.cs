/*
 * Gives each trigger table a fixed code; ScheduleProJob (14) is declared after OrderLine (17).
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum NotificationTriggerTables
	{
		Unknown = 0,
		Customer = 1,
		Order = 9,
		OrderLine = 17,
		ScheduleProJob = 14
	}
}
