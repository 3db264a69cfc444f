/*
 * Trigger action codes; they jump from 6 to 51 and 54, so they are not contiguous.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum NotificationTriggerActions
	{
		Unknown = 0,
		NewOrer = 1,
		EditOrder = 2,
		NewQuote = 3,
		EditQuote = 4,
		NewBPEst = 5,
		EditBPEst = 6,
		LeadDate = 51,
		OrderLineStatus = 54,
	}
}
