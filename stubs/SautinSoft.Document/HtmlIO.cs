// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: HTML written from the model and simple HTML read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using SautinSoft.Document.Drawing;
using SautinSoft.Document.Tables;

namespace SautinSoft.Document
{
    /// <summary>
    /// Writes paragraphs, styled spans, tables and pictures (as data URIs). Reads block elements as
    /// paragraphs, br, b/strong, i/em, u, span and font styles (weight, style, decoration, colour, size,
    /// family), text-align, tables and data-URI images.
    /// </summary>
    internal static class HtmlIO
    {
        public static string Write(DocumentCore doc, HtmlFlowingSaveOptions o)
        {
            var classes = new Dictionary<string, string>();
            var content = new StringBuilder();
            foreach (var s in doc.Sections)
                foreach (var b in s.Blocks) Block(content, b, o, classes);
            var css = classes.Count == 0 ? "" : "<style type=\"text/css\">" + string.Concat(classes.Select(c => "." + c.Value + "{" + c.Key + "}")) + "</style>";
            var body = "<body>" + (o.ProduceOnlyHtmlBody ? css : "") + content + "</body>";
            if (o.ProduceOnlyHtmlBody) return body;
            bool xhtml = o.Version == HtmlVersion.Xhtml10Transitional;
            var head = "<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + o.Encoding.WebName + "\"" + (xhtml ? " />" : ">") + "<title></title>" + css + "</head>";
            return (xhtml ? "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">"
                : "<!DOCTYPE html>\r\n<html>") + head + body + "</html>";
        }

        private static string Pt(double v) => v.ToString("0.##", CultureInfo.InvariantCulture) + "pt";

        private static void Block(StringBuilder sb, Block b, HtmlFlowingSaveOptions o, Dictionary<string, string> classes)
        {
            if (b is Paragraph p)
            {
                var a = p.ParagraphFormat.Alignment;
                sb.Append("<p style=\"margin:0").Append(a == HorizontalAlignment.Left ? "" : ";text-align:" + a.ToString().ToLowerInvariant()).Append("\">");
                if (p.Inlines.Count == 0 || p.Text.Length == 0) sb.Append(o.UseNumericCharacterReference ? "&#160;" : "&nbsp;");
                foreach (var i in p.Inlines)
                {
                    if (i is Picture pic)
                    {
                        sb.Append("<img src=\"data:").Append(pic.ContentType).Append(";base64,").Append(Convert.ToBase64String(pic.Data))
                            .Append("\" width=\"").Append((int)(pic.Layout.Size.Width * 96 / 72)).Append("\" height=\"").Append((int)(pic.Layout.Size.Height * 96 / 72)).Append("\" alt=\"\" />");
                        continue;
                    }
                    var f = (i as Run)?.CharacterFormat ?? ((Field)i).Format;
                    var style = "font-family:'" + f.FontName + "';font-size:" + Pt(f.Size) + (f.FontColor != null ? ";color:#" + f.FontColor.Hex : "")
                        + (f.Bold ? ";font-weight:bold" : "") + (f.Italic ? ";font-style:italic" : "") + (f.Underline ? ";text-decoration:underline" : "");
                    if (o.CssExportMode == CssExportMode.InternalStyleSheet)
                    {
                        if (!classes.TryGetValue(style, out var name)) classes[style] = name = "s" + (classes.Count + 1);
                        sb.Append("<span class=\"").Append(name).Append("\">");
                    }
                    else sb.Append("<span style=\"").Append(style.Replace("\"", "&quot;")).Append("\">");
                    sb.Append(Escape(i.Text, o.UseNumericCharacterReference)).Append("</span>");
                }
                sb.Append("</p>");
                return;
            }
            var t = (Table)b;
            sb.Append("<table style=\"border-collapse:collapse\">");
            foreach (var row in t.Rows)
            {
                sb.Append("<tr>");
                foreach (var cell in row.Cells)
                {
                    var pad = cell.CellFormat.Padding ?? new Padding(5.4, 0, 5.4, 0);
                    var va = cell.CellFormat.VerticalAlignment;
                    sb.Append("<td").Append(cell.ColumnSpan > 1 ? " colspan=\"" + cell.ColumnSpan + "\"" : "")
                        .Append(" style=\"vertical-align:").Append(va == VerticalAlignment.Middle ? "middle" : va == VerticalAlignment.Bottom ? "bottom" : "top")
                        .Append(";padding:").Append(Pt(pad.Top)).Append(' ').Append(Pt(pad.Right)).Append(' ').Append(Pt(pad.Bottom)).Append(' ').Append(Pt(pad.Left))
                        .Append(t.Borders ? ";border:1px solid #000000" : "").Append("\">");
                    foreach (var cb in cell.Blocks) Block(sb, cb, o, classes);
                    sb.Append("</td>");
                }
                sb.Append("</tr>");
            }
            sb.Append("</table>");
        }

