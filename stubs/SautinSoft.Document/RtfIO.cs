// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: RTF written from the model and read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SautinSoft.Document.Drawing;
using SautinSoft.Document.Tables;

namespace SautinSoft.Document
{
    /// <summary>
    /// Writes paragraphs (alignment), runs (font, size, colour, bold, italic, underline), fields, PNG and
    /// JPEG pictures, tables and section breaks. Reads text, paragraphs, line breaks, tabs, sections and
    /// the same character formatting; table cells are read as tab-separated text and pictures are skipped.
    /// </summary>
    internal static class RtfIO
    {
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        public static string Write(DocumentCore doc)
        {
            var fonts = new List<string>();
            var colors = new List<string>();
            var body = new StringBuilder();
            for (int i = 0; i < doc.Sections.Count; i++)
            {
                var s = doc.Sections[i];
                var ps = s.PageSetup;
                if (i > 0) body.Append(@"\sect");
                body.Append(@"\sectd").Append(ps.SectionStart == SectionStart.Continuous ? @"\sbknone" : @"\sbkpage")
                    .Append(@"\pgwsxn").Append(Twips(ps.PageWidth)).Append(@"\pghsxn").Append(Twips(ps.PageHeight))
                    .Append(@"\marglsxn").Append(Twips(ps.MarginLeft)).Append(@"\margrsxn").Append(Twips(ps.MarginRight))
                    .Append(@"\margtsxn").Append(Twips(ps.MarginTop)).Append(@"\margbsxn").Append(Twips(ps.MarginBottom)).Append("\r\n");
                foreach (var b in s.Blocks) Block(body, b, ps.PageWidth - ps.MarginLeft - ps.MarginRight, fonts, colors);
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl");
            if (fonts.Count == 0) fonts.Add("Calibri");
            for (int i = 0; i < fonts.Count; i++) rtf.Append(@"{\f").Append(i).Append(@"\fnil ").Append(Escape(fonts[i])).Append(";}");
            rtf.Append(@"}{\colortbl ;");
            foreach (var c in colors.Select(h => new Color(h))) rtf.Append(@"\red").Append(c.R).Append(@"\green").Append(c.G).Append(@"\blue").Append(c.B).Append(';');
            return rtf.Append("}\r\n").Append(body).Append("}").ToString();
        }

        private static int Twips(double points) => (int)Math.Round(points * 20);

        private static void Block(StringBuilder sb, Block b, double width, List<string> fonts, List<string> colors)
        {
            if (b is Paragraph p)
            {
                Paragraph(sb, p, false, @"\par", fonts, colors);
                return;
            }
            var t = (Table)b;
            var widths = DocxIO.ColumnWidths(t, width);
            foreach (var row in t.Rows)
            {
                sb.Append(@"\trowd\trgaph108");
                double x = 0;
                int col = 0;
                foreach (var cell in row.Cells)
                {
                    x += widths.Skip(col).Take(Math.Max(1, cell.ColumnSpan)).Sum();
                    col += Math.Max(1, cell.ColumnSpan);
                    if (t.Borders) sb.Append(@"\clbrdrt\brdrs\brdrw10\clbrdrl\brdrs\brdrw10\clbrdrb\brdrs\brdrw10\clbrdrr\brdrs\brdrw10");
                    var va = cell.CellFormat.VerticalAlignment;
                    sb.Append(va == VerticalAlignment.Middle ? @"\clvertalc" : va == VerticalAlignment.Bottom ? @"\clvertalb" : @"\clvertalt");
                    sb.Append(@"\cellx").Append(Twips(x));
                }
                sb.Append("\r\n");
                foreach (var cell in row.Cells)
                {
                    // a nested table is written as its paragraphs
                    var paragraphs = cell.GetChildElements(true, ElementType.Paragraph).Cast<Paragraph>().ToList();
                    if (paragraphs.Count == 0) sb.Append(@"\pard\intbl\cell").Append("\r\n");
                    for (int i = 0; i < paragraphs.Count; i++)
                        Paragraph(sb, paragraphs[i], true, i == paragraphs.Count - 1 ? @"\cell" : @"\par", fonts, colors);
                }
                sb.Append(@"\row").Append("\r\n");
            }
        }

        private static void Paragraph(StringBuilder sb, Paragraph p, bool inTable, string end, List<string> fonts, List<string> colors)
        {
            var a = p.ParagraphFormat.Alignment;
            sb.Append(@"\pard\plain").Append(inTable ? @"\intbl" : "")
                .Append(a == HorizontalAlignment.Center ? @"\qc" : a == HorizontalAlignment.Right ? @"\qr" : a == HorizontalAlignment.Justify ? @"\qj" : @"\ql").Append(' ');
            foreach (var i in p.Inlines)
            {
                switch (i)
                {
                    case Run r: sb.Append('{').Append(Format(r.CharacterFormat, fonts, colors)).Append(' ').Append(Escape(r.Value)).Append('}'); break;
                    case Field f:
                        sb.Append(@"{\field{\*\fldinst ").Append(Escape(f.Code)).Append(@"}{\fldrslt {").Append(Format(f.Format, fonts, colors))
                            .Append(' ').Append(Escape(f.Result)).Append("}}}");
                        break;
                    case Picture pic when pic.ContentType == "image/png" || pic.ContentType == "image/jpeg":
                        sb.Append(@"{\pict").Append(pic.ContentType == "image/png" ? @"\pngblip" : @"\jpegblip")
                            .Append(@"\picwgoal").Append(Twips(pic.Layout.Size.Width)).Append(@"\pichgoal").Append(Twips(pic.Layout.Size.Height)).Append(' ')
                            .Append(string.Concat(pic.Data.Select(x => x.ToString("x2")))).Append('}');
                        break;
                }
            }
            sb.Append(end).Append("\r\n");
        }

        private static string Format(CharacterFormat f, List<string> fonts, List<string> colors)
        {
            var name = string.IsNullOrEmpty(f.FontName) ? "Calibri" : f.FontName;
            if (!fonts.Contains(name)) fonts.Add(name);
            var sb = new StringBuilder(@"\f").Append(fonts.IndexOf(name)).Append(@"\fs").Append((int)Math.Round(f.Size * 2));
            if (f.Bold) sb.Append(@"\b");
            if (f.Italic) sb.Append(@"\i");
            if (f.Underline) sb.Append(@"\ul");
            if (f.FontColor != null)
            {
                if (!colors.Contains(f.FontColor.Hex)) colors.Add(f.FontColor.Hex);
                sb.Append(@"\cf").Append(colors.IndexOf(f.FontColor.Hex) + 1);
            }
            return sb.ToString();
        }

        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (var c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\line ");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c < 0x80) sb.Append(c);
                else
                {
                    var bytes = Ansi.GetBytes(new[] { c });
                    if (bytes.Length == 1 && Ansi.GetString(bytes)[0] == c) sb.Append(@"\'").Append(bytes[0].ToString("x2"));
                    else sb.Append(@"\u").Append((short)c).Append('?');
                }
            }
            return sb.ToString();
        }

