/*
 * Order types 1 to 7; OrderWebOrder (6) is separate from Order and WebOrder.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderTypeFlag
	{
		Unknown = 0,
		Quote = 1,
        Order = 2,
        WebOrder = 3,
        Bid = 4,
        Claim = 5,
        OrderWebOrder = 6,
        Overage=7
	}

  
}
