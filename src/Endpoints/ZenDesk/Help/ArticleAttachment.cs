/*
 * Describes a file attached to a help-center article, as received in API JSON and bound by
 * Json.NET. Every property has a private setter, so instances are filled only by deserialization
 * and are read-only to other code. The constructor starts each field at an empty string, 0 or
 * false, and equality rests solely on the inherited Id.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    public class ArticleAttachment : ZObject
    {
        private String _url;
        private long _articleId;
        private String _fileName;
        private String _contentUrl;
        private String _contentType;
        private long _size;
        private Boolean _inline;

        public ArticleAttachment()
        {
            this._url = "";
            this._articleId = 0;
            this._fileName = "";
            this._contentUrl = "";
            this._contentType = "";
            this._size = 0;
            this._inline = false;
        }

        #region "Properties"

        #region "Url"

        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public String Url
        {
            get { return this._url; }
            private set { this._url = value; }
        }

        #endregion

        #region "ArticleID"

        /// <summary>
        /// ArticleId ties the attachment to its article; it stays 0 when the JSON supplies no
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "article_id", NullValueHandling = NullValueHandling.Ignore)]
        public long ArticleId
        {
            get { return this._articleId; }
            private set { this._articleId = value; }
        }

        #endregion

        #region "Filename"

        /// <summary>
        /// The JsonProperty name, not the C# name Filename, decides the JSON key, so renaming the
        /// property does not change the wire format.
        /// </summary>
        [JsonProperty(PropertyName = "file_name", NullValueHandling = NullValueHandling.Ignore)]
        public String Filename
        {
            get { return this._fileName; }
            private set { this._fileName = value; }
        }

        #endregion

        #region "ContentUrl"

        [JsonProperty(PropertyName = "content_url", NullValueHandling = NullValueHandling.Ignore)]
        public String ContentUrl
        {
            get { return this._contentUrl; }
            private set { this._contentUrl = value; }
        }

        #endregion

        #region "ContentType"

        [JsonProperty(PropertyName = "content_type", NullValueHandling = NullValueHandling.Ignore)]
        public String ContentType
        {
            get { return this._contentType; }
            private set { this._contentType = value; }
        }

        #endregion

        #region "Size"

        /// <summary>
        /// Size is held as a long, so byte counts beyond the int range still deserialize.
        /// </summary>
        [JsonProperty(PropertyName = "size", NullValueHandling = NullValueHandling.Ignore)]
        public long Size
        {
            get { return this._size; }
            private set { this._size = value; }
        }

        #endregion

        #region "Inline"

        /// <summary>
        /// Inline stays false unless incoming JSON sets it to true.
        /// </summary>
        [JsonProperty(PropertyName = "inline", NullValueHandling = NullValueHandling.Ignore)]
        public Boolean Inline
        {
            get { return this._inline; }
            private set { this._inline = value; }
        }

        #endregion

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Any ArticleAttachment with the same Id is equal, regardless of file name, URL or size.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is ArticleAttachment
                && ((ArticleAttachment)obj).Id == this.Id;
        }

        #endregion
    }
}
