// Stands in for the SautinSoft.Document component (not served here). Written from the library's
// callers, not from the vendor's code or documentation: filling merge fields from a data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SautinSoft.Document.MailMerging
{
    [Flags]
    public enum MailMergeClearOptions { None = 0, RemoveUnusedFields = 1 }

    /// <summary>
    /// Puts a record's values in place of the MERGEFIELD fields and «Name» placeholders. A data source
    /// that is a list of records gives one copy of the document per record, each starting a new page.
    /// </summary>
    public sealed class MailMerge
    {
        private readonly DocumentCore document;

        internal MailMerge(DocumentCore document) { this.document = document; }

        public MailMergeClearOptions ClearOptions { get; set; }

        public void Execute(object dataSource)
        {
            var records = dataSource is IEnumerable list && !(dataSource is string) && !(dataSource is IDictionary<string, object>)
                ? list.Cast<object>().ToList() : new List<object> { dataSource };
            var template = document.Sections.Select(s => (Section)s.CloneTo(document)).ToList();
            for (int i = 0; i < records.Count; i++)
            {
                var sections = document.Sections.ToList();
                if (i > 0)
                {
                    sections = template.Select(s => (Section)s.CloneTo(document)).ToList();
                    if (sections.Count > 0) sections[0].PageSetup.SectionStart = SectionStart.NewPage;
                    foreach (var s in sections) document.Sections.Add(s);
                }
                foreach (var p in sections.SelectMany(s => s.GetChildElements(true, ElementType.Paragraph)).Cast<Paragraph>().ToList())
                    Merge(p, records[i]);
            }
        }

        private void Merge(Paragraph p, object record)
        {
            bool clear = (ClearOptions & MailMergeClearOptions.RemoveUnusedFields) != 0;
            foreach (var field in p.Inlines.OfType<Field>().ToList())
            {
                var name = field.MergeFieldName;
                if (name == null) continue;
                if (TryGetValue(record, name, out var value)) field.ReplaceWith(new Run(document, value, field.Format.Clone()));
                else if (clear) field.Remove();
            }
            var text = p.Text;
            foreach (Match m in Regex.Matches(text, "«([^«»]+)»").Cast<Match>().Reverse())
            {
                if (!InRuns(p, m.Index, m.Index + m.Length)) continue;
                if (TryGetValue(record, m.Groups[1].Value.Trim(), out var value)) p.ReplaceText(m.Index, m.Index + m.Length, value);
                else if (clear) p.DeleteText(m.Index, m.Index + m.Length);
            }
        }

        private static bool InRuns(Paragraph p, int from, int to)
        {
            int acc = 0;
            foreach (var i in p.Inlines)
            {
                int len = i.Text.Length;
                if (!(i is Run) && acc < to && acc + len > from) return false;
                acc += len;
            }
            return true;
        }

        /// <summary>A value by name from a dictionary record, or from a property of any other object.</summary>
        private static bool TryGetValue(object record, string name, out string value)
        {
            object v = null;
            bool found = false;
            if (record is IDictionary<string, object> d)
            {
                var key = d.Keys.FirstOrDefault(k => k == name) ?? d.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
                if (found = key != null) v = d[key];
            }
            else if (record != null)
            {
                var prop = record.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (found = prop != null) v = prop.GetValue(record);
            }
            value = Convert.ToString(v, CultureInfo.CurrentCulture)?.Replace("\r\n", "\n").Replace('\r', '\n') ?? "";
            return found;
        }
    }
}
