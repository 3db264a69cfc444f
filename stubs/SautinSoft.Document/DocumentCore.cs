// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: the document, its sections, loading and saving.
using System;
using System.IO;
using System.Linq;
using SautinSoft.Document.MailMerging;

namespace SautinSoft.Document
{
    /// <summary>A document: sections of blocks, loaded from and saved to DOCX, RTF, HTML, text and PDF.</summary>
    public sealed class DocumentCore : Element
    {
        public DocumentCore() : base(null)
        {
            Document = this;
            Sections = new ElementCollection<Section>(this);
            MailMerge = new MailMerge(this);
        }

        /// <summary>The licence key of the component; kept, not checked.</summary>
        public static string Serial { get; set; }

        public ElementCollection<Section> Sections { get; }

        public MailMerge MailMerge { get; }

        /// <summary>The DOCX package the document came from (styles, headers, footers are kept from it on save).</summary>
        internal byte[] DocxBase;

        public override ElementType ElementType => ElementType.DocumentCore;

        internal override System.Collections.Generic.IEnumerable<Element> Children => Sections;

        internal override Element CloneTo(DocumentCore doc) => throw new InvalidOperationException("A document is not cloned into another.");

        internal override string PlainText => string.Join("\r\n", Sections.Select(s => s.PlainText));

        /// <summary>Loads a file in the format its extension names.</summary>
        public static DocumentCore Load(string path) => Load(path, LoadOptions.ForExtension(Path.GetExtension(path)));

        public static DocumentCore Load(string path, LoadOptions options)
        {
            using (var stream = File.OpenRead(path)) return Load(stream, options);
        }

        public static DocumentCore Load(Stream stream, LoadOptions options) => options.Read(stream);

        /// <summary>Saves in the format the file extension names.</summary>
        public void Save(string path) => Save(path, SaveOptions.ForExtension(Path.GetExtension(path)));

        public void Save(string path, SaveOptions options)
        {
            var bytes = new MemoryStream();
            Save(bytes, options);
            File.WriteAllBytes(path, bytes.ToArray());
        }

        public void Save(Stream stream, SaveOptions options) => options.Write(this, stream);

        /// <summary>Copies a section of another document for this one; the caller adds it to Sections.</summary>
        public Section Import(Section section, bool recursive, ImportSession session)
        {
            if (session.Destination != this) throw new ArgumentException("The import session brings sections into another document.", nameof(session));
            if (DocxBase == null && session.Source.DocxBase != null && session.Mode == StyleImportingMode.KeepSourceFormatting)
                DocxBase = session.Source.DocxBase;
            if (recursive) return (Section)section.CloneTo(this);
            return new Section(this) { PageSetup = section.PageSetup.Clone(), SourcePage = section.SourcePage, RawProps = section.RawProps };
        }

        public DocumentPaginator GetPaginator() => GetPaginator(new PaginatorOptions());

        public DocumentPaginator GetPaginator(PaginatorOptions options) => new DocumentPaginator(this, options);
    }

    public enum StyleImportingMode { KeepSourceFormatting }

    /// <summary>The pair of documents between which sections are imported.</summary>
    public sealed class ImportSession
    {
        public ImportSession(DocumentCore source, DocumentCore destination, StyleImportingMode mode)
        {
            Source = source;
            Destination = destination;
            Mode = mode;
        }

        internal DocumentCore Source { get; }
        internal DocumentCore Destination { get; }
        internal StyleImportingMode Mode { get; }
    }

    public enum SectionStart { NewPage, Continuous }

    /// <summary>Page size and margins in points, and how the section starts.</summary>
    public sealed class PageSetup
    {
        public SectionStart SectionStart { get; set; }
        internal double PageWidth = 612, PageHeight = 792, MarginLeft = 72, MarginRight = 72, MarginTop = 72, MarginBottom = 72;
        internal PageSetup Clone() => (PageSetup)MemberwiseClone();
    }

    public sealed class Section : Element
    {
        public Section(DocumentCore document) : base(document)
        {
            Blocks = new ElementCollection<Block>(this);
            PageSetup = new PageSetup();
        }

        internal ElementCollection<Block> Blocks { get; }

        public PageSetup PageSetup { get; internal set; }

        /// <summary>A page carried over from a loaded PDF; saving to PDF writes this page as it is.</summary>
        internal PdfSharp.Pdf.PdfPage SourcePage;

        /// <summary>The DOCX section properties it was read from.</summary>
        internal DocumentFormat.OpenXml.OpenXmlElement RawProps;

        public override ElementType ElementType => ElementType.Section;

        internal override System.Collections.Generic.IEnumerable<Element> Children => Blocks;

        internal override string PlainText => string.Join("\r\n", Blocks.Select(b => b.PlainText));

        internal override Element CloneTo(DocumentCore doc)
        {
            var s = new Section(doc) { PageSetup = PageSetup.Clone(), SourcePage = SourcePage, RawProps = RawProps };
            foreach (var b in Blocks) s.Blocks.Add((Block)b.CloneTo(doc));
            return s;
        }
    }
}
