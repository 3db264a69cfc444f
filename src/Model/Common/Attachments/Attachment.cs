/*
 * Keeps file and web-link attachments for records named by a picture group and up to three
 * parameter strings. They are stored either as ZENLAVOPict rows pointing at files in the
 * attachment directory, or through PaperlessApiWrapper when UsePaperless is set. That global
 * setting is read again in almost every method and picks the storage route each time. To add, the
 * public Add decodes base64 into a new file via WriteFileToZenlavoDir, and the private Add checks
 * the provider and extension before inserting a row or uploading. List, BulkLoad and the
 * picture-group helpers build instances from rows or paperless items; Save, Delete, CopyTo,
 * GetData and the thumbnail methods then work from an instance's SeqNum, Path and IsWebLink. Most
 * methods catch exceptions, log them and return false, null, empty strings or empty arrays.
 */
namespace Zenlavo.Model.Common.Attachments
{
    using NLog;
    using Zenlavo.Database;
    using Zenlavo.JsonModel.Common;
    using Zenlavo.JsonModel.Legacy;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Security.AccessControl;
#pragma warning disable S101
    /// <summary>
    /// One stored attachment: either a local file, a paperless document or a web link. SeqNum is
    /// its identity for equality and hashing; a SeqNum of zero or less marks an instance that has
    /// not been stored yet.
    /// </summary>
    public class Attachment
    {
        #region Statics

        /// <summary>
        /// Shared logger for every instance and static method; Add and the permission check write
        /// their failure details here as well as returning a status.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Attachment).FullName);

        #endregion Statics

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        private Attachment()
        {
            // Starts every instance with empty strings rather than nulls, so the other
            // constructors only need to set what differs and callers can read Path, Extension and
            // Url without null checks.
            SeqNum = 0;
            PaperlessDocumentTypeId = 0;
            Provider = null;
            Path = "";
            Extension = "";
            Description = "";
            Url = "";
            IsWebLink = false;
        }

