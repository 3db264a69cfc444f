/*
 * Carries a CostRange through Newtonsoft.Json and back. The public JSON constructor sets the same
 * defaults as CostRange, and the copying constructor keeps those defaults when it is given null.
 * FindRangeType goes through ZenlavoEnumConverter, which receives FindRangeType.Unkown as its
 * argument. GetModel copies all four properties into a new CostRange.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.Model.Find.Product
{
    [JsonObject]
    public class CostRangeJsonModel
    {
        [JsonConstructor]
        public CostRangeJsonModel()
        {
            Use = false;
            Roll = false;
            FindRangeType = FindRangeType.Unkown;
            Value = new ValueRange<double?>();
        }
        public CostRangeJsonModel(CostRange costRange) : this()
        {
            if (costRange != null)
            {
                Use = costRange.Use;
                Roll = costRange.Roll;
                FindRangeType = costRange.FindRangeType;
                Value = costRange.Value;
            }
        }

        [JsonProperty]
        public bool Use { get; set; }

        [JsonProperty]
        public bool Roll { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), FindRangeType.Unkown)]
        public FindRangeType FindRangeType { get; set; }

        [JsonProperty]
        public ValueRange<double?> Value { get; set; }

        public CostRange GetModel()
        {
            return new CostRange() { Use = Use, Roll = Roll, FindRangeType = FindRangeType, Value = Value };
        }
    }
}
