// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: the load and save options of each format.
using System;
using System.IO;
using System.Text;

namespace SautinSoft.Document
{
    public abstract class LoadOptions
    {
        internal abstract DocumentCore Read(Stream stream);

        internal static LoadOptions ForExtension(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".docx": case ".docm": case ".dotx": case ".dotm": return new DocxLoadOptions();
                case ".rtf": return new RtfLoadOptions();
                case ".htm": case ".html": return new HtmlLoadOptions();
                case ".txt": return new TxtLoadOptions();
                case ".pdf": return new PdfLoadOptions();
                default: throw new NotSupportedException("No document format is known for the extension " + extension);
            }
        }

        internal static string ReadText(Stream stream, Encoding encoding)
        {
            using (var reader = new StreamReader(stream, encoding ?? Encoding.UTF8, true, 4096, true)) return reader.ReadToEnd();
        }
    }

    internal sealed class DocxLoadOptions : LoadOptions
    {
        internal override DocumentCore Read(Stream stream) => DocxIO.Read(stream);
    }

    internal sealed class TxtLoadOptions : LoadOptions
    {
        internal override DocumentCore Read(Stream stream) => TxtIO.Read(ReadText(stream, Encoding.UTF8));
    }

    public sealed class RtfLoadOptions : LoadOptions
    {
        /// <summary>How the bytes of the stream are read as characters.</summary>
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        internal override DocumentCore Read(Stream stream) => RtfIO.Read(ReadText(stream, Encoding));
    }

    public sealed class HtmlLoadOptions : LoadOptions
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        internal override DocumentCore Read(Stream stream) => HtmlIO.Read(ReadText(stream, Encoding));
    }

    public enum PdfConversionMode { Continuous }

    /// <summary>A loaded PDF keeps its pages, with the text they show as paragraphs.</summary>
    public sealed class PdfLoadOptions : LoadOptions
    {
        /// <summary>Tables are not rebuilt from a PDF whatever this says: the page text is read line by line.</summary>
        public bool DetectTables { get; set; }

        /// <summary>Continuous, the one mode: the text of the pages follows on, each page also carried whole.</summary>
        public PdfConversionMode ConversionMode { get; set; }

        internal override DocumentCore Read(Stream stream) => PdfIO.Read(stream);
    }

    public abstract class SaveOptions
    {
        internal abstract void Write(DocumentCore document, Stream stream);

        internal static SaveOptions ForExtension(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".docx": return new DocxSaveOptions();
                case ".rtf": return new RtfSaveOptions();
                case ".htm": case ".html": return new HtmlFlowingSaveOptions();
                case ".txt": return new TxtSaveOptions();
                case ".pdf": return new PdfSaveOptions();
                default: throw new NotSupportedException("No document format is known for the extension " + extension);
            }
        }

        internal static void WriteText(Stream stream, string text, Encoding encoding)
        {
            var bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public enum DocxFormat { Docx }

    public sealed class DocxSaveOptions : SaveOptions
    {
        /// <summary>Fonts embedded in the source package are kept; false drops them.</summary>
        public bool PreserveEmbeddedFonts { get; set; } = true;

        public DocxFormat Format { get; set; }

        internal override void Write(DocumentCore document, Stream stream) => DocxIO.Write(document, stream, PreserveEmbeddedFonts);
    }

    public sealed class PdfSaveOptions : SaveOptions
    {
        internal override void Write(DocumentCore document, Stream stream) => PdfIO.Write(document, stream);
    }

    public sealed class RtfSaveOptions : SaveOptions
    {
        public Encoding Encoding { get; set; } = Encoding.ASCII;

        internal override void Write(DocumentCore document, Stream stream) => WriteText(stream, RtfIO.Write(document), Encoding);
    }

    public sealed class TxtSaveOptions : SaveOptions
    {
        internal override void Write(DocumentCore document, Stream stream) => WriteText(stream, TxtIO.Write(document), new UTF8Encoding(false));
    }

    public enum HtmlVersion { Html5, Xhtml10Transitional }

    public enum HtmlHeadersFootersExportMode { UnderlyingLayoutModelInformation }

    public enum CssExportMode { Inline, InternalStyleSheet }

    public enum HtmlSplitCriteria { None }

    /// <summary>HTML in which the text flows, not fixed to pages.</summary>
    public sealed class HtmlFlowingSaveOptions : SaveOptions
    {
        /// <summary>Writes line breaks as "&amp;#10;", no-break spaces as "&amp;#160;" and other non-ASCII characters as numeric references.</summary>
        public bool UseNumericCharacterReference { get; set; }

        /// <summary>Headers and footers are not part of the model, so none are written.</summary>
        public HtmlHeadersFootersExportMode HeadersFootersExportMode { get; set; }

        public HtmlVersion Version { get; set; }

        /// <summary>Writes the body element alone, without html and head.</summary>
        public bool ProduceOnlyHtmlBody { get; set; }

        /// <summary>InternalStyleSheet writes each distinct character style once as a class.</summary>
        public CssExportMode CssExportMode { get; set; }

        /// <summary>The output is one page; no navigation page is written.</summary>
        public bool BuildNavigationPage { get; set; }

        public Encoding Encoding { get; set; } = Encoding.UTF8;

        /// <summary>The output is never split into several files.</summary>
        public HtmlSplitCriteria SplitCriteria { get; set; }

        internal override void Write(DocumentCore document, Stream stream) => WriteText(stream, HtmlIO.Write(document, this), Encoding);
    }
}
