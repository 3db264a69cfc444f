/*
 * Slot choices 0 to 2; the zero default is AvailableSlots.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PreparePayProviderPostOrder
	{
		AvailableSlots = 0, TopSlots = 1, BottomSlots = 2
	}
}
