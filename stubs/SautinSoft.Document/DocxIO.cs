// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: DOCX read and written through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using SautinSoft.Document.Drawing;
using SautinSoft.Document.Tables;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace SautinSoft.Document
{
    /// <summary>
    /// The body of the main part becomes sections of paragraphs and tables; runs keep bold, italic,
    /// underline, size, colour and font (direct, from styles and defaults), fields keep code and result.
    /// Saving starts from the package the document was loaded from, so styles, headers and footers stay.
    /// </summary>
    internal static class DocxIO
    {
        public static DocumentCore Read(Stream input)
        {
            var bytes = new MemoryStream();
            input.CopyTo(bytes);
            var doc = new DocumentCore { DocxBase = bytes.ToArray() };
            using (var word = WordprocessingDocument.Open(new MemoryStream(doc.DocxBase), false))
            {
                // Headers and footers are not read into the sections here, though
                // SautinSoft.Document exposes them as objects on each section. They survive a save
                // only because Write starts again from the DocxBase package the document was
                // loaded from.
                var reader = new Reader(doc, word.MainDocumentPart);
                var body = word.MainDocumentPart.Document.Body;
                var section = new Section(doc);
                foreach (var e in body.Elements())
                {
                    reader.ReadBlock(e, section.Blocks);
                    var sp = (e as W.Paragraph)?.ParagraphProperties?.SectionProperties;
                    if (sp == null) continue;
                    ReadSection(section, sp);
                    doc.Sections.Add(section);
                    section = new Section(doc);
                }
                ReadSection(section, body.GetFirstChild<W.SectionProperties>());
                doc.Sections.Add(section);
            }
            return doc;
        }

        private static void ReadSection(Section s, W.SectionProperties sp)
        {
            if (sp == null) return;
            s.RawProps = sp.CloneNode(true);
            var size = sp.GetFirstChild<W.PageSize>();
            var margin = sp.GetFirstChild<W.PageMargin>();
            var ps = s.PageSetup;
            if (size?.Width != null) ps.PageWidth = size.Width.Value / 20.0;
            if (size?.Height != null) ps.PageHeight = size.Height.Value / 20.0;
            if (margin?.Left != null) ps.MarginLeft = margin.Left.Value / 20.0;
            if (margin?.Right != null) ps.MarginRight = margin.Right.Value / 20.0;
            if (margin?.Top != null) ps.MarginTop = Math.Abs(margin.Top.Value) / 20.0;
            if (margin?.Bottom != null) ps.MarginBottom = Math.Abs(margin.Bottom.Value) / 20.0;
            var type = sp.GetFirstChild<W.SectionType>()?.Val;
            ps.SectionStart = type != null && type.Value == W.SectionMarkValues.Continuous ? SectionStart.Continuous : SectionStart.NewPage;
        }

        private sealed class Reader
        {
            private readonly DocumentCore doc;
            private readonly MainDocumentPart main;
            private readonly Dictionary<string, W.Style> styles;
            private readonly string defaultParagraphStyle;

            // the complex field being read: nesting depth, its code and result
            private int depth;
            private bool inResult;
            private readonly StringBuilder code = new StringBuilder(), result = new StringBuilder();
            private CharacterFormat resultFormat;

            public Reader(DocumentCore doc, MainDocumentPart main)
            {
                this.doc = doc;
                this.main = main;
                var all = main.StyleDefinitionsPart?.Styles?.Elements<W.Style>().Where(s => s.StyleId != null).ToList() ?? new List<W.Style>();
                styles = all.GroupBy(s => s.StyleId.Value).ToDictionary(g => g.Key, g => g.First());
                defaultParagraphStyle = all.FirstOrDefault(s => s.Type?.Value == W.StyleValues.Paragraph && s.Default?.Value == true)?.StyleId?.Value;
            }

            public void ReadBlock(OpenXmlElement e, ElementCollection<Block> into)
            {
                switch (e)
                {
                    case W.Paragraph p: into.Add(ReadParagraph(p)); break;
                    case W.Table t: into.Add(ReadTable(t)); break;
                    case W.SdtBlock sdt:
                        foreach (var c in sdt.SdtContentBlock?.Elements() ?? Enumerable.Empty<OpenXmlElement>()) ReadBlock(c, into);
                        break;
                    case W.CustomXmlBlock x:
                        foreach (var c in x.Elements()) ReadBlock(c, into);
                        break;
                }
            }

            private Paragraph ReadParagraph(W.Paragraph wp)
            {
                var p = new Paragraph(doc);
                var pPr = wp.ParagraphProperties;
                // List numbering is kept only as part of the raw paragraph properties, whereas
                // SautinSoft.Document gives list paragraphs their own list format and list styles.
                // Write later removes a numbering reference when the target package has no
                // numbering part.
                p.ParagraphFormat.Raw = pPr?.CloneNode(true);
                var style = pPr?.ParagraphStyleId?.Val?.Value ?? defaultParagraphStyle;
                var jc = pPr?.Justification?.Val ?? StyleChain(style).Select(s => s.StyleParagraphProperties?.Justification?.Val).FirstOrDefault(v => v != null);
                if (jc != null)
                {
                    var v = jc.Value;
                    p.ParagraphFormat.Alignment = v == W.JustificationValues.Center ? HorizontalAlignment.Center
                        : v == W.JustificationValues.Right || v == W.JustificationValues.End ? HorizontalAlignment.Right
                        : v == W.JustificationValues.Both || v == W.JustificationValues.Distribute ? HorizontalAlignment.Justify : HorizontalAlignment.Left;
                }
                var baseFormat = new CharacterFormat { FontName = "Times New Roman", Size = 10 };
                Apply(baseFormat, main.StyleDefinitionsPart?.Styles?.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle);
                foreach (var s in StyleChain(style).Reverse()) Apply(baseFormat, s.StyleRunProperties);
                // Field state is reset for each paragraph, so a complex field that begins in one
                // paragraph and ends in a later one is not carried across. Its pieces are lost
                // rather than joined into one field.
                depth = 0;
                ReadInlines(wp, p, baseFormat);
                return p;
            }

            /// <summary>The style and those it is based on, nearest first.</summary>
            private IEnumerable<W.Style> StyleChain(string id)
            {
                for (int guard = 0; id != null && guard < 20 && styles.TryGetValue(id, out var s); guard++, id = s.BasedOn?.Val?.Value)
                    yield return s;
            }

            private static void Apply(CharacterFormat f, OpenXmlElement rPr)
            {
                if (rPr == null) return;
                foreach (var e in rPr.ChildElements)
                {
                    switch (e)
                    {
                        case W.Bold b: f.Bold = b.Val?.Value ?? true; break;
                        case W.Italic i: f.Italic = i.Val?.Value ?? true; break;
                        case W.Underline u: f.Underline = u.Val == null || u.Val.Value != W.UnderlineValues.None; break;
                        // Size arrives in half-points, so sz="24" gives 12 points. A malformed
                        // value makes double.Parse throw, which stops the whole load.
                        case W.FontSize sz when sz.Val != null: f.Size = double.Parse(sz.Val.Value, CultureInfo.InvariantCulture) / 2; break;
                        case W.Color c when c.Val != null && Regex.IsMatch(c.Val.Value, "^[0-9A-Fa-f]{6}$"): f.FontColor = new Color(c.Val.Value); break;
                        case W.RunFonts rf when rf.Ascii != null: f.FontName = rf.Ascii.Value; break;
                    }
                }
            }

            private void ReadInlines(OpenXmlElement parent, Paragraph p, CharacterFormat paragraphFormat)
            {
                foreach (var e in parent.ChildElements)
                {
                    switch (e)
                    {
                        case W.Run r:
                            var f = paragraphFormat.Clone();
                            foreach (var s in StyleChain(r.RunProperties?.RunStyle?.Val?.Value).Reverse()) Apply(f, s.StyleRunProperties);
                            Apply(f, r.RunProperties);
                            f.Raw = r.RunProperties?.CloneNode(true);
                            foreach (var c in r.ChildElements) ReadRunChild(c, p, f);
                            break;
                        case W.SimpleField sf when depth == 0:
                            var first = sf.Descendants<W.Run>().FirstOrDefault();
                            var ff = paragraphFormat.Clone();
                            Apply(ff, first?.RunProperties);
                            ff.Raw = first?.RunProperties?.CloneNode(true);
                            p.Inlines.Add(new Field(doc, sf.Instruction?.Value ?? "", TextOf(sf), ff));
                            break;
                        case W.Hyperlink _: case W.InsertedRun _: case W.SdtRun _: case W.SdtContentRun _: case W.CustomXmlRun _:
                            ReadInlines(e, p, paragraphFormat);
                            break;
                    }
                }
            }

            private static string TextOf(OpenXmlElement e) => string.Concat(e.Descendants().Select(d =>
                d is W.Text t ? t.Text : d is W.TabChar ? "\t" : d is W.Break || d is W.CarriageReturn ? "\n" : ""));

            private void ReadRunChild(OpenXmlElement c, Paragraph p, CharacterFormat f)
            {
                switch (c)
                {
                    case W.FieldChar fc when fc.FieldCharType != null:
                        var t = fc.FieldCharType.Value;
                        if (t == W.FieldCharValues.Begin && depth++ == 0) { code.Clear(); result.Clear(); inResult = false; resultFormat = null; }
                        else if (t == W.FieldCharValues.Separate && depth == 1) inResult = true;
                        else if (t == W.FieldCharValues.End && depth > 0 && --depth == 0)
                            p.Inlines.Add(new Field(doc, code.ToString(), result.ToString(), resultFormat ?? f));
                        break;
                    case W.FieldCode fcode: if (depth == 1 && !inResult) code.Append(fcode.Text); break;
                    case W.Text text: Emit(text.Text, p, f); break;
                    case W.TabChar _: Emit("\t", p, f); break;
                    case W.Break _: case W.CarriageReturn _: Emit("\n", p, f); break;
                    case W.NoBreakHyphen _: Emit("-", p, f); break;
                    // Every drawing that has an embedded image and an extent becomes an inline
                    // picture at its extent size, using 12700 EMU per point. This includes
                    // anchored ones, which SautinSoft.Document reads as floating pictures with
                    // their own position. Drawings inside a field are skipped, and so are drawings
                    // that carry no image, such as shapes or charts.
                    case W.Drawing d when depth == 0:
                        var blip = d.Descendants<A.Blip>().FirstOrDefault()?.Embed?.Value;
                        var extent = d.Descendants<DW.Extent>().FirstOrDefault();
                        if (blip == null || extent == null || !(main.GetPartById(blip) is ImagePart part)) break;
                        var data = new MemoryStream();
                        using (var s = part.GetStream()) s.CopyTo(data);
                        try
                        {
                            p.Inlines.Add(new Picture(doc, Layout.Inline(new Size(extent.Cx.Value / 12700.0, extent.Cy.Value / 12700.0)), data.ToArray()));
                        }
                        catch (ArgumentException)
                        {
                            // an image kind the model does not hold (EMF, WMF, TIFF) is left out
                        }
                        break;
                }
            }

            private void Emit(string text, Paragraph p, CharacterFormat f)
            {
                if (depth > 0)
                {
                    if (depth == 1 && inResult) { result.Append(text); resultFormat = resultFormat ?? f; }
                    return;
                }
                // Consecutive text with the same format instance is merged into one run. Here that
                // means text from the same source run, since each W.Run gets its own cloned
                // format.
                if (p.Inlines.Count > 0 && p.Inlines[p.Inlines.Count - 1] is Run last && last.CharacterFormat == f) last.Value += text;
                else p.Inlines.Add(new Run(doc, text, f));
            }

            private Table ReadTable(W.Table wt)
            {
                var t = new Table(doc);
                var tblPr = wt.GetFirstChild<W.TableProperties>();
                t.RawProps = tblPr?.CloneNode(true);
                t.ColumnWidths = wt.GetFirstChild<W.TableGrid>()?.Elements<W.GridColumn>()
                    .Select(g => g.Width == null ? 0 : double.Parse(g.Width.Value, CultureInfo.InvariantCulture) / 20).ToArray();
                // Borders count only as a yes-or-no flag here, true when any border is not none or
                // nil. On save, a table that has no raw properties gets single 4-eighths-point
                // lines on every edge, whatever style was read.
                var borders = tblPr?.TableBorders ?? StyleChain(tblPr?.TableStyle?.Val?.Value)
                    .Select(s => s.StyleTableProperties?.TableBorders).FirstOrDefault(b => b != null);
                t.Borders = borders != null && borders.ChildElements.OfType<W.BorderType>()
                    .Any(b => b.Val != null && b.Val.Value != W.BorderValues.None && b.Val.Value != W.BorderValues.Nil);
                foreach (var wr in wt.Elements<W.TableRow>())
                {
                    var row = new TableRow(doc) { RawProps = wr.TableRowProperties?.CloneNode(true) };
                    foreach (var wc in wr.Elements<W.TableCell>())
                    {
                        var cell = new TableCell(doc);
                        var tcPr = wc.TableCellProperties;
                        cell.CellFormat.Raw = tcPr?.CloneNode(true);
                        cell.ColumnSpan = tcPr?.GridSpan?.Val?.Value ?? 1;
                        var va = tcPr?.TableCellVerticalAlignment?.Val;
                        if (va != null)
                            cell.CellFormat.VerticalAlignment = va.Value == W.TableVerticalAlignmentValues.Center ? VerticalAlignment.Middle
                                : va.Value == W.TableVerticalAlignmentValues.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Top;
                        foreach (var e in wc.Elements()) ReadBlock(e, cell.Blocks);
                        row.Cells.Add(cell);
                    }
                    t.Rows.Add(row);
                }
                return t;
            }
        }

        public static void Write(DocumentCore doc, Stream output, bool preserveEmbeddedFonts)
        {
            var package = new MemoryStream();
            if (doc.DocxBase != null)
            {
                package.Write(doc.DocxBase, 0, doc.DocxBase.Length);
                using (var word = WordprocessingDocument.Open(package, true))
                {
                    if (word.DocumentType != WordprocessingDocumentType.Document) word.ChangeDocumentType(WordprocessingDocumentType.Document);
                    new Writer(word.MainDocumentPart).Fill(doc, preserveEmbeddedFonts);
                }
            }
            else
            {
                using (var word = WordprocessingDocument.Create(package, WordprocessingDocumentType.Document))
                {
                    var main = word.AddMainDocumentPart();
                    main.Document = new W.Document(new W.Body());
                    new Writer(main).Fill(doc, preserveEmbeddedFonts);
                }
            }
            var bytes = package.ToArray();
            output.Write(bytes, 0, bytes.Length);
        }

        private sealed class Writer
        {
            private readonly MainDocumentPart main;
            private readonly HashSet<string> styleIds, partIds;
            private uint pictureId = 1000;
            private double contentWidth;

            public Writer(MainDocumentPart main)
            {
                this.main = main;
                styleIds = new HashSet<string>(main.StyleDefinitionsPart?.Styles?.Elements<W.Style>().Where(s => s.StyleId != null)
                    .Select(s => s.StyleId.Value) ?? Enumerable.Empty<string>());
                partIds = new HashSet<string>(main.Parts.Select(p => p.RelationshipId));
            }

            public void Fill(DocumentCore doc, bool preserveEmbeddedFonts)
            {
                // Everything in the body is replaced on each save. Only the parts outside the
                // body, such as styles, headers, footers and numbering, come from the original
                // package.
                var body = main.Document.Body ?? (main.Document.Body = new W.Body());
                body.RemoveAllChildren();
                for (int i = 0; i < doc.Sections.Count; i++)
                {
                    var s = doc.Sections[i];
                    contentWidth = s.PageSetup.PageWidth - s.PageSetup.MarginLeft - s.PageSetup.MarginRight;
                    foreach (var b in s.Blocks) body.Append(Block(b));
                    var sp = SectionProperties(s);
                    if (i == doc.Sections.Count - 1) body.Append(sp);
                    else if (body.LastChild is W.Paragraph last && last.ParagraphProperties?.SectionProperties == null)
                        (last.ParagraphProperties ?? last.PrependChild(new W.ParagraphProperties())).Append(sp);
                    else body.Append(new W.Paragraph(new W.ParagraphProperties(sp)));
                }
                if (doc.Sections.Count == 0) body.Append(new W.Paragraph());
                if (!preserveEmbeddedFonts && main.FontTablePart != null)
                {
                    foreach (var font in main.FontTablePart.FontParts.ToList()) main.FontTablePart.DeletePart(font);
                    foreach (var e in main.FontTablePart.Fonts.Descendants<W.FontRelationshipType>().ToList()) e.Remove();
                }
                main.Document.Save();
            }

            private W.SectionProperties SectionProperties(Section s)
            {
                var ps = s.PageSetup;
                var sp = (W.SectionProperties)Clean(s.RawProps) ?? new W.SectionProperties(
                    new W.PageSize { Width = (uint)(ps.PageWidth * 20), Height = (uint)(ps.PageHeight * 20) },
                    new W.PageMargin { Left = (uint)(ps.MarginLeft * 20), Right = (uint)(ps.MarginRight * 20), Top = (int)(ps.MarginTop * 20), Bottom = (int)(ps.MarginBottom * 20) });
                sp.RemoveAllChildren<W.SectionType>();
                var type = new W.SectionType { Val = ps.SectionStart == SectionStart.Continuous ? W.SectionMarkValues.Continuous : W.SectionMarkValues.NextPage };
                var size = sp.GetFirstChild<W.PageSize>();
                if (size != null) size.InsertBeforeSelf(type);
                else sp.Append(type);
                return sp;
            }

            /// <summary>A copy of raw properties without references to styles, numbering or parts this package lacks.</summary>
            private OpenXmlElement Clean(OpenXmlElement raw)
            {
                var e = raw?.CloneNode(true);
                if (e == null) return null;
                foreach (var d in e.Descendants().ToList())
                {
                    var style = (d as W.ParagraphStyleId)?.Val ?? (d as W.RunStyle)?.Val ?? (d as W.TableStyle)?.Val;
                    var part = (d as W.HeaderFooterReferenceType)?.Id;
                    if ((style != null && !styleIds.Contains(style.Value)) || (part != null && !partIds.Contains(part.Value))
                        || (d is W.NumberingProperties && main.NumberingDefinitionsPart == null) || d is W.SectionProperties)
                        d.Remove();
                }
                return e;
            }

            private OpenXmlElement Block(Block b)
            {
                if (b is Paragraph p) return Paragraph(p);
                var t = (Table)b;
                var wt = new W.Table();
                var tblPr = (W.TableProperties)Clean(t.RawProps) ?? new W.TableProperties(new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto });
                if (t.RawProps == null && t.Borders)
                    tblPr.TableBorders = new W.TableBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4 }, new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4 });
                wt.Append(tblPr);
                var widths = ColumnWidths(t, contentWidth);
                wt.Append(new W.TableGrid(widths.Select(w => new W.GridColumn { Width = ((int)(w * 20)).ToString(CultureInfo.InvariantCulture) })));
                foreach (var row in t.Rows)
                {
                    var wr = new W.TableRow();
                    if (row.RawProps != null) wr.Append(Clean(row.RawProps));
                    int col = 0;
                    foreach (var cell in row.Cells)
                    {
                        var tcPr = (W.TableCellProperties)Clean(cell.CellFormat.Raw) ?? new W.TableCellProperties();
                        double width = widths.Skip(col).Take(cell.ColumnSpan).Sum();
                        col += cell.ColumnSpan;
                        if (tcPr.TableCellWidth == null) tcPr.TableCellWidth = new W.TableCellWidth { Width = ((int)(width * 20)).ToString(CultureInfo.InvariantCulture), Type = W.TableWidthUnitValues.Dxa };
                        tcPr.GridSpan = cell.ColumnSpan > 1 ? new W.GridSpan { Val = cell.ColumnSpan } : null;
                        var va = cell.CellFormat.VerticalAlignment;
                        tcPr.TableCellVerticalAlignment = new W.TableCellVerticalAlignment
                        {
                            Val = va == VerticalAlignment.Middle ? W.TableVerticalAlignmentValues.Center : va == VerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : W.TableVerticalAlignmentValues.Top
                        };
                        var pad = cell.CellFormat.Padding;
                        if (pad != null)
                            tcPr.TableCellMargin = new W.TableCellMargin
                            {
                                TopMargin = new W.TopMargin { Width = Twips(pad.Top), Type = W.TableWidthUnitValues.Dxa },
                                LeftMargin = new W.LeftMargin { Width = Twips(pad.Left), Type = W.TableWidthUnitValues.Dxa },
                                BottomMargin = new W.BottomMargin { Width = Twips(pad.Bottom), Type = W.TableWidthUnitValues.Dxa },
                                RightMargin = new W.RightMargin { Width = Twips(pad.Right), Type = W.TableWidthUnitValues.Dxa }
                            };
                        var wc = new W.TableCell(tcPr);
                        var saved = contentWidth;
                        contentWidth = width;
                        foreach (var cb in cell.Blocks) wc.Append(Block(cb));
                        contentWidth = saved;
                        if (!(wc.LastChild is W.Paragraph)) wc.Append(new W.Paragraph());
                        wr.Append(wc);
                    }
                    wt.Append(wr);
                }
                return wt;
            }

            private static string Twips(double points) => ((int)(points * 20)).ToString(CultureInfo.InvariantCulture);

            private W.Paragraph Paragraph(Paragraph p)
            {
                var pPr = (W.ParagraphProperties)Clean(p.ParagraphFormat.Raw) ?? new W.ParagraphProperties();
                var a = p.ParagraphFormat.Alignment;
                pPr.Justification = new W.Justification
                {
                    Val = a == HorizontalAlignment.Center ? W.JustificationValues.Center : a == HorizontalAlignment.Right ? W.JustificationValues.Right
                        : a == HorizontalAlignment.Justify ? W.JustificationValues.Both : W.JustificationValues.Left
                };
                var wp = new W.Paragraph(pPr);
                foreach (var i in p.Inlines)
                {
                    switch (i)
                    {
                        case Run r: wp.Append(Run(r.Value, r.CharacterFormat)); break;
                        // Fields are written back as simple fields with the code padded by spaces.
                        // A complex field that was read from begin, separate and end markers
                        // therefore changes shape on save. Only its code and its result text are
                        // kept.
                        case Field f: wp.Append(new W.SimpleField(Run(f.Result, f.Format)) { Instruction = " " + f.Code + " " }); break;
                        case Picture pic: wp.Append(new W.Run(PictureDrawing(pic))); break;
                    }
                }
                return wp;
            }

            private W.Run Run(string text, CharacterFormat f)
            {
                var rPr = (W.RunProperties)Clean(f.Raw) ?? new W.RunProperties();
                rPr.RunFonts = new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName, ComplexScript = f.FontName };
                rPr.Bold = new W.Bold { Val = f.Bold };
                rPr.Italic = new W.Italic { Val = f.Italic };
                rPr.Underline = new W.Underline { Val = f.Underline ? W.UnderlineValues.Single : W.UnderlineValues.None };
                rPr.Color = f.FontColor != null ? new W.Color { Val = f.FontColor.Hex } : null;
                rPr.FontSize = new W.FontSize { Val = ((int)Math.Round(f.Size * 2)).ToString(CultureInfo.InvariantCulture) };
                var run = new W.Run(rPr);
                foreach (var part in Regex.Split(text, "(\n|\t)"))
                {
                    if (part == "\n") run.Append(new W.Break());
                    else if (part == "\t") run.Append(new W.TabChar());
                    else if (part.Length > 0) run.Append(new W.Text(part) { Space = SpaceProcessingModeValues.Preserve });
                }
                return run;
            }

            private W.Drawing PictureDrawing(Picture pic)
            {
                var part = main.AddImagePart(pic.ContentType);
                using (var data = new MemoryStream(pic.Data)) part.FeedData(data);
                var id = main.GetIdOfPart(part);
                long cx = (long)(pic.Layout.Size.Width * 12700), cy = (long)(pic.Layout.Size.Height * 12700);
                // Picture ids start at 1000 for each Writer. This numbering never checks against
                // ids already present in a loaded package.
                uint n = pictureId++;
                return new W.Drawing(
                    "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\">" +
                    "<wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\">" +
                    $"<wp:extent cx=\"{cx}\" cy=\"{cy}\"/><wp:docPr id=\"{n}\" name=\"Picture {n}\"/>" +
                    "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
                    $"<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:nvPicPr><pic:cNvPr id=\"{n}\" name=\"Picture {n}\"/><pic:cNvPicPr/></pic:nvPicPr>" +
                    $"<pic:blipFill><a:blip r:embed=\"{id}\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>" +
                    $"<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{cx}\" cy=\"{cy}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>" +
                    "</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>");
            }
        }

        /// <summary>Column widths in points: the table's own, scaled to fit, or an even split of the width.</summary>
        internal static double[] ColumnWidths(Table t, double width)
        {
            int columns = Math.Max(1, t.Rows.Select(r => r.Cells.Sum(c => Math.Max(1, c.ColumnSpan))).DefaultIfEmpty(1).Max());
            var given = t.ColumnWidths;
            if (given == null || given.Length < columns || given.Sum() <= 0) return Enumerable.Repeat(width / columns, columns).ToArray();
            // Widths are only ever scaled down, never up. For example, given widths of 300 and 300
            // in a 468-point content area give a scale of 0.78, which yields 234 and 234. Given
            // widths of 100 and 100 stay as they are.
            double scale = given.Sum() > width ? width / given.Sum() : 1;
            return given.Select(w => w * scale).ToArray();
        }
    }
}
