/*
 * Saves a quote, builds a Word template of merge fields in a temp file, runs OrderQuoteMailMerge
 * over it and reads back the paragraphs of the output document. The expected text shows which
 * quote fields fill which merge fields. The title becomes QUOTE, the number becomes the quote's
 * Inv_Num, the sold name its customer name and the ship name its job name.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using Zenlavo.MailMerge;
using Zenlavo.Model.Types;
using Estimate = Zenlavo.Model.Common.Estimate;

namespace Zenlavo.Tests.MailMerge
{
    [Collection("Database")]
    public class QuoteMailMergeTests
    {
        /// <summary>
        /// Builds a paragraph holding one simple MERGEFIELD field whose shown text is the field
        /// name in guillemets, as Word displays an unmerged field.
        /// </summary>
        private static Paragraph Field(string name) =>
            new Paragraph(new SimpleField(new Run(new Text("«" + name + "»"))) { Instruction = " MERGEFIELD " + name + " " });

        [Fact]
        public void AQuoteIsMergedWithItsNumberAndNames()
        {
            // Store 2 is set up before the quote that names it is saved.
            TestData.Store(2);
            Estimate quote = new Estimate { Inv_Num = "Q" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpperInvariant(), Inv_Type = " ", Inv_Date = Date.Now,
                Cust_Name = "JONES, OWEN", Cust_Addr1 = "4 OAK LANE", Job_Name = "LAKE HOUSE", Store = 2 };
            Saved.Check(quote.Save());
            string template = Path.Combine(Path.GetTempPath(), "zenlavo-quote-" + Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(template, WordprocessingDocumentType.Document))
            {
                // Disposing the document at the end of the using block writes the template to disk
                // before Merge opens it.
                doc.AddMainDocumentPart().Document = new Document(new Body(Field("DocumentTitle"), Field("Quote_Number"), Field("Sold_Name"), Field("Ship_Name")));
            }
            string output = Path.Combine(Path.GetTempPath(), "zenlavo-quote-merged-" + Guid.NewGuid().ToString("N") + ".docx");

            // Merge is given the saved quote's SeqNum and reports success with true.
            Assert.True(new OrderQuoteMailMerge().Merge(template, output, false, true, quote.SeqNum));
            using (WordprocessingDocument doc = WordprocessingDocument.Open(output, false))
            {
                Assert.Equal(new[] { "QUOTE", quote.Inv_Num, "JONES, OWEN", "LAKE HOUSE" },
                    doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText));
            }
        }
    }
}
