/*
 * Payable states 0 to 4; the zero default is Flagged, not Open.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayableStatus
	{
		Flagged = 0,
		Void = 1,
		Hold = 2,
		Open = 3,
		Paid = 4
	}
}
