/*
 * Holds the previous and next page links read from a JSON links object; each stays null when its
 * key is absent.
 */
using Newtonsoft.Json;

namespace Zenlavo.Endpoints.ZenDesk
{
    [JsonObject]
    public class LinksMeta
    {
        [JsonConstructor]
        internal LinksMeta()
        {
            // Defaults
            Previous = null;
            Next = null;
        }
        /// <summary>
        /// Ignore skips a null JSON value when reading and omits a null link when writing.
        /// </summary>
        [JsonProperty(PropertyName = "prev", NullValueHandling = NullValueHandling.Ignore)]
        public string Previous { get; private set; }
        
        [JsonProperty(PropertyName = "next", NullValueHandling = NullValueHandling.Ignore)]
        public string Next { get; private set; }
    }
}
