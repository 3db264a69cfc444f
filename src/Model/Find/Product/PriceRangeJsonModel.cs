/*
 * Carries a PriceRange through Newtonsoft.Json and back. Its public JSON constructor uses the same
 * defaults as PriceRange, including PriceLevel 1, so a JSON object without PriceLevel still
 * selects the first price level. A null PriceRange given to the copying constructor leaves these
 * defaults in place. FindRangeType is read and written through ZenlavoEnumConverter, with
 * FindRangeType.Unkown as its argument.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.Model.Find.Product
{
    [JsonObject]
    public class PriceRangeJsonModel
    {
        [JsonConstructor]
        public PriceRangeJsonModel()
        {
            Use = false;
            PriceLevel = 1;
            FindRangeType = FindRangeType.Unkown;
            Value = new ValueRange<double?>();
        }

        public PriceRangeJsonModel(PriceRange priceRange) : this()
        {
            if(priceRange != null)
            {
                Use = priceRange.Use;
                PriceLevel = priceRange.PriceLevel;
                FindRangeType = priceRange.FindRangeType;
                Value = priceRange.Value;
            }
        }

        [JsonProperty]
        public bool Use { get; set; }

        [JsonProperty]
        public int PriceLevel { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), FindRangeType.Unkown)]
        public FindRangeType FindRangeType { get; set; }

        [JsonProperty]
        public ValueRange<double?> Value { get; set; }

        public PriceRange GetModel()
        {
            return new PriceRange() { Use = Use, PriceLevel = PriceLevel, FindRangeType = FindRangeType, Value = Value };
        }
    }
}
