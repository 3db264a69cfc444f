/*
 * Builds a Graph file attachment from a local file. The public constructor reads the whole file
 * into memory and stores its name and Base64 content. The private constructor lets Json.NET create
 * instances and gives every other field an empty, false, zero or default value. All setters are
 * private, so only construction or deserialization sets values.
 */
using System;
using System.IO;

using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    [JsonObject]
    public class FileAttachment
    {
        [JsonConstructor]
        private FileAttachment()
        {
            this.ContentBytes = "";
            this.ContentId = "";
            this.ContentLocation = "";
            this.ContentType = "";
            this.Id = "";
            this.IsInline = false;
            this.LastModifiedDateTime = default( DateTimeOffset );
            this.Name = "";
            this.Size = 0;
        }

        public FileAttachment( string file ) : this()
        {
            // A missing path is not an error: the object is returned with Name and ContentBytes
            // still empty.
            if ( File.Exists( file ) )
            {
                this.Name = Path.GetFileName( file );
                // Base64 grows the data by a third, rounded up to whole four-character groups: a
                // 3-byte file becomes 4 characters, a 4-byte file 8.
                this.ContentBytes = Convert.ToBase64String( File.ReadAllBytes( file ) );
            }
        }

        /// <summary>
        /// Graph uses this fixed type marker to tell a file attachment from other attachment kinds;
        /// it has no setter, so it is only ever written out.
        /// </summary>
        [JsonProperty( PropertyName = "@odata.type", NullValueHandling = NullValueHandling.Ignore )]
        public string ODateType { get { return "#microsoft.graph.fileAttachment"; } }


        [JsonProperty( PropertyName = "contentBytes", NullValueHandling = NullValueHandling.Ignore )]
        public string ContentBytes { get; private set; }

        [JsonProperty( PropertyName = "contentId", NullValueHandling = NullValueHandling.Ignore )]
        public string ContentId { get; private set; }

        [JsonProperty( PropertyName = "contentLocation", NullValueHandling = NullValueHandling.Ignore )]
        public string ContentLocation { get; private set; }

        [JsonProperty( PropertyName = "contentType", NullValueHandling = NullValueHandling.Ignore )]
        public string ContentType { get; private set; }

        [JsonProperty( PropertyName = "id", NullValueHandling = NullValueHandling.Ignore )]
        public string Id { get; private set; }

        [JsonProperty( PropertyName = "isInline", NullValueHandling = NullValueHandling.Ignore )]
        public bool IsInline { get; private set; }

        [JsonProperty( PropertyName = "lastModifiedDateTime", NullValueHandling = NullValueHandling.Ignore )]
        public DateTimeOffset LastModifiedDateTime { get; private set; }

        [JsonProperty( PropertyName = "name", NullValueHandling = NullValueHandling.Ignore )]
        public string Name { get; private set; }

        [JsonProperty( PropertyName = "size", NullValueHandling = NullValueHandling.Ignore )]
        public int Size { get; private set; }
    }
}
