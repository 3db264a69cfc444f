/*
 * Three levels of when an order type is required; 0 is NotRequired.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderTypeRequired
	{
		NotRequired = 0, NewOrdersOnly = 1, AlwaysRequired = 2
	}
}
