/*
 * Maps one row of the GenericBundleDetail table to an object and reads, inserts, updates and
 * deletes it with parameterised SQL Server commands. Each column has a public property and a
 * private cached copy. The constructors and Init set both, while setters, Merge and the product
 * lookups change only the property, so Save's UPDATE writes just the columns whose property
 * differs from its cached copy. Every save runs PreSave, which reloads product fields from the
 * price list entry, then validation, then the SQL, then Refresh, which reloads the row and resets
 * the cached copies. All reads share BASE_QUERY, and Init depends on its column order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using System.Text;

// This code was generated from database schema and will be overwritten when re-run.  
// Any modifications made to this file are subject to being overwritten at any time.

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A row is identified by SeqNum alone. Zero means the row is not stored yet, and that drives
    /// ExistsInDatabase, IsInsert, Equals and the choice between INSERT and UPDATE in Save.
    /// </summary>
    [Serializable]
    public class GenericBundleDetail : AbstractModel
    {
        /// <summary>
        /// Every catch block below logs here and then returns a failed result, null or an empty
        /// list instead of rethrowing, so callers see errors only through those results and this
        /// log.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GenericBundleDetail).FullName);

        /// <summary>
        /// Returned as DefaultFriendlyName; the SQL text in this class spells the table name out
        /// literally rather than building on this field.
        /// </summary>
        public static readonly string TABLE = "GenericBundleDetail";

        /// <summary>
        /// Plain column names that match the bracketed names in BASE_QUERY, the INSERT and the
        /// UPDATE; the SQL below is written out literally and does not read these fields.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_BundleMasterSeqNum = "BundleMasterSeqNum";
        public static readonly string CN_ProdCode = "ProdCode";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_PrivateStyle = "PrivateStyle";
        public static readonly string CN_StyleNumber = "StyleNumber";
        public static readonly string CN_PrivateStyleNumber = "PrivateStyleNumber";
        public static readonly string CN_ColorDesc = "ColorDesc";
        public static readonly string CN_ColorNumber = "ColorNumber";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Length = "Length";
        public static readonly string CN_DefaultQty = "DefaultQty";
        public static readonly string CN_Store_Code = "Store_Code";
        public static readonly string CN_Source = "Source";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_PrivateSupplier = "PrivateSupplier";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths, passed as the VarChar parameter sizes in Save.
        /// </summary>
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

        #region Cached Values
        /// <summary>
        /// Cached copies hold each column as last read, constructed or copied. Save compares every
        /// property against its copy to decide which columns go into the UPDATE, and Refresh resets
        /// them after a successful write.
        /// </summary>
        private int _seqNum;
        private int _bundleMasterSeqNum;
        private string _prodCode;
        private string _style;
        private string _privateStyle;
        private string _styleNumber;
        private string _privateStyleNumber;
        private string _colorDesc;
        private string _colorNumber;
        /// <summary>
        /// Null and 0 are both treated as "none" for ColorSeqNum and PricelistSeqNum by
        /// RefreshValuesFromPriceListSeqNumAndColorSeqNum and LoadProductDataToTemplate.
        /// </summary>
        private int? _colorSeqNum;
        private int? _pricelistSeqNum;
        private string _width;
        private string _length;
        /// <summary>
        /// Compared with exact double equality in Save, so 1.0 against 1.0000001 counts as a
        /// change.
        /// </summary>
        private double _defaultQty;
        private int _store_Code;
        private string _source;
        private string _units;
        private string _supplier;
        private string _privateSupplier;
        /// <summary>
        /// The four audit fields are never sent by Save; they only arrive from the database through
        /// Init, so after an insert they stay empty or null until Refresh runs.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructor
        /// <summary>
        /// Produces an unsaved object with SeqNum 0, so Save inserts it. ProdCode through
        /// ColorNumber start null and the other text columns start as "". Each chained assignment
        /// writes the cached field and then the property with the same value, so right after
        /// construction no column counts as changed.
        /// </summary>
        public GenericBundleDetail()
        {
            SeqNum = 
                    _seqNum = 0;
            BundleMasterSeqNum = 
                    _bundleMasterSeqNum = 0;
            ProdCode = 
                    _prodCode = default(string);
            Style = 
                    _style = default(string);
            PrivateStyle = 
                    _privateStyle = default(string);
            StyleNumber = 
                    _styleNumber = default(string);
            PrivateStyleNumber = 
                    _privateStyleNumber = default(string);
            ColorDesc = 
                    _colorDesc = default(string);
            ColorNumber = 
                    _colorNumber = default(string);
            ColorSeqNum = 
                    _colorSeqNum = default(int?);
            PricelistSeqNum = 
                    _pricelistSeqNum = default(int?);
            Width = 
                    _width = "";
            Length = 
                    _length = "";
            DefaultQty = 
                    _defaultQty = 0.000D;
            Store_Code = 
                    _store_Code = 0;
            Source = 
                    _source = "";
            Units = 
                    _units = "";
            Supplier = 
                    _supplier = "";
            PrivateSupplier = 
                    _privateSupplier = "";
            InsertedBy = 
                    _insertedBy = "";
            InsertedDateTime = 
                    _insertedDateTime = default(DateTime?);
            LastChangedBy = 
                    _lastChangedBy = "";
            LastChangedDateTime = 
                    _lastChangedDateTime = default(DateTime?);

            // Runs last so that its defaults win: DefaultQty becomes 1 and Source is set on the
            // properties only, while the cached copies stay at 0 and "". The read and copy
            // constructors call this() first, so they pass through here before their own values
            // replace these.
            AddOnInit(true);
        }
        #endregion
        
        #region Copy Constructor
        /// <summary>
        /// With clearPrimaryKey true (the default), SeqNum stays 0 and saving the copy inserts a
        /// new row; with false, the copy keeps the source's SeqNum and saves over the same row.
        /// Values come from the source's properties, not its cached fields, so unsaved edits on the
        /// source become the copy's baseline with no pending changes.
        /// </summary>
        public GenericBundleDetail(GenericBundleDetail genericbundledetail, bool clearPrimaryKey = true) : 
                this()
        {
            // A null source leaves the object exactly as the default constructor made it, and
            // AddOnInit(false) is not run.
            if (genericbundledetail != null)
            {
                // The condition covers only the SeqNum assignment that follows; every other value
                // is copied either way.
                if (!clearPrimaryKey)
                    SeqNum = 
                    _seqNum = genericbundledetail.SeqNum;
                BundleMasterSeqNum = 
                    _bundleMasterSeqNum = genericbundledetail.BundleMasterSeqNum;
                ProdCode = 
                    _prodCode = genericbundledetail.ProdCode;
                Style = 
                    _style = genericbundledetail.Style;
                PrivateStyle = 
                    _privateStyle = genericbundledetail.PrivateStyle;
                StyleNumber = 
                    _styleNumber = genericbundledetail.StyleNumber;
                PrivateStyleNumber = 
                    _privateStyleNumber = genericbundledetail.PrivateStyleNumber;
                ColorDesc = 
                    _colorDesc = genericbundledetail.ColorDesc;
                ColorNumber = 
                    _colorNumber = genericbundledetail.ColorNumber;
                ColorSeqNum = 
                    _colorSeqNum = genericbundledetail.ColorSeqNum;
                PricelistSeqNum = 
                    _pricelistSeqNum = genericbundledetail.PricelistSeqNum;
                Width = 
                    _width = genericbundledetail.Width;
                Length = 
                    _length = genericbundledetail.Length;
                DefaultQty = 
                    _defaultQty = genericbundledetail.DefaultQty;
                Store_Code = 
                    _store_Code = genericbundledetail.Store_Code;
                Source = 
                    _source = genericbundledetail.Source;
                Units = 
                    _units = genericbundledetail.Units;
                Supplier = 
                    _supplier = genericbundledetail.Supplier;
                PrivateSupplier = 
                    _privateSupplier = genericbundledetail.PrivateSupplier;
                // The audit values are copied even when the key is cleared, although an insert
                // never sends them and the Refresh after the insert replaces them.
                InsertedBy = 
                    _insertedBy = genericbundledetail.InsertedBy;
                InsertedDateTime = 
                    _insertedDateTime = genericbundledetail.InsertedDateTime;
                LastChangedBy = 
                    _lastChangedBy = genericbundledetail.LastChangedBy;
                LastChangedDateTime = 
                    _lastChangedDateTime = genericbundledetail.LastChangedDateTime;

                // Turns null text values into "" on the properties only. For a source whose Style
                // is null, the copy's Style becomes "" while _style stays null, so an update of
                // the copy includes [Style].
                AddOnInit(false);
            }
        }
        #endregion

        #region Read Constructor
        /// <summary>
        /// Used by the Get methods. The caller must already have moved the reader onto a row shaped
        /// like BASE_QUERY. After Init sets both copies, AddOnInit(false) replaces null text values
        /// with "" in the properties, so a column such as [Style] that was NULL in the database
        /// differs from its cached null and is written by the next update.
        /// </summary>
        internal GenericBundleDetail(SqlDataReader rs) : 
                this()
        {
            Init(rs);

            AddOnInit(false);
        }
        
        #endregion
        /// <summary>
        /// Reads by ordinal, so position 0 must be [SeqNum], 13 [DefaultQty] and 22
        /// [LastChangedDateTime], exactly as BASE_QUERY lists them; reordering either side breaks
        /// the mapping. It sets both the property and the cached field, which is how Refresh clears
        /// pending changes after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 and GetDouble at ordinals 0, 1, 13 and 14 have no null check, so these
            // columns must never hold NULL.
            SeqNum = 
                _seqNum = rs.GetInt32(0);
            BundleMasterSeqNum = 
                _bundleMasterSeqNum = rs.GetInt32(1);
            // Ordinals 2 to 10 go through the SqlHelper nullable readers and may come back as
            // null.
            ProdCode = 
                _prodCode = SqlHelper.GetNullableString(rs,2);
            Style = 
                _style = SqlHelper.GetNullableString(rs,3);
            PrivateStyle = 
                _privateStyle = SqlHelper.GetNullableString(rs,4);
            StyleNumber = 
                _styleNumber = SqlHelper.GetNullableString(rs,5);
            PrivateStyleNumber = 
                _privateStyleNumber = SqlHelper.GetNullableString(rs,6);
            ColorDesc = 
                _colorDesc = SqlHelper.GetNullableString(rs,7);
            ColorNumber = 
                _colorNumber = SqlHelper.GetNullableString(rs,8);
            ColorSeqNum = 
                _colorSeqNum = SqlHelper.GetNullableInt(rs,9);
            PricelistSeqNum = 
                _pricelistSeqNum = SqlHelper.GetNullableInt(rs,10);
            // Ordinals 11, 12, 15 to 19 and 21 use GetString directly, which throws on a NULL
            // value, so these columns must be non-null for a row to load.
            Width = 
                _width = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Length = 
                _length = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            DefaultQty = 
                _defaultQty = rs.GetDouble(13);
            Store_Code = 
                _store_Code = rs.GetInt32(14);
            Source = 
                _source = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Units = 
                _units = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            Supplier = 
                _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            PrivateSupplier = 
                _privateSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            InsertedBy = 
                _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            // Both timestamps are read as nullable. The held LastChangedDateTime later decides the
            // concurrency condition in Save's UPDATE.
            InsertedDateTime = 
                _insertedDateTime = SqlHelper.GetNullableDate(rs,20);
            LastChangedBy = 
                _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            LastChangedDateTime = 
                _lastChangedDateTime = SqlHelper.GetNullableDate(rs,22);
        }

        /// <summary>
        /// Copies every value except SeqNum onto the properties only, leaving the cached fields
        /// alone. This object therefore keeps its own row identity, and a later Save updates that
        /// row with each column that now differs. Audit values are copied too, but Save never
        /// writes them and the next Refresh replaces them.
        /// </summary>
        public void Merge(GenericBundleDetail genericbundledetail)
        {
            if (genericbundledetail != null)
            {
                BundleMasterSeqNum = 
                    genericbundledetail.BundleMasterSeqNum;
                ProdCode = 
                    genericbundledetail.ProdCode;
                Style = 
                    genericbundledetail.Style;
                PrivateStyle = 
                    genericbundledetail.PrivateStyle;
                StyleNumber = 
                    genericbundledetail.StyleNumber;
                PrivateStyleNumber = 
                    genericbundledetail.PrivateStyleNumber;
                ColorDesc = 
                    genericbundledetail.ColorDesc;
                ColorNumber = 
                    genericbundledetail.ColorNumber;
                ColorSeqNum = 
                    genericbundledetail.ColorSeqNum;
                PricelistSeqNum = 
                    genericbundledetail.PricelistSeqNum;
                Width = 
                    genericbundledetail.Width;
                Length = 
                    genericbundledetail.Length;
                DefaultQty = 
                    genericbundledetail.DefaultQty;
                Store_Code = 
                    genericbundledetail.Store_Code;
                Source = 
                    genericbundledetail.Source;
                Units = 
                    genericbundledetail.Units;
                Supplier = 
                    genericbundledetail.Supplier;
                PrivateSupplier = 
                    genericbundledetail.PrivateSupplier;
                InsertedBy = 
                    genericbundledetail.InsertedBy;
                InsertedDateTime = 
                    genericbundledetail.InsertedDateTime;
                LastChangedBy = 
                    genericbundledetail.LastChangedBy;
                LastChangedDateTime = 
                    genericbundledetail.LastChangedDateTime;
            }
            // Runs even when the argument is null, so null text properties become "" in either
            // case.
            AddOnInit(false);
        }

        #region Properties
        /// <summary>
        /// The internal setter means code outside this assembly changes the identity only through
        /// Save, Refresh and Delete.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }
        public int BundleMasterSeqNum
        {
            get;
            set;
        }
        public string ProdCode
        {
            get;
            set;
        }
        public string Style
        {
            get;
            set;
        }
        public string PrivateStyle
        {
            get;
            set;
        }
        public string StyleNumber
        {
            get;
            set;
        }
        public string PrivateStyleNumber
        {
            get;
            set;
        }
        public string ColorDesc
        {
            get;
            set;
        }
        public string ColorNumber
        {
            get;
            set;
        }
        public int? ColorSeqNum
        {
            get;
            set;
        }
        public int? PricelistSeqNum
        {
            get;
            set;
        }
        public string Width
        {
            get;
            set;
        }
        public string Length
        {
            get;
            set;
        }
        public double DefaultQty
        {
            get;
            set;
        }
        public int Store_Code
        {
            get;
            set;
        }
        public string Source
        {
            get;
            set;
        }
        public string Units
        {
            get;
            set;
        }
        public string Supplier
        {
            get;
            set;
        }
        public string PrivateSupplier
        {
            get;
            set;
        }
        /// <summary>
        /// The audit columns have internal setters and appear in neither the INSERT nor the SET
        /// list. LastChangedDateTime also feeds the WHERE clause of the update.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        public string LastChangedBy
        {
            get;
            internal set;
        }
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }
        #endregion
        /// <summary>
        /// A copy made with clearPrimaryKey true, or an object after a successful Delete, has
        /// SeqNum 0, reports false here, and Save inserts it.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                
                return SeqNum != 0;
            }
        }
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Before the first insert this yields "0", because SeqNum is still unset.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Both paths build the response list, run
        /// PreSave, validate unless skipValidation is true, and stop before any SQL if the list
        /// already reports an error. On a successful write they run Refresh so that properties and
        /// cached fields match the stored row, then PostSave. Exceptions are logged and recorded in
        /// the list, which is returned in every case.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                // Each call gets its own command, which the using block disposes along with its
                // parameters.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so the validator sees values already
                        // overwritten from the price list entry.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // PostSave sits inside this block, so an error from PreSave or validation
                        // skips it as well as the SQL.
                        if (!operationResponseList.IsError)
                        {
                            // first stays true until the first changed column is written. Every
                            // later column gets a leading comma, for example "SET
                            // [Style]=@Style,[Units]=@Units".
                            bool first = true;
							// Records whether any column was added. With none, the SET list would
							// be empty and the statement invalid, so in that case the command is
							// never executed.
							bool addIt = false;
                            cmd.CommandText = "UPDATE [dbo].[GenericBundleDetail] SET ";
                            // Each test compares the property with its cached value. For a freshly
                            // read row where only Units was edited, the text becomes "UPDATE
                            // [dbo].[GenericBundleDetail] SET [Units]=@Units WHERE
                            // [SeqNum]=@SeqNum AND ...". SeqNum and the audit columns never enter
                            // the SET list.
                            if (BundleMasterSeqNum != _bundleMasterSeqNum) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[BundleMasterSeqNum]=@BundleMasterSeqNum";
                                SqlHelper.AddWithValue(cmd, "@BundleMasterSeqNum", BundleMasterSeqNum);
								addIt = true;
								first = false;
                            }
                            if (ProdCode != _prodCode) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[ProdCode]=@ProdCode";
                                // ProdCode through ColorNumber pass true as the first
                                // EvalSqlString argument, and Width through PrivateSupplier pass
                                // false; the split matches which properties the default
                                // constructor starts as null and which as "".
                                SqlHelper.AddWithValue(cmd, "@ProdCode", SqlDbType.VarChar, PRODCODE_SIZE, AbstractBaseModel.EvalSqlString(true,true,ProdCode));
								addIt = true;
								first = false;
                            }
                            if (Style != _style) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(true,true,Style));
								addIt = true;
								first = false;
                            }
                            if (PrivateStyle != _privateStyle) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
                                SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(true,true,PrivateStyle));
								addIt = true;
								first = false;
                            }
                            if (StyleNumber != _styleNumber) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[StyleNumber]=@StyleNumber";
                                SqlHelper.AddWithValue(cmd, "@StyleNumber", SqlDbType.VarChar, STYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,StyleNumber));
								addIt = true;
								first = false;
                            }
                            if (PrivateStyleNumber != _privateStyleNumber) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[PrivateStyleNumber]=@PrivateStyleNumber";
                                SqlHelper.AddWithValue(cmd, "@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,PrivateStyleNumber));
								addIt = true;
								first = false;
                            }
                            if (ColorDesc != _colorDesc) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[ColorDesc]=@ColorDesc";
                                SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, AbstractBaseModel.EvalSqlString(true,true,ColorDesc));
								addIt = true;
								first = false;
                            }
                            if (ColorNumber != _colorNumber) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[ColorNumber]=@ColorNumber";
                                SqlHelper.AddWithValue(cmd, "@ColorNumber", SqlDbType.VarChar, COLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,ColorNumber));
								addIt = true;
								first = false;
                            }
                            // Nullable comparison: null against 5 counts as changed, and null
                            // against null does not.
                            if (ColorSeqNum != _colorSeqNum) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
								addIt = true;
								first = false;
                            }
                            if (PricelistSeqNum != _pricelistSeqNum) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[PricelistSeqNum]=@PricelistSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
								addIt = true;
								first = false;
                            }
                            if (Width != _width) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, AbstractBaseModel.EvalSqlString(false,true,Width));
								addIt = true;
								first = false;
                            }
                            if (Length != _length) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Length]=@Length";
                                SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, AbstractBaseModel.EvalSqlString(false,true,Length));
								addIt = true;
								first = false;
                            }
                            if (DefaultQty != _defaultQty) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[DefaultQty]=@DefaultQty";
                                SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
								addIt = true;
								first = false;
                            }
                            if (Store_Code != _store_Code) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
                                SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
								addIt = true;
								first = false;
                            }
                            if (Source != _source) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Source]=@Source";
                                SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false,true,Source));
								addIt = true;
								first = false;
                            }
                            if (Units != _units) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false,true,Units));
								addIt = true;
								first = false;
                            }
                            if (Supplier != _supplier) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false,true,Supplier));
								addIt = true;
								first = false;
                            }
                            if (PrivateSupplier != _privateSupplier) 
							{
                                cmd.CommandText += (first ? "" : ",") + "[PrivateSupplier]=@PrivateSupplier";
                                SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false,true,PrivateSupplier));
								addIt = true;
								first = false;
                            }

                            // The WHERE clause is appended whether or not any column changed. Its
                            // trailing space is needed because the AND condition is concatenated
                            // directly after it.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Besides SeqNum, the row must still carry the LastChangedDateTime
                            // this object holds. SQL's "= NULL" never matches, so a null value
                            // needs IS NULL. If the stored value differs from the one held here,
                            // the UPDATE matches no row.
                            if(!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

							if (addIt) 
							{
                                // Passes 1 as the second argument to the update helper. Refresh
                                // runs only on success; it reloads the row, including audit values
                                // set in the database, and resets the cached fields so the next
                                // Save starts with no changed columns.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);//Update
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                    Refresh();
							}

                            // Runs even when no column changed or the update reported an error;
                            // only an earlier error skips it.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else //is an insert
                    {
                        // Insert path: the same PreSave and validation steps as the update, but
                        // with ModelOperation.Insert.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        
                        if (!operationResponseList.IsError)
                        {
                            // Every listed column is sent, changed or not. SeqNum and the four
                            // audit columns are left out: SeqNum comes back as the identity, and
                            // the audit values appear only after Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[GenericBundleDetail] ([BundleMasterSeqNum],[ProdCode],[Style],[PrivateStyle],[StyleNumber],[PrivateStyleNumber],[ColorDesc],[ColorNumber],[ColorSeqNum],[PricelistSeqNum],[Width],[Length],[DefaultQty],[Store_Code],[Source],[Units],[Supplier],[PrivateSupplier]) VALUES (@BundleMasterSeqNum,@ProdCode,@Style,@PrivateStyle,@StyleNumber,@PrivateStyleNumber,@ColorDesc,@ColorNumber,@ColorSeqNum,@PricelistSeqNum,@Width,@Length,@DefaultQty,@Store_Code,@Source,@Units,@Supplier,@PrivateSupplier)";
                            SqlHelper.AddWithValue(cmd, "@BundleMasterSeqNum", BundleMasterSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ProdCode", SqlDbType.VarChar, PRODCODE_SIZE, AbstractBaseModel.EvalSqlString(true,true,ProdCode));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(true,true,Style));
                            SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(true,true,PrivateStyle));
                            SqlHelper.AddWithValue(cmd, "@StyleNumber", SqlDbType.VarChar, STYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,StyleNumber));
                            SqlHelper.AddWithValue(cmd, "@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,PrivateStyleNumber));
                            SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, AbstractBaseModel.EvalSqlString(true,true,ColorDesc));
                            SqlHelper.AddWithValue(cmd, "@ColorNumber", SqlDbType.VarChar, COLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(true,true,ColorNumber));
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, AbstractBaseModel.EvalSqlString(false,true,Width));
                            SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, AbstractBaseModel.EvalSqlString(false,true,Length));
                            SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
                            SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                            SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false,true,Source));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false,true,Units));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false,true,Supplier));
                            SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false,true,PrivateSupplier));
                            // This helper hands back the generated key in sqlResponse.Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum; with 0 still in place it would find no row.
                                SeqNum = sqlResponse.Identity;
                                Refresh();   
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The failure can come before any list exists, for example while obtaining the
                // command, so a list is created here for whichever operation ExistsInDatabase
                // indicates.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }

            return operationResponseList;
        }
        /// <summary>
        /// Re-reads the row by SeqNum and, through Init, resets both properties and cached values.
        /// If no row is found or an exception occurs, it returns false and leaves the object as it
        /// was. AddOnInit is not called here, so null text columns stay null after a refresh,
        /// unlike with the read constructor.
        /// </summary>
        public override bool Refresh()
        {

            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if(rs.Read())
                        {
                            Init(rs);  
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }


            return found;
        }

        /// <summary>
        /// Returns a new object, or null both when no row matches and when the query fails; only
        /// the log tells the two apart.
        /// </summary>
        public static GenericBundleDetail Get(int SeqNum)
        {
            GenericBundleDetail genericbundledetail = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            genericbundledetail = new GenericBundleDetail(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                genericbundledetail = null;
            }


            return genericbundledetail;
        }

        public static List<GenericBundleDetail> Get(List<int> SeqNum)
        {
            List<GenericBundleDetail> collection = new List<GenericBundleDetail>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            collection.Add(new GenericBundleDetail(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                collection = new List<GenericBundleDetail>();
            }


            return collection;
        }


        /// <summary>
        /// Discards pending edits by copying every cached field back into its property, including
        /// SeqNum and the audit fields. It also undoes AddOnInit: a Style turned from null into ""
        /// returns to null, and on a new object DefaultQty goes back from 1 to 0 and Source to "".
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = 
                    _seqNum;
            BundleMasterSeqNum = 
                    _bundleMasterSeqNum;
            ProdCode = 
                    _prodCode;
            Style = 
                    _style;
            PrivateStyle = 
                    _privateStyle;
            StyleNumber = 
                    _styleNumber;
            PrivateStyleNumber = 
                    _privateStyleNumber;
            ColorDesc = 
                    _colorDesc;
            ColorNumber = 
                    _colorNumber;
            ColorSeqNum = 
                    _colorSeqNum;
            PricelistSeqNum = 
                    _pricelistSeqNum;
            Width = 
                    _width;
            Length = 
                    _length;
            DefaultQty = 
                    _defaultQty;
            Store_Code = 
                    _store_Code;
            Source = 
                    _source;
            Units = 
                    _units;
            Supplier = 
                    _supplier;
            PrivateSupplier = 
                    _privateSupplier;
            InsertedBy = 
                    _insertedBy;
            InsertedDateTime = 
                    _insertedDateTime;
            LastChangedBy = 
                    _lastChangedBy;
            LastChangedDateTime = 
                    _lastChangedDateTime;
        }
        /// <summary>
        /// Validates unless skipped, then deletes by SeqNum. Unlike Save, it runs no PreSave. The
        /// list is created up front, so the catch block can always record into it.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GenericBundleDetail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd); 
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs after the statement whether it succeeded or reported an
                        // error.
                        PostDelete(operationResponseList);
                        // On success, SeqNum and the audit fields are cleared in both copies, so
                        // the object reads as unsaved. Its other values stay, so a later Save
                        // inserts a new row with the same data under a new SeqNum.
                        if (!sqlResponse.IsError)
                        {
                            SeqNum = 
                            _seqNum = 0;
                            InsertedBy = 
                            _insertedBy = "";
                            InsertedDateTime = 
                            _insertedDateTime = default(DateTime?);
                            LastChangedBy = 
                            _lastChangedBy = "";
                            LastChangedDateTime = 
                            _lastChangedDateTime = default(DateTime?);
                        }

                    }
                }           
            } 
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }

            return operationResponseList;                            
        }
        #region Misc
        public override string ToString()
        {
            // Returns the same constant for every instance; DefaultFriendlyIdentity carries the
            // key instead.
            return "GenericBundleDetail";
        }
        /// <summary>
        /// Equality rests on SeqNum only, so any two unsaved objects are equal. Because Save
        /// assigns SeqNum on insert, the object's equality and hash code change then.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is GenericBundleDetail &&
                   ((GenericBundleDetail)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes the same key Equals uses. A hash set holding an object before its insert will not
        /// find it afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Its column order defines Init's ordinals, and its trailing space lets callers append
        /// "WHERE ..." directly. WITH(NOLOCK) reads without shared locks, so results can include
        /// changes other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [GenericBundleDetail].[SeqNum],[GenericBundleDetail].[BundleMasterSeqNum],[GenericBundleDetail].[ProdCode],[GenericBundleDetail].[Style],[GenericBundleDetail].[PrivateStyle],[GenericBundleDetail].[StyleNumber],[GenericBundleDetail].[PrivateStyleNumber],[GenericBundleDetail].[ColorDesc],[GenericBundleDetail].[ColorNumber],[GenericBundleDetail].[ColorSeqNum],[GenericBundleDetail].[PricelistSeqNum],[GenericBundleDetail].[Width],[GenericBundleDetail].[Length],[GenericBundleDetail].[DefaultQty],[GenericBundleDetail].[Store_Code],[GenericBundleDetail].[Source],[GenericBundleDetail].[Units],[GenericBundleDetail].[Supplier],[GenericBundleDetail].[PrivateSupplier],[GenericBundleDetail].[InsertedBy],[GenericBundleDetail].[InsertedDateTime],[GenericBundleDetail].[LastChangedBy],[GenericBundleDetail].[LastChangedDateTime] FROM [dbo].[GenericBundleDetail] WITH(NOLOCK) ";
        #endregion

        /// <summary>
        /// A new validator over this object is built on each call from Save and Delete.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            return new GenericBundleDetailValidator(this);
        }
        #region Additional Methods.
        /// <summary>
        /// Returns the detail rows whose BundleMasterSeqNum equals the argument. An empty list
        /// means either no match or a failed query.
        /// </summary>
        public static List<GenericBundleDetail> GetWithBundleSeqnum(int BundleSeqNum)
        {
            List<GenericBundleDetail> collection = new List<GenericBundleDetail>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE [BundleMasterSeqNum]=@BundleSeqNum";
                    SqlHelper.AddWithValue(cmd, "@BundleSeqNum", BundleSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            collection.Add(new GenericBundleDetail(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                collection = new List<GenericBundleDetail>();
            }


            return collection;
        }

        /// <summary>
        /// Sets the product code, private style number, private style, style number, width, length, supplier style, private supplier and units from the PriceList SeqNum, and the color number and description from the Color SeqNum.
        /// </summary>
        /// <returns></returns>
        public OperationResponseList RefreshValuesFromPriceListSeqNumAndColorSeqNum()
        {
            // The result is either the Save result or, when nothing differed, a fresh
            // Save-operation list with no SQL run.
            OperationResponseList operationResponseList = null;
            bool change = false;
            // Null and 0 both skip the lookups, so change stays false and no save happens.
            if (PricelistSeqNum != null && PricelistSeqNum != 0)
            {
                PriceList pricelist = PriceList.Get(PricelistSeqNum.Value);
                change = false;
                // Each differing value is copied and sets change. Style takes
                // pricelist.Supplier_Style, and the string comparisons are ordinal, so a case-only
                // difference also counts.
                if (ProdCode != pricelist.Pr_Code) { change = true; ProdCode = pricelist.Pr_Code; }
                if (PrivateStyleNumber != pricelist.PrivStyleNum) { change = true; PrivateStyleNumber = pricelist.PrivStyleNum; }
                if (PrivateStyle != pricelist.Private_Style) { change = true; PrivateStyle = pricelist.Private_Style; }
                if (StyleNumber != pricelist.StyleNum) { change = true; StyleNumber = pricelist.StyleNum; }
                if (Length != pricelist.ItemLength) { change = true; Length = pricelist.ItemLength; }
                if (Width != pricelist.ItemWidth) { change = true; Width = pricelist.ItemWidth; }
                if (Style != pricelist.Supplier_Style) { change = true; Style = pricelist.Supplier_Style; }
                if (PrivateSupplier != pricelist.PrivLabelCo) { change = true; PrivateSupplier = pricelist.PrivLabelCo; }
                if (Units != pricelist.Units) { change = true; Units = pricelist.Units; }
                

                // The color lookups run only inside the price list branch and only for a non-null,
                // nonzero ColorSeqNum. A lookup that returns null leaves that field as it was.
                if (ColorSeqNum != null && ColorSeqNum != 0)
                {
                    ColorAdd colorAdd = ColorAdd.Get(ColorSeqNum.Value);
                    if(colorAdd !=null && ColorNumber != colorAdd.ColorNum)
                    {
                        change = true;
                        ColorNumber = colorAdd.ColorNum;
                    }

                    ColorDesc colorDesc = Zenlavo.Model.Common.ColorDesc.GetForColorSeqNum(ColorSeqNum.Value);
                    if (colorDesc != null && ColorDesc != colorDesc.ColorDescription)
                    {
                        change = true;
                        ColorDesc = colorDesc.ColorDescription;
                    }
                }
                     
            }
            // Save(false) validates and runs PreSave, and PreSave reloads the product fields
            // through LoadProductDataToTemplate. The stored values are therefore the ones from
            // Composite.Product, even where they differ from what was set above.
            if (change)
                operationResponseList = Save(false);
            else
                operationResponseList = new OperationResponseList(ModelOperation.Save, false, this);
            return operationResponseList;
        }
        #endregion
        /// <summary>
        /// Json.NET calls ShouldSerialize followed by the property name and leaves ProdCode out of
        /// the JSON when it returns false; the value travels under ProductCode instead.
        /// </summary>
        public bool ShouldSerializeProdCode()
        {
            return false;
        }

        /// <summary>
        /// [JsonProperty] makes Json.NET include this private property in both directions, so the
        /// JSON carries "ProductCode", and reading it back sets ProdCode through the setter.
        /// </summary>
        [JsonProperty]
        private string ProductCode
        {
            get
            {
                return ProdCode;
            }
            set
            {
                ProdCode = value;
            }
        }
        #region Filler Methods

        /// <summary>
        /// The true branch, reached only from the default constructor, sets DefaultQty and Source
        /// on the properties alone. The other branch, used by the copy and read constructors and by
        /// Merge, replaces null in six text properties with "".
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            if (isDefaultConstructor)
            {
                DefaultQty = 1D;
                Source = "MANUAL IMP";
            }
            else
            {
                // Only the properties change and the cached copies stay null, so each value filled
                // in here counts as changed on the next update.
                if(Style == null)
                    Style = "";
                if(PrivateStyle == null)
                    PrivateStyle = "";
                if(StyleNumber == null)
                    StyleNumber = "";
                if(PrivateStyleNumber == null)
                    PrivateStyleNumber = "";
                if(ColorDesc == null)
                    ColorDesc = "";
                if(ColorNumber == null)
                    ColorNumber = "";
            }
        }

        //Loads the product information into the template
        private void LoadProductDataToTemplate()
        {
            // Does nothing unless PricelistSeqNum is set and nonzero. It runs from PreSave on
            // every Save, so the fields below are overwritten even when the caller set them by
            // hand.
            if (PricelistSeqNum != null && PricelistSeqNum.Value != 0)
            {
                // ColorSeqNum.Value below throws on null, so null becomes 0 first. The property
                // keeps that 0, and Save then sends it.
                if (ColorSeqNum == null)
                    ColorSeqNum = 0;

                Composite.Product product = Composite.Product.Get(PricelistSeqNum.Value, false, false, false, ColorSeqNum.Value);

                // Assigning ProductCode goes through its setter into ProdCode.
                ProductCode = product.Pr_Code;
                Style = product.Supplier_Style;
                PrivateStyle = product.Private_Style;
                StyleNumber = product.StyleNum;
                PrivateStyleNumber = product.PrivStyleNum;
                Store_Code = product.StoreCode;
                Supplier = product.Supplier;
                PrivateSupplier = product.PrivSupplier;

                // An Item takes Width, Length and Units from the product. A Roll takes only Width,
                // from RollWidth.ToString(), and keeps the current Length and Units. Any other
                // inventory type leaves all three as they are.
                if(product.InventoryType == InventoryType.Item)
                {
                    Width = product.ItemWidth;
                    Length = product.ItemLength;
                    Units = product.Units;
                }
                else if(product.InventoryType == InventoryType.Roll)
                {
                    Width = product.RollWidth.ToString();
                }

                // Color text is copied only for a nonzero ColorSeqNum and a non-null Colors list,
                // and only from its first entry.
                if(ColorSeqNum.Value!=0 && product.Colors!=null)
                {
                    ColorDesc = product.Colors[0].ColorDescription;
                    ColorNumber = product.Colors[0].ColorNum;
                }


            }
        }
        /// <summary>
        /// Called by Save before validation on both the insert and the update path. The response
        /// list and the skip flag are not used here.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            LoadProductDataToTemplate();
        }
        #endregion
    }
}