        /// <summary>
        /// Builds an instance for a row or id that already exists. In local mode a file name is
        /// joined to AttachmentDirectory: directory "D:\att" and "ab12_cd.pdf" give Path
        /// "D:\att\ab12_cd.pdf" and Extension "pdf". In paperless mode Path and Extension stay
        /// empty, because the content is fetched by SeqNum instead of from disk.
        /// </summary>
        private Attachment(int seqnum, bool isUrl, string filenameOrUrl, string description, IAttachmentParameterProvider provider, int paperlessDocumentTypeId)
            : this()
        {
            this.SeqNum = seqnum;
            this.PaperlessDocumentTypeId = paperlessDocumentTypeId;
            this.Provider = provider;
            this.Description = description;
            // The mode is read at construction time, so an instance built in one mode keeps that
            // shape even if the setting later changes.
            if (!DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
            {
                if (isUrl)
                {
                    IsWebLink = true;
                    this.Url = filenameOrUrl;
                    this.Path = "";
                    this.Extension = "";
                }
                else
                {
                    IsWebLink = false;
                    this.Url = "";
                    // Only a file name is stored in the row, so the full path is rebuilt from the
                    // current AttachmentDirectory each time an instance is created.
                    this.Path = System.IO.Path.Combine(DbLogon.SystemConfiguration.CommonSettings.AttachmentDirectory, filenameOrUrl);
                    try
                    {
                        // GetExtension returns ".pdf" for "x.pdf", and Substring(1) drops the dot
                        // to give "pdf". A name with no extension yields "", so Substring(1)
                        // throws and the catch sets Extension to "".
                        this.Extension = System.IO.Path.GetExtension(Path).Substring(1);
                    }
                    catch (Exception)
                    {
                        this.Extension = "";
                    }
                }
            }
            else
            {
                // A paperless file attachment keeps IsWebLink false and Url empty from the default
                // constructor; only links get a Url here.
                if (isUrl)
                {
                    this.IsWebLink = true;
                    this.Url = filenameOrUrl;
                }
                this.Path = "";
                this.Extension = "";
            }
        }

        /// <summary>
        /// Copies an attachment's content fields under a new provider with SeqNum 0, so a later
        /// Save goes through Add and creates a new record instead of updating the source. If
        /// attachment is null, every field keeps its default and provider is not stored either.
        /// </summary>
        public Attachment(Attachment attachment, IAttachmentParameterProvider provider)
            : this()
        {
            if (attachment != null)
            {
                this.SeqNum = 0;
                this.PaperlessDocumentTypeId = attachment.PaperlessDocumentTypeId;
                this.Path = attachment.Path;
                this.Extension = attachment.Extension;
                this.Description = attachment.Description;
                this.Url = attachment.Url;
                this.IsWebLink = attachment.IsWebLink;
                this.Provider = provider;
            }
        }

        /// <summary>
        /// Maps an item returned by the paperless listing. The item Id becomes SeqNum and
        /// LinkDocumentId becomes PaperlessDocumentTypeId. Leading and trailing dots are trimmed
        /// from the extension, so ".url" becomes "url".
        /// </summary>
        private Attachment(PaperlessAttachmentItem paperlessAttachmentItem, IAttachmentParameterProvider provider)
            : this()
        {
            if (paperlessAttachmentItem != null)
            {
                this.SeqNum = paperlessAttachmentItem.Id;
                this.PaperlessDocumentTypeId = paperlessAttachmentItem.LinkDocumentId;
                this.Provider = provider;
                this.Path = "";
                // FileExtension is dereferenced here and again below, so an item with a null
                // extension throws out of this constructor.
                this.Extension = paperlessAttachmentItem.FileExtension.Trim(new char[] { '.' });
                this.Description = paperlessAttachmentItem.Description;
                // A ".url" document is a stored link: its content is downloaded and read as text,
                // and the trimmed text becomes Url.
                if (paperlessAttachmentItem.FileExtension.Equals(".url", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // This is a network fetch for every link item, so listing many link
                        // attachments costs one download each.
                        using (Stream inputStream = PaperlessApiWrapper.GetAttachment(this.SeqNum))
                        {
                            using (StreamReader sr = new StreamReader(inputStream))
                            {
                                this.Url = sr.ReadToEnd().Trim();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // IsWebLink is set even if the download failed, in which case Url stays ""
                    // from the default constructor.
                    IsWebLink = true;
                }
                else
                {
                    IsWebLink = false;
                    this.Url = "";
                }
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Row identity from ZENLAVOPict or the paperless item id. Save, Delete, GetData and the
        /// thumbnail methods all address the stored attachment by this value.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Full local file path; it is empty for links and for every paperless instance.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Extension without its leading dot, for example "jpg"; GetThumbnail compares it against
        /// the supported image types.
        /// </summary>
        public string Extension { get; private set; }

        public string Description { get; set; }

        /// <summary>
        /// Link text for web links. Save writes it to CodedString for existing local rows and
        /// passes it to Add for new ones.
        /// </summary>
        public string Url { get; set; }

        public bool IsWebLink { get; private set; }

        /// <summary>
        /// Supplies the picture group and parameters that place the attachment; Add refuses to
        /// store anything unless it reports HasValidParams.
        /// </summary>
        public IAttachmentParameterProvider Provider { get; private set; }

        /// <summary>
        /// Paperless document type or link id; it is 0 for instances built from local rows.
        /// </summary>
        public int PaperlessDocumentTypeId { get; internal set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null provider is ignored, so the current provider is kept rather than cleared.
        /// </summary>
        public void SetProvider(IAttachmentParameterProvider provider)
        {
            if (provider != null)
            {
                this.Provider = provider;
            }
        }

        /// <summary>
        /// Stores the instance. A new instance (SeqNum &lt;= 0) goes through Add in either mode and
        /// takes back the new SeqNum, Path, Extension and Description. An existing local row only
        /// has Description and CodedString updated. An existing paperless attachment is not updated
        /// and Save returns false. Any exception is logged and reported as false.
        /// </summary>
        public bool Save()
        {
            bool isSaved = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                    {
                        if (this.SeqNum <= 0)
                        {
                            // For a file, Add stores only Path's file name in the new row, and the
                            // Path copied back is rebuilt under AttachmentDirectory from that
                            // name.
                            var (attachment, err) = Attachment.Add(IsWebLink ? Url : this.Path, this.Description, this.Provider, PaperlessDocumentTypeId, IsWebLink);
                            if (attachment != null)
                            {
                                this.SeqNum = attachment.SeqNum;
                                this.Path = attachment.Path;
                                this.Extension = attachment.Extension;
                                this.Description = attachment.Description;
                                isSaved = true;
                            }
                        }
                        else
                        {
                            // Only the link text can change here; FileName and the parameter
                            // columns keep what was inserted.
                            cmd.CommandText = "UPDATE [dbo].[ZENLAVOPict] SET [Description]=@Description,[CodedString]=@CodedString WHERE [SeqNum]=@SeqNum";
                            // Description is sent as at most 256 characters here, as Add allows
                            // 256.
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, 256, this.Description == null ? "" : this.Description);
                            // File attachments write "" so their CodedString stays empty; List and
                            // GetAttachmentData use an empty CodedString to tell files from links.
                            SqlHelper.AddWithValue(cmd, "@CodedString", SqlDbType.VarChar, 1000, this.IsWebLink ? Url : "");
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            if (SqlHelper.ExecuteUpdate(cmd))
                            {
                                isSaved = true;
                            }
                        }
                    }
                    else
                    {
                        // Same Add route as local mode; Add sends the content to the paperless
                        // service instead of inserting a row.
                        if (this.SeqNum <= 0)
                        {
                            var (attachment, err) = Attachment.Add(IsWebLink ? Url : this.Path, this.Description, this.Provider, PaperlessDocumentTypeId, IsWebLink);
                            if (attachment != null)
                            {
                                this.SeqNum = attachment.SeqNum;
                                this.Path = attachment.Path;
                                this.Extension = attachment.Extension;
                                this.Description = attachment.Description;
                                isSaved = true;
                            }
                        }
                        else
                        {
                            // update not required
                            isSaved = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                isSaved = false;
            }
            return isSaved;
        }

        /// <summary>
        /// Removes the local ZENLAVOPict row for this SeqNum and, on success, clears SeqNum, Path,
        /// Extension and Description; Url and IsWebLink are left as they were. Only the row is
        /// deleted here; the file at Path is not touched. In paperless mode nothing is deleted and
        /// the result is false.
        /// </summary>
        public bool Delete()
        {
            bool isDeleted = false;
            try
            {
                if (!DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ZENLAVOPict] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        if (SqlHelper.ExecuteDelete(cmd))
                        {
                            // Resetting SeqNum to 0 means a later Save on this instance would
                            // insert it again as a new attachment.
                            this.SeqNum = 0;
                            this.Path = "";
                            this.Extension = "";
                            this.Description = "";
                            isDeleted = true;
                        }
                        else
                        {
                            isDeleted = false;
                        }
                    }
                }
                else
                {
                    isDeleted = false;
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                isDeleted = false;
            }
            return isDeleted;
        }

        /// <summary>
        /// Deletes a local row by id without needing an instance. It returns false in paperless
        /// mode or when ExecuteDelete reports no deletion.
        /// </summary>
        public static bool Delete(int seqnum)
        {
            bool isDeleted = false;
            try
            {
                if (!DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ZENLAVOPict] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
                        isDeleted = SqlHelper.ExecuteDelete(cmd);
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                isDeleted = false;
            }
            return isDeleted;
        }

        /// <summary>
        /// Creates a copy of this attachment under another provider. In local mode it calls Add
        /// with the link text or the current Path, so the new row points at a file of the same name
        /// rather than a duplicated file. In paperless mode the copy is made by the service and the
        /// method returns null.
        /// </summary>
        public Attachment CopyTo(IAttachmentParameterProvider destination, int paplerlessDocumentId)
        {
            Attachment copiedAttachment = null;
            if (!DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
            {
                // HasValidParams is read without a null check, so destination must be non-null in
                // local mode.
                if (destination.HasValidParams)
                {
                    // Add returns a tuple; only the attachment part is used, and its status text
                    // is dropped.
                    var result = (this.IsWebLink) ? Attachment.Add(this.Url, this.Description, destination, paplerlessDocumentId, true) : Attachment.Add(this.Path, this.Description, destination, paplerlessDocumentId, false);
                    if (result.Item1 != null)
                    {
                        copiedAttachment = result.Item1;
                    }
                }
                else
                {
                    LOG.Error("destination did not have valid attachment parameters");
                }
            }
            else
            {
                // Unlike the local route this call is not wrapped in a try, so a failure from the
                // service reaches the caller.
                PaperlessApiWrapper.CopyTo(DbLogon.Username, this, destination, 1);
                copiedAttachment = null;
            }
            return copiedAttachment;
        }

        /// <summary>
        /// Returns the raw content. In paperless mode it downloads the document by SeqNum; in local
        /// mode it reads the file at Path. A missing stream, an unreadable file or an empty Path
        /// (as for local links) all produce an empty array.
        /// </summary>
        public byte[] GetData()
        {
            // The empty array is the result whenever neither branch fills data, so callers never
            // get null.
            byte[] data = new byte[] { };
            if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
            {
                try
                {
                    using (var stream = PaperlessApiWrapper.GetAttachment(this.SeqNum))
                    {
                        if (stream != null)
                        {
                            using (var ms = new MemoryStream())
                            {
                                stream.CopyTo(ms);
                                data = ms.ToArray();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    LOG.Error(exception, "Error getting paperless attachment");
                    data = new byte[] { };
                }
            }
            else
            {
                try
                {
                    data = System.IO.File.ReadAllBytes(Path);
                }
                catch (Exception)
                {
                    data = new byte[] { };
                }
            }
            return data;
        }

        /// <summary>
        /// Base64 of GetData; an empty array encodes to "", so a failed read shows up as an empty
        /// string.
        /// </summary>
        public string GetEncodedAttachmentData()
        {
            return Convert.ToBase64String(GetData());
        }

        /// <summary>
        /// Case-insensitive match without a leading dot: "JPG" and "png" pass, while ".jpg" and
        /// "gif" do not. Only the local thumbnail route uses this filter.
        /// </summary>
        private bool IsFileSupportedImageType(string extension)
        {
            if (extension.Equals("jpeg", StringComparison.OrdinalIgnoreCase) ||
                extension.Equals("jpg", StringComparison.OrdinalIgnoreCase) ||
                extension.Equals("png", StringComparison.OrdinalIgnoreCase) ||
                extension.Equals("bmp", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Size in bytes of the local file. It is 0 for paperless attachments, web links and any
        /// file that cannot be found, since FileInfo.Length throws for a missing file and the catch
        /// returns 0.
        /// </summary>
        public long GetFileSize()
        {
            long fileSize = 0;

            try
            {
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless || IsWebLink)
                {
                    fileSize = 0;
                }
                else
                {
                    FileInfo fi = new FileInfo(Path);
                    fileSize = fi.Length;
                }
            }
            catch (Exception)
            {
                fileSize = 0;
            }
            return fileSize;
        }

        /// <summary>
        /// Descriptor version of the size check. A null descriptor, a link or a paperless
        /// descriptor all give 0; otherwise the size of the file at lad.Path is returned.
        /// </summary>
        public static long GetFileSize(LegacyAttachmentDescriptor lad)
        {
            long fileSize = 0;

            try
            {
                if (lad != null)
                {
                    if (!lad.IsWebLink)
                    {
                        if (lad.IsPaperless)
                        {
                            fileSize = 0;
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(lad.Path);
                            fileSize = fi.Length;
                        }
                    }
                }
            }
            catch (Exception)
            {
                fileSize = 0;
            }
            return fileSize;
        }

        /// <summary>
        /// Returns a base64 JPEG thumbnail, 152 by 152 unless other sizes are passed, or "" when
        /// none can be made. In paperless mode the service's thumbnail stream is resized again. In
        /// local mode only non-link files with a jpeg, jpg, png or bmp extension are opened.
        /// </summary>
        public string GetThumbnail(int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string thumbnail = "";
            try
            {
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    // A null stream from the service leaves thumbnail as "", which is the same
                    // result as a failure.
                    using (Stream paperlessThumbnail = PaperlessApiWrapper.GetThumbnail(this.SeqNum))
                    {
                        if (paperlessThumbnail != null)
                        {
                            thumbnail = GenerateThumbnail(paperlessThumbnail, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
                else
                {
                    if (!this.IsWebLink &&
                        IsFileSupportedImageType(Extension))
                    {
                        // FileShare.Read lets other readers open the file while it is decoded, but
                        // not writers.
                        using (FileStream fileStream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            thumbnail = GenerateThumbnail(fileStream, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
            }
            catch (Exception)
            {
                thumbnail = "";
            }
            return thumbnail;
        }

        /// <summary>
        /// Thumbnail for a legacy descriptor. Links and descriptors whose IsValid is false give "".
        /// Unlike the instance method, the local route does not filter by extension, so non-image
        /// files reach GenerateThumbnail and come back as "" when Bitmap cannot decode them.
        /// </summary>
        public static string GetThumbnail(LegacyAttachmentDescriptor lad, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string thumbnail = "";
            try
            {
                if (lad != null)
                {
                    // IsValid gates both modes here, whereas the JSON-model overload below uses
                    // SeqNum > 0 instead.
                    if (!lad.IsWebLink && lad.IsValid)
                    {
                        if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                        {
                            using (Stream paperlessThumbnail = PaperlessApiWrapper.GetThumbnail(lad.SeqNum))
                            {
                                if (paperlessThumbnail != null)
                                {
                                    thumbnail = GenerateThumbnail(paperlessThumbnail, thumbnailWidth, thumbnailHeight);
                                }
                            }
                        }
                        else
                        {
                            using (FileStream fileStream = new FileStream(lad.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                thumbnail = GenerateThumbnail(fileStream, thumbnailWidth, thumbnailHeight);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                thumbnail = "";
            }
            return thumbnail;
        }

        /// <summary>
        /// Same as the descriptor overload, but a positive SeqNum stands in for validity. The local
        /// route reads lad.Path directly without checking the extension.
        /// </summary>
        public static string GetThumbnail(AttachmentJsonModel lad, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string thumbnail = "";
            try
            {
                if (lad != null)
                {
                    if (!lad.IsWebLink && lad.SeqNum > 0)
                    {
                        if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                        {
                            using (Stream paperlessThumbnail = PaperlessApiWrapper.GetThumbnail(lad.SeqNum))
                            {
                                if (paperlessThumbnail != null)
                                {
                                    thumbnail = GenerateThumbnail(paperlessThumbnail, thumbnailWidth, thumbnailHeight);
                                }
                            }
                        }
                        else
                        {
                            using (FileStream fileStream = new FileStream(lad.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                thumbnail = GenerateThumbnail(fileStream, thumbnailWidth, thumbnailHeight);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                thumbnail = "";
            }
            return thumbnail;
        }

        /// <summary>
        /// Decodes the stream as a Bitmap, scales it to exactly the requested width and height,
        /// re-encodes the result as JPEG and returns it as base64. The aspect ratio is not kept: a
        /// 600 by 300 source becomes 152 by 152 by default. Any failure, including a null stream or
        /// data that is not an image, yields "".
        /// </summary>
        private static string GenerateThumbnail(System.IO.Stream stream, int thumbnailWidth, int thumbnailHeight)
        {
            string thumbnail = "";
            try
            {
                if (stream != null)
                {
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(stream))
                    {
                        // GetThumbnailImage requires an abort callback and a callback-data
                        // pointer; a delegate that returns false and IntPtr.Zero fill those
                        // arguments.
                        using (System.Drawing.Image thumb = image.GetThumbnailImage(thumbnailWidth, thumbnailHeight, new System.Drawing.Image.GetThumbnailImageAbort(() => { return false; }), IntPtr.Zero))
                        {
                            using (MemoryStream imageStream = new MemoryStream())
                            {
                                // JPEG is used for every thumbnail regardless of the source
                                // format, so a png source comes back as JPEG data.
                                thumb.Save(imageStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                                thumbnail = Convert.ToBase64String(imageStream.ToArray());
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                thumbnail = "";
            }
            return thumbnail;
        }

        /// <summary>
        /// Returns Description, which may be null because its setter is public.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }

        /// <summary>
        /// Equality compares SeqNum only. Two different unsaved attachments, both with SeqNum 0,
        /// are therefore equal, and so are two instances of the same row with different
        /// descriptions.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is Attachment && ((Attachment)obj).SeqNum.Equals(this.SeqNum));
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum alone, so equal attachments land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion Methods

        #region Statics

        /// <summary>
        /// Checks the access rules on AttachmentDirectory, including inherited ones, and returns
        /// true only if at least one Allow rule grants all the write bits and no Deny rule covers
        /// them all. Rules for every identity in the list count, not only those of the current
        /// user. An exception sets both flags to false and ends in false; a null security object or
        /// rule list returns false early without the user log line.
        /// </summary>
        public static bool AttachmentDirHasWritePermission()
        {
            bool allow = false;
            bool deny = false;
            try
            {
                DirectorySecurity access = Directory.GetAccessControl(DbLogon.SystemConfiguration.CommonSettings.AttachmentDirectory);
                if (access == null)
                {
                    return false;
                }

                AuthorizationRuleCollection rules = access.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                if (rules == null)
                {
                    return false;
                }

                // Write already contains the bits behind CreateFiles and CreateDirectories, so a
                // rule granting Write or Modify satisfies this mask.
                const FileSystemRights writeBits = FileSystemRights.Write
                | FileSystemRights.CreateDirectories
                | FileSystemRights.CreateFiles;

                foreach (System.Security.AccessControl.FileSystemAccessRule rule in rules)
                {
                    // A rule counts only if it contains every bit of the mask. A Deny rule that
                    // blocks just CreateDirectories does not set deny, for example.
                    if (((int)writeBits & (int)rule.FileSystemRights) == (int)writeBits)
                    {
                        switch (rule.AccessControlType)
                        {
                            case AccessControlType.Allow:
                                allow = true;
                                break;

                            case AccessControlType.Deny:
                                deny = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception, "Error checking for write permissions to attachment directory");
                allow = false;
                deny = false;
            }
            // Allow and Deny are only flags, with no ordering of rules, so a single full-mask Deny
            // anywhere outweighs any number of Allow rules.
            if (!allow || deny)
            {
                LOG.Error("{user} does not have permissions to write to download directory", System.Environment.UserName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Entry point for uploaded content. For a link, the first argument is passed on unchanged
        /// as the link text. For a file, the base64 is decoded and written to a new randomly named
        /// file with the given extension, and that file is then handed to the private Add.
        /// </summary>
        public static (Attachment attachment, string status) Add(string base64FileData, string extension, string description, string url, IAttachmentParameterProvider provider, int paperlessDocumentId, bool asUrl)
        {
            if (asUrl)
            {
                return Add(base64FileData, description, provider, paperlessDocumentId, true);
            }
            else
            {
                string fileToUpload = null;
                try
                {
                    // Invalid base64 throws FormatException here; the catch turns it into a null
                    // file name and the "Could not decode" status.
                    byte[] fileData = Convert.FromBase64String(base64FileData);
                    // Returns null if the extension contains invalid file-name characters or the
                    // write fails; both cases end in the same status as bad base64.
                    fileToUpload = WriteFileToZenlavoDir(fileData, extension);
                }
                catch (Exception)
                {
                    fileToUpload = null;
                }

                if (fileToUpload != null)
                {
                    return Add(fileToUpload, description, provider, paperlessDocumentId, false);
                }
                else
                {
                    return (null, "Could not decode attachment data");
                }
            }
        }

        /// <summary>
        /// Validates and stores one attachment, returning the new instance with status "" or null
        /// with a reason. The order of checks is: a valid provider, then an existing file (files
        /// only), then the extension against AttachmentRejectionList (files only). Only after all
        /// pass does it upload in paperless mode or insert a row in local mode. Exceptions are
        /// logged and become the generic exception status.
        /// </summary>
        private static (Attachment attachment, string status) Add(string fileToUpload, string description, IAttachmentParameterProvider provider, int paperlessDocumentTypeId, bool asUrl)
        {
            (Attachment attachment, string status) rslt = (null, "Did not execute");
            try
            {
                // Checked first: with a null or invalid provider nothing else runs, and no file is
                // touched or deleted.
                if (provider != null && provider.HasValidParams)
                {
                    // Links skip the file-existence test; a file path that does not exist ends in
                    // the "Failed to create attachment file" status.
                    if (asUrl || File.Exists(fileToUpload))
                    {
                        string ext = "";
                        byte[] data = new byte[] { };
                        // A null description is replaced so that the VarChar parameter and the
                        // returned instance carry "" instead of null.
                        if (description == null)
                        {
                            description = "";
                        }
                        if (!asUrl)
                        {
                            try
                            {
                                // A name without an extension gives "" here, which is then checked
                                // against the rejection list like any other extension.
                                ext = System.IO.Path.GetExtension(fileToUpload).Substring(1);
                            }
                            catch (Exception)
                            {
                                ext = "";
                            }
                            try
                            {
                                data = System.IO.File.ReadAllBytes(fileToUpload);
                            }
                            catch (Exception)
                            {
                                data = new byte[] { };
                            }
                        }
                        bool canAdd = true;
                        if (!asUrl)
                        {
                            // Files whose extension the rejection list does not allow are refused
                            // before anything is uploaded or inserted.
                            var ar = AttachmentRejectionList.IsAllowedExtension(ext);
                            if (ar == false)
                            {
                                rslt = (null, "Cannot add attachment with an extension of '" + ext + "'");
                                LOG.Error("Cannot add attachment with an extension of '{fileExtension}'", ext);
                                canAdd = false;
                            }
                        }
                        if (canAdd)
                        {
                            if (!asUrl && fileToUpload == null)
                            {
                                LOG.Error("(1) Cannot add attachment: {canAdd} !{asUrl} {fileToUpload}", canAdd, !asUrl, fileToUpload == null);
                                rslt = (null, "Cannot add attachment");
                                canAdd = false;
                            }
                          
                            if (canAdd)
                            {
                                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                                {
                                    // Item1 reports success, Item2 carries the new paperless id
                                    // and Item3 the failure message.
                                    var status = PaperlessApiWrapper.AddAttachment(DbLogon.Username, fileToUpload, description, provider, paperlessDocumentTypeId, asUrl, 1);
                                    if (status.Item1)
                                    {
                                        // The instance keeps only the file name; in paperless mode
                                        // its Path and Extension stay empty, per the constructor.
                                        rslt = (new Attachment(status.Item2, asUrl, asUrl ? fileToUpload : System.IO.Path.GetFileName(fileToUpload), description, provider, paperlessDocumentTypeId), "");
                                    }
                                    else
                                    {
                                        LOG.Error("(2) Paperless Failed to add attachment to ZENLAVO: {message}", status.Item3);
                                        rslt = (null, "Paperless Failed to add attachment to ZENLAVO ");
                                    }
                                    // The delete runs after success and after failure alike, so a
                                    // failed upload also loses the file that was passed in.
                                    try
                                    {
                                        // in paperless mode, we have to actually upload the attachment to the cloud
                                        // so we don't need our temporary version localized.  just delete it now
                                        File.Delete(fileToUpload);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    // if enough params are provided, create an attachment descriptor
                                    using (SqlCommand cmd = DbLogon.SqlCommand)
                                    {
                                        // The new row records the picture group, the three
                                        // parameters, the description, the bare file name for
                                        // files and the link text for links.
                                        cmd.CommandText = "INSERT INTO [dbo].[ZENLAVOPict] ([InvType],[ParamOne],[ParamTwo],[ParamThree],[Description],[FileName],[CodedString]) VALUES (@InvType,@ParamOne,@ParamTwo,@ParamThree,@Description,@FileName,@CodedString)";
                                        // The picture group is stored as its integer value; List
                                        // and BulkLoad filter on that same value.
                                        SqlHelper.AddWithValue(cmd, "@InvType", SqlDbType.Int, (int)provider.AttachmentPictureGroup);
                                        // Null parameters are written as "", which List treats the
                                        // same as an absent parameter because it skips empty
                                        // values when filtering.
                                        SqlHelper.AddWithValue(cmd, "@ParamOne", SqlDbType.VarChar, 80, provider.AttachmentParam1 == null ? "" : provider.AttachmentParam1);
                                        SqlHelper.AddWithValue(cmd, "@ParamTwo", SqlDbType.VarChar, 80, provider.AttachmentParam2 == null ? "" : provider.AttachmentParam2);
                                        SqlHelper.AddWithValue(cmd, "@ParamThree", SqlDbType.VarChar, 80, provider.AttachmentParam3 == null ? "" : provider.AttachmentParam3);
                                        SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, 256, description);
                                        // Only the file name is stored, without its directory;
                                        // readers rebuild the path from AttachmentDirectory, so
                                        // the file must sit in that directory to be found later.
                                        SqlHelper.AddWithValue(cmd, "@FileName", SqlDbType.VarChar, 256, asUrl ? "" : System.IO.Path.GetFileName(fileToUpload));
                                        SqlHelper.AddWithValue(cmd, "@CodedString", SqlDbType.VarChar, 1000, asUrl ? fileToUpload : "");
                                        // The identity of the inserted row becomes SeqNum; a value
                                        // of 0 or less is treated as a failed insert.
                                        int newSeqNum = SqlHelper.ExecuteInsertWithIdentity(cmd);
                                        if (newSeqNum > 0)
                                        {
                                            rslt = (new Attachment(newSeqNum, asUrl, asUrl ? fileToUpload : System.IO.Path.GetFileName(fileToUpload), description, provider, paperlessDocumentTypeId), "");
                                        }
                                        else
                                        {
                                            LOG.Error("(3) SQL error while adding attachment {SQL}", SqlHelper.DumpSqlCommand(cmd, true));
                                            rslt = (null, "SQL error while adding attachment");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Evaluating this log line also calls AttachmentDirHasWritePermission,
                        // which may log its own errors before this one.
                        LOG.Error("(4) Failed to create attachment file in the attachments directory: {asUrl}, {canWrite}, {fileExists}, {fileToUpload}", asUrl, AttachmentDirHasWritePermission(), File.Exists(fileToUpload), fileToUpload);
                        rslt = (null, "Failed to create attachment file in the attachments directory");
                    }
                }
                else
                {
                    LOG.Error("(5) Invalid attachment parameters provided: {provide} {hasValidParams}", provider != null, provider != null && provider.HasValidParams);
                    rslt = (null, "Invalid attachment parameters provided");
                }
            }
            catch (Exception exception)
            {
                // Any exception, including one from the paperless call or the insert, ends here
                // with a null attachment.
                LOG.Error(exception, "(6) Encountered an exception while adding attachment (paperless {0})", DbLogon.SystemConfiguration.CommonSettings.UsePaperless);
                rslt = (null, "Encountered an exception while adding attachment");
            }
            return rslt;
        }

        /// <summary>
        /// Asks the paperless service to relink attachments for the provider to a document id, and
        /// returns a bare instance carrying the returned id, with no file name or description. In
        /// local mode, or when the service reports failure, the result is null.
        /// </summary>
        public static Attachment UpdatePaperlessLinking(IAttachmentParameterProvider provider, int paperlessDocumentId)
        {
            Attachment attachment = null;
            try
            {
                // HasValidParams is only read in paperless mode because of short-circuiting; a
                // null provider there throws and is logged, returning null.
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless && provider.HasValidParams)
                {
                    var status = PaperlessApiWrapper.UpdateAttachmentLinking(DbLogon.Username, provider, paperlessDocumentId, 1);
                    if (status.Item1)
                    {
                        attachment = new Attachment(status.Item2, false, "", "", provider, paperlessDocumentId);
                    }
                    else
                    {
                        attachment = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception, "Error updating paperless attachment links");
                attachment = null;
            }
            return attachment;
        }

        /// <summary>
        /// Writes the bytes to a new file under a random name and returns its full path, or null on
        /// failure. Paperless mode writes to the system temp folder because Add deletes the file
        /// after upload; local mode writes straight into AttachmentDirectory, where the row will
        /// refer to it by name.
        /// </summary>
        private static string WriteFileToZenlavoDir(byte[] fileData, string fileExtension)
        {
            string path = null;
            // An extension containing invalid file-name characters is rejected before anything is
            // written. A null extension passes this check and is appended as an empty string.
            if (fileExtension != null && fileExtension.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                LOG.Error("Invalid attachment file extension '{fileExtension}'", fileExtension);
                return null;
            }
            try
            {
                string targetDir = DbLogon.SystemConfiguration.CommonSettings.AttachmentDirectory;

                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    LOG.Info("Using paperless attachments");
                    // use the temp directory because the file is deleted once uploaded
                    targetDir = System.IO.Path.GetTempPath();
                }
                else
                {
                    LOG.Info("Using ZENLAVO attachments");
                }

                // GetRandomFileName gives a random name such as "k3fz2q1x.abc"; replacing the dot
                // gives "k3fz2q1x_abc", and the real extension is then appended, for example
                // "k3fz2q1x_abc.pdf". The loop repeats until no file of that name exists.
                do
                {
                    // get a random file name, then attach the extension
                    path = System.IO.Path.Combine(targetDir, System.IO.Path.GetRandomFileName().Replace('.', '_') + "." + fileExtension);
                }
                while (File.Exists(path));

                LOG.Info("Attempting to write attachment file to '{path}'", path);
                // FileShare.Delete lets another handle delete the file while it is open; the
                // stream is closed before the path is returned, so Add can read and delete it.
                using (var stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.Delete))
                {
                    stream.Write(fileData, 0, fileData.Length);
                }
            }
            catch (Exception exception)
            {
                // The permission check is run only to enrich the log entry; the result is still
                // null.
                LOG.Error(exception, "Error writing file to ZENLAVO directory {canWrite}", AttachmentDirHasWritePermission());
                path = null;
            }
            return path;
        }

        /// <summary>
        /// Returns an attachment's content as base64. In paperless mode these are the document
        /// bytes. In local mode a row with link text returns Utilities.Base64Encode of that text,
        /// and a file row returns the file's bytes. Null means no stream, no row or an exception;
        /// "" means the file could not be read.
        /// </summary>
        public static string GetAttachmentData(int seqnum)
        {
            string base64img = null;
            try
            {
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    using (Stream stream = PaperlessApiWrapper.GetAttachment(seqnum))
                    {
                        if (stream != null)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                stream.CopyTo(ms);
                                base64img = Convert.ToBase64String(ms.ToArray());
                            }
                        }
                    }
                }
                else
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // WITH(NOLOCK) reads without waiting on writers, so a row being changed at
                        // the same moment may be read in its uncommitted state.
                        cmd.CommandText = "SELECT [SeqNum],[FileName],[Description],[CodedString] FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // GetString throws on a NULL column, which lands in the catch and
                                // yields null for the whole call.
                                string codedString = reader.GetString(3).Trim();
                                if (codedString.Length > 0)
                                {
                                    // url path
                                    base64img = Utilities.Base64Encode(codedString);
                                }
                                else // file path
                                {
                                    // A temporary instance is built so that the path is formed
                                    // from AttachmentDirectory in the same way as everywhere else,
                                    // and GetEncodedAttachmentData then reads the file.
                                    var att = new Attachment(reader.GetInt32(0), false, reader.GetString(1).Trim(), reader.GetString(2).Trim(), null, 0);
                                    base64img = att.GetEncodedAttachmentData();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception, "Error getting attachment for seqnum: {0}", seqnum);
                base64img = null;
            }
            return base64img;
        }

        /// <summary>
        /// Lists attachments for one provider. Paperless mode asks the service; local mode selects
        /// rows of the provider's picture group, ordered by SeqNum. A null or invalid provider, or
        /// any exception, gives an empty list rather than null.
        /// </summary>
        public static List<Attachment> List(IAttachmentParameterProvider provider)
        {
            var rslt = new List<Attachment>();
            try
            {
                if (provider != null && provider.HasValidParams)
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                    {
                        var response = PaperlessApiWrapper.ListAttachments(provider, 1);
                        // Each paperless item becomes an instance, and link items each trigger a
                        // download of their text in the constructor.
                        foreach (var attach in response.Item2)
                        {
                            rslt.Add(new Attachment(attach, provider));
                        }
                    }
                    else
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = "SELECT [SeqNum],[FileName],[Description],[CodedString] FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=@InvType ";
                            SqlHelper.AddWithValue(cmd, "@InvType", (int)provider.AttachmentPictureGroup);
                            // Only non-empty parameters filter. A provider with parameters "E100",
                            // "3" and null matches rows with that group, ParamOne "E100" and
                            // ParamTwo "3", whatever their ParamThree holds.
                            if (provider.AttachmentParam1 != null && provider.AttachmentParam1.Length > 0)
                            {
                                // Each fragment relies on the trailing space left by the previous
                                // one, so the clauses stay separated when concatenated.
                                cmd.CommandText += "AND [ParamOne]=@ParamOne ";
                                SqlHelper.AddWithValue(cmd, "@ParamOne", SqlDbType.VarChar, 80, provider.AttachmentParam1);
                            }
                            if (provider.AttachmentParam2 != null && provider.AttachmentParam2.Length > 0)
                            {
                                cmd.CommandText += "AND [ParamTwo]=@ParamTwo ";
                                SqlHelper.AddWithValue(cmd, "@ParamTwo", SqlDbType.VarChar, 80, provider.AttachmentParam2);
                            }
                            if (provider.AttachmentParam3 != null && provider.AttachmentParam3.Length > 0)
                            {
                                cmd.CommandText += "AND [ParamThree]=@ParamThree ";
                                SqlHelper.AddWithValue(cmd, "@ParamThree", SqlDbType.VarChar, 80, provider.AttachmentParam3);
                            }
                            cmd.CommandText += "ORDER BY [SeqNum] ASC";
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // A non-empty CodedString marks a link row, and an empty one a
                                    // file row; this is the same rule GetAttachmentData uses.
                                    string codedString = reader.GetString(3).Trim();
                                    if (codedString.Length > 0)
                                    {
                                        // url path
                                        rslt.Add(new Attachment(reader.GetInt32(0), true, codedString, reader.GetString(2).Trim(), provider, 0));
                                    }
                                    else // file path
                                    {
                                        // Local instances get PaperlessDocumentTypeId 0, and their
                                        // Path is built from the file name under
                                        // AttachmentDirectory.
                                        rslt.Add(new Attachment(reader.GetInt32(0), false, reader.GetString(1).Trim(), reader.GetString(2).Trim(), provider, 0));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception, "Error getting attachment list");
                rslt = new List<Attachment>();
            }
            return rslt;
        }

        #region picture groups

        /// <summary>
        /// Each helper below passes one picture group and the record's keys to List. How those keys
        /// are placed into ParamOne to ParamThree is decided by the AttachmentParameters
        /// constructor chosen.
        /// </summary>
        public static List<Attachment> GetEstimateAttachements(int estimateSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.EstHeadPictures, estimateSeqNum));
        }

        public static List<Attachment> GetEstimateLineAttachementDescriptors(string estimateNumber, int lineNumber)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.EstLinePictures, estimateNumber, lineNumber));
        }

        public static List<Attachment> GetInvoiceAttachements(int invoiceSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.HeaderPictures, invoiceSeqNum));
        }

        public static List<Attachment> GetInvoiceLineAttachementDescriptors(string invoiceNumber, int lineNumber)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.LinePictures, invoiceNumber, lineNumber));
        }

        public static List<Attachment> GetClaimAttachements(int claimSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ClaimHeadPictures, claimSeqNum));
        }

        public static List<Attachment> GetClaimLineAttachementDescriptors(string claimNumber, int lineNumber)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ClaimLinePictures, claimNumber, lineNumber));
        }

        public static List<Attachment> GetTemplateAttachementDescriptors(string estimateNumber, byte subNumber)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.JeHeadPictures, estimateNumber, subNumber));
        }

        public static List<Attachment> GetTemplateLineAttachementDescriptors(string estimateNumber, byte subNumber, int lineNumber)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.JeLinePictures, estimateNumber, subNumber, lineNumber));
        }

        /// <summary>
        /// The id goes into the third position with nulls before it, so the group is matched
        /// together with that single key.
        /// </summary>
        public static List<Attachment> GetRollProductAttachementDescriptors(int priceListSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.RollProduct, null, null, priceListSeqNum));
        }

        public static List<Attachment> GetRollProductColorAttachementDescriptors(int colorSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.RollProductColor, null, null, colorSeqNum));
        }

        public static List<Attachment> GetItemProductAttachementDescriptors(int priceListSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ItemProduct, null, null, priceListSeqNum));
        }

        public static List<Attachment> GetItemProductColorAttachementDescriptors(int colorSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ItemProductColor, null, null, colorSeqNum));
        }

        public static List<Attachment> GetServiceAttachementDescriptors(string privateSupplier, string service)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ServicePictures, privateSupplier, service));
        }

        public static List<Attachment> GetRollInventoryAttachementDescriptors(int rollInventorySeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.RollInventory, rollInventorySeqNum));
        }

        public static List<Attachment> GetItemInventoryAttachementDescriptors(int itemInventorySeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.ItemInventory, itemInventorySeqNum));
        }

        public static List<Attachment> GetCustomerAttachementDescriptors(int customerSeqNum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.CMCustomer, customerSeqNum));
        }

