/*
 * Produces a small JPEG preview, returned as a Base64 string, for an attachment given as a model
 * object, a file path or an open stream. Each attachment overload picks where the bytes come from.
 * When CommonSettings.UsePaperless is set, it asks PaperlessApiWrapper.GetThumbnail for a stream
 * by SeqNum; otherwise it opens the file at Path for shared reading. All overloads end in
 * Get(Stream, ...), which renders the first page of a PDF or scales a JPEG, PNG or BMP image. Any
 * failure or unsupported input yields an empty string rather than an exception.
 */
using System;
using System.IO;
using System.Drawing;

using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.JsonModel.Common;

namespace Zenlavo.Utility
{
    public static class ThumbnailHelper
    {
        #region Data Members

        private static readonly NLog.Logger LOG;

        #endregion

        /// <summary>
        /// Runs once before first use, creating the logger and setting the SautinSoft serial from
        /// DbLogon.Decode before any PDF is loaded.
        /// </summary>
        static ThumbnailHelper()
        {
            LOG = NLog.LogManager.GetLogger(typeof(ThumbnailHelper).FullName);

            SautinSoft.Document.DocumentCore.Serial = DbLogon.Decode(
                new byte[]
                    {
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                    });
        }

        #region Public Methods


        public static string Get(
            Attachment attachment, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string rv = "";

            try
            {
                // Web links have no stored bytes, so they get no thumbnail. Unlike the other model
                // overloads, no validity or SeqNum check is made here.
                if (attachment != null && !attachment.IsWebLink)
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                    {
                        using (var stream = PaperlessApiWrapper.GetThumbnail(attachment.SeqNum))
                        {
                            // A null stream from the paperless service leaves the result empty.
                            if (stream != null)
                            {
                                rv = Get(stream, attachment.Extension, thumbnailWidth, thumbnailHeight);
                            }
                        }
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(
                            attachment.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // FileShare.Read lets other readers open the file while the thumbnail
                            // is made.
                            rv = Get(fs, attachment.Extension, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rv = "";
            }

            return rv;
        }

        public static string Get(
            LegacyAttachmentDescriptor legacyAttDescriptor, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string rv = "";

            try
            {
                // This overload also requires IsValid, so an invalid descriptor returns an empty
                // string without reaching storage.
                if (legacyAttDescriptor != null && !legacyAttDescriptor.IsWebLink && legacyAttDescriptor.IsValid)
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                    {
                        using (var stream = PaperlessApiWrapper.GetThumbnail(legacyAttDescriptor.SeqNum))
                        {
                            if (stream != null)
                            {
                                rv = Get(stream, legacyAttDescriptor.Extension, thumbnailWidth, thumbnailHeight);
                            }
                        }
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(
                            legacyAttDescriptor.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            rv = Get(fs, legacyAttDescriptor.Extension, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rv = "";
            }

            return rv;
        }

        public static string Get(
            AttachmentJsonModel attJsonModel, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string rv = "";

            try
            {
                // A SeqNum of zero or less is treated as no stored attachment and returns an empty
                // string.
                if (attJsonModel != null && !attJsonModel.IsWebLink && attJsonModel.SeqNum > 0)
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                    {
                        using (var stream = PaperlessApiWrapper.GetThumbnail(attJsonModel.SeqNum))
                        {
                            if (stream != null)
                            {
                                rv = Get(stream, attJsonModel.Extension, thumbnailWidth, thumbnailHeight);
                            }
                        }
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(
                            attJsonModel.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            rv = Get(fs, attJsonModel.Extension, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rv = "";
            }

            return rv;
        }

        public static string Get(
            string attachmentFile, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string rv = "";

            try
            {
                // The extension is checked before the file is opened, so unsupported files are
                // never read. A missing file also gives an empty string.
                if (File.Exists(attachmentFile))
                {
                    FileInfo f = new FileInfo(attachmentFile);

                    if (IsPdf(f.Extension) || IsSupportedImage(f.Extension))
                    {
                        using (FileStream fs = new FileStream(attachmentFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            rv = Get(fs, f.Extension, thumbnailWidth, thumbnailHeight);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rv = "";
            }

            return rv;
        }

        public static string Get(
            Stream stream, string extension, int thumbnailWidth = 152, int thumbnailHeight = 152)
        {
            string rv = "";

            try
            {
                if (stream != null)
                {
                    // GetThumbnailImage takes an abort callback. ThumbnailCallback always returns
                    // false, so scaling is never cut short.
                    Image.GetThumbnailImageAbort callback 
                        = new Image.GetThumbnailImageAbort(ThumbnailCallback);

                    if (IsPdf(extension))
                    {
                        // The PDF is loaded in continuous mode without table detection, then
                        // paginated so its first page can be rasterized.
                        SautinSoft.Document.DocumentCore dc = 
                            SautinSoft.Document.DocumentCore.Load(
                                stream,
                                new SautinSoft.Document.PdfLoadOptions()
                                {
                                    DetectTables = false,
                                    ConversionMode = SautinSoft.Document.PdfConversionMode.Continuous
                                    });

                        SautinSoft.Document.DocumentPaginator paginator =
                            dc.GetPaginator(new SautinSoft.Document.PaginatorOptions() { UpdateFields = true });

                        // A PDF with no pages gives an empty string.
                        if (paginator.Pages.Count > 0)
                        {
                            // The first page is rasterized at 300 DPI onto white and then scaled.
                            // GetThumbnailImage stretches to exactly thumbnailWidth by
                            // thumbnailHeight, so the aspect ratio is not kept: by default a
                            // portrait page becomes a 152 by 152 square.
                            using (var page = paginator.Pages[0].Rasterize(300, SautinSoft.Document.Color.White))
                            using (Image thumb = page.GetThumbnailImage(thumbnailWidth, thumbnailHeight, callback, new IntPtr()))
                            {
                                rv = Convert.ToBase64String(ImageToByteArray(thumb));
                            }
                        }
                    }
                    else if (IsSupportedImage(extension))
                    {
                        // The Bitmap is disposed only after the thumbnail is made; GDI+ keeps reading from
                        // the stream while the image is used, so the stream must stay open until the thumbnail
                        // is made.
                        using (Bitmap image = new Bitmap(stream))
                        using (Image thumb = image.GetThumbnailImage(thumbnailWidth, thumbnailHeight, callback, new IntPtr()))
                        {
                            rv = Convert.ToBase64String(ImageToByteArray(thumb));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Errors from loading, rasterizing or encoding all end here, so callers cannot
                // tell a failure from an unsupported type.
                rv = "";
            }

            return rv;
        }

        #endregion


        #region Private Methods

        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Whatever the source format, the thumbnail is encoded as JPEG, so the Base64 text from
        /// both branches holds JPEG bytes.
        /// </summary>
        private static byte[] ImageToByteArray(Image image)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Leading and trailing dots are trimmed and case is ignored, so ".PDF" and "pdf" both
        /// match. A null extension throws, and the calling Get returns an empty string.
        /// </summary>
        private static bool IsPdf(string extension)
        {
            extension = extension.Trim(new[] { '.' }).ToLower();
            if (extension == "pdf") { return true; }
            return false;
        }

        /// <summary>
        /// Matches jpeg, jpg, png and bmp after the same trimming and lower-casing as IsPdf.
        /// Anything else, such as gif, produces no thumbnail.
        /// </summary>
        private static bool IsSupportedImage(string extension)
        {
            extension = extension.Trim(new[] { '.' }).ToLower();
            if (extension == "jpeg" || extension == "jpg" || extension == "png" || extension == "bmp") { return true; }
            return false;
        }

        #endregion
    }
}
