/*
 * Holds one numbered price level with a label and a visibility flag that starts false. Equality
 * and hashing use only Level, so two instances with the same number but different labels compare
 * equal and collapse into one entry in hash-based collections.
 */
using Newtonsoft.Json;


namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyPriceLevel
    {
        #region Constructor

        internal LegacyPriceLevel(int level, string label)
        {
            Level = level;
            Visible = false;
            Label = label;
        }

        #endregion

        #region Properties

        [JsonProperty]
        public int Level { get; private set; }

        [JsonProperty]
        public bool Visible { get; internal set; }

        [JsonProperty]
        public string Label { get; private set; }

        #endregion

        #region Equals, GetHashCode, ToString

        public override bool Equals(object obj)
        {
            return (obj != null && obj is LegacyPriceLevel && ((LegacyPriceLevel)obj).Level == Level);
        }

        public override int GetHashCode()
        {
            return Level.GetHashCode();
        }

        public override string ToString()
        {
            return Label;
        }

        #endregion
    }
}
