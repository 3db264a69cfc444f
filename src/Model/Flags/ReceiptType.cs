/*
 * Receipt kinds 1 to 3, with Unknown as 0.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ReceiptType
	{
		Unknown = 0,
		Payment = 1,
		FinanceCharge = 2,
		ARDeduction = 3
	}
}
