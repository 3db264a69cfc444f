/*
 * Three tracking kinds; New is 0 and so the default value.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderTrackingType
	{
		New = 0, 
		Existing = 1, 
		MovedFromWebOrder = 2
	}
}
