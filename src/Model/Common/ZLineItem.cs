/*
 * Maps one row of the ZLineItem table to an object and back. Each column has a public property and
 * a private cached field holding the value last loaded or saved. The constructors, Init and
 * Refresh set both together, while callers and Merge change only the properties. Save compares
 * each property with its cached copy: a stored item (nonzero LineItemID) gets an UPDATE of just
 * the differing columns, guarded by its LastChangedDateTime, and a new one gets an INSERT whose
 * identity becomes LineItemID. After a successful write Refresh reloads the row; ResetFromCached
 * discards unsaved edits, and Delete removes the row and clears the key.
 */
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// An object representation of the 'ZLineItem' table.
    /// </summary>
    public class ZLineItem
        : AbstractModel
    {
        #region Logger
        /// <summary>
        /// One logger shared by all instances and named after the full type name. Save, Refresh,
        /// both Get overloads and Delete log caught exceptions here before turning them into a
        /// return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof(ZLineItem).FullName );
        #endregion

        #region Columns
        
        /// <summary>
        /// Table and column name constants. The SQL text in this class spells table and column
        /// names out literally and does not read these, so renaming a column means changing
        /// BASE_QUERY, the UPDATE fragments and the INSERT text as well as the constant.
        /// </summary>
        public static readonly string TABLE = "ZLineItem";
        
        public static readonly string CN_LineItemID = "LineItemID";
        
        public static readonly string CN_HomeBuyerID = "HomeBuyerID";
        
        public static readonly string CN_LineType = "LineType";
        
        public static readonly string CN_AreaID = "AreaID";
        
        public static readonly string CN_Area = "Area";
        
        public static readonly string CN_ZENLAVOProductCode = "ZENLAVOProductCode";
        
        public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";
        
        public static readonly string CN_ProductName = "ProductName";
        
        public static readonly string CN_ProductColor = "ProductColor";
        
        public static readonly string CN_Supplier = "Supplier";
        
        public static readonly string CN_Quantity = "Quantity";
        
        public static readonly string CN_UnitType = "UnitType";
        
        public static readonly string CN_Note = "Note";
        
        public static readonly string CN_AdjNetSellPrice = "AdjNetSellPrice";
        
        public static readonly string CN_LineTotal = "LineTotal";
        
        public static readonly string CN_TaxType = "TaxType";
        
        public static readonly string CN_TaxPrcnt = "TaxPrcnt";
        
        public static readonly string CN_BldrTotal = "BldrTotal";
        
        public static readonly string CN_HBTotal = "HBTotal";
        
        public static readonly string CN_Prtcptn = "Prtcptn";
        
        public static readonly string CN_OELineCreated = "OELineCreated";
        
        public static readonly string CN_ProdCatName = "ProdCatName";
        
        public static readonly string CN_InstallDate = "InstallDate";
        
        public static readonly string CN_Description = "Description";
        
        public static readonly string CN_Diagonal = "Diagonal";
        
        public static readonly string CN_VerifyQty = "VerifyQty";
        
        public static readonly string CN_Details = "Details";
        
        public static readonly string CN_OptionQty = "OptionQty";
        
        public static readonly string CN_ZENLAVOColorSeqNum = "ZENLAVOColorSeqNum";
        
        public static readonly string CN_PrivStyleNum = "PrivStyleNum";
        
        public static readonly string CN_ProductColorNumber = "ProductColorNumber";
        
        public static readonly string CN_LineType2 = "LineType2";
        
        public static readonly string CN_WOLineNote = "WOLineNote";
        
        public static readonly string CN_UnsedString = "UnsedString";
        
        public static readonly string CN_BillQty = "BillQty";
        
        public static readonly string CN_OriginalQty = "OriginalQty";
        
        public static readonly string CN_OriginalBldr = "OriginalBldr";
        
        public static readonly string CN_OriginalBuy = "OriginalBuy";
        
        public static readonly string CN_InsertedBy = "InsertedBy";
        
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        
        #endregion

        /// <summary>
        /// Selects every column in a fixed order, and Init reads by ordinal (LineItemID at 0
        /// through LastChangedDateTime at 41), so adding, removing or reordering a column here
        /// shifts every later index in Init. WITH(NOLOCK) lets the read see uncommitted rows. The
        /// trailing space lets callers append "WHERE ..." directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ZLineItem].[LineItemID],[ZLineItem].[HomeBuyerID],[ZLineItem].[LineType],[ZLineItem].[AreaID],[ZLineItem].[Area],[ZLineItem].[ZENLAVOProductCode],[ZLineItem].[ZENLAVOProductID],[ZLineItem].[ProductName],[ZLineItem].[ProductColor],[ZLineItem].[Supplier],[ZLineItem].[Quantity],[ZLineItem].[UnitType],[ZLineItem].[Note],[ZLineItem].[AdjNetSellPrice],[ZLineItem].[LineTotal],[ZLineItem].[TaxType],[ZLineItem].[TaxPrcnt],[ZLineItem].[BldrTotal],[ZLineItem].[HBTotal],[ZLineItem].[Prtcptn],[ZLineItem].[OELineCreated],[ZLineItem].[ProdCatName],[ZLineItem].[InstallDate],[ZLineItem].[Description],[ZLineItem].[Diagonal],[ZLineItem].[VerifyQty],[ZLineItem].[Details],[ZLineItem].[OptionQty],[ZLineItem].[ZENLAVOColorSeqNum],[ZLineItem].[PrivStyleNum],[ZLineItem].[ProductColorNumber],[ZLineItem].[LineType2],[ZLineItem].[WOLineNote],[ZLineItem].[UnsedString],[ZLineItem].[BillQty],[ZLineItem].[OriginalQty],[ZLineItem].[OriginalBldr],[ZLineItem].[OriginalBuy],[ZLineItem].[InsertedBy],[ZLineItem].[InsertedDateTime],[ZLineItem].[LastChangedBy],[ZLineItem].[LastChangedDateTime] FROM [dbo].[ZLineItem] WITH(NOLOCK) ";

        #region Columns size constants
        
        /// <summary>
        /// These sizes match the lengths given to the string parameters in Save.
        /// </summary>
        public static readonly int LINETYPE_SIZE = 10;
        
        public static readonly int AREA_SIZE = 50;
        
        public static readonly int RFMSPRODUCTCODE_SIZE = 2;
        
        public static readonly int PRODUCTNAME_SIZE = 80;
        
        public static readonly int PRODUCTCOLOR_SIZE = 80;
        
        public static readonly int SUPPLIER_SIZE = 80;
        
        public static readonly int UNITTYPE_SIZE = 10;
        
        public static readonly int NOTE_SIZE = 500;
        
        public static readonly int INSTALLDATE_SIZE = 9;
        
        public static readonly int DESCRIPTION_SIZE = 21;
        
        public static readonly int DETAILS_SIZE = 80;
        
        public static readonly int PRIVSTYLENUM_SIZE = 48;
        
        public static readonly int PRODUCTCOLORNUMBER_SIZE = 80;
        
        public static readonly int WOLINENOTE_SIZE = 500;
        
        public static readonly int INSERTEDBY_SIZE = 100;
        
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        #endregion

        #region Cached values
        /// <summary>
        /// The cached fields hold the column values as last read from or written to the database.
        /// Save's UPDATE branch sends a column only when its property differs from the matching
        /// field here, and ResetFromCached copies them back into the properties. Only the
        /// constructors, Init (also reached through Refresh) and Delete write them; Merge and the
        /// property setters never do.
        /// </summary>
        private int _lineItemID;
        private int _homeBuyerID;
        private string _lineType;
        private int _areaID;
        private string _area;
        private string _zenlaVoProductCode;
        private int _zenlaVoProductID;
        private string _productName;
        private string _productColor;
        private string _supplier;
        private double _quantity;
        private string _unitType;
        private string _note;
        private double _adjNetSellPrice;
        private double _lineTotal;
        private bool _taxType;
        private double _taxPrcnt;
        private double _bldrTotal;
        private double _hBTotal;
        private double _prtcptn;
        private bool _oELineCreated;
        private string _prodCatName;
        /// <summary>
        /// Held as the Types.Date wrapper rather than DateTime. Init fills it by parsing the
        /// column's string form, and the default constructor leaves it null.
        /// </summary>
        private Types.Date _installDate;
        private string _description;
        private bool _diagonal;
        private bool _verifyQty;
        private string _details;
        private double _optionQty;
        private int _zenlaVoColorSeqNum;
        private string _privStyleNum;
        private string _productColorNumber;
        private bool _lineType2;
        private string _wOLineNote;
        private string _unsedString;
        private double _billQty;
        private double _originalQty;
        private double _originalBldr;
        private double _originalBuy;
        private string _insertedBy;
        /// <summary>
        /// The two audit timestamps are nullable because Init reads them through GetNullableDate.
        /// Save never compares them, but the LastChangedDateTime property feeds the concurrency
        /// filter in the UPDATE's WHERE clause.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.  Initializes member variables to default values
        /// </summary>
        public ZLineItem()
        {
            // Each property and its cached field get the same default, so a fresh object has no
            // pending differences. LineItemID 0 marks it as not yet stored, which makes
            // ExistsInDatabase false and sends the first Save down the INSERT branch.
            LineItemID = _lineItemID = 0;
            HomeBuyerID = _homeBuyerID = 0;
            LineType = _lineType = "";
            AreaID = _areaID = 0;
            this.Area = _area = "";
            ZENLAVOProductCode = _zenlaVoProductCode = "";
            ZENLAVOProductID = _zenlaVoProductID = 0;
            ProductName = _productName = "";
            ProductColor = _productColor = "";
            this.Supplier = _supplier = "";
            Quantity = _quantity = 0F;
            UnitType = _unitType = "";
            Note = _note = "";
            AdjNetSellPrice = _adjNetSellPrice = 0F;
            LineTotal = _lineTotal = 0F;
            TaxType = _taxType = false;
            TaxPrcnt = _taxPrcnt = 0F;
            BldrTotal = _bldrTotal = 0F;
            HBTotal = _hBTotal = 0F;
            Prtcptn = _prtcptn = 0F;
            OELineCreated = _oELineCreated = false;
            ProdCatName = _prodCatName = "";
            // InstallDate starts null, and the INSERT binds whatever InstallDate holds at save
            // time.
            InstallDate = _installDate = null;
            Description = _description = "";
            Diagonal = _diagonal = false;
            VerifyQty = _verifyQty = false;
            Details = _details = "";
            OptionQty = _optionQty = 0F;
            ZENLAVOColorSeqNum = _zenlaVoColorSeqNum = 0;
            PrivStyleNum = _privStyleNum = "";
            ProductColorNumber = _productColorNumber = "";
            LineType2 = _lineType2 = false;
            WOLineNote = _wOLineNote = "";
            UnsedString = _unsedString = "";
            BillQty = _billQty = 0F;
            OriginalQty = _originalQty = 0F;
            OriginalBldr = _originalBldr = 0F;
            OriginalBuy = _originalBuy = 0F;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit belongs to the base class. This constructor passes true, while the copy,
            // reader and Merge paths pass false. The reader constructor always chains here, so it
            // calls AddOnInit twice, first true then false; the copy constructor does the same
            // when its source is not null.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy-constructor.
        /// </summary>
        /// <param name="zlineitem">The instance to copy from.</param>
        /// <param name="clearPrimaryKey">(Optional) True to clear the primary key member variables.</param>
        public ZLineItem(ZLineItem zlineitem, bool clearPrimaryKey=true) : this()
        {
            // A null source leaves the default-constructed state untouched, giving an empty
            // unsaved item rather than an exception.
            if(null != zlineitem)
            {
                // With the default clearPrimaryKey=true the copy keeps LineItemID 0, so
                // ExistsInDatabase is false and its first Save inserts a new row with the copied
                // values. Passing false keeps the source's key, and Save then updates that same
                // row.
                if(!clearPrimaryKey)
                    LineItemID = _lineItemID = zlineitem.LineItemID;
                // Each copied value goes into both property and cached field, so the copy starts
                // with no pending differences. An update-mode copy sends only the columns changed
                // after copying, while an insert-mode copy sends every writable column anyway.
                HomeBuyerID = _homeBuyerID = zlineitem.HomeBuyerID;
                LineType = _lineType = zlineitem.LineType;
                AreaID = _areaID = zlineitem.AreaID;
                this.Area = _area = zlineitem.Area;
                ZENLAVOProductCode = _zenlaVoProductCode = zlineitem.ZENLAVOProductCode;
                ZENLAVOProductID = _zenlaVoProductID = zlineitem.ZENLAVOProductID;
                ProductName = _productName = zlineitem.ProductName;
                ProductColor = _productColor = zlineitem.ProductColor;
                this.Supplier = _supplier = zlineitem.Supplier;
                Quantity = _quantity = zlineitem.Quantity;
                UnitType = _unitType = zlineitem.UnitType;
                Note = _note = zlineitem.Note;
                AdjNetSellPrice = _adjNetSellPrice = zlineitem.AdjNetSellPrice;
                LineTotal = _lineTotal = zlineitem.LineTotal;
                TaxType = _taxType = zlineitem.TaxType;
                TaxPrcnt = _taxPrcnt = zlineitem.TaxPrcnt;
                BldrTotal = _bldrTotal = zlineitem.BldrTotal;
                HBTotal = _hBTotal = zlineitem.HBTotal;
                Prtcptn = _prtcptn = zlineitem.Prtcptn;
                OELineCreated = _oELineCreated = zlineitem.OELineCreated;
                ProdCatName = _prodCatName = zlineitem.ProdCatName;
                InstallDate = _installDate = zlineitem.InstallDate;
                Description = _description = zlineitem.Description;
                Diagonal = _diagonal = zlineitem.Diagonal;
                VerifyQty = _verifyQty = zlineitem.VerifyQty;
                Details = _details = zlineitem.Details;
                OptionQty = _optionQty = zlineitem.OptionQty;
                ZENLAVOColorSeqNum = _zenlaVoColorSeqNum = zlineitem.ZENLAVOColorSeqNum;
                PrivStyleNum = _privStyleNum = zlineitem.PrivStyleNum;
                ProductColorNumber = _productColorNumber = zlineitem.ProductColorNumber;
                LineType2 = _lineType2 = zlineitem.LineType2;
                WOLineNote = _wOLineNote = zlineitem.WOLineNote;
                UnsedString = _unsedString = zlineitem.UnsedString;
                BillQty = _billQty = zlineitem.BillQty;
                OriginalQty = _originalQty = zlineitem.OriginalQty;
                OriginalBldr = _originalBldr = zlineitem.OriginalBldr;
                OriginalBuy = _originalBuy = zlineitem.OriginalBuy;
                InsertedBy = _insertedBy = zlineitem.InsertedBy;
                InsertedDateTime = _insertedDateTime = zlineitem.InsertedDateTime;
                LastChangedBy = _lastChangedBy = zlineitem.LastChangedBy;
                // The audit values are copied too. With clearPrimaryKey=false, the copied
                // LastChangedDateTime is the stamp the UPDATE's WHERE clause will require the row
                // to still carry.
                LastChangedDateTime = _lastChangedDateTime = zlineitem.LastChangedDateTime;
                // Runs only for a non-null source, after the default constructor's
                // AddOnInit(true).
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Recordset-based constructor.
        /// </summary>
        /// <param name="rs">The recordset to load from.</param>
        internal ZLineItem(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row by Read and must return the columns
            // in BASE_QUERY's order, because Init reads by ordinal; both Get overloads meet these
            // conditions.
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Sets the member variables using the provided data.
        /// </summary>
        /// <param name="rs">The data used to set the member variables.</param>
        private void Init(SqlDataReader rs)
        {
            // Reads the current reader row by position into each property and its cached field,
            // which is what makes a freshly loaded or refreshed object report no pending changes.
            // The typed getters need non-NULL values of matching SQL types: GetInt32, GetString,
            // GetDouble and GetByte throw on NULL or a differing type, and the exception reaches
            // the catch in Get or Refresh.
            LineItemID = _lineItemID = rs.GetInt32(0);
            HomeBuyerID = _homeBuyerID = rs.GetInt32(1);
            // String columns pass through Utilities.EvalStringIgnoreTab before they are stored, so
            // the cached field holds the processed text. Save compares against that processed
            // value, not the raw column text.
            LineType = _lineType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            AreaID = _areaID = rs.GetInt32(3);
            this.Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ZENLAVOProductCode = _zenlaVoProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(6);
            ProductName = _productName = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ProductColor = _productColor = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Quantity = _quantity = rs.GetDouble(10);
            UnitType = _unitType = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            AdjNetSellPrice = _adjNetSellPrice = rs.GetDouble(13);
            LineTotal = _lineTotal = rs.GetDouble(14);
            // Flag columns are read as single bytes and turned into bool by Utilities.ConvertType
            // with false as its second argument. A column of another SQL type makes GetByte throw.
            // Save binds these properties back as bool values.
            TaxType = _taxType = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            TaxPrcnt = _taxPrcnt = rs.GetDouble(16);
            BldrTotal = _bldrTotal = rs.GetDouble(17);
            HBTotal = _hBTotal = rs.GetDouble(18);
            Prtcptn = _prtcptn = rs.GetDouble(19);
            OELineCreated = _oELineCreated = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            ProdCatName = _prodCatName = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            // InstallDate comes back from the row as text and is parsed by
            // Types.Date.DateFromString.
            InstallDate = _installDate = Types.Date.DateFromString(rs.GetString(22));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Diagonal = _diagonal = Utilities.ConvertType<bool>(rs.GetByte(24), false);
            VerifyQty = _verifyQty = Utilities.ConvertType<bool>(rs.GetByte(25), false);
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            OptionQty = _optionQty = rs.GetDouble(27);
            ZENLAVOColorSeqNum = _zenlaVoColorSeqNum = rs.GetInt32(28);
            PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            ProductColorNumber = _productColorNumber = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            LineType2 = _lineType2 = Utilities.ConvertType<bool>(rs.GetByte(31), false);
            WOLineNote = _wOLineNote = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            UnsedString = _unsedString = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            BillQty = _billQty = rs.GetDouble(34);
            OriginalQty = _originalQty = rs.GetDouble(35);
            OriginalBldr = _originalBldr = rs.GetDouble(36);
            OriginalBuy = _originalBuy = rs.GetDouble(37);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            // The two DateTime? members are filled by SqlHelper.GetNullableDate from the reader
            // and ordinal, not by a typed getter, so these columns may come back NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 39);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 41);
        }
        #endregion

        #region Merge
        /// <summary>
        /// Merge all properties of the provided item into this instance
        /// </summary>
        /// <param name="zlineitem">The object to merge with.</param>
        public void Merge(ZLineItem zlineitem)
        {
            // Copies every value except LineItemID from the given item onto this one's properties
            // only, leaving the key and the cached fields alone. The object keeps its own
            // identity, and a later Save on a stored item issues an UPDATE for each column whose
            // merged value differs from the cached snapshot. A null argument changes nothing.
            if(null != zlineitem)
            {
                HomeBuyerID = zlineitem.HomeBuyerID;
                LineType = zlineitem.LineType;
                AreaID = zlineitem.AreaID;
                this.Area = zlineitem.Area;
                ZENLAVOProductCode = zlineitem.ZENLAVOProductCode;
                ZENLAVOProductID = zlineitem.ZENLAVOProductID;
                ProductName = zlineitem.ProductName;
                ProductColor = zlineitem.ProductColor;
                this.Supplier = zlineitem.Supplier;
                Quantity = zlineitem.Quantity;
                UnitType = zlineitem.UnitType;
                Note = zlineitem.Note;
                AdjNetSellPrice = zlineitem.AdjNetSellPrice;
                LineTotal = zlineitem.LineTotal;
                TaxType = zlineitem.TaxType;
                TaxPrcnt = zlineitem.TaxPrcnt;
                BldrTotal = zlineitem.BldrTotal;
                HBTotal = zlineitem.HBTotal;
                Prtcptn = zlineitem.Prtcptn;
                OELineCreated = zlineitem.OELineCreated;
                ProdCatName = zlineitem.ProdCatName;
                InstallDate = zlineitem.InstallDate;
                Description = zlineitem.Description;
                Diagonal = zlineitem.Diagonal;
                VerifyQty = zlineitem.VerifyQty;
                Details = zlineitem.Details;
                OptionQty = zlineitem.OptionQty;
                ZENLAVOColorSeqNum = zlineitem.ZENLAVOColorSeqNum;
                PrivStyleNum = zlineitem.PrivStyleNum;
                ProductColorNumber = zlineitem.ProductColorNumber;
                LineType2 = zlineitem.LineType2;
                WOLineNote = zlineitem.WOLineNote;
                UnsedString = zlineitem.UnsedString;
                BillQty = zlineitem.BillQty;
                OriginalQty = zlineitem.OriginalQty;
                OriginalBldr = zlineitem.OriginalBldr;
                OriginalBuy = zlineitem.OriginalBuy;
                // The audit values are merged even though Save never writes them. The merged
                // LastChangedDateTime still matters because the UPDATE filters on it, so merging
                // from an item with a different stamp changes which row state the update will
                // accept.
                InsertedBy = zlineitem.InsertedBy;
                InsertedDateTime = zlineitem.InsertedDateTime;
                LastChangedBy = zlineitem.LastChangedBy;
                LastChangedDateTime = zlineitem.LastChangedDateTime;
            }
            // Runs whether or not the argument was null, passing false as the copy and reader
            // constructors do.
            this.AddOnInit( false );
        }
        #endregion

        #region Public members
        /// <summary>
        /// Gets the 'LineItemID' value for this record. [Key]
        /// </summary>
        public int LineItemID { get; internal set; }

        /// <summary>
        /// Gets the 'HomeBuyerID' value for this record.
        /// </summary>
        public int HomeBuyerID { get; set; }

        /// <summary>
        /// Gets the 'LineType' value for this record.
        /// </summary>
        public string LineType { get; set; }

        /// <summary>
        /// Gets the 'AreaID' value for this record.
        /// </summary>
        public int AreaID { get; set; }

        /// <summary>
        /// Gets the 'Area' value for this record.
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Gets the 'ZENLAVOProductCode' value for this record.
        /// </summary>
        public string ZENLAVOProductCode { get; set; }

        /// <summary>
        /// Gets the 'ZENLAVOProductID' value for this record.
        /// </summary>
        public int ZENLAVOProductID { get; set; }

        /// <summary>
        /// Gets the 'ProductName' value for this record.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets the 'ProductColor' value for this record.
        /// </summary>
        public string ProductColor { get; set; }

        /// <summary>
        /// Gets the 'Supplier' value for this record.
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// Gets the 'Quantity' value for this record.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Gets the 'UnitType' value for this record.
        /// </summary>
        public string UnitType { get; set; }

        /// <summary>
        /// Gets the 'Note' value for this record.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets the 'AdjNetSellPrice' value for this record.
        /// </summary>
        public double AdjNetSellPrice { get; set; }

        /// <summary>
        /// Gets the 'LineTotal' value for this record.
        /// </summary>
        public double LineTotal { get; set; }

        /// <summary>
        /// Gets the 'TaxType' value for this record.
        /// </summary>
        public bool TaxType { get; set; }

        /// <summary>
        /// Gets the 'TaxPrcnt' value for this record.
        /// </summary>
        public double TaxPrcnt { get; set; }

        /// <summary>
        /// Gets the 'BldrTotal' value for this record.
        /// </summary>
        public double BldrTotal { get; set; }

        /// <summary>
        /// Gets the 'HBTotal' value for this record.
        /// </summary>
        public double HBTotal { get; set; }

        /// <summary>
        /// Gets the 'Prtcptn' value for this record.
        /// </summary>
        public double Prtcptn { get; set; }

        /// <summary>
        /// Gets the 'OELineCreated' value for this record.
        /// </summary>
        public bool OELineCreated { get; set; }

        /// <summary>
        /// Gets the 'ProdCatName' value for this record.
        /// </summary>
        public string ProdCatName { get; set; }

        /// <summary>
        /// Gets the 'InstallDate' value for this record.
        /// </summary>
        public Types.Date InstallDate { get; set; }

        /// <summary>
        /// Gets the 'Description' value for this record.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the 'Diagonal' value for this record.
        /// </summary>
        public bool Diagonal { get; set; }

        /// <summary>
        /// Gets the 'VerifyQty' value for this record.
        /// </summary>
        public bool VerifyQty { get; set; }

        /// <summary>
        /// Gets the 'Details' value for this record.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Gets the 'OptionQty' value for this record.
        /// </summary>
        public double OptionQty { get; set; }

        /// <summary>
        /// Gets the 'ZENLAVOColorSeqNum' value for this record.
        /// </summary>
        public int ZENLAVOColorSeqNum { get; set; }

        /// <summary>
        /// Gets the 'PrivStyleNum' value for this record.
        /// </summary>
        public string PrivStyleNum { get; set; }

        /// <summary>
        /// Gets the 'ProductColorNumber' value for this record.
        /// </summary>
        public string ProductColorNumber { get; set; }

        /// <summary>
        /// Gets the 'LineType2' value for this record.
        /// </summary>
        public bool LineType2 { get; set; }

        /// <summary>
        /// Gets the 'WOLineNote' value for this record.
        /// </summary>
        public string WOLineNote { get; set; }

        /// <summary>
        /// Gets the 'UnsedString' value for this record.
        /// </summary>
        public string UnsedString { get; set; }

        /// <summary>
        /// Gets the 'BillQty' value for this record.
        /// </summary>
        public double BillQty { get; set; }

        /// <summary>
        /// Gets the 'OriginalQty' value for this record.
        /// </summary>
        public double OriginalQty { get; set; }

        /// <summary>
        /// Gets the 'OriginalBldr' value for this record.
        /// </summary>
        public double OriginalBldr { get; set; }

        /// <summary>
        /// Gets the 'OriginalBuy' value for this record.
        /// </summary>
        public double OriginalBuy { get; set; }

        /// <summary>
        /// Gets the 'InsertedBy' value for this record.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets the 'InsertedDateTime' value for this record.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets the 'LastChangedBy' value for this record.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets the 'LastChangedDateTime' value for this record.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Behavior

        /// <summary>
        /// The key alone decides stored versus new. Any nonzero LineItemID routes Save to the
        /// UPDATE branch. Get, Refresh and a successful insert give it a nonzero value; the default
        /// constructor, a key-clearing copy and a successful Delete leave it 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return LineItemID != 0; }
        }

        /// <summary>
        /// Indicates whether the next Save operation will attempt to create a new record.
        /// </summary>
        public override bool IsInsert { get { return !this.ExistsInDatabase; } }
        #endregion

        #region Contract implementation

        /// <summary>
        /// The identity text is the key in decimal form, so an unsaved item reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get 
			{
				return LineItemID.ToString();
			}
        }

        /// <summary>
        /// The friendly name is the table name, the same for every instance.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Writes this item and reports the outcome in an OperationResponseList instead of
        /// throwing. ExistsInDatabase picks the branch: UPDATE for a nonzero key, INSERT otherwise.
        /// Both branches call PreSave, run the data validator for that operation unless
        /// skipValidation is set, write only when the response carries no error, then call
        /// PostSave. On success Refresh reloads the row, so properties, cached fields and audit
        /// columns match the database.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation=false )
        {
            OperationResponseList response = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                // The command comes from Database.DbLogon.SqlCommand and is disposed when this
                // block ends. Its text and parameters are built fresh for each call.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The choice is made from the key alone. An item holding a nonzero key with no
                    // stored row behind it still takes this branch, and its UPDATE then matches no
                    // row.
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before any SQL text is built.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // When response.IsError is already true here, neither the SQL nor PostSave
                        // runs, and the response is returned as it stands.
                        if(!response.IsError)
                        {
                            // isFirst controls the comma: the first changed column is appended
                            // with no leading comma and each later one with one. needsChanging
                            // records whether any column was appended, and the UPDATE runs only if
                            // it is true. LineItemID and the four audit columns are never part of
                            // the SET list.
                            Boolean isFirst = true;
                            Boolean needsChanging = false;
                            cmd.CommandText = "UPDATE [dbo].[ZLineItem] SET ";

                            // Each block below follows one pattern: compare the property with its
                            // cached field, and when they differ append "[Col]=@Col" and bind the
                            // current value. Example: if only Quantity and Note changed since
                            // loading, the text becomes UPDATE [dbo].[ZLineItem] SET
                            // [Quantity]=@Quantity,[Note]=@Note, followed by the WHERE clause.
                            if(HomeBuyerID != _homeBuyerID)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[HomeBuyerID]=@HomeBuyerID"; 
                                SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                                needsChanging = true;
                                isFirst = false;
                            }

                            // String comparison with != is by value, so reassigning identical text
                            // adds nothing. A null property compared with an empty cached string
                            // does count as a change.
                            if(LineType != _lineType)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[LineType]=@LineType"; 
                                // EvalSqlString(false, true, ...) prepares each string before it
                                // is bound.
                                SqlHelper.AddWithValue(cmd, "@LineType", SqlDbType.VarChar, LINETYPE_SIZE, EvalSqlString(false, true, LineType));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(AreaID != _areaID)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[AreaID]=@AreaID"; 
                                SqlHelper.AddWithValue(cmd, "@AreaID", AreaID);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(this.Area != _area)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Area]=@Area"; 
                                // String columns are bound as VarChar with that column's width
                                // constant.
                                SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, this.Area));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ZENLAVOProductCode != _zenlaVoProductCode)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ZENLAVOProductCode]=@ZENLAVOProductCode"; 
                                // The width here is the literal 2, the same value as
                                // RFMSPRODUCTCODE_SIZE.
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 2, EvalSqlString(false, true, ZENLAVOProductCode));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ZENLAVOProductID != _zenlaVoProductID)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID"; 
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ProductName != _productName)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ProductName]=@ProductName"; 
                                SqlHelper.AddWithValue(cmd, "@ProductName", SqlDbType.VarChar, PRODUCTNAME_SIZE, EvalSqlString(false, true, ProductName));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ProductColor != _productColor)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ProductColor]=@ProductColor"; 
                                SqlHelper.AddWithValue(cmd, "@ProductColor", SqlDbType.VarChar, PRODUCTCOLOR_SIZE, EvalSqlString(false, true, ProductColor));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(this.Supplier != _supplier)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Supplier]=@Supplier"; 
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                                needsChanging = true;
                                isFirst = false;
                            }

                            // Doubles are compared exactly, so a value recomputed through
                            // different arithmetic, such as 0.1+0.2 against 0.3, counts as changed
                            // and is rewritten.
                            if(Quantity != _quantity)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Quantity]=@Quantity"; 
                                SqlHelper.AddWithValue(cmd, "@Quantity", Quantity);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(UnitType != _unitType)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[UnitType]=@UnitType"; 
                                SqlHelper.AddWithValue(cmd, "@UnitType", SqlDbType.VarChar, UNITTYPE_SIZE, EvalSqlString(false, true, UnitType));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(Note != _note)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Note]=@Note"; 
                                SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(AdjNetSellPrice != _adjNetSellPrice)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[AdjNetSellPrice]=@AdjNetSellPrice"; 
                                SqlHelper.AddWithValue(cmd, "@AdjNetSellPrice", AdjNetSellPrice);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(LineTotal != _lineTotal)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[LineTotal]=@LineTotal"; 
                                SqlHelper.AddWithValue(cmd, "@LineTotal", LineTotal);
                                needsChanging = true;
                                isFirst = false;
                            }

                            // Flag columns are bound from bool values with no explicit SQL type,
                            // unlike the string columns.
                            if(TaxType != _taxType)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[TaxType]=@TaxType";
                                SqlHelper.AddWithValue(cmd, "@TaxType", TaxType);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(TaxPrcnt != _taxPrcnt)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[TaxPrcnt]=@TaxPrcnt"; 
                                SqlHelper.AddWithValue(cmd, "@TaxPrcnt", TaxPrcnt);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(BldrTotal != _bldrTotal)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[BldrTotal]=@BldrTotal"; 
                                SqlHelper.AddWithValue(cmd, "@BldrTotal", BldrTotal);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(HBTotal != _hBTotal)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[HBTotal]=@HBTotal"; 
                                SqlHelper.AddWithValue(cmd, "@HBTotal", HBTotal);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(Prtcptn != _prtcptn)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Prtcptn]=@Prtcptn"; 
                                SqlHelper.AddWithValue(cmd, "@Prtcptn", Prtcptn);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(OELineCreated != _oELineCreated)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OELineCreated]=@OELineCreated";
                                SqlHelper.AddWithValue(cmd, "@OELineCreated", OELineCreated);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ProdCatName != _prodCatName)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ProdCatName]=@ProdCatName"; 
                                // ProdCatName is bound as fixed-width Char with a literal length
                                // of 31; no size constant in this class covers it.
                                SqlHelper.AddWithValue(cmd, "@ProdCatName", SqlDbType.Char, 31, EvalSqlString(false, true, ProdCatName));
                                needsChanging = true;
                                isFirst = false;
                            }

                            // Types.Date values are compared with !=, so whether two dates with
                            // equal content count as unchanged depends on how Types.Date defines
                            // that operator.
                            if(InstallDate != _installDate)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[InstallDate]=@InstallDate"; 
                                SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(Description != _description)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Description]=@Description"; 
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(Diagonal != _diagonal)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Diagonal]=@Diagonal";
                                SqlHelper.AddWithValue(cmd, "@Diagonal", Diagonal);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(VerifyQty != _verifyQty)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[VerifyQty]=@VerifyQty";
                                SqlHelper.AddWithValue(cmd, "@VerifyQty", VerifyQty);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(Details != _details)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Details]=@Details"; 
                                SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(OptionQty != _optionQty)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OptionQty]=@OptionQty"; 
                                SqlHelper.AddWithValue(cmd, "@OptionQty", OptionQty);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ZENLAVOColorSeqNum != _zenlaVoColorSeqNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ZENLAVOColorSeqNum]=@ZENLAVOColorSeqNum"; 
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOColorSeqNum", ZENLAVOColorSeqNum);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(PrivStyleNum != _privStyleNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum"; 
                                SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(ProductColorNumber != _productColorNumber)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ProductColorNumber]=@ProductColorNumber"; 
                                SqlHelper.AddWithValue(cmd, "@ProductColorNumber", SqlDbType.VarChar, PRODUCTCOLORNUMBER_SIZE, EvalSqlString(false, true, ProductColorNumber));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(LineType2 != _lineType2)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[LineType2]=@LineType2";
                                SqlHelper.AddWithValue(cmd, "@LineType2", LineType2);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(WOLineNote != _wOLineNote)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[WOLineNote]=@WOLineNote"; 
                                SqlHelper.AddWithValue(cmd, "@WOLineNote", SqlDbType.VarChar, WOLINENOTE_SIZE, EvalSqlString(false, true, WOLineNote));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(UnsedString != _unsedString)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[UnsedString]=@UnsedString"; 
                                // UnsedString is bound as Char with a length of 1.
                                SqlHelper.AddWithValue(cmd, "@UnsedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnsedString));
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(BillQty != _billQty)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[BillQty]=@BillQty"; 
                                SqlHelper.AddWithValue(cmd, "@BillQty", BillQty);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(OriginalQty != _originalQty)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OriginalQty]=@OriginalQty"; 
                                SqlHelper.AddWithValue(cmd, "@OriginalQty", OriginalQty);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(OriginalBldr != _originalBldr)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OriginalBldr]=@OriginalBldr"; 
                                SqlHelper.AddWithValue(cmd, "@OriginalBldr", OriginalBldr);
                                needsChanging = true;
                                isFirst = false;
                            }

                            if(OriginalBuy != _originalBuy)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OriginalBuy]=@OriginalBuy"; 
                                SqlHelper.AddWithValue(cmd, "@OriginalBuy", OriginalBuy);
                                needsChanging = true;
                                isFirst = false;
                            }

                            // The row is matched by its key plus the LastChangedDateTime this
                            // object holds, which is an optimistic concurrency check. If the
                            // stored stamp has moved on since loading, the WHERE clause matches
                            // nothing and the row is left untouched.
                            cmd.CommandText += " WHERE [LineItemID]=@LineItemID ";
                            SqlHelper.AddWithValue(cmd, "@LineItemID", LineItemID);
                            // A null stamp has to be matched with IS NULL, because = NULL never
                            // matches in SQL. Example: an item loaded with LastChangedDateTime
                            // null appends "AND [LastChangedDateTime] IS NULL" and binds no
                            // @LastChangedDateTime parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, the command is never executed and no Save
                            // result is added, but PostSave still runs below. The WHERE text is
                            // built either way, so this check is what keeps an empty SET list from
                            // reaching the server.
                            if (needsChanging)
                            {
                                // The command and the value 1 go to
                                // ExecuteUpdateWithErrorReporting, and its SqlResponse is recorded
                                // under "Save".
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading replaces the properties and cached fields with the
                                    // stored row, including LastChangedDateTime, which the next
                                    // update's WHERE clause depends on. Refresh's boolean result
                                    // is not checked here.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever validation passed, including when nothing
                            // changed or the SQL reported an error.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path mirrors the update path: PreSave, optional validation
                        // for ModelOperation.Insert, then the write only when no error is
                        // recorded.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if(!response.IsError)
                        {
                            // Unlike UPDATE, INSERT sends all 37 writable columns regardless of
                            // the cached values. LineItemID is left for the database to assign,
                            // and the four audit columns are not supplied; whatever the new row
                            // holds for them reaches this object through the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[ZLineItem] ([HomeBuyerID],[LineType],[AreaID],[Area],[ZENLAVOProductCode],[ZENLAVOProductID],[ProductName],[ProductColor],[Supplier],[Quantity],[UnitType],[Note],[AdjNetSellPrice],[LineTotal],[TaxType],[TaxPrcnt],[BldrTotal],[HBTotal],[Prtcptn],[OELineCreated],[ProdCatName],[InstallDate],[Description],[Diagonal],[VerifyQty],[Details],[OptionQty],[ZENLAVOColorSeqNum],[PrivStyleNum],[ProductColorNumber],[LineType2],[WOLineNote],[UnsedString],[BillQty],[OriginalQty],[OriginalBldr],[OriginalBuy]) VALUES (@HomeBuyerID,@LineType,@AreaID,@Area,@ZENLAVOProductCode,@ZENLAVOProductID,@ProductName,@ProductColor,@Supplier,@Quantity,@UnitType,@Note,@AdjNetSellPrice,@LineTotal,@TaxType,@TaxPrcnt,@BldrTotal,@HBTotal,@Prtcptn,@OELineCreated,@ProdCatName,@InstallDate,@Description,@Diagonal,@VerifyQty,@Details,@OptionQty,@ZENLAVOColorSeqNum,@PrivStyleNum,@ProductColorNumber,@LineType2,@WOLineNote,@UnsedString,@BillQty,@OriginalQty,@OriginalBldr,@OriginalBuy)";
                            SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                            SqlHelper.AddWithValue(cmd, "@LineType", SqlDbType.VarChar, LINETYPE_SIZE, EvalSqlString(false, true, LineType));
                            SqlHelper.AddWithValue(cmd, "@AreaID", AreaID);
                            SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, this.Area));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 2, EvalSqlString(false, true, ZENLAVOProductCode));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
                            SqlHelper.AddWithValue(cmd, "@ProductName", SqlDbType.VarChar, PRODUCTNAME_SIZE, EvalSqlString(false, true, ProductName));
                            SqlHelper.AddWithValue(cmd, "@ProductColor", SqlDbType.VarChar, PRODUCTCOLOR_SIZE, EvalSqlString(false, true, ProductColor));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                            SqlHelper.AddWithValue(cmd, "@Quantity", Quantity);
                            SqlHelper.AddWithValue(cmd, "@UnitType", SqlDbType.VarChar, UNITTYPE_SIZE, EvalSqlString(false, true, UnitType));
                            SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
                            SqlHelper.AddWithValue(cmd, "@AdjNetSellPrice", AdjNetSellPrice);
                            SqlHelper.AddWithValue(cmd, "@LineTotal", LineTotal);
                            SqlHelper.AddWithValue(cmd, "@TaxType", TaxType);
                            SqlHelper.AddWithValue(cmd, "@TaxPrcnt", TaxPrcnt);
                            SqlHelper.AddWithValue(cmd, "@BldrTotal", BldrTotal);
                            SqlHelper.AddWithValue(cmd, "@HBTotal", HBTotal);
                            SqlHelper.AddWithValue(cmd, "@Prtcptn", Prtcptn);
                            SqlHelper.AddWithValue(cmd, "@OELineCreated", OELineCreated);
                            SqlHelper.AddWithValue(cmd, "@ProdCatName", SqlDbType.Char, 31, EvalSqlString(false, true, ProdCatName));
                            SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Diagonal", Diagonal);
                            SqlHelper.AddWithValue(cmd, "@VerifyQty", VerifyQty);
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(cmd, "@OptionQty", OptionQty);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOColorSeqNum", ZENLAVOColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum));
                            SqlHelper.AddWithValue(cmd, "@ProductColorNumber", SqlDbType.VarChar, PRODUCTCOLORNUMBER_SIZE, EvalSqlString(false, true, ProductColorNumber));
                            SqlHelper.AddWithValue(cmd, "@LineType2", LineType2);
                            SqlHelper.AddWithValue(cmd, "@WOLineNote", SqlDbType.VarChar, WOLINENOTE_SIZE, EvalSqlString(false, true, WOLineNote));
                            SqlHelper.AddWithValue(cmd, "@UnsedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnsedString));
                            SqlHelper.AddWithValue(cmd, "@BillQty", BillQty);
                            SqlHelper.AddWithValue(cmd, "@OriginalQty", OriginalQty);
                            SqlHelper.AddWithValue(cmd, "@OriginalBldr", OriginalBldr);
                            SqlHelper.AddWithValue(cmd, "@OriginalBuy", OriginalBuy);
                            // On success, the returned SqlResponse's Identity carries the key the
                            // database assigned to the new row.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The key must be set first so that Refresh can find the new row.
                                // After that, ExistsInDatabase is true and the next Save on this
                                // object takes the UPDATE branch.
                                LineItemID = sqlResponse.Identity;
                                Refresh();
                            }
                            // As in the update branch, PostSave runs after validation passed,
                            // whatever the insert's outcome.
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception from obtaining or running the command, or from PreSave, validation
                // or PostSave, is logged and added to the response under "Save" rather than
                // rethrown.
                LOG.Error(ex);
                // If the exception came before a response existed, for example while obtaining the
                // command, one is created here, with the operation chosen from ExistsInDatabase as
                // in the main branches.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            // Every path leaves response non-null, so callers always get an object to inspect for
            // errors.
            return response;
        }

        /// <summary>
        /// Reloads this item's row by LineItemID and overwrites both the properties and the cached
        /// fields, discarding unsaved edits. It returns true only when a row was found and read.
        /// With no matching row the object stays as it was and false is returned.
        /// </summary>
        public override bool Refresh()
        {
            Boolean success = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Uses the same column list as Get, so Init's ordinals line up.
                    cmd.CommandText = BASE_QUERY + "WHERE [LineItemID]=@LineItemID";
                    SqlHelper.AddWithValue(cmd, "@LineItemID", LineItemID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row returned is read.
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions, including those from Init's typed getters, are logged and reported
                // as false. Init may already have overwritten the properties and cached fields for
                // the columns before the one that failed.
                LOG.Error(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Fetches an instance using the provided parameter values.
        /// </summary>
        /// <param name="LineItemID">The LineItemID [Key].</param>
        /// <returns>The retrieved ZLineItem instance.</returns>
        public static ZLineItem Get(int LineItemID)
        {
            // Returns null both when no row has the key and when the query throws, so callers can
            // tell a missing row from a failed read only through the log.
            ZLineItem zlineitem = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [LineItemID]=@LineItemID";
                    SqlHelper.AddWithValue(cmd, "@LineItemID", LineItemID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            zlineitem = new ZLineItem(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the query, or from Init inside the reader constructor, land here
                // and are logged.
                LOG.Error(ex);
                zlineitem = null;
            }
            return zlineitem;
        }
        
        /// <summary>
        /// Fetches all records of ZLineItem that match the provided keys.
        /// </summary>
        /// <param name="LineItemID">The list of LineItemID [Key].</param>
        /// <returns>The list of ZLineItem.</returns>
        public static List<ZLineItem> Get(List<int> LineItemID)
        {
            // Items come back in the order the database returns them, not the order of the key
            // list. Keys with no row are simply absent.
            List<ZLineItem> items = new List<ZLineItem>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause receives the parameter prefix "@Param", the column
                    // [LineItemID] and the keys, and completes the WHERE clause begun above. The
                    // two false arguments are passed through to it.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[LineItemID]", LineItemID, false, false );
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            items.Add(new ZLineItem(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, any rows already read are discarded and an empty list is returned,
                // the same result as a list whose keys match nothing.
                LOG.Error(ex);
                items = new List<ZLineItem>();
            }
            return items;
        }

        /// <summary>
        /// Undoes unsaved edits by copying every cached field back into its property, including the
        /// key and the audit values. Afterwards an update-mode Save finds no differences and runs
        /// no UPDATE. Nothing is read from the database; the values come from the last
        /// construction, load, refresh or delete.
        /// </summary>
        public void ResetFromCached() {
            LineItemID = _lineItemID;
            HomeBuyerID = _homeBuyerID;
            LineType = _lineType;
            AreaID = _areaID;
            this.Area = _area;
            ZENLAVOProductCode = _zenlaVoProductCode;
            ZENLAVOProductID = _zenlaVoProductID;
            ProductName = _productName;
            ProductColor = _productColor;
            this.Supplier = _supplier;
            Quantity = _quantity;
            UnitType = _unitType;
            Note = _note;
            AdjNetSellPrice = _adjNetSellPrice;
            LineTotal = _lineTotal;
            TaxType = _taxType;
            TaxPrcnt = _taxPrcnt;
            BldrTotal = _bldrTotal;
            HBTotal = _hBTotal;
            Prtcptn = _prtcptn;
            OELineCreated = _oELineCreated;
            ProdCatName = _prodCatName;
            InstallDate = _installDate;
            Description = _description;
            Diagonal = _diagonal;
            VerifyQty = _verifyQty;
            Details = _details;
            OptionQty = _optionQty;
            ZENLAVOColorSeqNum = _zenlaVoColorSeqNum;
            PrivStyleNum = _privStyleNum;
            ProductColorNumber = _productColorNumber;
            LineType2 = _lineType2;
            WOLineNote = _wOLineNote;
            UnsedString = _unsedString;
            BillQty = _billQty;
            OriginalQty = _originalQty;
            OriginalBldr = _originalBldr;
            OriginalBuy = _originalBuy;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with this item's LineItemID and reports the outcome in an
        /// OperationResponseList. Validation for ModelOperation.Delete runs first unless
        /// skipValidation is set, and an error recorded there stops the delete. The key is not
        /// checked beforehand, so with key 0 the statement targets LineItemID 0.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation=false )
        {
            // The response is created before the try, so the catch block can always add to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Unlike Save, no pre-step runs before validation here.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        // The delete filters on the key only, without the LastChangedDateTime
                        // check the UPDATE uses, so it removes the row even if the row changed
                        // since loading.
                        cmd.CommandText = "DELETE FROM [dbo].[ZLineItem] WHERE [LineItemID]=@LineItemID";
                        SqlHelper.AddWithValue(cmd, "@LineItemID", LineItemID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);
                        // PostDelete receives the response before the SQL result is checked, so it
                        // runs whether the statement succeeded or failed.
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // cache, so ExistsInDatabase becomes false. The other columns are
                            // kept, and a later Save would insert them as a new row with a new
                            // key.
                            LineItemID = _lineItemID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions are logged and recorded under "Delete", and the key and audit fields
                // are left as they were.
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }
            return response;
        }
        #endregion

        #region Object vitals
        /// <summary>
        /// Returns only the type name, with no key or column values.
        /// </summary>
        public override string ToString()
        {
            return "ZLineItem";
        }

        /// <summary>
        /// Two items are equal when both are ZLineItem and share LineItemID. All other columns are
        /// ignored, so two unsaved items, both with key 0, compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return null != obj && obj is ZLineItem && ((ZLineItem)obj).LineItemID == LineItemID ;
        }

        /// <summary>
        /// Hashes the key alone, which matches Equals. Save and Delete change LineItemID, so an
        /// item's hash changes across those calls, which matters while it is held in a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            return LineItemID.GetHashCode();
        }
        #endregion
    }
}
