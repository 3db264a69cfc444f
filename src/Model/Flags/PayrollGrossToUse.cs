/*
 * Gross bases 1 to 5; no member is 0, so default(PayrollGrossToUse) has no name.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayrollGrossToUse
	{
		Gross = 1,
		Federal = 2,
		FICA_CPP = 3,
		State = 4,
		Local_EI = 5
	}
}
