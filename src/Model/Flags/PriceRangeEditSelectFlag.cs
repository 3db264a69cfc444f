/*
 * Selects None, Formulas or Prices; the attribute binds ZenlavoEnumConverter for Newtonsoft.Json,
 * passing None as its argument.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Model.Flags
{
	[JsonConverter(typeof(ZenlavoEnumConverter), PriceRangeEditSelectFlag.None)]
	public enum PriceRangeEditSelectFlag
	{
		None = 0, Formulas = 1, Prices = 2
	}
}
