
/*
 * Holds a picture group and up to three parameters, each stored as the string form of the object
 * passed in, for code that reads them through IAttachmentParameterProvider.
 */
namespace Zenlavo.Model.Common.Attachments
{
    public class AttachmentParameters : IAttachmentParameterProvider
    {
        public AttachmentParameters(PictureGroups pictureGroup, object param1, object param2 = null, object param3 = null)
        {
            AttachmentPictureGroup = pictureGroup;
            // A null argument leaves its parameter null rather than empty.
            if (param1 != null)
                AttachmentParam1 = param1.ToString();
            if (param2 != null)
                AttachmentParam2 = param2.ToString();
            if (param3 != null)
                AttachmentParam3 = param3.ToString();
        }

        public PictureGroups AttachmentPictureGroup
        {
            get;
            private set;
        }

        /// <summary>
        /// Always true; construction checks nothing.
        /// </summary>
        public bool HasValidParams => true;

        public string AttachmentParam1 { get; private set; }

        public string AttachmentParam2 { get; private set; }

        public string AttachmentParam3 { get; private set; }
    }
}
