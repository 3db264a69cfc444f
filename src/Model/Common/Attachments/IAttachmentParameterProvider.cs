namespace Zenlavo.Model.Common.Attachments
{
    /// <summary>
    /// Indicates a model can provide the required parameters for fetching attachments.
    /// This is primarily targeted at loosely typed emailng applications.
    /// </summary>
    public interface IAttachmentParameterProvider
    {
        /// <summary>
        /// The group and up to three parameters used to look up attachments. Read them only when
        /// HasValidParams is true.
        /// </summary>
        PictureGroups AttachmentPictureGroup { get; }
        bool HasValidParams { get; }
        string AttachmentParam1 { get; }
        string AttachmentParam2 { get; }
        string AttachmentParam3 { get; }
    }
}
