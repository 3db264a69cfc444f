/*
 * Special-period filter: 0 Exclude, 1 Include, 2 Only; the default is Exclude.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PreparePaySpecialPeriod
	{
		Exclude = 0, Include = 1, Only = 2
	}
}
