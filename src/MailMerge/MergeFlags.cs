/*
 * Derives on/off switches for a mail merge by checking whether marker texts appear anywhere in a
 * template's content. The static constructor activates the document library licence before the
 * type is first used. Get loads a template from disk and falls back to all-false flags when the
 * file is missing or loading throws. The DocumentCore constructor sets each flag from its own
 * marker. UpperLowerCase is never read from the template and is left for the caller to set.
 */
using System;
using System.Linq;
using System.IO;

using SautinSoft.Document;

using Zenlavo.Utility;

namespace Zenlavo.MailMerge
{
    public class MergeFlags
    {
        /// <summary>
        /// A static constructor runs once before the type is first used, so the licence is active
        /// before Get calls DocumentCore.Load.
        /// </summary>
        static MergeFlags()
        {
            //ensure the license has been activated before proceeding
            PdfHelper.ActivateLicense();
        }

        /// <summary>
        /// Every flag starts false. This serves as the fallback returned by Get and as the base for
        /// the document constructor, so a null document yields all-false flags.
        /// </summary>
        private MergeFlags()
        {
            PrintLines = false;
            PickLinesToPrint = false;
            ExcludeZeroTotalLines = false;
            PrintLineNotes = false;

            OrderAttachments = false;
            LineAttachments = false;


            TotalInvoiceWeight = false;

            SortByArea = false;
            SortByLineGroupDescription = false;
            SortByLineGroupNumber = false;
            SortByLineNumber = false;
            SortByPC = false;
            SortByRollItemNumber = false;
            SortByStyle = false;
            SortByStyleNumber = false;

            UpperLowerCase = false;
        }

        /// <summary>
        /// A flag is true when its marker text is found at least once in the document content.
        /// Several sort flags can be true together; the merge code decides which sort wins.
        /// </summary>
        public MergeFlags(DocumentCore document) : this()
        {
            if (document != null)
            {
                PrintLines = ReadValue(document, "Print_Lines");
                PickLinesToPrint = ReadValue(document, "Pick_Lines_To_Print");
                ExcludeZeroTotalLines = ReadValue(document, "Exclude_Zero_Total_Lines");
                PrintLineNotes = ReadValue(document, "Print_Line_Notes");

                OrderAttachments = ReadValue(document, "Order_Attachments");
                LineAttachments = ReadValue(document, "Line_Attachments");

                TotalInvoiceWeight = ReadValue(document, "Total_Invoice_Weight");

                SortByArea = ReadValue(document, "Sort_By_Area");
                SortByLineGroupDescription = ReadValue(document, "Sort_By_Line_Group_Description");
                SortByLineGroupNumber = ReadValue(document, "Sort_By_Line_Group_Number");
                SortByLineNumber = ReadValue(document, "Sort_By_Line_Number");
                SortByPC = ReadValue(document, "Sort_By_PC");
                SortByRollItemNumber = ReadValue(document, "Sort_By_RollItem_Number");
                SortByStyle = ReadValue(document, "Sort_By_Style");
                SortByStyleNumber = ReadValue(document, "Sort_By_Style_Number");
            }
        }

        #region Boolean properties
        public bool PrintLines { get; private set; }
        public bool PickLinesToPrint { get; private set; }
        public bool ExcludeZeroTotalLines { get; private set; }
        public bool PrintLineNotes { get; private set; }

        public bool OrderAttachments { get; private set; }
        public bool LineAttachments { get; private set; }

        public bool TotalInvoiceWeight { get; private set; }
        public bool SortByArea { get; private set; }
        public bool SortByLineGroupDescription { get; private set; }
        public bool SortByLineGroupNumber { get; private set; }
        public bool SortByLineNumber { get; private set; }
        public bool SortByPC { get; private set; }
        public bool SortByRollItemNumber { get; private set; }
        public bool SortByStyle { get; private set; }
        public bool SortByStyleNumber { get; private set; }

        /// <summary>
        /// This is the only flag with a public setter. Callers assign it after construction because
        /// no template marker sets it.
        /// </summary>
        public bool UpperLowerCase { get; set; }
        #endregion Boolean properties

        /// <summary>
        /// Any exception thrown by the search is treated as "marker absent". A failed lookup
        /// therefore turns that one flag off instead of aborting flag reading.
        /// </summary>
        private bool ReadValue(DocumentCore document, string searchText)
        {
            bool hasFlag = false;
            try
            {
                hasFlag = document.Content.Find(searchText).Count() > 0;
            }
            catch (Exception ex)
            {
                hasFlag = false;
            }

            return hasFlag; 
        }

        /// <summary>
        /// Never returns null. A missing file, a null load result or any exception while loading or
        /// reading all produce the all-false instance.
        /// </summary>
        public static MergeFlags Get(string templateFile)
        {
            MergeFlags flags = null;
            try
            {
                if (File.Exists(templateFile))
                {
                    DocumentCore tempDocument = DocumentCore.Load(templateFile);
                    if (tempDocument != null)
                    {
                        flags = new MergeFlags(tempDocument);
                    }
                }
            }
            catch (Exception ex)
            {
                flags = null;
            }
            if (flags == null)
                flags = new MergeFlags();
            return flags;
        }
    }
}
