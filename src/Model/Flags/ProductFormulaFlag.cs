/*
 * Formula numbers One to Twelve map to 1 to 12, SRP to 13 and None to 0, matching PriceType value
 * for value; the attribute binds ZenlavoEnumConverter with None.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.Model.Flags
{
	[JsonConverter(typeof(ZenlavoEnumConverter), ProductFormulaFlag.None)]
	public enum ProductFormulaFlag
	{
		None = 0,
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
		Nine = 9,
		Ten = 10,
		Eleven = 11,
		Twelve = 12,
		SRP = 13,
	}
}
