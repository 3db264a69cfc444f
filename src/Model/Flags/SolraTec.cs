/*
 * Levels 0 to 2; DoNotUse is 0 and the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum SolraTec
	{
		DoNotUse = 0,
		Standard = 1,
		Plus = 2
	}
}
