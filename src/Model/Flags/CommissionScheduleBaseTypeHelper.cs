/*
 * Converts CommissionScheduleBaseType to and from the string codes "1" through "6"; both
 * directions fall back to InvoiceTotalMinusTaxCharged and its code "1" when nothing matches.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public static class CommissionScheduleBaseTypeHelper
	{
		public static string ToDatabase(CommissionScheduleBaseType baseType)
		{
			// The empty default branch leaves this at "1", so an unlisted member is stored as
			// InvoiceTotalMinusTaxCharged.
			string retVal = "1";

			switch (baseType)
			{
				case CommissionScheduleBaseType.InvoiceTotalMinusTaxCharged:
					retVal = "1";
					break;
				case CommissionScheduleBaseType.Profit:
					retVal = "2";
					break;
				case CommissionScheduleBaseType.AmountPaid:
					retVal = "3";
					break;
				case CommissionScheduleBaseType.Material:
					retVal = "4";
					break;
				case CommissionScheduleBaseType.InvoiceTotalMinusTaxChargedOriginalOnly:
					retVal = "5";
					break;
				case CommissionScheduleBaseType.InvoiceTotalMinusTaxChargedOverageOnly:
					retVal = "6";
					break;
				default:
					break;
			}

			return retVal;
		}

		public static CommissionScheduleBaseType FromDatabase(string baseType)
		{
			// Codes are compared exactly and without trimming, so " 2" or a null value keeps the
			// default. For example, "6" gives InvoiceTotalMinusTaxChargedOverageOnly, while "06"
			// gives InvoiceTotalMinusTaxCharged.
			CommissionScheduleBaseType reType = CommissionScheduleBaseType.InvoiceTotalMinusTaxCharged;

			switch (baseType)
			{
				case "1":
					reType = CommissionScheduleBaseType.InvoiceTotalMinusTaxCharged;
					break;
				case "2":
					reType = CommissionScheduleBaseType.Profit;
					break;
				case "3":
					reType = CommissionScheduleBaseType.AmountPaid;
					break;
				case "4":
					reType = CommissionScheduleBaseType.Material;
					break;
				case "5":
					reType = CommissionScheduleBaseType.InvoiceTotalMinusTaxChargedOriginalOnly;
					break;
				case "6":
					reType = CommissionScheduleBaseType.InvoiceTotalMinusTaxChargedOverageOnly;
					break;
				default:
					break;
			}

			return reType;
		}


	}
}
