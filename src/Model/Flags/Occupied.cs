/*
 * Three-state value where Unknown is 2, so the zero default is No.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum Occupied
	{
		No = 0,
		Yes = 1,
		Unknown = 2
	}
}
