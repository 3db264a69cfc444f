using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using System.Linq;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// table ProdLink
    /// </summary>
    public partial class ProdLink : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdLink).FullName);

        #region public constants
        /// <summary>
        /// Table Name: 'ProdLink'
        /// </summary>
        public static readonly string TABLE = "ProdLink";
        /// <summary>
        /// Column: 'SeqNum'
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column: 'ColorSeqNum'
        /// </summary>
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        /// <summary>
        /// Column: 'LinkID'
        /// </summary>
        public static readonly string CN_LinkID = "LinkID";
        /// <summary>
        /// Column: 'PriceListSeqNum'
        /// </summary>
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        /// <summary>
        /// Column: 'PrivateStyle'
        /// </summary>
        public static readonly string CN_PrivateStyle = "PrivateStyle";
        /// <summary>
        /// Column: 'PrivateColor'
        /// </summary>
        public static readonly string CN_PrivateColor = "PrivateColor";
        /// <summary>
        /// Column: 'SupplierStyle'
        /// </summary>
        public static readonly string CN_SupplierStyle = "SupplierStyle";
        /// <summary>
        /// Column: 'Color'
        /// </summary>
        public static readonly string CN_Color = "Color";
        /// <summary>
        /// Column: 'SupplierStyleNumber'
        /// </summary>
        public static readonly string CN_SupplierStyleNumber = "SupplierStyleNumber";
        /// <summary>
        /// Column: 'PrivateStyleNumber'
        /// </summary>
        public static readonly string CN_PrivateStyleNumber = "PrivateStyleNumber";
        /// <summary>
        /// Column: 'SupplierColorNumber'
        /// </summary>
        public static readonly string CN_SupplierColorNumber = "SupplierColorNumber";
        /// <summary>
        /// Column: 'PrivateColorNumber'
        /// </summary>
        public static readonly string CN_PrivateColorNumber = "PrivateColorNumber";
        /// <summary>
        /// Column: 'Supplier'
        /// </summary>
        public static readonly string CN_Supplier = "Supplier";
        /// <summary>
        /// Column: 'Manufacturer'
        /// </summary>
        public static readonly string CN_Manufacturer = "Manufacturer";
        /// <summary>
        /// Column: 'RollCost'
        /// </summary>
        public static readonly string CN_RollCost = "RollCost";
        /// <summary>
        /// Column: 'CutCost'
        /// </summary>
        public static readonly string CN_CutCost = "CutCost";
        /// <summary>
        /// Column: 'SKU'
        /// </summary>
        public static readonly string CN_SKU = "SKU";
        /// <summary>
        /// Column: 'DefaultChoice'
        /// </summary>
        public static readonly string CN_DefaultChoice = "DefaultChoice";
        /// <summary>
        /// Column: 'ProductType'
        /// </summary>
        public static readonly string CN_ProductType = "ProductType";
        /// <summary>
        /// Column: 'Reserved'
        /// </summary>
        public static readonly string CN_Reserved = "Reserved";
        /// <summary>
        /// Column: 'Store_Code'
        /// </summary>
        public static readonly string CN_Store_Code = "Store_Code";
        /// <summary>
        /// Column: 'InsertedBy'
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Column: 'InsertedDateTime'
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Column: 'LastChangedBy'
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Column: 'LastChangedDateTime'
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region public size constants
        /// <summary>
        /// PrivateStyle max size of 80 characters
        /// </summary>
        public static readonly int PRIVATESTYLE_SIZE = 80;
        
        /// <summary>
        /// PrivateColor max size of 80 characters
        /// </summary>
        public static readonly int PRIVATECOLOR_SIZE = 80;
        
        /// <summary>
        /// SupplierStyle max size of 80 characters
        /// </summary>
        public static readonly int SUPPLIERSTYLE_SIZE = 80;
        
        /// <summary>
        /// Color max size of 80 characters
        /// </summary>
        public static readonly int COLOR_SIZE = 80;
        
        /// <summary>
        /// SupplierStyleNumber max size of 48 characters
        /// </summary>
        public static readonly int SUPPLIERSTYLENUMBER_SIZE = 48;
        
        /// <summary>
        /// PrivateStyleNumber max size of 48 characters
        /// </summary>
        public static readonly int PRIVATESTYLENUMBER_SIZE = 48;
        
        /// <summary>
        /// SupplierColorNumber max size of 80 characters
        /// </summary>
        public static readonly int SUPPLIERCOLORNUMBER_SIZE = 80;
        
        /// <summary>
        /// PrivateColorNumber max size of 80 characters
        /// </summary>
        public static readonly int PRIVATECOLORNUMBER_SIZE = 80;
        
        /// <summary>
        /// Supplier max size of 80 characters
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;
        
        /// <summary>
        /// Manufacturer max size of 80 characters
        /// </summary>
        public static readonly int MANUFACTURER_SIZE = 80;
        
        /// <summary>
        /// SKU max size of 48 characters
        /// </summary>
        public static readonly int SKU_SIZE = 48;
        
        /// <summary>
        /// Reserved max size of 98 characters
        /// </summary>
        public static readonly int RESERVED_SIZE = 98;
        
        /// <summary>
        /// InsertedBy max size of 100 characters
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        
        /// <summary>
        /// LastChangedBy max size of 100 characters
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region public fields
        // cached db (class) values
        private Int32 _seqNum = 0;
        private Int32 _colorSeqNum = 0;
        private Int32 _linkID = 0;
        private Int32 _priceListSeqNum = 0;
        private string _privateStyle = "";
        private string _privateColor = "";
        private string _supplierStyle = "";
        private string _color = "";
        private string _supplierStyleNumber = "";
        private string _privateStyleNumber = "";
        private string _supplierColorNumber = "";
        private string _privateColorNumber = "";
        private string _supplier = "";
        private string _manufacturer = "";
        private double _rollCost = 0;
        private double _cutCost = 0;
        private string _sKU = "";
        private bool _defaultChoice = false;
        private string _productType = "";
        private string _reserved = "";
        private int _store_Code = 0;
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion

        #region public contructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ProdLink()
            : base()
        {
            this._seqNum = 0;
            this.SeqNum = 0;
            this._colorSeqNum = 0;
            this.ColorSeqNum = 0;
            this._linkID = 0;
            this.LinkID = 0;
            this._priceListSeqNum = 0;
            this.PriceListSeqNum = 0;
            this._privateStyle = this.PrivateStyle = "";
            this._privateColor = this.PrivateColor = "";
            this._supplierStyle = this.SupplierStyle = "";
            this._color = this.Color = "";
            this._supplierStyleNumber = this.SupplierStyleNumber = "";
            this._privateStyleNumber = this.PrivateStyleNumber = "";
            this._supplierColorNumber = this.SupplierColorNumber = "";
            this._privateColorNumber = this.PrivateColorNumber = "";
            this._supplier = this.Supplier = "";
            this._manufacturer = this.Manufacturer = "";
            this._rollCost = this.RollCost = 0.0;
            this._cutCost = this.CutCost = 0.0;
            this._sKU = this.SKU = "";
            this._defaultChoice = this.DefaultChoice = false;
            this._productType = this.ProductType = "";
            this._reserved = this.Reserved = "";
            this._store_Code = this.Store_Code = 0;
            this._insertedBy = this.InsertedBy = "";
            this._insertedDateTime = this.InsertedDateTime = null;
            this._lastChangedBy = this.LastChangedBy = "";
            this._lastChangedDateTime = this.LastChangedDateTime = null;

            AddOnInit(true);
        }
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="prodlink"></param>
        public ProdLink(ProdLink prodlink, bool clearPrimaryKey = true)
            : this()
        {
            if (prodlink != null)
            {
                if(!clearPrimaryKey)
                    this._seqNum = this.SeqNum = prodlink.SeqNum;
                this._colorSeqNum = this.ColorSeqNum = prodlink.ColorSeqNum;
                this._linkID = this.LinkID = prodlink.LinkID;
                this._priceListSeqNum = this.PriceListSeqNum = prodlink.PriceListSeqNum;
                this._privateStyle = this.PrivateStyle = prodlink.PrivateStyle;
                this._privateColor = this.PrivateColor = prodlink.PrivateColor;
                this._supplierStyle = this.SupplierStyle = prodlink.SupplierStyle;
                this._color = this.Color = prodlink.Color;
                this._supplierStyleNumber = this.SupplierStyleNumber = prodlink.SupplierStyleNumber;
                this._privateStyleNumber = this.PrivateStyleNumber = prodlink.PrivateStyleNumber;
                this._supplierColorNumber = this.SupplierColorNumber = prodlink.SupplierColorNumber;
                this._privateColorNumber = this.PrivateColorNumber = prodlink.PrivateColorNumber;
                this._supplier = this.Supplier = prodlink.Supplier;
                this._manufacturer = this.Manufacturer = prodlink.Manufacturer;
                this._rollCost = this.RollCost = prodlink.RollCost;
                this._cutCost = this.CutCost = prodlink.CutCost;
                this._sKU = this.SKU = prodlink.SKU;
                this._defaultChoice = this.DefaultChoice = prodlink.DefaultChoice;
                this._productType = this.ProductType = prodlink.ProductType;
                this._reserved = this.Reserved = prodlink.Reserved;
                this._store_Code = this.Store_Code = prodlink.Store_Code;
                this._insertedBy = this.InsertedBy = prodlink.InsertedBy;
                this._insertedDateTime = this.InsertedDateTime = prodlink.InsertedDateTime;
                this._lastChangedBy = this.LastChangedBy = prodlink.LastChangedBy;
                this._lastChangedDateTime = this.LastChangedDateTime = prodlink.LastChangedDateTime;

                AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Create from database
        /// </summary>
        /// <param name="rs"></param>
        internal ProdLink(SqlDataReader rs)
            : this()
        {
            Init(rs);

            AddOnInit(false);
        }
        #endregion

        #region mergers
        /// <summary>
        /// Copy constructor equivalent
        /// </summary>
        /// <param name="prodlink"></param>
        public void Merge(ProdLink prodlink)
        {
            if (prodlink != null)
            {
                // don't merge the primary key (since unknown during insert)
                this.ColorSeqNum = prodlink.ColorSeqNum;
                this.LinkID = prodlink.LinkID;
                this.PriceListSeqNum = prodlink.PriceListSeqNum;
                this.PrivateStyle = prodlink.PrivateStyle;
                this.PrivateColor = prodlink.PrivateColor;
                this.SupplierStyle = prodlink.SupplierStyle;
                this.Color = prodlink.Color;
                this.SupplierStyleNumber = prodlink.SupplierStyleNumber;
                this.PrivateStyleNumber = prodlink.PrivateStyleNumber;
                this.SupplierColorNumber = prodlink.SupplierColorNumber;
                this.PrivateColorNumber = prodlink.PrivateColorNumber;
                this.Supplier = prodlink.Supplier;
                this.Manufacturer = prodlink.Manufacturer;
                this.RollCost = prodlink.RollCost;
                this.CutCost = prodlink.CutCost;
                this.SKU = prodlink.SKU;
                this.DefaultChoice = prodlink.DefaultChoice;
                this.ProductType = prodlink.ProductType;
                this.Reserved = prodlink.Reserved;
                this.Store_Code = prodlink.Store_Code;
                this.InsertedBy = prodlink.InsertedBy;
                this.InsertedDateTime = prodlink.InsertedDateTime;
                this.LastChangedBy = prodlink.LastChangedBy;
                this.LastChangedDateTime = prodlink.LastChangedDateTime;
            }

            AddOnInit(false);
        }
        #endregion

        #region public properties
        /// <summary>
        /// Database column: 'SeqNum'
        /// Primary key.
        /// Type: 'int', Udt/Size: '0'
        /// </summary>
        public Int32 SeqNum
        {
            get;
            internal set;
        }
        
        /// <summary>
        /// Database column: 'ColorSeqNum'
        /// Type: 'int', Udt/Size: '0'
        /// </summary>
        public Int32 ColorSeqNum
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'LinkID'
        /// Type: 'int', Udt/Size: '0'
        /// </summary>
        public Int32 LinkID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'PriceListSeqNum'
        /// Type: 'int', Udt/Size: '0'
        /// </summary>
        public Int32 PriceListSeqNum
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'PrivateStyle'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string PrivateStyle
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'PrivateColor'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string PrivateColor
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'SupplierStyle'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string SupplierStyle
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'Color'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string Color
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'SupplierStyleNumber'
        /// Type: 'varchar', Udt/Size: '48'
        /// </summary>
        public string SupplierStyleNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'PrivateStyleNumber'
        /// Type: 'varchar', Udt/Size: '48'
        /// </summary>
        public string PrivateStyleNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'SupplierColorNumber'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string SupplierColorNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'PrivateColorNumber'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string PrivateColorNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'Supplier'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string Supplier
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'Manufacturer'
        /// Type: 'varchar', Udt/Size: '80'
        /// </summary>
        public string Manufacturer
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'RollCost'
        /// Type: 'money', Udt/Size: '8'
        /// </summary>
        public double RollCost
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'CutCost'
        /// Type: 'money', Udt/Size: '8'
        /// </summary>
        public double CutCost
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'SKU'
        /// Type: 'varchar', Udt/Size: '48'
        /// </summary>
        public string SKU
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'DefaultChoice'
        /// Type: 'bit', Udt/Size: '0'
        /// </summary>
        public bool DefaultChoice
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'ProductType'
        /// Type: 'char', Udt/Size: '1'
        /// </summary>
        public string ProductType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'Reserved'
        /// Type: 'varchar', Udt/Size: '98'
        /// </summary>
        public string Reserved
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'Store_Code'
        /// Type: 'int', Udt/Size: '0'
        /// </summary>
        public int Store_Code
        {
            get;
            set;
        }
        
        /// <summary>
        /// Database column: 'InsertedBy'
        /// Type: 'varchar', Udt/Size: '100'
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }
        
        /// <summary>
        /// Database column: 'InsertedDateTime'
        /// Type: 'smalldatetime', Udt/Size: '4'
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Database column: 'LastChangedBy'
        /// Type: 'varchar', Udt/Size: '100'
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }
        
        /// <summary>
        /// Database column: 'LastChangedDateTime'
        /// Type: 'smalldatetime', Udt/Size: '4'
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }
        
        /// <summary>
        /// True if this object exists in database.  
        /// False if the object was created from a new()
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return this.SeqNum != 0;
            }
        }
        
        /// <summary>
        /// True if this object has not been inserted yet
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        
        /// <summary>
        /// Returns a friendly instance identity reference to this object.  ex: "Customer 1"
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns the table name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Save object to database.  Performs an insert or update depending if the data exists in the database.
        /// </summary>
        /// <param name="skipValidation">if true, don't check data validation rules</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
                            bool first = true;
                            bool isUpdateNeeded = false;

                            command.CommandText = "UPDATE [dbo].[ProdLink] SET ";
                            if (this.ColorSeqNum != _colorSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                command.AddWithValue("@ColorSeqNum", this.ColorSeqNum);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.LinkID != _linkID)
                            {
                                command.CommandText += (first ? "" : ",") + "[LinkID]=@LinkID";
                                command.AddWithValue("@LinkID", this.LinkID);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.PriceListSeqNum != _priceListSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                command.AddWithValue("@PriceListSeqNum", this.PriceListSeqNum);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.PrivateStyle != _privateStyle)
                            {
                                command.CommandText += (first ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
                                command.AddWithValue("@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyle));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.PrivateColor != _privateColor)
                            {
                                command.CommandText += (first ? "" : ",") + "[PrivateColor]=@PrivateColor";
                                command.AddWithValue("@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateColor));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.SupplierStyle != _supplierStyle)
                            {
                                command.CommandText += (first ? "" : ",") + "[SupplierStyle]=@SupplierStyle";
                                command.AddWithValue("@SupplierStyle", SqlDbType.VarChar, SUPPLIERSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierStyle));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.Color != _color)
                            {
                                command.CommandText += (first ? "" : ",") + "[Color]=@Color";
                                command.AddWithValue("@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.SupplierStyleNumber != _supplierStyleNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[SupplierStyleNumber]=@SupplierStyleNumber";
                                command.AddWithValue("@SupplierStyleNumber", SqlDbType.VarChar, SUPPLIERSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierStyleNumber));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.PrivateStyleNumber != _privateStyleNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[PrivateStyleNumber]=@PrivateStyleNumber";
                                command.AddWithValue("@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyleNumber));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.SupplierColorNumber != _supplierColorNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[SupplierColorNumber]=@SupplierColorNumber";
                                command.AddWithValue("@SupplierColorNumber", SqlDbType.VarChar, SUPPLIERCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierColorNumber));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.PrivateColorNumber != _privateColorNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[PrivateColorNumber]=@PrivateColorNumber";
                                command.AddWithValue("@PrivateColorNumber", SqlDbType.VarChar, PRIVATECOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateColorNumber));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.Supplier != _supplier)
                            {
                                command.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                command.AddWithValue("@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.Manufacturer != _manufacturer)
                            {
                                command.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
                                command.AddWithValue("@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Manufacturer));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.RollCost != _rollCost)
                            {
                                command.CommandText += (first ? "" : ",") + "[RollCost]=@RollCost";
                                command.AddWithValue("@RollCost", this.RollCost);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.CutCost != _cutCost)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutCost]=@CutCost";
                                command.AddWithValue("@CutCost", this.CutCost);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.SKU != _sKU)
                            {
                                command.CommandText += (first ? "" : ",") + "[SKU]=@SKU";
                                command.AddWithValue("@SKU", SqlDbType.VarChar, SKU_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SKU));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.DefaultChoice != _defaultChoice)
                            {
                                command.CommandText += (first ? "" : ",") + "[DefaultChoice]=@DefaultChoice";
                                command.AddWithValue("@DefaultChoice", this.DefaultChoice);
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.ProductType != _productType)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProductType]=@ProductType";
                                command.AddWithValue("@ProductType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ProductType));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.Reserved != _reserved)
                            {
                                command.CommandText += (first ? "" : ",") + "[Reserved]=@Reserved";
                                command.AddWithValue("@Reserved", SqlDbType.VarChar, RESERVED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Reserved));
                                isUpdateNeeded = true;
                                first = false;
                            }
                            if (this.Store_Code != _store_Code)
                            {
                                command.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
                                command.AddWithValue("@Store_Code", this.Store_Code);
                                isUpdateNeeded = true;
                                first = false;
                            }

                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            command.AddWithValue("@SeqNum", this.SeqNum);

                            // concurrency optimization
                            if (this.LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                command.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            if (isUpdateNeeded)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                ret.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    this.Refresh();
                                }
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            command.CommandText = "INSERT INTO [dbo].[ProdLink] ([ColorSeqNum],[LinkID],[PriceListSeqNum],[PrivateStyle],[PrivateColor],[SupplierStyle],[Color],[SupplierStyleNumber],[PrivateStyleNumber],[SupplierColorNumber],[PrivateColorNumber],[Supplier],[Manufacturer],[RollCost],[CutCost],[SKU],[DefaultChoice],[ProductType],[Reserved],[Store_Code]) VALUES (@ColorSeqNum,@LinkID,@PriceListSeqNum,@PrivateStyle,@PrivateColor,@SupplierStyle,@Color,@SupplierStyleNumber,@PrivateStyleNumber,@SupplierColorNumber,@PrivateColorNumber,@Supplier,@Manufacturer,@RollCost,@CutCost,@SKU,@DefaultChoice,@ProductType,@Reserved,@Store_Code)";

                            command.AddWithValue("@ColorSeqNum", this.ColorSeqNum);
                            command.AddWithValue("@LinkID", this.LinkID);
                            command.AddWithValue("@PriceListSeqNum", this.PriceListSeqNum);
                            command.AddWithValue("@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyle));
                            command.AddWithValue("@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateColor));
                            command.AddWithValue("@SupplierStyle", SqlDbType.VarChar, SUPPLIERSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierStyle));
                            command.AddWithValue("@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
                            command.AddWithValue("@SupplierStyleNumber", SqlDbType.VarChar, SUPPLIERSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierStyleNumber));
                            command.AddWithValue("@PrivateStyleNumber", SqlDbType.VarChar, PRIVATESTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyleNumber));
                            command.AddWithValue("@SupplierColorNumber", SqlDbType.VarChar, SUPPLIERCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SupplierColorNumber));
                            command.AddWithValue("@PrivateColorNumber", SqlDbType.VarChar, PRIVATECOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateColorNumber));
                            command.AddWithValue("@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
                            command.AddWithValue("@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Manufacturer));
                            command.AddWithValue("@RollCost", this.RollCost);
                            command.AddWithValue("@CutCost", this.CutCost);
                            command.AddWithValue("@SKU", SqlDbType.VarChar, SKU_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SKU));
                            command.AddWithValue("@DefaultChoice", this.DefaultChoice);
                            command.AddWithValue("@ProductType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ProductType));
                            command.AddWithValue("@Reserved", SqlDbType.VarChar, RESERVED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Reserved));
                            command.AddWithValue("@Store_Code", this.Store_Code);
                            
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            ret.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", exc);
            }
            return ret;
        }
        
        /// <summary>
        /// Refreshes this object from the database
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = false;
            }
            return ret;
        }
        
        /// <summary>
        /// Initialise object with values from a database record
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(1);
            this.LinkID = this._linkID = rs.GetInt32(2);
            this.PriceListSeqNum = this._priceListSeqNum = rs.GetInt32(3);
            this.PrivateStyle = this._privateStyle = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.PrivateColor = this._privateColor = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.SupplierStyle = this._supplierStyle = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.Color = this._color = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.SupplierStyleNumber = this._supplierStyleNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.PrivateStyleNumber = this._privateStyleNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.SupplierColorNumber = this._supplierColorNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.PrivateColorNumber = this._privateColorNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.Supplier = this._supplier = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Manufacturer = this._manufacturer = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.RollCost = this._rollCost = (double)rs.GetDecimal(14);
            this.CutCost = this._cutCost = (double)rs.GetDecimal(15);
            this.SKU = this._sKU = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.DefaultChoice = this._defaultChoice = rs.GetBoolean(17);
            this.ProductType = this._productType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            this.Reserved = this._reserved = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.Store_Code = this._store_Code = rs.GetInt32(20);
            this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 22);
            this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 24);

        }

        /// <summary>
        /// Returns an instance of this object populated from the database
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static ProdLink Get(Int32 SeqNum)
        {
            ProdLink ret = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);
                    
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                            ret = new ProdLink(rs);
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = null;
            }
            return ret;
        }
        
        /// <summary>
        /// Returns a list of all records matching a given value
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<ProdLink> Get(List<Int32> SeqNum)
        {
            List<ProdLink> ret = new List<ProdLink>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    command.AddSqlInClause<Int32>("@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new ProdLink(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = new List<ProdLink>();
            }
            return ret;
        }

        /// <summary>
        /// Reasets data changes to this object back to what is in the database
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = this._seqNum;
            this.ColorSeqNum = this._colorSeqNum;
            this.LinkID = this._linkID;
            this.PriceListSeqNum = this._priceListSeqNum;
            this.PrivateStyle = this._privateStyle;
            this.PrivateColor = this._privateColor;
            this.SupplierStyle = this._supplierStyle;
            this.Color = this._color;
            this.SupplierStyleNumber = this._supplierStyleNumber;
            this.PrivateStyleNumber = this._privateStyleNumber;
            this.SupplierColorNumber = this._supplierColorNumber;
            this.PrivateColorNumber = this._privateColorNumber;
            this.Supplier = this._supplier;
            this.Manufacturer = this._manufacturer;
            this.RollCost = this._rollCost;
            this.CutCost = this._cutCost;
            this.SKU = this._sKU;
            this.DefaultChoice = this._defaultChoice;
            this.ProductType = this._productType;
            this.Reserved = this._reserved;
            this.Store_Code = this._store_Code;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this object from the database
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[ProdLink] WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", this.SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        ret.AddResult("Delete", response);
                        PostDelete(ret);
                        if (!response.IsError)
                        {
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret.AddResult("Delete", exc);
            }
            return ret;
        }

        /// <summary>
        /// Prints object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "ProdLink";
        }

        /// <summary>
        /// Determines if object is equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is ProdLink && ((ProdLink)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hash code implementation
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        #region table queries
        internal static string BASE_QUERY = "SELECT [ProdLink].[SeqNum],[ProdLink].[ColorSeqNum],[ProdLink].[LinkID],[ProdLink].[PriceListSeqNum],[ProdLink].[PrivateStyle],[ProdLink].[PrivateColor],[ProdLink].[SupplierStyle],[ProdLink].[Color],[ProdLink].[SupplierStyleNumber],[ProdLink].[PrivateStyleNumber],[ProdLink].[SupplierColorNumber],[ProdLink].[PrivateColorNumber],[ProdLink].[Supplier],[ProdLink].[Manufacturer],[ProdLink].[RollCost],[ProdLink].[CutCost],[ProdLink].[SKU],[ProdLink].[DefaultChoice],[ProdLink].[ProductType],[ProdLink].[Reserved],[ProdLink].[Store_Code],[ProdLink].[InsertedBy],[ProdLink].[InsertedDateTime],[ProdLink].[LastChangedBy],[ProdLink].[LastChangedDateTime] FROM [dbo].[ProdLink] WITH(NOLOCK) ";

        #endregion
    }
}
