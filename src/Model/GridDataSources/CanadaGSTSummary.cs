// ReSharper disable InconsistentNaming

using NLog;
using Newtonsoft.Json;
using Zenlavo.Database;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Json.NET serializes each property under its own name, so renaming a property changes the
    /// JSON shape.
    /// </summary>
    [JsonObject]
    public class CanadaGSTSummary
    {
        [JsonProperty]
        public double C101 { get; set; }
        [JsonProperty]
        public double C103 { get; set; }
        [JsonProperty]
        public double C105 { get; set; }
        [JsonProperty]
        public double C106 { get; set; }
        [JsonProperty]
        public double C108 { get; set; }
        [JsonProperty]
        public double C109 { get; set; }

        /// <summary>
        /// Json.NET uses this constructor when deserializing, so any field missing from the JSON
        /// stays 0.0.
        /// </summary>
        [JsonConstructor]
        public CanadaGSTSummary()
        {
            C101 = 0.0;
            C103 = 0.0;
            C105 = 0.0;
            C106 = 0.0;
            C108 = 0.0;
            C109 = 0.0;
        }
    }
}
