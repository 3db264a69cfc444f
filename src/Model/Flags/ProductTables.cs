/*
 * Product tables 0 to 4; PriceList is 0 and so the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ProductTables
	{
		PriceList = 0, RollAdd = 1, ProdAdd = 2, ColorDesc = 3, ColorAdd = 4
	}
}
