/*
 * Posting limits; Unknown is 3, so the zero default is NoLimit.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum RecurringEntryPostType
	{
		NoLimit = 0,
		Frequency = 1,
		Amount = 2,
		Unknown = 3

	}
}
