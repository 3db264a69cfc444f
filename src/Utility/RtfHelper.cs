using System;
using System.Text;
using System.IO;
using SautinSoft.Document;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Zenlavo.Utility
{
    /// <summary>
    /// This class converts between RTF, HTML and plain text and merges documents. Every method
    /// catches its own errors and returns an empty or false result instead of throwing.
    /// </summary>
    public static class RtfHelper
    {
        /// <summary>
        /// These are set once in the static constructor and used by every conversion below.
        /// </summary>
        private static Encoding ENCODING;
        private static HtmlVersion HTML_VERSION;
        /// <summary>
        /// The license is activated before any document is loaded or saved. This runs once, before
        /// the first use of any member.
        /// </summary>
        static RtfHelper()
        {
            // set up PDF/RTF/HTML license
            PdfHelper.ActivateLicense();

            // initialize variables
            ENCODING = Encoding.UTF8;
            HTML_VERSION = HtmlVersion.Xhtml10Transitional;
        }
        /// <summary>
        /// Returns false for null, empty or whitespace input, and also if matching throws.
        /// </summary>
        public static bool ContainsHtml(string html)
        {
            bool result = false;
            try
            {
                // if value is empty
                if (String.IsNullOrWhiteSpace(html))
                {
                    // do nothing
                }
                else
                {
                    // create regex pattern to check for html tags
                    string pattern = @"(?:</[^<]+>)|(?:<[^<]+/>)";
                    // The pattern only matches closing tags such as "</b>" or self-closing tags
                    // such as "<br/>". For example, "a</b>" gives true, but "<b>bold" or "<br>"
                    // alone gives false.
                    Regex re = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);

                    // get matches against regex pattern
                    MatchCollection matches = re.Matches(html);
                    if (matches.Count > 0)
                    {
                        // if there was a match against a html pattern, return the result
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Input that starts with "{\rtf" in any letter case is converted. Any other non-blank text
        /// is trimmed, HTML-encoded and returned inside a pre element. Blank input or a failure
        /// gives an empty string.
        /// </summary>
        public static string RtfToHtml(string rtf)
        {
            string result = "";
            try
            {
                // if value is empty
                if (String.IsNullOrWhiteSpace(rtf))
                {
                    // do nothing
                }
                else
                {
                    // if value is already rtf
                    if (rtf.Length >= 5 && rtf.Substring(0, 5).ToLower() == @"{\rtf")
                    {
                        // load string into memory stream
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            // A StreamWriter without an encoding argument writes UTF-8, which
                            // matches the UTF-8 encoding given to the loader.
                            using (StreamWriter wr = new StreamWriter(memoryStream))
                            {
                                wr.Write(rtf);
                                // StreamWriter buffers its output, so the text is flushed into the
                                // memory stream before the stream is read.
                                wr.Flush();
                                // The writer leaves the stream at its end, so it is rewound here;
                                // without this the load would read nothing.
                                memoryStream.Position = 0;

                                // set load options
                                RtfLoadOptions loadOptions = new RtfLoadOptions();
                                loadOptions.Encoding = ENCODING;

                                // create doc from memory stream
                                DocumentCore doc = DocumentCore.Load(memoryStream, loadOptions);

                                // set html save options
                                HtmlFlowingSaveOptions htmlSaveOptions = new HtmlFlowingSaveOptions();
                                // Numeric references make non-breaking spaces come out as "&#160;"
                                // and line breaks as "&#10;", which is the form the replacements
                                // below look for.
                                htmlSaveOptions.UseNumericCharacterReference = true;
                                htmlSaveOptions.HeadersFootersExportMode = HtmlHeadersFootersExportMode.UnderlyingLayoutModelInformation;
                                htmlSaveOptions.Version = HTML_VERSION;
                                // Only the body markup is returned, so the result can be embedded
                                // in another page without a second head or html element.
                                htmlSaveOptions.ProduceOnlyHtmlBody = true;
                                htmlSaveOptions.CssExportMode = CssExportMode.InternalStyleSheet;
                                htmlSaveOptions.BuildNavigationPage = false;
                                htmlSaveOptions.Encoding = ENCODING;
                                htmlSaveOptions.SplitCriteria = HtmlSplitCriteria.None;

                                // stream the doc to html
                                using (MemoryStream contentStream = new MemoryStream())
                                {
                                    // loads the first html string
                                    doc.Save(contentStream, htmlSaveOptions);
                                    // The stream is rewound so the reader starts at the beginning
                                    // of the saved HTML.
                                    contentStream.Position = 0;
                                    using (StreamReader sr = new StreamReader(contentStream))
                                    {
                                        // read doc back into text string
                                        result = sr.ReadToEnd();

                                        // clean up html
                                        result = result.Trim();
                                        // The output is rewritten with named and tag forms, so
                                        // "&#160;" becomes "&nbsp;" and "&#10;" becomes "<br>".
                                        result = result.Replace("&#160;", "&nbsp;");
                                        result = result.Replace("&#10;", "<br>");
                                        // All carriage returns, line feeds and tabs are removed
                                        // from the whole HTML string, so the result is a single
                                        // line.
                                        result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // otherwise wrap in pre
                        result = string.Format(@"<pre>{0}</pre>", System.Net.WebUtility.HtmlEncode(rtf.Trim()));
                    }
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Only input that starts with "{\rtf" is converted. Any other input, blank input or a
        /// failure gives an empty string.
        /// </summary>
        public static string RtfToText(string rtf)
        {
            string result = "";
            try
            {
                // if value is empty
                if (String.IsNullOrWhiteSpace(rtf))
                {
                    // do nothing
                }
                else
                {
                    // if value is already rtf
                    if (rtf.Length >= 5 && rtf.Substring(0, 5).ToLower() == @"{\rtf")
                    {
                        // load string into memory stream
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            using (StreamWriter wr = new StreamWriter(memoryStream))
                            {
                                wr.Write(rtf);
                                wr.Flush();
                                // The stream is rewound after the flush so the loader reads from
                                // the first byte.
                                memoryStream.Position = 0;

                                // set load options
                                RtfLoadOptions loadOptions = new RtfLoadOptions();
                                loadOptions.Encoding = ENCODING;

                                // create doc from memory stream
                                DocumentCore doc = DocumentCore.Load(memoryStream, loadOptions);

                                // stream the doc to text
                                using (MemoryStream contentStream = new MemoryStream())
                                {
                                    // loads the text string
                                    doc.Save(contentStream, new TxtSaveOptions());
                                    byte[] bytes = contentStream.ToArray();
                                    // The saved text bytes are decoded as UTF-8.
                                    result = Encoding.UTF8.GetString(bytes);
                                }
                            }
                        }
                    }
                    else
                    {
                        // otherwise return empty
                        result = "";
                    }
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = "";
            }
            return result;
        }
        /// <summary>
        /// The input is always treated as HTML. Blank input or a failure gives an empty string.
        /// </summary>
        public static string HtmlToRtf(string html)
        {
            string result = "";
            try
            {
                // if value is empty
                if (String.IsNullOrWhiteSpace(html))
                {
                    // do nothing
                }
                else
                {
                    // load string into memory stream
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (StreamWriter wr = new StreamWriter(memoryStream))
                        {
                            wr.Write(html);
                            wr.Flush();
                            // The stream is rewound after the flush so the HTML loader reads from
                            // the first byte.
                            memoryStream.Position = 0;

                            // set load options
                            HtmlLoadOptions loadOptions = new HtmlLoadOptions();
                            loadOptions.Encoding = ENCODING;

                            // create doc from memory stream
                            DocumentCore doc = DocumentCore.Load(memoryStream, loadOptions);

                            // set rtf save options
                            RtfSaveOptions saveOptions = new RtfSaveOptions();
                            saveOptions.Encoding = ENCODING;

                            // stream the doc to rtf
                            using (MemoryStream contentStream = new MemoryStream())
                            {
                                // loads the text string
                                doc.Save(contentStream, saveOptions);
                                // The stream is rewound so the reader starts at the beginning of
                                // the saved RTF.
                                contentStream.Position = 0;
                                using (StreamReader sr = new StreamReader(contentStream))
                                {
                                    // read doc back into text string
                                    result = sr.ReadToEnd();
                                    // The RTF hex escape for a non-breaking space is replaced with
                                    // a plain space in the returned text.
                                    result = result.Replace(@"\'a0", " ");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Blank entries are skipped. Non-RTF entries are added to the end of the document as plain
        /// text. A null or empty list gives an empty string.
        /// </summary>
        public static string CombineRtfs(List<string> rtfDocumentStrings)
        {
            string result = "";
            try
            {
                // Without this check, an empty list would produce the RTF of an empty document
                // instead of an empty string.
                if (rtfDocumentStrings != null && rtfDocumentStrings.Count > 0)
                {
                    // create new doc to hold rtfs
                    DocumentCore newDoc = new DocumentCore();

                    // iterate through each rtf
                    foreach (string rtf in rtfDocumentStrings)
                    {
                        // Each RTF is guarded on its own, so one that fails to load or import is
                        // skipped and the remaining texts are still merged and returned.
                        try
                        {
                            // if string is empty
                            if (String.IsNullOrWhiteSpace(rtf))
                            {
                                // do nothing
                            }
                            else
                            {
                                // if value is already rtf
                                if (rtf.Length >= 5 && rtf.Substring(0, 5).ToLower() == @"{\rtf")
                                {
                                    // load string into memory stream
                                    using (MemoryStream memoryStream = new MemoryStream())
                                    {
                                        using (StreamWriter wr = new StreamWriter(memoryStream))
                                        {
                                            wr.Write(rtf);
                                            wr.Flush();
                                            memoryStream.Position = 0;

                                            // set load options
                                            RtfLoadOptions loadOptions = new RtfLoadOptions();

                                            // create doc from memory stream
                                            DocumentCore doc = DocumentCore.Load(memoryStream, loadOptions);

                                            // import doc into new doc

                                            // create import session for master doc
                                            ImportSession importSession = new ImportSession(doc, newDoc, StyleImportingMode.KeepSourceFormatting);

                                            // iterate through each section
                                            foreach (Section section in doc.Sections)
                                            {
                                                // import section into new doc
                                                Section importedSection = newDoc.Import(section, true, importSession);

                                                // if this is the first section, start it on a new page
                                                if (doc.Sections.IndexOf(section) == 0)
                                                {
                                                    // Unlike CombineDocx, each RTF's first section
                                                    // starts on a new page, so every source text begins
                                                    // a fresh page; later sections keep their own
                                                    // section-start setting.
                                                    importedSection.PageSetup.SectionStart = SectionStart.NewPage;
                                                }

                                                // add section to document
                                                newDoc.Sections.Add(importedSection);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // otherwise insert string at end of new doc
                                    newDoc.Content.End.Insert(rtf);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // nothing may have been created from this document
                        }
                    }

                    // stream the doc to rtf
                    RtfSaveOptions saveOptions = new RtfSaveOptions();
                    saveOptions.Encoding = Encoding.UTF8;
                    using (MemoryStream contentStream = new MemoryStream())
                    {
                        // save the new doc
                        newDoc.Save(contentStream, saveOptions);
                        // The stream is rewound so the reader starts at the beginning of the
                        // combined RTF.
                        contentStream.Position = 0;
                        using (StreamReader sr = new StreamReader(contentStream))
                        {
                            // read doc back into text string
                            result = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Paths that do not exist are skipped. The method returns true only after at least one
        /// loop pass completes without an exception, so an empty list gives false.
        /// </summary>
        public static bool CombineDocx(List<string> docxFiles, string outputDocx)
        {
            bool result = false;
            try
            {
                // create new doc to hold docx files
                DocumentCore newDoc = new DocumentCore();

                // iterate through each file
                foreach (string docxFile in docxFiles)
                {
                    // A missing file is skipped silently and does not make the method return
                    // false.
                    if (File.Exists(docxFile))
                    {
                        // load this docx file
                        DocumentCore oldDoc = DocumentCore.Load(docxFile);

                        // import this doc into the new doc
                        ImportSession importSession = new ImportSession(oldDoc, newDoc, StyleImportingMode.KeepSourceFormatting);

                        // iterate through each section
                        foreach (Section oldSection in oldDoc.Sections)
                        {
                            // import section into new doc
                            Section newSection = newDoc.Import(oldSection, true, importSession);

                            // if this is the first section, set sectionstart property to Continuous, so that it is not rendered as page break when being inserted into another document
                            if (oldDoc.Sections.IndexOf(oldSection) == 0)
                            {
                                // The first imported section is made continuous, so each file's
                                // content follows the previous file's content with no page break
                                // between them.
                                newSection.PageSetup.SectionStart = SectionStart.Continuous;
                            }

                            // add section to document
                            newDoc.Sections.Add(newSection);
                        }
                    }
                    newDoc.Save(outputDocx, new DocxSaveOptions() { PreserveEmbeddedFonts = true, Format = DocxFormat.Docx });

                    // continue with next file
                    result = true;
                }
            }
            catch (Exception)
            {
                // return nothing since there was an error
                result = false;
            }
            return result;
        }
    }
}
