/*
 * Targets for sending a notification, numbered 1 to 36 with 0 as Unknown; each name pairs a
 * recipient source with a channel of Email, Text or Interoffice.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum NotificationSendTo
	{
		Unknown = 0,
		CustomerEmail = 1,
		CustomerTele1Text = 2,
		CustomerTele2Text = 3,
		CustomerTele3Text = 4,
		CustomerTele4Text = 5,
		CustomerTele5Text = 6,
		CustomerSalesperson1Interoffice = 7,
		CustomerSalesperson2Interoffice = 8,
		CustomerSalesperson1Email = 9,
		CustomerSalesperson2Email = 10,
		CustomerSalesperson1Text = 11,
		CustomerSalesperson2Text = 12,
		CustomerContactInvoiceEmail = 13,
		CustomerContactInvoiceText = 14,
		CustomerContactScheduleProEmail = 15,
		CustomerContactScheduleProText = 16,
		/// <summary>
		/// Targets with the Order prefix run from 17 here to 25, after the Customer ones at 1 to
		/// 16.
		/// </summary>
		OrderEmail = 17,
		OrderSalesperson1Interoffice = 18,
		OrderSalesperson2Interoffice = 19,
		OrderSalesperson1Email = 20,
		OrderSalesperson2Email = 21,
		OrderSalesperson1Text = 22,
		OrderSalesperson2Text = 23,
		OrderTele1Text = 24,
		OrderTele2Text = 25,
		/// <summary>
		/// Targets with the ScheduleProJob-style prefix fill 26 to 30.
		/// </summary>
		ScheduleProSalesperson1Interoffice = 26,
		ScheduleProSalesperson1Email = 27,
		ScheduleProSalesperson1Text = 28,
		ScheduleProTele1Text = 29,
		ScheduleProTele2Text = 30,
		/// <summary>
		/// Targets for a specific salesperson or worker fill 31 to 36.
		/// </summary>
		SpecificSalespersonInteroffice = 31,
		SpecificSalespersonEmail = 32,
		SpecificSalespersonText = 33,
		SpecificWorkerInteroffice = 34,
		SpecificWorkerEmail = 35,
		SpecificWorkerText = 36
	}
}
