/*
 * Describes one paperless attachment read from JSON, mapping the JSON names ID, LinkDocumentID,
 * OriginalFileName, FileExt and Description onto read-only properties.
 */
using Newtonsoft.Json;
using System.Web;

namespace Zenlavo.Model.Common.Attachments
{
    [JsonObject]
    public class PaperlessAttachmentItem
    {
        /// <summary>
        /// Json.NET calls this private constructor, and the property attributes let it set the
        /// private setters. The zero and empty-string defaults remain for any property missing from
        /// the JSON, or given as null there because null values are ignored.
        /// </summary>
        [JsonConstructor]
        private PaperlessAttachmentItem()
        {
            Id = 0;
            LinkDocumentId = 0;
            FileName = "";
            FileExtension = "";
            Description = "";
        }

        [JsonProperty(PropertyName = "ID", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; private set; }

        [JsonProperty(PropertyName = "LinkDocumentID", NullValueHandling = NullValueHandling.Ignore)]
        public int LinkDocumentId { get; private set; }

        [JsonProperty(PropertyName = "OriginalFileName", NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; private set; }

        [JsonProperty(PropertyName = "FileExt", NullValueHandling = NullValueHandling.Ignore)]
        public string FileExtension { get; private set; }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; private set; }
    }
}
