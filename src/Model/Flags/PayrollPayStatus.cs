/*
 * Pay decisions 0 to 3; the zero default is OkToPay.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayrollPayStatus
	{
		OkToPay = 0,
		DoNotPay = 1,
		JobNotComplete = 2,
		CustomerNotHappy = 3
	}
}