        private static string Escape(string text, bool numeric)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\n': sb.Append(numeric ? "&#10;" : "<br />"); break;
                    case '\t': sb.Append("&#9;"); break;
                    case '\u00A0': sb.Append(numeric ? "&#160;" : "&nbsp;"); break;
                    default:
                        if (!numeric || c < 0x80) sb.Append(c);
                        else if (char.IsHighSurrogate(c) && i + 1 < text.Length) sb.Append("&#").Append(char.ConvertToUtf32(c, text[++i])).Append(';');
                        else sb.Append("&#").Append((int)c).Append(';');
                        break;
                }
            }
            return sb.ToString();
        }

        public static DocumentCore Read(string html) => new Reader().Read(html);

        private sealed class Reader
        {
            private sealed class Frame
            {
                public string Tag;
                public CharacterFormat Format;
                public HorizontalAlignment Align;
                public bool Container, IsTable;
            }

            private static readonly HashSet<string> Blocks = new HashSet<string>
                { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "blockquote", "pre", "center", "address", "dt", "dd", "ul", "ol", "dl" };
            private static readonly HashSet<string> Void = new HashSet<string> { "br", "img", "hr", "meta", "link", "input", "col", "wbr", "base" };

            private readonly DocumentCore doc = new DocumentCore();
            private readonly List<Frame> frames = new List<Frame>();
            private readonly Stack<ElementCollection<Block>> containers = new Stack<ElementCollection<Block>>();
            private readonly Stack<Table> tables = new Stack<Table>();
            private Paragraph para;

            private Frame Top => frames[frames.Count - 1];

            public DocumentCore Read(string html)
            {
                var section = new Section(doc);
                doc.Sections.Add(section);
                containers.Push(section.Blocks);
                frames.Add(new Frame { Tag = "", Format = new CharacterFormat { FontName = "Times New Roman", Size = 12 } });
                // The head, style and script elements are dropped whole before parsing, so CSS
                // rules in a style element never reach Style; SautinSoft.Document, by contrast,
                // applies such internal style sheets when it loads HTML.
                html = Regex.Replace(html, @"<!--.*?-->|<(script|style|head|title)\b[^>]*>.*?</\1\s*>|<!DOCTYPE[^>]*>|<\?xml[^>]*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                foreach (Match m in Regex.Matches(html, @"<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)"))
                {
                    if (m.Groups[4].Success) Text(m.Groups[4].Value);
                    else if (m.Groups[1].Value == "/") Close(m.Groups[2].Value.ToLowerInvariant());
                    else Open(m.Groups[2].Value.ToLowerInvariant(), m.Groups[3].Value);
                }
                return doc;
            }

            private bool InPre => frames.Any(f => f.Tag == "pre");

            private void Text(string raw)
            {
                var t = WebUtility.HtmlDecode(raw);
                if (!InPre) t = Regex.Replace(t, "[ \t\r\n\f]+", " ");
                else t = t.Replace("\r\n", "\n");
                if (para == null)
                {
                    if (t.Trim().Length == 0) return;
                    if (!InPre) t = t.TrimStart();
                }
                Add(t);
            }

            private void Add(string t)
            {
                if (para == null)
                {
                    para = new Paragraph(doc);
                    para.ParagraphFormat.Alignment = Top.Align;
                    containers.Peek().Add(para);
                }
                if (t.Length == 0) return;
                var f = Top.Format;
                if (para.Inlines.Count > 0 && para.Inlines[para.Inlines.Count - 1] is Run last && last.CharacterFormat.SameAs(f)) last.Value += t;
                else para.Inlines.Add(new Run(doc, t, f.Clone()));
            }

            private int Find(string tag, string stopAt = null)
            {
                for (int i = frames.Count - 1; i > 0; i--)
                {
                    if (frames[i].Tag == tag) return i;
                    if (stopAt != null && frames[i].Tag == stopAt) return -1;
                }
                return -1;
            }

            private void Open(string tag, string attrs)
            {
                if (Blocks.Contains(tag) && Top.Tag == "p") Close("p");
                if (tag == "li" && Find("li", "ul") > 0) Close("li");
                if ((tag == "td" || tag == "th" || tag == "tr") && Find("td", "table") > 0) Close("td");
                if ((tag == "td" || tag == "th" || tag == "tr") && Find("th", "table") > 0) Close("th");
                if (tag == "tr" && Find("tr", "table") > 0) Close("tr");
                if (tag == "br") { Add("\n"); return; }
                if (tag == "img") { Image(attrs); return; }
                if (Void.Contains(tag)) return;
                var frame = new Frame { Tag = tag, Format = Top.Format.Clone(), Align = Top.Align };
                Style(frame, attrs);
                if (Blocks.Contains(tag) || tag == "table" || tag == "td" || tag == "th") para = null;
                if (tag == "table")
                {
                    var t = new Table(doc);
                    containers.Peek().Add(t);
                    tables.Push(t);
                    frame.IsTable = true;
                }
                else if (tag == "tr" && tables.Count > 0) tables.Peek().Rows.Add(new TableRow(doc));
                else if ((tag == "td" || tag == "th") && tables.Count > 0)
                {
                    if (tables.Peek().Rows.Count == 0) tables.Peek().Rows.Add(new TableRow(doc));
                    var cell = new TableCell(doc);
                    var span = Regex.Match(attrs, @"colspan\s*=\s*[""']?(\d+)", RegexOptions.IgnoreCase);
                    if (span.Success) cell.ColumnSpan = Math.Max(1, int.Parse(span.Groups[1].Value));
                    if (tag == "th") frame.Format.Bold = true;
                    tables.Peek().Rows.Last().Cells.Add(cell);
                    containers.Push(cell.Blocks);
                    frame.Container = true;
                }
                frames.Add(frame);
            }

            private void Close(string tag)
            {
                int at = Find(tag, tag == "td" || tag == "th" || tag == "tr" ? "table" : null);
                if (at < 0) return;
                for (int i = frames.Count - 1; i >= at; i--)
                {
                    var f = frames[i];
                    if (Blocks.Contains(f.Tag) || f.Container || f.IsTable) para = null;
                    if (f.Container) containers.Pop();
                    if (f.IsTable) tables.Pop();
                    frames.RemoveAt(i);
                }
            }

            private static string Attr(string attrs, string name)
            {
                var m = Regex.Match(attrs, name + @"\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
                return !m.Success ? null : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            }

            private static void Style(Frame frame, string attrs)
            {
                var f = frame.Format;
                switch (frame.Tag)
                {
                    case "b": case "strong": case "th": f.Bold = true; break;
                    case "i": case "em": case "cite": f.Italic = true; break;
                    case "u": case "ins": f.Underline = true; break;
                    case "center": frame.Align = HorizontalAlignment.Center; break;
                    case "pre": case "code": case "tt": f.FontName = "Courier New"; break;
                }
                var heading = Regex.Match(frame.Tag, "^h([1-6])$");
                if (heading.Success)
                {
                    f.Bold = true;
                    f.Size = new[] { 24, 18, 14, 12, 10, 8 }[int.Parse(heading.Groups[1].Value) - 1];
                }
                var align = Attr(attrs, "align");
                if (align != null) frame.Align = Alignment(align);
                var face = Attr(attrs, "face");
                if (face != null) f.FontName = face.Split(',')[0].Trim();
                var color = Attr(attrs, "color");
                if (color != null) f.FontColor = ParseColor(color) ?? f.FontColor;
                if (frame.Tag == "font" && int.TryParse(Attr(attrs, "size"), out var size))
                    f.Size = new[] { 7.5, 10, 12, 13.5, 18, 24, 36 }[Math.Max(1, Math.Min(7, size)) - 1];
                var style = Attr(attrs, "style");
                if (style == null) return;
                foreach (var decl in style.Split(';'))
                {
                    var kv = decl.Split(new[] { ':' }, 2);
                    if (kv.Length < 2) continue;
                    var name = kv[0].Trim().ToLowerInvariant();
                    var value = kv[1].Trim();
                    var lower = value.ToLowerInvariant();
                    switch (name)
                    {
                        case "font-weight": f.Bold = lower == "bold" || lower == "bolder" || (int.TryParse(lower, out var w) && w >= 600); break;
                        case "font-style": f.Italic = lower == "italic" || lower == "oblique"; break;
                        case "text-decoration": case "text-decoration-line": f.Underline = lower.Contains("underline"); break;
                        case "color": f.FontColor = ParseColor(value) ?? f.FontColor; break;
                        case "font-family": f.FontName = value.Split(',')[0].Trim().Trim('\'', '"'); break;
                        case "text-align": frame.Align = Alignment(lower); break;
                        case "font-size":
                            var m = Regex.Match(lower, @"^([\d.]+)(pt|px)$");
                            if (m.Success) f.Size = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * (m.Groups[2].Value == "px" ? 0.75 : 1);
                            break;
                    }
                }
            }

            private static HorizontalAlignment Alignment(string v)
            {
                v = v.Trim().ToLowerInvariant();
                return v == "center" ? HorizontalAlignment.Center : v == "right" ? HorizontalAlignment.Right : v == "justify" ? HorizontalAlignment.Justify : HorizontalAlignment.Left;
            }

            private static Color ParseColor(string v)
            {
                v = v.Trim();
                var rgb = Regex.Match(v, @"^rgb\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*\)$", RegexOptions.IgnoreCase);
                if (rgb.Success) return new Color(int.Parse(rgb.Groups[1].Value), int.Parse(rgb.Groups[2].Value), int.Parse(rgb.Groups[3].Value));
                if (Regex.IsMatch(v, "^#[0-9a-fA-F]{3}$")) v = "#" + v[1] + v[1] + v[2] + v[2] + v[3] + v[3];
                if (Regex.IsMatch(v, "^#[0-9a-fA-F]{6}$")) return new Color(v);
                var named = System.Drawing.Color.FromName(v);
                return named.IsKnownColor ? new Color(named.R, named.G, named.B) : null;
            }

            private void Image(string attrs)
            {
                var src = Attr(attrs, "src");
                var m = src == null ? null : Regex.Match(src, @"^data:image/[a-z]+;base64,(.*)$", RegexOptions.Singleline);
                if (m == null || !m.Success) return;
                double.TryParse(Attr(attrs, "width"), NumberStyles.Float, CultureInfo.InvariantCulture, out var w);
                double.TryParse(Attr(attrs, "height"), NumberStyles.Float, CultureInfo.InvariantCulture, out var h);
                byte[] data;
                try { data = Convert.FromBase64String(m.Groups[1].Value); }
                catch (FormatException) { return; } // a broken data URI gives no picture
                Add("");
                try
                {
                    para.Inlines.Add(new Picture(doc, Layout.Inline(new Size(w > 0 ? w * 0.75 : 72, h > 0 ? h * 0.75 : 72)), data));
                }
                catch (ArgumentException)
                {
                    // not an image kind the model holds
                }
            }
        }
    }
}
