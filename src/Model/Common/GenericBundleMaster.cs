/*
 * Maps rows of the GenericBundleMaster table to objects and writes them back. Each column has a
 * public property holding the current value and a private underscore field holding the value last
 * loaded from or saved to the database; Init fills both from a reader, and ResetFromCached copies
 * the fields back into the properties. Save compares each property with its field so that an
 * UPDATE sets only the columns that differ, and it guards the row with the loaded
 * LastChangedDateTime. Before validation, PreSave reloads product-derived columns from the
 * referenced Product. After a successful insert or update, Refresh rereads the row so both copies
 * match the database again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Common 		
{
    public class GenericBundleMaster : AbstractModel
		{
		/// <summary>
		/// Shared NLog logger that every catch block in this class writes to before it turns the
		/// exception into a result value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GenericBundleMaster).FullName);
		/// <summary>
		/// Table name; DefaultFriendlyName also returns it, so it doubles as the record type's
		/// display name.
		/// </summary>
		public static readonly string  TABLE = "GenericBundleMaster"; 
		/// <summary>
		/// Column-name constants, spelled exactly as the columns appear in BASE_QUERY and in the
		/// INSERT and UPDATE text built by Save.
		/// </summary>
		public static readonly string  CN_SeqNum = "SeqNum";
		public static readonly string  CN_BundleName = "BundleName";
		public static readonly string  CN_ProdCode = "ProdCode";
		public static readonly string  CN_Style = "Style";
		public static readonly string  CN_PrivateStyle = "PrivateStyle";
		public static readonly string  CN_StyleNumber = "StyleNumber";
		public static readonly string  CN_PrivateStyleNumber = "PrivateStyleNumber";
		public static readonly string  CN_ColorDesc = "ColorDesc";
		public static readonly string  CN_ColorNumber = "ColorNumber";
		public static readonly string  CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string  CN_PricelistSeqNum = "PricelistSeqNum";
		public static readonly string  CN_Width = "Width";
		public static readonly string  CN_Length = "Length";
		public static readonly string  CN_DefaultQty = "DefaultQty";
		public static readonly string  CN_Store_Code = "Store_Code";
		public static readonly string  CN_Source = "Source";
		public static readonly string  CN_Units = "Units";
		public static readonly string  CN_Supplier = "Supplier";
		public static readonly string  CN_PrivateSupplier = "PrivateSupplier";
		public static readonly string  CN_InsertedBy = "InsertedBy";
		public static readonly string  CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string  CN_LastChangedBy = "LastChangedBy";
		public static readonly string  CN_LastChangedDateTime = "LastChangedDateTime";
		
		/// <summary>
		/// Lengths of the VarChar columns. Save passes them as parameter sizes, so a change here
		/// must also be made in the table.
		/// </summary>
		public static readonly int BUNDLENAME_SIZE = 50;
		public static readonly int PRODCODE_SIZE = 2;
		public static readonly int STYLE_SIZE = 80;
		public static readonly int PRIVATESTYLE_SIZE = 80;
		public static readonly int STYLENUMBER_SIZE = 48;
		public static readonly int PRIVATESTYLENUMBER_SIZE = 48;
		public static readonly int COLORDESC_SIZE = 80;
		public static readonly int COLORNUMBER_SIZE = 80;
		public static readonly int WIDTH_SIZE = 20;
		public static readonly int LENGTH_SIZE = 20;
		public static readonly int SOURCE_SIZE = 20;
		public static readonly int UNITS_SIZE = 6;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int PRIVATESUPPLIER_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Column order here fixes the ordinals Init reads: SeqNum is 0, BundleName 1, and so on up
		/// to LastChangedDateTime at 22. Reordering, adding or removing a column means renumbering
		/// every GetXxx call in Init and the GetInt32(0) in GetBundleSeqNum. The text ends with a
		/// space so callers can append "WHERE ..." directly. WITH(NOLOCK) lets these reads return
		/// rows from uncommitted transactions.
		/// </summary>
		internal static string BASE_QUERY =    "SELECT " +
                                    "[GenericBundleMaster].[SeqNum]," +
                                    "[GenericBundleMaster].[BundleName]," +
                                    "[GenericBundleMaster].[ProdCode]," +
                                    "[GenericBundleMaster].[Style]," +
                                    "[GenericBundleMaster].[PrivateStyle]," +
                                    "[GenericBundleMaster].[StyleNumber]," +
                                    "[GenericBundleMaster].[PrivateStyleNumber]," +
                                    "[GenericBundleMaster].[ColorDesc]," +
                                    "[GenericBundleMaster].[ColorNumber]," +
                                    "[GenericBundleMaster].[ColorSeqNum]," +
                                    "[GenericBundleMaster].[PricelistSeqNum]," +
                                    "[GenericBundleMaster].[Width]," +
                                    "[GenericBundleMaster].[Length]," +
                                    "[GenericBundleMaster].[DefaultQty]," +
                                    "[GenericBundleMaster].[Store_Code]," +
                                    "[GenericBundleMaster].[Source]," +
                                    "[GenericBundleMaster].[Units]," +
                                    "[GenericBundleMaster].[Supplier]," +
                                    "[GenericBundleMaster].[PrivateSupplier]," +
                                    "[GenericBundleMaster].[InsertedBy]," +
                                    "[GenericBundleMaster].[InsertedDateTime]," +
                                    "[GenericBundleMaster].[LastChangedBy]," +
                                    "[GenericBundleMaster].[LastChangedDateTime] " +
                                    "FROM [dbo].[GenericBundleMaster] WITH(NOLOCK) ";
		
		
		/// <summary>
		/// Snapshot of the row as last read or written. Save diffs the properties against these
		/// fields, and ResetFromCached restores from them. Only the constructors, Init and Delete
		/// write them, so property setters never touch them.
		/// </summary>
		private int _seqNum;
		private string _bundleName;
		private string _prodCode;
		private string _style;
		private string _privateStyle;
		private string _styleNumber;
		private string _privateStyleNumber;
		private string _colorDesc;
		private string _colorNumber;
		/// <summary>
		/// Nullable because Init reads this column with GetNullableInt; LoadProductDataToTemplate
		/// turns a null into 0 before a save.
		/// </summary>
		private int? _colorSeqNum;
		private int? _pricelistSeqNum;
		private string _width;
		private string _length;
		/// <summary>
		/// DefaultQty is read with GetDouble, so the column is expected to be a float.
		/// </summary>
		private double _defaultQty;
		private int _store_Code;
		private string _source;
		private string _units;
		private string _supplier;
		private string _privateSupplier;
		private string _insertedBy;
		/// <summary>
		/// Null means the column was NULL or the record was never loaded. Save then adds "IS NULL"
		/// to the UPDATE guard instead of an equality test.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Starts with every property equal to its cached field, with SeqNum 0 so ExistsInDatabase
		/// is false and Save inserts.
		/// </summary>
		public GenericBundleMaster() : base()
			{
			_seqNum = SeqNum = 0;
			_bundleName = BundleName = "";
			ProdCode = _prodCode = null;
			Style = _style = null;
			PrivateStyle = _privateStyle = null;
			StyleNumber = _styleNumber = null;
			PrivateStyleNumber = _privateStyleNumber = null;
			ColorDesc = _colorDesc = null;
			ColorNumber = _colorNumber = null;
			ColorSeqNum = _colorSeqNum = null;
			PricelistSeqNum = _pricelistSeqNum = null;
			_width = Width = "";
			_length = Length = "";
			DefaultQty = _defaultQty = 0;
			_store_Code = Store_Code = 0;
			_source = Source = "";
			_units = Units = "";
			Supplier = _supplier = "";
			_privateSupplier = PrivateSupplier = "";
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;

            // Runs after all the assignments above, so its DefaultQty 1 and Source "MANUAL IMP"
            // replace the property values but not the cached fields. A new object therefore
            // reverts to 0 and "" if ResetFromCached is called.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column from another instance into both the properties and the cache. With
        /// clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row rather
        /// than updating the source.
        /// </summary>
        public GenericBundleMaster(GenericBundleMaster genericbundlemaster, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the object exactly as the default constructor made it,
            // including the AddOnInit(true) defaults.
            if (genericbundlemaster != null) {
                if (!clearPrimaryKey) {
                SeqNum = _seqNum = genericbundlemaster.SeqNum;
                } 
                BundleName = _bundleName = genericbundlemaster.BundleName;
                ProdCode = _prodCode = genericbundlemaster.ProdCode;
                Style = _style = genericbundlemaster.Style;
                PrivateStyle = _privateStyle = genericbundlemaster.PrivateStyle;
                StyleNumber = _styleNumber = genericbundlemaster.StyleNumber;
                PrivateStyleNumber = _privateStyleNumber = genericbundlemaster.PrivateStyleNumber;
                ColorDesc = _colorDesc = genericbundlemaster.ColorDesc;
                ColorNumber = _colorNumber = genericbundlemaster.ColorNumber;
                ColorSeqNum = _colorSeqNum = genericbundlemaster.ColorSeqNum;
                PricelistSeqNum = _pricelistSeqNum = genericbundlemaster.PricelistSeqNum;
                Width = _width = genericbundlemaster.Width;
                Length = _length = genericbundlemaster.Length;
                DefaultQty = _defaultQty = genericbundlemaster.DefaultQty;
                Store_Code = _store_Code = genericbundlemaster.Store_Code;
                Source = _source = genericbundlemaster.Source;
                Units = _units = genericbundlemaster.Units;
                Supplier = _supplier = genericbundlemaster.Supplier;
                PrivateSupplier = _privateSupplier = genericbundlemaster.PrivateSupplier;
                InsertedBy = _insertedBy = genericbundlemaster.InsertedBy;
                InsertedDateTime = _insertedDateTime = genericbundlemaster.InsertedDateTime;
                LastChangedBy = _lastChangedBy = genericbundlemaster.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = genericbundlemaster.LastChangedDateTime;

                // Replaces nulls in six string properties with "", but not in their cached fields.
                // A copy of a record with a null Style thus starts with Style "" against _style
                // null, which Save's diff treats as a change.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by the Get and list methods for each row the reader is positioned on. The caller
        /// must already have called Read, and the reader's columns must be in BASE_QUERY order.
        /// </summary>
        internal GenericBundleMaster(SqlDataReader rs) : this()
        {
            // Init runs after the default constructor, so it overwrites the AddOnInit(true)
            // defaults with the row's values. The later AddOnInit(false) then blanks the six
            // nullable string properties as described for the copy constructor.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads one reader row into both the property and the cached field of every column.
        /// Columns 2–10, 20 and 22 go through SqlHelper's nullable readers. The rest use the typed
        /// getters directly, which throw if the value is DBNull. Refresh also calls this, so it
        /// resets every pending edit to the database values.
        /// </summary>
        private void Init(SqlDataReader rs)
            {
            SeqNum = _seqNum = rs.GetInt32(0);
            // Non-null string columns pass through Utilities.EvalStringIgnoreTab before being
            // stored.
            BundleName = _bundleName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ProdCode = _prodCode = SqlHelper.GetNullableString(rs, 2);
            Style = _style = SqlHelper.GetNullableString(rs, 3);
            PrivateStyle = _privateStyle = SqlHelper.GetNullableString(rs, 4);
            StyleNumber = _styleNumber = SqlHelper.GetNullableString(rs, 5);
            PrivateStyleNumber = _privateStyleNumber = SqlHelper.GetNullableString(rs, 6);
            ColorDesc = _colorDesc = SqlHelper.GetNullableString(rs, 7);
            ColorNumber = _colorNumber = SqlHelper.GetNullableString(rs, 8);
            ColorSeqNum = _colorSeqNum = SqlHelper.GetNullableInt(rs, 9);
            PricelistSeqNum = _pricelistSeqNum = SqlHelper.GetNullableInt(rs, 10);
            Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            DefaultQty = _defaultQty = rs.GetDouble(13);
            Store_Code = _store_Code = rs.GetInt32(14);
            Source = _source = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            PrivateSupplier = _privateSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
            }

        /// <summary>
        /// Copies all non-key properties from another instance but leaves SeqNum and the cached
        /// fields alone. This instance keeps its identity, and the next Save updates every column
        /// whose merged value differs from what was loaded. InsertedBy and the other audit
        /// properties are copied too, but Save never writes them.
        /// </summary>
        public void Merge(GenericBundleMaster genericbundlemaster)
        {
            if (genericbundlemaster != null) {
                BundleName = genericbundlemaster.BundleName;
                ProdCode = genericbundlemaster.ProdCode;
                Style = genericbundlemaster.Style;
                PrivateStyle = genericbundlemaster.PrivateStyle;
                StyleNumber = genericbundlemaster.StyleNumber;
                PrivateStyleNumber = genericbundlemaster.PrivateStyleNumber;
                ColorDesc = genericbundlemaster.ColorDesc;
                ColorNumber = genericbundlemaster.ColorNumber;
                ColorSeqNum = genericbundlemaster.ColorSeqNum;
                PricelistSeqNum = genericbundlemaster.PricelistSeqNum;
                Width = genericbundlemaster.Width;
                Length = genericbundlemaster.Length;
                DefaultQty = genericbundlemaster.DefaultQty;
                Store_Code = genericbundlemaster.Store_Code;
                Source = genericbundlemaster.Source;
                Units = genericbundlemaster.Units;
                Supplier = genericbundlemaster.Supplier;
                PrivateSupplier = genericbundlemaster.PrivateSupplier;
                InsertedBy = genericbundlemaster.InsertedBy;
                InsertedDateTime = genericbundlemaster.InsertedDateTime;
                LastChangedBy = genericbundlemaster.LastChangedBy;
                LastChangedDateTime = genericbundlemaster.LastChangedDateTime;
            }
                            // Runs even when the argument is null, so nulls in the six string
                            // properties become "" either way.
                            AddOnInit(false);
            }

        /// <summary>
        /// Set only inside the assembly: by Init, by Save after an insert, by Delete and by
        /// ResetFromCached. 0 is the "not yet stored" marker that ExistsInDatabase tests.
        /// </summary>
        public int SeqNum { get; internal set; }	
        public string BundleName { get; set; }	
        public string ProdCode { get; set; }	
        public string Style { get; set; }	
        public string PrivateStyle { get; set; }	
        public string StyleNumber { get; set; }	
        public string PrivateStyleNumber { get; set; }	
        public string ColorDesc { get; set; }	
        public string ColorNumber { get; set; }	
        public int? ColorSeqNum { get; set; }	
        public int? PricelistSeqNum { get; set; }	
        public string Width { get; set; }	
        public string Length { get; set; }	
        public double DefaultQty { get; set; }	
        public int Store_Code { get; set; }	
        public string Source { get; set; }	
        public string Units { get; set; }	
        public string Supplier { get; set; }	
        public string PrivateSupplier { get; set; }	
        /// <summary>
        /// The four audit properties are filled by Init from the database and are not in Save's
        /// INSERT or UPDATE column lists. Changing them in memory has no effect on the row.
        /// </summary>
        public string InsertedBy { get; internal set; }	
        public DateTime? InsertedDateTime { get; internal set; }	
        public string LastChangedBy { get; internal set; }	
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Any non-zero SeqNum counts as stored; the database is not consulted. After Delete
            // succeeds, SeqNum is reset to 0, so the same object would be inserted again.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { 
                        // "0" for a record that has not been inserted.
                        return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase and returns an OperationResponseList
        /// holding validation and SQL outcomes. Exceptions do not escape: they are logged and added
        /// to the result. PreSave runs before validation in both paths, and both PostSave calls are
        /// skipped when validation reports an error. With skipValidation true, no validator is
        /// created.
        /// </summary>
        public override OperationResponseList Save (bool skipValidation = false)
		{
			OperationResponseList ort = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
						
			try
				{
				// The command comes from DbLogon.SqlCommand and is disposed when the using block
				// ends, on both paths.
				using (SqlCommand cmd = DbLogon.SqlCommand)
					{
					if (ExistsInDatabase) {
                        ModelOperation operation = ModelOperation.Update;

                        ort = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before the diff below, so the product data it loads into
                        // the properties counts as changes just like user edits.
                        PreSave(ort, skipValidation);

                        if (!skipValidation) {
                            validator = GetDataValidator();
                            ort.Validation = validator.Validate(operation);
                        }
                        // A validation error leaves the row untouched and skips PostSave; ort
                        // carries the validation result back to the caller.
                        if (!ort.IsError) {
                            // first controls the comma between SET items, and needToSave records
                            // whether any column differs. Example: if only Style and Units
                            // changed, the text becomes "UPDATE [dbo].[GenericBundleMaster] SET
                            // [Style]=@Style,[Units]=@Units WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            bool first = true;
                            bool needToSave = false;
                            cmd.CommandText = "UPDATE [dbo].[GenericBundleMaster] SET ";
                            // String comparison is by value, so a property set back to its loaded
                            // text is not written. null and "" count as different.
                            if (BundleName != _bundleName)  {
                                cmd.CommandText += (first ? "" : ",") + "[BundleName]=@BundleName";
                                // The first EvalSqlString argument is true for exactly the columns
                                // that Init reads as nullable.
                                SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.VarChar, BUNDLENAME_SIZE, EvalSqlString(false, true, BundleName));
                                needToSave = true;
                                first = false;
                            }
                            if (ProdCode != _prodCode)  {
                                cmd.CommandText += (first ? "" : ",") + "[ProdCode]=@ProdCode";
                                SqlHelper.AddWithValue(cmd, "@ProdCode", SqlDbType.VarChar, PRODCODE_SIZE, EvalSqlString(true, true, ProdCode));
                                needToSave = true;
                                first = false;
                            }
                            if (Style != _style)  {
                                cmd.CommandText += (first ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(true, true, Style));
                                needToSave = true;
                                first = false;
                            }
                            if (PrivateStyle != _privateStyle)  {
                                cmd.CommandText += (first ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
                                SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(true, true, PrivateStyle));
                                needToSave = true;
                                first = false;
                            }
                            if (StyleNumber != _styleNumber)  {
                                cmd.CommandText += (first ? "" : ",") + "[StyleNumber]=@StyleNumber";
                                SqlHelper.AddWithValue(cmd, "@StyleNumber", SqlDbType.VarChar, STYLENUMBER_SIZE, EvalSqlString(true, true, StyleNumber));
                                needToSave = true;
                                first = false;
                            }
                            if (PrivateStyleNumber != _privateStyleNumber)  {
                                cmd.CommandText += (first ? "" : ",") + "[PrivateStyleNumber]=@PrivateStyleNumber";
                                SqlHelper.AddWithValue(cmd, "@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, EvalSqlString(true, true, PrivateStyleNumber));
                                needToSave = true;
                                first = false;
                            }
                            if (ColorDesc != _colorDesc)  {
                                cmd.CommandText += (first ? "" : ",") + "[ColorDesc]=@ColorDesc";
                                SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(true, true, ColorDesc));
                                needToSave = true;
                                first = false;
                            }
                            if (ColorNumber != _colorNumber)  {
                                cmd.CommandText += (first ? "" : ",") + "[ColorNumber]=@ColorNumber";
                                SqlHelper.AddWithValue(cmd, "@ColorNumber", SqlDbType.VarChar, COLORNUMBER_SIZE, EvalSqlString(true, true, ColorNumber));
                                needToSave = true;
                                first = false;
                            }
                            // For int? the != operator is lifted: null against 5 differs, null
                            // against null does not.
                            if (ColorSeqNum != _colorSeqNum)  {
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                // Numeric columns use the overload without a size, so no VARCHAR
                                // length applies.
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                needToSave = true;
                                first = false;
                            }
                            if (PricelistSeqNum != _pricelistSeqNum)  {
                                cmd.CommandText += (first ? "" : ",") + "[PricelistSeqNum]=@PricelistSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
                                needToSave = true;
                                first = false;
                            }
                            if (Width != _width)  {
                                cmd.CommandText += (first ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
                                needToSave = true;
                                first = false;
                            }
                            if (Length != _length)  {
                                cmd.CommandText += (first ? "" : ",") + "[Length]=@Length";
                                SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
                                needToSave = true;
                                first = false;
                            }
                            // Exact double comparison; any change in the stored value, however
                            // small, is written.
                            if (DefaultQty != _defaultQty)  {
                                cmd.CommandText += (first ? "" : ",") + "[DefaultQty]=@DefaultQty";
                                SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
                                needToSave = true;
                                first = false;
                            }
                            if (Store_Code != _store_Code)  {
                                cmd.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
                                SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                                needToSave = true;
                                first = false;
                            }
                            if (Source != _source)  {
                                cmd.CommandText += (first ? "" : ",") + "[Source]=@Source";
                                SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, Source));
                                needToSave = true;
                                first = false;
                            }
                            if (Units != _units)  {
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                                needToSave = true;
                                first = false;
                            }
                            if (Supplier != _supplier)  {
                                cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                                needToSave = true;
                                first = false;
                            }
                            if (PrivateSupplier != _privateSupplier)  {
                                cmd.CommandText += (first ? "" : ",") + "[PrivateSupplier]=@PrivateSupplier";
                                SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, PrivateSupplier));
                                needToSave = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when nothing changed. Without
                            // needToSave the resulting "SET  WHERE" text would be invalid, but it
                            // is then never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Optimistic check: the update matches the row only if its
                            // LastChangedDateTime still equals the value this object loaded. If
                            // another writer has changed it since, the row is not updated.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (needToSave) {
                                // Runs only when at least one column differs. With no change, no
                                // SQL is sent, but PostSave still runs.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ort.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // Rereads the row so the cached fields and LastChangedDateTime
                                    // match the database; the next Save then diffs against the new
                                    // state.
                                    Refresh();
                                }
                            }
                            PostSave(ort, skipValidation);
                        }
                    } else {
                        // Insert path: SeqNum is 0 here, and the identity column assigns the key.
                        ort = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(ort, skipValidation);

                        if (!skipValidation) {
                            validator = GetDataValidator();
                            ort.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ort.IsError) {
                            // Lists the 18 editable columns. SeqNum and the four audit columns are
                            // omitted, so their values come from the database side.
                            cmd.CommandText = "INSERT INTO [dbo].[GenericBundleMaster] ([BundleName],[ProdCode],[Style],[PrivateStyle],[StyleNumber],[PrivateStyleNumber],[ColorDesc],[ColorNumber],[ColorSeqNum],[PricelistSeqNum],[Width],[Length],[DefaultQty],[Store_Code],[Source],[Units],[Supplier],[PrivateSupplier]) VALUES (@BundleName,@ProdCode,@Style,@PrivateStyle,@StyleNumber,@PrivateStyleNumber,@ColorDesc,@ColorNumber,@ColorSeqNum,@PricelistSeqNum,@Width,@Length,@DefaultQty,@Store_Code,@Source,@Units,@Supplier,@PrivateSupplier)";
                            SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.VarChar, BUNDLENAME_SIZE, EvalSqlString(false, true, BundleName));
                            SqlHelper.AddWithValue(cmd, "@ProdCode", SqlDbType.VarChar, PRODCODE_SIZE, EvalSqlString(true, true, ProdCode));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(true, true, Style));
                            SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(true, true, PrivateStyle));
                            SqlHelper.AddWithValue(cmd, "@StyleNumber", SqlDbType.VarChar, STYLENUMBER_SIZE, EvalSqlString(true, true, StyleNumber));
                            SqlHelper.AddWithValue(cmd, "@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, EvalSqlString(true, true, PrivateStyleNumber));
                            SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(true, true, ColorDesc));
                            SqlHelper.AddWithValue(cmd, "@ColorNumber", SqlDbType.VarChar, COLORNUMBER_SIZE, EvalSqlString(true, true, ColorNumber));
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
                            SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
                            SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
                            SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                            SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, Source));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, PrivateSupplier));

                            // The helper returns the new identity in sqlResponse.Identity. That
                            // value becomes SeqNum, which Refresh then needs to find the row.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ort.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) {
                                // SeqNum is set before Refresh because Refresh looks the row up by
                                // it. After this, ExistsInDatabase is true and a later Save
                                // updates.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(ort, skipValidation);
                        }
					}
				}
            }
				catch(Exception e)
				{
				LOG.Error(e);
					// ort is still null if the exception came before either path created it, for
					// example from DbLogon.SqlCommand. ExistsInDatabase is read at this point, so
					// an insert that already received its SeqNum is reported as an Update.
					if (ort == null) ort = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
					ort.AddResult("Save", e);				
				}
			
			return ort;
			}
					
		/// <summary>
		/// Reloads this object from the row with its SeqNum and returns true. If no row matches,
		/// the object is left unchanged and the result is false. A database exception is logged and
		/// also yields false. AddOnInit is not called, so null string columns stay null in the
		/// properties.
		/// </summary>
		public override bool Refresh()
			{	
			bool toReturn = false;
			try
				{
				using (SqlCommand cmd = DbLogon.SqlCommand)
					{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				
					using (SqlDataReader rs = cmd.ExecuteReader())
						{
						if (rs.Read())
							{
							Init(rs);									
							toReturn = true;
							}
						}
					}
				}
			catch(Exception e)
				{
				LOG.Error(e);
				toReturn = false;							
				}
			
			return toReturn;			
			}

	    /// <summary>
	    /// Returns the row with the given key, or null when no row matches or the query throws; the
	    /// caller cannot tell the two apart.
	    /// </summary>
	    public static GenericBundleMaster Get(int SeqNum)
    	    {
			GenericBundleMaster toReturn = null;
			
			try
				{
				using (SqlCommand cmd = DbLogon.SqlCommand)
					{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
						{
						if (rs.Read())
							{
							toReturn = new GenericBundleMaster(rs) ;																					
							}
						}
					}
				}
			catch(Exception e)
				{
				LOG.Error(e);
				toReturn = null;							
				}
			
			return toReturn;			
            }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, in whatever order the server returns them.
        /// Keys with no row are skipped. On any exception the result is an empty list, never null.
        /// </summary>
        public static List<GenericBundleMaster> Get(List<int> SeqNum)
    	    {
			List<GenericBundleMaster> toReturn = new List<GenericBundleMaster>();
			
			try
				{
				using (SqlCommand cmd = DbLogon.SqlCommand)
					{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper builds the IN clause on [SeqNum] from the list, with parameters
					// named from the "@Param" prefix, and appends it after "WHERE ".
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
						{
						while (rs.Read())
							{
							toReturn.Add(new GenericBundleMaster(rs));													
							}
						}
					}
				}
			catch(Exception e)
				{
				LOG.Error(e);
				toReturn = new List<GenericBundleMaster>();							
				}
			
			return toReturn;			
            }

        /// <summary>
        /// Discards unsaved edits by copying the cached fields back into every property, SeqNum
        /// included. After a successful Save or Refresh this restores the database values.
        /// </summary>
        public void ResetFromCached()
		    {
            SeqNum = _seqNum;
            BundleName = _bundleName;
            ProdCode = _prodCode;
            Style = _style;
            PrivateStyle = _privateStyle;
            StyleNumber = _styleNumber;
            PrivateStyleNumber = _privateStyleNumber;
            ColorDesc = _colorDesc;
            ColorNumber = _colorNumber;
            ColorSeqNum = _colorSeqNum;
            PricelistSeqNum = _pricelistSeqNum;
            Width = _width;
            Length = _length;
            DefaultQty = _defaultQty;
            Store_Code = _store_Code;
            Source = _source;
            Units = _units;
            Supplier = _supplier;
            PrivateSupplier = _privateSupplier;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
		    }
				
      	/// <summary>
      	/// Validates, deletes the row by SeqNum and returns the outcome; exceptions are logged and
      	/// added to the result. PostDelete runs after the SQL whether or not it reported an error.
      	/// </summary>
      	public override OperationResponseList Delete(bool skipValidation = false)
		    {			
		    OperationResponseList ort = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
	
		    Zenlavo.Model.Validation.IDataValidator validator = null;
		   
		    try
			    {
			    using (SqlCommand cmd = DbLogon.SqlCommand)
				    {
					if (!skipValidation) {
						validator = GetDataValidator();
						ort.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!ort.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[GenericBundleMaster] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ort.AddResult("Delete", sqlResponse);
						PostDelete(ort);
						if (!sqlResponse.IsError) {
							// On success, SeqNum and the audit values are cleared in both copies.
							// The other columns are kept, so calling Save next would insert a new
							// row with the same data.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
				    }
				    }
                }
            catch (Exception e)
                {
                LOG.Error(e);
                ort.AddResult("Delete", e);
                }

            return ort;
            }

        /// <summary>
        /// Returns the table name for every instance; the key is not included.
        /// </summary>
        public override string ToString()
            {
            return "GenericBundleMaster";
            }

        /// <summary>
        /// Identity is SeqNum alone: two records with the same key are equal even if other columns
        /// differ. Any two unsaved records are equal because both have SeqNum 0.
        /// </summary>
        public override bool Equals(Object obj)
		    {
            return obj != null && obj is GenericBundleMaster && ((GenericBundleMaster)obj).SeqNum == SeqNum;			
		    }

        /// <summary>
        /// Derived from SeqNum, matching Equals. A record's hash changes when an insert sets SeqNum
        /// or a delete resets it, so it should not sit in a hash set or dictionary across those
        /// calls.
        /// </summary>
        public override int GetHashCode()
		    {
            return SeqNum.GetHashCode();
		    }

        /// <summary>
        /// Returns a new validator bound to this instance on each call; Save and Delete call it
        /// only when validation is not skipped.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		    {
            return new Zenlavo.Model.Validation.Common.GenericBundleMasterValidator(this);
		    }

        /// <summary>
        /// Returns the rows for one price list and colour, or null both when none match and when
        /// the query fails. Because the test is "=", a colorSeqNum of 0 matches rows whose
        /// ColorSeqNum is 0, not rows where it is NULL.
        /// </summary>
        public static List<GenericBundleMaster> GetWithPriceListAndColorSN(int priceListSeqNum, int colorSeqNum = 0)
        {
            List<GenericBundleMaster> toReturn = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@PriceListSeqNum AND [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", priceListSeqNum);
                    SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // The list is created only when the reader has rows, which is why an empty
                        // result comes back as null rather than an empty list.
                        if (rs.HasRows)
                        {
                            toReturn = new List<GenericBundleMaster>();
                            while(rs.Read())
                                toReturn.Add(new GenericBundleMaster(rs));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// Same as above but for a colour alone: null means either no matching rows or an error,
        /// and NULL ColorSeqNum rows never match.
        /// </summary>
        public static List<GenericBundleMaster> GetWithColorSN(int colorSeqNum)
        {
            List<GenericBundleMaster> toReturn = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum] = @ColorSeqNum";
                    SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.HasRows)
                        {
                            toReturn = new List<GenericBundleMaster>();
                            while (rs.Read())
                                toReturn.Add(new GenericBundleMaster(rs));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// Runs the full BASE_QUERY but keeps only column 0, which BASE_QUERY puts as SeqNum. Like
        /// the other lookups, it returns null on no rows or on error.
        /// </summary>
        public static List<int> GetBundleSeqNum(int priceListSeqNum, int colorSeqNum = 0)
        {
            List<int> toReturn = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@PriceListSeqNum AND [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", priceListSeqNum);
                    SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows)
                        {
                            toReturn = new List<int>();
                            while(rs.Read())
                                toReturn.Add(rs.GetInt32(0));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// Returns every row in the table, in no specified order. An empty table and a failed query
        /// both give null.
        /// </summary>
        public static List<GenericBundleMaster> List()
        {
            List<GenericBundleMaster> toReturn = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.HasRows)
                        {
                            toReturn = new List<GenericBundleMaster>();
                            while (rs.Read())
                                toReturn.Add(new GenericBundleMaster(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = null;
            }

            return toReturn;
        }
        
        /// <summary>
        /// Called at the end of each constructor and by Merge. The default constructor gets
        /// DefaultQty 1 and Source "MANUAL IMP". Every other caller gets "" in place of null for
        /// the six nullable descriptive strings. Only the properties are changed, never the cached
        /// fields.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            if (isDefaultConstructor) {
                DefaultQty = 1;
                Source = "MANUAL IMP";
            } else {
                if (Style == null)
                    Style = "";
                if (PrivateStyle == null)
                    PrivateStyle = "";
                if (StyleNumber == null)
                    StyleNumber = "";
                if (PrivateStyleNumber == null)
                    PrivateStyleNumber = "";
                if (ColorDesc == null)
                    ColorDesc = "";
                if (ColorNumber == null)
                    ColorNumber = "";
            }
        }

        /// <summary>
        /// Loads the full rows for the colour just to see whether any exist. A query error gives
        /// null from GetWithColorSN and so reads as false.
        /// </summary>
        public static bool HasBundles_ColorSeqNum(int colorSeqNum)
        {
            bool result = false;
            List<GenericBundleMaster> lgbm = GetWithColorSN(colorSeqNum);
            if (lgbm != null && lgbm.Count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Checks bundles of every colour for the price list.
        /// </summary>
        public static bool HasBundles_PricelistSeqNum(int PriceListSeqNum)
        {
            bool result = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Counts on the server instead of loading rows. WITH(NOLOCK) means uncommitted
                    // inserts or deletes can affect the count.
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[GenericBundleMaster] WITH(NOLOCK) WHERE [PriceListSeqNum]=@PriceListSeqNum";
                    SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                    result = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
                }
            } catch (Exception e) {
                // A database error is reported as false, the same as "no bundles".
                LOG.Error(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overwrites the product-derived columns from the Product identified by PricelistSeqNum
        /// and ColorSeqNum. It does nothing when PricelistSeqNum is null or 0. A null ColorSeqNum
        /// is first set to 0, and that 0 is what Save then writes. An exception thrown here, for
        /// example if product is null, passes through PreSave into Save's catch.
        /// </summary>
        private void LoadProductDataToTemplate() {

            if (PricelistSeqNum != null)
            {
                if (PricelistSeqNum.Value != 0)
                {

                    if (ColorSeqNum == null)
                    {
                        ColorSeqNum = 0;
                    }

                    Product product = Product.Get(PricelistSeqNum.Value, false, false, false, ColorSeqNum.Value);

                    ProdCode = product.Pr_Code;
                    Style = product.Supplier_Style;
                    PrivateStyle = product.Private_Style;
                    StyleNumber = product.StyleNum;
                    PrivateStyleNumber = product.PrivStyleNum;
                    Store_Code = product.StoreCode;
                    Supplier = product.Supplier;
                    PrivateSupplier = product.PrivSupplier;
                    // Item products supply width, length and units. Roll products supply only
                    // width, from RollWidth. Length and Units then keep their current values, as
                    // they do for any other inventory type.
                    if (product.InventoryType == Flags.InventoryType.Item)
                    {
                        Width = product.ItemWidth;
                        Length = product.ItemLength;
                        Units = product.Units;
                    } else if (product.InventoryType == Flags.InventoryType.Roll)
                    {
                        Width = product.RollWidth.ToString();
                    }
                    // Colour text is copied only for a specific colour and only from the first
                    // entry of product.Colors. With ColorSeqNum 0, ColorDesc and ColorNumber are
                    // left as they were.
                    if (ColorSeqNum.Value != 0) {
                        if (product.Colors != null) {
                            ColorDesc = product.Colors[0].ColorDescription;
                            ColorNumber = product.Colors[0].ColorNum;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every Save, insert or update, before validation and even when validation is
        /// skipped. The product lookup therefore happens each time, and its values replace any
        /// manual edits to those columns.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation) {
            
                LoadProductDataToTemplate();
            
        }
        }
}