        public static List<Attachment> GetPurchaseOrderAttachementDescriptors(int purchaseOrderSeqnum)
        {
            return Attachment.List(new AttachmentParameters(PictureGroups.PurchaseOrder, purchaseOrderSeqnum));
        }

        /// <summary>
        /// Loads the attachments of many records of one picture group at once, grouped under a key:
        /// the line number for line groups, the city for County, and the line for template lines.
        /// In paperless mode the keys are first read from the database and the service is then
        /// called once per key. In local mode a single query returns every row, which is grouped by
        /// a parameter column. Exceptions are not caught here.
        /// </summary>
        public static Dictionary<object, List<Attachment>> BulkLoad(PictureGroups pictureGroup, string param1 = null, string param2 = null, string param3 = null)
        {
            Dictionary<object, List<Attachment>> rslt = new Dictionary<object, List<Attachment>>();
            if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
            {
                // Groups not listed here, and the head groups that simply break, return an empty
                // dictionary in paperless mode.
                switch (pictureGroup)
                {
                    case PictureGroups.EstHeadPictures:
                    case PictureGroups.ClaimHeadPictures:
                        break;

                    case PictureGroups.LinePictures:
                    case PictureGroups.EstLinePictures:
                    case PictureGroups.ClaimLinePictures:
                        {
                            // Estimate lines are read from EstLine; invoice and claim lines are
                            // read from CustLine.
                            string tbl = "EstLine";
                            if (pictureGroup == PictureGroups.ClaimLinePictures || pictureGroup == PictureGroups.LinePictures)
                            {
                                tbl = "CustLine";
                            }
                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                // The table name comes only from the two fixed strings above,
                                // while the invoice number is sent as a parameter.
                                cmd.CommandText = String.Format("SELECT [Line_Num] FROM [dbo].[{0}] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum", tbl);
                                SqlHelper.AddWithValue(cmd, "@InvNum", param1);
                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Keys are boxed Int32 line numbers here. A line number
                                        // that appears twice would make Add throw, since
                                        // dictionary keys must be unique.
                                        rslt.Add(reader.GetInt32(0), new List<Attachment>());
                                    }
                                }
                            }
                            // Only the lists change inside this loop, not the dictionary itself,
                            // so enumerating Keys stays valid. Each key costs one service call.
                            foreach (var param2Key in rslt.Keys)
                            {
                                var attachParams = new AttachmentParameters(pictureGroup, param1, param2Key);
                                var response = PaperlessApiWrapper.ListAttachments(attachParams, 1);
                                foreach (var attach in response.Item2)
                                {
                                    rslt[param2Key].Add(new Attachment(attach, attachParams));
                                }
                            }
                        }
                        break;

