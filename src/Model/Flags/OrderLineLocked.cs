/*
 * Lock modes 0 to 4; total and unit price each have initial-save and always variants.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderLineLocked
	{
		Unlocked = 0,
		TotalLockedInitialSave = 1,
		TotalLockedAlways = 2,
		UnitPriceLockedInitialSave = 3,
		UnitPriceLockedAlways = 4
	}
}
