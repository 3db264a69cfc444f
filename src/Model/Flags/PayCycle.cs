/*
 * Pay cycles 1 to 6 with 0 as Unknown; Payable is 6.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayCycle
	{
		Unknown = 0, Weekly = 1, BiWeekly = 2, SemiMonthly = 3, Monthly = 4, Quarterly = 5, Payable=6
	}
}
