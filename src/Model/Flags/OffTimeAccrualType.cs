/*
 * Kinds of accrued off time, 0 to 3; the zero default is Sick.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OffTimeAccrualType
	{
		Sick = 0,
		Vacation = 1,
		Holiday = 2,
		Other = 3
	}
}
