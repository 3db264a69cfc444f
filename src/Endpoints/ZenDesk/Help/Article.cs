/*
 * Holds one help-center article as it is read from or written to API JSON through Json.NET,
 * mapping each snake_case key onto a property. The constructor gives every string an empty value,
 * every number 0, every flag false and the label list an empty list, so a new object starts with
 * no nulls. Properties with private setters are still filled on deserialization, because Json.NET
 * uses non-public setters on members marked with JsonProperty; other code can only read them. Two
 * articles count as equal when their inherited Id matches.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    public class Article : ZObject
    {
        private String _url;
        private String _htmlUrl;
        private long _authorId;
        private Boolean _commentsDisabled;
        private Boolean _draft;
        private Boolean _promoted;
        private long _position;
        private long _voteSum;
        private long _voteCount;
        private long _sectionId;
        private String _name;
        private String _title;
        private String _body;
        private String _sourceLocale;
        private String _locale;
        private Boolean _outdated;
        private List<String> _labelNames;

        /// <summary>
        /// Locale is the one field with a non-empty default: a new article is tagged en-us unless
        /// the caller changes it, while SourceLocale stays empty until incoming JSON supplies it.
        /// </summary>
        public Article()
        {
            this._url = "";
            this._htmlUrl = "";
            this._authorId = 0;
            this._commentsDisabled = false;
            this._draft = false;
            this._promoted = false;
            this._position = 0;
            this._voteSum = 0;
            this._voteCount = 0;
            this._sectionId = 0;
            this._name = "";
            this._title = "";
            this._body = "";
            this._sourceLocale = "";
            this._locale = "en-us";
            this._outdated = false;
            // LabelNames starts as an empty list rather than null, so callers can add labels
            // straight away.
            this._labelNames = new List<string>();
        }

        #region "Properties"

        #region "Url"

        /// <summary>
        /// Url is read-only to callers but is set through the private setter during
        /// deserialization; with NullValueHandling.Ignore, a null in incoming JSON leaves the empty
        /// default in place.
        /// </summary>
        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public String Url
        {
            get { return this._url; }
            private set { this._url = value; }
        }

        #endregion

        #region "HtmlURL"

        [JsonProperty(PropertyName = "html_url", NullValueHandling = NullValueHandling.Ignore)]
        public String HtmlUrl
        {
            get { return this._htmlUrl; }
            private set { this._htmlUrl = value; }
        }

        #endregion

        #region "AuthorId"

        /// <summary>
        /// Json.NET calls ShouldSerializeAuthorId by naming convention before writing AuthorId, so
        /// author_id is left out whenever the id is 0 (the constructor default) or negative.
        /// </summary>
        public bool ShouldSerializeAuthorId()
        {
            return this._authorId > 0;
        }

        /// <summary>
        /// NullValueHandling has no effect on a long, which can never be null;
        /// ShouldSerializeAuthorId above is what drops the key.
        /// </summary>
        [JsonProperty(PropertyName = "author_id", NullValueHandling = NullValueHandling.Ignore)]
        public long AuthorId
        {
            get { return this._authorId; }
            set { this._authorId = value; }
        }

        #endregion

        #region "CommentsDisabled"

        [JsonProperty(PropertyName = "comments_disabled", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean CommentsDisabled
        {
            get { return this._commentsDisabled; }
            set { this._commentsDisabled = value; }
        }

        #endregion

        #region "Draft"

        /// <summary>
        /// Draft can only be set by deserialization; callers cannot mark an article as a draft
        /// through this type.
        /// </summary>
        [JsonProperty(PropertyName = "draft", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean Draft
        {
            get { return this._draft; }
            private set { this._draft = value; }
        }

        #endregion

        #region "Promoted"

        [JsonProperty(PropertyName = "promoted", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean Promoted
        {
            get { return this._promoted; }
            set { this._promoted = value; }
        }

        #endregion

        #region "Position"

        /// <summary>
        /// Unlike Section.Position, this setter stores any value, negatives included.
        /// </summary>
        [JsonProperty(PropertyName = "position", NullValueHandling = NullValueHandling.Ignore)]
        public long Position
        {
            get { return this._position; }
            set { this._position = value; }
        }

        #endregion

        #region "VoteSum"

        /// <summary>
        /// VoteSum and VoteCount both have private setters and start at 0 until JSON fills them.
        /// </summary>
        [JsonProperty(PropertyName = "vote_sum", NullValueHandling = NullValueHandling.Ignore)]
        public long VoteSum
        {
            get { return this._voteSum; }
            private set { this._voteSum = value; }
        }

        #endregion

        #region "VoteCount"

        [JsonProperty(PropertyName = "vote_count", NullValueHandling = NullValueHandling.Ignore)]
        public long VoteCount
        {
            get { return this._voteCount; }
            private set { this._voteCount = value; }
        }

        #endregion

        #region "SectionId"

        /// <summary>
        /// SectionId has no ShouldSerialize guard, so an unset section is written as section_id 0.
        /// </summary>
        [JsonProperty(PropertyName = "section_id", NullValueHandling = NullValueHandling.Ignore)]
        public long SectionId
        {
            get { return this._sectionId; }
            set { this._sectionId = value; }
        }

        #endregion

        #region "Name"

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public String Name
        {
            get { return this._name; }
            private set { this._name = value; }
        }

        #endregion

        #region "Title"

        [JsonProperty(PropertyName = "title", NullValueHandling = NullValueHandling.Ignore)]
        public String Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        #endregion

        #region "Body"

        [JsonProperty(PropertyName = "body", NullValueHandling = NullValueHandling.Ignore)]
        public String Body
        {
            get { return this._body; }
            set { this._body = value; }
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

        #region "Outdated"

        [JsonProperty(PropertyName = "outdated", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean Outdated
        {
            get { return this._outdated; }
            private set { this._outdated = value; }
        }

        #endregion

        #region "LabelNames"

        /// <summary>
        /// The setter replaces the whole list and accepts null; a null list is then left out of
        /// serialized JSON because of NullValueHandling.Ignore.
        /// </summary>
        [JsonProperty(PropertyName = "label_names", NullValueHandling = NullValueHandling.Ignore)]
        public List<String> LabelNames
        {
            get { return this._labelNames; }
            set { this._labelNames = value; }
        }

        #endregion

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Returns the title text; because it calls ToString on the field, a Title set to null
        /// makes this throw NullReferenceException.
        /// </summary>
        public override String ToString()
        {
            return this._title.ToString();
        }

        /// <summary>
        /// Equality depends only on the inherited Id: two Article objects with the same Id are
        /// equal even if every other property differs, and null or any non-Article is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is Article
                && ((Article)obj).Id == this.Id;
        }

        #endregion
    }
}
