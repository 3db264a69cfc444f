/*
 * Maps one row of the dbo.JeSubWin table to an object and back. The reader constructor and Refresh
 * fill it through Init from a SELECT built on BASE_QUERY, Save inserts or updates it, and Delete
 * removes it by SeqNum. Each column has a public property and a private snapshot field, and Init
 * and the constructors set both to the same value; Save compares the two so an update writes only
 * the edited columns. SeqNum is the identity key: 0 means the object has no row yet, an insert
 * replaces it with the new identity, and a successful Delete puts it back to 0. Save and Delete
 * catch every exception and report the outcome in an OperationResponseList.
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
    /// Model for one journal sub-account window row.
    /// </summary>
    public class JeSubWin : AbstractModel
    {
        /// <summary>
        /// Shared logger that the catch blocks of Save, Refresh, Query and Delete write exceptions
        /// to before returning their failure value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JeSubWin).FullName);

        /// <summary>
        /// Returned as DefaultFriendlyName; the SQL text below spells the table out as
        /// [dbo].[JeSubWin] and does not use this constant.
        /// </summary>
        public static readonly string TABLE = "JeSubWin";
        /// <summary>
        /// One name constant per column, in the same order as the columns selected by BASE_QUERY
        /// and the ordinals read in Init.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_JDWEstNum = "JDWEstNum";
        public static readonly string CN_JDWLineNum = "JDWLineNum";
        public static readonly string CN_LineNum = "LineNum";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Item_Num = "Item_Num";
        public static readonly string CN_Alength = "Alength";
        public static readonly string CN_AWidth = "AWidth";
        public static readonly string CN_AQty = "AQty";
        public static readonly string CN_APrice = "APrice";
        public static readonly string CN_AGp = "AGp";
        public static readonly string CN_ATotal = "ATotal";
        public static readonly string CN_Acost = "Acost";
        public static readonly string CN_OLength = "OLength";
        public static readonly string CN_OWidth = "OWidth";
        public static readonly string CN_OQty = "OQty";
        public static readonly string CN_OPrice = "OPrice";
        public static readonly string CN_OGp = "OGp";
        public static readonly string CN_OTotal = "OTotal";
        public static readonly string CN_OCost = "OCost";
        public static readonly string CN_Imported = "Imported";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_UseTaxLine = "UseTaxLine";
        public static readonly string CN_AFrt = "AFrt";
        public static readonly string CN_ANet = "ANet";
        public static readonly string CN_AUseTax = "AUseTax";
        public static readonly string CN_AOverHead = "AOverHead";
        public static readonly string CN_OFrt = "OFrt";
        public static readonly string CN_ONet = "ONet";
        public static readonly string CN_OUseTax = "OUseTax";
        public static readonly string CN_OOverHead = "OOverHead";
        public static readonly string CN_SerialNo = "SerialNo";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Character limits of the string columns; Save passes them as the size of the VarChar
        /// parameter for each editable string column, so Style, for example, goes out as a VarChar
        /// parameter of size 50.
        /// </summary>
        public static readonly int JDWESTNUM_SIZE = 50;
        public static readonly int PR_CODE_SIZE = 50;
        public static readonly int STYLE_SIZE = 50;
        public static readonly int COLOR_SIZE = 50;
        public static readonly int ITEM_NUM_SIZE = 50;
        public static readonly int UNITS_SIZE = 50;
        public static readonly int SERIALNO_SIZE = 50;
        public static readonly int SUPPLIER_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The underscore fields hold the values last loaded from the row, or the defaults for a
        /// new object. Save compares each property against its field to find the edited columns.
        /// Only the constructors, Init and Delete set these fields, and each time they set the
        /// property to the same value.
        /// </summary>
        private int _seqNum;
        private string _jDWEstNum;
        private int _jDWLineNum;
        private int _lineNum;
        private string _pr_Code;
        private string _style;
        private string _color;
        private string _item_Num;
        private double _alength;
        private double _aWidth;
        private double _aQty;
        private double _aPrice;
        private double _aGp;
        private double _aTotal;
        private double _acost;
        private double _oLength;
        private double _oWidth;
        private double _oQty;
        private double _oPrice;
        private double _oGp;
        private double _oTotal;
        private double _oCost;
        private bool _imported;
        private string _units;
        private bool _useTaxLine;
        private double _aFrt;
        private double _aNet;
        private double _aUseTax;
        private double _aOverHead;
        private double _oFrt;
        private double _oNet;
        private double _oUseTax;
        private double _oOverHead;
        private string _serialNo;
        private string _supplier;
        private string _insertedBy;
        /// <summary>
        /// Nullable, so an object built by the parameterless constructor holds no date until a row
        /// is loaded.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts an unsaved object. SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts. Strings start empty rather than null and both audit dates start null. Because
        /// every property equals its snapshot, nothing counts as edited yet.
        /// </summary>
        public JeSubWin()
        {
            SeqNum = _seqNum = 0;
            JDWEstNum = _jDWEstNum = "";
            JDWLineNum = _jDWLineNum = 0;
            LineNum = _lineNum = 0;
            Pr_Code = _pr_Code = "";
            Style = _style = "";
            Color = _color = "";
            Item_Num = _item_Num = "";
            Alength = _alength = 0;
            AWidth = _aWidth = 0;
            AQty = _aQty = 0;
            APrice = _aPrice = 0;
            AGp = _aGp = 0;
            ATotal = _aTotal = 0;
            Acost = _acost = 0;
            OLength = _oLength = 0;
            OWidth = _oWidth = 0;
            OQty = _oQty = 0;
            OPrice = _oPrice = 0;
            OGp = _oGp = 0;
            OTotal = _oTotal = 0;
            OCost = _oCost = 0;
            Imported = _imported = false;
            Units = _units = "";
            UseTaxLine = _useTaxLine = false;
            AFrt = _aFrt = 0;
            ANet = _aNet = 0;
            AUseTax = _aUseTax = 0;
            AOverHead = _aOverHead = 0;
            OFrt = _oFrt = 0;
            ONet = _oNet = 0;
            OUseTax = _oUseTax = 0;
            OOverHead = _oOverHead = 0;
            SerialNo = _serialNo = "";
            Supplier = _supplier = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs with true for every object. An object read from a row gets a second call with
            // false after Init, in the reader constructor.
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row, whose columns must follow BASE_QUERY.
        /// The chained parameterless constructor runs first, so the defaults are set and
        /// AddOnInit(true) has run before Init overwrites every value.
        /// </summary>
        internal JeSubWin(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies each column by ordinal into both the property and its snapshot. This discards
        /// unsaved edits and makes the loaded row the new baseline for Save's change check. The
        /// ordinals must match BASE_QUERY's column order; for example, ordinal 13 is ATotal in
        /// both.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32, GetString and GetDouble throw on a database NULL, so these columns must
            // hold values. Init does not catch that exception; Refresh and Query catch and log it.
            SeqNum = _seqNum = rs.GetInt32(0);
            JDWEstNum = _jDWEstNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            JDWLineNum = _jDWLineNum = rs.GetInt32(2);
            LineNum = _lineNum = rs.GetInt32(3);
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Item_Num = _item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Alength = _alength = rs.GetDouble(8);
            AWidth = _aWidth = rs.GetDouble(9);
            AQty = _aQty = rs.GetDouble(10);
            APrice = _aPrice = rs.GetDouble(11);
            AGp = _aGp = rs.GetDouble(12);
            ATotal = _aTotal = rs.GetDouble(13);
            Acost = _acost = rs.GetDouble(14);
            OLength = _oLength = rs.GetDouble(15);
            OWidth = _oWidth = rs.GetDouble(16);
            OQty = _oQty = rs.GetDouble(17);
            OPrice = _oPrice = rs.GetDouble(18);
            OGp = _oGp = rs.GetDouble(19);
            OTotal = _oTotal = rs.GetDouble(20);
            OCost = _oCost = rs.GetDouble(21);
            // Imported and UseTaxLine are read as a byte and turned into bool by
            // Utilities.ConvertType. Save writes them back by passing the bool properties to
            // AddWithValue.
            Imported = _imported = Utilities.ConvertType<bool>(rs.GetByte(22), false);
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            UseTaxLine = _useTaxLine = Utilities.ConvertType<bool>(rs.GetByte(24), false);
            AFrt = _aFrt = rs.GetDouble(25);
            ANet = _aNet = rs.GetDouble(26);
            AUseTax = _aUseTax = rs.GetDouble(27);
            AOverHead = _aOverHead = rs.GetDouble(28);
            OFrt = _oFrt = rs.GetDouble(29);
            ONet = _oNet = rs.GetDouble(30);
            OUseTax = _oUseTax = rs.GetDouble(31);
            OOverHead = _oOverHead = rs.GetDouble(32);
            SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            // The two audit dates go through SqlHelper.GetNullableDate rather than a typed getter,
            // matching their nullable fields.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 36);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 38);
        }

        /// <summary>
        /// The internal setter means only this assembly assigns the key, as Save does from the
        /// insert's identity.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string JDWEstNum { get; set; }
        public int JDWLineNum { get; set; }
        public int LineNum { get; set; }
        public string Pr_Code { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Item_Num { get; set; }
        public double Alength { get; set; }
        public double AWidth { get; set; }
        public double AQty { get; set; }
        public double APrice { get; set; }
        public double AGp { get; set; }
        public double ATotal { get; set; }
        public double Acost { get; set; }
        public double OLength { get; set; }
        public double OWidth { get; set; }
        public double OQty { get; set; }
        public double OPrice { get; set; }
        public double OGp { get; set; }
        public double OTotal { get; set; }
        public double OCost { get; set; }
        public bool Imported { get; set; }
        public string Units { get; set; }
        public bool UseTaxLine { get; set; }
        public double AFrt { get; set; }
        public double ANet { get; set; }
        public double AUseTax { get; set; }
        public double AOverHead { get; set; }
        public double OFrt { get; set; }
        public double ONet { get; set; }
        public double OUseTax { get; set; }
        public double OOverHead { get; set; }
        public string SerialNo { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// Audit columns have internal setters: Init fills them from the row and Delete clears
        /// them. Save writes them neither in the UPDATE SET list nor in the INSERT column list.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 is read as not yet saved. Save's insert sets it and a successful
            // Delete resets it, so the same object can move between the two states.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            // Save uses the same test through ExistsInDatabase to choose between its Insert and
            // Update branches.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // SeqNum 42 gives "42", and an unsaved object gives "0".
            get { return SeqNum + ""; }
        }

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
            // The operation is fixed here from SeqNum before PreSave runs. Validation is then
            // asked to check that same Update or Insert operation.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command is disposed at the end of the using block, also when an exception
                // jumps to the catch below.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and even when validation is skipped, so any
                    // values it sets are the ones validated and written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When ores reports an error at this point, the whole write block is skipped,
                    // PostSave included, and ores is returned as it stands.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no edited column; then no result is
                        // recorded and Refresh is not called.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each edited property appends ",[Col]=@Col" and adds its parameter.
                            // Editing AQty from 2 to 3 and Units from "" to "EA" gives
                            // ",[AQty]=@AQty,[Units]=@Units". The checks are exact: strings
                            // compare by value and doubles by !=, so a value of 0.1+0.2 against a
                            // loaded 0.3 counts as an edit.
                            string set = "";
                            if (JDWEstNum != _jDWEstNum) { set += ",[JDWEstNum]=@JDWEstNum"; SqlHelper.AddWithValue(cmd, "@JDWEstNum", SqlDbType.VarChar, JDWESTNUM_SIZE, EvalSqlString(false, true, JDWEstNum)); }
                            if (JDWLineNum != _jDWLineNum) { set += ",[JDWLineNum]=@JDWLineNum"; SqlHelper.AddWithValue(cmd, "@JDWLineNum", JDWLineNum); }
                            if (LineNum != _lineNum) { set += ",[LineNum]=@LineNum"; SqlHelper.AddWithValue(cmd, "@LineNum", LineNum); }
                            if (Pr_Code != _pr_Code) { set += ",[Pr_Code]=@Pr_Code"; SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code)); }
                            if (Style != _style) { set += ",[Style]=@Style"; SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style)); }
                            if (Color != _color) { set += ",[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color)); }
                            if (Item_Num != _item_Num) { set += ",[Item_Num]=@Item_Num"; SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, Item_Num)); }
                            if (Alength != _alength) { set += ",[Alength]=@Alength"; SqlHelper.AddWithValue(cmd, "@Alength", Alength); }
                            if (AWidth != _aWidth) { set += ",[AWidth]=@AWidth"; SqlHelper.AddWithValue(cmd, "@AWidth", AWidth); }
                            if (AQty != _aQty) { set += ",[AQty]=@AQty"; SqlHelper.AddWithValue(cmd, "@AQty", AQty); }
                            if (APrice != _aPrice) { set += ",[APrice]=@APrice"; SqlHelper.AddWithValue(cmd, "@APrice", APrice); }
                            if (AGp != _aGp) { set += ",[AGp]=@AGp"; SqlHelper.AddWithValue(cmd, "@AGp", AGp); }
                            if (ATotal != _aTotal) { set += ",[ATotal]=@ATotal"; SqlHelper.AddWithValue(cmd, "@ATotal", ATotal); }
                            if (Acost != _acost) { set += ",[Acost]=@Acost"; SqlHelper.AddWithValue(cmd, "@Acost", Acost); }
                            if (OLength != _oLength) { set += ",[OLength]=@OLength"; SqlHelper.AddWithValue(cmd, "@OLength", OLength); }
                            if (OWidth != _oWidth) { set += ",[OWidth]=@OWidth"; SqlHelper.AddWithValue(cmd, "@OWidth", OWidth); }
                            if (OQty != _oQty) { set += ",[OQty]=@OQty"; SqlHelper.AddWithValue(cmd, "@OQty", OQty); }
                            if (OPrice != _oPrice) { set += ",[OPrice]=@OPrice"; SqlHelper.AddWithValue(cmd, "@OPrice", OPrice); }
                            if (OGp != _oGp) { set += ",[OGp]=@OGp"; SqlHelper.AddWithValue(cmd, "@OGp", OGp); }
                            if (OTotal != _oTotal) { set += ",[OTotal]=@OTotal"; SqlHelper.AddWithValue(cmd, "@OTotal", OTotal); }
                            if (OCost != _oCost) { set += ",[OCost]=@OCost"; SqlHelper.AddWithValue(cmd, "@OCost", OCost); }
                            if (Imported != _imported) { set += ",[Imported]=@Imported"; SqlHelper.AddWithValue(cmd, "@Imported", Imported); }
                            if (Units != _units) { set += ",[Units]=@Units"; SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units)); }
                            if (UseTaxLine != _useTaxLine) { set += ",[UseTaxLine]=@UseTaxLine"; SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine); }
                            if (AFrt != _aFrt) { set += ",[AFrt]=@AFrt"; SqlHelper.AddWithValue(cmd, "@AFrt", AFrt); }
                            if (ANet != _aNet) { set += ",[ANet]=@ANet"; SqlHelper.AddWithValue(cmd, "@ANet", ANet); }
                            if (AUseTax != _aUseTax) { set += ",[AUseTax]=@AUseTax"; SqlHelper.AddWithValue(cmd, "@AUseTax", AUseTax); }
                            if (AOverHead != _aOverHead) { set += ",[AOverHead]=@AOverHead"; SqlHelper.AddWithValue(cmd, "@AOverHead", AOverHead); }
                            if (OFrt != _oFrt) { set += ",[OFrt]=@OFrt"; SqlHelper.AddWithValue(cmd, "@OFrt", OFrt); }
                            if (ONet != _oNet) { set += ",[ONet]=@ONet"; SqlHelper.AddWithValue(cmd, "@ONet", ONet); }
                            if (OUseTax != _oUseTax) { set += ",[OUseTax]=@OUseTax"; SqlHelper.AddWithValue(cmd, "@OUseTax", OUseTax); }
                            if (OOverHead != _oOverHead) { set += ",[OOverHead]=@OOverHead"; SqlHelper.AddWithValue(cmd, "@OOverHead", OOverHead); }
                            if (SerialNo != _serialNo) { set += ",[SerialNo]=@SerialNo"; SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo)); }
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier)); }
                            // With no edited column no statement runs. The object is left as it
                            // is, and PostSave still runs, with no Save result in ores.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma, turning
                                // ",[AQty]=@AQty,[Units]=@Units" into
                                // "[AQty]=@AQty,[Units]=@Units". In SQL a comparison with NULL
                                // never matches, so a row loaded with no LastChangedDateTime needs
                                // the IS NULL form instead of a parameter.
                                cmd.CommandText = "UPDATE [dbo].[JeSubWin] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key parameter is added after the SET parameters; SqlClient
                                // binds parameters by name, so the order does not matter.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    // LastChangedDateTime has no public setter, so this is the
                                    // value Init last read from the row.
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Writes every editable column, zeros and empty strings included.
                            // SeqNum is left for the database to assign. The four audit columns
                            // are not listed; Refresh reads back whatever the new row holds for
                            // them.
                            cmd.CommandText = "INSERT INTO [dbo].[JeSubWin] ([JDWEstNum],[JDWLineNum],[LineNum],[Pr_Code],[Style],[Color],[Item_Num],[Alength],[AWidth],[AQty],[APrice],[AGp],[ATotal],[Acost],[OLength],[OWidth],[OQty],[OPrice],[OGp],[OTotal],[OCost],[Imported],[Units],[UseTaxLine],[AFrt],[ANet],[AUseTax],[AOverHead],[OFrt],[ONet],[OUseTax],[OOverHead],[SerialNo],[Supplier]) VALUES (@JDWEstNum,@JDWLineNum,@LineNum,@Pr_Code,@Style,@Color,@Item_Num,@Alength,@AWidth,@AQty,@APrice,@AGp,@ATotal,@Acost,@OLength,@OWidth,@OQty,@OPrice,@OGp,@OTotal,@OCost,@Imported,@Units,@UseTaxLine,@AFrt,@ANet,@AUseTax,@AOverHead,@OFrt,@ONet,@OUseTax,@OOverHead,@SerialNo,@Supplier)";
                            SqlHelper.AddWithValue(cmd, "@JDWEstNum", SqlDbType.VarChar, JDWESTNUM_SIZE, EvalSqlString(false, true, JDWEstNum));
                            SqlHelper.AddWithValue(cmd, "@JDWLineNum", JDWLineNum);
                            SqlHelper.AddWithValue(cmd, "@LineNum", LineNum);
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, Item_Num));
                            SqlHelper.AddWithValue(cmd, "@Alength", Alength);
                            SqlHelper.AddWithValue(cmd, "@AWidth", AWidth);
                            SqlHelper.AddWithValue(cmd, "@AQty", AQty);
                            SqlHelper.AddWithValue(cmd, "@APrice", APrice);
                            SqlHelper.AddWithValue(cmd, "@AGp", AGp);
                            SqlHelper.AddWithValue(cmd, "@ATotal", ATotal);
                            SqlHelper.AddWithValue(cmd, "@Acost", Acost);
                            SqlHelper.AddWithValue(cmd, "@OLength", OLength);
                            SqlHelper.AddWithValue(cmd, "@OWidth", OWidth);
                            SqlHelper.AddWithValue(cmd, "@OQty", OQty);
                            SqlHelper.AddWithValue(cmd, "@OPrice", OPrice);
                            SqlHelper.AddWithValue(cmd, "@OGp", OGp);
                            SqlHelper.AddWithValue(cmd, "@OTotal", OTotal);
                            SqlHelper.AddWithValue(cmd, "@OCost", OCost);
                            SqlHelper.AddWithValue(cmd, "@Imported", Imported);
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine);
                            SqlHelper.AddWithValue(cmd, "@AFrt", AFrt);
                            SqlHelper.AddWithValue(cmd, "@ANet", ANet);
                            SqlHelper.AddWithValue(cmd, "@AUseTax", AUseTax);
                            SqlHelper.AddWithValue(cmd, "@AOverHead", AOverHead);
                            SqlHelper.AddWithValue(cmd, "@OFrt", OFrt);
                            SqlHelper.AddWithValue(cmd, "@ONet", ONet);
                            SqlHelper.AddWithValue(cmd, "@OUseTax", OUseTax);
                            SqlHelper.AddWithValue(cmd, "@OOverHead", OOverHead);
                            SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            // On success res.Identity holds the new row's key.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting SeqNum makes ExistsInDatabase true and gives Refresh the
                                // key to reload by. Init then sets the _seqNum snapshot.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            // The SQL outcome is recorded under "Save", both on success and on a
                            // reported error.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloads the properties and snapshots from the stored row. The
                                // next Save then compares against what was just written and
                                // matches on the row's current LastChangedDateTime. The result of
                                // Refresh is ignored: if it fails, the object keeps its edited
                                // values and its old snapshots.
                                Refresh();
                            }
                        }
                        // Runs after the write and refresh, even when the write reported an error.
                        // It is not reached when an exception is thrown.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, validation, the SQL calls or PostSave end here. They
                // are logged and added to ores, so callers see failures only through the returned
                // list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by the current SeqNum, overwriting every property and snapshot through Init.
        /// Returns false when no row has that key or when the query throws; in that case the
        /// exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Uses its own @SeqNum parameter name rather than the @P0 naming that Query
                    // uses.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static JeSubWin Get(int seqNum)
        {
            // Get(42) runs BASE_QUERY + "WHERE [SeqNum]=@P0" with @P0 set to 42, and
            // FirstOrDefault takes the first object in the returned list.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<JeSubWin> Query(string sql, params object[] values)
        {
            List<JeSubWin> list = new List<JeSubWin>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Names are positional: values[0] binds to @P0, values[1] to @P1. The SQL must
                    // use exactly these names.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a new object through the reader constructor, which
                            // sets the defaults, runs Init and makes both AddOnInit calls.
                            list.Add(new JeSubWin(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            // If a row fails partway through the loop, the catch still returns the list, holding
            // the objects read before the failure.
            return list;
        }

        /// <summary>
        /// Deletes by SeqNum alone, with no LastChangedDateTime match and no PreSave. Validation
        /// for the Delete operation runs unless it is skipped, and an error from it stops the
        /// delete.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[JeSubWin] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs once the result is recorded, whether the delete
                        // succeeded or reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are cleared. The other properties
                            // and their snapshots keep their values, so a later Save inserts them
                            // as they stand.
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
                // Exceptions from validation, the SQL call or PostDelete are logged and returned
                // in ores, never rethrown.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Gives the fixed type name only; DefaultFriendlyIdentity carries the key.
        /// </summary>
        public override string ToString()
        {
            return "JeSubWin";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares the two SeqNum values through the static object.Equals on the boxed ints,
            // which compares the values. Two objects loaded for the same row, such as two results
            // of Get(42), are therefore equal.
            return obj is JeSubWin && Equals(((JeSubWin)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing the key alone. Save and Delete change SeqNum, so the hash
            // of an object changes with them.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[JeSubWin].[SeqNum]," + //0
            "[JeSubWin].[JDWEstNum]," + //1
            "[JeSubWin].[JDWLineNum]," + //2
            "[JeSubWin].[LineNum]," + //3
            "[JeSubWin].[Pr_Code]," + //4
            "[JeSubWin].[Style]," + //5
            "[JeSubWin].[Color]," + //6
            "[JeSubWin].[Item_Num]," + //7
            "[JeSubWin].[Alength]," + //8
            "[JeSubWin].[AWidth]," + //9
            "[JeSubWin].[AQty]," + //10
            "[JeSubWin].[APrice]," + //11
            "[JeSubWin].[AGp]," + //12
            "[JeSubWin].[ATotal]," + //13
            "[JeSubWin].[Acost]," + //14
            "[JeSubWin].[OLength]," + //15
            "[JeSubWin].[OWidth]," + //16
            "[JeSubWin].[OQty]," + //17
            "[JeSubWin].[OPrice]," + //18
            "[JeSubWin].[OGp]," + //19
            "[JeSubWin].[OTotal]," + //20
            "[JeSubWin].[OCost]," + //21
            "[JeSubWin].[Imported]," + //22
            "[JeSubWin].[Units]," + //23
            "[JeSubWin].[UseTaxLine]," + //24
            "[JeSubWin].[AFrt]," + //25
            "[JeSubWin].[ANet]," + //26
            "[JeSubWin].[AUseTax]," + //27
            "[JeSubWin].[AOverHead]," + //28
            "[JeSubWin].[OFrt]," + //29
            "[JeSubWin].[ONet]," + //30
            "[JeSubWin].[OUseTax]," + //31
            "[JeSubWin].[OOverHead]," + //32
            "[JeSubWin].[SerialNo]," + //33
            "[JeSubWin].[Supplier]," + //34
            "[JeSubWin].[InsertedBy]," + //35
            "[JeSubWin].[InsertedDateTime]," + //36
            "[JeSubWin].[LastChangedBy]," + //37
            "[JeSubWin].[LastChangedDateTime] " + //38
            "FROM [dbo].[JeSubWin] WITH(NOLOCK) ";
    }
}
