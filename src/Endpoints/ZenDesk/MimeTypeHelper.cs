namespace Zenlavo.Endpoints.ZenDesk
{
    /// <summary>
    /// Content type of an uploaded file, looked up in the framework's extension table; an unknown
    /// extension gives "application/octet-stream".
    /// </summary>
    internal static class MimeTypeHelper
    {
        /// <summary>
        /// extension is given with its dot, as FileInfo.Extension returns it (".pdf").
        /// </summary>
        internal static string ContentTypeForFileExtension(string extension)
        {
            return System.Web.MimeMapping.GetMimeMapping("file" + extension);
        }
    }
}
