/*
 * Fills a word-processing template through SautinSoft.Document mail merge and then builds out its
 * first table row by row. TemplateDocument must be set first: every document helper checks it for
 * null and otherwise does nothing. PopulateStoreData adds header values to a dictionary, which
 * MergeWorker merges into the document. Blank values become the __REMOVE__ marker so that
 * PruneRemoveEntries can afterwards empty the paragraphs holding them. For line items,
 * GetTableFields reads column names from the first table, and the Add*Row helpers append rows
 * styled by two shared static formats. MergeWorker and the table helpers catch every exception, so
 * failure shows only as false, null or a missing row.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using static Zenlavo.Database.DbLogon;

using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using SautinSoft.Document;
using SautinSoft.Document.Tables;
using System.Linq;
using System.Dynamic;
using SautinSoft.Document.MailMerging;

namespace Zenlavo.MailMerge
{
    public abstract class AbstractMailMerge
    {
        protected AbstractMailMerge()
        {
            TemplateDocument = null;
            LineFields = null;
        }

        /// <summary>
        /// Runs once before the type is first used. It activates the document library licence and
        /// builds the two shared formats: black 8-point Arial for line cells and black 9-point
        /// Consolas for note rows.
        /// </summary>
        static AbstractMailMerge()
        {
            PdfHelper.ActivateLicense();

            LineFormat = new CharacterFormat()
            {
                FontName = "Arial",
                FontColor = new SautinSoft.Document.Color("#000000"),
                Size = 8
            };

            NoteFormat = new CharacterFormat()
            {
                FontName = "Consolas",
                FontColor = new SautinSoft.Document.Color("#000000"),
                Size = 9
            };
        }

        #region Variables

        /// <summary>
        /// The document that all helpers edit in place. It is null after construction, and while it
        /// stays null the document helpers do nothing.
        /// </summary>
        protected DocumentCore TemplateDocument { get; set; }

        /// <summary>
        /// Column field names read by GetTableFields. AddNoteRow and AddAttachmentRow use its count
        /// as their column span, so GetTableFields must run before them. If the list is still null,
        /// the resulting exception is caught and no row is added.
        /// </summary>
        protected List<string> LineFields { get; set; }

        private static CharacterFormat LineFormat { get; set; }

        private static CharacterFormat NoteFormat { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the values into an ExpandoObject so the merge engine sees each key as a named
        /// property. It then runs the merge with RemoveUnusedFields, so template fields given no
        /// value are removed. Returns true only when both the document and the values are non-null
        /// and the merge completes; any exception gives false.
        /// </summary>
        protected bool MergeWorker(Dictionary<string, object> values)
        {
            bool isSuccessfulMerge = false;
            try
            {
                if (TemplateDocument != null && values != null)
                {
                    ICollection<KeyValuePair<string, object>> doc = new ExpandoObject();
                    foreach(KeyValuePair<string, object> kvp in values)
                    {
                        doc.Add(kvp);
                    }

                    TemplateDocument.MailMerge.ClearOptions = MailMergeClearOptions.RemoveUnusedFields;
                    TemplateDocument.MailMerge.Execute(doc);

                    isSuccessfulMerge = true;
                }
            }
            catch(Exception)
            {
                isSuccessfulMerge = false;
            }

            return isSuccessfulMerge;
        }

        /// <summary>
        /// Two decimals with group separators in the current culture, e.g. 1234.5 gives 1,234.50
        /// under en-US.
        /// </summary>
        protected string FormatDouble(double d)
        {
            return d.ToString("N2");
        }

        /// <summary>
        /// Uses the current culture's short date pattern; a null date gives an empty string.
        /// </summary>
        protected string FormatDate(Date date)
        {
            string formatDate = "";
            if (date != null)
            {
                formatDate = date.ToDateTime().ToString("d");
            }

            return formatDate;
        }

        /// <summary>
        /// Blank or whitespace content becomes the marker that PruneRemoveEntries searches for, so
        /// the line holding it can be dropped after merging. Other text passes through unchanged.
        /// </summary>
        protected string CheckRemove(string content)
        {
            if(String.IsNullOrWhiteSpace(content))
            {
                return "__REMOVE__";
            }

            return content;
        }

        /// <summary>
        /// Empties each paragraph containing the marker; the match's start sits in an inline whose
        /// parent is the paragraph. It only has an effect after MergeWorker has written the marker
        /// values into the document.
        /// </summary>
        protected void PruneRemoveEntries()
        {
            if (TemplateDocument != null)
            {
                var paginator = TemplateDocument.GetPaginator();

                // Matches are handled last to first, so deleting a later paragraph does not shift
                // the ranges of earlier matches still waiting to be processed.
                foreach(ContentRange content in TemplateDocument.Content.Find("__REMOVE__")
                    .Reverse())
                {
                    paginator.GetElementFrames()
                        .FirstOrDefault(e => content.Start.Equals(e.Content.Start));
                    
                    (content.Start.Parent.Parent as Paragraph).Content.Delete();
                }
            }
        }

        /// <summary>
        /// With the flag set, each space-separated word gets an upper-case first letter and
        /// lower-case rest, and runs of spaces collapse. For example, "  MAIN   street north "
        /// becomes "Main Street North". Without the flag the field is only trimmed, and null or
        /// blank input gives an empty string.
        /// </summary>
        protected string UpperLowerName(string field, bool toUpperLowerCase)
        {
            string name = "";

            if (!String.IsNullOrWhiteSpace(field))
            {
                if (toUpperLowerCase)
                {
                    name = name.ToUpper().Replace(" INC.", "").Replace(" INC", "");

                    var sb = new StringBuilder();
                    String[] nameArr = field.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (String n in nameArr)
                    {
                        if (n.Length > 0)
                        {
                            sb.Append(Char.ToUpper(n[0]));
                            sb.Append(n.Substring(1).ToLower());
                            sb.Append(" ");
                        }
                    }

                    name = sb.ToString().Trim();
                }
                else
                {
                    name = field.Trim();
                }
            }

            return name;
        }

        /// <summary>
        /// Adds the store number plus name, three address lines and telephone, under Company_* keys
        /// when isBidPro is set and Store_* keys otherwise. Name and address each come from the
        /// store record or the common settings, according to their own setting. The record is
        /// fetched only if at least one setting needs it. Add throws if dataSource already holds
        /// any of these keys.
        /// </summary>
        protected void PopulateStoreData(int storeNumber, bool isBidPro, Dictionary<string, object> dataSource, bool upperLowerCase)
        {
            Store storeObj = null;

            dataSource.Add("Store", storeNumber.ToString());

            if (SystemConfiguration.CommonSettings.UseStoreName ||
                SystemConfiguration.CommonSettings.UseStoreAddress)
            {
                storeObj = Store.GetByStoreNumber(storeNumber);
            }

            if (SystemConfiguration.CommonSettings.UseStoreName)
            {
                dataSource.Add(isBidPro ? "Company_Name" : "Store_Name", UpperLowerName(storeObj.StoreName, upperLowerCase));
            }
            else
            {
                dataSource.Add(isBidPro ? "Company_Name" : "Store_Name", UpperLowerName(SystemConfiguration.CommonSettings.MenuReportsCompanyName, upperLowerCase));
            }

            if (SystemConfiguration.CommonSettings.UseStoreAddress)
            {
                dataSource.Add(isBidPro ? "Company_Address_1" : "Store_Address1", CheckRemove(UpperLowerName(storeObj.Address1, upperLowerCase)));
                dataSource.Add(isBidPro ? "Company_Address_2" : "Store_Address2", CheckRemove(UpperLowerName(storeObj.Address2, upperLowerCase)));
                // Only the city is recased; state and zip are used as stored. Because the ", "
                // separator is always present, this line is never blank and never becomes the
                // marker.
                dataSource.Add(isBidPro ? "Company_Address_3" : "Store_Address3", CheckRemove(UpperLowerName(storeObj.City, upperLowerCase) + ", " + storeObj.State + " " + storeObj.Zip));
                // The fax part is appended only for a non-empty fax, e.g. "Telephone: 555-0100
                // Fax: 555-0101".
                dataSource.Add(isBidPro ? "Company_Telephone" : "Store_Tele", "Telephone: " + storeObj.Telephone + (storeObj.Fax.Length > 0 ? " Fax: " + storeObj.Fax : ""));
            }
            else
            {
                dataSource.Add(isBidPro ? "Company_Address_1" : "Store_Address1", CheckRemove(UpperLowerName(SystemConfiguration.CommonSettings.Address1, upperLowerCase)));
                dataSource.Add(isBidPro ? "Company_Address_2" : "Store_Address2", CheckRemove(UpperLowerName(SystemConfiguration.CommonSettings.Address2, upperLowerCase)));
                dataSource.Add(isBidPro ? "Company_Address_3" : "Store_Address3", CheckRemove(UpperLowerName(SystemConfiguration.CommonSettings.CityStateZip, upperLowerCase)));
                // PhoneFax is used exactly as configured, with no recasing and no remove marker.
                dataSource.Add(isBidPro ? "Company_Telephone" : "Store_Tele", SystemConfiguration.CommonSettings.PhoneFax);
            }
        }

        /// <summary>
        /// Searches the whole element tree for the first table. With no table, First throws and the
        /// catch returns null, as it also does when there is no document.
        /// </summary>
        protected Table GetFirstTable()
        {
            Table t = null;

            try
            {
                if (TemplateDocument != null)
                {
                    t = (Table) TemplateDocument.GetChildElements(true, ElementType.Table)
                        .First();
                }
            }
            catch (Exception)
            {
                t = null;
            }

            return t;
        }

        /// <summary>
        /// Resets LineFields and fills it only when the first table has exactly two rows, taking
        /// names from the second row. Each cell's trimmed text loses its first and last character,
        /// so a cell reading «Line_Qty» yields Line_Qty. Any other table leaves the list empty.
        /// </summary>
        protected void GetTableFields()
        {
            LineFields = new List<string>();

            if (TemplateDocument != null)
            {
                Table table = GetFirstTable();

                if (table != null && table.Rows.Count == 2)
                {
                    string text;

                    foreach (TableCell cell in table.Rows[1].Cells)
                    {
                        text = cell.Content.ToString().Trim();
                        text = text.Substring(1, text.Length - 2);

                        LineFields.Add(text);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the first table found anywhere in the document. With no table or no document,
        /// nothing changes.
        /// </summary>
        protected void DeleteFirstTable()
        {
            try
            {
                if(TemplateDocument != null)
                {
                    ((Table) TemplateDocument.GetChildElements(true, ElementType.Table)
                        .First()).Content.Delete();
                }
            }
            catch (Exception)
            {
                // continue silently
            }
        }

        /// <summary>
        /// Removes the row at index 1, which in a two-row template is the field row read by
        /// GetTableFields. A table with fewer rows stays as it is, because the exception is caught.
        /// </summary>
        protected void DeleteFirstRow(Table table)
        {
            try
            {
                if (table != null)
                {
                    table.Rows.RemoveAt(1);
                }
            }
            catch (Exception)
            {
                // continue silently
            }
        }

        /// <summary>
        /// Appends one row with a cell per CellData, in list order. Each cell is vertically centred
        /// and holds a paragraph in LineFormat with that entry's alignment. The number of cells
        /// follows values, not LineFields.
        /// </summary>
        protected void AddRow(Table table, List<CellData> values)
        {
            try
            {
                if(TemplateDocument != null && table != null)
                {
                    var tr = new TableRow(TemplateDocument);
                    TableCell tc;
                    Paragraph p;

                    foreach(var cell in values)
                    {
                        tc = new TableCell(TemplateDocument);
                        tc.CellFormat.VerticalAlignment = VerticalAlignment.Middle;
                        tr.Cells.Add(tc);
                        p = new Paragraph(TemplateDocument);
                        p.ParagraphFormat.Alignment = cell.Alignment;
                        p.Content.Start.Insert(cell.Data, LineFormat);
                        tc.Blocks.Add(p);
                    }

                    table.Rows.Add(tr);
                }
            }
            catch (Exception)
            {
                // continue silently
            }
        }

        /// <summary>
        /// Appends a single cell spanning all LineFields columns, with the note left-aligned in
        /// NoteFormat and given more padding than the attachment row.
        /// </summary>
        protected void AddNoteRow(Table table, string note)
        {
            try
            {
                if(TemplateDocument != null && table != null)
                {
                    var tr = new TableRow(TemplateDocument);

                    TableCell tc = new TableCell(TemplateDocument);
                    tc.ColumnSpan = LineFields.Count;
                    tc.CellFormat.VerticalAlignment = VerticalAlignment.Middle;
                    tc.CellFormat.Padding = new Padding(3, 8, 3, 8);
                    tr.Cells.Add(tc);

                    Paragraph p = new Paragraph(TemplateDocument);
                    p.ParagraphFormat.Alignment = HorizontalAlignment.Left;
                    p.Content.Start.Insert(note, NoteFormat);
                    tc.Blocks.Add(p);

                    table.Rows.Add(tr);
                }
            }
            catch(Exception)
            {
                // continue silently
            }
        }

        /// <summary>
        /// Adds a row only for an attachment that is a local file, exists on disk, and is not a web
        /// link, and only when paperless mode is off. The image is inlined at a fixed 400 by 400
        /// size in the library's units, centred in one cell spanning all columns.
        /// </summary>
        protected void AddAttachmentRow(Table table, Zenlavo.Model.Common.Attachments.Attachment attachment)
        {
            try
            {
                if(TemplateDocument != null && table != null && !attachment.IsWebLink && !SystemConfiguration.CommonSettings.UsePaperless && File.Exists(attachment.Path))
                {
                    var tr = new TableRow(TemplateDocument);

                    TableCell tc = new TableCell(TemplateDocument);
                    tc.ColumnSpan = LineFields.Count;
                    tc.CellFormat.VerticalAlignment = VerticalAlignment.Middle;
                    tc.CellFormat.Padding = new Padding(1, 1, 1, 1);
                    tr.Cells.Add(tc);

                    Paragraph p = new Paragraph(TemplateDocument);
                    p.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                    p.Inlines.Add(new SautinSoft.Document.Drawing.Picture(TemplateDocument, SautinSoft.Document.Drawing.Layout.Inline(new SautinSoft.Document.Drawing.Size(400, 400)), attachment.Path));
                    tc.Blocks.Add(p);

                    table.Rows.Add(tr);
                }
            }
            catch(Exception)
            {
                // continue silently
            }
        }

        #endregion
    }

    /// <summary>
    /// Pairs cell text with an alignment chosen from the column name. Line_Price and Line_Total
    /// align right, Line_Qty and Line_Product_Code are centred, and any other column aligns left.
    /// </summary>
    public class CellData
    {
        public CellData(string column, string data)
        {
            Data = data;
            Alignment = HorizontalAlignment.Left;

            if (column == "Line_Price" || column == "Line_Total")
            {
                Alignment = HorizontalAlignment.Right;
            }
            else if (column == "Line_Qty" || column == "Line_Product_Code")
            {
                Alignment = HorizontalAlignment.Center;
            }
        }

        public string Data { get; private set; }

        public HorizontalAlignment Alignment { get; private set; }
    }
}
