// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: the element tree, formats and content ranges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;

namespace SautinSoft.Document
{
    public enum ElementType { DocumentCore, Section, Paragraph, Run, Field, Picture, Table, TableRow, TableCell }

    public abstract class Element
    {
        protected Element(DocumentCore document) { Document = document; }

        internal DocumentCore Document { get; set; }

        public Element Parent { get; internal set; }

        /// <summary>The collection that holds this element.</summary>
        internal IList Owner { get; set; }

        public abstract ElementType ElementType { get; }

        internal virtual IEnumerable<Element> Children => Enumerable.Empty<Element>();

        /// <summary>The text of the element: paragraphs on lines, table cells split by tabs.</summary>
        internal abstract string PlainText { get; }

        internal abstract Element CloneTo(DocumentCore doc);

        public ContentRange Content => new ContentRange(this);

        public IEnumerable<Element> GetChildElements(bool recursive, params ElementType[] types)
        {
            foreach (var child in Children.ToList())
            {
                if (types.Length == 0 || types.Contains(child.ElementType)) yield return child;
                if (recursive)
                    foreach (var e in child.GetChildElements(true, types)) yield return e;
            }
        }

        internal void Remove()
        {
            if (this is DocumentCore d) d.Sections.Clear();
            else Owner?.Remove(this);
        }

        internal void ReplaceWith(Element other)
        {
            var owner = Owner;
            owner.Insert(owner.IndexOf(this), other);
            owner.Remove(this);
        }
    }

    /// <summary>The children of an element; adding one sets its parent.</summary>
    public sealed class ElementCollection<T> : Collection<T> where T : Element
    {
        private readonly Element owner;

        internal ElementCollection(Element owner) { this.owner = owner; }

