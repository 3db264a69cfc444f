/*
 * Merges several PDF documents into one with SautinSoft.Document, either from file paths into an
 * output file or from PDF content held in strings into a new string. The static constructor calls
 * ActivateLicense once before any member runs, setting DocumentCore.Serial from DbLogon.Decode.
 * Both merge methods load each input and import its sections into one DocumentCore, keeping the
 * source formatting. Any input that fails to load or import is skipped, so one bad input does not
 * stop the merge.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using SautinSoft.Document;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common.Attachments;

namespace Zenlavo.Utility
{
    public static class PdfHelper
    {
        static PdfHelper()
        {
            ActivateLicense();
        }

        internal static void ActivateLicense()
        {
            DocumentCore.Serial = DbLogon.Decode(
                new byte[]
                    {
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                    });
        }


        /// <summary>
        /// Combine a list of pdf files and write to an output file
        /// </summary>
        /// <param name="pdfFiles"></param>
        /// <param name="outputFile"></param>
        /// <returns></returns>
        public static bool CombinePdfFiles(List<string> pdfFiles, string outputFile)
        {
            bool success = false;

            try
            {
                // A null or empty list skips the save entirely and returns false.
                if (pdfFiles != null && pdfFiles.Count > 0)
                {
                    DocumentCore combinedDocument = new DocumentCore();

                    foreach (var pdfFile in pdfFiles)
                    {
                        try
                        {
                            DocumentCore pdfFileDocument = DocumentCore.Load(pdfFile, new PdfLoadOptions());
                            ImportSession s = new ImportSession(pdfFileDocument, combinedDocument, StyleImportingMode.KeepSourceFormatting);

                            foreach (Section section in pdfFileDocument.Sections)
                            {
                                Section imported = combinedDocument.Import(section, true, s);

                                // The first section of each input is marked continuous, so that
                                // input's content follows on from the previous input rather than
                                // starting a new page. Later sections keep their own setting.
                                if (pdfFileDocument.Sections.IndexOf(section) == 0)
                                {
                                    imported.PageSetup.SectionStart = SectionStart.Continuous;
                                }

                                combinedDocument.Sections.Add(imported);
                            }
                        }
                        catch (Exception)
                        {
                            // Some files just not get imported, e.g. password protected.
                        }
                    }

                    PdfSaveOptions outSave = new PdfSaveOptions();
                    // Success is reported once the save completes, even when some inputs were
                    // skipped by the inner catch.
                    combinedDocument.Save(outputFile, outSave);
                    success = true;
                }
            }
            catch (Exception)
            {
                // Failures outside the per-file catch, such as a failed save, return false.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Ceate a single combined pdf stream from a list of pdf streams
        /// </summary>
        /// <param name="pdfDocumentStrings"></param>
        /// <returns></returns>
        public static string CombinePdfs(List<string> pdfDocumentStrings)
        {
            // Input and output PDFs are carried as strings; the StreamWriter and StreamReader use
            // ISO-8859-1, so each character maps to exactly one byte in both directions.
            string rv = "";

            try
            {
                if (pdfDocumentStrings != null && pdfDocumentStrings.Count > 0)
                {
                    DocumentCore combinedDocument = new DocumentCore();

                    foreach (var pdfString in pdfDocumentStrings)
                    {
                        try
                        {
                            // Null or whitespace strings are passed over without an error.
                            if (!string.IsNullOrWhiteSpace(pdfString))
                            {
                                using (var stringStream = new MemoryStream())
                                {
                                    using (var writer = new StreamWriter(stringStream, Encoding.GetEncoding("ISO-8859-1")))
                                    {
                                        writer.Write(pdfString);
                                        // The writer is flushed and the stream rewound before
                                        // loading; otherwise the loader would see buffered bytes
                                        // missing or start reading at the end.
                                        writer.Flush(); stringStream.Position = 0;
                                        DocumentCore pdfFileDocument = DocumentCore.Load(stringStream, new PdfLoadOptions());
                                        ImportSession s = new ImportSession(pdfFileDocument, combinedDocument, StyleImportingMode.KeepSourceFormatting);

                                        foreach (Section section in pdfFileDocument.Sections)
                                        {
                                            Section imported = combinedDocument.Import(section, true, s);

                                            if (pdfFileDocument.Sections.IndexOf(section) == 0)
                                            {
                                                imported.PageSetup.SectionStart = SectionStart.Continuous;
                                            }

                                            combinedDocument.Sections.Add(imported);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Some files just not get imported, e.g. password protected.
                        }
                    }

                    PdfSaveOptions outSave = new PdfSaveOptions();
                    using (MemoryStream combinedStream = new MemoryStream())
                    {
                        combinedDocument.Save(combinedStream, outSave);
                        // The stream is rewound so the reader starts at the first byte of the
                        // saved PDF.
                        combinedStream.Position = 0;
                        // Byte-order-mark detection is turned off, so the first bytes of the saved
                        // PDF are never taken as an encoding marker and dropped.
                        using (var reader = new StreamReader(combinedStream, Encoding.GetEncoding("ISO-8859-1"), false))
                        {
                            rv = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure outside the per-input handling, such as during the save, gives an
                // empty string, the same value returned for a null or empty list.
                rv = "";
            }

            return rv;
        }
    }
}
