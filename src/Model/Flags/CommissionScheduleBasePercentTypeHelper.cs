/*
 * Converts CommissionScheduleBasePercentType to and from the string codes "1" to "4", falling back
 * to code "1" and ProfitOverInvoiceTotalMinusTaxCharged whenever nothing matches.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public static class CommissionScheduleBasePercentTypeHelper
	{
		public static string ToDatabase(CommissionScheduleBasePercentType basePercentType)
		{
			// Starting at "1" means any member not listed in the switch is stored with the code of
			// ProfitOverInvoiceTotalMinusTaxCharged.
			string retVal = "1";

			switch (basePercentType)
			{
				case CommissionScheduleBasePercentType.ProfitOverInvoiceTotalMinusTaxCharged:
					retVal = "1";
					break;
				case CommissionScheduleBasePercentType.ProfitOverMaterialOnly:
					retVal = "2";
					break;
				case CommissionScheduleBasePercentType.ProfitOverInstallationCost:
					retVal = "3";
					break;
				case CommissionScheduleBasePercentType.MaterialProfitOverMaterialTotal:
					retVal = "4";
					break;
			}

			return retVal;
		}

		public static CommissionScheduleBasePercentType FromDatabase(string basePercentType)
		{
			// Null, empty or unknown codes such as "7" keep this default, so they read as
			// ProfitOverInvoiceTotalMinusTaxCharged and would be saved back as "1".
			CommissionScheduleBasePercentType reType = CommissionScheduleBasePercentType.ProfitOverInvoiceTotalMinusTaxCharged;

			switch (basePercentType)
			{
				case "1":
					reType = CommissionScheduleBasePercentType.ProfitOverInvoiceTotalMinusTaxCharged;
					break;
				case "2":
					reType = CommissionScheduleBasePercentType.ProfitOverMaterialOnly;
					break;
				case "3":
					reType = CommissionScheduleBasePercentType.ProfitOverInstallationCost;
					break;
				case "4":
					reType = CommissionScheduleBasePercentType.MaterialProfitOverMaterialTotal;
					break;
			}

			return reType;
		}
	}
}
