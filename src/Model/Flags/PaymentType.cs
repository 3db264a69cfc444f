/*
 * Payment kinds 1 to 6, with Unknown 0 as the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PaymentType
	{
		Unknown = 0,
		Cash = 1,
		Check = 2,
		CreditCard = 3,
		Discount = 4,
		ARReduction = 5,
		FinanceCharge = 6
	}
}
