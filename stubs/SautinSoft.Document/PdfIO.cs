// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: PDF read and written through PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace SautinSoft.Document
{
    /// <summary>
    /// A loaded PDF gives one section per page that carries the page itself, with the text the page
    /// shows (as far as its strings are plain) as paragraphs. Saving writes carried pages as they are
    /// and lays out every other section.
    /// </summary>
    internal static class PdfIO
    {
        public static DocumentCore Read(Stream input)
        {
            var bytes = new MemoryStream();
            input.CopyTo(bytes);
            bytes.Position = 0;
            var pdf = PdfReader.Open(bytes, PdfDocumentOpenMode.Import);
            var doc = new DocumentCore();
            foreach (var page in pdf.Pages)
            {
                var s = new Section(doc) { SourcePage = page };
                s.PageSetup.PageWidth = page.Width.Point;
                s.PageSetup.PageHeight = page.Height.Point;
                s.PageSetup.MarginLeft = s.PageSetup.MarginRight = s.PageSetup.MarginTop = s.PageSetup.MarginBottom = 36;
                foreach (var line in TextLines(page)) s.Blocks.Add(new Paragraph(doc, line));
                doc.Sections.Add(s);
            }
            return doc;
        }

        /// <summary>The strings shown by the page's text operators, a line for each move to a new line.</summary>
        private static List<string> TextLines(PdfPage page)
        {
            var lines = new List<string>();
            var line = new StringBuilder();
            void Break()
            {
                if (line.ToString().Trim().Length > 0) lines.Add(line.ToString().Trim());
                line.Clear();
            }
            double lastY = double.NaN;
            // a move down starts a new line, a move along the line parts words
            void Move(bool down)
            {
                if (down) Break();
                else if (line.Length > 0 && line[line.Length - 1] != ' ') line.Append(' ');
            }
            double Number(COperator op, int i) => i >= op.Operands.Count ? 0 : op.Operands[i] is CReal r ? r.Value : op.Operands[i] is CInteger n ? n.Value : 0;
            void Show(CObject o)
            {
                if (o is CString s && s.Value.All(c => c >= ' ')) line.Append(s.Value);
                else if (o is CArray a) foreach (var e in a) { if (e is CString) Show(e); else if ((e as CReal)?.Value < -200 || (e as CInteger)?.Value < -200) line.Append(' '); }
            }
            void Walk(CSequence seq)
            {
                foreach (var o in seq)
                {
                    if (o is CSequence inner) { Walk(inner); continue; }
                    if (!(o is COperator op)) continue;
                    switch (op.OpCode.OpCodeName)
                    {
                        case OpCodeName.Td: case OpCodeName.TD: Move(Number(op, 1) != 0); break;
                        case OpCodeName.Tm:
                            var y = Number(op, 5);
                            Move(y != lastY);
                            lastY = y;
                            break;
                        case OpCodeName.Tx: Break(); break;
                        case OpCodeName.QuoteSingle: case OpCodeName.QuoteDouble: Break(); Show(op.Operands.LastOrDefault()); break;
                        case OpCodeName.Tj: case OpCodeName.TJ: Show(op.Operands.LastOrDefault()); break;
                    }
                }
            }
            try
            {
                Walk(ContentReader.ReadContent(page));
            }
            catch (ContentReaderException)
            {
                // a content stream PDFsharp cannot parse gives no text; the page itself is still carried
            }
            Break();
            return lines;
        }

        public static void Write(DocumentCore doc, Stream output)
        {
            var pages = Layouter.Paginate(doc);
            using (var pdf = new PdfDocument())
            {
                var fonts = new Dictionary<CharacterFormat, XFont>();
                foreach (var layout in pages)
                {
                    if (layout.Source != null)
                    {
                        pdf.AddPage(layout.Source);
                        continue;
                    }
                    var page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(layout.Width);
                    page.Height = XUnit.FromPoint(layout.Height);
                    using (var g = XGraphics.FromPdfPage(page))
                    {
                        var pen = new XPen(XColors.Black, 0.5);
                        foreach (var op in layout.Ops)
                        {
                            if (op.Kind == OpKind.Line) g.DrawLine(pen, op.X, op.Y, op.X2, op.Y2);
                            else if (op.Kind == OpKind.Image) DrawImage(g, op);
                            else
                            {
                                var f = op.Format;
                                var font = fonts.TryGetValue(f, out var made) ? made : fonts[f] = Layouter.NewFont(f);
                                var c = f.FontColor;
                                var brush = new XSolidBrush(c == null ? XColors.Black : XColor.FromArgb(c.R, c.G, c.B));
                                g.DrawString(op.Text, font, brush, new XRect(op.X, op.Y, op.W + 1, op.H), XStringFormats.TopLeft);
                            }
                        }
                    }
                }
                if (pdf.PageCount == 0) pdf.AddPage();
                pdf.Save(output, false);
            }
        }

        private static void DrawImage(XGraphics g, Op op)
        {
            XImage image;
            try
            {
                image = XImage.FromStream(new MemoryStream(op.Image));
            }
            catch (Exception)
            {
                // an image kind PDFsharp does not read (GIF) is left out of the page
                return;
            }
            g.DrawImage(image, op.X, op.Y, op.W, op.H);
        }
    }
}
