/*
 * Apply (1) and UnApply (2), with Unknown 0 as the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayableToOrderAction
	{
		Unknown = 0,
		Apply = 1,
		UnApply = 2
	}
}
