/*
 * Holds the six SharePoint identifiers a Graph reply attaches to an item: list, list item, unique
 * item, site, site URL and web. The private constructor and private setters leave Json.NET as the
 * only writer, through the JsonConstructor and JsonProperty attributes. Each identifier starts as
 * an empty string, and because nulls are ignored on read, an absent or null field still reads back
 * as empty rather than null.
 */
using Newtonsoft.Json;
using NLog;
using System.Data.SqlClient;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    [JsonObject]
    public class SharePointIds
    {
        private string _listId;
        private string _listItemId;
        private string _listItemUniqueId;
        private string _siteId;
        private string _siteUrl;
        private string _webId;

        [JsonConstructor]
        private SharePointIds()
        {
            _listId = "";
            _listItemId = "";
            _listItemUniqueId = "";
            _siteId = "";
            _siteUrl = "";
            _webId = "";
        }

        /// <summary>
        /// The JSON names are camelCase forms of the property names, set explicitly.
        /// </summary>
        [JsonProperty(PropertyName = "listId", NullValueHandling = NullValueHandling.Ignore)]
        public string ListId { get => _listId; private set => _listId = value; }
        [JsonProperty(PropertyName = "listItemId", NullValueHandling = NullValueHandling.Ignore)]
        public string ListItemId { get => _listItemId; private set => _listItemId = value; }
        [JsonProperty(PropertyName = "listItemUniqueId", NullValueHandling = NullValueHandling.Ignore)]
        public string ListItemUniqueId { get => _listItemUniqueId; private set => _listItemUniqueId = value; }
        [JsonProperty(PropertyName = "siteId", NullValueHandling = NullValueHandling.Ignore)]
        public string SiteId { get => _siteId; private set => _siteId = value; }
        [JsonProperty(PropertyName = "siteUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string SiteUrl { get => _siteUrl; private set => _siteUrl = value; }
        [JsonProperty(PropertyName = "webId", NullValueHandling = NullValueHandling.Ignore)]
        public string WebId { get => _webId; private set => _webId = value; }
    }
}
