/*
 * Holds twelve GST summary amounts as doubles, named G1 to G20 with gaps plus TGST, all 0 after
 * construction. The JsonObject and JsonProperty attributes let Json.NET serialize and fill each of
 * them.
 */
using Newtonsoft.Json;

namespace Zenlavo.Model.GridDataSources
{
    [JsonObject]
    public class OtherGSTSummary
    {
        [JsonProperty]
        public double G1 { get; set; }
        [JsonProperty]
        public double G4 { get; set; }
        [JsonProperty]
        public double G5 { get; set; }
        [JsonProperty]
        public double G7 { get; set; }
        [JsonProperty]
        public double G8 { get; set; }
        [JsonProperty]
        public double G9 { get; set; }
        [JsonProperty]
        public double G10 { get; set; }
        [JsonProperty]
        public double G11 { get; set; }
        [JsonProperty]
        public double G18 { get; set; }
        [JsonProperty]
        public double G19 { get; set; }
        [JsonProperty]
        public double G20 { get; set; }
        [JsonProperty]
        public double TGST { get; set; }

        /// <summary>
        /// Json.NET builds the object through this constructor, so any amount missing from the JSON
        /// stays 0.
        /// </summary>
        [JsonConstructor]
        public OtherGSTSummary()
        {
            G1 = 0;
            G4 = 0;
            G5 = 0;
            G7 = 0;
            G8 = 0;
            G9 = 0;
            G10 = 0;
            G11 = 0;
            G18 = 0;
            G19 = 0;
            G20 = 0;
            TGST = 0;
        }
    }
}
