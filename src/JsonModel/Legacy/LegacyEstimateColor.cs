/*
 * Flattens color entries from a composite line into a plain JSON-serializable shape; the mapping
 * constructor copies fields one by one, and Get applies it across a list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Model.Composite;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyEstimateColor
    {

        /// <summary>
        /// Json.NET uses this private constructor to create instances; ints start at zero and
        /// strings at empty.
        /// </summary>
        [JsonConstructor]
        LegacyEstimateColor()
        {
            ColorSeqNum = 0;
            Color = "";
            PriceListSeqNum = 0;
            PrivateColor = "";
        }

        /// <summary>
        /// Chaining to this() means a null argument leaves every property at its default.
        /// </summary>
        public LegacyEstimateColor(BidProLineColor bpLineColor) : this()
        {
            if(bpLineColor!=null)
            { 
                ColorSeqNum = bpLineColor.ColorSeqNum;
                Color = bpLineColor.Color;
                PriceListSeqNum = bpLineColor.PriceListSeqNum;
                PrivateColor = bpLineColor.PrivateColor;
            }
        }

        [JsonProperty]
        public int ColorSeqNum { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public int PriceListSeqNum { get; set; }
        [JsonProperty]
        public string PrivateColor { get; set; }
        
        /// <summary>
        /// Keeps input order; null elements become default-valued entries.
        /// </summary>
        public static List<LegacyEstimateColor> Get(List<BidProLineColor> lines)
        {
            var results = new List<LegacyEstimateColor>();
            foreach(var l in lines)
            {
                results.Add(new LegacyEstimateColor(l));
            }
            return results;
        }

        public override string ToString()
        {
            return Color;
        }
    }
}
