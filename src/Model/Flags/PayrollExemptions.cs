/*
 * Bit flags for payroll exemptions; values combine, so Federal | State is 5.
 */
using System;

namespace Zenlavo.Model.Flags
{
	[Flags]
	public enum PayrollExemptions
	{
		None = 0,
		Federal = 1,
		FICA = 2,
		State = 4,
		Local = 8
	}
}
