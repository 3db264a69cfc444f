/*
 * Wraps one attachment record as a JSON descriptor. Stored fields are copied from an Attachment,
 * or filled by Json.NET through the private constructor. Size and Thumbnail are not stored: they
 * call Attachment helpers with this descriptor each time they are read, including during
 * serialization. ToJsonModel copies the stored fields into an AttachmentJsonModel. Equality and
 * hashing both use SeqNum alone.
 */
#region

using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		JsonObject
	]
	public class LegacyAttachmentDescriptor {
		[JsonConstructor]
		private LegacyAttachmentDescriptor() {
			SeqNum = 0;
			Path = "";
			Extension = "";
			Description = "";
			Url = "";
			IsPaperless = false;
			IsWebLink = false;
		}

		/// <summary>
		/// A null attachment leaves every default in place, so IsValid reads false because SeqNum
		/// stays 0. IsPaperless comes from the system-wide setting, not from the attachment.
		/// </summary>
		public LegacyAttachmentDescriptor([NotNull] Attachment attachment) : this() {
			if (attachment != null) {
				IsPaperless = DbLogon.SystemConfiguration.CommonSettings.UsePaperless;
				IsWebLink = attachment.IsWebLink;
				SeqNum = attachment.SeqNum;
				Path = attachment.Path;
				Extension = attachment.Extension;
				Description = attachment.Description;
				Url = attachment.Url;
			}
		}

        [JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public string Path { get; set; }
		[JsonProperty] public string Extension { get; set; }
		/// <summary>
		/// This is recomputed on every read, so serializing a list of descriptors calls GetFileSize
		/// once per item.
		/// </summary>
		[JsonProperty] public long Size => Attachment.GetFileSize(this);
		[JsonProperty] public string Description { get; set; }
		[JsonProperty] public string Url { get; set; }
		/// <summary>
		/// True only for a positive SeqNum, so the 0 default and negative values both count as
		/// invalid.
		/// </summary>
		[JsonProperty] public bool IsValid => SeqNum > 0;
		/// <summary>
		/// This asks for a 152 by 152 thumbnail and is built anew on each read.
		/// </summary>
		[JsonProperty] public string Thumbnail => Attachment.GetThumbnail(this, 152, 152);
		[JsonProperty] public bool IsPaperless { get; set; }
        [JsonProperty] public bool IsWebLink { get; set; }
        /// <summary>
        /// Only stored fields are copied; Size, IsValid and Thumbnail are not carried over.
        /// </summary>
        [NotNull] public AttachmentJsonModel ToJsonModel() {
			return new AttachmentJsonModel {
				SeqNum = this.SeqNum,
				Path = this.Path,
				Extension = this.Extension,
				Description = this.Description,
				Url = this.Url,
				IsPaperless = this.IsPaperless,
				IsWebLink = this.IsWebLink,
			};
		}

		[SuppressMessage("ReSharper", "BaseObjectToString")]
		public override string ToString() {
			return Path;
		}

		/// <summary>
		/// Two descriptors with the same SeqNum are equal even when their paths differ, and so are
		/// any two unset descriptors with SeqNum 0.
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is LegacyAttachmentDescriptor)) {
				return false;
			}

			LegacyAttachmentDescriptor desc = (LegacyAttachmentDescriptor)obj;
			return desc.SeqNum == SeqNum;
		}

		[SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode")]
		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}
	}
}