        protected override void InsertItem(int index, T item)
        {
            if (item.Owner != null && item.Owner != this) item.Owner.Remove(item);
            item.Parent = owner;
            item.Owner = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            this[index].Owner = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var e in this) { e.Parent = null; e.Owner = null; }
            base.ClearItems();
        }
    }

    public abstract class Block : Element
    {
        protected Block(DocumentCore document) : base(document) { }
    }

    public abstract class Inline : Element
    {
        protected Inline(DocumentCore document) : base(document) { }

        /// <summary>The characters the inline stands for in its paragraph's text.</summary>
        internal abstract string Text { get; }

        internal override string PlainText => Text;
    }

    public sealed class Paragraph : Block
    {
        public Paragraph(DocumentCore document) : base(document)
        {
            Inlines = new ElementCollection<Inline>(this);
            ParagraphFormat = new ParagraphFormat();
        }

        internal Paragraph(DocumentCore document, string text, CharacterFormat format = null) : this(document)
        {
            if (text.Length > 0) Inlines.Add(new Run(document, text, format ?? new CharacterFormat()));
        }

        public ParagraphFormat ParagraphFormat { get; internal set; }

        public ElementCollection<Inline> Inlines { get; }

        public override ElementType ElementType => ElementType.Paragraph;

        internal override IEnumerable<Element> Children => Inlines;

        internal string Text => string.Concat(Inlines.Select(i => i.Text));

        internal override string PlainText => Text;

        internal override Element CloneTo(DocumentCore doc)
        {
            var p = new Paragraph(doc) { ParagraphFormat = ParagraphFormat.Clone() };
            foreach (var i in Inlines) p.Inlines.Add((Inline)i.CloneTo(doc));
            return p;
        }

        /// <summary>The inline holding character offset of the text, and the offset inside it.</summary>
        internal ContentPosition PositionAt(int offset, bool end)
        {
            int acc = 0;
            foreach (var i in Inlines)
            {
                int len = i.Text.Length;
                if (end ? offset <= acc + len : offset < acc + len) return new ContentPosition(i, offset - acc);
                acc += len;
            }
            return Inlines.Count > 0 ? new ContentPosition(Inlines[Inlines.Count - 1], Inlines[Inlines.Count - 1].Text.Length)
                : new ContentPosition(this, 0);
        }

        /// <summary>Removes the characters from..to; fields and pictures touched by the span go whole.</summary>
        internal void DeleteText(int from, int to)
        {
            int acc = 0;
            foreach (var i in Inlines.ToList())
            {
                int len = i.Text.Length, s = Math.Max(from, acc), e = Math.Min(to, acc + len);
                if (s < e)
                {
                    if (i is Run r && e - s < len) r.Value = r.Value.Remove(s - acc, e - s);
                    else i.Remove();
                }
                acc += len;
            }
        }

        /// <summary>Puts text in place of the characters from..to, in the format of the first run touched.</summary>
        internal void ReplaceText(int from, int to, string text)
        {
            var pos = PositionAt(from, false);
            if (pos.Node is Run r) r.Value = r.Value.Insert(pos.Offset, text);
            else pos.Insert(text);
            DeleteText(from + text.Length, to + text.Length);
        }
    }

    /// <summary>Text in one character format; '\n' in it is a line break, '\t' a tab.</summary>
    public sealed class Run : Inline
    {
        /// <summary>
        /// In SautinSoft.Document a Run can be built directly by callers, as new Run(document,
        /// text) or with a CharacterFormat, and its text is a public Text property; in this stub
        /// the constructor, Value and Text are internal, so only code inside this assembly can make
        /// or edit runs.
        /// </summary>
        internal Run(DocumentCore document, string text, CharacterFormat format) : base(document)
        {
            Value = text;
            CharacterFormat = format;
        }

        internal string Value { get; set; }

        internal override string Text => Value;

        internal CharacterFormat CharacterFormat { get; set; }

        public override ElementType ElementType => ElementType.Run;

        internal override Element CloneTo(DocumentCore doc) => new Run(doc, Text, CharacterFormat.Clone());
    }

    /// <summary>A field such as MERGEFIELD: its code and the result it shows.</summary>
    public sealed class Field : Inline
    {
        internal Field(DocumentCore document, string code, string result, CharacterFormat format) : base(document)
        {
            Code = code.Trim();
            Result = result;
            Format = format;
        }

        internal string Code { get; }
        internal string Result { get; set; }
        internal CharacterFormat Format { get; }

        internal override string Text => Result;

        /// <summary>The name of a MERGEFIELD, or null for another field.</summary>
        internal string MergeFieldName
        {
            get
            {
                var parts = Code.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return parts.Length > 1 && parts[0].Equals("MERGEFIELD", StringComparison.OrdinalIgnoreCase) ? parts[1].Trim('"') : null;
            }
        }

        public override ElementType ElementType => ElementType.Field;

        internal override Element CloneTo(DocumentCore doc) => new Field(doc, Code, Result, Format.Clone());
    }

    public sealed class CharacterFormat
    {
        public string FontName { get; set; } = "Calibri";
        public double Size { get; set; } = 11;
        public Color FontColor { get; set; }
        /// <summary>
        /// In SautinSoft.Document, Bold and Italic are public properties that callers set, for
        /// example in a CharacterFormat object initializer; this stub keeps them as internal
        /// fields, so code outside the assembly cannot read or set them.
        /// </summary>
        internal bool Bold, Italic, Underline;

        /// <summary>The DOCX run properties it was read from.</summary>
        internal OpenXmlElement Raw;

        internal CharacterFormat Clone() => (CharacterFormat)MemberwiseClone();

        internal bool SameAs(CharacterFormat o) => o.FontName == FontName && o.Size == Size && o.Bold == Bold && o.Italic == Italic
            && o.Underline == Underline && o.FontColor?.Hex == FontColor?.Hex;
    }

    public sealed class ParagraphFormat
    {
        public HorizontalAlignment Alignment { get; set; }

        /// <summary>The DOCX paragraph properties it was read from.</summary>
        internal OpenXmlElement Raw;

        internal ParagraphFormat Clone() => (ParagraphFormat)MemberwiseClone();
    }

    public enum HorizontalAlignment { Left, Center, Right, Justify }

    public enum VerticalAlignment { Top, Middle, Bottom }

    /// <summary>Space inside a table cell, in points.</summary>
    public sealed class Padding
    {
        public Padding(double left, double top, double right, double bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        internal double Left, Top, Right, Bottom;
    }

    /// <summary>An RGB colour, written "#RRGGBB".</summary>
    public sealed class Color
    {
        public Color(string hex)
        {
            var h = hex.TrimStart('#');
            if (h.Length != 6) throw new FormatException("A colour is written #RRGGBB: " + hex);
            R = byte.Parse(h.Substring(0, 2), NumberStyles.HexNumber);
            G = byte.Parse(h.Substring(2, 2), NumberStyles.HexNumber);
            B = byte.Parse(h.Substring(4, 2), NumberStyles.HexNumber);
        }

        internal Color(int r, int g, int b) { R = (byte)r; G = (byte)g; B = (byte)b; }

        public static Color White => new Color(255, 255, 255);

        internal byte R, G, B;

        internal string Hex => R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
    }

    /// <summary>A place in the document: inside an inline (character offset) or at the start (0) or end (-1) of an element.</summary>
    public sealed class ContentPosition
    {
        internal ContentPosition(Element node, int offset)
        {
            Node = node;
            Offset = offset;
        }

        internal Element Node { get; }
        internal int Offset { get; }

        /// <summary>The element the position lies in: the run for a place in text.</summary>
        public Element Parent => Node;

        public override bool Equals(object obj) => obj is ContentPosition p && p.Node == Node && p.Offset == Offset;

        public override int GetHashCode() => Node.GetHashCode() ^ Offset;

        public ContentRange Insert(string text) => Insert(text, null);

        public ContentRange Insert(string text, CharacterFormat format)
        {
            var doc = Node.Document;
            text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            if (Node is Inline inline)
            {
                var para = (Paragraph)inline.Parent;
                int index = para.Inlines.IndexOf(inline), off = Offset < 0 ? inline.Text.Length : Offset;
                if (inline is Run r && format == null)
                {
                    r.Value = r.Value.Insert(off, text);
                    return r.Content;
                }
                var run = new Run(doc, text, (format ?? (inline as Run)?.CharacterFormat ?? new CharacterFormat()).Clone());
                if (inline is Run split && off > 0 && off < split.Value.Length)
                {
                    para.Inlines.Insert(index + 1, new Run(doc, split.Value.Substring(off), split.CharacterFormat.Clone()));
                    split.Value = split.Value.Substring(0, off);
                }
                para.Inlines.Insert(off == 0 ? index : index + 1, run);
                return run.Content;
            }
            if (Node is Paragraph p)
            {
                var run = new Run(doc, text, (format ?? new CharacterFormat()).Clone());
                p.Inlines.Insert(Offset == 0 ? 0 : p.Inlines.Count, run);
                return run.Content;
            }
            var blocks = BlocksOf(Node, Offset == 0);
            var lines = text.Split('\n');
            int at = Offset == 0 ? 0 : blocks.Count;
            Paragraph first = null;
            foreach (var line in lines)
            {
                var para = new Paragraph(doc, line, format?.Clone());
                blocks.Insert(at++, para);
                first = first ?? para;
            }
            return first.Content;
        }

        private static ElementCollection<Block> BlocksOf(Element e, bool start)
        {
            switch (e)
            {
                case Section s: return s.Blocks;
                case Tables.TableCell c: return c.Blocks;
                case DocumentCore d:
                    if (d.Sections.Count == 0) d.Sections.Add(new Section(d));
                    return (start ? d.Sections[0] : d.Sections[d.Sections.Count - 1]).Blocks;
                default: throw new InvalidOperationException("Text cannot be inserted at this place: " + e.ElementType);
            }
        }
    }

    /// <summary>A whole element, or a span of text inside one paragraph.</summary>
    public sealed class ContentRange
    {
        private readonly Element element;
        private readonly Paragraph paragraph;
        private readonly int from, to;

        internal ContentRange(Element element) { this.element = element; }

        internal ContentRange(Paragraph paragraph, int from, int to)
        {
            this.paragraph = paragraph;
            this.from = from;
            this.to = to;
        }

        public ContentPosition Start => element != null ? new ContentPosition(element, 0) : paragraph.PositionAt(from, false);

        public ContentPosition End => element != null ? new ContentPosition(element, -1) : paragraph.PositionAt(to, true);

        /// <summary>Every occurrence of the text, in document order.</summary>
        public IEnumerable<ContentRange> Find(string text)
        {
            var found = new List<ContentRange>();
            if (string.IsNullOrEmpty(text)) return found;
            var paragraphs = paragraph != null ? new[] { paragraph }
                : element is Paragraph p ? new[] { p } : element.GetChildElements(true, ElementType.Paragraph).Cast<Paragraph>();
            foreach (var para in paragraphs)
            {
                var s = para.Text;
                for (int i = s.IndexOf(text, StringComparison.Ordinal); i >= 0; i = s.IndexOf(text, i + text.Length, StringComparison.Ordinal))
                    if (paragraph == null || (i >= from && i + text.Length <= to)) found.Add(new ContentRange(para, i, i + text.Length));
            }
            return found;
        }

        /// <summary>Removes the element, or the span of text.</summary>
        public void Delete()
        {
            if (element != null) element.Remove();
            else paragraph.DeleteText(from, to);
        }

        public override string ToString() => element != null ? element.PlainText : paragraph.Text.Substring(from, to - from);
    }
}
