/*
 * Order-tracking sources and destinations, codes 0 to 8 with Unknown as 0.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderTrackingSourceDestination
	{
		Unknown = 0,
		Manual = 1,
		Web = 2,
		ZENLAVOLink = 3,
		ZENLAVOCore = 4,
		IHOE = 5,
		NHMS = 6,
		Up = 7,
		WebOrderEntry = 8
	}
}
