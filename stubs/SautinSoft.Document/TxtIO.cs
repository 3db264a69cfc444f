// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: plain text read and written.
using System.Linq;
using System.Text.RegularExpressions;

namespace SautinSoft.Document
{
    /// <summary>A line of text is a paragraph; table cells are split by tabs, pictures are left out.</summary>
    internal static class TxtIO
    {
        public static DocumentCore Read(string text)
        {
            var doc = new DocumentCore();
            var section = new Section(doc);
            foreach (var line in Regex.Split(text, "\r\n|\n|\r")) section.Blocks.Add(new Paragraph(doc, line));
            doc.Sections.Add(section);
            return doc;
        }

        public static string Write(DocumentCore doc) =>
            string.Join("\r\n", doc.Sections.Select(s => s.PlainText)).Replace("\uFFFC", "").Replace("\r\n", "\n").Replace("\n", "\r\n");
    }
}
