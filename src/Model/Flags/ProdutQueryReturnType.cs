/*
 * Implicit values: DataRow 0, ProgressiveFind 1.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ProdutQueryReturnType
	{
		DataRow, ProgressiveFind
	}
}
