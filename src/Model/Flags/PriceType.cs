/*
 * Numbers price levels Price1 to Price12 by their own digit, with SRP as 13 and None as 0.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Model.Flags
{
	public enum PriceType
	{
		None = 0,
		Price1 = 1,
		Price2 = 2,
		Price3 = 3,
		Price4 = 4,
		Price5 = 5,
		Price6 = 6,
		Price7 = 7,
		Price8 = 8,
		Price9 = 9,
		Price10 = 10,
		Price11 = 11,
		Price12 = 12,
		SRP = 13
	}
}
