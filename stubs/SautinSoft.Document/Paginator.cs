// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: a simple page layout, shared by the PDF
// writer and the paginator, and a plain rendering of a page's text onto a bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using SautinSoft.Document.Drawing;
using SautinSoft.Document.Tables;

namespace SautinSoft.Document
{
    public sealed class PaginatorOptions
    {
        /// <summary>Fields are laid out with the result they hold; there is nothing to recompute.</summary>
        public bool UpdateFields { get; set; }
    }

    /// <summary>The document laid out on pages.</summary>
    public sealed class DocumentPaginator
    {
        /// <summary>
        /// The options argument is ignored here, so UpdateFields changes nothing in this stub; in
        /// SautinSoft.Document, setting UpdateFields to true has fields such as page numbers
        /// updated before the pages are laid out.
        /// </summary>
        internal DocumentPaginator(DocumentCore document, PaginatorOptions options)
        {
            Pages = Layouter.Paginate(document).Select(p => new DocumentPage(p)).ToList();
        }

        public IList<DocumentPage> Pages { get; }

        /// <summary>Where each laid-out paragraph and table stands, page by page.</summary>
        public IEnumerable<ElementFrame> GetElementFrames() => Pages.SelectMany(p => p.Layout.Frames);
    }

    public sealed class ElementFrame
    {
        internal ElementFrame(Element element) { Element = element; }

        public Element Element { get; }
        public ContentRange Content => Element.Content;
    }

    public sealed class DocumentPage
    {
        internal DocumentPage(PageLayout layout) { Layout = layout; }

        internal PageLayout Layout { get; }