                    case PictureGroups.County:
                        {
                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText = "SELECT [Job_City] FROM [dbo].[County] WITH(NOLOCK)";
                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // County keys are city strings, and each city later gets
                                        // its own service call.
                                        rslt.Add(reader.GetString(0), new List<Attachment>());
                                    }
                                }
                            }
                            foreach (var param1Key in rslt.Keys)
                            {
                                var attachParams = new AttachmentParameters(pictureGroup, param1Key);
                                var response = PaperlessApiWrapper.ListAttachments(attachParams, 1);
                                foreach (var attach in response.Item2)
                                {
                                    rslt[param1Key].Add(new Attachment(attach, attachParams));
                                }
                            }
                        }
                        break;

                    case PictureGroups.JeLinePictures:
                        {
                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                // Template lines are selected by estimate number and sub number
                                // from param1 and param2; param3 is not used to select lines.
                                cmd.CommandText = "SELECT [LineNum] FROM [dbo].[JeDtlWin] WITH(NOLOCK) WHERE [EstNum]=@EstNum AND [SubNum]=@SubNum";
                                SqlHelper.AddWithValue(cmd, "@EstNum", param1);
                                SqlHelper.AddWithValue(cmd, "@SubNum", param2);
                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        rslt.Add(reader.GetInt32(0), new List<Attachment>());
                                    }
                                }
                            }
                            foreach (var param3Key in rslt.Keys)
                            {
                                var attachParams = new AttachmentParameters(pictureGroup, param1, param2, param3Key);
                                var response = PaperlessApiWrapper.ListAttachments(attachParams, 1);
                                foreach (var attach in response.Item2)
                                {
                                    rslt[param3Key].Add(new Attachment(attach, attachParams));
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                #region local files

                // pull back all attachments for a particular picture group
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // find attachments of all the same PictureGroups
                    cmd.CommandText = "SELECT [SeqNum],[FileName],[Description],[CodedString],[ParamOne],[ParamTwo],[ParamThree] FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=@InvType ";
                    // Local mode filters on the group plus any non-null parameter. Unlike List, an
                    // empty string here still filters, matching only rows whose column is "".
                    SqlHelper.AddWithValue(cmd, "@InvType", (int)pictureGroup);
                    // and all params match if they are supplied
                    if (param1 != null)
                    {
                        cmd.CommandText += " AND [ParamOne]=@ParamOne ";
                        SqlHelper.AddWithValue(cmd, "@ParamOne", param1);
                    }
                    if (param2 != null)
                    {
                        cmd.CommandText += " AND [ParamTwo]=@ParamTwo ";
                        SqlHelper.AddWithValue(cmd, "@ParamTwo", param2);
                    }
                    if (param3 != null)
                    {
                        cmd.CommandText += " AND [ParamThree]=@ParamThree ";
                        SqlHelper.AddWithValue(cmd, "@ParamThree", param3);
                    }
                    //  matches in order by SeqNum ASC
                    cmd.CommandText += " ORDER BY [SeqNum] ASC";

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Link rows and file rows are told apart by CodedString, as in List.
                            // The instances get no provider and a PaperlessDocumentTypeId of 0.
                            string codedString = reader.GetString(3).Trim();
                            Attachment tempAtt;
                            if (codedString.Length > 0) // url path
                            {
                                tempAtt = new Attachment(reader.GetInt32(0), true, codedString, reader.GetString(2).Trim(), null, 0);
                            }
                            else // file path
                            {
                                tempAtt = new Attachment(reader.GetInt32(0), false, reader.GetString(1).Trim(), reader.GetString(2).Trim(), null, 0);
                            }

                            object key;
                            // The grouping column is chosen by group: ParamTwo for invoice,
                            // estimate and claim lines, ParamThree for template lines, and
                            // ParamOne for County.
                            switch (pictureGroup)
                            {
                                case PictureGroups.LinePictures:
                                case PictureGroups.EstLinePictures:
                                case PictureGroups.ClaimLinePictures:
                                    // GetValue returns the column's own type, so keys here may
                                    // differ in type from the Int32 keys of the paperless branch.
                                    // A boxed 3 and a string "3" are different dictionary keys, so
                                    // callers must look up with the matching type.
                                    key = reader.GetValue(5);
                                    break;

                                case PictureGroups.JeLinePictures:
                                    key = reader.GetValue(6);
                                    break;

                                case PictureGroups.County:
                                    key = reader.GetValue(4);
                                    break;

                                // For any other group the key is null and the row is skipped, so
                                // those groups give an empty dictionary in local mode too.
                                default:
                                    key = null;
                                    break;
                            }
                            // Lists are created the first time a key appears; because the query is
                            // ordered, each list keeps SeqNum order.
                            if (key != null)
                            {
                                if (!rslt.ContainsKey(key))
                                {
                                    rslt.Add(key, new List<Attachment>());
                                }
                                rslt[key].Add(tempAtt);
                            }
                        }
                    }
                }

                #endregion local files
            }
            // Keys with no attachments only appear in paperless mode, where every queried line or
            // city gets an entry even if its list stays empty.
            return rslt;
        }

        #endregion picture groups

        #endregion Methods
    }
}
