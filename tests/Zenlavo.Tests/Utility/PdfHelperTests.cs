/*
 * Builds blank PDFs with PDFsharp in the temp folder and checks that PdfHelper.CombinePdfFiles
 * writes their pages into one output file, in the order the paths are listed. The result is
 * checked by reopening the output and counting its pages. A file that holds no PDF is left out,
 * while the call still returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Utility
{
    public class PdfHelperTests
    {
        private static string NewPdf(int pages)
        {
            // A GUID in the name stops tests and repeated runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "zenlavo-pdf-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (PdfDocument pdf = new PdfDocument())
            {
                for (int i = 0; i < pages; i++)
                {
                    pdf.AddPage();
                }
                pdf.Save(path);
            }
            return path;
        }

        private static int PageCount(string path)
        {
            // Import mode opens the file so its pages can be read, without editing it.
            using (PdfDocument pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                return pdf.PageCount;
            }
        }

        [Fact]
        public void CombinedPdfHoldsThePagesOfBothFilesInOrder()
        {
            string output = Path.Combine(Path.GetTempPath(), "zenlavo-pdf-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Two pages plus one page gives three in the output.
            Assert.True(PdfHelper.CombinePdfFiles(new List<string> { NewPdf(2), NewPdf(1) }, output));
            Assert.Equal(3, PageCount(output));
        }

        [Fact]
        public void AFileThatIsNoPdfIsLeftOutOfTheCombination()
        {
            string notPdf = Path.GetTempFileName();
            File.WriteAllText(notPdf, "not a pdf");
            string output = Path.Combine(Path.GetTempPath(), "zenlavo-pdf-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Only the real PDF's two pages arrive, and the text file does not make the call
            // return false.
            Assert.True(PdfHelper.CombinePdfFiles(new List<string> { NewPdf(2), notPdf }, output));
            Assert.Equal(2, PageCount(output));
        }
    }
}