        public static DocumentCore Read(string rtf) => new Reader(rtf).Read();

        private sealed class State
        {
            public bool Bold, Italic, Underline, Skip;
            public double Size = 12;
            public int Font = -1, Color, Uc = 1;
            public string Destination;
            public State Copy() => (State)MemberwiseClone();
        }

        private sealed class Reader
        {
            private static readonly HashSet<string> Skipped = new HashSet<string>
            {
                "pict", "info", "stylesheet", "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf",
                "object", "themedata", "colorschememapping", "latentstyles", "datastore", "xmlnstbl", "listtable", "listoverridetable",
                "rsidtbl", "generator", "fldinst", "footnote", "annotation", "revtbl", "filetbl", "nonshppict", "shp", "txfieldtext"
            };

            private readonly string s;
            private int pos, skipChars, deff, fontId, red, green, blue;
            private bool colorGiven;
            private State st = new State();
            private readonly Stack<State> stack = new Stack<State>();
            private readonly Dictionary<int, string> fonts = new Dictionary<int, string>();
            private readonly List<Color> colors = new List<Color>();
            private readonly StringBuilder fontName = new StringBuilder();
            private Encoding codepage = Ansi;
            private readonly DocumentCore doc = new DocumentCore();
            private Section section;
            private Paragraph para;
            private HorizontalAlignment align;

            public Reader(string rtf) { s = rtf; }

            public DocumentCore Read()
            {
                section = new Section(doc);
                doc.Sections.Add(section);
                while (pos < s.Length)
                {
                    char c = s[pos++];
                    if (c == '{') { stack.Push(st); st = st.Copy(); }
                    else if (c == '}') st = stack.Count > 0 ? stack.Pop() : st;
                    else if (c == '\\') Control();
                    else if (c != '\r' && c != '\n') Char(c);
                }
                return doc;
            }

            private void Control()
            {
                if (pos >= s.Length) return;
                char c = s[pos];
                if (!char.IsLetter(c))
                {
                    pos++;
                    if (c == '\'' && pos + 2 <= s.Length && byte.TryParse(s.Substring(pos, 2), NumberStyles.HexNumber, null, out var b))
                    {
                        pos += 2;
                        Char(codepage.GetString(new[] { b })[0]);
                    }
                    else if (c == '*') st.Skip = true;
                    else if (c == '~') Char('\u00A0');
                    else if (c == '_') Char('-');
                    else if (c == '\r' || c == '\n') Word("par", null);
                    else if (c != '-') Char(c);
                    return;
                }
                int start = pos;
                while (pos < s.Length && char.IsLetter(s[pos])) pos++;
                var word = s.Substring(start, pos - start);
                int? param = null;
                int numberStart = pos;
                if (pos < s.Length && s[pos] == '-') pos++;
                while (pos < s.Length && char.IsDigit(s[pos])) pos++;
                if (int.TryParse(s.Substring(numberStart, pos - numberStart), out var n)) param = n;
                else pos = numberStart;
                if (pos < s.Length && s[pos] == ' ') pos++;
                Word(word, param);
            }

