/*
 * Carries the fields for subscribing a user to a section: the user id, whether comments are
 * included, and a source locale that defaults to en-us.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    [JsonObject]
    public class SectionSubscription
    {
        private String _sourceLocale;
        private Boolean _includeComments;
        private long _userId;

        #region "Constructor"

        /// <summary>
        /// Json.NET uses this private constructor when deserializing and then assigns the
        /// properties, so en-us remains only if the JSON has no source_locale.
        /// </summary>
        [JsonConstructor]
        private SectionSubscription()
        {
            this._sourceLocale = "en-us";
            this._includeComments = false;
            this._userId = 0;
        }

        /// <summary>
        /// Chains to the private constructor to pick up the locale default; e.g. (7, true) yields
        /// user_id 7, include_comments true and source_locale en-us.
        /// </summary>
        public SectionSubscription(long userId, Boolean includeComments)
            : this()
        {
            this._userId = userId;
            this._includeComments = includeComments;
        }

        #endregion

        #region "Properties"

        #region "SourceLocale"

        [JsonProperty(PropertyName = "source_locale", NullValueHandling = NullValueHandling.Ignore)]
        public String SourceLocale
        {
            get { return this._sourceLocale; }
            set { this._sourceLocale = value; }
        }

        #endregion

        #region "IncludeComments"

        [JsonProperty(PropertyName = "include_comments", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean IncludeComments
        {
            get { return this._includeComments; }
            set { this._includeComments = value; }
        }

        #endregion

        #region "UserId"

        [JsonProperty(PropertyName = "user_id", NullValueHandling = NullValueHandling.Ignore)]
        public long UserId
        {
            get { return this._userId; }
            set { this._userId = value; }
        }

        #endregion

        #endregion
    }
}
