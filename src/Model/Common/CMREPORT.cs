/*
 * Maps one row of the CMREPORT table to an object and moves it between memory and SQL Server. Rows
 * are read through BASE_QUERY, whose column order Init follows by ordinal, and Init fills each
 * public property and a private underscore field with the same value. The fields keep the values
 * as last loaded while callers edit the properties. Save compares the two and sends only changed
 * columns in an UPDATE guarded by LastChangedDateTime, or every writable column in an INSERT.
 * After each successful write, and whenever Refresh is called, the row is read back so properties
 * and fields agree again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one contact-management report definition row, keyed by ReportID.
    /// </summary>
    public class CMREPORT : AbstractModel
    {
        /// <summary>
        /// One logger for every instance, named after the class's full type name. Each catch block
        /// in Save, Refresh, Query and Delete writes the caught exception here before turning it
        /// into a result or a default return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMREPORT).FullName);

        /// <summary>
        /// Table name, which DefaultFriendlyName returns. The SQL text in Save, Delete and
        /// BASE_QUERY spells [dbo].[CMREPORT] out literally, so changing this value alone does not
        /// change which table those statements touch.
        /// </summary>
        public static readonly string TABLE = "CMREPORT";
        /// <summary>
        /// Column names for the table. The statements in this class write every name inline instead
        /// of building it from these constants. A rename therefore has to be made in both places,
        /// including the @-parameter names that Save binds.
        /// </summary>
        public static readonly string CN_ReportID = "ReportID";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Title = "Title";
        public static readonly string CN_HeaderNotes = "HeaderNotes";
        public static readonly string CN_Attention = "Attention";
        public static readonly string CN_Salutation = "Salutation";
        public static readonly string CN_Regarding = "Regarding";
        public static readonly string CN_Closing = "Closing";
        public static readonly string CN_SentBy = "SentBy";
        public static readonly string CN_SentByTitle = "SentByTitle";
        public static readonly string CN_PSNotes = "PSNotes";
        public static readonly string CN_CC = "CC";
        public static readonly string CN_Content = "Content";
        public static readonly string CN_HeaderCheck1 = "HeaderCheck1";
        public static readonly string CN_HeaderCheck2 = "HeaderCheck2";
        public static readonly string CN_HeaderCheck3 = "HeaderCheck3";
        public static readonly string CN_HeaderCheck4 = "HeaderCheck4";
        public static readonly string CN_HeaderCheck5 = "HeaderCheck5";
        public static readonly string CN_HeaderCheck6 = "HeaderCheck6";
        public static readonly string CN_HeaderCheck7 = "HeaderCheck7";
        public static readonly string CN_HeaderCheck8 = "HeaderCheck8";
        public static readonly string CN_HeaderCheck9 = "HeaderCheck9";
        public static readonly string CN_HeaderCheck10 = "HeaderCheck10";
        public static readonly string CN_HeaderCheck11 = "HeaderCheck11";
        public static readonly string CN_HeaderCheck12 = "HeaderCheck12";
        public static readonly string CN_HeaderCheck13 = "HeaderCheck13";
        public static readonly string CN_HeaderCheck14 = "HeaderCheck14";
        public static readonly string CN_HeaderCheck15 = "HeaderCheck15";
        public static readonly string CN_HeaderCheck16 = "HeaderCheck16";
        public static readonly string CN_HeaderCheck17 = "HeaderCheck17";
        public static readonly string CN_HeaderCheck18 = "HeaderCheck18";
        public static readonly string CN_HeaderCheck19 = "HeaderCheck19";
        public static readonly string CN_HeaderCheck20 = "HeaderCheck20";
        public static readonly string CN_FooterCheck1 = "FooterCheck1";
        public static readonly string CN_FooterCheck2 = "FooterCheck2";
        public static readonly string CN_FooterCheck3 = "FooterCheck3";
        public static readonly string CN_FooterCheck4 = "FooterCheck4";
        public static readonly string CN_FooterCheck5 = "FooterCheck5";
        public static readonly string CN_FooterCheck6 = "FooterCheck6";
        public static readonly string CN_FooterCheck7 = "FooterCheck7";
        public static readonly string CN_FooterCheck8 = "FooterCheck8";
        public static readonly string CN_FooterCheck9 = "FooterCheck9";
        public static readonly string CN_FooterCheck10 = "FooterCheck10";
        public static readonly string CN_FooterCheck11 = "FooterCheck11";
        public static readonly string CN_FooterCheck12 = "FooterCheck12";
        public static readonly string CN_FooterCheck13 = "FooterCheck13";
        public static readonly string CN_FooterCheck14 = "FooterCheck14";
        public static readonly string CN_FooterCheck15 = "FooterCheck15";
        public static readonly string CN_FooterCheck16 = "FooterCheck16";
        public static readonly string CN_FooterCheck17 = "FooterCheck17";
        public static readonly string CN_FooterCheck18 = "FooterCheck18";
        public static readonly string CN_FooterCheck19 = "FooterCheck19";
        public static readonly string CN_FooterCheck20 = "FooterCheck20";
        public static readonly string CN_Date1 = "Date1";
        public static readonly string CN_Date2 = "Date2";
        public static readonly string CN_Date3 = "Date3";
        public static readonly string CN_Date4 = "Date4";
        public static readonly string CN_Date5 = "Date5";
        public static readonly string CN_Format = "Format";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed to SqlHelper.AddWithValue as the VarChar parameter size for the matching
        /// string column, in both the UPDATE and the INSERT path of Save. For example, EditedBy is
        /// bound with size 100 and Title with size 50. DateEdited, Type, Date1 to Date5 and Format
        /// have no entry because they are bound without a size.
        /// </summary>
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int DESCRIPTION_SIZE = 100;
        public static readonly int TITLE_SIZE = 50;
        public static readonly int HEADERNOTES_SIZE = 255;
        public static readonly int ATTENTION_SIZE = 50;
        public static readonly int SALUTATION_SIZE = 50;
        public static readonly int REGARDING_SIZE = 50;
        public static readonly int CLOSING_SIZE = 50;
        public static readonly int SENTBY_SIZE = 100;
        public static readonly int SENTBYTITLE_SIZE = 100;
        public static readonly int PSNOTES_SIZE = 255;
        public static readonly int CC_SIZE = 50;
        public static readonly int CONTENT_SIZE = 50;
        public static readonly int HEADERCHECK1_SIZE = 50;
        public static readonly int HEADERCHECK2_SIZE = 50;
        public static readonly int HEADERCHECK3_SIZE = 50;
        public static readonly int HEADERCHECK4_SIZE = 50;
        public static readonly int HEADERCHECK5_SIZE = 50;
        public static readonly int HEADERCHECK6_SIZE = 50;
        public static readonly int HEADERCHECK7_SIZE = 50;
        public static readonly int HEADERCHECK8_SIZE = 50;
        public static readonly int HEADERCHECK9_SIZE = 50;
        public static readonly int HEADERCHECK10_SIZE = 50;
        public static readonly int HEADERCHECK11_SIZE = 50;
        public static readonly int HEADERCHECK12_SIZE = 50;
        public static readonly int HEADERCHECK13_SIZE = 50;
        public static readonly int HEADERCHECK14_SIZE = 50;
        public static readonly int HEADERCHECK15_SIZE = 50;
        public static readonly int HEADERCHECK16_SIZE = 50;
        public static readonly int HEADERCHECK17_SIZE = 50;
        public static readonly int HEADERCHECK18_SIZE = 50;
        public static readonly int HEADERCHECK19_SIZE = 50;
        public static readonly int HEADERCHECK20_SIZE = 50;
        public static readonly int FOOTERCHECK1_SIZE = 50;
        public static readonly int FOOTERCHECK2_SIZE = 50;
        public static readonly int FOOTERCHECK3_SIZE = 50;
        public static readonly int FOOTERCHECK4_SIZE = 50;
        public static readonly int FOOTERCHECK5_SIZE = 50;
        public static readonly int FOOTERCHECK6_SIZE = 50;
        public static readonly int FOOTERCHECK7_SIZE = 50;
        public static readonly int FOOTERCHECK8_SIZE = 50;
        public static readonly int FOOTERCHECK9_SIZE = 50;
        public static readonly int FOOTERCHECK10_SIZE = 50;
        public static readonly int FOOTERCHECK11_SIZE = 50;
        public static readonly int FOOTERCHECK12_SIZE = 50;
        public static readonly int FOOTERCHECK13_SIZE = 50;
        public static readonly int FOOTERCHECK14_SIZE = 50;
        public static readonly int FOOTERCHECK15_SIZE = 50;
        public static readonly int FOOTERCHECK16_SIZE = 50;
        public static readonly int FOOTERCHECK17_SIZE = 50;
        public static readonly int FOOTERCHECK18_SIZE = 50;
        public static readonly int FOOTERCHECK19_SIZE = 50;
        public static readonly int FOOTERCHECK20_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Each underscore field holds its column's value as last loaded, or as set by the
        /// constructor. It is separate from the public auto-property of the same name. The
        /// constructor and Init assign both together, and Save treats any property that differs
        /// from its field as changed. Apart from those two, only Delete writes these fields, and it
        /// clears just the key and the audit ones.
        /// </summary>
        private int _reportID;
        private Date _dateEdited;
        private string _editedBy;
        private int _type;
        private string _description;
        private string _title;
        private string _headerNotes;
        private string _attention;
        private string _salutation;
        private string _regarding;
        private string _closing;
        private string _sentBy;
        private string _sentByTitle;
        private string _pSNotes;
        private string _cC;
        private string _content;
        private string _headerCheck1;
        private string _headerCheck2;
        private string _headerCheck3;
        private string _headerCheck4;
        private string _headerCheck5;
        private string _headerCheck6;
        private string _headerCheck7;
        private string _headerCheck8;
        private string _headerCheck9;
        private string _headerCheck10;
        private string _headerCheck11;
        private string _headerCheck12;
        private string _headerCheck13;
        private string _headerCheck14;
        private string _headerCheck15;
        private string _headerCheck16;
        private string _headerCheck17;
        private string _headerCheck18;
        private string _headerCheck19;
        private string _headerCheck20;
        private string _footerCheck1;
        private string _footerCheck2;
        private string _footerCheck3;
        private string _footerCheck4;
        private string _footerCheck5;
        private string _footerCheck6;
        private string _footerCheck7;
        private string _footerCheck8;
        private string _footerCheck9;
        private string _footerCheck10;
        private string _footerCheck11;
        private string _footerCheck12;
        private string _footerCheck13;
        private string _footerCheck14;
        private string _footerCheck15;
        private string _footerCheck16;
        private string _footerCheck17;
        private string _footerCheck18;
        private string _footerCheck19;
        private string _footerCheck20;
        private Date _date1;
        private Date _date2;
        private Date _date3;
        private Date _date4;
        private Date _date5;
        /// <summary>
        /// Snapshot of Format, the only bool column. Init fills it from a stored byte.
        /// </summary>
        private bool _format;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Produces a new, unsaved object. The key is 0, so ExistsInDatabase is false and the first
        /// Save inserts. Each field gets the same default as its property, so nothing counts as
        /// changed until a caller assigns a property. AddOnInit(true) runs last, after every
        /// default is in place.
        /// </summary>
        public CMREPORT()
        {
            // The chained assignment stores the value in the field first and then assigns that
            // same value to the property. Every line below follows this pattern.
            ReportID = _reportID = 0;
            DateEdited = _dateEdited = null;
            // Strings start as empty strings, not null. An untouched text property is therefore
            // bound on insert from "" through EvalSqlString, never from null.
            EditedBy = _editedBy = "";
            Type = _type = 0;
            Description = _description = "";
            Title = _title = "";
            HeaderNotes = _headerNotes = "";
            Attention = _attention = "";
            Salutation = _salutation = "";
            Regarding = _regarding = "";
            Closing = _closing = "";
            SentBy = _sentBy = "";
            SentByTitle = _sentByTitle = "";
            PSNotes = _pSNotes = "";
            CC = _cC = "";
            Content = _content = "";
            HeaderCheck1 = _headerCheck1 = "";
            HeaderCheck2 = _headerCheck2 = "";
            HeaderCheck3 = _headerCheck3 = "";
            HeaderCheck4 = _headerCheck4 = "";
            HeaderCheck5 = _headerCheck5 = "";
            HeaderCheck6 = _headerCheck6 = "";
            HeaderCheck7 = _headerCheck7 = "";
            HeaderCheck8 = _headerCheck8 = "";
            HeaderCheck9 = _headerCheck9 = "";
            HeaderCheck10 = _headerCheck10 = "";
            HeaderCheck11 = _headerCheck11 = "";
            HeaderCheck12 = _headerCheck12 = "";
            HeaderCheck13 = _headerCheck13 = "";
            HeaderCheck14 = _headerCheck14 = "";
            HeaderCheck15 = _headerCheck15 = "";
            HeaderCheck16 = _headerCheck16 = "";
            HeaderCheck17 = _headerCheck17 = "";
            HeaderCheck18 = _headerCheck18 = "";
            HeaderCheck19 = _headerCheck19 = "";
            HeaderCheck20 = _headerCheck20 = "";
            FooterCheck1 = _footerCheck1 = "";
            FooterCheck2 = _footerCheck2 = "";
            FooterCheck3 = _footerCheck3 = "";
            FooterCheck4 = _footerCheck4 = "";
            FooterCheck5 = _footerCheck5 = "";
            FooterCheck6 = _footerCheck6 = "";
            FooterCheck7 = _footerCheck7 = "";
            FooterCheck8 = _footerCheck8 = "";
            FooterCheck9 = _footerCheck9 = "";
            FooterCheck10 = _footerCheck10 = "";
            FooterCheck11 = _footerCheck11 = "";
            FooterCheck12 = _footerCheck12 = "";
            FooterCheck13 = _footerCheck13 = "";
            FooterCheck14 = _footerCheck14 = "";
            FooterCheck15 = _footerCheck15 = "";
            FooterCheck16 = _footerCheck16 = "";
            FooterCheck17 = _footerCheck17 = "";
            FooterCheck18 = _footerCheck18 = "";
            FooterCheck19 = _footerCheck19 = "";
            FooterCheck20 = _footerCheck20 = "";
            Date1 = _date1 = null;
            Date2 = _date2 = null;
            Date3 = _date3 = null;
            Date4 = _date4 = null;
            Date5 = _date5 = null;
            Format = _format = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row. this() runs first, so the defaults and
        /// AddOnInit(true) happen before Init overwrites every column, and AddOnInit(false) follows
        /// Init. The reader must already be positioned on a row by Read, as Query and Refresh do
        /// before calling in. The constructor is internal, so only code in the same assembly builds
        /// objects from a reader.
        /// </summary>
        internal CMREPORT(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into the object by ordinal, setting each property and its
        /// snapshot field to the same value. Right after Init, no property counts as changed for
        /// Save. Init runs both when an object is first built and from Refresh, where it overwrites
        /// any edits made since the last load.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key. Once it is nonzero, ExistsInDatabase turns true and Save will
            // update this row instead of inserting one.
            ReportID = _reportID = rs.GetInt32(0);
            // DateEdited is read as text and parsed by Date.DateFromString, so the column must
            // come back as a string; Date1 to Date5 are read the same way. SqlDataReader.GetString
            // throws on a NULL value. A NULL here, or in any text column below, stops the load
            // partway with an exception that Query or Refresh catches and logs.
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(1));
            // Every text column passes through Utilities.EvalStringIgnoreTab before it is stored
            // in both property and field. The snapshot therefore holds the processed value, and an
            // unedited property compares equal to it in Save.
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Type is read with GetInt32, which does not convert between integer widths. The
            // column must therefore be a SQL int, or the read throws InvalidCastException.
            Type = _type = rs.GetInt32(3);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Title = _title = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            HeaderNotes = _headerNotes = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Attention = _attention = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Salutation = _salutation = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Regarding = _regarding = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Closing = _closing = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            SentBy = _sentBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            SentByTitle = _sentByTitle = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            PSNotes = _pSNotes = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            CC = _cC = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Content = _content = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            // HeaderCheck1 sits at ordinal 16, so HeaderCheckN is at 15+N and HeaderCheck20 is at
            // 35. FooterCheckN follows at 35+N, giving 36 for FooterCheck1 and 55 for
            // FooterCheck20.
            HeaderCheck1 = _headerCheck1 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            HeaderCheck2 = _headerCheck2 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            HeaderCheck3 = _headerCheck3 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            HeaderCheck4 = _headerCheck4 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            HeaderCheck5 = _headerCheck5 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            HeaderCheck6 = _headerCheck6 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            HeaderCheck7 = _headerCheck7 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            HeaderCheck8 = _headerCheck8 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            HeaderCheck9 = _headerCheck9 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            HeaderCheck10 = _headerCheck10 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            HeaderCheck11 = _headerCheck11 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            HeaderCheck12 = _headerCheck12 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            HeaderCheck13 = _headerCheck13 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            HeaderCheck14 = _headerCheck14 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            HeaderCheck15 = _headerCheck15 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            HeaderCheck16 = _headerCheck16 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            HeaderCheck17 = _headerCheck17 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            HeaderCheck18 = _headerCheck18 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            HeaderCheck19 = _headerCheck19 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            HeaderCheck20 = _headerCheck20 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            FooterCheck1 = _footerCheck1 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            FooterCheck2 = _footerCheck2 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            FooterCheck3 = _footerCheck3 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            FooterCheck4 = _footerCheck4 = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            FooterCheck5 = _footerCheck5 = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            FooterCheck6 = _footerCheck6 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            FooterCheck7 = _footerCheck7 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            FooterCheck8 = _footerCheck8 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            FooterCheck9 = _footerCheck9 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            FooterCheck10 = _footerCheck10 = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            FooterCheck11 = _footerCheck11 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            FooterCheck12 = _footerCheck12 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            FooterCheck13 = _footerCheck13 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            FooterCheck14 = _footerCheck14 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            FooterCheck15 = _footerCheck15 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            FooterCheck16 = _footerCheck16 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            FooterCheck17 = _footerCheck17 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            FooterCheck18 = _footerCheck18 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            FooterCheck19 = _footerCheck19 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            FooterCheck20 = _footerCheck20 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            // DateN is at ordinal 55+N, so Date1 is 56 and Date5 is 60. Each is parsed from text
            // like DateEdited.
            Date1 = _date1 = Date.DateFromString(rs.GetString(56));
            Date2 = _date2 = Date.DateFromString(rs.GetString(57));
            Date3 = _date3 = Date.DateFromString(rs.GetString(58));
            Date4 = _date4 = Date.DateFromString(rs.GetString(59));
            Date5 = _date5 = Date.DateFromString(rs.GetString(60));
            // Format is read with GetByte, so the column has to hold a single byte such as a SQL
            // tinyint. The byte is then handed to Utilities.ConvertType for bool, with false as
            // its second argument.
            Format = _format = Utilities.ConvertType<bool>(rs.GetByte(61), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            // The two audit timestamps go through SqlHelper.GetNullableDate into DateTime?
            // properties. The LastChangedDateTime loaded here is what Save later puts in the WHERE
            // clause of its UPDATE.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 63);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(64));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 65);
        }

        /// <summary>
        /// The setter is internal. In this class ReportID changes in Init, after a successful
        /// insert in Save, and when Delete resets it to 0.
        /// </summary>
        public int ReportID { get; internal set; }
        /// <summary>
        /// These are plain auto-properties with no change tracking of their own; Save finds edits
        /// by comparing each one with its underscore field. Setting a property back to its loaded
        /// value therefore makes it unchanged again, and Save leaves that column out.
        /// </summary>
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        public int Type { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public string HeaderNotes { get; set; }
        public string Attention { get; set; }
        public string Salutation { get; set; }
        public string Regarding { get; set; }
        public string Closing { get; set; }
        public string SentBy { get; set; }
        public string SentByTitle { get; set; }
        public string PSNotes { get; set; }
        public string CC { get; set; }
        public string Content { get; set; }
        public string HeaderCheck1 { get; set; }
        public string HeaderCheck2 { get; set; }
        public string HeaderCheck3 { get; set; }
        public string HeaderCheck4 { get; set; }
        public string HeaderCheck5 { get; set; }
        public string HeaderCheck6 { get; set; }
        public string HeaderCheck7 { get; set; }
        public string HeaderCheck8 { get; set; }
        public string HeaderCheck9 { get; set; }
        public string HeaderCheck10 { get; set; }
        public string HeaderCheck11 { get; set; }
        public string HeaderCheck12 { get; set; }
        public string HeaderCheck13 { get; set; }
        public string HeaderCheck14 { get; set; }
        public string HeaderCheck15 { get; set; }
        public string HeaderCheck16 { get; set; }
        public string HeaderCheck17 { get; set; }
        public string HeaderCheck18 { get; set; }
        public string HeaderCheck19 { get; set; }
        public string HeaderCheck20 { get; set; }
        public string FooterCheck1 { get; set; }
        public string FooterCheck2 { get; set; }
        public string FooterCheck3 { get; set; }
        public string FooterCheck4 { get; set; }
        public string FooterCheck5 { get; set; }
        public string FooterCheck6 { get; set; }
        public string FooterCheck7 { get; set; }
        public string FooterCheck8 { get; set; }
        public string FooterCheck9 { get; set; }
        public string FooterCheck10 { get; set; }
        public string FooterCheck11 { get; set; }
        public string FooterCheck12 { get; set; }
        public string FooterCheck13 { get; set; }
        public string FooterCheck14 { get; set; }
        public string FooterCheck15 { get; set; }
        public string FooterCheck16 { get; set; }
        public string FooterCheck17 { get; set; }
        public string FooterCheck18 { get; set; }
        public string FooterCheck19 { get; set; }
        public string FooterCheck20 { get; set; }
        public Date Date1 { get; set; }
        public Date Date2 { get; set; }
        public Date Date3 { get; set; }
        public Date Date4 { get; set; }
        public Date Date5 { get; set; }
        public bool Format { get; set; }
        /// <summary>
        /// The audit properties have internal setters, and Save never binds them. Apart from the
        /// constructor defaults and Delete's reset, their values come from the database through
        /// Init, for example when Refresh reloads the row after a write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Key 0 is the only marker of an unsaved object. The constructor and Delete set it, and a
        /// successful insert replaces it with the identity the database returns. Save picks UPDATE
        /// or INSERT from this, so setting ReportID to a nonzero value from inside the assembly
        /// makes Save issue an UPDATE against that key.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return ReportID != 0; }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase. It is true for a new object and again after a
        /// successful Delete.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "42" for key 42, or "0" before the object has been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return ReportID + ""; }
        }

        /// <summary>
        /// The table name, the same for every instance.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation recorded in the response is fixed here from whether the key is
            // nonzero, before PreSave runs.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command exists for the whole save and is disposed on leaving the block. That
                // includes the case where an exception jumps to the catch below, and the case
                // where no statement is sent at all.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so whatever it changes on the object is what
                    // the validator and the statement then see.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // The validator is told the operation chosen above, Update or Insert, and
                        // its result replaces ores.Validation. With skipValidation true, the
                        // validator is not called.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When the response reports an error at this point, nothing is written and
                    // PostSave is not called. The caller sees the error through the returned list.
                    if (!ores.IsError)
                    {
                        // res stays null when an update finds no changed column. That skips both
                        // the "Save" result and the reload below.
                        SqlResponse res = null;
                        // The same key test used when ores was created above. It picks the
                        // statement: UPDATE of changed columns, or INSERT of all of them.
                        if (ExistsInDatabase)
                        {
                            // set collects ",[Column]=@Column" pieces for changed columns. Each
                            // piece adds its parameter to cmd at the same moment, so every
                            // parameter on the command is one the SQL names.
                            string set = "";
                            // DateEdited and Date1 to Date5 are compared with the Date type's !=
                            // operator against their loaded snapshots, and are bound without a
                            // size.
                            if (DateEdited != _dateEdited) { set += ",[DateEdited]=@DateEdited"; SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited); }
                            // String properties use C# value equality. If "abc" is typed again
                            // over a loaded "abc", the column is not sent; any other difference,
                            // including "" versus a loaded value, adds it to set.
                            if (EditedBy != _editedBy) { set += ",[EditedBy]=@EditedBy"; SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy)); }
                            // Type and Format are bound through the AddWithValue overload without
                            // a type or size, leaving the parameter type to SqlHelper.
                            if (Type != _type) { set += ",[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", Type); }
                            if (Description != _description) { set += ",[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); }
                            if (Title != _title) { set += ",[Title]=@Title"; SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, TITLE_SIZE, EvalSqlString(false, true, Title)); }
                            if (HeaderNotes != _headerNotes) { set += ",[HeaderNotes]=@HeaderNotes"; SqlHelper.AddWithValue(cmd, "@HeaderNotes", SqlDbType.VarChar, HEADERNOTES_SIZE, EvalSqlString(false, true, HeaderNotes)); }
                            if (Attention != _attention) { set += ",[Attention]=@Attention"; SqlHelper.AddWithValue(cmd, "@Attention", SqlDbType.VarChar, ATTENTION_SIZE, EvalSqlString(false, true, Attention)); }
                            if (Salutation != _salutation) { set += ",[Salutation]=@Salutation"; SqlHelper.AddWithValue(cmd, "@Salutation", SqlDbType.VarChar, SALUTATION_SIZE, EvalSqlString(false, true, Salutation)); }
                            if (Regarding != _regarding) { set += ",[Regarding]=@Regarding"; SqlHelper.AddWithValue(cmd, "@Regarding", SqlDbType.VarChar, REGARDING_SIZE, EvalSqlString(false, true, Regarding)); }
                            if (Closing != _closing) { set += ",[Closing]=@Closing"; SqlHelper.AddWithValue(cmd, "@Closing", SqlDbType.VarChar, CLOSING_SIZE, EvalSqlString(false, true, Closing)); }
                            if (SentBy != _sentBy) { set += ",[SentBy]=@SentBy"; SqlHelper.AddWithValue(cmd, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, EvalSqlString(false, true, SentBy)); }
                            if (SentByTitle != _sentByTitle) { set += ",[SentByTitle]=@SentByTitle"; SqlHelper.AddWithValue(cmd, "@SentByTitle", SqlDbType.VarChar, SENTBYTITLE_SIZE, EvalSqlString(false, true, SentByTitle)); }
                            if (PSNotes != _pSNotes) { set += ",[PSNotes]=@PSNotes"; SqlHelper.AddWithValue(cmd, "@PSNotes", SqlDbType.VarChar, PSNOTES_SIZE, EvalSqlString(false, true, PSNotes)); }
                            if (CC != _cC) { set += ",[CC]=@CC"; SqlHelper.AddWithValue(cmd, "@CC", SqlDbType.VarChar, CC_SIZE, EvalSqlString(false, true, CC)); }
                            if (Content != _content) { set += ",[Content]=@Content"; SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, CONTENT_SIZE, EvalSqlString(false, true, Content)); }
                            if (HeaderCheck1 != _headerCheck1) { set += ",[HeaderCheck1]=@HeaderCheck1"; SqlHelper.AddWithValue(cmd, "@HeaderCheck1", SqlDbType.VarChar, HEADERCHECK1_SIZE, EvalSqlString(false, true, HeaderCheck1)); }
                            if (HeaderCheck2 != _headerCheck2) { set += ",[HeaderCheck2]=@HeaderCheck2"; SqlHelper.AddWithValue(cmd, "@HeaderCheck2", SqlDbType.VarChar, HEADERCHECK2_SIZE, EvalSqlString(false, true, HeaderCheck2)); }
                            if (HeaderCheck3 != _headerCheck3) { set += ",[HeaderCheck3]=@HeaderCheck3"; SqlHelper.AddWithValue(cmd, "@HeaderCheck3", SqlDbType.VarChar, HEADERCHECK3_SIZE, EvalSqlString(false, true, HeaderCheck3)); }
                            if (HeaderCheck4 != _headerCheck4) { set += ",[HeaderCheck4]=@HeaderCheck4"; SqlHelper.AddWithValue(cmd, "@HeaderCheck4", SqlDbType.VarChar, HEADERCHECK4_SIZE, EvalSqlString(false, true, HeaderCheck4)); }
                            if (HeaderCheck5 != _headerCheck5) { set += ",[HeaderCheck5]=@HeaderCheck5"; SqlHelper.AddWithValue(cmd, "@HeaderCheck5", SqlDbType.VarChar, HEADERCHECK5_SIZE, EvalSqlString(false, true, HeaderCheck5)); }
                            if (HeaderCheck6 != _headerCheck6) { set += ",[HeaderCheck6]=@HeaderCheck6"; SqlHelper.AddWithValue(cmd, "@HeaderCheck6", SqlDbType.VarChar, HEADERCHECK6_SIZE, EvalSqlString(false, true, HeaderCheck6)); }
                            if (HeaderCheck7 != _headerCheck7) { set += ",[HeaderCheck7]=@HeaderCheck7"; SqlHelper.AddWithValue(cmd, "@HeaderCheck7", SqlDbType.VarChar, HEADERCHECK7_SIZE, EvalSqlString(false, true, HeaderCheck7)); }
                            if (HeaderCheck8 != _headerCheck8) { set += ",[HeaderCheck8]=@HeaderCheck8"; SqlHelper.AddWithValue(cmd, "@HeaderCheck8", SqlDbType.VarChar, HEADERCHECK8_SIZE, EvalSqlString(false, true, HeaderCheck8)); }
                            if (HeaderCheck9 != _headerCheck9) { set += ",[HeaderCheck9]=@HeaderCheck9"; SqlHelper.AddWithValue(cmd, "@HeaderCheck9", SqlDbType.VarChar, HEADERCHECK9_SIZE, EvalSqlString(false, true, HeaderCheck9)); }
                            if (HeaderCheck10 != _headerCheck10) { set += ",[HeaderCheck10]=@HeaderCheck10"; SqlHelper.AddWithValue(cmd, "@HeaderCheck10", SqlDbType.VarChar, HEADERCHECK10_SIZE, EvalSqlString(false, true, HeaderCheck10)); }
                            if (HeaderCheck11 != _headerCheck11) { set += ",[HeaderCheck11]=@HeaderCheck11"; SqlHelper.AddWithValue(cmd, "@HeaderCheck11", SqlDbType.VarChar, HEADERCHECK11_SIZE, EvalSqlString(false, true, HeaderCheck11)); }
                            if (HeaderCheck12 != _headerCheck12) { set += ",[HeaderCheck12]=@HeaderCheck12"; SqlHelper.AddWithValue(cmd, "@HeaderCheck12", SqlDbType.VarChar, HEADERCHECK12_SIZE, EvalSqlString(false, true, HeaderCheck12)); }
                            if (HeaderCheck13 != _headerCheck13) { set += ",[HeaderCheck13]=@HeaderCheck13"; SqlHelper.AddWithValue(cmd, "@HeaderCheck13", SqlDbType.VarChar, HEADERCHECK13_SIZE, EvalSqlString(false, true, HeaderCheck13)); }
                            if (HeaderCheck14 != _headerCheck14) { set += ",[HeaderCheck14]=@HeaderCheck14"; SqlHelper.AddWithValue(cmd, "@HeaderCheck14", SqlDbType.VarChar, HEADERCHECK14_SIZE, EvalSqlString(false, true, HeaderCheck14)); }
                            if (HeaderCheck15 != _headerCheck15) { set += ",[HeaderCheck15]=@HeaderCheck15"; SqlHelper.AddWithValue(cmd, "@HeaderCheck15", SqlDbType.VarChar, HEADERCHECK15_SIZE, EvalSqlString(false, true, HeaderCheck15)); }
                            if (HeaderCheck16 != _headerCheck16) { set += ",[HeaderCheck16]=@HeaderCheck16"; SqlHelper.AddWithValue(cmd, "@HeaderCheck16", SqlDbType.VarChar, HEADERCHECK16_SIZE, EvalSqlString(false, true, HeaderCheck16)); }
                            if (HeaderCheck17 != _headerCheck17) { set += ",[HeaderCheck17]=@HeaderCheck17"; SqlHelper.AddWithValue(cmd, "@HeaderCheck17", SqlDbType.VarChar, HEADERCHECK17_SIZE, EvalSqlString(false, true, HeaderCheck17)); }
                            if (HeaderCheck18 != _headerCheck18) { set += ",[HeaderCheck18]=@HeaderCheck18"; SqlHelper.AddWithValue(cmd, "@HeaderCheck18", SqlDbType.VarChar, HEADERCHECK18_SIZE, EvalSqlString(false, true, HeaderCheck18)); }
                            if (HeaderCheck19 != _headerCheck19) { set += ",[HeaderCheck19]=@HeaderCheck19"; SqlHelper.AddWithValue(cmd, "@HeaderCheck19", SqlDbType.VarChar, HEADERCHECK19_SIZE, EvalSqlString(false, true, HeaderCheck19)); }
                            if (HeaderCheck20 != _headerCheck20) { set += ",[HeaderCheck20]=@HeaderCheck20"; SqlHelper.AddWithValue(cmd, "@HeaderCheck20", SqlDbType.VarChar, HEADERCHECK20_SIZE, EvalSqlString(false, true, HeaderCheck20)); }
                            if (FooterCheck1 != _footerCheck1) { set += ",[FooterCheck1]=@FooterCheck1"; SqlHelper.AddWithValue(cmd, "@FooterCheck1", SqlDbType.VarChar, FOOTERCHECK1_SIZE, EvalSqlString(false, true, FooterCheck1)); }
                            if (FooterCheck2 != _footerCheck2) { set += ",[FooterCheck2]=@FooterCheck2"; SqlHelper.AddWithValue(cmd, "@FooterCheck2", SqlDbType.VarChar, FOOTERCHECK2_SIZE, EvalSqlString(false, true, FooterCheck2)); }
                            if (FooterCheck3 != _footerCheck3) { set += ",[FooterCheck3]=@FooterCheck3"; SqlHelper.AddWithValue(cmd, "@FooterCheck3", SqlDbType.VarChar, FOOTERCHECK3_SIZE, EvalSqlString(false, true, FooterCheck3)); }
                            if (FooterCheck4 != _footerCheck4) { set += ",[FooterCheck4]=@FooterCheck4"; SqlHelper.AddWithValue(cmd, "@FooterCheck4", SqlDbType.VarChar, FOOTERCHECK4_SIZE, EvalSqlString(false, true, FooterCheck4)); }
                            if (FooterCheck5 != _footerCheck5) { set += ",[FooterCheck5]=@FooterCheck5"; SqlHelper.AddWithValue(cmd, "@FooterCheck5", SqlDbType.VarChar, FOOTERCHECK5_SIZE, EvalSqlString(false, true, FooterCheck5)); }
                            if (FooterCheck6 != _footerCheck6) { set += ",[FooterCheck6]=@FooterCheck6"; SqlHelper.AddWithValue(cmd, "@FooterCheck6", SqlDbType.VarChar, FOOTERCHECK6_SIZE, EvalSqlString(false, true, FooterCheck6)); }
                            if (FooterCheck7 != _footerCheck7) { set += ",[FooterCheck7]=@FooterCheck7"; SqlHelper.AddWithValue(cmd, "@FooterCheck7", SqlDbType.VarChar, FOOTERCHECK7_SIZE, EvalSqlString(false, true, FooterCheck7)); }
                            if (FooterCheck8 != _footerCheck8) { set += ",[FooterCheck8]=@FooterCheck8"; SqlHelper.AddWithValue(cmd, "@FooterCheck8", SqlDbType.VarChar, FOOTERCHECK8_SIZE, EvalSqlString(false, true, FooterCheck8)); }
                            if (FooterCheck9 != _footerCheck9) { set += ",[FooterCheck9]=@FooterCheck9"; SqlHelper.AddWithValue(cmd, "@FooterCheck9", SqlDbType.VarChar, FOOTERCHECK9_SIZE, EvalSqlString(false, true, FooterCheck9)); }
                            if (FooterCheck10 != _footerCheck10) { set += ",[FooterCheck10]=@FooterCheck10"; SqlHelper.AddWithValue(cmd, "@FooterCheck10", SqlDbType.VarChar, FOOTERCHECK10_SIZE, EvalSqlString(false, true, FooterCheck10)); }
                            if (FooterCheck11 != _footerCheck11) { set += ",[FooterCheck11]=@FooterCheck11"; SqlHelper.AddWithValue(cmd, "@FooterCheck11", SqlDbType.VarChar, FOOTERCHECK11_SIZE, EvalSqlString(false, true, FooterCheck11)); }
                            if (FooterCheck12 != _footerCheck12) { set += ",[FooterCheck12]=@FooterCheck12"; SqlHelper.AddWithValue(cmd, "@FooterCheck12", SqlDbType.VarChar, FOOTERCHECK12_SIZE, EvalSqlString(false, true, FooterCheck12)); }
                            if (FooterCheck13 != _footerCheck13) { set += ",[FooterCheck13]=@FooterCheck13"; SqlHelper.AddWithValue(cmd, "@FooterCheck13", SqlDbType.VarChar, FOOTERCHECK13_SIZE, EvalSqlString(false, true, FooterCheck13)); }
                            if (FooterCheck14 != _footerCheck14) { set += ",[FooterCheck14]=@FooterCheck14"; SqlHelper.AddWithValue(cmd, "@FooterCheck14", SqlDbType.VarChar, FOOTERCHECK14_SIZE, EvalSqlString(false, true, FooterCheck14)); }
                            if (FooterCheck15 != _footerCheck15) { set += ",[FooterCheck15]=@FooterCheck15"; SqlHelper.AddWithValue(cmd, "@FooterCheck15", SqlDbType.VarChar, FOOTERCHECK15_SIZE, EvalSqlString(false, true, FooterCheck15)); }
                            if (FooterCheck16 != _footerCheck16) { set += ",[FooterCheck16]=@FooterCheck16"; SqlHelper.AddWithValue(cmd, "@FooterCheck16", SqlDbType.VarChar, FOOTERCHECK16_SIZE, EvalSqlString(false, true, FooterCheck16)); }
                            if (FooterCheck17 != _footerCheck17) { set += ",[FooterCheck17]=@FooterCheck17"; SqlHelper.AddWithValue(cmd, "@FooterCheck17", SqlDbType.VarChar, FOOTERCHECK17_SIZE, EvalSqlString(false, true, FooterCheck17)); }
                            if (FooterCheck18 != _footerCheck18) { set += ",[FooterCheck18]=@FooterCheck18"; SqlHelper.AddWithValue(cmd, "@FooterCheck18", SqlDbType.VarChar, FOOTERCHECK18_SIZE, EvalSqlString(false, true, FooterCheck18)); }
                            if (FooterCheck19 != _footerCheck19) { set += ",[FooterCheck19]=@FooterCheck19"; SqlHelper.AddWithValue(cmd, "@FooterCheck19", SqlDbType.VarChar, FOOTERCHECK19_SIZE, EvalSqlString(false, true, FooterCheck19)); }
                            if (FooterCheck20 != _footerCheck20) { set += ",[FooterCheck20]=@FooterCheck20"; SqlHelper.AddWithValue(cmd, "@FooterCheck20", SqlDbType.VarChar, FOOTERCHECK20_SIZE, EvalSqlString(false, true, FooterCheck20)); }
                            if (Date1 != _date1) { set += ",[Date1]=@Date1"; SqlHelper.AddWithValue(cmd, "@Date1", Date1); }
                            if (Date2 != _date2) { set += ",[Date2]=@Date2"; SqlHelper.AddWithValue(cmd, "@Date2", Date2); }
                            if (Date3 != _date3) { set += ",[Date3]=@Date3"; SqlHelper.AddWithValue(cmd, "@Date3", Date3); }
                            if (Date4 != _date4) { set += ",[Date4]=@Date4"; SqlHelper.AddWithValue(cmd, "@Date4", Date4); }
                            if (Date5 != _date5) { set += ",[Date5]=@Date5"; SqlHelper.AddWithValue(cmd, "@Date5", Date5); }
                            // Format is the last tracked column. ReportID and the four audit
                            // columns are never part of the SET list.
                            if (Format != _format) { set += ",[Format]=@Format"; SqlHelper.AddWithValue(cmd, "@Format", Format); }
                            // With no column changed, the UPDATE is skipped entirely. There is no
                            // round trip, res stays null, and LastChangedDateTime is not checked
                            // against the database.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma. With only Type and Title
                                // edited, set is ",[Type]=@Type,[Title]=@Title" and the command
                                // reads UPDATE [dbo].[CMREPORT] SET [Type]=@Type,[Title]=@Title
                                // WHERE [ReportID]=@ReportID AND
                                // [LastChangedDateTime]=@LastChangedDateTime. When the loaded
                                // timestamp was null, the test uses IS NULL instead, because =
                                // against NULL is never true in SQL.
                                cmd.CommandText = "UPDATE [dbo].[CMREPORT] SET " + set.Substring(1) + " WHERE [ReportID]=@ReportID AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key is added after all SET parameters. SqlCommand matches
                                // parameters by name, so their order does not matter.
                                SqlHelper.AddWithValue(cmd, "@ReportID", ReportID);
                                // The timestamp parameter is added only when the WHERE clause
                                // names it, matching the two forms chosen above.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The INSERT lists all 61 writable columns in the order of BASE_QUERY
                            // ordinals 1 to 61, leaving out ReportID and the four audit columns.
                            // Every column is sent, changed or not; the snapshot fields play no
                            // part on this path. The key is taken from res.Identity afterwards,
                            // and the audit values appear only after the reload.
                            cmd.CommandText = "INSERT INTO [dbo].[CMREPORT] ([DateEdited],[EditedBy],[Type],[Description],[Title],[HeaderNotes],[Attention],[Salutation],[Regarding],[Closing],[SentBy],[SentByTitle],[PSNotes],[CC],[Content],[HeaderCheck1],[HeaderCheck2],[HeaderCheck3],[HeaderCheck4],[HeaderCheck5],[HeaderCheck6],[HeaderCheck7],[HeaderCheck8],[HeaderCheck9],[HeaderCheck10],[HeaderCheck11],[HeaderCheck12],[HeaderCheck13],[HeaderCheck14],[HeaderCheck15],[HeaderCheck16],[HeaderCheck17],[HeaderCheck18],[HeaderCheck19],[HeaderCheck20],[FooterCheck1],[FooterCheck2],[FooterCheck3],[FooterCheck4],[FooterCheck5],[FooterCheck6],[FooterCheck7],[FooterCheck8],[FooterCheck9],[FooterCheck10],[FooterCheck11],[FooterCheck12],[FooterCheck13],[FooterCheck14],[FooterCheck15],[FooterCheck16],[FooterCheck17],[FooterCheck18],[FooterCheck19],[FooterCheck20],[Date1],[Date2],[Date3],[Date4],[Date5],[Format]) VALUES (@DateEdited,@EditedBy,@Type,@Description,@Title,@HeaderNotes,@Attention,@Salutation,@Regarding,@Closing,@SentBy,@SentByTitle,@PSNotes,@CC,@Content,@HeaderCheck1,@HeaderCheck2,@HeaderCheck3,@HeaderCheck4,@HeaderCheck5,@HeaderCheck6,@HeaderCheck7,@HeaderCheck8,@HeaderCheck9,@HeaderCheck10,@HeaderCheck11,@HeaderCheck12,@HeaderCheck13,@HeaderCheck14,@HeaderCheck15,@HeaderCheck16,@HeaderCheck17,@HeaderCheck18,@HeaderCheck19,@HeaderCheck20,@FooterCheck1,@FooterCheck2,@FooterCheck3,@FooterCheck4,@FooterCheck5,@FooterCheck6,@FooterCheck7,@FooterCheck8,@FooterCheck9,@FooterCheck10,@FooterCheck11,@FooterCheck12,@FooterCheck13,@FooterCheck14,@FooterCheck15,@FooterCheck16,@FooterCheck17,@FooterCheck18,@FooterCheck19,@FooterCheck20,@Date1,@Date2,@Date3,@Date4,@Date5,@Format)";
                            // Parameters are bound in the order of the VALUES list. Each string
                            // gets the same size and EvalSqlString call as in the update path, so
                            // a value is prepared the same way whichever statement writes it.
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Type", Type);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, TITLE_SIZE, EvalSqlString(false, true, Title));
                            SqlHelper.AddWithValue(cmd, "@HeaderNotes", SqlDbType.VarChar, HEADERNOTES_SIZE, EvalSqlString(false, true, HeaderNotes));
                            SqlHelper.AddWithValue(cmd, "@Attention", SqlDbType.VarChar, ATTENTION_SIZE, EvalSqlString(false, true, Attention));
                            SqlHelper.AddWithValue(cmd, "@Salutation", SqlDbType.VarChar, SALUTATION_SIZE, EvalSqlString(false, true, Salutation));
                            SqlHelper.AddWithValue(cmd, "@Regarding", SqlDbType.VarChar, REGARDING_SIZE, EvalSqlString(false, true, Regarding));
                            SqlHelper.AddWithValue(cmd, "@Closing", SqlDbType.VarChar, CLOSING_SIZE, EvalSqlString(false, true, Closing));
                            SqlHelper.AddWithValue(cmd, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, EvalSqlString(false, true, SentBy));
                            SqlHelper.AddWithValue(cmd, "@SentByTitle", SqlDbType.VarChar, SENTBYTITLE_SIZE, EvalSqlString(false, true, SentByTitle));
                            SqlHelper.AddWithValue(cmd, "@PSNotes", SqlDbType.VarChar, PSNOTES_SIZE, EvalSqlString(false, true, PSNotes));
                            SqlHelper.AddWithValue(cmd, "@CC", SqlDbType.VarChar, CC_SIZE, EvalSqlString(false, true, CC));
                            SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, CONTENT_SIZE, EvalSqlString(false, true, Content));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck1", SqlDbType.VarChar, HEADERCHECK1_SIZE, EvalSqlString(false, true, HeaderCheck1));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck2", SqlDbType.VarChar, HEADERCHECK2_SIZE, EvalSqlString(false, true, HeaderCheck2));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck3", SqlDbType.VarChar, HEADERCHECK3_SIZE, EvalSqlString(false, true, HeaderCheck3));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck4", SqlDbType.VarChar, HEADERCHECK4_SIZE, EvalSqlString(false, true, HeaderCheck4));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck5", SqlDbType.VarChar, HEADERCHECK5_SIZE, EvalSqlString(false, true, HeaderCheck5));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck6", SqlDbType.VarChar, HEADERCHECK6_SIZE, EvalSqlString(false, true, HeaderCheck6));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck7", SqlDbType.VarChar, HEADERCHECK7_SIZE, EvalSqlString(false, true, HeaderCheck7));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck8", SqlDbType.VarChar, HEADERCHECK8_SIZE, EvalSqlString(false, true, HeaderCheck8));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck9", SqlDbType.VarChar, HEADERCHECK9_SIZE, EvalSqlString(false, true, HeaderCheck9));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck10", SqlDbType.VarChar, HEADERCHECK10_SIZE, EvalSqlString(false, true, HeaderCheck10));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck11", SqlDbType.VarChar, HEADERCHECK11_SIZE, EvalSqlString(false, true, HeaderCheck11));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck12", SqlDbType.VarChar, HEADERCHECK12_SIZE, EvalSqlString(false, true, HeaderCheck12));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck13", SqlDbType.VarChar, HEADERCHECK13_SIZE, EvalSqlString(false, true, HeaderCheck13));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck14", SqlDbType.VarChar, HEADERCHECK14_SIZE, EvalSqlString(false, true, HeaderCheck14));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck15", SqlDbType.VarChar, HEADERCHECK15_SIZE, EvalSqlString(false, true, HeaderCheck15));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck16", SqlDbType.VarChar, HEADERCHECK16_SIZE, EvalSqlString(false, true, HeaderCheck16));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck17", SqlDbType.VarChar, HEADERCHECK17_SIZE, EvalSqlString(false, true, HeaderCheck17));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck18", SqlDbType.VarChar, HEADERCHECK18_SIZE, EvalSqlString(false, true, HeaderCheck18));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck19", SqlDbType.VarChar, HEADERCHECK19_SIZE, EvalSqlString(false, true, HeaderCheck19));
                            SqlHelper.AddWithValue(cmd, "@HeaderCheck20", SqlDbType.VarChar, HEADERCHECK20_SIZE, EvalSqlString(false, true, HeaderCheck20));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck1", SqlDbType.VarChar, FOOTERCHECK1_SIZE, EvalSqlString(false, true, FooterCheck1));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck2", SqlDbType.VarChar, FOOTERCHECK2_SIZE, EvalSqlString(false, true, FooterCheck2));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck3", SqlDbType.VarChar, FOOTERCHECK3_SIZE, EvalSqlString(false, true, FooterCheck3));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck4", SqlDbType.VarChar, FOOTERCHECK4_SIZE, EvalSqlString(false, true, FooterCheck4));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck5", SqlDbType.VarChar, FOOTERCHECK5_SIZE, EvalSqlString(false, true, FooterCheck5));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck6", SqlDbType.VarChar, FOOTERCHECK6_SIZE, EvalSqlString(false, true, FooterCheck6));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck7", SqlDbType.VarChar, FOOTERCHECK7_SIZE, EvalSqlString(false, true, FooterCheck7));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck8", SqlDbType.VarChar, FOOTERCHECK8_SIZE, EvalSqlString(false, true, FooterCheck8));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck9", SqlDbType.VarChar, FOOTERCHECK9_SIZE, EvalSqlString(false, true, FooterCheck9));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck10", SqlDbType.VarChar, FOOTERCHECK10_SIZE, EvalSqlString(false, true, FooterCheck10));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck11", SqlDbType.VarChar, FOOTERCHECK11_SIZE, EvalSqlString(false, true, FooterCheck11));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck12", SqlDbType.VarChar, FOOTERCHECK12_SIZE, EvalSqlString(false, true, FooterCheck12));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck13", SqlDbType.VarChar, FOOTERCHECK13_SIZE, EvalSqlString(false, true, FooterCheck13));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck14", SqlDbType.VarChar, FOOTERCHECK14_SIZE, EvalSqlString(false, true, FooterCheck14));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck15", SqlDbType.VarChar, FOOTERCHECK15_SIZE, EvalSqlString(false, true, FooterCheck15));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck16", SqlDbType.VarChar, FOOTERCHECK16_SIZE, EvalSqlString(false, true, FooterCheck16));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck17", SqlDbType.VarChar, FOOTERCHECK17_SIZE, EvalSqlString(false, true, FooterCheck17));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck18", SqlDbType.VarChar, FOOTERCHECK18_SIZE, EvalSqlString(false, true, FooterCheck18));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck19", SqlDbType.VarChar, FOOTERCHECK19_SIZE, EvalSqlString(false, true, FooterCheck19));
                            SqlHelper.AddWithValue(cmd, "@FooterCheck20", SqlDbType.VarChar, FOOTERCHECK20_SIZE, EvalSqlString(false, true, FooterCheck20));
                            SqlHelper.AddWithValue(cmd, "@Date1", Date1);
                            SqlHelper.AddWithValue(cmd, "@Date2", Date2);
                            SqlHelper.AddWithValue(cmd, "@Date3", Date3);
                            SqlHelper.AddWithValue(cmd, "@Date4", Date4);
                            SqlHelper.AddWithValue(cmd, "@Date5", Date5);
                            SqlHelper.AddWithValue(cmd, "@Format", Format);
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The returned identity becomes the key before Refresh runs,
                                // because Refresh looks the row up by ReportID. On an error the
                                // key stays 0 and the object remains unsaved.
                                ReportID = (int)res.Identity;
                            }
                        }
                        // Only a statement that actually ran adds a "Save" result. A successful
                        // one is followed by Refresh, which reloads every column and resets each
                        // snapshot field. Once that reload has happened, a second Save with no new
                        // edits sends nothing.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh also rereads LastChangedDateTime, so the next guarded
                                // UPDATE compares against the value now stored in the row.
                                Refresh();
                            }
                        }
                        // PostSave runs whenever the response showed no error before the write,
                        // whether or not a statement was sent and whether or not it succeeded. It
                        // receives the same response list.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, the validator, the statement or PostSave end up here.
                // Each is logged and stored as a "Save" result, so Save returns normally and the
                // caller must inspect the returned list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Rereads this object's row by key and overwrites every property and snapshot field
        /// through Init, discarding unsaved edits. It returns true only when a row was found. With
        /// no row, for example with key 0 or after the row was deleted elsewhere, the object is
        /// left as it was and the result is false. Exceptions are logged and also give false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    // Its WITH(NOLOCK) hint lets this read see rows that other transactions have
                    // not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [ReportID]=@ReportID";
                    SqlHelper.AddWithValue(cmd, "@ReportID", ReportID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If several rows matched, the rest are
                        // ignored.
                        if (rs.Read())
                        {
                            // Init overwrites each property and its snapshot field, so the object
                            // counts as unchanged afterwards.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed reload is only logged, and the object keeps whatever values it had
                // before.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static CMREPORT Get(int reportID)
        {
            // The key is bound as @P0, the name Query gives its first value. If more than one row
            // matched, the first one read is returned.
            return Query(BASE_QUERY + "WHERE [ReportID]=@P0", reportID).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<CMREPORT> Query(string sql, params object[] values)
        {
            // The list is created before the try. A failure partway through reading still returns
            // the objects built from rows read before it; only a failure before the first row
            // gives an empty list.
            List<CMREPORT> list = new List<CMREPORT>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind by position. For example, Query(BASE_QUERY + "WHERE [Type]=@P0
                    // AND [Title]=@P1", 3, "Memo") adds @P0=3 and @P1="Memo". If the SQL names an
                    // @Pn with no value, the command fails, the exception is logged and the list
                    // stays empty.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the internal reader constructor, which reads
                            // columns by the ordinals of BASE_QUERY. The sql must therefore start
                            // with BASE_QUERY, or select the same columns in the same order.
                            list.Add(new CMREPORT(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller gets whatever the list holds at this point.
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Deletes this object's row by key after optional validation, then runs PostDelete. On
        /// success it turns the object back into an unsaved one. Exceptions are logged and stored
        /// as a "Delete" result instead of being thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation runs with ModelOperation.Delete. If it reports an error, no
                    // DELETE is sent and PostDelete is not called.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Unlike the update in Save, the delete matches on the key alone. It
                        // removes the row even if the row was changed after this object loaded it.
                        cmd.CommandText = "DELETE FROM [dbo].[CMREPORT] WHERE [ReportID]=@ReportID";
                        SqlHelper.AddWithValue(cmd, "@ReportID", ReportID);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // The delete result goes into ores before PostDelete runs, so PostDelete
                        // can see whether it succeeded.
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the key is reset, whether the delete succeeded or
                        // not, so it still sees the old ReportID.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            ReportID = _reportID = 0;
                            // The audit values belonged to the deleted row and are cleared in both
                            // property and field. All content properties keep their current values
                            // and snapshots, so a later insert writes them as they stand.
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Stored under the same "Delete" name as a normal result, so callers read failures
                // and exceptions from one place.
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // The literal table name, the same for every instance; DefaultFriendlyIdentity is what
            // carries the key.
            return "CMREPORT";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // With two arguments, Equals resolves to the static object.Equals on the boxed ints,
            // which compares their values. Two objects loaded separately for key 42 are therefore
            // equal even if their other properties differ.
            return obj is CMREPORT && Equals(((CMREPORT)obj).ReportID, ReportID);
        }

        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal objects share a hash. The hash changes when an
            // insert assigns the key or Delete resets it to 0. An object kept in a HashSet, or
            // used as a dictionary key, across those calls is no longer found where it was stored.
            return ReportID.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[CMREPORT].[ReportID]," + //0
            "[CMREPORT].[DateEdited]," + //1
            "[CMREPORT].[EditedBy]," + //2
            "[CMREPORT].[Type]," + //3
            "[CMREPORT].[Description]," + //4
            "[CMREPORT].[Title]," + //5
            "[CMREPORT].[HeaderNotes]," + //6
            "[CMREPORT].[Attention]," + //7
            "[CMREPORT].[Salutation]," + //8
            "[CMREPORT].[Regarding]," + //9
            "[CMREPORT].[Closing]," + //10
            "[CMREPORT].[SentBy]," + //11
            "[CMREPORT].[SentByTitle]," + //12
            "[CMREPORT].[PSNotes]," + //13
            "[CMREPORT].[CC]," + //14
            "[CMREPORT].[Content]," + //15
            "[CMREPORT].[HeaderCheck1]," + //16
            "[CMREPORT].[HeaderCheck2]," + //17
            "[CMREPORT].[HeaderCheck3]," + //18
            "[CMREPORT].[HeaderCheck4]," + //19
            "[CMREPORT].[HeaderCheck5]," + //20
            "[CMREPORT].[HeaderCheck6]," + //21
            "[CMREPORT].[HeaderCheck7]," + //22
            "[CMREPORT].[HeaderCheck8]," + //23
            "[CMREPORT].[HeaderCheck9]," + //24
            "[CMREPORT].[HeaderCheck10]," + //25
            "[CMREPORT].[HeaderCheck11]," + //26
            "[CMREPORT].[HeaderCheck12]," + //27
            "[CMREPORT].[HeaderCheck13]," + //28
            "[CMREPORT].[HeaderCheck14]," + //29
            "[CMREPORT].[HeaderCheck15]," + //30
            "[CMREPORT].[HeaderCheck16]," + //31
            "[CMREPORT].[HeaderCheck17]," + //32
            "[CMREPORT].[HeaderCheck18]," + //33
            "[CMREPORT].[HeaderCheck19]," + //34
            "[CMREPORT].[HeaderCheck20]," + //35
            "[CMREPORT].[FooterCheck1]," + //36
            "[CMREPORT].[FooterCheck2]," + //37
            "[CMREPORT].[FooterCheck3]," + //38
            "[CMREPORT].[FooterCheck4]," + //39
            "[CMREPORT].[FooterCheck5]," + //40
            "[CMREPORT].[FooterCheck6]," + //41
            "[CMREPORT].[FooterCheck7]," + //42
            "[CMREPORT].[FooterCheck8]," + //43
            "[CMREPORT].[FooterCheck9]," + //44
            "[CMREPORT].[FooterCheck10]," + //45
            "[CMREPORT].[FooterCheck11]," + //46
            "[CMREPORT].[FooterCheck12]," + //47
            "[CMREPORT].[FooterCheck13]," + //48
            "[CMREPORT].[FooterCheck14]," + //49
            "[CMREPORT].[FooterCheck15]," + //50
            "[CMREPORT].[FooterCheck16]," + //51
            "[CMREPORT].[FooterCheck17]," + //52
            "[CMREPORT].[FooterCheck18]," + //53
            "[CMREPORT].[FooterCheck19]," + //54
            "[CMREPORT].[FooterCheck20]," + //55
            "[CMREPORT].[Date1]," + //56
            "[CMREPORT].[Date2]," + //57
            "[CMREPORT].[Date3]," + //58
            "[CMREPORT].[Date4]," + //59
            "[CMREPORT].[Date5]," + //60
            "[CMREPORT].[Format]," + //61
            "[CMREPORT].[InsertedBy]," + //62
            "[CMREPORT].[InsertedDateTime]," + //63
            "[CMREPORT].[LastChangedBy]," + //64
            "[CMREPORT].[LastChangedDateTime] " + //65
            "FROM [dbo].[CMREPORT] WITH(NOLOCK) ";
    }
}
