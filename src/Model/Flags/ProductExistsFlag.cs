/*
 * Lookup outcomes with implicit values: NotFound 0, ProductFound 1, ProductColorFound 2.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ProductExistsFlag
	{
		NotFound, ProductFound, ProductColorFound
	}
}