        /// <summary>Draws the page's text, lines and pictures onto a bitmap of the given resolution.</summary>
        public Bitmap Rasterize(float dpi, Color background)
        {
            float scale = dpi / 72f;
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(Layout.Width * scale)), Math.Max(1, (int)Math.Ceiling(Layout.Height * scale)));
            bitmap.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.FromArgb(background.R, background.G, background.B));
                g.ScaleTransform(scale, scale);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                using (var pen = new Pen(System.Drawing.Color.Black, 0.5f))
                {
                    foreach (var op in Layout.Ops)
                    {
                        if (op.Kind == OpKind.Line) g.DrawLine(pen, (float)op.X, (float)op.Y, (float)op.X2, (float)op.Y2);
                        else if (op.Kind == OpKind.Image)
                        {
                            using (var image = Image.FromStream(new MemoryStream(op.Image)))
                                g.DrawImage(image, (float)op.X, (float)op.Y, (float)op.W, (float)op.H);
                        }
                        else
                        {
                            var f = op.Format;
                            var style = (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0);
                            var c = f.FontColor ?? new Color(0, 0, 0);
                            using (var font = new Font(f.FontName, (float)f.Size, style, GraphicsUnit.Pixel))
                            using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(c.R, c.G, c.B)))
                                g.DrawString(op.Text, font, brush, (float)op.X, (float)op.Y);
                        }
                    }
                }
            }
            return bitmap;
        }
    }

    internal enum OpKind { Text, Line, Image }

    /// <summary>One thing drawn on a page, in points from the top left.</summary>
    internal sealed class Op
    {
        public OpKind Kind;
        public double X, Y, W, H, X2, Y2;
        public string Text;
        public CharacterFormat Format;
        public byte[] Image;

        public Op At(double dx, double dy)
        {
            var o = (Op)MemberwiseClone();
            o.X += dx; o.Y += dy; o.X2 += dx; o.Y2 += dy;
            return o;
        }
    }

    internal sealed class PageLayout
    {
        public double Width, Height;
        public PdfPage Source;
        public readonly List<Op> Ops = new List<Op>();
        public readonly List<ElementFrame> Frames = new List<ElementFrame>();
    }

    /// <summary>Blocks become lines (a table row is one line), placed down the pages.</summary>
    internal sealed class Layouter : IDisposable
    {
        private sealed class Line
        {
            public double Height;
            public readonly List<Op> Ops = new List<Op>();
            public Element Frame;
        }

        private readonly PdfDocument scratch = new PdfDocument();
        private readonly XGraphics measure;
        private readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
        private readonly List<PageLayout> pages = new List<PageLayout>();
        private PageLayout page;
        private PageSetup setup;
        private double y;

        private Layouter()
        {
            SystemFontResolver.Install();
            measure = XGraphics.FromPdfPage(scratch.AddPage());
        }

        public void Dispose()
        {
            measure.Dispose();
            scratch.Dispose();
        }

        public static List<PageLayout> Paginate(DocumentCore doc)
        {
            using (var l = new Layouter()) return l.Run(doc);
        }

        private XFont Font(CharacterFormat f)
        {
            var key = f.FontName + "|" + f.Size + "|" + f.Bold + f.Italic + f.Underline;
            if (!fonts.TryGetValue(key, out var font)) fonts[key] = font = NewFont(f);
            return font;
        }

        internal static XFont NewFont(CharacterFormat f)
        {
            var style = (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0);
            return new XFont(string.IsNullOrEmpty(f.FontName) ? "Arial" : f.FontName, f.Size > 0 ? f.Size : 11, style);
        }

        private List<PageLayout> Run(DocumentCore doc)
        {
            foreach (var s in doc.Sections)
            {
                if (s.SourcePage != null || page == null || s.PageSetup.SectionStart != SectionStart.Continuous) NewPage(s.PageSetup, s.SourcePage);
                else setup = s.PageSetup;
                double width = setup.PageWidth - setup.MarginLeft - setup.MarginRight;
                foreach (var b in s.Blocks)
                    foreach (var line in Lines(b, width)) Place(line, s.SourcePage != null);
                if (s.SourcePage != null) page = null;
            }
            if (pages.Count == 0) NewPage(doc.Sections.FirstOrDefault()?.PageSetup ?? new PageSetup(), null);
            return pages;
        }

        private void NewPage(PageSetup ps, PdfPage source)
        {
            setup = ps;
            page = new PageLayout { Width = ps.PageWidth, Height = ps.PageHeight, Source = source };
            pages.Add(page);
            y = ps.MarginTop;
        }

        /// <summary>Puts a line on the page, starting a new page when it does not fit; text of a carried PDF page is cut at its foot.</summary>
        private void Place(Line line, bool clip)
        {
            if (y + line.Height > setup.PageHeight - setup.MarginBottom && y > setup.MarginTop)
            {
                if (clip) return;
                NewPage(setup, null);
            }
            page.Ops.AddRange(line.Ops.Select(o => o.At(setup.MarginLeft, y)));
            if (line.Frame != null) page.Frames.Add(new ElementFrame(line.Frame));
            y += line.Height;
        }

        private List<Line> Lines(Block b, double width) => b is Paragraph p ? ParagraphLines(p, width) : TableLines((Table)b, width);

        private List<Line> ParagraphLines(Paragraph p, double width)
        {
            var lines = new List<Line>();
            var line = new Line();
            double x = 0;
            var first = p.Inlines.OfType<Run>().FirstOrDefault()?.CharacterFormat ?? p.Inlines.OfType<Field>().FirstOrDefault()?.Format ?? new CharacterFormat();
            double emptyHeight = Font(first).GetHeight();

            void Finish()
            {
                double used = line.Ops.Count == 0 ? 0 : line.Ops.Max(o => o.X + o.W);
                var a = p.ParagraphFormat.Alignment;
                double shift = Math.Max(0, a == HorizontalAlignment.Center ? (width - used) / 2 : a == HorizontalAlignment.Right ? width - used : 0);
                if (line.Height <= 0) line.Height = emptyHeight;
                foreach (var o in line.Ops) { o.X += shift; o.Y = line.Height - o.H; }
                lines.Add(line);
                line = new Line();
                x = 0;
            }

            foreach (var inline in p.Inlines)
            {
                if (inline is Picture pic)
                {
                    double w = pic.Layout.Size.Width, h = pic.Layout.Size.Height;
                    if (w > width) { h *= width / w; w = width; }
                    if (x + w > width && x > 0) Finish();
                    line.Ops.Add(new Op { Kind = OpKind.Image, X = x, W = w, H = h, Image = pic.Data });
                    x += w;
                    line.Height = Math.Max(line.Height, h);
                    continue;
                }
                var format = (inline as Run)?.CharacterFormat ?? ((Field)inline).Format;
                var font = Font(format);
                double height = font.GetHeight();
                foreach (Match m in Regex.Matches(inline.Text, "\n|\t| +|[^ \t\n]+"))
                {
                    var t = m.Value;
                    if (t == "\n") { line.Height = Math.Max(line.Height, height); Finish(); }
                    else if (t == "\t") { x = (Math.Floor(x / 36) + 1) * 36; line.Height = Math.Max(line.Height, height); }
                    else if (t[0] == ' ') { if (x > 0) x += measure.MeasureString(t, font).Width; }
                    else
                    {
                        double w = measure.MeasureString(t, font).Width;
                        if (x + w > width && x > 0) Finish();
                        var last = line.Ops.LastOrDefault();
                        if (last != null && last.Kind == OpKind.Text && last.Format == format && last.X + last.W <= x)
                        {
                            // the word continues the text before it on this line: one string keeps the spaces in the PDF
                            last.Text += new string(' ', (int)Math.Round((x - last.X - last.W) / measure.MeasureString(" ", font).Width)) + t;
                            last.W = x + w - last.X;
                        }
                        else line.Ops.Add(new Op { Kind = OpKind.Text, X = x, W = w, H = height, Text = t, Format = format });
                        x += w;
                        line.Height = Math.Max(line.Height, height);
                    }
                }
            }
            if (line.Ops.Count > 0 || lines.Count == 0) Finish();
            lines[0].Frame = p;
            return lines;
        }

        private List<Line> TableLines(Table t, double width)
        {
            var lines = new List<Line>();
            var widths = DocxIO.ColumnWidths(t, width);
            foreach (var row in t.Rows)
            {
                var line = new Line();
                var cells = new List<(double x, double w, double h, Padding pad, TableCell cell, List<Line> content)>();
                double x = 0;
                int col = 0;
                foreach (var cell in row.Cells)
                {
                    double w = widths.Skip(col).Take(Math.Max(1, cell.ColumnSpan)).Sum();
                    col += Math.Max(1, cell.ColumnSpan);
                    var pad = cell.CellFormat.Padding ?? new Padding(5.4, 0, 5.4, 0);
                    var content = cell.Blocks.SelectMany(b => Lines(b, Math.Max(1, w - pad.Left - pad.Right))).ToList();
                    double h = content.Sum(l => l.Height) + pad.Top + pad.Bottom;
                    cells.Add((x, w, h, pad, cell, content));
                    line.Height = Math.Max(line.Height, h);
                    x += w;
                }
                line.Height = Math.Max(line.Height, 1);
                foreach (var c in cells)
                {
                    var va = c.cell.CellFormat.VerticalAlignment;
                    double cy = c.pad.Top + (va == VerticalAlignment.Middle ? (line.Height - c.h) / 2 : va == VerticalAlignment.Bottom ? line.Height - c.h : 0);
                    foreach (var l in c.content)
                    {
                        line.Ops.AddRange(l.Ops.Select(o => o.At(c.x + c.pad.Left, cy)));
                        cy += l.Height;
                    }
                    if (!t.Borders) continue;
                    line.Ops.Add(new Op { Kind = OpKind.Line, X = c.x, Y = 0, X2 = c.x + c.w, Y2 = 0 });
                    line.Ops.Add(new Op { Kind = OpKind.Line, X = c.x, Y = line.Height, X2 = c.x + c.w, Y2 = line.Height });
                    line.Ops.Add(new Op { Kind = OpKind.Line, X = c.x, Y = 0, X2 = c.x, Y2 = line.Height });
                    line.Ops.Add(new Op { Kind = OpKind.Line, X = c.x + c.w, Y = 0, X2 = c.x + c.w, Y2 = line.Height });
                }
                lines.Add(line);
            }
            if (lines.Count > 0) lines[0].Frame = t;
            return lines;
        }
    }

    /// <summary>Finds TrueType files among the system's fonts; a family that is missing falls back to a like one.</summary>
    internal sealed class SystemFontResolver : IFontResolver
    {
        private static readonly object Sync = new object();
        private static bool installed;

        private static readonly string[] Sans = { "arial", "liberationsans", "dejavusans", "freesans", "calibri" };
        private static readonly string[] Serif = { "times", "timesnewroman", "liberationserif", "dejavuserif", "freeserif" };
        private static readonly string[] Mono = { "consola", "consolas", "cour", "couriernew", "liberationmono", "dejavusansmono", "freemono" };

        private readonly Dictionary<string, string> files = new Dictionary<string, string>();

        public static void Install()
        {
            lock (Sync)
            {
                if (installed) return;
                installed = true;
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new SystemFontResolver();
            }
        }

        private SystemFontResolver()
        {
            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            foreach (var dir in new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts",
                home.Length > 0 ? Path.Combine(home, ".fonts") : "", "/Library/Fonts", "/System/Library/Fonts" })
            {
                if (dir.Length == 0 || !Directory.Exists(dir)) continue;
                foreach (var file in Directory.EnumerateFiles(dir, "*.ttf", SearchOption.AllDirectories))
                {
                    var key = Norm(Path.GetFileNameWithoutExtension(file));
                    if (!files.ContainsKey(key)) files[key] = file;
                }
            }
        }

        private static string Norm(string s) => new string(s.ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());

        private static string[] Suffixes(bool bold, bool italic) =>
            bold && italic ? new[] { "bolditalic", "boldoblique", "bi", "z" } : bold ? new[] { "bold", "bd", "b" }
            : italic ? new[] { "italic", "oblique", "i" } : new[] { "", "regular", "book", "r" };

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            var f = Norm(familyName);
            var like = f.Contains("mono") || f.Contains("consol") || f.Contains("courier") ? Mono
                : f.Contains("times") || f.Contains("georgia") || f.Contains("cambria") || f.Contains("garamond") || (f.Contains("serif") && !f.Contains("sans")) ? Serif : Sans;
            foreach (var family in new[] { f }.Concat(like))
            {
                var face = Suffixes(isBold, isItalic).Select(s => family + s).FirstOrDefault(files.ContainsKey);
                if (face != null) return new FontResolverInfo(face);
                face = Suffixes(false, false).Select(s => family + s).FirstOrDefault(files.ContainsKey);
                if (face != null) return new FontResolverInfo(face, isBold, isItalic);
            }
            var any = files.Keys.OrderBy(k => k).FirstOrDefault() ?? throw new InvalidOperationException("No TrueType font is installed.");
            return new FontResolverInfo(any, isBold, isItalic);
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(files[faceName]);
    }
}
