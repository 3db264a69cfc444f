/*
 * Maps one row of the GW_Combo table, keyed by the identity column SeqNum, to an object with one
 * property per column. Each editable column also has a private field holding its value as last
 * read. Save compares the two so an update sends only changed columns, while an insert sends all
 * of them. Rows are built by Init from a reader whose column order is fixed by BASE_QUERY;
 * Refresh, Get and Query all rely on that. Every write is followed by a Refresh that resets the
 * originals. Exceptions are logged and returned inside the OperationResponseList, or as false or
 * an empty list, rather than thrown to the caller.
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
    /// Model for one Gateway combination product row.
    /// </summary>
    public class GW_Combo : AbstractModel
    {
        /// <summary>
        /// Shared logger; each catch block in this class writes its exception here before returning
        /// its failure value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_Combo).FullName);

        /// <summary>
        /// Used by DefaultFriendlyName; the SQL strings below write [dbo].[GW_Combo] out instead of
        /// reading this constant.
        /// </summary>
        public static readonly string TABLE = "GW_Combo";
        /// <summary>
        /// Column-name constants; the statements in this class spell every name literally, so
        /// renaming a column needs both this constant and each SQL string changed.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
        public static readonly string CN_ManufacturerSKU = "ManufacturerSKU";
        public static readonly string CN_TALVAVANDivColorName = "TALVAVANDivColorName";
        public static readonly string CN_TALVAVANDivColorNumber = "TALVAVANDivColorNumber";
        public static readonly string CN_ManufacturerColorName = "ManufacturerColorName";
        public static readonly string CN_ManufacturerColorNumber = "ManufacturerColorNumber";
        public static readonly string CN_Shape = "Shape";
        public static readonly string CN_Length = "Length";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Thickness = "Thickness";
        public static readonly string CN_SizeName = "SizeName";
        public static readonly string CN_SizeID = "SizeID";
        public static readonly string CN_ColorID = "ColorID";
        public static readonly string CN_MfgColorStopDate = "MfgColorStopDate";
        public static readonly string CN_MfgColorStopReason = "MfgColorStopReason";
        public static readonly string CN_MfgSizeStopDate = "MfgSizeStopDate";
        public static readonly string CN_MfgSizeStopReason = "MfgSizeStopReason";
        public static readonly string CN_Slot = "Slot";
        public static readonly string CN_Display = "Display";
        public static readonly string CN_UPCCode = "UPCCode";
        public static readonly string CN_OnSale = "OnSale";
        public static readonly string CN_SaleBeginDate = "SaleBeginDate";
        public static readonly string CN_SaleExpirationDate = "SaleExpirationDate";
        public static readonly string CN_ComboStopDate = "ComboStopDate";
        public static readonly string CN_ComboStopReason = "ComboStopReason";
        public static readonly string CN_fcB2BUniversalProdNum = "fcB2BUniversalProdNum";
        public static readonly string CN_RecoveryFee = "RecoveryFee";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each of these is passed as the length of the matching VarChar parameter in Save, on both
        /// the update and the insert path, so a change here alters what both statements declare.
        /// </summary>
        public static readonly int REVELATIONSTYLENUMBER_SIZE = 50;
        public static readonly int MANUFACTURERSKU_SIZE = 50;
        public static readonly int TALVAVANDIVCOLORNAME_SIZE = 50;
        public static readonly int TALVAVANDIVCOLORNUMBER_SIZE = 50;
        public static readonly int MANUFACTURERCOLORNAME_SIZE = 50;
        public static readonly int MANUFACTURERCOLORNUMBER_SIZE = 50;
        public static readonly int SHAPE_SIZE = 50;
        public static readonly int LENGTH_SIZE = 50;
        public static readonly int WIDTH_SIZE = 50;
        public static readonly int THICKNESS_SIZE = 50;
        public static readonly int SIZENAME_SIZE = 50;
        public static readonly int SIZEID_SIZE = 50;
        public static readonly int COLORID_SIZE = 50;
        public static readonly int MFGCOLORSTOPREASON_SIZE = 50;
        public static readonly int MFGSIZESTOPREASON_SIZE = 50;
        public static readonly int SLOT_SIZE = 50;
        public static readonly int DISPLAY_SIZE = 50;
        public static readonly int UPCCODE_SIZE = 50;
        public static readonly int ONSALE_SIZE = 50;
        public static readonly int COMBOSTOPREASON_SIZE = 50;
        public static readonly int FCB2BUNIVERSALPRODNUM_SIZE = 50;
        public static readonly int RECOVERYFEE_SIZE = 50;
        /// <summary>
        /// The two audit sizes are not used by the statements here, since Save never writes
        /// InsertedBy or LastChangedBy.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Originals as last read from the row, or the constructor defaults; Save compares each
        /// editable property with its field here, and only the constructors, Init and Delete assign
        /// them.
        /// </summary>
        private int _seqNum;
        private string _revelationStyleNumber;
        private string _manufacturerSKU;
        private string _tALVAVANDivColorName;
        private string _tALVAVANDivColorNumber;
        private string _manufacturerColorName;
        private string _manufacturerColorNumber;
        private string _shape;
        private string _length;
        private string _width;
        private string _thickness;
        private string _sizeName;
        private string _sizeID;
        private string _colorID;
        /// <summary>
        /// The stop and sale dates use the Date type and are parsed from strings in Init, while the
        /// two audit timestamps use DateTime?.
        /// </summary>
        private Date _mfgColorStopDate;
        private string _mfgColorStopReason;
        private Date _mfgSizeStopDate;
        private string _mfgSizeStopReason;
        private string _slot;
        private string _display;
        private string _uPCCode;
        private string _onSale;
        private Date _saleBeginDate;
        private Date _saleExpirationDate;
        private Date _comboStopDate;
        private string _comboStopReason;
        private string _fcB2BUniversalProdNum;
        private string _recoveryFee;
        private string _insertedBy;
        /// <summary>
        /// Audit originals are kept in step by Init and Delete but are never compared in Save,
        /// because Save does not write those columns.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Property and original get the same default throughout, so a new object has no pending
        /// changes, and SeqNum 0 marks it as unsaved; AddOnInit(true) runs only after every value
        /// is set.
        /// </summary>
        public GW_Combo()
        {
            SeqNum = _seqNum = 0;
            RevelationStyleNumber = _revelationStyleNumber = "";
            ManufacturerSKU = _manufacturerSKU = "";
            TALVAVANDivColorName = _tALVAVANDivColorName = "";
            TALVAVANDivColorNumber = _tALVAVANDivColorNumber = "";
            ManufacturerColorName = _manufacturerColorName = "";
            ManufacturerColorNumber = _manufacturerColorNumber = "";
            Shape = _shape = "";
            Length = _length = "";
            Width = _width = "";
            Thickness = _thickness = "";
            SizeName = _sizeName = "";
            SizeID = _sizeID = "";
            ColorID = _colorID = "";
            // Dates start as null while text columns start empty, so an insert of a new object
            // sends null for each date unless the caller sets one.
            MfgColorStopDate = _mfgColorStopDate = null;
            MfgColorStopReason = _mfgColorStopReason = "";
            MfgSizeStopDate = _mfgSizeStopDate = null;
            MfgSizeStopReason = _mfgSizeStopReason = "";
            Slot = _slot = "";
            Display = _display = "";
            UPCCode = _uPCCode = "";
            OnSale = _onSale = "";
            SaleBeginDate = _saleBeginDate = null;
            SaleExpirationDate = _saleExpirationDate = null;
            ComboStopDate = _comboStopDate = null;
            ComboStopReason = _comboStopReason = "";
            fcB2BUniversalProdNum = _fcB2BUniversalProdNum = "";
            RecoveryFee = _recoveryFee = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// The chained constructor has already run AddOnInit(true) on defaults; Init then loads the
        /// row, and AddOnInit(false) follows.
        /// </summary>
        internal GW_Combo(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads strictly by ordinal, so adding, removing or moving a column in BASE_QUERY means
        /// renumbering every later line here; both property and original are set, leaving the
        /// object unchanged and dropping any unsaved edits when called from Refresh.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key; the rest follow the numbered comments in BASE_QUERY one for
            // one.
            SeqNum = _seqNum = rs.GetInt32(0);
            RevelationStyleNumber = _revelationStyleNumber = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ManufacturerSKU = _manufacturerSKU = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            TALVAVANDivColorName = _tALVAVANDivColorName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            TALVAVANDivColorNumber = _tALVAVANDivColorNumber = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ManufacturerColorName = _manufacturerColorName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ManufacturerColorNumber = _manufacturerColorNumber = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Shape = _shape = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Thickness = _thickness = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            SizeName = _sizeName = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            SizeID = _sizeID = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ColorID = _colorID = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            // The date columns at ordinals 14, 16 and 22 to 24 are read with GetString and then
            // parsed by Date.DateFromString.
            MfgColorStopDate = _mfgColorStopDate = Date.DateFromString(rs.GetString(14));
            MfgColorStopReason = _mfgColorStopReason = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            MfgSizeStopDate = _mfgSizeStopDate = Date.DateFromString(rs.GetString(16));
            MfgSizeStopReason = _mfgSizeStopReason = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Slot = _slot = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Display = _display = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            UPCCode = _uPCCode = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            OnSale = _onSale = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            SaleBeginDate = _saleBeginDate = Date.DateFromString(rs.GetString(22));
            SaleExpirationDate = _saleExpirationDate = Date.DateFromString(rs.GetString(23));
            ComboStopDate = _comboStopDate = Date.DateFromString(rs.GetString(24));
            ComboStopReason = _comboStopReason = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            fcB2BUniversalProdNum = _fcB2BUniversalProdNum = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            RecoveryFee = _recoveryFee = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            // Only the two audit timestamps are read through SqlHelper.GetNullableDate, matching
            // their DateTime? type.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 29);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 31);
        }

        /// <summary>
        /// The identity key; within this class it is set by Init, by Save after an insert and by
        /// Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Editable columns: changing any of these makes the next Save include that column in its
        /// UPDATE.
        /// </summary>
        public string RevelationStyleNumber { get; set; }
        public string ManufacturerSKU { get; set; }
        public string TALVAVANDivColorName { get; set; }
        public string TALVAVANDivColorNumber { get; set; }
        public string ManufacturerColorName { get; set; }
        public string ManufacturerColorNumber { get; set; }
        public string Shape { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Thickness { get; set; }
        public string SizeName { get; set; }
        public string SizeID { get; set; }
        public string ColorID { get; set; }
        public Date MfgColorStopDate { get; set; }
        public string MfgColorStopReason { get; set; }
        public Date MfgSizeStopDate { get; set; }
        public string MfgSizeStopReason { get; set; }
        public string Slot { get; set; }
        public string Display { get; set; }
        public string UPCCode { get; set; }
        public string OnSale { get; set; }
        public Date SaleBeginDate { get; set; }
        public Date SaleExpirationDate { get; set; }
        public Date ComboStopDate { get; set; }
        public string ComboStopReason { get; set; }
        public string fcB2BUniversalProdNum { get; set; }
        public string RecoveryFee { get; set; }
        /// <summary>
        /// Audit values are read-only from outside the assembly and are refreshed from the table
        /// after each successful write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero means never inserted, or deleted since; this picks INSERT or UPDATE in Save and
        /// also sets the operation recorded in the response.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // Example: SeqNum 27 gives "27"; an unsaved object gives "0".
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
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command carries every parameter of whichever statement is chosen, and the
                // using block disposes it whether the save succeeds or throws.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Validation runs for the same operation the response was created with;
                        // when an error is recorded here or by PreSave, nothing is written and
                        // PostSave is skipped.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and adds its parameter;
                            // the leading comma of the first entry is cut off by Substring(1) when
                            // the statement is built.
                            string set = "";
                            // Each text column follows one pattern: on a difference it adds a
                            // VarChar parameter sized by its _SIZE constant and passes the value
                            // through EvalSqlString(false, true, ...), the same call the insert
                            // path uses.
                            if (RevelationStyleNumber != _revelationStyleNumber) { set += ",[RevelationStyleNumber]=@RevelationStyleNumber"; SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber)); }
                            if (ManufacturerSKU != _manufacturerSKU) { set += ",[ManufacturerSKU]=@ManufacturerSKU"; SqlHelper.AddWithValue(cmd, "@ManufacturerSKU", SqlDbType.VarChar, MANUFACTURERSKU_SIZE, EvalSqlString(false, true, ManufacturerSKU)); }
                            if (TALVAVANDivColorName != _tALVAVANDivColorName) { set += ",[TALVAVANDivColorName]=@TALVAVANDivColorName"; SqlHelper.AddWithValue(cmd, "@TALVAVANDivColorName", SqlDbType.VarChar, TALVAVANDIVCOLORNAME_SIZE, EvalSqlString(false, true, TALVAVANDivColorName)); }
                            if (TALVAVANDivColorNumber != _tALVAVANDivColorNumber) { set += ",[TALVAVANDivColorNumber]=@TALVAVANDivColorNumber"; SqlHelper.AddWithValue(cmd, "@TALVAVANDivColorNumber", SqlDbType.VarChar, TALVAVANDIVCOLORNUMBER_SIZE, EvalSqlString(false, true, TALVAVANDivColorNumber)); }
                            if (ManufacturerColorName != _manufacturerColorName) { set += ",[ManufacturerColorName]=@ManufacturerColorName"; SqlHelper.AddWithValue(cmd, "@ManufacturerColorName", SqlDbType.VarChar, MANUFACTURERCOLORNAME_SIZE, EvalSqlString(false, true, ManufacturerColorName)); }
                            if (ManufacturerColorNumber != _manufacturerColorNumber) { set += ",[ManufacturerColorNumber]=@ManufacturerColorNumber"; SqlHelper.AddWithValue(cmd, "@ManufacturerColorNumber", SqlDbType.VarChar, MANUFACTURERCOLORNUMBER_SIZE, EvalSqlString(false, true, ManufacturerColorNumber)); }
                            // Example: a row loaded with Shape "Round" and Width "12", where the
                            // caller sets Shape to "Oval" only, fires this test alone, giving set
                            // ",[Shape]=@Shape" and the final clause SET [Shape]=@Shape.
                            if (Shape != _shape) { set += ",[Shape]=@Shape"; SqlHelper.AddWithValue(cmd, "@Shape", SqlDbType.VarChar, SHAPE_SIZE, EvalSqlString(false, true, Shape)); }
                            if (Length != _length) { set += ",[Length]=@Length"; SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length)); }
                            if (Width != _width) { set += ",[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width)); }
                            if (Thickness != _thickness) { set += ",[Thickness]=@Thickness"; SqlHelper.AddWithValue(cmd, "@Thickness", SqlDbType.VarChar, THICKNESS_SIZE, EvalSqlString(false, true, Thickness)); }
                            if (SizeName != _sizeName) { set += ",[SizeName]=@SizeName"; SqlHelper.AddWithValue(cmd, "@SizeName", SqlDbType.VarChar, SIZENAME_SIZE, EvalSqlString(false, true, SizeName)); }
                            if (SizeID != _sizeID) { set += ",[SizeID]=@SizeID"; SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID)); }
                            if (ColorID != _colorID) { set += ",[ColorID]=@ColorID"; SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID)); }
                            // Date columns are added through the overload with no SqlDbType or
                            // size, on this path and on the insert path alike.
                            if (MfgColorStopDate != _mfgColorStopDate) { set += ",[MfgColorStopDate]=@MfgColorStopDate"; SqlHelper.AddWithValue(cmd, "@MfgColorStopDate", MfgColorStopDate); }
                            if (MfgColorStopReason != _mfgColorStopReason) { set += ",[MfgColorStopReason]=@MfgColorStopReason"; SqlHelper.AddWithValue(cmd, "@MfgColorStopReason", SqlDbType.VarChar, MFGCOLORSTOPREASON_SIZE, EvalSqlString(false, true, MfgColorStopReason)); }
                            if (MfgSizeStopDate != _mfgSizeStopDate) { set += ",[MfgSizeStopDate]=@MfgSizeStopDate"; SqlHelper.AddWithValue(cmd, "@MfgSizeStopDate", MfgSizeStopDate); }
                            if (MfgSizeStopReason != _mfgSizeStopReason) { set += ",[MfgSizeStopReason]=@MfgSizeStopReason"; SqlHelper.AddWithValue(cmd, "@MfgSizeStopReason", SqlDbType.VarChar, MFGSIZESTOPREASON_SIZE, EvalSqlString(false, true, MfgSizeStopReason)); }
                            if (Slot != _slot) { set += ",[Slot]=@Slot"; SqlHelper.AddWithValue(cmd, "@Slot", SqlDbType.VarChar, SLOT_SIZE, EvalSqlString(false, true, Slot)); }
                            if (Display != _display) { set += ",[Display]=@Display"; SqlHelper.AddWithValue(cmd, "@Display", SqlDbType.VarChar, DISPLAY_SIZE, EvalSqlString(false, true, Display)); }
                            if (UPCCode != _uPCCode) { set += ",[UPCCode]=@UPCCode"; SqlHelper.AddWithValue(cmd, "@UPCCode", SqlDbType.VarChar, UPCCODE_SIZE, EvalSqlString(false, true, UPCCode)); }
                            if (OnSale != _onSale) { set += ",[OnSale]=@OnSale"; SqlHelper.AddWithValue(cmd, "@OnSale", SqlDbType.VarChar, ONSALE_SIZE, EvalSqlString(false, true, OnSale)); }
                            // Three sale and stop dates follow the same pattern as the two
                            // manufacturer stop dates above.
                            if (SaleBeginDate != _saleBeginDate) { set += ",[SaleBeginDate]=@SaleBeginDate"; SqlHelper.AddWithValue(cmd, "@SaleBeginDate", SaleBeginDate); }
                            if (SaleExpirationDate != _saleExpirationDate) { set += ",[SaleExpirationDate]=@SaleExpirationDate"; SqlHelper.AddWithValue(cmd, "@SaleExpirationDate", SaleExpirationDate); }
                            if (ComboStopDate != _comboStopDate) { set += ",[ComboStopDate]=@ComboStopDate"; SqlHelper.AddWithValue(cmd, "@ComboStopDate", ComboStopDate); }
                            if (ComboStopReason != _comboStopReason) { set += ",[ComboStopReason]=@ComboStopReason"; SqlHelper.AddWithValue(cmd, "@ComboStopReason", SqlDbType.VarChar, COMBOSTOPREASON_SIZE, EvalSqlString(false, true, ComboStopReason)); }
                            if (fcB2BUniversalProdNum != _fcB2BUniversalProdNum) { set += ",[fcB2BUniversalProdNum]=@fcB2BUniversalProdNum"; SqlHelper.AddWithValue(cmd, "@fcB2BUniversalProdNum", SqlDbType.VarChar, FCB2BUNIVERSALPRODNUM_SIZE, EvalSqlString(false, true, fcB2BUniversalProdNum)); }
                            // Once this last test has run, set holds one clause per changed
                            // column, in the order of these lines.
                            if (RecoveryFee != _recoveryFee) { set += ",[RecoveryFee]=@RecoveryFee"; SqlHelper.AddWithValue(cmd, "@RecoveryFee", SqlDbType.VarChar, RECOVERYFEE_SIZE, EvalSqlString(false, true, RecoveryFee)); }
                            // With nothing changed, no statement runs and res stays null, so no
                            // result is added and no reload happens, though PostSave still runs.
                            if (set.Length > 0)
                            {
                                // SQL's = never matches NULL, so a null LastChangedDateTime needs
                                // the IS NULL form, and no parameter is added for it.
                                cmd.CommandText = "UPDATE [dbo].[GW_Combo] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // SqlClient binds parameters by name, so adding the key after the
                                // SET parameters does not affect the statement.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // A stale LastChangedDateTime makes the WHERE clause match no row,
                                // which is the case the summary above describes.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Writes all 27 editable columns whether changed or not, with VALUES
                            // in the same order as the column list; the key and the four audit
                            // columns are not written by this statement, and Refresh reads them
                            // back afterwards.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_Combo] ([RevelationStyleNumber],[ManufacturerSKU],[TALVAVANDivColorName],[TALVAVANDivColorNumber],[ManufacturerColorName],[ManufacturerColorNumber],[Shape],[Length],[Width],[Thickness],[SizeName],[SizeID],[ColorID],[MfgColorStopDate],[MfgColorStopReason],[MfgSizeStopDate],[MfgSizeStopReason],[Slot],[Display],[UPCCode],[OnSale],[SaleBeginDate],[SaleExpirationDate],[ComboStopDate],[ComboStopReason],[fcB2BUniversalProdNum],[RecoveryFee]) VALUES (@RevelationStyleNumber,@ManufacturerSKU,@TALVAVANDivColorName,@TALVAVANDivColorNumber,@ManufacturerColorName,@ManufacturerColorNumber,@Shape,@Length,@Width,@Thickness,@SizeName,@SizeID,@ColorID,@MfgColorStopDate,@MfgColorStopReason,@MfgSizeStopDate,@MfgSizeStopReason,@Slot,@Display,@UPCCode,@OnSale,@SaleBeginDate,@SaleExpirationDate,@ComboStopDate,@ComboStopReason,@fcB2BUniversalProdNum,@RecoveryFee)";
                            // Types, sizes and the EvalSqlString call match the update path, so a
                            // value is sent the same way whichever statement runs.
                            SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
                            SqlHelper.AddWithValue(cmd, "@ManufacturerSKU", SqlDbType.VarChar, MANUFACTURERSKU_SIZE, EvalSqlString(false, true, ManufacturerSKU));
                            SqlHelper.AddWithValue(cmd, "@TALVAVANDivColorName", SqlDbType.VarChar, TALVAVANDIVCOLORNAME_SIZE, EvalSqlString(false, true, TALVAVANDivColorName));
                            SqlHelper.AddWithValue(cmd, "@TALVAVANDivColorNumber", SqlDbType.VarChar, TALVAVANDIVCOLORNUMBER_SIZE, EvalSqlString(false, true, TALVAVANDivColorNumber));
                            SqlHelper.AddWithValue(cmd, "@ManufacturerColorName", SqlDbType.VarChar, MANUFACTURERCOLORNAME_SIZE, EvalSqlString(false, true, ManufacturerColorName));
                            SqlHelper.AddWithValue(cmd, "@ManufacturerColorNumber", SqlDbType.VarChar, MANUFACTURERCOLORNUMBER_SIZE, EvalSqlString(false, true, ManufacturerColorNumber));
                            SqlHelper.AddWithValue(cmd, "@Shape", SqlDbType.VarChar, SHAPE_SIZE, EvalSqlString(false, true, Shape));
                            SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
                            SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
                            SqlHelper.AddWithValue(cmd, "@Thickness", SqlDbType.VarChar, THICKNESS_SIZE, EvalSqlString(false, true, Thickness));
                            SqlHelper.AddWithValue(cmd, "@SizeName", SqlDbType.VarChar, SIZENAME_SIZE, EvalSqlString(false, true, SizeName));
                            SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID));
                            SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID));
                            // The date parameters use the overload without a type or size, as in
                            // the update path.
                            SqlHelper.AddWithValue(cmd, "@MfgColorStopDate", MfgColorStopDate);
                            SqlHelper.AddWithValue(cmd, "@MfgColorStopReason", SqlDbType.VarChar, MFGCOLORSTOPREASON_SIZE, EvalSqlString(false, true, MfgColorStopReason));
                            SqlHelper.AddWithValue(cmd, "@MfgSizeStopDate", MfgSizeStopDate);
                            SqlHelper.AddWithValue(cmd, "@MfgSizeStopReason", SqlDbType.VarChar, MFGSIZESTOPREASON_SIZE, EvalSqlString(false, true, MfgSizeStopReason));
                            SqlHelper.AddWithValue(cmd, "@Slot", SqlDbType.VarChar, SLOT_SIZE, EvalSqlString(false, true, Slot));
                            SqlHelper.AddWithValue(cmd, "@Display", SqlDbType.VarChar, DISPLAY_SIZE, EvalSqlString(false, true, Display));
                            SqlHelper.AddWithValue(cmd, "@UPCCode", SqlDbType.VarChar, UPCCODE_SIZE, EvalSqlString(false, true, UPCCode));
                            SqlHelper.AddWithValue(cmd, "@OnSale", SqlDbType.VarChar, ONSALE_SIZE, EvalSqlString(false, true, OnSale));
                            SqlHelper.AddWithValue(cmd, "@SaleBeginDate", SaleBeginDate);
                            SqlHelper.AddWithValue(cmd, "@SaleExpirationDate", SaleExpirationDate);
                            SqlHelper.AddWithValue(cmd, "@ComboStopDate", ComboStopDate);
                            SqlHelper.AddWithValue(cmd, "@ComboStopReason", SqlDbType.VarChar, COMBOSTOPREASON_SIZE, EvalSqlString(false, true, ComboStopReason));
                            SqlHelper.AddWithValue(cmd, "@fcB2BUniversalProdNum", SqlDbType.VarChar, FCB2BUNIVERSALPRODNUM_SIZE, EvalSqlString(false, true, fcB2BUniversalProdNum));
                            SqlHelper.AddWithValue(cmd, "@RecoveryFee", SqlDbType.VarChar, RECOVERYFEE_SIZE, EvalSqlString(false, true, RecoveryFee));
                            // The returned identity becomes the new key only when no error is
                            // reported.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // With the key set, ExistsInDatabase turns true, so the Refresh
                                // below selects the new row and a later Save takes the update
                                // path.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            // The insert or update result is recorded under "Save", whether or not
                            // it is an error.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh resets every property and original from the table; its
                                // own failure is only logged and leaves ores as it is.
                                Refresh();
                            }
                        }
                        // Runs after the write and reload, and also when no column had changed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any step, PreSave included, skips PostSave and is recorded as
                // the Save result.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only when a row with the current key was read; with no match or an
        /// exception it returns false, and with no match the values stay as they were.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Appending the WHERE clause to BASE_QUERY keeps Init's ordinals valid;
                    // BASE_QUERY ends with a space so the two join cleanly.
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
        public static GW_Combo Get(int seqNum)
        {
            // Example: Get(42) runs BASE_QUERY + "WHERE [SeqNum]=@P0" with @P0 = 42 and returns
            // the first object Query builds, or null.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<GW_Combo> Query(string sql, params object[] values)
        {
            List<GW_Combo> list = new List<GW_Combo>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Names follow the position in values, so the SQL must use @P0 for the first
                    // value, @P1 for the second, and so on.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, so AddOnInit runs
                            // twice per object, first with true and then with false.
                            list.Add(new GW_Combo(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation runs for Delete even on an unsaved object; with an error
                    // recorded, no statement runs.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GW_Combo] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // With SeqNum 0, as on a new object, the statement runs against key 0.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs whether or not the delete reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and audit values are reset; the editable properties and
                            // their originals keep their values, and a later Save inserts them all
                            // as a new row.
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
                // An exception is logged and recorded under "Delete", and the object keeps its
                // key.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Returns the table name only; DefaultFriendlyIdentity gives the key.
            return "GW_Combo";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The keys are compared boxed through object.Equals, which compares the int values.
            return obj is GW_Combo && Equals(((GW_Combo)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes only the key, consistent with Equals; because Save and Delete change SeqNum,
            // an object's hash changes with them.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[GW_Combo].[SeqNum]," + //0
            "[GW_Combo].[RevelationStyleNumber]," + //1
            "[GW_Combo].[ManufacturerSKU]," + //2
            "[GW_Combo].[TALVAVANDivColorName]," + //3
            "[GW_Combo].[TALVAVANDivColorNumber]," + //4
            "[GW_Combo].[ManufacturerColorName]," + //5
            "[GW_Combo].[ManufacturerColorNumber]," + //6
            "[GW_Combo].[Shape]," + //7
            "[GW_Combo].[Length]," + //8
            "[GW_Combo].[Width]," + //9
            "[GW_Combo].[Thickness]," + //10
            "[GW_Combo].[SizeName]," + //11
            "[GW_Combo].[SizeID]," + //12
            "[GW_Combo].[ColorID]," + //13
            "[GW_Combo].[MfgColorStopDate]," + //14
            "[GW_Combo].[MfgColorStopReason]," + //15
            "[GW_Combo].[MfgSizeStopDate]," + //16
            "[GW_Combo].[MfgSizeStopReason]," + //17
            "[GW_Combo].[Slot]," + //18
            "[GW_Combo].[Display]," + //19
            "[GW_Combo].[UPCCode]," + //20
            "[GW_Combo].[OnSale]," + //21
            "[GW_Combo].[SaleBeginDate]," + //22
            "[GW_Combo].[SaleExpirationDate]," + //23
            "[GW_Combo].[ComboStopDate]," + //24
            "[GW_Combo].[ComboStopReason]," + //25
            "[GW_Combo].[fcB2BUniversalProdNum]," + //26
            "[GW_Combo].[RecoveryFee]," + //27
            "[GW_Combo].[InsertedBy]," + //28
            "[GW_Combo].[InsertedDateTime]," + //29
            "[GW_Combo].[LastChangedBy]," + //30
            "[GW_Combo].[LastChangedDateTime] " + //31
            "FROM [dbo].[GW_Combo] WITH(NOLOCK) ";
    }
}
