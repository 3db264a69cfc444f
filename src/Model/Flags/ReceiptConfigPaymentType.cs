/*
 * Payment filters for receipt configuration; Any is 0 and the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ReceiptConfigPaymentType
	{
		Any = 0,
		Cash = 1,
		Credit = 2
	}
}