            /// <summary>
            /// The page size and margin words that Write emits (\pgwsxn, \pghsxn, \marglsxn and the
            /// rest) have no case here, so a section read back keeps the page setup a new Section
            /// starts with; the library itself takes page size and margins from RTF.
            /// </summary>
            private void Word(string word, int? p)
            {
                if (Skipped.Contains(word)) { st.Skip = true; return; }
                if (st.Skip) return;
                switch (word)
                {
                    case "fonttbl": case "colortbl": st.Destination = word; break;
                    case "f":
                        if (st.Destination == "fonttbl") { fontId = p ?? 0; fontName.Clear(); }
                        else st.Font = p ?? -1;
                        break;
                    case "red": red = p ?? 0; colorGiven = true; break;
                    case "green": green = p ?? 0; colorGiven = true; break;
                    case "blue": blue = p ?? 0; colorGiven = true; break;
                    case "ansicpg":
                        try { codepage = Encoding.GetEncoding(p ?? 1252); }
                        catch (Exception) { codepage = Ansi; } // a code page this runtime lacks: read as Windows-1252
                        break;
                    case "deff": deff = p ?? 0; break;
                    case "par": case "row":
                        if (para == null) NewParagraph();
                        para = null;
                        break;
                    case "line": Char('\n'); break;
                    case "tab": case "cell": Char('\t'); break;
                    case "sect":
                        para = null;
                        section = new Section(doc);
                        doc.Sections.Add(section);
                        break;
                    case "sbknone": section.PageSetup.SectionStart = SectionStart.Continuous; break;
                    case "sbkpage": section.PageSetup.SectionStart = SectionStart.NewPage; break;
                    case "pard": Align(HorizontalAlignment.Left); break;
                    case "ql": Align(HorizontalAlignment.Left); break;
                    case "qc": Align(HorizontalAlignment.Center); break;
                    case "qr": Align(HorizontalAlignment.Right); break;
                    case "qj": Align(HorizontalAlignment.Justify); break;
                    case "plain":
                        st.Bold = st.Italic = st.Underline = false;
                        st.Size = 12; st.Font = -1; st.Color = 0;
                        break;
                    case "b": st.Bold = p != 0; break;
                    case "i": st.Italic = p != 0; break;
                    case "ul": st.Underline = p != 0; break;
                    case "ulnone": st.Underline = false; break;
                    case "fs": st.Size = (p ?? 24) / 2.0; break;
                    case "cf": st.Color = p ?? 0; break;
                    case "uc": st.Uc = p ?? 1; break;
                    case "u":
                        if (p == null) break;
                        Char((char)(p < 0 ? p + 65536 : p));
                        skipChars = st.Uc;
                        break;
                }
            }

            private void Align(HorizontalAlignment a)
            {
                align = a;
                if (para != null && para.Inlines.Count == 0) para.ParagraphFormat.Alignment = a;
            }

            private Paragraph NewParagraph()
            {
                var p = new Paragraph(doc);
                p.ParagraphFormat.Alignment = align;
                section.Blocks.Add(p);
                return p;
            }

            private void Char(char c)
            {
                if (skipChars > 0) { skipChars--; return; }
                if (st.Skip) return;
                if (st.Destination == "fonttbl")
                {
                    if (c != ';') { fontName.Append(c); return; }
                    fonts[fontId] = fontName.ToString().Trim();
                    fontName.Clear();
                    return;
                }
                if (st.Destination == "colortbl")
                {
                    if (c != ';') return;
                    colors.Add(colorGiven ? new Color(red, green, blue) : null);
                    red = green = blue = 0;
                    colorGiven = false;
                    return;
                }
                para = para ?? NewParagraph();
                var f = new CharacterFormat
                {
                    FontName = fonts.TryGetValue(st.Font >= 0 ? st.Font : deff, out var name) ? name : "Times New Roman",
                    Size = st.Size, Bold = st.Bold, Italic = st.Italic, Underline = st.Underline,
                    FontColor = st.Color > 0 && st.Color < colors.Count ? colors[st.Color] : null
                };
                if (para.Inlines.Count > 0 && para.Inlines[para.Inlines.Count - 1] is Run last && last.CharacterFormat.SameAs(f)) last.Value += c;
                else para.Inlines.Add(new Run(doc, c.ToString(), f));
            }
        }
    }
}
