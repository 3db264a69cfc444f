/*
 * Wraps one page of a paged help-center listing: the paging fields plus a list of items of type T.
 * The parameterless constructor yields an empty page. The second parses the raw response text
 * itself, reading the fixed paging keys from the top level and then converting the array stored
 * under a caller-chosen key into List<T>. All properties have private setters, so after
 * construction the object is read-only to other code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    public class HelpPaginatedResults<T>
    {
        private int _page;
        private String _previousPage;
        private String _nextPage;
        private int _perPage;
        private int _pageCount;
        private int _count;
        private String _sortBy;
        private String _sortOrder;
        private List<T> _items;

        /// <summary>
        /// Unlike the sort strings, PreviousPage and NextPage start as null, so a default instance
        /// reports no neighbouring pages.
        /// </summary>
        public HelpPaginatedResults()
        {
            this._page = 0;
            this._previousPage = null;
            this._nextPage = null;
            this._perPage = 0;
            this._pageCount = 0;
            this._count = 0;
            this._sortBy = "";
            this._sortOrder = "";
            this._items = new List<T>();
        }

        /// <summary>
        /// Example: new HelpPaginatedResults&lt;Article&gt;("articles", json) reads page, per_page
        /// and the other paging keys from the top level of json, then turns json["articles"] into
        /// List&lt;Article&gt;. The : this() call runs first, so the defaults are set before
        /// parsing overwrites them.
        /// </summary>
        public HelpPaginatedResults(String resultKey, String resultJson)
            : this()
        {
            // The text is parsed into a JToken tree once, so both the paging keys and the result
            // array are read from the same tree.
            JToken data = JsonConvert.DeserializeObject(resultJson) as JToken;

            this._page = data["page"].Value<int>();
            // Value<String> turns a JSON null into a C# null, so when the response has null here,
            // PreviousPage or NextPage ends up null.
            this._previousPage = data["previous_page"].Value<String>();
            this._nextPage = data["next_page"].Value<String>();
            this._perPage = data["per_page"].Value<int>();
            this._pageCount = data["page_count"].Value<int>();
            this._count = data["count"].Value<int>();
            this._sortBy = data["sort_by"].Value<String>();
            this._sortOrder = data["sort_order"].Value<String>();

            // ToObject converts the array with Json.NET's default settings, so each item's own
            // JsonProperty names, such as title or section_id on Article, drive the mapping.
            this._items = data[resultKey].ToObject<List<T>>();
        }

        #region "Properties"

        #region "Page"
        
        [JsonProperty(PropertyName = "page", NullValueHandling = NullValueHandling.Ignore)]
        public int Page
        {
            get { return this._page; }
            private set { this._page = value; }
        }

        #endregion

        #region "PreviousPage"
        
        [JsonProperty(PropertyName = "previous_page", NullValueHandling = NullValueHandling.Ignore)]
        public String PreviousPage
        {
            get { return this._previousPage; }
            private set { this._previousPage = value; }
        }

        #endregion

        #region "NextPage"
        
        [JsonProperty(PropertyName = "next_page", NullValueHandling = NullValueHandling.Ignore)]
        public String NextPage
        {
            get { return this._nextPage; }
            private set { this._nextPage = value; }
        }

        #endregion

        #region "PerPage"
        
        [JsonProperty(PropertyName = "per_page", NullValueHandling = NullValueHandling.Ignore)]
        public int PerPage
        {
            get { return this._perPage; }
            private set { this._perPage = value; }
        }

        #endregion

        #region "PageCount"
        
        [JsonProperty(PropertyName = "page_count", NullValueHandling = NullValueHandling.Ignore)]
        public int PageCount
        {
            get { return this._pageCount; }
            private set { this._pageCount = value; }
        }

        #endregion

        #region "Count"
        
        [JsonProperty(PropertyName = "count", NullValueHandling = NullValueHandling.Ignore)]
        public int Count
        {
            get { return this._count; }
            private set { this._count = value; }
        }

        #endregion

        #region "SortBy"
        
        [JsonProperty(PropertyName = "sort_by", NullValueHandling = NullValueHandling.Ignore)]
        public String SortBy
        {
            get { return this._sortBy; }
            private set { this._sortBy = value; }
        }

        #endregion

        #region "SortOrder"
        
        [JsonProperty(PropertyName = "sort_order", NullValueHandling = NullValueHandling.Ignore)]
        public String SortOrder
        {
            get { return this._sortOrder; }
            private set { this._sortOrder = value; }
        }

        #endregion
        
        #region "Items"

        /// <summary>
        /// No PropertyName is given, so if this object is serialized the list appears under the key
        /// Items, not under the resultKey it was read from.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<T> Items
        {
            get { return this._items; }
            private set { this._items = value; }
        }

        #endregion

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Returns only the page number, e.g. "3" for the third page.
        /// </summary>
        public override String ToString()
        {
            return this._page.ToString();
        }

        #endregion
    }
}
