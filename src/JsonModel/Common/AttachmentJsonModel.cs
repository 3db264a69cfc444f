/*
 * Projects an Attachment into a JSON shape that adds its file size, a thumbnail and the
 * system-wide paperless setting. The constructor copies the attachment's fields and asks for a
 * file size only when the attachment is not a web link. It reads UsePaperless from
 * DbLogon.SystemConfiguration, so that configuration must be reachable before one is built.
 * Thumbnail is computed on each read, including during serialization, by passing this model to
 * Attachment.GetThumbnail. Equality and hashing go by SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class AttachmentJsonModel
    {
        #region Constructors

        /// <summary>
        /// Internal, so only code in this assembly and the serializer, through the JsonConstructor
        /// mark, can make an empty instance. Every field starts at an empty, zero or false value.
        /// </summary>
        [JsonConstructor]
        internal AttachmentJsonModel()
        {
            this.SeqNum = 0;
            this.Path = "";
            this.Extension = "";
            this.Size = 0;
            this.Description = "";
            this.Url = "";
            this.IsPaperless = false;
            this.IsWebLink = false;
        }

        public AttachmentJsonModel(Attachment attachment)
            : this()
        {
            if (attachment != null)
            {
                this.SeqNum = attachment.SeqNum;
                this.Path = attachment.Path;
                this.Extension = attachment.Extension;
                // Web links skip GetFileSize entirely and report a size of zero.
                if (attachment.IsWebLink)
                {
                    this.Size = 0;
                }
                else
                {
                    this.Size = attachment.GetFileSize();
                }
                this.Description = attachment.Description;
                this.Url = attachment.Url;
                // IsPaperless comes from global configuration, not from the attachment. Two models
                // built from the same attachment can therefore differ if the setting changes
                // between builds.
                this.IsPaperless = DbLogon.SystemConfiguration.CommonSettings.UsePaperless;
                this.IsWebLink = attachment.IsWebLink;
            }
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public int SeqNum { get; internal set; }
        [JsonProperty]
        public string Path { get; internal set; }
        [JsonProperty]
        public string Extension { get; internal set; }
        [JsonProperty]
        public long Size { get; internal set; }
        [JsonProperty]
        public string Description { get; internal set; }
        /// <summary>
        /// Has no setter, so it is written out but cannot be filled from incoming JSON.
        /// </summary>
        [JsonProperty]
        public string Thumbnail
        {
            get
            {
                //Using default values from the window settings
                return Attachment.GetThumbnail(this, 152,152);
            }
        }
        [JsonProperty]
        public string Url { get; internal set; }
        [JsonProperty]
        public bool IsPaperless { get; internal set; }
        [JsonProperty]
        public bool IsWebLink { get; internal set; }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return "AttachmentJsonModel";
        }

        /// <summary>
        /// Two models with the same SeqNum are equal even if every other field differs, which
        /// matches GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is AttachmentJsonModel && ((AttachmentJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion
    }
}
