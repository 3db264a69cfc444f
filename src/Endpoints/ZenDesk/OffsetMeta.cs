/*
 * Holds cursor paging data read from JSON: whether more results exist, and the cursors after and
 * before the current page. HasMore defaults to false and both cursors to null.
 */
using Newtonsoft.Json;

namespace Zenlavo.Endpoints.ZenDesk
{
    [JsonObject]
    public class OffsetMeta
    {
        [JsonConstructor]
        internal OffsetMeta()
        {
            // Defaults
            HasMore = false;
            AfterCursor = null;
            BeforeCursor = null;
        }

        /// <summary>
        /// A null has_more is skipped, so HasMore keeps its false default.
        /// </summary>
        [JsonProperty(PropertyName = "has_more", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasMore { get; private set; }

        [JsonProperty(PropertyName = "after_cursor", NullValueHandling = NullValueHandling.Ignore)]
        public string AfterCursor { get; private set; }

        [JsonProperty(PropertyName = "before_cursor", NullValueHandling = NullValueHandling.Ignore)]
        public string BeforeCursor { get; private set; }
    }
}
