/*
 * Models a help-center section, linked through CategoryId to a category, for JSON binding with
 * Json.NET. The constructor sets every string to empty, every number to 0 and the translation list
 * to an empty list, so new sections start without nulls. Url, HtmlUrl, SourceLocale and Outdated
 * have private setters and are filled only by deserialization. Name, description, locale,
 * category, position and translations can be edited before sending, and equality uses only the
 * inherited Id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    public class Section : ZObject
    {
        private String _name;
        private String _description;
        private String _sourceLocale;
        private String _locale;
        private String _url;
        private String _htmlUrl;
        private long _categoryId;
        private Boolean _outdated;
        private long _position;
        private List<long> _translationIds;

        public Section()
        {
            this._name = "";
            this._description = "";
            this._sourceLocale = "";
            // Locale starts empty here, whereas Article defaults its locale to en-us.
            this._locale = "";
            this._url = "";
            this._htmlUrl = "";
            this._categoryId = 0;
            this._outdated = false;
            this._position = 0;
            this._translationIds = new List<long>();
        }

        #region "Properties"

        #region "Name"

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        #endregion

        #region "Description"

        [JsonProperty(PropertyName = "description", NullValueHandling = NullValueHandling.Ignore)]
        public String Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        #endregion

        #region "SourceLocale"

        [JsonProperty(PropertyName = "source_locale", NullValueHandling = NullValueHandling.Ignore)]
        public String SourceLocale
        {
            get { return this._sourceLocale; }
            private set { this._sourceLocale = value; }
        }

        #endregion
        
        #region "Locale"

        [JsonProperty(PropertyName = "locale", NullValueHandling = NullValueHandling.Ignore)]
        public String Locale
        {
            get { return this._locale; }
            set { this._locale = value; }
        }

        #endregion

        #region "Url"

        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public String Url
        {
            get { return this._url; }
            private set { this._url = value; }
        }

        #endregion

        #region "HtmlUrl"

        [JsonProperty(PropertyName = "html_url", NullValueHandling = NullValueHandling.Ignore)]
        public String HtmlUrl
        {
            get { return this._htmlUrl; }
            private set { this._htmlUrl = value; }
        }

        #endregion

        #region "CategoryId"

        [JsonProperty(PropertyName = "category_id", NullValueHandling = NullValueHandling.Ignore)]
        public long CategoryId
        {
            get { return this._categoryId; }
            set { this._categoryId = value; }
        }

        #endregion

        #region "Outdated"

        [JsonProperty(PropertyName = "outdated", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean Outdated
        {
            get { return this._outdated; }
            private set { this._outdated = value; }
        }

        #endregion

        #region "Position"

        /// <summary>
        /// Position never holds a negative number because the setter clamps it: setting -5 stores
        /// 0, while 3 stays 3. Json.NET goes through this setter, so a negative position in
        /// incoming JSON is clamped too.
        /// </summary>
        [JsonProperty(PropertyName = "position", NullValueHandling = NullValueHandling.Ignore)]
        public long Position
        {
            get { return this._position; }
            set { this._position = value >= 0 ? value : 0; }
        }

        #endregion

        #region "TranslationIds"

        /// <summary>
        /// The setter may replace the list with null, in which case translation_ids is left out of
        /// serialized JSON.
        /// </summary>
        [JsonProperty(PropertyName = "translation_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> TranslationIds
        {
            get { return this._translationIds; }
            set { this._translationIds = value; }
        }

        #endregion

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Returns the name, which is empty for a new section.
        /// </summary>
        public override String ToString()
        {
            return this._name;
        }

        /// <summary>
        /// Two sections with the same inherited Id are equal, whatever their names or positions.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is Section
                && ((Section)obj).Id == this.Id;
        }

        #endregion
    }
}
