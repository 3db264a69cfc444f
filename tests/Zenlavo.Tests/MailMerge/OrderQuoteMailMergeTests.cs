/*
 * Builds Word acknowledgment templates in the temp folder with the Open XML SDK and saves orders
 * with their lines to the test database. It runs OrderQuoteMailMerge on each order and reads the
 * merged document back to check header fields, table rows, line picking, price-change figures and
 * the Print_Lines switch. Template writes the template. NewOrder saves a header and, for each
 * line, a price list product, its ProdAdd, a customer line and a line extra. Merge joins template
 * and order by the header's SeqNum, and Paragraphs and TableRows read the output. Each order gets
 * a fresh invoice number, and all orders share store 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using Zenlavo.MailMerge;
using Header = Zenlavo.Model.Common.Header;
using CustLine = Zenlavo.Model.Common.CustLine;
using LineExtra = Zenlavo.Model.Common.LineExtra;
using PriceList = Zenlavo.Model.Common.PriceList;
using ProdAdd = Zenlavo.Model.Common.ProdAdd;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.MailMerge
{
    [Collection("Database")]
    public class OrderQuoteMailMergeTests
    {
        public OrderQuoteMailMergeTests()
        {
            // xUnit builds a new instance for each test, so store 1, used by every order here, is
            // set up before each one.
            TestData.Store(1);
        }

        /// <summary>
        /// One run in one paragraph, so the paragraph's InnerText is exactly the given text.
        /// </summary>
        private static Paragraph Text(string text) => new Paragraph(new Run(new Text(text)));

        /// <summary>
        /// The field shows the «name» placeholder, and its MERGEFIELD instruction names the field
        /// to fill.
        /// </summary>
        private static Paragraph Field(string name) =>
            new Paragraph(new SimpleField(new Run(new Text("«" + name + "»"))) { Instruction = " MERGEFIELD " + name + " " });

        /// <summary>
        /// Each cell holds one paragraph of plain text, which TableRows reads back trimmed.
        /// </summary>
        private static TableRow Row(params string[] cells) => new TableRow(cells.Select(c => new TableCell(Text(c))));

        /// <summary>An acknowledgment template: header fields, the Print_Lines switch and a line table
        /// whose second row names the line fields (style, colour and total unless others are given).</summary>
        private static string Template(bool printLines = true, string[] lineFields = null)
        {
            // By default the line row names style, colour and total, matching the header row's
            // three columns.
            lineFields = lineFields ?? new[] { "Line_Style_Name", "Line_Color_Name", "Line_Total" };
            // A GUID in the file name gives each call its own template file.
            string path = Path.Combine(Path.GetTempPath(), "zenlavo-template-" + Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                // The line row holds «name» placeholders as plain text rather than merge fields,
                // so the merge has to replace placeholder text inside table cells.
                doc.AddMainDocumentPart().Document = new Document(new Body(
                    Field("DocumentTitle"), Field("Invoice_Number"), Field("Sold_Name"), Field("Sold_Address_1"), Field("Sold_Address_2"),
                    Text(printLines ? "Print_Lines" : "No lines"),
                    new Table(Row("Style", "Color", "Total"), Row(lineFields.Select(f => "«" + f + "»").ToArray()))));
            }
            return path;
        }

        private static Header NewOrder(params (string Style, string Color, double Total)[] lines)
        {
            // The first eight hex digits of a GUID, upper-cased, make a fresh invoice number for
            // each order.
            string invoice = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // Only the first address line is set, so Sold_Address_2 merges blank, which the
            // Print_Lines test relies on.
            Header header = new Header { Inv_Num = invoice, Inv_Type = " ", Inv_Date = Date.Now, Cust_Name = "JANE SMITH", Cust_Addr1 = "12 ELM STREET", Store = 1 };
            Saved.Check(header.Save());
            // Lines are numbered 1, 2, 3 in the order given, and linesToPrint uses these numbers.
            short lineNum = 0;
            foreach (var line in lines)
            {
                lineNum++;
                // Each line gets its own price list product whose style names all equal the line's
                // style; LineExtra.PriceListSeqNum links the two.
                PriceList product = new PriceList { Supplier = "MOHAWK", PrivLabelCo = "MOHAWK", Units = "EA", Pr_Code = "03", Manufacturer = "MOHAWK",
                    Supplier_Style = line.Style, Private_Style = line.Style, StyleNum = line.Style, PrivStyleNum = line.Style };
                Saved.Check(product.Save());
                Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, SellConversion = 1 }.Save());
                // Qty is 1, so Price and Line_Tot both equal the given total.
                Saved.Check(new CustLine { Inv_Num = invoice, Line_Num = lineNum, Pr_Code = "03", Units = "EA", Style = line.Style, Color = line.Color, Qty = 1, Price = line.Total, Line_Tot = line.Total }.Save());
                Saved.Check(new LineExtra { Inv_Num = invoice, Line_Num = lineNum, PriceListSeqNum = product.SeqNum }.Save());
            }
            return header;
        }

        private static string Merge(Header order, bool printLines = true, List<int> linesToPrint = null, string[] lineFields = null)
        {
            string output = Path.Combine(Path.GetTempPath(), "zenlavo-merged-" + Guid.NewGuid().ToString("N") + ".docx");
            // Merge must report success; the path it wrote is returned for reading back.
            Assert.True(new OrderQuoteMailMerge().Merge(Template(printLines, lineFields), output, false, false, order.SeqNum, linesToPrint));
            return output;
        }

        private static List<string> Paragraphs(string docx)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                // Only top-level paragraphs are read, so text in table cells is left out.
                return doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToList();
            }
        }

        private static List<List<string>> TableRows(string docx)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                // Only the first table is read, and a document with no table gives an empty list.
                return doc.MainDocumentPart.Document.Body.Descendants<Table>().Take(1).SelectMany(t => t.Elements<TableRow>())
                    .Select(r => r.Elements<TableCell>().Select(c => c.InnerText.Trim()).ToList()).ToList();
            }
        }

        [Fact]
        public void AnOrderIsMergedWithOneTableRowPerLine()
        {
            Header order = NewOrder(("PLUSH", "SAGE", 240.0), ("BERBER", "SAND", 99.5));
            string output = Merge(order);

            // Totals print with two decimals, so 240.0 becomes 240.00 and 99.5 becomes 99.50.
            Assert.Equal(new List<List<string>>
            {
                new List<string> { "Style", "Color", "Total" },
                new List<string> { "PLUSH", "SAGE", "240.00" },
                new List<string> { "BERBER", "SAND", "99.50" },
            }, TableRows(output));
            // The first three paragraphs follow template order: the title the merge supplies, the
            // invoice number and the sold-to name.
            Assert.Equal(new List<string> { "ACKNOWLEDGMENT", order.Inv_Num, "JANE SMITH" }, Paragraphs(output).Take(3));
        }

        [Fact]
        public void OnlyTheLinesPickedArePrinted()
        {
            Header order = NewOrder(("SAXONY", "GREY", 10.0), ("FRIEZE", "TAUPE", 20.0), ("SHAG", "CREAM", 30.0));
            // The third line saved is SHAG, so only the header row and that line remain.
            Assert.Equal(new[] { "Style", "SHAG" }, TableRows(Merge(order, linesToPrint: new List<int> { 3 })).Select(r => r[0]));
        }

        /// <summary>A line raised by 2.00 to 12.00 shows its original price, the change and the change as a percent of the original price.</summary>
        [Fact]
        public void APriceChangeIsShownAsAPercentOfTheOriginalPrice()
        {
            Header order = NewOrder(("PLUSH", "SAGE", 12.0));
            // Raw SQL sets Change to 2.00 on this order's line, while its saved price stays 12.00.
            TestSql.Execute("UPDATE [dbo].[CustLine] SET [Change]=@P1 WHERE [Inv_Num]=@P2", 2.0, order.Inv_Num);

            List<List<string>> rows = TableRows(Merge(order, lineFields: new[] { "Line_Original_Price", "Line_Price_Modifier", "Line_Price_Modifier_Percent" }));

            // The original price is 12.00 less the 2.00 change, which is 10.00, and 2.00 of 10.00
            // is 20.00 percent.
            Assert.Equal(new List<string> { "10.00", "2.00", "20.00" }, rows[1]);
        }

        [Fact]
        public void WithoutPrintLinesTheLineTableGoesAndBlankAddressLinesAreDropped()
        {
            Header order = NewOrder(("VELVET", "RUBY", 50.0));
            string output = Merge(order, printLines: false);

            Assert.Empty(TableRows(output));
            List<string> paragraphs = Paragraphs(output);
            Assert.Contains("12 ELM STREET", paragraphs);
            // The blank address line must leave neither a removal marker nor its field name
            // behind.
            Assert.DoesNotContain(paragraphs, p => p.Contains("__REMOVE__") || p.Contains("Sold_Address_2"));
            // With the blank address paragraph dropped, "No lines" follows the first address line
            // directly.
            Assert.Equal(paragraphs.IndexOf("12 ELM STREET") + 1, paragraphs.IndexOf("No lines"));
        }
    }
}
