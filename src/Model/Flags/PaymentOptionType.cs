/*
 * Payment option kinds 1 to 5, three of them pre-authorizations, with Unknown as 0.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PaymentOptionType
	{
		Unknown = 0,
		Terminal = 1,
		Token = 2,
		QuotePreAuth = 3,
		OrderPreAuth = 4,
		EstimatePreAuth = 5
	}
}
