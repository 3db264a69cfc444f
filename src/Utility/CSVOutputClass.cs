/*
 * Builds delimited text in memory, one record at a time. Callers add each field with AddColumn or
 * AddDateColumn and then call WriteRec. On the first record, WriteRec first writes a header line
 * built from the headers given during that record. Header capture stops after that first WriteRec,
 * so later records are expected to add the same columns in the same order. ResetCSV clears the
 * header and pending fields but keeps the text already built, so a fresh header line follows the
 * existing output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Newtonsoft.Json;

using Zenlavo.Model.Types;

namespace Zenlavo.Utility
{
    public class CSVOutputClass
    {
        /// <summary>
        /// Quoted header texts keyed by _order, so the keys 0 to _order-1 give the column order
        /// that WriteRec reads back.
        /// </summary>
        SortedList<int, string> _headerStrings = new SortedList<int, string>();
        List<string> _columnStrings = new List<string>();
        bool _headerHandled;
        private string _columnSeparator = "";
        private string _recordSeparator = "";
        
        private int _order;

        private StringBuilder sb = new StringBuilder(100000);
        [JsonProperty]
        public string CSVString
        {
            get
            {
                return sb.ToString();
            }
        }

        

        public CSVOutputClass(string ColumnSeparator, string RecordSeparator)
        {
            _columnSeparator = ColumnSeparator;
            _recordSeparator = RecordSeparator;
        }
        [JsonConstructor]
        public CSVOutputClass()
        {
            _columnSeparator = ",";
            _recordSeparator = Environment.NewLine;
        }
        public void AddColumn(string inHeader, object inData)
        {
            // A null value becomes an empty string, so it is written as a quoted empty field.
            if (inData == null) { inData = ""; }
            if (!_headerHandled)
            {
                // Only calls made before the first WriteRec reach here. The header is wrapped in
                // quotes with each inner quote doubled, so Size "L" is stored as "Size ""L""".
                _headerStrings.Add(_order, "\"" + inHeader.Replace("\"", "\"\"") + "\"");
                _order++;
            }

            if (inData is string)
            {
                _columnStrings.Add("\"" + ((string)inData).Replace("\"", "\"\"") + "\"");
            }
            else if (inData is Date)
            {
                if (inData != null)
                {
                    _columnStrings.Add(((Date)inData).ToString());
                }
                else
                {
                    _columnStrings.Add("");
                }
            }
            else if (inData is double)
            {
                _columnStrings.Add(((double)inData).ToString());
            }
            else if (inData is int)
            {
                _columnStrings.Add(((int)inData).ToString());
            }
            else if (inData is byte)
            {
                _columnStrings.Add(((byte)inData).ToString());
            }
            else if (inData is bool)
            {
                // Booleans are written unquoted as 1 or 0.
                if ((bool)inData) { _columnStrings.Add("1"); } else { _columnStrings.Add("0"); }
            }
            else if (inData is short)
            {
                _columnStrings.Add(((short)inData).ToString());
            }
        }
        public void AddDateColumn(string header, Date date)
        {
            if (date == null)
            {
                AddColumn(header, "");
            }
            else
            {
                // The date is passed as a string, so it comes out quoted, unlike a Date given
                // straight to AddColumn, which is written bare. A null date gives an empty quoted
                // field.
                AddColumn(header, date.ToString());
            }
        }
        public void WriteRec()
        {
            if (!_headerHandled)
            {
                string s1 = "";
                string separator = "";
                for (int x1 = 0; x1 < _order; x1++)
                {
                    s1 = s1 + separator + _headerStrings[x1];
                    separator = _columnSeparator;
                }
                sb.Append(s1 + _recordSeparator);
                _headerHandled = true;
            }

            // Example: after AddColumn("Name", "a") and AddColumn("Qty", 3), the first call writes
            // "Name","Qty" and then "a",3, each line ended by the record separator.
            sb.Append(string.Join(_columnSeparator, _columnStrings) + _recordSeparator);

            // Clearing the pending fields lets the next record start empty. _headerHandled stays
            // true, so no further header lines are written until ResetCSV.
            _columnStrings.Clear();
        }
        public void ResetCSV()
        {
            _headerHandled = false;
            _columnStrings.Clear();
            _headerStrings.Clear();
            _order = 0;
        }
        public void SaveCSV(string inBaseName, bool addTimeStamp = false)
        {

        }
    }
}
