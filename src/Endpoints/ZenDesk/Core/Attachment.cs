/*
 * Models a file attachment read from JSON by Newtonsoft.Json. The constructor seeds non-null
 * defaults, and the private setters are filled from the snake_case keys named in each
 * JsonProperty. ToString gives the file name, and Equals compares the Id inherited from ZObject.
 * Thumbnails are themselves Attachment objects, so the shape can nest.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Core
{
    public class Attachment : ZObject
    {

        /// <summary>
        /// A key missing from the JSON keeps these defaults. Because NullValueHandling.Ignore skips
        /// JSON nulls on reading, a null in the payload also leaves the empty value rather than
        /// null.
        /// </summary>
        public Attachment() : base()
        {
            _filename = "";
            _contentUrl = "";
            _contentType = "";
            _size = 0;
            _thumbnails = new List<Attachment>();
            _inline = false;
        }

        private string _filename;
        private string _contentUrl;
        private string _contentType;
        private long _size;
        private List<Attachment> _thumbnails;
        private bool _inline;

        #region JSON
        [JsonProperty(PropertyName = "file_name", NullValueHandling = NullValueHandling.Ignore)]
        public string Filename { get { return _filename; } private set { _filename = value; } }

        [JsonProperty(PropertyName = "content_url", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentUrl { get { return _contentUrl; } private set { _contentUrl = value; } }

        [JsonProperty(PropertyName = "content_type", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentType { get { return _contentType; } private set { _contentType = value; } }

        [JsonProperty(PropertyName = "size", NullValueHandling = NullValueHandling.Ignore)]
        public long Size { get { return _size; } private set { _size = value; } }

        [JsonProperty(PropertyName = "thumbnails", NullValueHandling = NullValueHandling.Ignore)]
        public List<Attachment> Thumbnails { get { return _thumbnails; } private set { _thumbnails = value; } }

        [JsonProperty(PropertyName = "inline", NullValueHandling = NullValueHandling.Ignore)]
        public bool Inline { get { return _inline; } private set { _inline = value; } }

        #endregion

        public override string ToString()
        {
            return _filename;
        }

        public override bool Equals(object obj)
        {
            // Two attachments are equal when their Id values match, whatever their other fields
            // hold; null or an object of another type is never equal.
            if (obj != null && obj is Attachment && ((Attachment)obj).Id == this.Id)
                return true;
            else
                return false;
        }
    }
}
