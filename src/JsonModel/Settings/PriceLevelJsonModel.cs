/*
 * Holds one numbered price level with its display label and visibility flag for JSON output. Two
 * instances are equal when their Level matches, whatever their Label or Visible, and the hash
 * follows Level so dictionaries and sets agree with that.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Settings
{
    public class PriceLevelJsonModel
    {
        internal PriceLevelJsonModel(int level, string label, bool visible)
        {
            Level = level;
            Visible = visible;
            Label = label;
        }

        [JsonProperty]
        public int Level { get; private set; }

        [JsonProperty]
        public bool Visible { get; internal set; }

        [JsonProperty]
        public string Label { get; private set; }

        public override bool Equals(object obj)
        {
            return obj != null && obj is PriceLevelJsonModel && ((PriceLevelJsonModel)obj).Level == Level;
        }

        public override int GetHashCode()
        {
            return Level.GetHashCode();
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
