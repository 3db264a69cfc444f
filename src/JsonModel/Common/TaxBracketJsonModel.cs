/*
 * Holds one tax bracket as an earnings level, a base amount and a percentage rate for JSON, with
 * no source model to copy from.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class TaxBracketJsonModel
    {
        [JsonConstructor]
        private TaxBracketJsonModel()
        {
            EarningLevel = 0;
            BaseAmount = 0;
            PercentageRate = 0;
        }

        /// <summary>
        /// Values are kept as passed; nothing checks their range or their order against other
        /// brackets.
        /// </summary>
        public TaxBracketJsonModel(double earningsLevel, double baseAmount, double percentageRate) : this() 
        {
            EarningLevel = earningsLevel;
            BaseAmount = baseAmount;
            PercentageRate = percentageRate;
        }

        [JsonProperty]
        public double EarningLevel { get; set; }

        [JsonProperty]
        public double BaseAmount { get; set; }

        [JsonProperty]
        public double PercentageRate { get; set; }
    }
}
