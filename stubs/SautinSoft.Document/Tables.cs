// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: tables of rows of cells of blocks.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;

namespace SautinSoft.Document.Tables
{
    public sealed class Table : Block
    {
        internal Table(DocumentCore document) : base(document) { Rows = new ElementCollection<TableRow>(this); }

        public ElementCollection<TableRow> Rows { get; }

        /// <summary>Column widths in points, when the source gave them.</summary>
        internal double[] ColumnWidths;

        internal bool Borders = true;

        /// <summary>The DOCX table properties it was read from.</summary>
        internal OpenXmlElement RawProps;

        public override ElementType ElementType => ElementType.Table;

        internal override IEnumerable<Element> Children => Rows;

        internal override string PlainText => string.Join("\r\n", Rows.Select(r => r.PlainText));

        internal override Element CloneTo(DocumentCore doc)
        {
            var t = new Table(doc) { ColumnWidths = ColumnWidths, Borders = Borders, RawProps = RawProps };
            foreach (var r in Rows) t.Rows.Add((TableRow)r.CloneTo(doc));
            return t;
        }
    }

    public sealed class TableRow : Element
    {
        public TableRow(DocumentCore document) : base(document) { Cells = new ElementCollection<TableCell>(this); }

        public ElementCollection<TableCell> Cells { get; }

        internal OpenXmlElement RawProps;

        public override ElementType ElementType => ElementType.TableRow;

        internal override IEnumerable<Element> Children => Cells;

        internal override string PlainText => string.Join("\t", Cells.Select(c => c.PlainText));

        internal override Element CloneTo(DocumentCore doc)
        {
            var r = new TableRow(doc) { RawProps = RawProps };
            foreach (var c in Cells) r.Cells.Add((TableCell)c.CloneTo(doc));
            return r;
        }
    }

    public sealed class TableCell : Element
    {
        public TableCell(DocumentCore document) : base(document)
        {
            Blocks = new ElementCollection<Block>(this);
            CellFormat = new TableCellFormat();
        }

        public ElementCollection<Block> Blocks { get; }

        public TableCellFormat CellFormat { get; internal set; }

        /// <summary>How many grid columns the cell covers.</summary>
        public int ColumnSpan { get; set; } = 1;

        public override ElementType ElementType => ElementType.TableCell;

        internal override IEnumerable<Element> Children => Blocks;

        internal override string PlainText => string.Join("\r\n", Blocks.Select(b => b.PlainText));

        internal override Element CloneTo(DocumentCore doc)
        {
            var c = new TableCell(doc) { CellFormat = CellFormat.Clone(), ColumnSpan = ColumnSpan };
            foreach (var b in Blocks) c.Blocks.Add((Block)b.CloneTo(doc));
            return c;
        }
    }

    public sealed class TableCellFormat
    {
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Null leaves the table's own cell margins.</summary>
        public Padding Padding { get; set; }

        /// <summary>The DOCX cell properties it was read from.</summary>
        internal OpenXmlElement Raw;

        internal TableCellFormat Clone() => (TableCellFormat)MemberwiseClone();
    }
}
