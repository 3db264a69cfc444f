// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: pictures placed inline in a paragraph.
using System;
using System.IO;

namespace SautinSoft.Document.Drawing
{
    /// <summary>A width and height in points.</summary>
    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        internal double Width, Height;
    }

    public sealed class Layout
    {
        private Layout(Size size) { Size = size; }

        internal Size Size { get; }

        /// <summary>A picture that flows with the text, at the given size.</summary>
        public static Layout Inline(Size size) => new Layout(size);
    }

    /// <summary>A PNG, JPEG, GIF or BMP image.</summary>
    public sealed class Picture : Inline
    {
        public Picture(DocumentCore document, Layout layout, string imagePath) : this(document, layout, File.ReadAllBytes(imagePath)) { }

        internal Picture(DocumentCore document, Layout layout, byte[] data) : base(document)
        {
            Layout = layout;
            Data = data;
            ContentType = ContentTypeOf(data) ?? throw new ArgumentException("The file is not a PNG, JPEG, GIF or BMP image.");
        }

        internal Layout Layout { get; }
        internal byte[] Data { get; }
        internal string ContentType { get; }

        internal override string Text => "\uFFFC";

        public override ElementType ElementType => ElementType.Picture;

        internal override Element CloneTo(DocumentCore doc) => new Picture(doc, Layout, Data);

        private static string ContentTypeOf(byte[] d)
        {
            if (d.Length > 8 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G') return "image/png";
            if (d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8) return "image/jpeg";
            if (d.Length > 6 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F') return "image/gif";
            if (d.Length > 2 && d[0] == 'B' && d[1] == 'M') return "image/bmp";
            return null;
        }
    }
}
